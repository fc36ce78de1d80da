/*
 * Shows a fixed dialog that runs one download or upload against the active PLC and reports its
 * progress. GetInstance keeps one shared form in a static field, sets the title from the transfer
 * mode, and records the mode and secret flag. Showing the form fires OnShown, which pauses
 * monitoring and runs the transfer synchronously on the UI thread. When the transfer ends, OnShown
 * closes the form and drops the shared instance. During the transfer, the progress methods move
 * the bar and call Application.DoEvents, so the form repaints and a Cancel click can clear the
 * comms continue flag. The mode, secret flag, target and step size are static, so they carry over
 * between instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using System.Threading;
using ICSharpCode.SharpZipLib;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
    public class ProgressForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar PbarProgress;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.Label label1;

        static private LorsaTix.Common.MultiLanguage.LangProgressFormStruct LangProgressForm = MultiLanguage.LangProgressForm;
        public static ProgressForm _ProgressForm = null;

        /// <summary>
        /// Written only by GetInstance while the title is blank, and read by OnShown and IsLoginPwd
        /// to choose the transfer and the warning.
        /// </summary>
        static private DownUploadModeEnum _Mode;
        /// <summary>
        /// Amount that the parameterless AddProgressVal adds per call; CalcPerStepVal replaces this
        /// default of 200.
        /// </summary>
        static private int _PerStepVal = 200;
        // 默认1000
        static private int _desValue = 1000;
        static bool _NeedSecret;

        /// <summary>
        /// 是否运行了上传下载程序
        /// </summary>
        public static bool IsDonwload_Upload = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.PbarProgress = new System.Windows.Forms.ProgressBar();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.lbMsg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PbarProgress
            // 
            resources.ApplyResources(this.PbarProgress, "PbarProgress");
            this.PbarProgress.Maximum = 1000;
            this.PbarProgress.Name = "PbarProgress";
            this.PbarProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // lbMsg
            // 
            resources.ApplyResources(this.lbMsg, "lbMsg");
            this.lbMsg.Name = "lbMsg";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // ProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.PbarProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.OnShown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Target value for the bar. The setter ignores values outside 0..Maximum, so with Maximum
        /// 1000, setting 1200 keeps the previous target. It reads the shared instance's bar, so
        /// GetInstance must have created the form first.
        /// </summary>
        static private int _progressVal
        {
            set
            {
                if (value >= 0 && value <= _ProgressForm.PbarProgress.Maximum)
                    _desValue = value;
            }
            get { return _desValue; }
        }
        /// <summary>
        /// Throws if no shared instance exists yet.
        /// </summary>
        public static ProgressBar Bar { get { return _ProgressForm.PbarProgress; } }
        #region public functions
        public static ProgressForm GetInstance()
        {
            // Reuses the mode and secret flag from the last call that set them.
            return GetInstance(_Mode, _NeedSecret);
        }
        public static ProgressForm GetInstance(DownUploadModeEnum mDown_Up, bool mNeedSecret)
        {
            if (_ProgressForm == null)
            {
                _ProgressForm = new ProgressForm();
            }
            #region Title
            // The title, mode and secret flag change only while the title is blank. OnShown clears
            // the title when it finishes, so a call made while a form still has a title keeps the
            // earlier mode and ignores these arguments.
            if (_ProgressForm.Text.Trim() == "")
            {
                switch (mDown_Up)
                {
                    case DownUploadModeEnum.DownloadCode:
                        _ProgressForm.Text = LangProgressForm.DownloadNow;
                        break;
                    case DownUploadModeEnum.DownloadData:
                        _ProgressForm.Text = LangProgressForm.DownloadDataNow;
                        break;
                    case DownUploadModeEnum.DownloadCode_Data:
                        _ProgressForm.Text = LangProgressForm.DownloadCode_DataNow;
                        break;
                    case DownUploadModeEnum.SerectDownloadCode:
                        _ProgressForm.Text = LangProgressForm.SecretDownloadCode;
                        break;
                     case DownUploadModeEnum.SerectDownloadCode_Data:
                        _ProgressForm.Text = LangProgressForm.SecretDownloadCode_DataNow;
                        break;
                    case DownUploadModeEnum.UploadCode:
                        _ProgressForm.Text = LangProgressForm.UploadNow;
                        break;
                    case DownUploadModeEnum.UploadData:
                        _ProgressForm.Text = LangProgressForm.UploadDataNow;
                        break;
                    case DownUploadModeEnum.UploadCode_Data:
                        _ProgressForm.Text = LangProgressForm.UploadCode_DataNow;
                        break;
                    case DownUploadModeEnum.DownloadSelfUpdate:
                        _ProgressForm.Text = LangProgressForm.PLC_SelfUpdate;
                        break;
                }
                _NeedSecret = mNeedSecret;

                _Mode = mDown_Up;
            }
            #endregion



            return _ProgressForm;
        }

        public void SetProgressInfo(string Info, int Val)
        {
            this.lbMsg.Text = Info;
            // Raising Maximum first keeps the Value assignment within range: Val 1200 with Maximum
            // 1000 makes 1200 the new maximum and fills the bar. DoEvents lets the form repaint
            // and handle Cancel while the transfer runs inside OnShown.
            if (Val > this.PbarProgress.Maximum)
                this.PbarProgress.Maximum = Val;
            this.PbarProgress.Value = Val;
            Application.DoEvents();
        }
        public void SetProgressInfo(int Val)
        {
            if (Val > this.PbarProgress.Maximum)
                this.PbarProgress.Maximum = Val;
            this.PbarProgress.Value = Val;
            Application.DoEvents();
        }
        public void SetProgressInfo(string Info)
        {
            this.lbMsg.Text = Info;
            Application.DoEvents();
        }
        public void SetPBarMaxValue(int mMaxVal)
        {
            this.PbarProgress.Maximum = mMaxVal;
        }
        public void SetDesValue(int mdesVal)
        {
            // Goes through the range-checked setter, so an out-of-range target is dropped
            // silently.
            _progressVal = mdesVal;
        }
        public void AddDesValue(int mdesVal)
        {
            // The sum is range-checked as a whole: a target of 900 plus 200 with Maximum 1000
            // leaves the target at 900.
            _progressVal += mdesVal;
        }
        /// <summary>
        /// 每次寄存器读写的步长 200 bytes
        /// </summary>
        /// <param name="TotalRec">总的操作量</param>
        public void CalcPerStepVal(int TotalRec)
        {
            // With a count of zero, the whole gap between the target and the bar becomes one step.
            // When the target is not above the bar, the step is 0.
            if (TotalRec == 0)
                _PerStepVal = _progressVal - PbarProgress.Value;
            else if (_progressVal > PbarProgress.Value)
            {
                // Integer division spreads the gap over the count. Target 1000, bar 400 and 250
                // records give 600/250 = 2 per step. With 1000 records the result is 0, which is
                // raised to 1 so the bar still moves.
                _PerStepVal = (_progressVal - PbarProgress.Value) / TotalRec;
                if (_PerStepVal == 0)
                {
                    _PerStepVal = 1;
                }
            }
            else
                _PerStepVal = 0;
        }
        /// <summary>
        ///  增加一个计算步长
        /// </summary>
        public void AddProgressVal()
        {
            // Uses the step from the last CalcPerStepVal call, or 200 if it was never called.
            AddProgressVal(_PerStepVal);
        }
        /// <summary>
        /// 增加指定的计算步长
        /// </summary>
        /// <param name="Val"></param>
        public void AddProgressVal(int Val)
        {
            int iid = Thread.CurrentThread.ManagedThreadId;

            try
            {
                // A step that would pass Maximum is skipped whole, not clamped: bar 998, Maximum
                // 1000 and step 5 leave the bar at 998. Any exception from the update or from
                // DoEvents is swallowed, and the caller carries on.
                if (PbarProgress.Value + Val <= PbarProgress.Maximum)
                    PbarProgress.Value += Val;

                Application.DoEvents();
            }
            catch
            {
            }
        }
        #endregion

        #region private funcions
        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private ProgressForm()
        {
            InitializeComponent();
        }
        private void OnCancelClick(object sender, EventArgs e)
        {
            // Only clears the flag; the combined modes in OnShown check it before their second
            // stage.
            PLCProject.ActivePLC.Comms.IsContinue = false;
        }
        /// <summary>
        /// 当应用密码时，增加提示信息
        /// </summary>
        private void IsLoginPwd()
        {
            // && binds tighter than ||. The warning shows for either secret mode, or in any mode
            // when the download password is non-empty and differs from the literal default text.
            if (_Mode == DownUploadModeEnum.SerectDownloadCode || _Mode == DownUploadModeEnum.SerectDownloadCode_Data || PLCProject.ActivePLC.Data.DownPassword != "密码" && PLCProject.ActivePLC.Data.DownPassword != "")
                label1.Visible = true;
            else
                label1.Visible = false;
        }
        private void OnShown(object sender, EventArgs e)
        {
            // Both busy flags and the paused monitoring are restored in the cleanup after the
            // switch.
            PLCProject.ActivePLC.IsDonwload_Upload = true;

            IsLoginPwd();

            PLCProject.PauseMoni();
            IsDonwload_Upload = true;
            ErrCodeEnum Err;

            switch (_Mode)
            {
                case DownUploadModeEnum.DownloadCode:
                case DownUploadModeEnum.SerectDownloadCode:
                    // For a code-only download, the secret flag chooses the file download with the
                    // project's save mode over the plain DownLoad call.
                    Err = _NeedSecret ? PLCProject.ActivePLC.Comms.DownLoadFile(_NeedSecret, PLCProject.ActivePLC.Info.SaveMode) : PLCProject.ActivePLC.Comms.DownLoad();
                    if (Err != ErrCodeEnum.OK)
                    {
                        MessageBox.Show(MultiLanguage.ErrString(Err), LangProgressForm.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                case DownUploadModeEnum.DownloadData:
                    Err = PLCProject.ActivePLC.Comms.DownloadUserData();
                    if (Err != ErrCodeEnum.OK)
                    {
                        AppHelper.ShowErrorCode(Err);
                    }
                    break;
                case DownUploadModeEnum.DownloadCode_Data:
                case DownUploadModeEnum.SerectDownloadCode_Data:
                    Err = PLCProject.ActivePLC.Comms.DownLoadFile(_NeedSecret, PLCProject.ActivePLC.Info.SaveMode);
                    // CheckCoil is shown in a message box; every other result, OK included, goes
                    // to AppHelper.ShowErrorCode.
                    if (Err == ErrCodeEnum.CheckCoil)
                    {
                        MessageBox.Show(MultiLanguage.ErrString(Err), LangProgressForm.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        AppHelper.ShowErrorCode(Err);
                    }
                    // The data stage runs only if Cancel has not cleared the continue flag,
                    // whatever the code stage returned.
                    if (PLCProject.ActivePLC.Comms.IsContinue)
                    {
                        Err = PLCProject.ActivePLC.Comms.DownloadUserData();
                        if (Err != ErrCodeEnum.OK)
                        {
                            AppHelper.ShowErrorCode(Err);
                        }
                    }
                    break;
                case DownUploadModeEnum.UploadCode:
                    Err = PLCProject.ActivePLC.Comms.UpLoadFile();
                    if (Err != ErrCodeEnum.OK)
                    {
                        AppHelper.ShowErrorCode(Err);
                    }
                    break;
                case DownUploadModeEnum.UploadData:
                    // After a successful data upload, the PLC version info is selected again.
                    Err = PLCProject.ActivePLC.Comms.UploadUserData();
                    if (Err != ErrCodeEnum.OK)
                    {
                        AppHelper.ShowErrorCode(Err);
                    }
                    else
                        SerialSelForm.SelectPLCVerInfo(PLCProject.ActivePLC);
                    break;
                case DownUploadModeEnum.UploadCode_Data:
                    Err = PLCProject.ActivePLC.Comms.UpLoadFile();
                    if (Err != ErrCodeEnum.OK)
                    {
                        AppHelper.ShowErrorCode(Err);
                    }
                    // As with the combined download, the data stage is skipped once Cancel clears
                    // the continue flag.
                    if (PLCProject.ActivePLC.Comms.IsContinue)
                    {
                        Err = PLCProject.ActivePLC.Comms.UploadUserData();
                        if (Err != ErrCodeEnum.OK)
                        {
                            AppHelper.ShowErrorCode(Err);
                        }
                        else
                            SerialSelForm.SelectPLCVerInfo(PLCProject.ActivePLC);
                    }
                    break;

                case DownUploadModeEnum.DownloadSelfUpdate:
                    // The self-update result is not reported to the user here.
                    Err = PLCProject.ActivePLC.Comms.DownloadSelfUpdate();
                    break;
                default:
                    break;
            }
            #region 开启模拟并关闭本窗口
            // Clearing the title lets the next GetInstance set the title, mode and secret flag
            // again.
            _ProgressForm.Text = "";//清空Title
            IsDonwload_Upload = false;
            // Exceptions while resuming are swallowed, so the form still closes. The status timer
            // is not re-enabled after a self-update.
            try
            {
                PLCProject.ResumeMoni();
                PLCProject.ActivePLC.IsDonwload_Upload = false;
                if (_Mode != DownUploadModeEnum.DownloadSelfUpdate)
                    MainForm.GetInstance().SetGetPLCStatusTimerEnable(true);
            }
            catch { }
            this.Close();
            _ProgressForm = null;//Mono raises Shown only at a form's first showing: the next download/upload gets a new form
            #endregion
        }

        #endregion

    }
}
