/*
 * Sets a ListView's non-public DoubleBuffered property through reflection, since the control's
 * public members do not expose it, to turn double buffering on or off.
 */
namespace ELSAREL.LorsaTix
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public static class DoubleBufferListView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoubleBufferedListView(this ListView lv, bool flag)
        {
            Type type = lv.GetType();
            PropertyInfo info = type.GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance);
            info.SetValue(lv, flag, null);
        }
    }
}
