/*
 * Copies a download password between a PLC's data and a form with two masked text boxes.
 * GetInstance returns one shared form, builds a new one only when none exists or the last was
 * disposed, and stores the given PLC in a static field that both transfer methods read.
 * PLCDataToTempData fills the boxes from the PLC; TempDataToPLCData validates them and writes
 * back.
 */
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class ConfigPswForm : Form
    {
        private static ConfigPswForm ConfigPswFormAuto = null;
        /// <summary>
        /// Shared by every caller: each GetInstance call replaces it, and it must be non-null
        /// before either transfer method runs.
        /// </summary>
        static PLCforms.PLC mPLC = null;
        public static ConfigPswForm GetInstance(PLCforms.PLC mPLC)
        {
            if (ConfigPswFormAuto == null || ConfigPswFormAuto.IsDisposed)
            {
                ConfigPswFormAuto = new ConfigPswForm(mPLC);
            }
            ConfigPswForm.mPLC = mPLC;
            return ConfigPswFormAuto;
        }

        private ConfigPswForm(PLCforms.PLC mPLC)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // Marks this form as the password page.
            CurPage = ConfigPageEnum.Psw;

            ConfigPswForm.mPLC = mPLC;
        }
        public void PLCDataToTempData()
        {
            // Both boxes get the stored value, so the match check in TempDataToPLCData passes
            // unless the user edits one box.
            this.textBox1.Text = mPLC.Data.DownPassword;
            this.textBox2.Text = mPLC.Data.DownPassword;
        }
        public bool TempDataToPLCData()
        {
            string pass;
            // When checkBox1 is checked, textBox1 is taken as it is, with no length or match
            // check, so even an empty string is stored.
            if (checkBox1.Checked)
            {
                pass = textBox1.Text;
            }
            else
            {
                // Otherwise the password needs exactly 6 characters: "12345" fails here and
                // returns false, leaving the PLC data unchanged.
                if (textBox1.Text.Length != 6)
                {
                    AppHelper.ShowErrorBox(ELSAREL.LorsaTix.Common.MultiLanguage.LangConfigPswForm.PswLength, ELSAREL.LorsaTix.Common.MultiLanguage.LangConfigPswForm.Err);
                    return false;
                }
                // textBox2 must repeat textBox1 exactly.
                if (textBox1.Text != textBox2.Text)
                {
                    AppHelper.ShowErrorBox(ELSAREL.LorsaTix.Common.MultiLanguage.LangConfigPswForm.Input2PswErr, ELSAREL.LorsaTix.Common.MultiLanguage.LangConfigPswForm.Err);
                    return false;
                }
                pass = textBox1.Text;
            }
            mPLC.Data.DownPassword = pass;
            return true;
        }
    }
}
