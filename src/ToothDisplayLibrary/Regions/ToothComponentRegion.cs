using System.Windows.Forms;

namespace ToothDisplayLibrary.Regions
{
    /// <summary>
    /// 牙齿组成部件区域类。
    /// </summary>
    public class ToothComponentRegion : ToothRegion
    {
    }
}
