/*
 * Tests for showing, selecting, rotating, moving and zooming the tooth control. TestToothDisplay
 * exposes the protected mouse and paint handlers, so a test can click, drag and paint the control
 * like a user. LoadTooth and Centre are also used by the other test classes. Most tests load tooth
 * 11 and use a region's centre as the click point. They then compare selection flags, outline
 * bounds or bitmap pixels before and after the call under test.
 */
using System.Drawing;
using System.Windows.Forms;
using ToothDisplayLibrary.Commons;
using ToothDisplayLibrary.Defines;
using ToothDisplayLibrary.Regions;
using ToothDisplayLibrary.Supports;
using Xunit;

namespace ToothDisplayLibrary.Tests
{
    /// <summary>
    /// 牙齿图控件的显示、选择、旋转、平移与缩放测试。
    /// </summary>
    public class ToothDisplayTests
    {
        /// <summary>
        /// 可由测试触发鼠标事件与绘制的牙齿图控件。
        /// </summary>
        public class TestToothDisplay : ToothDisplay
        {
            /// <summary>
            /// 在指定点点击。
            /// </summary>
            public void ClickAt(Point point)
            {
                this.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            }

            /// <summary>
            /// 在指定点按下鼠标。
            /// </summary>
            public void Press(Point point)
            {
                this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            }

            /// <summary>
            /// 在指定点松开鼠标。
            /// </summary>
            public void Release(Point point)
            {
                this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            }

            /// <summary>
            /// 在指定画布上绘制控件。
            /// </summary>
            public void PaintOn(Graphics g)
            {
                // The clip rectangle is the whole client area, so a bitmap of the control's size
                // receives the full drawing.
                this.OnPaint(new PaintEventArgs(g, this.ClientRectangle));
            }
        }

        /// <summary>
        /// 创建控件并按编号读取牙齿。
        /// </summary>
        public static TestToothDisplay LoadTooth(int toothType)
        {
            TestToothDisplay display = new TestToothDisplay();
            // Setting ToothType loads that tooth's data and builds its structure, as
            // ToothTypeTests checks.
            display.ToothType = toothType;
            return display;
        }

        /// <summary>
        /// 区域外接矩形的中心点。
        /// </summary>
        public static Point Centre(ToothRegion region)
        {
            RectangleF rect = region.GraphicsPath.GetBounds();
            // The result is truncated to whole pixels. For example, bounds at X 10.6 with width 5
            // give a centre X of 13.
            return new Point((int)(rect.X + rect.Width / 2), (int)(rect.Y + rect.Height / 2));
        }

        /// <summary>
        /// 比较两个外接矩形（允许浮点误差）。
        /// </summary>
        private static void AssertBounds(RectangleF expected, RectangleF actual)
        {
            // Each value is rounded to one decimal place before comparing. For example, 10.04 and
            // 10.01 both become 10.0 and match.
            Assert.Equal(expected.X, actual.X, 1);
            Assert.Equal(expected.Y, actual.Y, 1);
            Assert.Equal(expected.Width, actual.Width, 1);
            Assert.Equal(expected.Height, actual.Height, 1);
        }

