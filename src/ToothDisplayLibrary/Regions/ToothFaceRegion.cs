/*
 * Declares a region type that adds no members, inheriting everything from ToothRegion.
 */
using System.Windows.Forms;

namespace ToothDisplayLibrary.Regions
{
    public class ToothFaceRegion : ToothRegion
    {
    }
}
