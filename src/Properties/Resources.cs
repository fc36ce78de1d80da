using System.Drawing;

namespace ELSAREL.LorsaTix.Properties
{
    /// <summary>
    /// 梯形图右键菜单的图标（原图缺失，用空白图代替）
    /// </summary>
    internal static class Resources
    {
        /// <summary>复制</summary>
        internal static Image ResourceBitmap3() { return new Bitmap(16, 16); }

        /// <summary>剪切</summary>
        internal static Image ResourceBitmap4() { return new Bitmap(16, 16); }

        /// <summary>粘贴</summary>
        internal static Image ResourceBitmap6() { return new Bitmap(16, 16); }
    }
}
