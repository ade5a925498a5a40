using System.Drawing;
using System.Windows.Forms;
using ToothDisplayLibrary.Components;
using Xunit;

namespace ToothDisplayLibrary.Tests
{
    /// <summary>
    /// 在其他控件上绘制单个视图的测试。
    /// </summary>
    public class FaceDisplayTests
    {
        /// <summary>
        /// 咬合平面视图绘制到控件：控件只保留咬合平面轮廓，背景图为控件大小并画出轮廓。
        /// </summary>
        [Fact]
        public void FaceOnDrawClipsTheControlToTheOcclusalView()
        {
            ToothStruct tooth = ToothDisplayTests.LoadTooth(11).ToothStruct;
            UserControl ctrl = new UserControl();
            ctrl.Size = new Size(150, 220);
            new FaceOnDisplay(tooth).Draw(ctrl);

            RectangleF on = tooth.FaceOnRegion.GraphicsPath.GetBounds();
            Assert.True(ctrl.Region.IsVisible(ToothDisplayTests.Centre(tooth.FaceOnRegion)));
            Assert.False(ctrl.Region.IsVisible(ToothDisplayTests.Centre(tooth.FaceFrontRegion)));
            Assert.Equal(ctrl.Size, ctrl.BackgroundImage.Size);
            Assert.NotEqual(0, ((Bitmap)ctrl.BackgroundImage).GetPixel((int)on.Left, (int)(on.Top + on.Height / 2)).A);
        }

        /// <summary>
        /// 正脸主视图绘制到控件：控件只保留正脸轮廓，背景图为控件大小并画出轮廓。
        /// </summary>
        [Fact]
        public void FaceFrontDrawClipsTheControlToTheFrontView()
        {
            ToothStruct tooth = ToothDisplayTests.LoadTooth(11).ToothStruct;
            UserControl ctrl = new UserControl();
            ctrl.Size = new Size(150, 220);
            new FaceFrontDisplay(tooth).Draw(ctrl);

            RectangleF front = tooth.FaceFrontRegion.GraphicsPath.GetBounds();
            Assert.True(ctrl.Region.IsVisible(ToothDisplayTests.Centre(tooth.FaceFrontRegion)));
            Assert.False(ctrl.Region.IsVisible(ToothDisplayTests.Centre(tooth.FaceOnRegion)));
            Assert.Equal(ctrl.Size, ctrl.BackgroundImage.Size);
            Assert.NotEqual(0, ((Bitmap)ctrl.BackgroundImage).GetPixel((int)front.Left, (int)(front.Top + front.Height / 2)).A);
        }
    }
}
