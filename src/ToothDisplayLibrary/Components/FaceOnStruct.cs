/*
 * Holds the regions of one tooth view in three lists (components, faces and legs) and moves,
 * rotates or scales all of them together. Each transform method builds one Matrix and applies it
 * in place to the GraphicsPath of every region in all three lists, in that order. Because the
 * paths are changed in place, successive calls accumulate: two Translate(5, 0) calls shift every
 * shape by 10 pixels.
 */
using System.Collections.Generic;
using ToothDisplayLibrary.Regions;
using System.Drawing.Drawing2D;
using System.Drawing;
namespace ToothDisplayLibrary
{
    /// <summary>
    /// 牙齿前面图数据结构类
    /// </summary>
    public class FaceOnStruct
    {

        /// <summary>
        /// 牙齿前面图组件列表
        /// </summary>
        private List<ToothRegion> _ComponentsList = new List<ToothRegion>();

        /// <summary>
        /// 牙齿前面图组件列表
        /// </summary>
        public List<ToothRegion> ComponentsList
        {
            // The list reference is handed out as is, so callers that add or remove regions change
            // what the transform methods later walk over.
            get { return _ComponentsList; }
            // Assigning null leaves the transform methods with no list to count, so they would
            // throw.
            set { _ComponentsList = value; }
        }

        /// <summary>
        /// 牙齿前面图的脸列表
        /// </summary>
        private List<ToothRegion> _FacesList = new List<ToothRegion>();

        /// <summary>
        /// 牙齿前面图的脸列表
        /// </summary>
        public List<ToothRegion> FacesList
        {
            get { return _FacesList; }
            set { _FacesList = value; }
        }

        /// <summary>
        /// 牙齿前面图的腿列表
        /// </summary>
        private List<ToothRegion> _LegsList = new List<ToothRegion>();

        /// <summary>
        /// 牙齿前面图的腿列表
        /// </summary>
        public List<ToothRegion> LegsList
        {
            get { return _LegsList; }
            set { _LegsList = value; }
        }

        /// <summary>
        /// 牙齿前面图平移方法
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Translate(int x, int y)
        {
            // A fresh identity matrix with the offset appended moves every point by (x, y); for
            // example, (10, 20) becomes (13, 24) for Translate(3, 4).
            Matrix mx = new Matrix();
            mx.Translate(x, y, MatrixOrder.Append);

            for (int i = 0; i < this.ComponentsList.Count; i++)
            {
                this.ComponentsList[i].GraphicsPath.Transform(mx);
            }
            for (int i = 0; i < this.FacesList.Count; i++)
            {
                this.FacesList[i].GraphicsPath.Transform(mx);
            }
            for (int i = 0; i < this.LegsList.Count; i++)
            {
                this.LegsList[i].GraphicsPath.Transform(mx);
            }
        }

        /// <summary>
        /// 牙齿前面图旋转方法
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="point"></param>
        public void RotateAt(float angle, PointF point)
        {
            Matrix mx = new Matrix();
            // Matrix.RotateAt takes degrees and turns about the given point; with screen y growing
            // downward, a positive angle turns shapes clockwise on screen.
            mx.RotateAt(angle, point, MatrixOrder.Append);

            for (int i = 0; i < this.ComponentsList.Count; i++)
            {
                this.ComponentsList[i].GraphicsPath.Transform(mx);
            }
            for (int i = 0; i < this.FacesList.Count; i++)
            {
                this.FacesList[i].GraphicsPath.Transform(mx);
            }
            for (int i = 0; i < this.LegsList.Count; i++)
            {
                this.LegsList[i].GraphicsPath.Transform(mx);
            }
        }

        /// <summary>
        /// 牙齿前面图缩放方法
        /// </summary>
        /// <param name="zoomSizeX"></param>
        /// <param name="zoomSizeY"></param>
        /// <param name="point"></param>
        public void zoomSize(float zoomSizeX, float zoomSizeY, PointF point)
        {
            Matrix mx = new Matrix();
            // The scale is appended to an identity matrix, so it acts about the coordinate origin:
            // with factors 2 and 2, a point at (10, 20) ends up at (20, 40), and the whole shape
            // also moves away from the origin.
            mx.Scale(zoomSizeX, zoomSizeY, MatrixOrder.Append);

            for (int i = 0; i < this.ComponentsList.Count; i++)
            {
                this.ComponentsList[i].GraphicsPath.Transform(mx);
            }
            for (int i = 0; i < this.FacesList.Count; i++)
            {
                this.FacesList[i].GraphicsPath.Transform(mx);
            }
            for (int i = 0; i < this.LegsList.Count; i++)
            {
                this.LegsList[i].GraphicsPath.Transform(mx);
            }
        }
    }
}
