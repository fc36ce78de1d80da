/*
 * Holds the fixed labels, number format and file dialog filters used by the ScopeCAM curve
 * control.
 */
namespace DataDrawing {
    /// <summary>
    /// ScopeCAM 的显示文字
    /// </summary>
    public static class Strings {
        /// <summary>
        /// Font family name for curve text.
        /// </summary>
        public const string CURVE_FONT_FAMILY = "Arial";
        /// <summary>
        /// Value format with two decimal places.
        /// </summary>
        public const string FORMAT_TYPE = "0.00";
        public const string CURVE_X = "X: ";
        public const string CURVE_Y = "  Y: ";
        // 横轴刻度值前的补白（小数值补得多）
        public const string CURVE_MINUS = "  ";
        public const string CURVE_PLUS = " ";
        public const string CURVE_COLON = ":";
        public const string CURVE_DELTA_Y = "ΔY/div: ";
        public const string CURVE_MSGBOX_SHOW = "Curve display";
        public const string CURVE_MSGBOX_TITLE = "Scope";
        public const string CURVE_SAVE_PIC_TITLE = "Save picture";
        /// <summary>
        /// Dialog filters are pairs of a label and a pattern joined by '|'.
        /// </summary>
        public const string CURVE_SAVE_PIC_FILTER = "Bitmap (*.bmp)|*.bmp";
        public const string CURVE_SAVE_DATA_TITLE = "Save data";
        public const string CURVE_SAVE_DATA_FILTER = "Text (*.txt)|*.txt|CSV (*.csv)|*.csv";
    }
}
