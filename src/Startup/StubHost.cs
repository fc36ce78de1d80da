/*
 * Touch only makes sure AppHelper.DataFolder exists; CreateDirectory does nothing when the folder
 * is already there.
 */
using System.IO;
using App.Logging;

namespace Startup
{
    /// <summary>
    /// 启动时的准备：建立数据文件夹，之后的错误报告（AppHelper.DataFolder 下的日志）才能写入
    /// </summary>
    internal static class StubHost
    {
        public static void Touch()
        {
            Directory.CreateDirectory(AppHelper.DataFolder);
        }
    }
}
