/*
 * Stores the serializable geometry of one tooth in both of its views, the front view and the "on"
 * view, as flat RegionData lists, two outline regions and two bitmaps. getToothStruct turns this
 * stored form into a live ToothStruct. Each RegionData becomes a ToothRegion whose GraphicsPath is
 * rebuilt from its point and point-type arrays. Front lists fill FaceFrontStruct and the "On"
 * lists fill FaceOnStruct, and a null list is skipped. The result's CenterPoint comes from the
 * front-view face named Constants.LEG_FACE_NAME, and IsToothOn decides whether the bottom or the
 * top edge of that face is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ToothDisplayLibrary.Regions;
namespace ToothDisplayLibrary
{
    /// <summary>
    /// 牙齿图可视化封装
    /// </summary>
    [Serializable]
    public class ToothRegionData
    {
        /// <summary>
        /// 牙齿图的中心点
        /// </summary>
        private PointF _CenterPoint = Point.Empty;

        /// <summary>
        /// 前面图组件数据
        /// </summary>
        private List<RegionData> _FrontComponentsRegionData;

        /// <summary>
        /// 牙齿是否活死牙
        /// </summary>
        private bool _IsToothOn = true;

        /// <summary>
        /// Defaults to true; getToothStruct copies it to the ToothStruct and uses it to choose
        /// between the bottom-centre and top-centre of the leg face as the centre point.
        /// </summary>
        public bool IsToothOn
        {
            get { return _IsToothOn; }
            set { _IsToothOn = value; }
        }
        /// <summary>
        /// 牙齿图的中心点
        /// </summary>
        public PointF CenterPoint
        {
            // Only stored and serialized here; getToothStruct does not read it and computes the
            // struct's centre afresh.
            get { return _CenterPoint; }
            set { _CenterPoint = value; }
        }

        /// <summary>
        /// 前面图组件数据
        /// </summary>
        public List<RegionData> FrontComponentsRegionData
        {
            get { return _FrontComponentsRegionData; }
            set { _FrontComponentsRegionData = value; }
        }

        /// <summary>
        /// 前面图脸的数据
        /// </summary>
        private List<RegionData> _FrontFacesRegionData;

        /// <summary>
        /// 前面图脸的数据
        /// </summary>
        public List<RegionData> FrontFacesRegionData
        {
            get { return _FrontFacesRegionData; }
            set { _FrontFacesRegionData = value; }
        }

        /// <summary>
        /// 牙齿前面图
        /// </summary>
        private Bitmap _FaceOnImg;

        /// <summary>
        /// 牙齿前面图
        /// </summary>
        public Bitmap FaceFrontImg
        {
            // This property reads the _FaceFrontImg field that is declared below it, while
            // FaceOnImg reads _FaceOnImg; the names pair up even though the declarations are
            // interleaved.
            get { return _FaceFrontImg; }
            set { _FaceFrontImg = value; }
        }

        /// <summary>
        /// 牙齿前面图
        /// </summary>
        private Bitmap _FaceFrontImg;

        /// <summary>
        /// 牙齿前面图
        /// </summary>
        public Bitmap FaceOnImg
        {
            get { return _FaceOnImg; }
            set { _FaceOnImg = value; }
        }

        /// <summary>
        /// 前面图区域数据
        /// </summary>
        private RegionData _FaceOnRegion;

        /// <summary>
        /// 前面图区域数据
        /// </summary>
        public RegionData FaceFrontRegion
        {
            // As with the images, FaceFrontRegion uses _FaceFrontRegion and FaceOnRegion uses
            // _FaceOnRegion.
            get { return _FaceFrontRegion; }
            set { _FaceFrontRegion = value; }
        }

        /// <summary>
        /// 前面图区域数据
        /// </summary>
        private RegionData _FaceFrontRegion;

        /// <summary>
        /// 前面图区域数据
        /// </summary>
        public RegionData FaceOnRegion
        {
            get { return _FaceOnRegion; }
            set { _FaceOnRegion = value; }
        }

        /// <summary>
        /// 牙齿前面图
        /// </summary>
        private List<RegionData> _OnComponentsRegionData;

        /// <summary>
        /// 牙齿前面图
        /// </summary>
        public List<RegionData> OnComponentsRegionData
        {
            get { return _OnComponentsRegionData; }
            set { _OnComponentsRegionData = value; }
        }

        /// <summary>
        /// 牙齿正斜面
        /// </summary>
        private List<RegionData> _OnFacesRegionData;

        /// <summary>
        /// 牙齿正斜面
        /// </summary>
        public List<RegionData> OnFacesRegionData
        {
            get { return _OnFacesRegionData; }
            set { _OnFacesRegionData = value; }
        }

        /// <summary>
        /// 正面图腿的数据
        /// </summary>
        private List<RegionData> _FrontLegsRegionData;

        /// <summary>
        /// 正面图腿的数据
        /// </summary>
        public List<RegionData> FrontLegsRegionData
        {
            get { return _FrontLegsRegionData; }
            set { _FrontLegsRegionData = value; }
        }

        /// <summary>
        /// 正视图脸的腿
        /// </summary>
        private List<RegionData> _OnLegsRegionData;

        /// <summary>
        /// 正视图脸的腿
        /// </summary>
        public List<RegionData> OnLegsRegionData
        {
            get { return _OnLegsRegionData; }
            set { _OnLegsRegionData = value; }
        }

        /// <summary>
        /// 将牙齿区域数据转化到牙齿的实例中来
        /// </summary>
        /// <param name="regionData">牙齿区域数据</param>
        /// <param name="toothStruct">牙齿实例</param>
        /// <returns></returns>
        private ToothRegion getToothRegion(RegionData regionData,ToothStruct toothStruct)
        {
            // A missing region maps to null; getToothStruct stores that null directly, so
            // FaceFrontRegion or FaceOnRegion on the result can be null.
            if (regionData == null)
            {
                return null;
            }

            ToothRegion region = new ToothRegion();
            region.RegionName = regionData.RegionName;
            // GraphicsPath pairs each point in Pts with the PathPointType byte at the same index
            // in Bytes, so the two arrays must have the same length.
            region.GraphicsPath = new GraphicsPath(regionData.Pts, regionData.Bytes);
            // Each region keeps a back-reference to the struct being built, so all regions created
            // in one getToothStruct call share one owner.
            region.ToothStruct = toothStruct;
            // The relation name is copied as is; the display later looks it up by name to find the
            // paired region in the other view.
            region.RelationRegionName = regionData.RelationRegionName;
            return region;
        }

        /// <summary>
        /// 通过牙齿图的可视化对象来映射成牙齿结构数据
        /// </summary>
        /// <returns></returns>
        public ToothStruct getToothStruct()
        {
            // Both sub-structs are created before any region is added, so their lists exist even
            // when every stored list is null.
            ToothStruct toothStruct = new ToothStruct();
            toothStruct.FaceFrontStruct = new FaceFrontStruct();
            toothStruct.FaceOnStruct = new FaceOnStruct();
            toothStruct.IsToothOn = this.IsToothOn;
            // The two outline regions are later unioned into the control's clip region, so data
            // without them yields a struct the display cannot clip to.
            toothStruct.FaceFrontRegion = this.getToothRegion(this.FaceFrontRegion,toothStruct);
            toothStruct.FaceOnRegion = this.getToothRegion(this.FaceOnRegion,toothStruct);

            #region 设置牙齿前面区域构造
            // Each of the six blocks below is skipped when its list is null. Otherwise it converts
            // entries in order, so list order and indices match the stored data.
            if (this.FrontComponentsRegionData != null)
            {
                for (int i = 0; i < this.FrontComponentsRegionData.Count; i++)
                {
                    toothStruct.FaceFrontStruct.ComponentsList.Add(this.getToothRegion(this.FrontComponentsRegionData[i],toothStruct));
                }
            }
            #endregion

            #region 设置牙齿正面的脸

            if (this.FrontFacesRegionData != null)
            {
                for (int i = 0; i < this.FrontFacesRegionData.Count; i++)
                {
                    toothStruct.FaceFrontStruct.FacesList.Add(this.getToothRegion(this.FrontFacesRegionData[i], toothStruct));
                } 
            }
            #endregion

            #region 添加牙齿正面图的腿
            if (this.FrontLegsRegionData != null)
            {
                for (int i = 0; i < this.FrontLegsRegionData.Count; i++)
                {
                    toothStruct.FaceFrontStruct.LegsList.Add(this.getToothRegion(this.FrontLegsRegionData[i], toothStruct));
                }
            }
            #endregion

            #region 添加前面视图的组件
            if (this.OnComponentsRegionData != null)
            {
                for (int i = 0; i < this.OnComponentsRegionData.Count; i++)
                {
                    toothStruct.FaceOnStruct.ComponentsList.Add(this.getToothRegion(this.OnComponentsRegionData[i], toothStruct));

                }
            }
            #endregion

            #region 添加牙齿正面图的脸
            if (this.OnFacesRegionData != null)
            {
                for (int i = 0; i < this.OnFacesRegionData.Count; i++)
                {
                    toothStruct.FaceOnStruct.FacesList.Add(this.getToothRegion(this.OnFacesRegionData[i], toothStruct));

                }
            }
            #endregion

            #region 添加牙齿脸的腿
            if (this.OnLegsRegionData != null)
            {
                for (int i = 0; i < this.OnLegsRegionData.Count; i++)
                {
                    toothStruct.FaceOnStruct.LegsList.Add(this.getToothRegion(this.OnLegsRegionData[i], toothStruct));
                }
            }
            #endregion

            // Bitmap is a reference type, so the struct shares the same image instances as this
            // data object.
            toothStruct.FaceOnImg = this.FaceOnImg;
            toothStruct.FaceFrontImg = this.FaceFrontImg;
            // Stays at (0, 0) when no front-view face carries the leg-face name.
            toothStruct.CenterPoint = PointF.Empty;
            if (toothStruct.FaceFrontStruct != null)
            {
                // The loop does not stop at the first match, so if several faces share the
                // leg-face name, the last one decides the centre.
                for (int i = 0; i < toothStruct.FaceFrontStruct.FacesList.Count; i++)
                {
                    if (toothStruct.FaceFrontStruct.FacesList[i].RegionName == Constants.LEG_FACE_NAME && toothStruct.FaceFrontStruct.FacesList[i].GraphicsPath!=null)
                    {
                        RectangleF rect = toothStruct.FaceFrontStruct.FacesList[i].GraphicsPath.GetBounds();
                        if (this.IsToothOn)
                        {
                            // For a live tooth the centre is the bottom-middle of the face bounds:
                            // bounds at (10, 20) of size 30×40 give (25, 60).
                            toothStruct.CenterPoint =  new PointF(rect.Location.X + rect.Width / 2f, rect.Location.Y + rect.Height);
                        }
                        else
                        {
                            // Otherwise the top-middle is used: the same bounds give (25, 20).
                            toothStruct.CenterPoint = new PointF(rect.Location.X + rect.Width / 2f, rect.Location.Y);
                        }
                    }
                }
            }
            return toothStruct;
        }
    }
}
