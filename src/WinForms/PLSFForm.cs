/*
 * A single shared dialog for editing one ladder instruction with three operands. GetInstance
 * reuses the form or recreates it and checks the instruction text before calling InitForm. The
 * form overrides the base form's hooks: SetInstruction loads the ladder node's operands and
 * operator into the controls, and GetInstStr rebuilds the instruction text from them.
 */
using System;
using System.Windows.Forms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    public class PLSFForm : InstCfgBaseForm
    {
        /// <summary>
        /// Shared instance, recreated only when it is null or has been disposed.
        /// </summary>
        private static PLSFForm m_Ins;
        private System.ComponentModel.IContainer components;
        private TextBox txtCycle;
        private Label label1;
        private TextBox txtPulse;
        private Label lbPulse;
        private RadioButton rdb2Phase;
        private RadioButton rdbPluseDirec;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private GroupBox groupBoxDrec;
        private TextBox txtPortDrec;
        private Label lbDrec;

        public static PLSFForm GetInstance(string InstStr, PLCforms.Ladder mLad, int mRowIndex, int mColIndex)
        {
            if (m_Ins == null || m_Ins.IsDisposed)
            {
                m_Ins = new PLSFForm();
            }
            string strUp = InstStr.ToUpper();
            // The length checks run first so Substring cannot throw on short input. A string whose
            // upper-cased prefix matches neither accepted keyword is replaced by a default
            // instruction.
            if ((strUp.Length < 4 || strUp.Substring(0, 4) != ActivationGuard.GetProtectedString(5298)) && (strUp.Length < 5 || strUp.Substring(0, 5) != ActivationGuard.GetProtectedString(5310)))
                InstStr = ActivationGuard.GetProtectedString(580);
            // InstStr, not strUp, is passed on, so text that passed the check keeps its original
            // casing.
            m_Ins.InitForm(InstStr, ActivationGuard.GetProtectedString(72134), mLad, mRowIndex, mColIndex, false);
            return m_Ins;
        }

        private PLSFForm()
        {
            components = null;
            InitializeComponent();
        }

        protected override void SetInstruction()
        {
            // The node is read outside the try, so a failure here is not swallowed.
            PLCforms.LadNode mLadNode = InstExData.GetLadNode();

            // Any exception in this block is swallowed, leaving the form partly filled with no
            // error shown.
            try
            {
                SetTxtErr_None();
                txtPortDrec.Text = mLadNode.GetStrOperand(0);
                txtPulse.Text = mLadNode.GetStrOperand(1);
                txtCycle.Text = mLadNode.GetStrOperand(2);

                // An operator equal to the keyword GetInstance also accepts selects the two-phase
                // option, and anything else selects pulse/direction.
                if (mLadNode.Operator == ActivationGuard.GetProtectedString(5298))
                    rdb2Phase.Checked = true;
                else
                    rdbPluseDirec.Checked = true;

                string mPLCType = PLCProject.ActivePLC.VerInfo.SelInfo.HXSrlName;
                // For the listed series names the middle box is labelled as pulse and the last as
                // direction; for every other series the two labels are swapped.
                if (mPLCType == ActivationGuard.GetProtectedString(60730) || mPLCType == ActivationGuard.GetProtectedString(60740) || mPLCType == ActivationGuard.GetProtectedString(60750)
                    || mPLCType == ActivationGuard.GetProtectedString(60776) || mPLCType == ActivationGuard.GetProtectedString(60786) || mPLCType == ActivationGuard.GetProtectedString(60796)
                    || mPLCType == ActivationGuard.GetProtectedString(72164) || mPLCType == ActivationGuard.GetProtectedString(51934))
                {
                    this.lbPulse.Text = LangPLSRConfigForm.OutputPulse;
                    this.lbDrec.Text = LangPLSRConfigForm.Direction;
                }
                else
                {
                    this.lbPulse.Text = LangPLSRConfigForm.Direction;
                    this.lbDrec.Text = LangPLSRConfigForm.OutputPulse;
                }
            }
            catch (Exception)
            {

            }
        }

        protected override void SetTxtErr_None()
        {
            // txtCycle is left as it is.
            txtPortDrec.Text = "";
            txtPulse.Text = "";
        }

        protected override string GetInstStr()
        {
            // The result is the prefix (empty when two-phase is selected), then a keyword, then
            // the three box values joined by a separator, with no validation. For boxes "a", "b"
            // and "c" it gives prefix + keyword + "a" + separator + "b" + separator + "c".
            string instruction = (rdb2Phase.Checked ? "" : ActivationGuard.GetProtectedString(686)) + ActivationGuard.GetProtectedString(72176) + txtPortDrec.Text + ActivationGuard.GetProtectedString(706) + txtPulse.Text + ActivationGuard.GetProtectedString(706) + txtCycle.Text;
            return instruction;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each control's text and layout come from the form's resource file. The closing
        /// SetChildIndex calls move the group boxes in front of the base buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSFForm));
            this.txtPortDrec = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rdb2Phase = new System.Windows.Forms.RadioButton();
            this.rdbPluseDirec = new System.Windows.Forms.RadioButton();
            this.txtPulse = new System.Windows.Forms.TextBox();
            this.lbPulse = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBoxDrec = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCycle = new System.Windows.Forms.TextBox();
            this.lbDrec = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBoxDrec.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, ActivationGuard.GetProtectedString(104));
            // 
            // btnWrite
            // 
            resources.ApplyResources(this.btnWrite, ActivationGuard.GetProtectedString(66));
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, ActivationGuard.GetProtectedString(86));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, ActivationGuard.GetProtectedString(126));
            // 
            // txtPortDrec
            // 
            resources.ApplyResources(this.txtPortDrec, ActivationGuard.GetProtectedString(254));
            this.txtPortDrec.Name = ActivationGuard.GetProtectedString(254);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, ActivationGuard.GetProtectedString(432));
            this.label1.Name = ActivationGuard.GetProtectedString(432);
            // 
            // rdb2Phase
            // 
            resources.ApplyResources(this.rdb2Phase, ActivationGuard.GetProtectedString(352));
            this.rdb2Phase.Checked = true;
            this.rdb2Phase.Name = ActivationGuard.GetProtectedString(352);
            this.rdb2Phase.TabStop = true;
            this.rdb2Phase.UseVisualStyleBackColor = true;
            // 
            // rdbPluseDirec
            // 
            resources.ApplyResources(this.rdbPluseDirec, ActivationGuard.GetProtectedString(366));
            this.rdbPluseDirec.Name = ActivationGuard.GetProtectedString(366);
            this.rdbPluseDirec.UseVisualStyleBackColor = true;
            // 
            // txtPulse
            // 
            resources.ApplyResources(this.txtPulse, ActivationGuard.GetProtectedString(188));
            this.txtPulse.Name = ActivationGuard.GetProtectedString(188);
            // 
            // lbPulse
            // 
            resources.ApplyResources(this.lbPulse, ActivationGuard.GetProtectedString(2194));
            this.lbPulse.Name = ActivationGuard.GetProtectedString(2194);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, ActivationGuard.GetProtectedString(3316));
            this.groupBox2.Controls.Add(this.rdb2Phase);
            this.groupBox2.Controls.Add(this.rdbPluseDirec);
            this.groupBox2.Name = ActivationGuard.GetProtectedString(3316);
            this.groupBox2.TabStop = false;
            // 
            // groupBoxDrec
            // 
            resources.ApplyResources(this.groupBoxDrec, ActivationGuard.GetProtectedString(330));
            this.groupBoxDrec.Controls.Add(this.txtPortDrec);
            this.groupBoxDrec.Controls.Add(this.label1);
            this.groupBoxDrec.Name = ActivationGuard.GetProtectedString(330);
            this.groupBoxDrec.TabStop = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, ActivationGuard.GetProtectedString(858));
            this.groupBox3.Controls.Add(this.txtPulse);
            this.groupBox3.Controls.Add(this.lbPulse);
            this.groupBox3.Name = ActivationGuard.GetProtectedString(858);
            this.groupBox3.TabStop = false;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, ActivationGuard.GetProtectedString(1156));
            this.groupBox1.Controls.Add(this.txtCycle);
            this.groupBox1.Controls.Add(this.lbDrec);
            this.groupBox1.Name = ActivationGuard.GetProtectedString(1156);
            this.groupBox1.TabStop = false;
            // 
            // txtCycle
            // 
            resources.ApplyResources(this.txtCycle, ActivationGuard.GetProtectedString(5130));
            this.txtCycle.Name = ActivationGuard.GetProtectedString(5130);
            // 
            // lbDrec
            // 
            resources.ApplyResources(this.lbDrec, ActivationGuard.GetProtectedString(480));
            this.lbDrec.Name = ActivationGuard.GetProtectedString(480);
            // 
            // PLSFForm
            // 
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxDrec);
            this.Controls.Add(this.groupBox2);
            this.Name = ActivationGuard.GetProtectedString(72190);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnRead, 0);
            this.Controls.SetChildIndex(this.btnWrite, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBoxDrec, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxDrec.ResumeLayout(false);
            this.groupBoxDrec.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