        /// <summary>
        /// 经ToothStruct属性交入的牙齿：控件裁剪为两个轮廓，绘制轮廓与选中的面；Update重新应用裁剪。
        /// </summary>
        [Fact]
        public void ShowClipsToBothOutlinesAndPaints()
        {
            TestToothDisplay display = new TestToothDisplay();
            int changed = 0;
            display.ToothStructChanged += (sender, e) => changed++;
            // The embedded 11.TRD resource is read directly, so the structure reaches the control
            // through the ToothStruct setter instead of ToothType.
            ToothRegionData data = SaveToothDataManager.Load(typeof(ToothDisplay).Assembly.GetManifestResourceStream("ToothDisplayLibrary.DataFiles.11.TRD"));
            display.ToothStruct = data.getToothStruct();
            ToothStruct tooth = display.ToothStruct;

            Assert.Equal(1, changed);
            Assert.True(display.Region.IsVisible(Centre(tooth.FaceFrontRegion)));
            Assert.True(display.Region.IsVisible(Centre(tooth.FaceOnRegion)));
            // The point (2, 2) near the corner is expected to lie outside both outlines.
            Assert.False(display.Region.IsVisible(new Point(2, 2)));

            display.Region = null;
            // The clip is cleared by hand, so the assert after it shows that Update rebuilds the
            // region from the outlines.
            display.Update();
            Assert.True(display.Region.IsVisible(Centre(tooth.FaceOnRegion)));

            // Face FF1 is selected in red. After painting, the pixel at its centre must be exactly
            // red, so a selected face is filled with its selection colour.
            display.setFaceByName("FF1", true, Color.Red);
            Bitmap bitmap = new Bitmap(display.Width, display.Height);
            display.PaintOn(Graphics.FromImage(bitmap));
            RectangleF front = tooth.FaceFrontRegion.GraphicsPath.GetBounds();
            Assert.NotEqual(0, bitmap.GetPixel((int)front.Left, (int)(front.Top + front.Height / 2)).A);
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(Centre(tooth.getFaceRegionByName("FF1")).X, Centre(tooth.getFaceRegionByName("FF1")).Y).ToArgb());

            display.ToothStruct = null;
            // Setting the structure to null raises ToothStructChanged too, which makes the second
            // call.
            Assert.Equal(2, changed);
        }

