/*
 * Tests for saving and loading tooth data. The first test makes a round trip through a temporary
 * file and checks names, relations and the jaw flag. The second checks that a save to an
 * unwritable path throws. The third checks that loading gives null for a missing file, a null
 * stream or serialized data of another type.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ToothDisplayLibrary.Supports;
using Xunit;

namespace ToothDisplayLibrary.Tests
{
    /// <summary>
    /// 牙齿数据保存与读取的测试。
    /// </summary>
    public class SaveToothDataManagerTests
    {
        /// <summary>
        /// 保存后读取，得到名称、关联和上下颌相同的牙齿结构。
        /// </summary>
        [Fact]
        public void SaveThenLoadKeepsTheTooth()
        {
            ToothDisplay display = new ToothDisplay();
            display.ToothType = 11;
            // GetTempFileName creates an empty file, which Save then overwrites. The file is
            // deleted before the asserts, so a failing assert still leaves no file behind.
            string file = Path.GetTempFileName();
            SaveToothDataManager.Save(display.ToothStruct.getToothRegionData(), file);
            ToothStruct loaded = SaveToothDataManager.Load(file).getToothStruct();
            File.Delete(file);

            // FF1 must still point to FO1 and CO1 to CF1, so relation names survive the round
            // trip, and root "3" and face "FO5" must still be found.
            Assert.True(loaded.IsToothOn);
            Assert.Equal("FO1", loaded.getFaceRegionByName("FF1").RelationRegionName);
            Assert.Equal("CF1", loaded.getComponentRegionByName("CO1").RelationRegionName);
            Assert.NotNull(loaded.getLegRegionByName("3"));
            Assert.NotNull(loaded.getFaceRegionByName("FO5"));
        }

        /// <summary>
        /// 无法写入的文件名：保存抛出异常，而不是当作已保存。
        /// </summary>
        [Fact]
        public void SaveToAFolderThatIsMissingThrows()
        {
            ToothRegionData data = ToothDisplayTests.LoadTooth(11).ToothStruct.getToothRegionData();

            // The folder "missing-folder" is expected not to exist. ThrowsAny also accepts
            // subclasses such as DirectoryNotFoundException.
            Assert.ThrowsAny<IOException>(() => SaveToothDataManager.Save(data, Path.Combine(Path.GetTempPath(), "missing-folder", "11.TRD")));
        }

        /// <summary>
        /// 不存在的文件、空的流、其他类型的数据都返回null。
        /// </summary>
        [Fact]
        public void LoadGivesNullForMissingOrForeignData()
        {
            Assert.Null(SaveToothDataManager.Load(Path.Combine(Path.GetTempPath(), "missing-tooth.TRD")));
            // The cast picks the Stream overload of Load rather than the file-name overload.
            Assert.Null(SaveToothDataManager.Load((Stream)null));

            string file = Path.GetTempFileName();
            using (FileStream stream = File.Create(file))
            {
                // A Hashtable is valid BinaryFormatter data but not tooth data, so Load must
                // reject it by its type and not only on a failed read.
                new BinaryFormatter().Serialize(stream, new Hashtable());
            }
            Assert.Null(SaveToothDataManager.Load(file));
            File.Delete(file);
        }
    }
}
