/*
 * Shows read-only details of a PLC's expansion board in a single shared window. GetInstance hands
 * out that one window, and a caller must call InitBDInfoPanel to fill it, because the Load handler
 * does nothing. InitBDInfoPanel picks a case from the PLC's BDConfig. No board or a serial-port
 * board hides the data panel. Any other setting reads module info through PLCExpModStruct and
 * writes each value into its label.
 */
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using System;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.WinForms
{

    public partial class BDInfoForm : Form
    {

        /// <summary>
        /// Shared window, rebuilt only after the previous one has been disposed.
        /// </summary>
        private static BDInfoForm instance;

        /// <summary>
        /// If a live window already exists, mPLC is ignored, so the window stays bound to the PLC
        /// it was first built with.
        /// </summary>
        public static BDInfoForm GetInstance(ELSAREL.LorsaTix.PLCforms.PLC mPLC)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new BDInfoForm(mPLC);
            }
            return instance;
        }
        private BDInfoForm(ELSAREL.LorsaTix.PLCforms.PLC mPLC)
        {
            InitializeComponent();
            mPLCProgram= mPLC;
        }


        void BDInfoFormLoad(object sender, EventArgs e)
        {

        }

        public void InitBDInfoPanel()
        {
            if (mPLCProgram.Data.BDConfig == ELSAREL.LorsaTix.PLCforms.BDConfigEnum.None)
            {
                DataPanel.Visible = false;
                this.TypeLabel.Text = LangBDInfoForm.BDNone;
            }
            else if (mPLCProgram.Data.BDConfig == ELSAREL.LorsaTix.PLCforms.BDConfigEnum.SerialPort )
            {
                DataPanel.Visible = false;
                this.TypeLabel.Text = LangBDInfoForm.BDSerialPort;
            }
            else
			{
                // Shows the name of the enum member as the board type.
                this.TypeLabel.Text = mPLCProgram.Data.BDConfig.ToString();
                ELSAREL.LorsaTix.PLCforms.PLCExpModStruct expMod = new ELSAREL.LorsaTix.PLCforms.PLCExpModStruct();
                // On false, every label is emptied rather than left showing a previous board's
                // values, yet the panel is still made visible.
                if (expMod.InitModuleInfo(mPLCProgram, ELSAREL.LorsaTix.PLCforms.SpecRegAddrEnum.BDInfo))
                {
                    this.InBitLabel.Text = expMod.GetInBitNum().ToString();
                    this.OutBitLabel.Text = expMod.GetOutBitNum().ToString();
                    this.InByteLabel.Text = expMod.GetInByteNum().ToString();
                    this.OutByteLabel.Text = expMod.GetOutByteNum().ToString();
                    this.AddrLenLabel.Text = expMod.GetAddrLen().ToString();

                    this.MainVLabel.Text = expMod.GetMainVersion().ToString();
                    this.SubVLabel.Text = expMod.GetSubVersion().ToString();
                    this.InfoLabel.Text = expMod.GetInfoStr();
                }
                else
                {
                    this.InBitLabel.Text = "";
                    this.OutBitLabel.Text = "";
                    this.InByteLabel.Text = "";
                    this.OutByteLabel.Text = "";
                    this.AddrLenLabel.Text = "";

                    this.MainVLabel.Text = "";
                    this.SubVLabel.Text = "";
                    this.InfoLabel.Text = "";
                }
                DataPanel.Visible = true;
            }
        }
    }
}
