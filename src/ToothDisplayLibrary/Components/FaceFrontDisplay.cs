/*
 * Draws a tooth's front view and keeps its paths turned to a shared angle. DrawBackground paints
 * the front bitmap through the front region's transform. Draw outlines the front region, then
 * paints every component, face and leg region of FaceFrontStruct, either onto a Graphics or into a
 * new background bitmap for a control. RotateAt turns all those paths in place. It stores the last
 * absolute angle in currentAngle and applies only the difference.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ToothDisplayLibrary.Components
{
    /// <summary>
    /// 正脸主视图显示类。
    /// </summary>
    public class FaceFrontDisplay
    {
        /// <summary>
        /// 齿牙结构实例。
        /// </summary>
        private ToothStruct _ToothStruct;
        /// <summary>
        /// 获取或设置 齿牙结构实例。
        /// </summary>
        public ToothStruct ToothStruct
        {
            get { return _ToothStruct; }
            set { _ToothStruct = value; }
        }
        /// <summary>
        /// 当前角度
        /// </summary>
        private float currentAngle = 0;

        /// <summary>
        /// 背景绘制。
        /// </summary>
        /// <param name="g">绘制实例</param>
        public void DrawBackground(Graphics g)
        {
            if (this.ToothStruct != null)
            {
                this.ToothStruct.FaceFrontRegion.DrawPictureWithTransform(g, this.ToothStruct.FaceFrontImg);
            }
        }

        /// <summary>
        /// 背景绘制。
        /// </summary>
        /// <param name="g">绘制实例</param>
        /// <param name="zoomSizeX">X坐标轴放大比率</param>
        /// <param name="zoomSizeY">Y坐标轴放大比率</param>
        public void DrawBackground(Graphics g, float zoomSizeX, float zoomSizeY)
        {
            if (this.ToothStruct != null)
            {
                // The zoom factors scale the drawn bitmap size, and scale the FaceHeight offset
                // when the tooth is not in the on state; see ToothRegion.DrawPictureWithTransform.
                this.ToothStruct.FaceFrontRegion.DrawPictureWithTransform(g, this.ToothStruct.FaceFrontImg, zoomSizeX, zoomSizeY);
            }
        }

        /// <summary>
        /// 根据齿构件实例，绘制查看病历模式下的齿构件视图。
        /// </summary>
        /// <param name="g">绘制实例。</param>
        /// <param name="angle">绘制角度。</param>
        public virtual void Draw(Graphics g,float angle)
        {
            // Regions are painted in list order: components, then faces, then legs, so later
            // groups cover earlier ones where they overlap.
            if (this.ToothStruct.FaceFrontStruct != null)
            {
                for (int i = 0; i < this.ToothStruct.FaceFrontStruct.ComponentsList.Count; i++)
                {
                    this.ToothStruct.FaceFrontStruct.ComponentsList[i].Draw(g);
                }
                for (int j = 0; j < this.ToothStruct.FaceFrontStruct.FacesList.Count; j++)
                {
                    this.ToothStruct.FaceFrontStruct.FacesList[j].Draw(g);
                }

                for (int j = 0; j < this.ToothStruct.FaceFrontStruct.LegsList.Count; j++)
                {
                    this.ToothStruct.FaceFrontStruct.LegsList[j].Draw(g);
                }
            }
        }

        /// <summary>
        /// 根据指定的角度旋转齿牙，点位参照坐标系。
        /// </summary>
        /// <param name="angle">旋转角度。</param>
        /// <param name="point">参照点位置。</param>
        public void RotateAt(float angle, PointF point)
        {
            Matrix matrix = new Matrix();
            // Only the change since the last call is applied because the paths are transformed in
            // place. For example, after RotateAt(10, p), RotateAt(30, p) turns by 20 degrees, and
            // repeating 30 turns by 0.
            matrix.RotateAt(angle - this.currentAngle, point, MatrixOrder.Append);
            // The outer region path turns with the parts, so the outline drawn by Draw stays
            // aligned with them.
            this.ToothStruct.FaceFrontRegion.GraphicsPath.Transform(matrix);
            for (int i = 0; i < this.ToothStruct.FaceFrontStruct.ComponentsList.Count; i++)
            {
                this.ToothStruct.FaceFrontStruct.ComponentsList[i].GraphicsPath.Transform(matrix);
            }
            for (int j = 0; j < this.ToothStruct.FaceFrontStruct.FacesList.Count; j++)
            {
                this.ToothStruct.FaceFrontStruct.FacesList[j].GraphicsPath.Transform(matrix);
            }
            for (int k = 0; k < this.ToothStruct.FaceFrontStruct.LegsList.Count; k++)
            {
                this.ToothStruct.FaceFrontStruct.LegsList[k].GraphicsPath.Transform(matrix);
            }
            // This is recorded after all paths are transformed, so the next call measures its
            // difference from this absolute angle.
            this.currentAngle = angle;
        }

        /// <summary>
        /// 使用控件实例绘制齿牙结构。
        /// </summary>
        /// <param name="ctrl">绘制用控件实例。</param>
        public virtual void Draw(UserControl ctrl)
        {
            // Clips the control to the front outline, so only the area inside that path is shown.
            ctrl.Region = new Region(this.ToothStruct.FaceFrontRegion.GraphicsPath);
            // Each call replaces the background with a fresh bitmap of the control's size, and the
            // regions are drawn into that bitmap.
            ctrl.BackgroundImage = new Bitmap(ctrl.Width, ctrl.Height);
            Graphics g = Graphics.FromImage(ctrl.BackgroundImage);
            this.Draw(g);
        }

        /// <summary>
        /// 使用画布实例绘制齿牙结构。
        /// </summary>
        /// <param name="g">绘制实例。</param>
        public virtual void Draw(Graphics g)
        {
            if (this.ToothStruct.FaceFrontStruct != null)
            {
                // The outline is stroked first, black and 1.5 pixels wide, and the parts are drawn
                // over it in the same order as the other overload.
                g.DrawPath(new Pen(Color.Black, 1.5f), this.ToothStruct.FaceFrontRegion.GraphicsPath);
                for (int i = 0; i < this.ToothStruct.FaceFrontStruct.ComponentsList.Count; i++)
                {
                    this.ToothStruct.FaceFrontStruct.ComponentsList[i].Draw(g);
                }
                for (int j = 0; j < this.ToothStruct.FaceFrontStruct.FacesList.Count; j++)
                {
                    this.ToothStruct.FaceFrontStruct.FacesList[j].Draw(g);
                }

                for (int j = 0; j < this.ToothStruct.FaceFrontStruct.LegsList.Count; j++)
                {
                    this.ToothStruct.FaceFrontStruct.LegsList[j].Draw(g);
                }
            }
        }

  

        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="toothstruct">正脸主视图结构实例。</param>
        public FaceFrontDisplay(ToothStruct toothstruct)
        {
            this.ToothStruct = toothstruct;
        }
    }
}
