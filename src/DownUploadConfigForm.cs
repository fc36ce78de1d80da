/*
 * Edits the download and upload options of the active PLC and starts either transfer through a
 * modal progress dialog. The constructor captures the PLC once, Load tags each option control with
 * a number and copies the stored flags into the controls, and the click handlers write each change
 * straight back into plc.DownUpConf. Download options depend on each other: a program-file
 * download always brings the executable download with it.
 */
using ELSAREL.LorsaTix.WinForms;
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix;
using App.Logging;
namespace ELSAREL.LorsaTix
{
    /// <summary>
    /// 下载配置窗体
    /// </summary>
    public partial class DownUploadConfigForm : Form
    {
        /// <summary>
        /// 指定文件上传或下载后是否关掉窗体//2012-5-29
        /// </summary>
        public static bool frmClose = false;

        public DownUploadConfigForm()
        {
            components = null;
            plc = null;
            InitializeComponent();
            // The PLC is read once here, so a later change of the active PLC is not seen by an
            // open form.
            plc = PLCProject.ActivePLC;
        }
        private void DownUploadConfigForm_Load(object sender, EventArgs e)
        {
            // These numbers are what downloadOption_Click and uploadOption_Click switch on, so
            // they must match the cases there.
            downloadExeCheckBox.Tag = 1;
            downloadProFileCheckBox.Tag = 2;
            downloadRegCheckBox.Tag = 3;
            uploadProFileRadioButton.Tag = 1;
            uploadRegRadioButton.Tag = 2;
            downloadExeCheckBox.Checked = plc.DownUpConf.DownloadExe;
            downloadProFileCheckBox.Checked = plc.DownUpConf.DownloadProFile;
            downloadRegCheckBox.Checked = plc.DownUpConf.DownloadReg;
            uploadProFileRadioButton.Checked = plc.DownUpConf.UploadProFile;
            uploadRegRadioButton.Checked = plc.DownUpConf.UploadReg;
            autoUpdateCheckBox.Checked = AppHelper.IsAutoUpdateEnabled();
        }
        private void downloadButton_Click(object sender, EventArgs e)
        {
            ProgressForm.GetInstance(DownUploadModeEnum.DownloadCode, false).ShowDialog();
        }
        private void uploadButton_Click(object sender, EventArgs e)
        {
            // Reset before the dialog runs, so only a value set during this upload closes the
            // form.
            frmClose = false;//2012-5-29
            ProgressForm.GetInstance(DownUploadModeEnum.UploadCode, false).ShowDialog();
            if (frmClose) this.Close();//2012-5-29
            // Clears the missing-register-init warning once register upload is the chosen option.
            if (plc.DownUpConf.UploadReg) warningLabel.Text = "";//2012-5-29
        }
        private void downloadCloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void uploadCloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void downloadOption_Click(object sender, EventArgs e)
        {
            CheckBox box = (CheckBox)sender;
            // The unboxing cast relies on Load having stored an int in Tag; a missing or non-int
            // Tag throws here.
            switch ((int)box.Tag)
            {
                case 1:
                    plc.DownUpConf.DownloadExe = box.Checked;
                    // Unchecking the executable also drops the program file, for example Exe off
                    // with ProFile on leaves both off, mirroring case 2.
                    if (!box.Checked && plc.DownUpConf.DownloadProFile)
                    {
                        downloadProFileCheckBox.Checked = false;
                        plc.DownUpConf.DownloadProFile = false;
                    }
                    break;

                case 2:
                    plc.DownUpConf.DownloadProFile = box.Checked;
                    if (box.Checked && !plc.DownUpConf.DownloadExe)
                    {
                        downloadExeCheckBox.Checked = true;
                        plc.DownUpConf.DownloadExe = true;
                    }
                    break;

                case 3:
                    plc.DownUpConf.DownloadReg = box.Checked;
                    // Cleared first so that unchecking registers removes any earlier warning.
                    warningLabel.Text = "";
                    if (plc.DownUpConf.RegInitArr == null && box.Checked)
                    {
                        warningLabel.Text = lang.NoSetRegInit;
                    }
                    break;
            }
        }
        private void uploadOption_Click(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            int num = (int)radioButton.Tag;
            // Both flags are written every time so they stay opposite; any tag other than 1 is
            // treated as the register option.
            if (num == 1)
            {
                plc.DownUpConf.UploadProFile = radioButton.Checked;
                plc.DownUpConf.UploadReg = !radioButton.Checked;
            }
            else
            {
                plc.DownUpConf.UploadProFile = !radioButton.Checked;
                plc.DownUpConf.UploadReg = radioButton.Checked;
            }
        }
        private void autoUpdateCheckBox_Click(object sender, EventArgs e)
        {
            AppHelper.SetAutoUpdate(autoUpdateCheckBox.Checked);//2012-5-29
        }
    }
}
