namespace ToothDisplayLibrary.Defines
{
    /// <summary>
    /// 选择模式
    /// </summary>
    public enum SelectModes
    {
        /// <summary>
        /// 视图模式
        /// </summary>
        View,
        /// <summary>
        /// 面选择模式
        /// </summary>
        FaceSelect,
        /// <summary>
        /// 根部选择模式
        /// </summary>
        LegSelect,
        /// <summary>
        /// 部件选择模式
        /// </summary>
        ComponentSelect,
        /// <summary>
        /// 牙齿旋转
        /// </summary>
        Revolve,
        /// <summary>
        /// 全部选择模式
        /// </summary>
        All
    }
}