        /// <summary>
        /// 背景图片与轮廓对齐：下颌牙齿的两幅图片各在其视图内（牙根处为正脸图片），旋转后的正脸图片随轮廓旋转。
        /// </summary>
        [Fact]
        public void BackgroundPicturesFollowTheOutlines()
        {
            TestToothDisplay lower = LoadTooth(31);
            // Each picture is replaced with a solid colour of the same size, so a pixel's colour
            // shows which picture was drawn at that point. Update then redraws the background.
            lower.ToothStruct.FaceFrontImg = Filled(lower.ToothStruct.FaceFrontImg.Size, Color.Red);
            lower.ToothStruct.FaceOnImg = Filled(lower.ToothStruct.FaceOnImg.Size, Color.Blue);
            lower.Update();
            Point on = Centre(lower.ToothStruct.FaceOnRegion);
            // On a lower tooth, root "2" lies in the front view, so its centre must be red and not
            // blue.
            Point front = Centre(lower.ToothStruct.getLegRegionByName("2"));
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)lower.BackgroundImage).GetPixel(on.X, on.Y).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)lower.BackgroundImage).GetPixel(front.X, front.Y).ToArgb());

            TestToothDisplay upper = LoadTooth(11);
            upper.ToothStruct.FaceFrontImg = Filled(upper.ToothStruct.FaceFrontImg.Size, Color.Red);
            // After a 90 degree turn, a point 5 pixels inside the turned outline's left edge, at
            // the outline's centre height, must show the red front picture.
            upper.Rotate(90);
            RectangleF rotated = upper.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds();
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)upper.BackgroundImage).GetPixel((int)rotated.Left + 5, Centre(upper.ToothStruct.FaceFrontRegion).Y).ToArgb());
        }

        /// <summary>
        /// 单色位图。
        /// </summary>
        private static Bitmap Filled(Size size, Color color)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            Graphics.FromImage(bitmap).Clear(color);
            return bitmap;
        }

        /// <summary>
        /// 部件选择模式：点击部件选中它和另一视图的关联部件，再次点击取消。
        /// </summary>
        [Fact]
        public void ComponentClickTogglesComponentAndPartner()
        {
            TestToothDisplay display = LoadTooth(11);
            ToothRegion front = display.ToothStruct.getComponentRegionByName("CF1");
            ToothRegion on = display.ToothStruct.getComponentRegionByName("CO1");

            // Clicking CF1 in the front view selects it and its partner CO1. Clicking CO1 in the
            // other view then clears both.
            display.ClickAt(Centre(front));
            Assert.True(front.Selected && on.Selected);
            display.ClickAt(Centre(on));
            Assert.False(front.Selected || on.Selected);
        }

        /// <summary>
        /// 面、牙根与全部选择模式：点击选中指针下的区域及其关联区域。
        /// </summary>
        [Theory]
        [InlineData(SelectModes.FaceSelect, "FF1", "FO1")]
        [InlineData(SelectModes.LegSelect, "2", null)]
        [InlineData(SelectModes.All, "FF4", "FO4")]
        public void ClickSelectsRegionOfTheMode(SelectModes mode, string regionName, string relationName)
        {
            TestToothDisplay display = LoadTooth(11);
            display.ViewMode = mode;
            // The ?? falls back to the root lookup when no face has the name, as for root "2".
            RegionRelation relation = display.selectFaceByName(regionName) ?? display.selectLegByName(regionName);

            display.ClickAt(Centre(relation.Region));

            Assert.True(relation.Region.Selected);
            // In the LegSelect case the root has no related region, so null is expected and only
            // the root itself must be selected.
            Assert.Equal(relationName, relation.RelationRegion == null ? null : relation.RelationRegion.RegionName);
            Assert.True(relation.RelationRegion == null || relation.RelationRegion.Selected);
        }

        /// <summary>
        /// 视图模式：点击不选中任何区域，但给出指针下的区域名称。
        /// </summary>
        [Fact]
        public void ViewModeNamesButSelectsNothing()
        {
            TestToothDisplay display = LoadTooth(11);
            display.ViewMode = SelectModes.View;
            ToothRegion face = display.ToothStruct.getFaceRegionByName("FF1");

            // In View mode the click only reports the name under the pointer through
            // RegionNameSelected and leaves Selected unset.
            display.ClickAt(Centre(face));

            Assert.False(face.Selected);
            Assert.Equal("FF1", display.RegionNameSelected);
        }

        /// <summary>
        /// 按名称选择面、牙根和部件，并读回配置字符串；取消选择与空配置。
        /// </summary>
        [Fact]
        public void SelectByNameAndReadConfig()
        {
            TestToothDisplay display = LoadTooth(11);

            // Selecting FF2 also selects its partner FO2 in the same colour, but getFaceConfig
            // lists only FF2.
            display.setFaceByName("FF2", true, Color.Green);
            display.setLegByName("2", true, Color.Green);
            Assert.Equal("FF2", display.getFaceConfig());
            Assert.Equal("2", display.getLegConfig());
            Assert.True(display.ToothStruct.getFaceRegionByName("FO2").Selected);
            Assert.Equal(Color.Green, display.ToothStruct.getFaceRegionByName("FO2").SelectedColor);

            display.setFaceByName("FF2", false, Color.Green);
            display.setLegByName("2", false, Color.Green);
            // After everything is deselected, a config that is blank or only spaces selects
            // nothing, and both config strings read back empty.
            display.setFaceConfig("  ", Color.Green);
            display.setLegConfig("", Color.Green);
            Assert.Equal("", display.getFaceConfig());
            Assert.Equal("", display.getLegConfig());

            // Selecting the relation for CO1 also selects its partner CF1.
            display.setSelectedRegion(display.selectComponentByName("CO1"), true);
            Assert.True(display.ToothStruct.getComponentRegionByName("CF1").Selected);
        }

        /// <summary>
        /// 配置字符串中逗号后带空格的名称也被选中。
        /// </summary>
        [Fact]
        public void ConfigWithSpacesSelectsEveryName()
        {
            TestToothDisplay display = LoadTooth(11);

            // Names are trimmed after each comma, and the configs are read back joined by bare
            // commas. For example, "FF3, FO5" becomes "FF3,FO5". FO3 takes green as FF3's partner.
            display.setFaceConfig("FF3, FO5", Color.Green);
            display.setLegConfig("1, 3", Color.Green);

            Assert.Equal("FF3,FO5", display.getFaceConfig());
            Assert.Equal("1,3", display.getLegConfig());
            Assert.Equal(Color.Green, display.ToothStruct.getFaceRegionByName("FO3").SelectedColor);
        }

        /// <summary>
        /// 未知名称与逗号间的空项被跳过，其余名称照常选中。
        /// </summary>
        [Fact]
        public void UnknownOrEmptyNamesAreSkipped()
        {
            TestToothDisplay display = LoadTooth(11);

            // "FF1,,XX,FF2,YY" keeps only FF1 and FF2, and "1,,3,9" keeps 1 and 3. Selecting
            // unknown names "XX" and "9" by name leaves both configs unchanged.
            display.setFaceConfig("FF1,,XX,FF2,YY", Color.Green);
            display.setLegConfig("1,,3,9", Color.Green);
            display.setFaceByName("XX", true, Color.Green);
            display.setLegByName("9", true, Color.Green);

            Assert.Equal("FF1,FF2", display.getFaceConfig());
            Assert.Equal("1,3", display.getLegConfig());
        }

        /// <summary>
        /// 旋转模式：在正脸面上按下并向一侧松开，只旋转正脸视图；Rotate(0)恢复。
        /// </summary>
        [Fact]
        public void RevolveRotatesOnlyTheFrontView()
        {
            TestToothDisplay display = LoadTooth(11);
            display.ViewMode = SelectModes.Revolve;
            RectangleF front = display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds();
            RectangleF on = display.ToothStruct.FaceOnRegion.GraphicsPath.GetBounds();
            // The press is inside face FF5 of the front view, and the release is 30 pixels to the
            // right at the same height, which gives a non-zero angle.
            Point press = Centre(display.ToothStruct.getFaceRegionByName("FF5"));

            display.Press(press);
            display.Release(new Point(press.X + 30, press.Y));

            Assert.NotEqual(0f, display.FaceFrontAngle);
            Assert.NotEqual(front, display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds());
            // The occlusal outline must be exactly unchanged, so the drag turns only the front
            // view.
            Assert.Equal(on, display.ToothStruct.FaceOnRegion.GraphicsPath.GetBounds());
            // Rotate sets an absolute angle, so Rotate(0) brings the front outline back to its
            // first bounds within rounding.
            display.Rotate(0);
            AssertBounds(front, display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds());

            // A control with no tooth loaded must accept a press and release in Revolve mode
            // without throwing. The test has no assert.
            TestToothDisplay empty = new TestToothDisplay();
            empty.ViewMode = SelectModes.Revolve;
            empty.Press(press);
            empty.Release(press);
        }

        /// <summary>
        /// 平移到指定位置：CurrentMove为该位置，两个轮廓移动相应的差值。
        /// </summary>
        [Fact]
        public void TranslateMovesBothOutlines()
        {
            TestToothDisplay display = LoadTooth(11);
            RectangleF front = display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds();
            RectangleF on = display.ToothStruct.FaceOnRegion.GraphicsPath.GetBounds();
            PointF start = display.CurrentMove;

            // Translate takes a target position, not an offset. CurrentMove becomes that position,
            // and both outlines move by the difference of 20 and 10.
            display.Translate((int)start.X + 20, (int)start.Y + 10);

            Assert.Equal(new PointF(start.X + 20, start.Y + 10), display.CurrentMove);
            front.Offset(20, 10);
            on.Offset(20, 10);
            AssertBounds(front, display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds());
            AssertBounds(on, display.ToothStruct.FaceOnRegion.GraphicsPath.GetBounds());
        }

        /// <summary>
        /// 缩放：Zoom(2, 2)使控件与轮廓加倍，Zoom(1, 1)恢复。
        /// </summary>
        [Fact]
        public void ZoomScalesControlAndOutlines()
        {
            TestToothDisplay display = LoadTooth(11);
            Size size = display.Size;
            RectangleF front = display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds();

            // Zoom(2, 2) doubles the control's size and the outline's bounds, including X and Y,
            // so the scaling is about the origin.
            display.Zoom(2, 2);
            Assert.Equal(new Size(size.Width * 2, size.Height * 2), display.Size);
            AssertBounds(new RectangleF(front.X * 2, front.Y * 2, front.Width * 2, front.Height * 2), display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds());

            // The factors are measured from the original size, not the current one. A width w
            // becomes 2w after Zoom(2, 2), then w again after Zoom(1, 1), not 2w.
            display.Zoom(1, 1);
            Assert.Equal(size, display.Size);
            AssertBounds(front, display.ToothStruct.FaceFrontRegion.GraphicsPath.GetBounds());
        }
    }
}
