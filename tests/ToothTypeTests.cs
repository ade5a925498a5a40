/*
 * Tests that a tooth number loads its embedded data file. Upper teeth put the occlusal view below
 * the front view, and lower teeth put it above. A number with no data file leaves the current
 * tooth in place. The assembly attribute makes every test in the assembly run one at a time.
 */
using Xunit;

// Mono 的 Windows Forms 与 libgdiplus 不支持多线程并行创建控件。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ToothDisplayLibrary.Tests
{
    /// <summary>
    /// 按牙齿编号读取内嵌数据文件的测试。
    /// </summary>
    public class ToothTypeTests
    {
        /// <summary>
        /// 上颌牙齿：咬合平面视图在正脸主视图之下，并触发ToothTypeChanged与ToothStructChanged。
        /// </summary>
        [Fact]
        public void UpperToothPutsOcclusalViewBelowFrontView()
        {
            ToothDisplay display = new ToothDisplay();
            int typeChanged = 0;
            int structChanged = 0;
            display.ToothTypeChanged += (sender, e) => typeChanged++;
            display.ToothStructChanged += (sender, e) => structChanged++;
            // A single assignment of ToothType must raise ToothTypeChanged and ToothStructChanged
            // once each.
            display.ToothType = 11;

            Assert.Equal(1, typeChanged);
            Assert.Equal(1, structChanged);
            Assert.True(display.ToothStruct.IsToothOn);
            // The occlusal outline's top must be at or below the front outline's bottom, so the
            // two views do not overlap.
            Assert.True(display.ToothStruct.FaceOnRegion.GraphicsPath.GetBounds().Top >= display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds().Bottom);
        }

        /// <summary>
        /// 下颌牙齿：咬合平面视图在正脸主视图之上。
        /// </summary>
        [Fact]
        public void LowerToothPutsOcclusalViewAboveFrontView()
        {
            ToothDisplay display = new ToothDisplay();
            display.ToothType = 31;

            // Tooth 31 is a lower tooth, so IsToothOn is false and the occlusal outline ends at or
            // above the front outline's top.
            Assert.False(display.ToothStruct.IsToothOn);
            Assert.True(display.ToothStruct.FaceOnRegion.GraphicsPath.GetBounds().Bottom <= display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds().Top);
        }

        /// <summary>
        /// 没有数据文件的编号不改变当前牙齿。
        /// </summary>
        [Fact]
        public void NumberWithoutDataFileKeepsTheTooth()
        {
            ToothDisplay display = new ToothDisplay();
            display.ToothType = 11;
            ToothStruct tooth = display.ToothStruct;
            display.ToothType = 99;

            // Same checks that the very same instance is kept, not just an equal one.
            Assert.Same(tooth, display.ToothStruct);
        }
    }
}
