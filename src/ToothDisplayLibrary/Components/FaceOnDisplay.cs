/*
 * Renders the face-on view of one tooth from the ToothStruct it is given. Draw(UserControl) clips
 * the control to the face-on outline path, gives it a new bitmap background of the control's size,
 * and passes that bitmap's Graphics to Draw(Graphics). Draw(Graphics) strokes the outline, then
 * draws the components, then the faces, then the legs, so each later list paints over the earlier
 * ones.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace ToothDisplayLibrary.Components
{
    /// <summary>
    /// 牙齿正视图
    /// </summary>
    public class FaceOnDisplay
    {
        /// <summary>
        /// 牙齿结构全局变量
        /// </summary>
        private ToothStruct _ToothStruct;

        /// <summary>
        /// 牙齿结构属性
        /// </summary>
        public ToothStruct ToothStruct
        {
            get { return _ToothStruct; }
            set { _ToothStruct = value; }
        }

        public virtual void Draw(UserControl ctrl)
        {
            // Restricting the control's region to the outline path hides everything outside the
            // tooth shape; ToothStruct must already be set here.
            ctrl.Region = new Region(this.ToothStruct.FaceOnRegion.GraphicsPath);
            ctrl.BackgroundImage = new Bitmap(ctrl.Width, ctrl.Height);
            Graphics g = Graphics.FromImage(ctrl.BackgroundImage);
            this.Draw(g);
        }

        /// <summary>
        /// 向背景图添加牙齿正视图示
        /// </summary>
        /// <param name="g">画图类</param>
        /// <param name="zoomSizeX">缩放值X</param>
        /// <param name="zoomSizeY">缩放值Y</param>
        public void DrawBackground(Graphics g, float zoomSizeX, float zoomSizeY)
        {
            // A null ToothStruct skips drawing without error, and the zoom factors go straight to
            // the face-on region to scale the image.
            if (this.ToothStruct != null)
                this.ToothStruct.FaceOnRegion.DrawFaceOnPicture(g,this.ToothStruct.FaceOnImg, zoomSizeX, zoomSizeY);
        }

        /// <summary>
        /// 画正视图和它的所有图形
        /// </summary>
        /// <param name="g">绘图图形</param>
        public virtual void Draw(Graphics g)
        {
            // Only FaceOnStruct is checked for null, so ToothStruct itself must already be set
            // before this is called.
            if (this.ToothStruct.FaceOnStruct != null)
            {
                g.DrawPath(new Pen(Color.Black, 1.5f), this.ToothStruct.FaceOnRegion.GraphicsPath);

                for (int i = 0; i < this.ToothStruct.FaceOnStruct.ComponentsList.Count; i++)
                {
                    this.ToothStruct.FaceOnStruct.ComponentsList[i].Draw(g);
                }
                for (int i = 0; i < this.ToothStruct.FaceOnStruct.FacesList.Count; i++)
                {
                    this.ToothStruct.FaceOnStruct.FacesList[i].Draw(g);
                }
                for (int i = 0; i < this.ToothStruct.FaceOnStruct.LegsList.Count; i++)
                {
                    this.ToothStruct.FaceOnStruct.LegsList[i].Draw(g);
                }

            }
        }
       
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="toothstruct"></param>
        public FaceOnDisplay(ToothStruct toothstruct)
        {
            this.ToothStruct = toothstruct;
        }
    }
}
