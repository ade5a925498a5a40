/*
 * A named, selectable area of a tooth view, backed by a GraphicsPath and used for hit-testing, for
 * filling itself and for drawing view bitmaps in the tooth's current position. The Draw overloads
 * fill the path with the fill colour, or when Selected with the selection colour plus a thin dark
 * border. The picture methods read Angle, CenterPoint, CurrentMove, FaceHeight and IsToothOn from
 * the attached ToothStruct. They map three bitmap corners through a matrix, so the image follows
 * the same moves, rotation and zoom as the region paths.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ToothDisplayLibrary.Regions
{
    /// <summary>
    /// 齿区域。用于处理可见面和面之下的可见区域。
    /// </summary>
    public class ToothRegion
    {
        /// <summary>
        /// 区域名称。
        /// </summary>
        private string _RegionName = "";
        /// <summary>
        /// 填充颜色。
        /// </summary>
        private Color _FillColor = Color.Transparent;

        /// <summary>
        /// 区域数据。
        /// </summary>
        private GraphicsPath _GraphicsPath;
        /// <summary>
        /// 当区域被选中时的高亮显示颜色。
        /// </summary>
        private Color _SelectedColor = Color.FromArgb(110, Color.Blue);
        /// <summary>
        /// 指定是否被选中。
        /// </summary>
        private bool _Selected;
        /// <summary>
        /// 相关区域名称，比如数字，相关为面区域名称，面区域相关组件区域名称。
        /// </summary>
        private string _RelationRegionName = "";
        /// <summary>
        /// 齿牙结构实例。
        /// </summary>
        private ToothStruct _ToothStruct;
        /// <summary>
        /// 获得或设置 与此区域想关的 区域名称。
        /// </summary>
        public string RelationRegionName
        {
            get { return _RelationRegionName; }
            set { _RelationRegionName = value; }
        }

        /// <summary>
        /// 获取或设置齿牙结构实例。
        /// </summary>
        public ToothStruct ToothStruct
        {
            get { return _ToothStruct; }
            set { _ToothStruct = value; }
        }

        /// <summary>
        /// 获得或设置选中状态下的填充颜色。
        /// </summary>
        public Color SelectedColor
        {
            get { return _SelectedColor; }
            set { _SelectedColor = value; }
        }
        /// <summary>
        /// 获得或设置选中状态。
        /// </summary>
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }

        /// <summary>
        /// 获得或设置 当前面区域的填充颜色。
        /// </summary>
        public Color FillColor
        {
            get { return _FillColor; }
            set { _FillColor = value; }
        }

        /// <summary>
        /// 获得或设置 当前面区域的名称。
        /// </summary>
        public string RegionName
        {
            get { return _RegionName; }
            set { _RegionName = value; }
        }
        /// <summary>
        /// 获得或设置 区域数据。
        /// </summary>
        public GraphicsPath GraphicsPath
        {
            get { return _GraphicsPath; }
            set { _GraphicsPath = value; }
        }

        /// <summary>
        /// 验证是否包含制定点。
        /// </summary>
        /// <param name="point">点位置。</param>
        /// <returns>true：包含；false：未包含。</returns>
        public bool isContainer(Point point)
        {
            // A region without a path contains no point.
            if (GraphicsPath == null)
            {
                return false;
            }
            
            return GraphicsPath.IsVisible(point);
        }

        /// <summary>
        /// 绘制组价区域。
        /// </summary>
        /// <param name="g">绘制图形实例。</param>
        /// <param name="color">绘制颜色。</param>
        public virtual void Draw(Graphics g,Color color)
        {
            // Ignores Selected and the stored colours; the path's points are filled as one polygon
            // in the given colour.
            PointF[] pts = GraphicsPath.PathPoints;
            g.FillPolygon(new SolidBrush(color), pts);
        }

        /// <summary>
        /// 绘制默认区域。
        /// </summary>
        /// <param name="g">绘制实例。</param>
        public virtual void Draw(Graphics g)
        {      
            Region region = new Region(GraphicsPath);
            // Unselected regions use FillColor, transparent by default. Selected ones use
            // SelectedColor, blue at alpha 110 by default, plus a 1-pixel border of black at alpha
            // 180.
            if (!this.Selected)
            {
                g.FillRegion(new SolidBrush(FillColor), region);
            }
            else
            {
                g.FillRegion(new SolidBrush(SelectedColor), region);

                Color borderColor = Color.FromArgb(180, Color.Black);
                g.DrawPath(new Pen(borderColor, 1), GraphicsPath);
            }
        }

        /// <summary>
        /// 根据齿数据实例，在指定画布上绘制正脸视图。
        /// </summary>
        /// <param name="g">绘制正脸视图的画布。</param>
        /// <param name="bitmap">画脸位图。</param>
        /// <param name="zoomSizeX">X坐标轴放大比率。</param>
        /// <param name="zoomSizeY">Y坐标轴放大比率。</param>
        public virtual void DrawFaceOnPicture(Graphics g, Bitmap bitmap,float zoomSizeX,float zoomSizeY)
        {
            // Without a tooth structure the bitmap is drawn at native size at the canvas origin,
            // and the zoom factors are not used.
            if (this.ToothStruct == null)
            {
                g.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                return;
            }

            GraphicsPath newPath = new GraphicsPath();
            // DrawImage with three points maps the image's upper-left, upper-right and lower-left
            // corners, and the fourth corner follows. For a 100x80 bitmap at zoom 2, the corners
            // start as (0,0), (200,0) and (0,160).
            newPath.AddPolygon(new PointF[] { new PointF(0, 0), new PointF(bitmap.Width * zoomSizeX, 0), new PointF(0, bitmap.Height * zoomSizeY) });
            Matrix matrix = new Matrix();
            // The occlusal picture is not rotated. It is pushed down by the zoomed FaceHeight only
            // in the on state, the reverse of DrawPictureWithTransform.
            if (this.ToothStruct.IsToothOn)
                matrix.Translate(this.ToothStruct.CurrentMove.X, this.ToothStruct.CurrentMove.Y + this.ToothStruct.FaceHeight * zoomSizeY);
            else
                matrix.Translate(this.ToothStruct.CurrentMove.X, this.ToothStruct.CurrentMove.Y);

            newPath.Transform(matrix);

            PointF[] pts = newPath.PathPoints;

            g.DrawImage(bitmap, pts);
        }

        /// <summary>
        /// 根据齿数据实例，在指定画布上绘制平视或侧视视图。
        /// </summary>
        /// <param name="g">绘制实例。</param>
        /// <param name="bitmap">绘制用的位图。</param>
        public virtual void DrawPictureWithTransform(Graphics g, Bitmap bitmap)
        {
            if (this.ToothStruct == null)
            {
                g.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                return;
            }

            GraphicsPath newPath = new GraphicsPath();
            newPath.AddPolygon(new PointF[] { new PointF(0, 0), new PointF(bitmap.Width, 0), new PointF(0, bitmap.Height) });
            Matrix matrix = new Matrix();
            // Translate prepends by default, so the corners are first moved by CurrentMove, plus
            // FaceHeight when the tooth is not on, and then rotated about CenterPoint. For
            // example, angle 0, CurrentMove (50,0), the off state and a 100x80 bitmap give
            // (50,50), (150,50) and (50,130).
            matrix.RotateAt(this.ToothStruct.Angle, this.ToothStruct.CenterPoint);

            if(this.ToothStruct.IsToothOn)
                matrix.Translate(this.ToothStruct.CurrentMove.X, this.ToothStruct.CurrentMove.Y);
            else
                matrix.Translate(this.ToothStruct.CurrentMove.X, this.ToothStruct.CurrentMove.Y + this.ToothStruct.FaceHeight);

            newPath.Transform(matrix);

            PointF[] pts = newPath.PathPoints;

            g.DrawImage(bitmap, pts);
        }

        /// <summary>
        /// 根据齿数据实例，在指定画布上绘制平视或侧视视图。
        /// </summary>
        /// <param name="g">绘制实例。</param>
        /// <param name="bitmap">绘制用的位图。</param>
        /// <param name="zoomSizeX">X坐标轴放大比率。</param>
        /// <param name="zoomSizeY">Y坐标轴放大比率。</param>
        public virtual void DrawPictureWithTransform(Graphics g, Bitmap bitmap, float zoomSizeX, float zoomSizeY)
        {
            if (this.ToothStruct == null)
            {
                g.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                return;
            }

            GraphicsPath newPath = new GraphicsPath();
            // This matches the unzoomed overload, except that the corners and the FaceHeight
            // offset are multiplied by the zoom factors; CurrentMove is already scaled by
            // ToothStruct.FaceZoom.
            newPath.AddPolygon(new PointF[] { new PointF(0, 0), new PointF(bitmap.Width * zoomSizeX, 0), new PointF(0, bitmap.Height * zoomSizeY) });
            Matrix matrix = new Matrix();
            matrix.RotateAt(this.ToothStruct.Angle, this.ToothStruct.CenterPoint);

            if (this.ToothStruct.IsToothOn)
                matrix.Translate(this.ToothStruct.CurrentMove.X, this.ToothStruct.CurrentMove.Y);
            else
                matrix.Translate(this.ToothStruct.CurrentMove.X, this.ToothStruct.CurrentMove.Y + this.ToothStruct.FaceHeight * zoomSizeY);

            newPath.Transform(matrix);

            PointF[] pts = newPath.PathPoints;

            g.DrawImage(bitmap, pts);
        }
    }
}
