namespace ToothDisplayLibrary
{
    /// <summary>
    /// 系统常量。
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// 正脸主视图区域名称。
        /// </summary>
        public const string FACE_FRONT_REGION_NAME = "FACE_FRONT";
        /// <summary>
        /// 咬合平面（可见模式）视图区域名称。
        /// </summary>
        public const string FACE_ON_REGION_NAME = "FACE_ON";
        /// <summary>
        /// 咬合平面（可见模式）面分类常量。
        /// </summary>
        public const string FACE_ON_FACE_SORT = "FACE_ON";
        /// <summary>
        /// 咬合平面（可见模式）部件分类常量。
        /// </summary>
        public const string FACE_ON_COMPONENT_SORT = "COMPONENT_ON";
        /// <summary>
        /// 正脸主视图面分类常量。
        /// </summary>
        public const string FACE_FRONT_FACE_SORT = "FACE_FRONT";
        /// <summary>
        /// 正脸主视图部件分类常量。
        /// </summary>
        public const string FACE_FRONT_COMPONENT_SORT = "COMPONENT_FRONT";
        /// <summary>
        /// 正脸主视图牙跟分类常量。
        /// </summary>
        public const string FACE_FRONT_LEG_SORT = "LEG_FRONT";
        /// <summary>
        /// 咬合平面（可见模式）牙跟分类常量。
        /// </summary>
        public const string FACE_ON_LEG_SORT = "LEG_ON";
        /// <summary>
        /// 牙跟面字符代码名称常量。
        /// </summary>
        public const string LEG_FACE_NAME = "FF6";
    }
}
