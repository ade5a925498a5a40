/*
 * Writes the tooth region data files by building one rectangle-based tooth layout per jaw, the
 * upper jaw directly and the lower jaw by flipping every rectangle vertically, then saving it once
 * for each tooth number. Main drives the loop, getToothStruct assembles the front-view and
 * occlusal-view regions, and getRegion turns each rectangle into a named path linked to its
 * counterpart in the other view.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using ToothDisplayLibrary;
using ToothDisplayLibrary.Regions;
using ToothDisplayLibrary.Supports;

namespace ToothDataGenerator
{
    /// <summary>
    /// 牙齿数据文件生成程序：为32颗恒牙（FDI编号11–48）生成ToothType读取的.TRD文件。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 正脸主视图高度。
        /// </summary>
        private const float FRONT_HEIGHT = 170;
        /// <summary>
        /// 咬合平面视图高度。
        /// </summary>
        private const float ON_HEIGHT = 50;

        /// <summary>
        /// 生成全部牙齿数据文件，参数为输出目录（默认 src/ToothDisplayLibrary/DataFiles）。
        /// </summary>
        /// <param name="args">命令行参数。</param>
        public static void Main(string[] args)
        {
            // The output folder is created up front so the saves below have somewhere to write;
            // CreateDirectory leaves an existing folder as it is.
            string folder = args.Length > 0 ? args[0] : Path.Combine("src", "ToothDisplayLibrary", "DataFiles");
            Directory.CreateDirectory(folder);
            for (int quadrant = 1; quadrant <= 4; quadrant++)
            {
                // Quadrants 1 and 2 share the unmirrored layout and quadrants 3 and 4 share the
                // mirrored one; the same data object is saved for all eight teeth of a quadrant,
                // so every file in a quadrant holds identical regions.
                ToothRegionData data = getToothStruct(quadrant <= 2).getToothRegionData();
                for (int tooth = 1; tooth <= 8; tooth++)
                {
                    // File names follow quadrant*10+tooth, so quadrant 3, tooth 4 gives 34.TRD.
                    SaveToothDataManager.Save(data, Path.Combine(folder, (quadrant * 10 + tooth) + ".TRD"));
                }
            }
        }

        /// <summary>
        /// 生成上颌牙齿结构；下颌牙齿为其上下镜像。
        /// </summary>
        /// <param name="isToothOn">是否上颌牙齿。</param>
        /// <returns>牙齿结构实例。</returns>
        private static ToothStruct getToothStruct(bool isToothOn)
        {
            // The mirror heights equal the bitmap heights, so a lower-jaw region flips within its
            // own image; a height of zero for the upper jaw makes getRegion keep y1 unchanged.
            float front = isToothOn ? 0 : FRONT_HEIGHT;
            float on = isToothOn ? 0 : ON_HEIGHT;
            ToothStruct toothStruct = new ToothStruct();
            toothStruct.IsToothOn = isToothOn;
            toothStruct.FaceFrontStruct = new FaceFrontStruct();
            toothStruct.FaceOnStruct = new FaceOnStruct();
            toothStruct.FaceFrontImg = new Bitmap(100, (int)FRONT_HEIGHT);
            toothStruct.FaceOnImg = new Bitmap(100, (int)ON_HEIGHT);
            toothStruct.FaceFrontRegion = getRegion(Constants.FACE_FRONT_REGION_NAME, "", 8, 2, 92, 168, front);
            toothStruct.FaceOnRegion = getRegion(Constants.FACE_ON_REGION_NAME, "", 8, 2, 92, 48, on);

            // The front-view layout runs from top to bottom as three roots at y 5–75, the root
            // band at 75–90, the faces at 90–150 and the component at 150–166, before any
            // mirroring.
            toothStruct.FaceFrontStruct.LegsList.Add(getRegion("1", "", 12, 5, 32, 75, front));
            toothStruct.FaceFrontStruct.LegsList.Add(getRegion("2", "", 40, 5, 60, 75, front));
            toothStruct.FaceFrontStruct.LegsList.Add(getRegion("3", "", 68, 5, 88, 75, front));
            // Each front face names its occlusal counterpart and vice versa (FF1 with FO1, CF1
            // with CO1), which links selections across the two views.
            toothStruct.FaceFrontStruct.FacesList.Add(getRegion("FF1", "FO1", 10, 90, 30, 150, front));
            toothStruct.FaceFrontStruct.FacesList.Add(getRegion("FF2", "FO2", 70, 90, 90, 150, front));
            toothStruct.FaceFrontStruct.FacesList.Add(getRegion("FF3", "FO3", 30, 90, 70, 105, front));
            toothStruct.FaceFrontStruct.FacesList.Add(getRegion("FF4", "FO4", 30, 135, 70, 150, front));
            toothStruct.FaceFrontStruct.FacesList.Add(getRegion("FF5", "", 30, 105, 70, 135, front));
            toothStruct.FaceFrontStruct.FacesList.Add(getRegion(Constants.LEG_FACE_NAME, "", 10, 75, 90, 90, front));
            toothStruct.FaceFrontStruct.ComponentsList.Add(getRegion("CF1", "CO1", 10, 150, 90, 166, front));

            toothStruct.FaceOnStruct.FacesList.Add(getRegion("FO1", "FF1", 10, 4, 30, 38, on));
            toothStruct.FaceOnStruct.FacesList.Add(getRegion("FO2", "FF2", 70, 4, 90, 38, on));
            toothStruct.FaceOnStruct.FacesList.Add(getRegion("FO3", "FF3", 30, 4, 70, 12, on));
            toothStruct.FaceOnStruct.FacesList.Add(getRegion("FO4", "FF4", 30, 30, 70, 38, on));
            toothStruct.FaceOnStruct.FacesList.Add(getRegion("FO5", "", 30, 12, 70, 30, on));
            toothStruct.FaceOnStruct.ComponentsList.Add(getRegion("CO1", "CF1", 10, 38, 90, 46, on));
            return toothStruct;
        }

        /// <summary>
        /// 生成矩形区域；镜像高度大于0时按该高度上下镜像。
        /// </summary>
        /// <param name="regionName">区域名称。</param>
        /// <param name="relationRegionName">关联区域名称。</param>
        /// <param name="x1">左边。</param>
        /// <param name="y1">上边。</param>
        /// <param name="x2">右边。</param>
        /// <param name="y2">下边。</param>
        /// <param name="mirrorHeight">镜像高度，0为不镜像。</param>
        /// <returns>区域实例。</returns>
        private static ToothRegion getRegion(string regionName, string relationRegionName, float x1, float y1, float x2, float y2, float mirrorHeight)
        {
            // Mirroring keeps the height and moves the top edge to mirrorHeight minus y2, so root
            // 1 (y 5–75) with height 170 becomes y 95–165.
            float top = mirrorHeight > 0 ? mirrorHeight - y2 : y1;
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(x1, top, x2 - x1, y2 - y1));
            ToothRegion region = new ToothRegion();
            region.RegionName = regionName;
            region.RelationRegionName = relationRegionName;
            region.GraphicsPath = path;
            return region;
        }
    }
}
