/*
 * Holds drawing defaults and tolerances as public static fields shared across the program; for
 * example, SGEditGraphic widens zero-size click boxes by MIN_DISTANCE.
 */
namespace SimpleGraphic.SGUtil
{
    /// <summary>
    /// The fields are static but neither const nor readonly, so assigning one at runtime changes it
    /// for every later reader.
    /// </summary>
    public sealed class SGConstData
    {
        //最小误差容量，默认0.5，用于判断某些点是否在误差盒内
        public static double MIN_DISTANCE = 0.5;
        //默认线宽
        public static float DEFAULT_LINE_WIDTH = 1.0f;
        //默认字体大小
        public static float DEFAULT_FONT_SIZE = 10.0f;
        //点的默认绘制大小
        public static int DEFAULT_SIMPLEPOINTELEMENT_SIZE = 4;
        //默认网格间隔
        public static int DEFAULT_GRID_DISTANCE = 10;
        //默认网格显示的粗大
        public static int DEFAULT_GRID_SIZE = 1;
        //网格吸附
        public static int DEFAULT_SNAPGRID_DISTANCE = 1;
        //最小图形误差
        public static double MIN_GRAPHIC_DISTANCE = 0.000001;
        //日志
        public static string DEFAULT_LOG_FILE = @"";
        //点的包络线扩展
        public static int DEFAULT_ENVELOPE_EXPAND_IN_GREEN = 2;

        public static int DEFAULT_BEZIER_DIVCOUNT = 20;

        public static double DEFAULT_ELLIPSE_DIVANGLE = 0.2;

        public static double REMOTE_DISTANCE = 900;
    }
}
