/*
 * Starts a Windows Forms application and writes crash reports. Main registers two exception
 * handlers, records the main thread id, loads configuration, language and local sync state, and
 * picks a startup file from the command-line arguments. It then shows the startup form at progress
 * 0 and runs the main form's message loop. Main's catch block and both handlers build a report
 * with BuildErrorReport and append it to the same file under AppHelper.DataFolder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Logging;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.PLCProject;
using ELSAREL.LorsaTix.WinForms;
using RemoteFileSync;
using Resources2;
using Startup;

namespace Launcher
{
    internal static class Bootstrap
    {
        /// <summary>
        /// Set once in Main to the managed id of the STA thread that runs the message loop.
        /// </summary>
        public static int MainThreadId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                // CatchException sends UI-thread exceptions to Application.ThreadException, not to
                // the AppDomain handler. Windows Forms only accepts this setting before any window
                // is created, so it has to come first.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                Application.ThreadException += OnThreadException;
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

                MainThreadId = Thread.CurrentThread.ManagedThreadId;

                Config.InitConfigStruct();

                MultiLanguage.SetNationFromRegedit();
                RemoteFileSync2.LoadLocalState();

                // Runs after configuration and language loading, and before any form exists.
                ApplyStartupFile(args);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);


                StubHost.Touch();
                StartupForm.GetInstance().Show();
                StartupForm.GetInstance().SetProgressVal(0);
                Application.Run(MainForm.GetInstance());

            }
            catch (Exception ex)
            {
                // Exceptions from startup or from Application.Run end up here and are logged with
                // an empty fallback text.
                string info = BuildErrorReport(ex, string.Empty);
                File.AppendAllText(AppHelper.DataFolder + ActivationGuard.GetProtectedString(65600), info);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyStartupFile(string[] a)
        {
            // Arguments are checked in order, and the first one that names an existing file with
            // one of three accepted extensions wins. If none match, including when there are no
            // arguments, the path becomes an empty string.
            for (int num = 0; num < a.Length; num++)
            {
                if (File.Exists(a[num]) && (Path.GetExtension(a[num]) == ActivationGuard.GetProtectedString(65620) || Path.GetExtension(a[num]) == ActivationGuard.GetProtectedString(65632) || Path.GetExtension(a[num]) == ActivationGuard.GetProtectedString(65644)))
                {
                    AppHelper.StartupFilePath = a[num];
                    return;
                }
            }
            AppHelper.StartupFilePath = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string info = BuildErrorReport(e.Exception, e.ToString());
            File.AppendAllText(AppHelper.DataFolder + ActivationGuard.GetProtectedString(65600), info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception. In that case the cast yields null, and the
            // report records the event args' text instead.
            string info = BuildErrorReport(e.ExceptionObject as Exception, e.ToString());
            File.AppendAllText(AppHelper.DataFolder + ActivationGuard.GetProtectedString(65600), info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildErrorReport(Exception exception, string fallbackInfo)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(ActivationGuard.GetProtectedString(65656));
            stringBuilder.AppendLine(ActivationGuard.GetProtectedString(65780) + DateTime.Now.ToString());
            // When the exception is null, a single line with the fallback text replaces the type,
            // message and stack trace lines.
            if (exception != null)
            {
                stringBuilder.AppendLine(ActivationGuard.GetProtectedString(65798) + exception.GetType().Name);
                stringBuilder.AppendLine(ActivationGuard.GetProtectedString(65816) + exception.Message);
                stringBuilder.AppendLine(ActivationGuard.GetProtectedString(65834) + exception.StackTrace);
            }
            else
            {
                stringBuilder.AppendLine(ActivationGuard.GetProtectedString(65852) + fallbackInfo);
            }
            stringBuilder.AppendLine(ActivationGuard.GetProtectedString(65872));
            return stringBuilder.ToString();
        }
    }
}
