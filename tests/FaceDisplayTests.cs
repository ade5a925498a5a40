/*
 * Tests that one view of a tooth can be drawn onto another control, and that rotating the front
 * view carries its roots with it. Both tests load tooth 11 through ToothDisplayTests.LoadTooth.
 * They use ToothDisplayTests.Centre to pick a point inside each region.
 */
using System.Drawing;
using System.Windows.Forms;
using ToothDisplayLibrary.Components;
using ToothDisplayLibrary.Regions;
using Xunit;

namespace ToothDisplayLibrary.Tests
{
    /// <summary>
    /// 在其他控件上绘制单个视图的测试。
    /// </summary>
    public class FaceDisplayTests
    {
        /// <summary>
        /// 视图绘制到控件：控件只保留该视图的轮廓，背景图为控件大小并画出轮廓。
        /// </summary>
        /// <param name="faceOn">true：咬合平面视图；false：正脸主视图。</param>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DrawClipsTheControlToItsView(bool faceOn)
        {
            ToothStruct tooth = ToothDisplayTests.LoadTooth(11).ToothStruct;
            // The tested view and the other view come from the same tooth, so the other view's
            // centre is a point that the clipped control must exclude.
            ToothRegion view = faceOn ? tooth.FaceOnRegion : tooth.FaceFrontRegion;
            ToothRegion otherView = faceOn ? tooth.FaceFrontRegion : tooth.FaceOnRegion;
            UserControl ctrl = new UserControl();
            ctrl.Size = new Size(150, 220);
            if (faceOn)
            {
                new FaceOnDisplay(tooth).Draw(ctrl);
            }
            else
            {
                new FaceFrontDisplay(tooth).Draw(ctrl);
            }

            // A point on the left edge of the view's bounds, halfway down, must have non-zero
            // alpha in the background image, so some of the view was painted there.
            RectangleF bounds = view.GraphicsPath.GetBounds();
            Assert.True(ctrl.Region.IsVisible(ToothDisplayTests.Centre(view)));
            Assert.False(ctrl.Region.IsVisible(ToothDisplayTests.Centre(otherView)));
            Assert.Equal(ctrl.Size, ctrl.BackgroundImage.Size);
            Assert.NotEqual(0, ((Bitmap)ctrl.BackgroundImage).GetPixel((int)bounds.Left, (int)(bounds.Top + bounds.Height / 2)).A);
        }

        /// <summary>
        /// 正脸主视图旋转时，牙根随轮廓一起旋转。
        /// </summary>
        [Fact]
        public void RotateAtTurnsTheRootsWithTheOutline()
        {
            ToothStruct tooth = ToothDisplayTests.LoadTooth(11).ToothStruct;

            // The front view is turned 90 degrees about the tooth's centre point. Root "2" can
            // still lie inside the turned front outline only if the roots were turned too.
            new FaceFrontDisplay(tooth).RotateAt(90, tooth.CenterPoint);

            Assert.True(tooth.FaceFrontRegion.GraphicsPath.IsVisible(ToothDisplayTests.Centre(tooth.getLegRegionByName("2"))));
        }
    }
}
