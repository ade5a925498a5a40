using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ToothDisplayLibrary
{
    /// <summary>
    /// 齿牙区域数据，用于保存序列化。
    /// </summary>
    [Serializable]
    public class RegionData
    {
        /// <summary>
        /// 区域名称。
        /// </summary>
        private string _RegionName = "";
        /// <summary>
        /// 区域相关名称，比如数字，相关名为面区域名称，组件相关为面区域名称。
        /// </summary>
        private string _RelationRegionName = "";
        /// <summary>
        /// 齿牙结构坐标系数据。
        /// </summary>
        private PointF[] _pts;
        /// <summary>
        /// 齿牙结构区域类型数据。
        /// </summary>
        private byte[] bytes;
        /// <summary>
        /// 齿牙结构关联区域名称。
        /// </summary>
        public string RelationRegionName
        {
            get { return _RelationRegionName; }
            set { _RelationRegionName = value; }
        }
        /// <summary>
        /// 齿牙结构区域名称。
        /// </summary>
        public string RegionName
        {
            get { return _RegionName; }
            set { _RegionName = value; }
        }
        /// <summary>
        /// 齿牙结构区域类型数据。
        /// </summary>
        public byte[] Bytes
        {
            get { return bytes; }
            set { bytes = value; }
        }
        /// <summary>
        /// 齿牙结构坐标系数据。
        /// </summary>
        public PointF[] Pts
        {
            get { return _pts; }
            set { _pts = value; }
        }
    }
}
