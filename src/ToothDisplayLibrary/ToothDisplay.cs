/*
 * Provides a WinForms control that draws the two views of one tooth from a ToothStruct and lets
 * the user select components, faces and legs or rotate the tooth with the mouse. Data comes in
 * through ToothType, which loads an embedded .TRD resource through SaveToothDataManager and
 * ToothRegionData.getToothStruct, or by assigning ToothStruct directly. The ToothStruct setter
 * runs OnToothStructChanged, which initialises the struct, builds the two display objects and
 * calls changeRegion. changeRegion clips the control to the union of both view outlines and
 * redraws a background bitmap. Translate, Rotate and Zoom change the struct's geometry and then
 * call changeRegion again, so the clip and the background follow the shapes. Clicks are hit-tested
 * through the struct and toggle a region together with its named related region, invalidating only
 * their bounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ToothDisplayLibrary.Components;
using ToothDisplayLibrary.Regions;
using ToothDisplayLibrary.Defines;
using ToothDisplayLibrary.Commons;
using System.Drawing.Imaging;

using ToothDisplayLibrary.Supports;
using System.IO;
using System.Drawing.Text;
using System.ComponentModel;

using System.Reflection;
namespace ToothDisplayLibrary
{
    /// <summary>
    /// 牙齿图控件类，用于显示牙齿的前面图和牙齿的尖面图，
    /// 能方便的以坐标点的方式允许用户进行选择，
    /// 接口提供选定组件，选定牙齿腿，选定尖面，切换牙齿示图
    /// 、放大视图等功能设定
    /// </summary>
    public class ToothDisplay : UserControl
    {
        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 视图模式
        /// </summary>
        private SelectModes mode = SelectModes.ComponentSelect;

        /// <summary>
        /// 鼠标按下时的位置(界面坐标)
        /// </summary>
        private Point downPoint = Point.Empty;

        /// <summary>
        /// 判断能否进行旋转
        /// </summary>
        private bool enableRevolve;

        /// <summary>
        /// 视图模式值
        /// </summary>
        public SelectModes ViewMode
        {
            // The mode decides which lookup OnMouseClick uses and whether mouse press and release
            // rotate the tooth (Revolve); changing it does not clear existing selections or
            // repaint.
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// 牙齿结构数据
        /// </summary>
        private ToothStruct _ToothStruct = null;

        /// <summary>
        /// 牙齿结构数据
        /// </summary>
        public ToothStruct ToothStruct
        {
            get { return _ToothStruct; }
            set
            {
                // This is a reference comparison: assigning the same instance again skips
                // re-initialisation and the change event.
                if (_ToothStruct != value)
                {
                    _ToothStruct = value;
                    EventArgs e = new EventArgs();
                    if (this._ToothStruct != null)
                    {
                        this._ToothStruct.Angle = this.FaceFrontAngle;
                    }
                    // This also runs when the value becomes null; the handler then skips the
                    // rebuild, so the previous display objects and clip region stay in place.
                    this.OnToothStructChanged(e);
                }
            }
        }

        /// <summary>
        /// 牙齿结构的牙齿结构改变事件
        /// </summary>
        public event EventHandler ToothStructChanged;

        /// <summary>
        /// 牙齿结构改变方法
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnToothStructChanged(EventArgs e)
        {

            if (this.ToothStruct != null)
            {
                // The order matters: Init runs on the new struct before the display objects are
                // created from it, and changeRegion then needs both FaceFrontRegion and
                // FaceOnRegion to be non-null.
                this.ToothStruct.Init();
                this.FaceOnDisplay = new FaceOnDisplay(this.ToothStruct);
                this.FaceFrontDisplay = new FaceFrontDisplay(this.ToothStruct);
                this.changeRegion();
            }
            //牙齿结构改变事件委托对象
            if (ToothStructChanged != null)
            {
                // Subscribers run after the displays and the clip have been rebuilt, so they see
                // the new geometry.
                ToothStructChanged(this, e);
            }
            // This repaints even when no struct is set; otherwise DrawBackground has already
            // invalidated the control.
            this.Invalidate();
        }

       /// <summary>
        /// 牙齿模式
        /// </summary>
        private int _ToothType;
        /// <summary>
        /// 牙齿类型
        /// </summary>
        public int ToothType
        {
            get { return _ToothType; }
            set
            {
                // An unchanged value returns early, so the resource is not reloaded and no event
                // fires.
                if (_ToothType == value)
                {
                    return;
                }
                _ToothType = value;
                // In the designer the value is only stored. Because the field starts at 0, setting
                // 0 at run time also loads nothing until a different value is set.
                if (this.DesignMode)
                {
                    return;
                }
                this.OnToothTypeChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 牙齿模式改变事件
        /// </summary>
        public event EventHandler ToothTypeChanged;
        /// <summary>
        /// 牙齿模式改变方法
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnToothTypeChanged(EventArgs e)
        {
            // The name is built from the type number, for example ToothType 7 gives
            // "ToothDisplayLibrary.DataFiles.07.TRD".
            String resourceName = "ToothDisplayLibrary.DataFiles." + this.typeToFileName(this.ToothType) + ".TRD";
            // GetCallingAssembly looks at the assembly of the method that called this one. Through
            // the ToothType setter that is this library, but a direct call from other code
            // searches that caller's assembly. A resource that is not found yields a null stream.
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName);
            //Load from resource
            ToothRegionData data = SaveToothDataManager.Load(stream);
            // If nothing is loaded, the current struct is kept and ToothTypeChanged still fires.
            if (data != null)
            {
                // Assigning through the property runs the full rebuild: Init, new displays, new
                // clip and repaint.
                this.ToothStruct = data.getToothStruct();
            }
            if (ToothTypeChanged != null)
            {
                ToothTypeChanged(this, e);
            }
        }
       /// <summary>
        /// 将牙齿类型转化为字符串
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private String typeToFileName(int i)
        {
            // The "#00" format pads to at least two digits: 5 gives "05", 0 gives "00", 123 stays
            // "123" and -3 gives "-03".
            return i.ToString("#00");
        }

        /// <summary>
        /// 已经选择过的区域的名称字符串
        /// </summary>
        private string _RegionNameSelected = "";

        /// <summary>
        /// 已经选择过的区域的名称字符串
        /// </summary>
        public string RegionNameSelected
        {
            // OnMouseClick sets this on every click, whatever the mode, to the name of the region
            // under the pointer, or "" when nothing is hit.
            get { return _RegionNameSelected; }
            set { _RegionNameSelected = value; }
        }

        /// <summary>
        /// 原始尺寸的X对Y的尺寸比例值
        /// </summary>
        private float _OldSizeX = 1f;

        /// <summary>
        /// 原始尺寸的Y对X的尺寸比例值
        /// </summary>
        private float _OldSizeY = 1f;

        /// <summary>
        /// X对Y的尺寸比例值
        /// </summary>
        private float _ZoomSizeX = 1f;

        /// <summary>
        /// 替换后的X对Y的尺寸比例值
        /// </summary>
        public float ZoomSizeX
        {
            // It holds the last factor given to ResizeToothControl and is passed to both
            // DrawBackground calls; setting it directly neither resizes nor redraws.
            get { return _ZoomSizeX; }
            set { _ZoomSizeX = value; }
        }

        /// <summary>
        /// Y对X的尺寸比例值
        /// </summary>
        private float _ZoomSizeY = 1f;

         /// <summary>
        /// 替换后的Y对X的尺寸比例值
        /// </summary>
        public float ZoomSizeY
        {
            get { return _ZoomSizeY; }
            set { _ZoomSizeY = value; }
        }

        /// <summary>
        /// 当前的偏移值
        /// </summary>
        public PointF CurrentMove
        {
            get
            {
                // With no struct the offset reads as the origin.
                if (this.ToothStruct == null)
                {
                    return new PointF(0f, 0f);
                }
                return this.ToothStruct.CurrentMove;
            }
        }

        /// <summary>
        /// 前面图
        /// </summary>
        internal FaceFrontDisplay FaceFrontDisplay { get; set; }

        /// <summary>
        /// 前面视图对象
        /// </summary>
        internal FaceOnDisplay FaceOnDisplay {get; set; }
        /// <summary>
        /// 得到前面图的角度
        /// </summary>
        public float FaceFrontAngle
        {
            get
            {
                // The getter reports the struct's own Angle, and 0 when no struct is set.
                if (this.ToothStruct == null)
                {
                    return 0f;
                }
                return this.ToothStruct.Angle;
            }
            set
            {
                // Assigning hands the value to Rotate, which passes it to ToothStruct.Rotate and
                // rebuilds the clip; with no struct, nothing happens.
                this.Rotate(value);
            }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public ToothDisplay()
        {
            this.InitializeComponent();

            // This sets the default control size before any struct or zoom is applied.
            this.Size = new Size(150, 220);
            // The colour is set through base because the hiding BackColor property below discards
            // assignments.
            base.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
        }

        /// <summary>
        /// 重载控件尺寸属性
        /// </summary>
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // ResizeToothControl changes the control size through this property.
                base.Size = value;
            }
        }

        /// <summary>
        /// 重载背景颜色投影
        /// </summary>
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            // Assignments made through a ToothDisplay reference are dropped, which keeps the
            // background transparent. Because this hides rather than overrides, code holding the
            // control as a plain Control still reaches base.BackColor.
            set
            {
            }
        }

        /// <summary>
        /// 更新显示网格
        /// </summary>
        public void Update()
        {
            // This hides Control.Update: through a ToothDisplay reference it rebuilds the clip and
            // background instead of flushing pending paints, while a call through a Control
            // reference gets the base behaviour.
            this.changeRegion();
        }

        /// <summary>
        /// 用于改变可见区域
        /// </summary>
        private void changeRegion()
        {
            // With no struct the previous clip region stays and only the background is redrawn.
            if (this.ToothStruct != null)
            {
                // The control's visible shape becomes the union of the two view outlines, so
                // painting and mouse input outside both outlines do not reach the control.
                System.Drawing.Region region = new System.Drawing.Region(this.ToothStruct.FaceFrontRegion.GraphicsPath);
                region.Union(this.ToothStruct.FaceOnRegion.GraphicsPath);
                this.Region =region;
            }
            // The background is rebuilt after every geometry change, so it always matches the
            // current paths.
            this.DrawBackground();
        }

        /// <summary>
        /// 平移当前的显示网格
        /// </summary>
        ///<param name="x">水平方向上移动的值</param>
        ///<param name="y">垂直方向上移动的值</param>
        public void Translate(int x, int y)
        {
            // This needs ToothStruct to be set; unlike Rotate and Zoom, there is no early return
            // when it is null.
            this.ToothStruct.Translate(x, y);
            // The clip is rebuilt from the moved outlines; without this, the old clip would cut
            // off the shifted drawing.
            this.changeRegion();
        }

        /// <summary>
        /// 旋转度数
        /// </summary>
        /// <param name="angle">度数</param>
        public void Rotate(float angle)
        {
            if (this.ToothStruct == null)
            {
                return;
            }
            // The rotation is applied to the struct's paths first, so changeRegion clips to the
            // rotated outlines.
            this.ToothStruct.Rotate(angle);
            this.changeRegion();
        }

        /// <summary>
        /// 按比例缩放尺寸
        /// </summary>
        /// <param name="zoomSizeX">X大小的比率</param>
        /// <param name="zoomSizeY">Y大小的比率</param>
        public void ResizeToothControl(float zoomSizeX, float zoomSizeY)
        {
            // The factors are absolute relative to the original size: the size is scaled by new
            // factor ÷ previous factor. For example, 150×220 with (2, 2) gives 300×440, and a
            // later (1.5, 1.5) gives 300·1.5/2 = 225 by 440·1.5/2 = 330.
            ZoomSizeX = zoomSizeX;
            ZoomSizeY = zoomSizeY;
            // The int casts truncate, so fractional pixels are dropped at each call.
            Size newSize = new Size((int)(this.Size.Width * zoomSizeX / _OldSizeX), (int)(this.Size.Height * zoomSizeY / _OldSizeY));
            // The previous factors are stored after the new size is computed, because the
            // computation divides by the old values.
            _OldSizeX = zoomSizeX;
            _OldSizeY = zoomSizeY;
            this.Size = newSize;
        }

        /// <summary>
        /// 按比例缩放当前图层
        /// </summary>
        /// <param name="zoomSizeX">X大小的比率</param>
        /// <param name="zoomSizeY">Y大小的比率</param>
        public void Zoom(float zoomSizeX, float zoomSizeY)
        {
            if (this.ToothStruct == null)
            {
                return;
            }
            // The control is resized first, then the geometry is scaled by FaceZoom, then the clip
            // and background are rebuilt for the new shapes.
            this.ResizeToothControl(zoomSizeX, zoomSizeY);
            this.ToothStruct.FaceZoom(zoomSizeX, zoomSizeY);
            this.changeRegion();
        }

        /// <summary>
        /// 重载鼠标松开事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A rotation happens only on release, and only when the press was accepted in Revolve
            // mode; the angle comes from the release point relative to the tooth centre.
            if (this.mode == SelectModes.Revolve && enableRevolve)
            {
                this.Rotate(this.getAngle(e.Location));
            }
            // The flag is cleared on every release, so a later release without a qualifying press
            // does nothing.
            this.enableRevolve = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// 得到坐标点相对中心点的角度值
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private float getAngle(Point point)
        {
            float offsetY, tangent, angle;
            PointF centerPoint = this.ToothStruct.CenterPoint;
            // Screen y grows downward, so offsetY is positive when the pointer is above the
            // centre.
            offsetY = centerPoint.Y - point.Y;
            // Zero becomes 0.9, and the next check turns any magnitude below 1 into ±0.1 with the
            // same sign. So 0 ends as 0.1 and -0.5 ends as -0.1, which keeps the division below
            // finite.
            if (offsetY == 0)
            {
                offsetY = 0.9f;
            }
            if (Math.Abs(offsetY) < 1)
            {
                offsetY = (float)(0.1 * Math.Abs(offsetY) / offsetY);  
            }
            
            // This is the horizontal offset over the vertical offset. With the centre at (50, 100)
            // and the pointer at (60, 90), offsetY is 10 and the tangent is 1; with the pointer at
            // (60, 110), the tangent is -1.
            tangent = (point.X - this.ToothStruct.CenterPoint.X) / offsetY;
            // Atan keeps the result within about ±90 degrees, so pointers above and below the
            // centre map to the same range. A tangent of 1 gives 0.7854·180/3.14 ≈ 45.02.
            angle = (float)(Math.Atan(tangent) * 180d / 3.14);
            return angle;
        }

        /// <summary>
        /// 重载鼠标挤下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The flag is reset on every press, so only a press in Revolve mode can arm a
            // rotation.
            this.enableRevolve = false;
            if (this.mode == SelectModes.Revolve && this.ToothStruct != null)
            {
                this.downPoint = e.Location;
                // Rotation is armed only when FaceFrontStruct.FaceOnVisiable accepts the press
                // point; this needs FaceFrontStruct to be non-null.
                this.enableRevolve = this.ToothStruct.FaceFrontStruct.FaceOnVisiable(e.Location);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 通过Graphics绘图类对当前图形进行画图
        /// </summary>
        /// <param name="e">Graphics绘图类</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so handlers attached to the Paint event do not run; all
            // drawing goes through Draw.
            this.Draw(e.Graphics);
        }


        /// <summary>
        /// 得到当前的绘图类
        /// </summary>
        /// <returns></returns>
        private Graphics getGraphics()
        {
            Graphics g = Graphics.FromImage(this.BackgroundImage);
            return g;
        }


        /// <summary>
        /// 得到背景图的画图面
        /// </summary>
        /// <returns></returns>
        private Graphics getBackgroundImageGraphics()
        {
            // Each call replaces the background with a new blank 300×300 bitmap, so earlier
            // drawing is discarded; the bitmap size does not follow the control size or the zoom
            // factors.
            this.BackgroundImage = new Bitmap(300, 300);

            Graphics g = Graphics.FromImage(this.BackgroundImage);
            return g;
        }

        /// <summary>
        /// 通过Graphics对象来画图本自定义控件上的图片
        /// </summary>
        private void DrawBackground()
        {
            // The front view's background is drawn first, and the "on" view's background is drawn
            // over it where they overlap.
            Graphics g = getBackgroundImageGraphics();

            if (this.FaceFrontDisplay != null)
            {
                this.FaceFrontDisplay.DrawBackground(g, this.ZoomSizeX, this.ZoomSizeY);
            }

            if (this.FaceOnDisplay != null)
            {
                this.FaceOnDisplay.DrawBackground(g, this.ZoomSizeX, this.ZoomSizeY);
            }
            // Invalidate makes OnPaint draw the foreground over the new background image.
            this.Invalidate();
        }


        /// <summary>
        /// 画当前图的对象
        /// </summary>
        /// <param name="g"></param>
        private void Draw(Graphics g)
        {
            if (g == null)
            {
                return;
            }
            // The HighQuality pixel offset mode applies to the whole paint pass, before either
            // view is drawn.
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // The "on" view is painted first and the front view on top, which is the reverse of
            // the background order.
            if (this.FaceOnDisplay != null)
            {
                this.FaceOnDisplay.Draw(g);
            }
            if (this.FaceFrontDisplay != null)
            {
                this.FaceFrontDisplay.Draw(g);
            }
        }

        /// <summary>
        /// 设置区分选择状态
        /// </summary>
        /// <param name="regionRelation"></param>
        /// <param name="selected"></param>
        public void setSelectedRegion(RegionRelation regionRelation, bool selected)
        {
            if (regionRelation == null)
            {
                return;
            }
            // Both regions go to the overload below; a null related region only skips its part.
            this.setSelectedRegion(regionRelation.Region, regionRelation.RelationRegion,selected);
        }

        /// <summary>
        /// 向视图中加入选定区域
        /// </summary>
        /// <param name="selectRegion">选定区域</param>
        /// <param name="selected">是否选定</param>
        public void setSelectedRegion(ToothRegion selectRegion,ToothRegion relationRegion, bool selected)
        {
            if (selectRegion != null)
            {
                RectangleF rect = RectangleF.Empty;

                // The flag is set before any repaint is requested, so the invalidated areas paint
                // in the new state.
                selectRegion.Selected = selected;
                if (relationRegion != null)
                {
                    // The related region copies the main region's state, so the pair stays
                    // selected or unselected together.
                    relationRegion.Selected = selectRegion.Selected;

                    // The repaint area is the bounds grown by 2 pixels to the left and top and by
                    // 3 to the right and bottom. For example, bounds (10, 20, 30, 40) become (8,
                    // 18, 35, 45).
                    rect = relationRegion.GraphicsPath.GetBounds();

                    //通知OnPaint重画选定区域
                    this.Invalidate(
                        new System.Drawing.Region(
                         new RectangleF(
                             new PointF(
                              rect.Location.X - 2f,
                              rect.Location.Y - 2),
                             new SizeF(
                              rect.Width + 5,
                              rect.Height + 5))));
                }

                // Only these two rectangles are invalidated, so the rest of the control is not
                // repainted.
                rect = selectRegion.GraphicsPath.GetBounds();

                //通知OnPaint重画选定区域
                this.Invalidate(
                    new System.Drawing.Region(
                     new RectangleF(
                         new PointF(
                          rect.Location.X - 2f,
                          rect.Location.Y - 2),
                         new SizeF(
                          rect.Width + 5,
                          rect.Height + 5))));



            }
        }

        #region 选择设置

        /// <summary>
        /// 通过名字选择组件
        /// </summary>
        /// <param name="componentRegionName">区域名</param>
        public RegionRelation selectComponentByName(string componentRegionName)
        {
            ToothRegion componentRegion = null,
                        relationRegion =null;
            if (this.ToothStruct != null)
            {
                componentRegion = this.ToothStruct.getComponentRegionByName(componentRegionName);
                // The related region is looked up by name among the components; an empty relation
                // name means the region has no partner.
                if (componentRegion!=null && componentRegion.RelationRegionName != "")
                {
                    relationRegion = this.ToothStruct.getComponentRegionByName(componentRegion.RelationRegionName);
                }
            }

            // relationRegion is only set when componentRegion was found, so this returns null
            // exactly when the name matches no component; a returned relation therefore always has
            // a non-null Region.
            if (componentRegion == null && relationRegion == null)
            {
                return null;
            }

            return new RegionRelation(componentRegion, relationRegion);
        }

        /// <summary>
        /// 通过坐标点来确认元素
        /// </summary>
        /// <param name="point">坐标点</param>
        public RegionRelation selectComponentByPoint(Point point)
        {
            ToothRegion componentRegion = null,
                        relationRegion = null;
            if (this.ToothStruct != null)
            {
                // The point is in control coordinates and is hit-tested by the struct against its
                // component regions.
                componentRegion = this.ToothStruct.getComponentRegion(point);
                if (componentRegion != null && componentRegion.RelationRegionName != "")
                {
                    relationRegion = this.ToothStruct.getComponentRegionByName(componentRegion.RelationRegionName);
                }
            }

            if(componentRegion == null && relationRegion == null)
            {
                return null;
            }

            return new RegionRelation(componentRegion,relationRegion);
        }

        /// <summary>
        /// 设置牙齿的脸配置
        /// </summary>
        /// <param name="config"></param>
        /// <param name="regionColor"></param>
        public void setFaceConfig(string config, Color regionColor)
        {
            // config must not be null. The names are comma-separated and each one is trimmed: "A,
            // B,,C" selects A, B and C, and the empty name between the two commas is ignored by
            // setFaceByName.
            config = config.Trim();
            if (config == "")
                return;
            string name = "";
            // Each pass cuts the text before the first comma and keeps the rest, until no comma is
            // left.
            for (int j = config.IndexOf(","); j >= 0; j = config.IndexOf(","))
            {
                name = config.Substring(0, j);
                config = config.Substring(j + 1);
                this.setFaceByName(name.Trim(), true, regionColor);
            }
            // The name after the last comma, or the whole string when there is no comma, is
            // handled here.
            if (config.Trim() != "")
            {
                this.setFaceByName(config.Trim(), true, regionColor);
            }
        }

        /// <summary>
        /// 通过名字设置脸区域
        /// </summary>
        /// <param name="faceName"></param>
        /// <param name="isSelected"></param>
        /// <param name="regionColor"></param>
        public void setFaceByName(string faceName, bool isSelected, Color regionColor)
        {
            // Empty names are ignored, and names that match no face are skipped without error.
            if (faceName != "")
            {
                RegionRelation regionRelation = null;
                regionRelation = this.selectFaceByName(faceName);
                if (regionRelation == null)
                {
                    return;
                }
                // The colour is set on both regions before setSelectedRegion triggers the repaint,
                // so the repaint already uses it.
                regionRelation.Region.SelectedColor = regionColor;
                if (regionRelation.RelationRegion != null)
                {
                    regionRelation.RelationRegion.SelectedColor = regionColor;
                }

                this.setSelectedRegion(regionRelation, isSelected);
            }
        }

        /// <summary>
        /// 得到脸配置
        /// </summary>
        /// <returns></returns>
        public string getFaceConfig()
        {
            // This needs ToothStruct to be set; the text comes from ToothStruct.getFaceConfig.
            return this.ToothStruct.getFaceConfig();
        }

        /// <summary>
        /// 得到牙齿的腿区域配置
        /// </summary>
        /// <returns></returns>
        public string getLegConfig()
        {
            // This needs ToothStruct to be set; the text comes from ToothStruct.getLegConfig.
            return this.ToothStruct.getLegConfig();
        }

        /// <summary>
        /// 通过名字来选择脸区域
        /// </summary>
        /// <param name="regionName"></param>
        /// <returns></returns>
        public RegionRelation selectFaceByName(string regionName)
        {
            ToothRegion region = null,
              relationRegion = null;
            if (this.ToothStruct != null)
            {
                region = this.ToothStruct.getFaceRegionByName(regionName);

                if (region != null && region.RelationRegionName != "")
                {
                    // The related region is searched among the faces only.
                    relationRegion = this.ToothStruct.getFaceRegionByName(region.RelationRegionName);
                }
            }
            // As with components, a null result means the name matched no face.
            if (region == null && relationRegion == null)
            {
                return null;
            }

            return new RegionRelation(region, relationRegion);
        }

        /// <summary>
        /// 通过坐标点来确认元素
        /// </summary>
        /// <param name="point">坐标点</param>
        public RegionRelation selectFaceByPoint(Point point)
        {
            ToothRegion region = null,
                        relationRegion =null;
            if (this.ToothStruct != null)
            {
                // Hit-testing checks the face regions of the struct at this control-space point.
                region = this.ToothStruct.getFaceRegion(point);
                if (region != null && region.RelationRegionName != "")
                {
                    relationRegion = this.ToothStruct.getFaceRegionByName(region.RelationRegionName);
                }
            }
            if (region == null && relationRegion == null)
            {
                return null;
            }

            return new RegionRelation(region, relationRegion);
        }

        /// <summary>
        /// 通过名字选腿选定区域
        /// </summary>
        /// <param name="regionName">选定腿</param>
        public RegionRelation selectLegByName(string regionName)
        {

            ToothRegion region = null,
              relationRegion =null;
            if (this.ToothStruct != null)
            {
                region = this.ToothStruct.getLegRegionByName(regionName);

                if (region != null && region.RelationRegionName != "")
                {
                    // The related region is searched among the legs only.
                    relationRegion = this.ToothStruct.getLegRegionByName(region.RelationRegionName);
                }
            }
            if (region == null && relationRegion == null)
            {
                return null;
            }

            return new RegionRelation(region, relationRegion);
        }

        /// <summary>
        /// 通过腿名字来设置颜色
        /// </summary>
        /// <param name="legName"></param>
        /// <param name="isSelected"></param>
        /// <param name="regionColor"></param>
        public void setLegByName(string legName, bool isSelected, Color regionColor)
        {
            if (legName != "")
            {
                RegionRelation regionRelation = null;
                // Unknown leg names return null here and leave all selections unchanged.
                regionRelation = this.selectLegByName(legName);
                if (regionRelation == null)
                {
                    return;
                }
                // Both regions get the colour before the selection change triggers their repaint.
                regionRelation.Region.SelectedColor = regionColor;
                if (regionRelation.RelationRegion != null)
                {
                    regionRelation.RelationRegion.SelectedColor = regionColor;
                }
                this.setSelectedRegion(regionRelation, isSelected);
            }
        }

        /// <summary>
        /// 通过牙齿的腿配置来设置颜色
        /// </summary>
        /// <param name="config"></param>
        /// <param name="regionColor"></param>
        public void setLegConfig(string config, Color regionColor)
        {
            // This uses the same comma-separated parsing as setFaceConfig, but selects legs, and
            // config must not be null.
            config = config.Trim();
            if (config == "")
                return;
            string name = "";
            for (int j = config.IndexOf(","); j >= 0; j = config.IndexOf(","))
            {
                name = config.Substring(0, j);
                config = config.Substring(j + 1);
                this.setLegByName(name.Trim(), true, regionColor);
            }
            if (config.Trim() != "")
            {
                this.setLegByName(config.Trim(), true, regionColor);
            }
        }

        /// <summary>
        /// 通过坐标点来确认元素
        /// </summary>
        /// <param name="point">点</param>
        public RegionRelation selectLegByPoint(Point point)
        {

            ToothRegion region = null,
                        relationRegion = null;
            if (this.ToothStruct != null)
            {
                // Hit-testing checks the leg regions of the struct at this point.
                region = this.ToothStruct.getLegRegion(point);
                if (region != null && region.RelationRegionName != "")
                {
                    relationRegion = this.ToothStruct.getLegRegionByName(region.RelationRegionName);
                }
            }

            if (region == null && relationRegion == null)
            {
                return null;
            }

            return new RegionRelation(region, relationRegion);
        }
        #endregion
        public string getRegionNameSelected(Point point)
        {
            // The lookup order is components, then legs, then faces, the same priority as the All
            // mode in OnMouseClick, and the first hit wins. Region can be read without a null
            // check because each select method returns null when no region is found.
            RegionRelation regionRelation = selectComponentByPoint(point);
            if (regionRelation != null)
            {
                return regionRelation.Region.RegionName;
            }
            regionRelation = selectLegByPoint(point);
            if (regionRelation != null)
            {
                return regionRelation.Region.RegionName;
            }
            regionRelation = selectFaceByPoint(point);
            if (regionRelation != null)
            {
                return regionRelation.Region.RegionName;
            }
            // An empty string means the point lies on no region or no struct is set.
            return "";
        }
        /// <summary>
        /// 通过点事件选择区域
        /// </summary>
        /// <param name="e">鼠标事件</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            RegionRelation regionRelation = null;
            // The name is recorded before and regardless of the mode, so in ComponentSelect mode
            // it can still name a face or leg.
            this.RegionNameSelected = this.getRegionNameSelected(e.Location);
            // In Revolve mode none of these branches match, so a click does not change the
            // selection.
            if (this.mode == SelectModes.ComponentSelect)
            {
                regionRelation = this.selectComponentByPoint(e.Location);
            }
            if (this.mode == SelectModes.FaceSelect)
            {
                regionRelation = this.selectFaceByPoint(e.Location);
            }
            if (this.mode == SelectModes.LegSelect)
            {
                regionRelation = this.selectLegByPoint(e.Location);
            }
            if (this.mode == SelectModes.All)
            {
                regionRelation = this.selectComponentByPoint(e.Location);
                if (regionRelation == null)
                {
                    regionRelation = this.selectLegByPoint(e.Location);
                    if (regionRelation == null)
                    {
                        regionRelation = this.selectFaceByPoint(e.Location);
                    }

                }
            }
            // The click toggles the state: the hit region flips, and its related region takes the
            // same new state.
            if (regionRelation != null && regionRelation.Region!=null)
                this.setSelectedRegion(regionRelation, !regionRelation.Region.Selected);

            // The base call raises the MouseClick event after the selection has changed.
            base.OnMouseClick(e);
        }

        /// <summary>
        /// 释放所使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base call handles the rest of the
            // control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件布局
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ToothDisplay";
            this.ResumeLayout(false);
        }
    }
}
