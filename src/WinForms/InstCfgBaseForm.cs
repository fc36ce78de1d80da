/*
 * Provides the shared base dialog for editing the configuration of one ladder-diagram instruction,
 * with derived forms filling in the virtual hooks for their own controls. InitForm parses an
 * instruction string, falling back to a default one, and loads or creates the matching
 * InstConfigData from thisLad.DataExtend. On load the buttons are laid out, and the controls are
 * either disabled or filled from that data. OK re-parses the on-screen instruction, copies control
 * values into the data, stores it and edits the ladder cell, while Read and Write exchange data
 * with the PLC. A worker thread runs MoniThd, whose work depends on IsRaed. The ladder and cell
 * coordinates are static, so InitForm must run before Load or OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Logging;
using Resources2;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Derived forms must call InitForm before the form loads, because Load_ and BtnOK_Click both
    /// read the data and ladder it sets.
    /// </summary>
    public class InstCfgBaseForm : Form
    {
        #region 属性

        /// <summary>
        /// Static, so it is shared by every instance; the most recent InitForm call decides which
        /// ladder all open dialogs write to.
        /// </summary>
        protected static Ladder thisLad;   // 梯形图
        /// <summary>
        /// Set to true by InitForm when neither the given nor the default instruction parses;
        /// InitFormAndLoad then disables every non-button control.
        /// </summary>
        protected bool LoadErr_Null = false;

        private static int LadRowIndex;
        private static int LadColIndex;

        /// <summary>
        /// Replaced on every successful GetInstruction call; a failed parse leaves the previous
        /// value in place.
        /// </summary>
        protected InstConfigData InstExData = null;
        public static bool IsInstExData = false;

        /// <summary>
        /// While true, FormClosing_ cancels the close, so a failed OK keeps the dialog open.
        /// </summary>
        private bool IsSaveErr = false;

        #endregion

        #region 摄像头配置

        /// <summary>
        /// Two entries are allocated by the constructor; MoniThd polls only entries with FirstAddr
        /// not -1, a non-null RegVal and IsMoni set.
        /// </summary>
        public CamMoniStruct[] CamRegMoni;

        protected int camaddr = 0;

        /// <summary>
        /// Passed unchanged to AddCamMoniData after each successful polling round.
        /// </summary>
        protected short[] camCnfRegVal;

        #endregion

        public InstCfgBaseForm()
        {
            CamRegMoni = new InstCfgBaseForm.CamMoniStruct[2];

            InitializeComponent();
        }

        /// <summary>
        /// Tries InstStr first and DefaultInstStr second; only the final result decides
        /// LoadErr_Null.
        /// </summary>
        protected void InitForm(string InstStr, string DefaultInstStr, Ladder mLad, int mRowIndex, int mColIndex, bool mCanRead_Write)
        {
            thisLad = mLad;
            LadRowIndex = mRowIndex;
            LadColIndex = mColIndex;

            ErrCodeEnum Signal;

            Signal = GetInstruction(InstStr);
            if (Signal != ErrCodeEnum.OK)
            {
                Signal = GetInstruction(DefaultInstStr);
                if (Signal == ErrCodeEnum.OK)
                {
                    LoadErr_Null = false;
                }
                else
                {
                    LoadErr_Null = true;

                    // A ModelNoSupportFunc failure still marks the load as failed, but it is not
                    // logged.
                    if (Signal != ErrCodeEnum.ModelNoSupportFunc)
                        AppHelper.LogError(Signal);
                }
            }
            else
                LoadErr_Null = false;

            setFormBtnIsEnable(mCanRead_Write);
        }

        /// <summary>
        /// The on-screen instruction must parse first; otherwise the error is shown and IsSaveErr
        /// keeps the dialog from closing.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            ErrCodeEnum errorCode = GetInstruction();
            if (errorCode != ErrCodeEnum.OK)
            {
                AppHelper.ShowErrorCode(errorCode);
                this.IsSaveErr = true;
                return;
            }

            this.IsSaveErr = false;

            // The node is taken before ControlValToInstDataZone runs, and its NodeInfo decides
            // whether anything is stored.
            LadNode thisLadNode = this.InstExData.GetLadNode();

            ControlValToInstDataZone(ref this.InstExData);

            if (thisLadNode.NodeInfo == 0 && thisLadNode.IsExistLadNode())
            {
                string instStrList = thisLad[LadRowIndex, LadColIndex].GetStrInstList();
                string InstOperator = thisLad[LadRowIndex, LadColIndex].Operator;

                // An empty cell stores the new data as-is.
                if (InstOperator == "" || InstOperator == null)
                {
                    thisLad.DataExtend.SetInstDataZone(InstExData);
                }
                else
                {
                    if (this.InstExData.ConfigInstruction == instStrList)
                    {
                        thisLad.DataExtend.SetInstDataZone(InstExData);
                    }
                    else if (this.InstExData.Operator == InstOperator)
                    {
                        // Same operator but different instruction text: if data is already stored
                        // for the cell's current text, only its OperandExpandList is updated;
                        // otherwise the new data is stored.
                        InstConfigData data = thisLad.DataExtend.GetInstDataZone(instStrList);
                        if (data == null)
                        {
                            thisLad.DataExtend.SetInstDataZone(InstExData);
                        }
                        else
                        {
                            data.OperandExpandList = InstExData.OperandExpandList;
                        }
                    }
                    else
                    {
                        thisLad.DataExtend.SetInstDataZone(InstExData);
                    }
                }

                // EditOneInst receives only the instruction text, so the target cell is made
                // current first.
                thisLad.thisPLC.thisLadFrm.DG.CurrentCell = thisLad.thisPLC.thisLadFrm.DG[LadColIndex, LadRowIndex];

                string instrutionStr = this.InstExData.GetLadNode().GetStrInstList();
                thisLad.thisPLC.thisLadFrm.EditOneInst(instrutionStr);

                DialogResult = DialogResult.OK;
                // IsSaveErr is false here, so a hosted dialog closes its parent form.
                this.DialogResultSet(this.IsSaveErr);
            }
            else
                AppHelper.ShowErrorCode(thisLadNode.NodeInfo);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.IsSaveErr = false;
            DialogResult = DialogResult.Cancel;
            DialogResultSet(this.IsSaveErr);
        }

        /// <summary>
        /// Closes the hosting parent form only when the flag is false; a standalone dialog is
        /// closed by the DialogResult assignment instead.
        /// </summary>
        private void DialogResultSet(bool IsRight)
        {
            if (!IsRight)
            {
                if (this.ParentForm != null)
                {
                    this.ParentForm.Close();
                }
            }
        }

        /// <summary>
        /// Stops the monitoring worker, then refuses to close while the last OK failed.
        /// </summary>
        private void FormClosing_(object sender, FormClosingEventArgs e)
        {
            Worker?.Stop();

            e.Cancel = this.IsSaveErr;
        }

        private void setFormBtnIsEnable(bool IsEnable)
        {
            this.btnWrite.Visible = IsEnable;
            this.btnRead.Visible = IsEnable;
        }

        /// <summary>
        /// Validates the on-screen instruction, fills the object returned by Clone with control
        /// values and sends it to the PLC. The result code, including OK, is passed to
        /// ShowErrorCode.
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            ErrCodeEnum errorCode;

            errorCode = GetInstruction();
            if (errorCode != ErrCodeEnum.OK)
            {
                AppHelper.ShowErrorCode(errorCode);
                return;
            }

            InstConfigData data = this.InstExData.Clone();
            ControlValToInstDataZone(ref data);

            // All four buttons are disabled for the duration of the PLC call.
            EnableButton(false);

            AppHelper.ShowErrorCode(thisLad.DataExtend.WriteToPLC(data));

            EnableButton(true);
        }

        /// <summary>
        /// Reads into the object returned by Clone; the controls are refreshed only when the read
        /// succeeds, so a failure leaves the user's entries untouched.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            ErrCodeEnum errorCode;

            errorCode = GetInstruction();
            if (errorCode != ErrCodeEnum.OK)
            {
                AppHelper.ShowErrorCode(errorCode);
                return;
            }

            InstConfigData data = this.InstExData.Clone();

            EnableButton(false);

            errorCode = thisLad.DataExtend.ReadFromPLC(data);

            EnableButton(true);

            if (errorCode == ErrCodeEnum.OK)
            {
                InstDataZoneToControlVal(data);
            }
            else
            {
                AppHelper.ShowErrorCode(errorCode);
            }
        }

        protected virtual void ControlValToInstDataZone(ref InstConfigData Data) { }
        protected virtual void InstDataZoneToControlVal(InstConfigData Data) { }

        /// <summary>
        /// The worker is created only after the form is initialised, so MoniThd never runs against
        /// unloaded data.
        /// </summary>
        private void Load_(object sender, EventArgs e)
        {
            this.InitFormAndLoad();

            Worker = new MyThread(new MyThread.ThreadEventHandler(MoniThd), 20);
        }

        /// <summary>
        /// Runs on load and again whenever a hosted form is hidden, which resets the controls from
        /// InstExData.
        /// </summary>
        private void InitFormAndLoad()
        {
            AdjustFormPosition();
            
            if (this.LoadErr_Null)
            {
                this.SetTxtErr_None();

                foreach (object one in this.Controls)
                {
                    Control cl = (Control)one;

                    // Only controls whose runtime type is exactly Button are skipped, and only
                    // top-level controls are visited.
                    if (cl.GetType().ToString() == "System.Windows.Forms.Button")
                    {
                        continue;
                    }

                    cl.Enabled = false;
                }

                this.btnCancel.Enabled = true;
            }
            else
            {
                foreach (object one in this.Controls)
                {
                    Control cl = (Control)one;

                    cl.Enabled = true;
                }

                // SetInstruction restores the view before InstDataZoneToControlVal fills in the
                // stored values.
                this.SetInstruction();
                this.InstDataZoneToControlVal(this.InstExData);
            }
        }

        /// <summary>
        /// Places Cancel, OK, Write and Read right to left in one row, with a 20 px right margin
        /// and 10 px gaps. Standalone, two button heights are subtracted to clear the title bar;
        /// hosted, one. Example: Width 400 and 75 px buttons gives Lefts of 305, 220, 135 and 50.
        /// </summary>
        private void AdjustFormPosition()
        {
            this.btnCancel.Top = this.Height - (this.ParentForm != null ? this.btnCancel.Height : this.btnCancel.Height * 2) - 10;
            this.btnCancel.Left = this.Width - this.btnCancel.Width - 20;

            this.btnOK.Top = this.btnCancel.Top;
            this.btnOK.Left = this.btnCancel.Left - this.btnOK.Width - 10;

            this.btnWrite.Top = this.btnCancel.Top;
            this.btnWrite.Left = this.btnOK.Left - this.btnWrite.Width - 10;

            this.btnRead.Top = this.btnCancel.Top;
            this.btnRead.Left = this.btnWrite.Left - this.btnRead.Width - 10;

            if (this.btnRead.Left < 8)  // 窄窗体：四个按钮缩窄，读取按钮留在窗体内
            {
                // 58 is the 20 px margin, three 10 px gaps and the 8 px limit. Width 300 gives
                // buttons 60 px wide; the recursive pass puts them at 220, 150, 80 and 10, so one
                // recursion is enough.
                this.btnCancel.Width = this.btnOK.Width = this.btnWrite.Width = this.btnRead.Width = (this.Width - 58) / 4;
                AdjustFormPosition();
            }
        }

        private void EnableButton(bool IsEnable)
        {
            this.btnOK.Enabled = IsEnable;
            this.btnCancel.Enabled = IsEnable;
            this.btnRead.Enabled = IsEnable;
            this.btnWrite.Enabled = IsEnable;
        }

        protected virtual void SetInstruction() { }  // 还原界面

        protected virtual void SetTxtErr_None() { }  // 当梯形图没有找到正确的命令时设置界面的值

        protected virtual string GetInstStr() { return ""; }  // 获取界面上的指令

        /// <summary>
        /// Parses into a throwaway LadNode only to validate the text. On success, InstExData
        /// becomes the stored data for that exact text, or a new object if none is stored.
        /// </summary>
        protected ErrCodeEnum GetInstruction(string InstStr)
        {
            LadNode node = new LadNode("");
            ErrCodeEnum errorCode = node.EditLadNode(InstStr);
            if (errorCode == ErrCodeEnum.OK)
            {
                InstConfigData data = thisLad.DataExtend.GetInstDataZone(InstStr);
                if (data == null)
                {
                    InstExData = new InstConfigData(InstStr);
                }
                else
                {
                    InstExData = data;
                }
            }

            return errorCode;
        }

        protected ErrCodeEnum GetInstruction()
        {
            return GetInstruction(GetInstStr());
        }

        /// <summary>
        /// When the form is hosted inside another control, that parent is resized to this form's
        /// client area.
        /// </summary>
        private void ResetSize(object sender, EventArgs e)
        {
            this.AdjustFormPosition();

            if (this.Parent != null)
                this.Parent.Size = this.ClientSize;
        }

        /// <summary>
        /// Reloads only when a hosted form becomes hidden, so its next appearance starts from the
        /// stored data.
        /// </summary>
        private void VisibleChanged_(object sender, EventArgs e)
        {
            if (this.Parent != null)
                if (this.Visible == false)
                    this.InitFormAndLoad();
        }

        #region 当前窗体设置摄像头参数

        /// <summary>
        /// IsRaed 1 reads the instruction data, 2 polls the camera registers and 3 does both in
        /// that order. A failed data read closes monitoring and shows the error, while a failed
        /// register read closes monitoring silently.
        /// </summary>
        private void MoniThd()
        {
            ErrCodeEnum errorCode = ErrCodeEnum.OK;
            if (IsRaed == 1 || IsRaed == 3)
            {
                errorCode = GetInstruction();
                if (errorCode != ErrCodeEnum.OK)
                {
                    AppHelper.ShowErrorCode(errorCode);
                    return;
                }

                InstConfigData data = this.InstExData.Clone();
                errorCode = thisLad.DataExtend.ReadFromPLC(data);
                if (errorCode == ErrCodeEnum.OK)
                {
                    InitCAMdataGridView(data);
                }
                else
                {
                    this.CloseMoni();

                    AppHelper.ShowErrorCode(errorCode);
                    return;
                }
            }

            if (IsRaed == 2 || IsRaed == 3)
            {
                errorCode = ErrCodeEnum.OK;
                CamMoniStruct tmpMoniStruct;

                for (int i = 0; i < CamRegMoni.Length; ++i)
                {
                    tmpMoniStruct = CamRegMoni[i];
                    if (tmpMoniStruct.FirstAddr != -1 && tmpMoniStruct.RegVal != null)
                    {
                        if (tmpMoniStruct.IsMoni == true)
                        {
                            // The read goes into the array element itself, because tmpMoniStruct
                            // is a struct copy and writing to it would be lost.
                            errorCode = thisLad.thisPLC.Comms.ReadPLCReg(tmpMoniStruct.FirstAddr, tmpMoniStruct.RegVal.Length, out CamRegMoni[i].RegVal);
                            if (errorCode != ErrCodeEnum.OK)
                            {
                                this.CloseMoni();
                                return;
                            }
                        }
                    }
                }

                // The polled values stay in CamRegMoni; only camCnfRegVal is handed to the hook.
                if (errorCode == ErrCodeEnum.OK)
                { this.AddCamMoniData(camCnfRegVal); }
            }
        }

        protected virtual void InitCAMdataGridView(InstConfigData Data) { }
        protected virtual void AddCamMoniData(short[] CnfRegVal) { }
        protected virtual void CloseMoni() { }

        #endregion

        public struct CamMoniStruct
        {
            public bool IsMoni;
            public int FirstAddr;
            public short[] RegVal;
        }

        protected MyThread Worker = null;
        /// <summary>
        /// Left at 0, MoniThd does nothing on each run.
        /// </summary>
        protected int IsRaed = 0;

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnWrite;
        protected System.Windows.Forms.Button btnRead;
        protected System.Windows.Forms.Button btnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control names and resource keys come from ActivationGuard.GetProtectedString with fixed
        /// keys. OK is the accept button, Cancel the cancel button, and the form-level events are
        /// wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstCfgBaseForm));
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnWrite
            // 
            resources.ApplyResources(this.btnWrite, ActivationGuard.GetProtectedString(66));
            this.btnWrite.Name = ActivationGuard.GetProtectedString(66);
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, ActivationGuard.GetProtectedString(86));
            this.btnRead.Name = ActivationGuard.GetProtectedString(86);
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, ActivationGuard.GetProtectedString(104));
            this.btnCancel.Name = ActivationGuard.GetProtectedString(104);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, ActivationGuard.GetProtectedString(126));
            this.btnOK.Name = ActivationGuard.GetProtectedString(126);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // InstCfgBaseForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ActivationGuard.GetProtectedString(154);
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosing_);
            this.Load += new System.EventHandler(this.Load_);
            this.VisibleChanged += new System.EventHandler(this.VisibleChanged_);
            this.Resize += new System.EventHandler(this.ResetSize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
