/*
 * Holds the outline paths of one tooth, split into component, face and root regions, and changes
 * them in place. Translate, RotateAt and zoomSize each build one Matrix and apply it to every
 * region path in all three lists, so the regions stay aligned with one another; FaceOnVisiable
 * then hit-tests a point against the face regions alone.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ToothDisplayLibrary.Regions;
using System.Drawing.Design;

namespace ToothDisplayLibrary
{
    public class FaceFrontStruct//单个牙齿的数据
    {
        private List<ToothRegion> _ComponentsList = new List<ToothRegion>();
        

        private List<ToothRegion> _FacesList = new List<ToothRegion>();
        

        private List<ToothRegion> _LegsList = new List<ToothRegion>();
        

        /// <summary>
        /// The setters replace the list object itself; the transform and hit-test loops read Count
        /// on these lists, so a null list must not be assigned.
        /// </summary>
        public List<ToothRegion> LegsList
        {
            get { return _LegsList; }
            set { _LegsList = value; }
        }

        public List<ToothRegion> FacesList
        {
            get { return _FacesList; }
            set { _FacesList = value; }
        }

        public List<ToothRegion> ComponentsList
        {
            get { return _ComponentsList; }
            set { _ComponentsList = value; }
        }


        /// <summary>
        /// 实现牙齿的平移
        /// </summary>
        /// <param name="x">x方向平移多少</param>
        /// <param name="y">y方向平移多少</param>
        public void Translate(int x, int y)
        {
            // Transform changes each GraphicsPath in place, so repeated calls accumulate:
            // Translate(3, 4) called twice moves a point at (10, 10) to (16, 18).
            Matrix mat = new Matrix();
            mat.Translate(x, y, MatrixOrder.Append);
            for (int i = 0; i < this.ComponentsList.Count; i++)
            {
                this.ComponentsList[i].GraphicsPath.Transform(mat);
            }
            for (int i = 0; i < this.FacesList.Count; i++)
            {
                this.FacesList[i].GraphicsPath.Transform(mat);
            }
            for (int i = 0; i < this.LegsList.Count; i++)
            {
                this.LegsList[i].GraphicsPath.Transform(mat);
            }
        }

        public void RotateAt(float angle, PointF point)
        {
            Matrix mat = new Matrix();
            // The rotation is by angle degrees around point, and with y pointing down it turns
            // clockwise on screen: 90 degrees around (0, 0) maps (10, 0) to (0, 10).
            mat.RotateAt(angle, point, MatrixOrder.Append);
            for (int i = 0; i < this.ComponentsList.Count; i++)
            {
                this.ComponentsList[i].GraphicsPath.Transform(mat);
            }
            for (int i = 0; i < this.FacesList.Count; i++)
            {
                this.FacesList[i].GraphicsPath.Transform(mat);
            }
            for (int i = 0; i < this.LegsList.Count; i++)
            {
                this.LegsList[i].GraphicsPath.Transform(mat);
            }
        }

        public void zoomSize(float zoomSizeX, float zoomSizeY, PointF point)
        {
            Matrix mat = new Matrix();
            // Matrix.Scale multiplies coordinates relative to the origin, so factors 2 and 0.5 map
            // (10, 8) to (20, 4).
            mat.Scale(zoomSizeX, zoomSizeY, MatrixOrder.Append);
            for (int i = 0; i < this.ComponentsList.Count; i++)
            {
                this.ComponentsList[i].GraphicsPath.Transform(mat);
            }
            for (int i = 0; i < this.FacesList.Count; i++)
            {
                this.FacesList[i].GraphicsPath.Transform(mat);
            }
            for (int i = 0; i < this.LegsList.Count; i++)
            {
                this.LegsList[i].GraphicsPath.Transform(mat);
            }
        }

        /// <summary>
        /// 判断点是否在牙面上
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool FaceOnVisiable(System.Drawing.Point point)
        {
            // Only face regions count here; the first path whose filled interior contains the
            // point returns true, and an empty FacesList yields false.
            for (int i = 0; i < this.FacesList.Count; i++)
            {
                if (this.FacesList[i].GraphicsPath.IsVisible(point))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
