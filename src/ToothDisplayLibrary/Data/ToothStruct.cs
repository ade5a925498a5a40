/*
 * Holds one tooth's front view and occlusal (on) view, each as a bitmap, an outline ToothRegion
 * and a structure of component, face and leg regions. It keeps their paths in step under moves,
 * rotations and zooms. Transforms change the stored GraphicsPaths in place. So Translate, Rotate
 * and FaceZoom remember the last absolute value (CurrentMove, Angle, _OldZoomX/_OldZoomY) and
 * apply only the difference, with CenterPoint as the pivot. Lookups hit-test or name-match regions
 * across both structures, the config methods join names of selected regions with commas, and
 * getToothRegionData flattens everything into serializable RegionData.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ToothDisplayLibrary.Regions;

namespace ToothDisplayLibrary
{
    /// <summary>
    /// 牙齿结构数据实例。
    /// </summary>
    public class ToothStruct
    {
        /// <summary>
        /// 咬合平面（可见模式）图片实例。
        /// </summary>
        private Bitmap _FaceOnImg;
        /// <summary>
        /// 正脸主视图图片实例。
        /// </summary>
        private Bitmap _FaceFrontImg;
        /// <summary>
        /// 咬合平面（可见模式）区域实例。
        /// </summary>
        private ToothRegion _FaceOnRegion;
        /// <summary>
        /// 正脸主视图区域实例。
        /// </summary>
        private ToothRegion _FaceFrontRegion;
        /// <summary>
        /// 正脸主视图结构实例。
        /// </summary>
        private FaceFrontStruct _FaceFrontStruct;
        /// <summary>
        /// 咬合平面（可见模式）结构实例。
        /// </summary>
        private FaceOnStruct _FaceOnStruct;
        /// <summary>
        /// 中心点。
        /// </summary>
        private PointF _CenterPoint = Point.Empty;
        /// <summary>
        /// 图片显示大小。
        /// </summary>
        private Size _Size = Size.Empty;
        /// <summary>
        /// 旋转角度。
        /// </summary>
        private float _Angle;
        /// <summary>
        /// 当前坐标。
        /// </summary>
        private PointF _CurrentMove = new PointF(0, 0);
        /// <summary>
        /// 原始水平方向放大因子。
        /// </summary>
        private float _OldZoomX = 1.0f;
        /// <summary>
        /// 原始垂直方向放大因子。
        /// </summary>
        private float _OldZoomY = 1.0f;

        /// <summary>
        /// 指定当前状态的牙齿是否处于开启状态。
        /// </summary>
        private bool _IsToothOn = false;
        /// <summary>
        /// 获得或设置当前状态的牙齿是否处于开启状态。
        /// </summary>
        public bool IsToothOn
        {
            get { return _IsToothOn; }
            set { _IsToothOn = value; }
        }

        /// <summary>
        /// 获取当前牙齿状态时正脸区域高度。
        /// </summary>
        public int FaceHeight
        {
            get 
            {
                // The vertical offset depends on the state: 170 when IsToothOn is true, 50
                // otherwise. Init shifts one view down by this amount, and the picture drawing in
                // ToothRegion adds it to the bitmap position.
                if (IsToothOn)
                {
                    return 170;
                }
                else
                {
                    return 50;
                }
            }
        }

        /// <summary>
        /// 获取或设置 旋转角度。
        /// </summary>
        public float Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }

        /// <summary>
        /// 获得或设置 当前坐标。
        /// </summary>
        public PointF CurrentMove
        {
            get { return _CurrentMove; }
            set { _CurrentMove = value; }
        }

        /// <summary>
        /// 获得或设置 图片显示大小。
        /// </summary>
        public Size Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// 中心点。
        /// </summary>
        public PointF CenterPoint
        {
            get { return _CenterPoint; }
            set { _CenterPoint = value; }
        }

        /// <summary>
        /// 获取或设置 咬合平面（可见模式）结构实例。
        /// </summary>
        public FaceOnStruct FaceOnStruct
        {
            get { return _FaceOnStruct; }
            set { _FaceOnStruct = value; }
        }

        /// <summary>
        /// 获取或设置 正脸主视图结构实例。
        /// </summary>
        public FaceFrontStruct FaceFrontStruct
        {
            get { return _FaceFrontStruct; }
            set { _FaceFrontStruct = value; }
        }

        /// <summary>
        /// 获取或设置 正脸主视图区域实例。
        /// </summary>
        public ToothRegion FaceFrontRegion
        {
            get { return _FaceFrontRegion; }
            set { _FaceFrontRegion = value; }
        }

        /// <summary>
        /// 获取或设置 咬合平面（可见模式）区域实例。
        /// </summary>
        public ToothRegion FaceOnRegion
        {
            get { return _FaceOnRegion; }
            set { _FaceOnRegion = value; }
        }

        /// <summary>
        /// 获取或设置 正脸主视图图片实例。
        /// </summary>
        public Bitmap FaceFrontImg
        {
            get { return _FaceFrontImg; }
            set { _FaceFrontImg = value; }
        }

        /// <summary>
        /// 获取或设置 咬合平面（可见模式）图片实例。
        /// </summary>
        public Bitmap FaceOnImg
        {
            get { return _FaceOnImg; }
            set { _FaceOnImg = value; }
        }

        /// <summary>
        /// 根据坐标，获取齿构件实例。
        /// </summary>
        /// <param name="point">坐标点。</param>
        /// <returns>齿构件实例。</returns>
        public ToothRegion getComponentRegion(Point point)
        {
            // Occlusal components are tested before front components, so a point inside both
            // returns the occlusal one. Null lists and path-less regions are skipped, but
            // FaceOnStruct and FaceFrontStruct themselves must be set.
            if (this.FaceOnStruct.ComponentsList != null)
                for (int i = 0; i < this.FaceOnStruct.ComponentsList.Count; i++)
                {
                    if (this.FaceOnStruct.ComponentsList[i].GraphicsPath != null)
                    {
                        // IsVisible tests the point against the filled interior of the path in its
                        // current, already transformed position.
                        if (this.FaceOnStruct.ComponentsList[i].GraphicsPath.IsVisible(point))
                        {
                            return this.FaceOnStruct.ComponentsList[i];
                        }
                    }
                }

            if (this.FaceFrontStruct.ComponentsList != null)
                for (int k = 0; k < this.FaceFrontStruct.ComponentsList.Count; k++)
                {
                    if (this.FaceFrontStruct.ComponentsList[k].GraphicsPath != null)
                    {
                        if (this.FaceFrontStruct.ComponentsList[k].GraphicsPath.IsVisible(point))
                        {
                            return this.FaceFrontStruct.ComponentsList[k];
                        }
                    }
                }
            // No component of either view contains the point.
            return null;
        }


        /// <summary>
        /// 返回当前齿牙的结构字符串。
        /// </summary>
        /// <returns>齿牙结构字符串。</returns>
        public string getFaceConfig()
        {
            string config = "";
            // Appends ",name" for each selected front face in list order, then ",FO5" for each
            // selected occlusal face of that name, and strips the leading comma. For example,
            // selected faces A and B plus a selected FO5 build ",A,B,FO5", which is returned as
            // "A,B,FO5".
            for (int i = 0; i < this.FaceFrontStruct.FacesList.Count; i++)
            {
                if (this.FaceFrontStruct.FacesList[i].Selected)
                {
                    config += "," + this.FaceFrontStruct.FacesList[i].RegionName;
                }
            }

            // Only the occlusal face named FO5 contributes; other selected occlusal faces are left
            // out.
            for (int i = 0; i < this.FaceOnStruct.FacesList.Count; i++)
            {
                if (this.FaceOnStruct.FacesList[i].Selected && this.FaceOnStruct.FacesList[i].RegionName == "FO5")
                {
                    config += ",FO5";
                }
            }

            // Drops the first comma only; with nothing selected the string stays empty and "" is
            // returned.
            if (config.Length > 0)
            {
                config = config.Substring(1);
            }

            return config;
        }

        /// <summary>
        /// 获取当前齿牙的牙跟结构字符串。
        /// </summary>
        /// <returns>1,2,3,...。</returns>
        public string getLegConfig()
        {
            string config = "";

            // Joins the names of selected front legs in list order with commas; occlusal legs are
            // not included, and no selection gives an empty string.
            for (int i = 0; i < this.FaceFrontStruct.LegsList.Count; i++)
            {
                if (this.FaceFrontStruct.LegsList[i].Selected)
                {
                    config += "," + this.FaceFrontStruct.LegsList[i].RegionName;
                }
            }

            if (config.Length > 0)
            {
                config = config.Substring(1);
            }
            return config;
        }


        /// <summary>
        /// 查找指定区域名称的构件实例。
        /// </summary>
        /// <param name="regionName">区域名称。</param>
        /// <returns>构件实例</returns>
        public ToothRegion getComponentRegionByName(string regionName)
        {
            // Names are compared with string equality. The occlusal components are searched first,
            // so a name present in both lists resolves to the occlusal one.
            if (this.FaceOnStruct.ComponentsList != null)
                for (int i = 0; i < this.FaceOnStruct.ComponentsList.Count; i++)
                {
                    if (this.FaceOnStruct.ComponentsList[i].RegionName == regionName)
                    {
                        return this.FaceOnStruct.ComponentsList[i];
                    }
                }

            if (this.FaceFrontStruct.ComponentsList != null)
                for (int k = 0; k < this.FaceFrontStruct.ComponentsList.Count; k++)
                {
                    if (this.FaceFrontStruct.ComponentsList[k].RegionName == regionName)
                    {
                        return this.FaceFrontStruct.ComponentsList[k];
                    }
                }
            return null;
        }

        /// <summary>
        /// 获取指定点区域的面实例。
        /// </summary>
        /// <param name="point">坐标点</param>
        /// <returns>面区域实例</returns>
        public ToothRegion getFaceRegion(Point point)
        {
            // Unlike the component lookups, faces are searched front view first and occlusal
            // second; the first hit wins.
            if (this.FaceFrontStruct.FacesList != null)
                for (int i = 0; i < this.FaceFrontStruct.FacesList.Count; i++)
                {
                    if (this.FaceFrontStruct.FacesList[i].GraphicsPath != null)
                    {
                        if (this.FaceFrontStruct.FacesList[i].GraphicsPath.IsVisible(point))
                        {
                            return this.FaceFrontStruct.FacesList[i];
                        }
                    }
                }

            if (this.FaceOnStruct.FacesList != null)
                for (int j = 0; j < this.FaceOnStruct.FacesList.Count; j++)
                {
                    if (this.FaceOnStruct.FacesList[j].GraphicsPath != null)
                    {
                        if (this.FaceOnStruct.FacesList[j].GraphicsPath.IsVisible(point))
                        {
                            return this.FaceOnStruct.FacesList[j];
                        }
                    }
                }

            return null;
        }

        /// <summary>
        /// 获取指定名称的面实例。
        /// </summary>
        /// <param name="regionName">面区域名称。</param>
        /// <returns>面区域实例</returns>
        public ToothRegion getFaceRegionByName(string regionName)
        {
            if (this.FaceFrontStruct.FacesList != null)
                for (int i = 0; i < this.FaceFrontStruct.FacesList.Count; i++)
                {
                    if (this.FaceFrontStruct.FacesList[i].RegionName == regionName)
                    {
                        return this.FaceFrontStruct.FacesList[i];
                    }
                }

            if (this.FaceOnStruct.FacesList != null)
                for (int j = 0; j < this.FaceOnStruct.FacesList.Count; j++)
                {
                    if (this.FaceOnStruct.FacesList[j].RegionName == regionName)
                    {
                        return this.FaceOnStruct.FacesList[j];
                    }
                }
            return null;
        }

        /// <summary>
        /// 根据点位置查找牙根实例。
        /// </summary>
        /// <param name="point">坐标。</param>
        /// <returns>返回牙根实例。</returns>
        public ToothRegion getLegRegion(Point point)
        {
            // Legs are searched front view first, then occlusal, and the first hit wins; null
            // lists and path-less regions are skipped.
            if (this.FaceFrontStruct.LegsList != null)
                for (int i = 0; i < this.FaceFrontStruct.LegsList.Count; i++)
                {
                    if (this.FaceFrontStruct.LegsList[i].GraphicsPath != null)
                    {
                        if (this.FaceFrontStruct.LegsList[i].GraphicsPath.IsVisible(point))
                        {
                            return this.FaceFrontStruct.LegsList[i];
                        }
                    }
                }

            if (this.FaceOnStruct.LegsList != null)
                for (int j = 0; j < this.FaceOnStruct.LegsList.Count; j++)
                {
                    if (this.FaceOnStruct.LegsList[j].GraphicsPath != null)
                    {
                        if (this.FaceOnStruct.LegsList[j].GraphicsPath.IsVisible(point))
                        {
                            return this.FaceOnStruct.LegsList[j];
                        }
                    }
                }

            return null;
        }

        /// <summary>
        /// 根据名称查找牙根实例。
        /// </summary>
        /// <param name="regionName">区域名称。</param>
        /// <returns>返回牙根实例。</returns>
        public ToothRegion getLegRegionByName(string regionName)
        {
            // Name lookup for legs keeps the same front-then-occlusal order and returns null when
            // no leg has the name.
            if (this.FaceFrontStruct.LegsList != null)
                for (int i = 0; i < this.FaceFrontStruct.LegsList.Count; i++)
                {
                    if (this.FaceFrontStruct.LegsList[i].RegionName == regionName)
                    {
                        return this.FaceFrontStruct.LegsList[i];
                    }
                }
            if (this.FaceOnStruct.LegsList != null)
                for (int j = 0; j < this.FaceOnStruct.LegsList.Count; j++)
                {
                    if (this.FaceOnStruct.LegsList[j].RegionName == regionName)
                    {
                        return this.FaceOnStruct.LegsList[j];
                    }
                }
            return null;
        }

        /// <summary>
        /// 获取指定区域独享的区域序列化数据接口。
        /// </summary>
        /// <param name="region">区域。</param>
        /// <returns>区域第序列化数据接口实例。</returns>
        private RegionData getRegionData(ToothRegion region)
        {
            // The path's points and their point-type bytes are stored together because both are
            // needed to describe the path; the region must have a non-null GraphicsPath.
            RegionData regionData = new RegionData();
            regionData.RegionName = region.RegionName;
            regionData.Pts = region.GraphicsPath.PathPoints;
            regionData.Bytes = region.GraphicsPath.PathTypes;
            regionData.RelationRegionName = region.RelationRegionName;
            return regionData;
        }

        /// <summary>
        /// 获得当前齿牙数据实例。
        /// </summary>
        /// <returns>齿牙数据实例。</returns>
        public ToothRegionData getToothRegionData()
        {
            // The two bitmaps are assigned by reference. Both outline regions are required because
            // getRegionData reads their paths.
            ToothRegionData data = new ToothRegionData();
            data.FaceFrontImg = this.FaceFrontImg;
            data.FaceOnImg = this.FaceOnImg;
            data.FaceFrontRegion = this.getRegionData(this.FaceFrontRegion);
            data.FaceOnRegion = this.getRegionData(this.FaceOnRegion);
            // All six lists are created before the null checks below, so even a null structure
            // leaves empty, never null, lists.
            data.FrontComponentsRegionData = new List<RegionData>();
            data.FrontFacesRegionData = new List<RegionData>();
            data.FrontLegsRegionData = new List<RegionData>();
            data.OnComponentsRegionData = new List<RegionData>();
            data.OnFacesRegionData = new List<RegionData>();
            data.OnLegsRegionData = new List<RegionData>();
            data.IsToothOn = this.IsToothOn;
            // Regions whose path is null are left out, so a saved list can be shorter than the
            // structure's list and positions need not match by index.
            if (this.FaceOnStruct != null)
            {
                for (int i = 0; i < this.FaceOnStruct.ComponentsList.Count; i++)
                {
                    if (this.FaceOnStruct.ComponentsList[i].GraphicsPath != null)
                    {
                        data.OnComponentsRegionData.Add(this.getRegionData(this.FaceOnStruct.ComponentsList[i]));
                    }
                }
                for (int i = 0; i < this.FaceOnStruct.FacesList.Count; i++)
                {
                    if (this.FaceOnStruct.FacesList[i].GraphicsPath != null)
                    {
                        data.OnFacesRegionData.Add(this.getRegionData(this.FaceOnStruct.FacesList[i]));
                    }
                }
                for (int i = 0; i < this.FaceOnStruct.LegsList.Count; i++)
                {
                    if (this.FaceOnStruct.LegsList[i].GraphicsPath != null)
                    {
                        data.OnLegsRegionData.Add(this.getRegionData(this.FaceOnStruct.LegsList[i]));
                    }
                }
            }
            if (this.FaceFrontStruct != null)
            {
                for (int i = 0; i < this.FaceFrontStruct.ComponentsList.Count; i++)
                {
                    if (this.FaceFrontStruct.ComponentsList[i].GraphicsPath != null)
                    {
                        data.FrontComponentsRegionData.Add(this.getRegionData(this.FaceFrontStruct.ComponentsList[i]));
                    }
                }
                for (int i = 0; i < this.FaceFrontStruct.FacesList.Count; i++)
                {
                    if (this.FaceFrontStruct.FacesList[i].GraphicsPath != null)
                    {
                        data.FrontFacesRegionData.Add(this.getRegionData(this.FaceFrontStruct.FacesList[i]));
                    }
                }
                for (int i = 0; i < this.FaceFrontStruct.LegsList.Count; i++)
                {
                    if (this.FaceFrontStruct.LegsList[i].GraphicsPath != null)
                    {
                        data.FrontLegsRegionData.Add(this.getRegionData(this.FaceFrontStruct.LegsList[i]));
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="x">x坐标值。</param>
        /// <param name="y">y坐标值</param>
        public void Translate(int x, int y)
        {
            // x and y are an absolute position, and the move applied is the difference from
            // CurrentMove. For example, CurrentMove (50,0) and Translate(80,10) move everything by
            // (30,10) and store (80,10).
            float newX = x - this.CurrentMove.X;
            float newY = y - this.CurrentMove.Y;
            // Because the new position is stored here, repeating the call with the same x and y
            // moves by zero.
            this.CurrentMove = new Point(x, y);
            // CenterPoint moves by the exact float difference, while the calls below receive it
            // truncated toward zero by the int casts.
            this.CenterPoint = new PointF(this.CenterPoint.X + newX, this.CenterPoint.Y + newY);

            // Both outline paths move with the two structures so the views stay aligned.
            this.FacesTranslate((int)newX, (int)newY);
            this.FaceOnStruct.Translate((int)newX, (int)newY);
            this.FaceFrontStruct.Translate((int)newX, (int)newY);
        }

        /// <summary>
        /// 初始化位置。
        /// </summary>
        public void Init()
        {
            Matrix newMatrix = new Matrix();
            newMatrix.Translate(0, FaceHeight, MatrixOrder.Append);
            // Only the view selected by IsToothOn moves down by FaceHeight. When on, the occlusal
            // outline and structure move 170. Otherwise the front outline, structure and
            // CenterPoint move 50.
            if (IsToothOn)
            {
                this.FaceOnRegion.GraphicsPath.Transform(newMatrix);

                this.FaceOnStruct.Translate(0, FaceHeight);

            }
            else
            {
                // CenterPoint shifts only in this branch, keeping the rotation pivot with the
                // front view that moved.
                this.CenterPoint = new PointF(this.CenterPoint.X, this.CenterPoint.Y + FaceHeight);
                this.FaceFrontRegion.GraphicsPath.Transform(newMatrix);

                this.FaceFrontStruct.Translate(0, FaceHeight);
            }

            // Sets CurrentMove to (50,0); from a fresh instance at (0,0) this moves everything 50
            // to the right. A second Init call shifts the selected view down by FaceHeight again,
            // since nothing records that it already ran.
            this.Translate(50, 0);
        }

        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="x">x坐标值。</param>
        /// <param name="y">y坐标值。</param>
        private void FacesTranslate(int x, int y)
        {
            // A pure translation; both outline paths move by the same integer offset.
            Matrix newMatrix = new Matrix();
            newMatrix.Translate(x, y, MatrixOrder.Append);
            this.FaceFrontRegion.GraphicsPath.Transform(newMatrix);
            this.FaceOnRegion.GraphicsPath.Transform(newMatrix);
        }
        /// <summary>
        /// 旋转
        /// </summary>
        /// <param name="angle">旋转角度。</param>
        public void Rotate(float angle)
        {
            // angle is absolute, and the turn applied is its difference from Angle. For example,
            // Angle 15 and Rotate(40) turn by 25 degrees and store 40.
            float newAngle = angle - this.Angle;
            this.Angle = angle;

            // Only the front outline and front structure are turned about CenterPoint; the
            // occlusal view is not rotated here.
            this.FacesRotate(newAngle);
            this.FaceFrontStruct.RotateAt(newAngle, this.CenterPoint);
        }

        /// <summary>
        /// 缩放因子。
        /// </summary>
        /// <param name="zoomSizeX">水平缩放因子。</param>
        /// <param name="zoomSizeY">垂直缩放因子。</param>
        public void FaceZoom(float zoomSizeX, float zoomSizeY)
        {
            // Both factors zero count as no change and leave the stored factors untouched.
            if (zoomSizeX == 0 && zoomSizeY == 0)
            {
                return;
            }

            // Both helpers divide by the previous factors, so they must run before those factors
            // are replaced below.
            this.FaceZoomInside(zoomSizeX, zoomSizeY);
            this.FaceZoomBorder(zoomSizeX, zoomSizeY);
            // Stored so the next call scales by a ratio. Zooming from 1.0 to 1.5 scales by 1.5;
            // zooming on to 1.2 scales by 1.2/1.5 = 0.8, giving a net 1.2.
            this._OldZoomX = zoomSizeX;
            this._OldZoomY = zoomSizeY;
        }     

        /// <summary>
        /// 旋转。
        /// </summary>
        /// <param name="angle">旋转角度。</param>
        private void FacesRotate(float angle)
        {
            Matrix newMatrix = new Matrix();
            // Turns about CenterPoint, the same pivot Rotate passes to the front structure.
            newMatrix.RotateAt(angle, this.CenterPoint);
            this.FaceFrontRegion.GraphicsPath.Transform(newMatrix);
        }
        /// <summary>
        /// 进行内部区域对象的放大。
        /// </summary>
        /// <param name="zoomSizeX">水平缩放因子</param>
        /// <param name="zoomSizeY">垂直缩放因子</param>
        private void FaceZoomInside(float zoomSizeX, float zoomSizeY)
        {
            // The inner regions of both views are scaled about CenterPoint by the ratio of the new
            // factor to the old.
            this.FaceFrontStruct.zoomSize(zoomSizeX / this._OldZoomX, zoomSizeY / this._OldZoomY, this.CenterPoint);
            this.FaceOnStruct.zoomSize(zoomSizeX / this._OldZoomX, zoomSizeY / this._OldZoomY, this.CenterPoint);
        }
        /// <summary>
        /// 进行边界区域对象的放大。
        /// </summary>
        /// <param name="zoomSizeX">水平缩放因子</param>
        /// <param name="zoomSizeY">垂直缩放因子</param>
        private void FaceZoomBorder(float zoomSizeX, float zoomSizeY)
        {
            Matrix newMatrix = new Matrix();
            // CurrentMove is scaled by the same ratio so later Translate differences and the
            // picture offsets in ToothRegion match the zoomed paths. For example, (50,0) under a
            // zoom from 1.0 to 2.0 becomes (100,0).
            this.CurrentMove = new PointF(this.CurrentMove.X * zoomSizeX / this._OldZoomX, this.CurrentMove.Y * zoomSizeY / this._OldZoomY);
            // The outlines are scaled about the origin, not about CenterPoint as the inner regions
            // are.
            newMatrix.Scale(zoomSizeX / this._OldZoomX, zoomSizeY / this._OldZoomY, MatrixOrder.Append);
            this.FaceFrontRegion.GraphicsPath.Transform(newMatrix);
            this.FaceOnRegion.GraphicsPath.Transform(newMatrix);
        }
    }
}
