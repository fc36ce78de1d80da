/*
 * Lets the user choose a PLC series and model from a tree built from an ini catalogue, and also
 * picks one automatically by matching the connected PLC's firmware text. SelectPLCModel builds one
 * static tree, shared by every dialog instance, and stores a PLCSelStruct in the Tag of each model
 * node; SelectPLCVerInfo and the dialog both read those tags. The dialog is reached through
 * GetInstance, which records the project in a static field. Load pauses monitoring and creates a
 * background worker, Shown attaches the tree and starts the worker, and closing stops the worker
 * and resumes monitoring. When a selection moves into or out of certain series groups, UpdataPLSF
 * swaps the second and third operands of XFER/XFERP instructions in the ladder or instruction
 * list.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using App.Logging;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
	/// <summary>
    /// 选择PLC主系列和型号
	/// </summary>
	public class SerialSelForm : Form
	{
        private IContainer components;
        private TreeView serialModelTreeView;
        private Label label4;
        private Button cancelButton;
        private Button OKbutton;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Language strings are taken once when the type is initialised and are shared by all
        /// instances.
        /// </summary>
        private static MultiLanguage.LangSerialSelFormStruct langStrings = MultiLanguage.LangSerialSelForm;
        /// <summary>
        /// When true, FormClosing cancels the close. The OK handler sets it, so the automatic close
        /// caused by OKbutton's DialogResult is blocked unless a model leaf was accepted.
        /// </summary>
        private bool PreventClose = false;
        /// <summary>
        /// Catalogue reader used only while the shared tree is built, reading the catalogue in
        /// gb2312.
        /// </summary>
        private static IniClass m_ini = new IniClass(AppHelper.ProgramsFolder, Encoding.GetEncoding("gb2312"));
        /// <summary>
        /// Single dialog instance. FormClosing clears it, so the next GetInstance call creates a
        /// fresh form.
        /// </summary>
        public static SerialSelForm _SerialSelForm;
        /// <summary>
        /// Project from the most recent GetInstance call, used by the instance handlers and by
        /// UpdataPLSF.
        /// </summary>
        private static PLC s_PLCPrj;
        /// <summary>
        /// Created in Load and started in Shown. It is stopped by Cancel and again when the form
        /// closes.
        /// </summary>
        private MyThread m_Thread = null;
        private bool FormClosedOK = false;
        /// <summary>
        /// Root node "All", built once and reused across dialog instances; Shown detaches it and
        /// re-adds it to the current view.
        /// </summary>
        private static TreeNode treeNode_All = null;
        /// <summary>
        /// Written only inside UpdataPLSF, and reset to false there before the operand swap runs.
        /// </summary>
        public static bool NeedUpdatePLSF = false;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Double-clicking the tree runs the same handler as OK, and pressing
        /// Enter triggers OK through AcceptButton.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialSelForm));
            this.serialModelTreeView = new System.Windows.Forms.TreeView();
            this.label4 = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // serialModelTreeView
            // 
            resources.ApplyResources(this.serialModelTreeView, "serialModelTreeView");
            this.serialModelTreeView.FullRowSelect = true;
            this.serialModelTreeView.Name = "serialModelTreeView";
            this.serialModelTreeView.TabStop = false;
            this.serialModelTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.serialModelTreeView_NodeMouseClick);
            this.serialModelTreeView.DoubleClick += new System.EventHandler(this.OKbutton_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Name = "label4";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKbutton
            // 
            resources.ApplyResources(this.OKbutton, "OKbutton");
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // SerialSelForm
            // 
            this.AcceptButton = this.OKbutton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.serialModelTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialSelForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SerialSelForm_FormClosing);
            this.Load += new System.EventHandler(this.SerialSelForm_Load);
            this.Shown += new System.EventHandler(this.SerialSelForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Returns the shared form, creating one when none exists or the last one was disposed. It
        /// always overwrites s_PLCPrj, so call it with the target project before showing the
        /// dialog, because Load and the worker dereference that field.
        /// </summary>
        public static SerialSelForm GetInstance(PLC mPLC)
        {
            if ((_SerialSelForm == null) || (_SerialSelForm.IsDisposed))
            {
                _SerialSelForm = new SerialSelForm();
            }
            s_PLCPrj = mPLC;
            return _SerialSelForm;
        }

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private SerialSelForm()
        {
            this.components = null;
            this.PreventClose = false;
            this.m_Thread = null;
            this.FormClosedOK = false;
            InitializeComponent();
        }

        private void SerialSelForm_Load(object sender, EventArgs e)
        {
            // Paired with ResumeMoni in FormClosing.
            PLCProject.PauseMoni();
            // The worker is not started here but in Shown, after the root is attached, because
            // GetPLSerialInfoFromPLC reads serialModelTreeView.Nodes[0].
            this.m_Thread = new MyThread(new MyThread.ThreadEventHandler(GetPLSerialInfoFromPLC), 250);
            // Shows the current model's display name, or nothing when none is set.
            if (s_PLCPrj.VerInfo.SelInfo.HXShowModName == null)
                label2.Text = "";
            else
                label2.Text = langStrings.SelPLCModelNow + s_PLCPrj.VerInfo.SelInfo.HXShowModName;
        }

        /// <summary>
        /// Scans the catalogue linearly with its own reader and returns as soon as a model's
        /// HXModNo and its series' HXSrlNo both match. Fields are overwritten on every pass, so on
        /// no match the result holds whatever series and model were read last. If the count is
        /// zero, only SystemMin and SystemMax are filled.
        /// </summary>
        public static PLCSelStruct GetSerialModelInfo(int HXSrlNo, int HXModNo)
        {
            int Cnt_Serial;
            int Cnt_Model;
            int i = 0;
            int j = 0;
            string Serial_Key;
            string Model_Key;
            string sSerial;
            string sModel;
            string sTexts;
            PLCSelStruct sss = new PLCSelStruct();

            IniClass ini = new IniClass(AppHelper.ProgramsFolder, Encoding.GetEncoding("gb2312"));
            i = ini.ReadIntValue("serial_cnt", "cnt");
            sss.SystemMin = (short)ini.ReadIntValue("serial_cnt", "PLCSystemMin");
            sss.SystemMax = (short)ini.ReadIntValue("serial_cnt", "PLCSystemMax");
            // Numeric values are truncated to short by the casts.
            for (Cnt_Serial = 0; Cnt_Serial < i; Cnt_Serial++)
            {
                // Section names are 1-based: series index 0 reads section HXSrl1.
                Serial_Key = "HXSrl" + (Cnt_Serial + 1).ToString();
                sSerial = ini.ReadStrValue(Serial_Key, "name");
                sTexts = ini.ReadStrValue(Serial_Key, "ShowName");
                sss.HXSrlName = sSerial;
                sss.HXShowSrlName = sTexts;
                sss.HXSrlNo = (short)ini.ReadIntValue(Serial_Key, "HXSrlNo");
                sss.plcChip = ini.ReadStrValue(Serial_Key, "Chip");
                sss.HXSrlMin = (short)ini.ReadIntValue(Serial_Key, "HXSrlMin");
                sss.HXSrlMax = (short)ini.ReadIntValue(Serial_Key, "HXSrlMax");
                sss.SuitSys = ini.ReadStrValue(Serial_Key, "SuitSys");
                j = ini.ReadIntValue(Serial_Key, "cnt");
                for (Cnt_Model = 0; Cnt_Model < j; Cnt_Model++)
                {
                    // Model sections are prefixed with the series "name" value, not the section
                    // key; a series named S gives S_model1, S_model2 and so on.
                    Model_Key = sSerial + "_model" + (Cnt_Model + 1).ToString();
                    sModel = ini.ReadStrValue(Model_Key, "name");
                    sTexts = ini.ReadStrValue(Model_Key, "ShowName");
                    sss.HXModName = sModel;
                    sss.HXShowModName = sTexts;
                    sss.HXModNo = (short)ini.ReadIntValue(Model_Key, "HXModNo");
                    if (sss.HXModNo == HXModNo && sss.HXSrlNo == HXSrlNo)
                        return sss;
                }
            }
            return sss;
        }

        /// <summary>
        /// Builds the shared root only on the first call; later calls only expand it. Model nodes
        /// get a PLCSelStruct Tag, while the root and series nodes keep a null Tag.
        /// </summary>
        private static void SelectPLCModel()
        {
            int Cnt_Serial;
            int Cnt_Model;
            int i = 0;
            int j = 0;
            if (treeNode_All != null)
            {
                treeNode_All.ExpandAll();
            }
            else
            {
                treeNode_All = new TreeNode("All");

                string Serial_Key;
                string Model_Key;
                string sSerial;
                string sModel;
                string sTexts;
                TreeNode treeNode;
                TreeNode treeNodeChild;
                PLCSelStruct sss = new PLCSelStruct();

                i = m_ini.ReadIntValue("serial_cnt", "cnt");
                sss.SystemMin = (short)m_ini.ReadIntValue("serial_cnt", "PLCSystemMin");
                sss.SystemMax = (short)m_ini.ReadIntValue("serial_cnt", "PLCSystemMax");
                for (Cnt_Serial = 0; Cnt_Serial < i; Cnt_Serial++)
                {
                    Serial_Key = "HXSrl" + (Cnt_Serial + 1).ToString();
                    sSerial = m_ini.ReadStrValue(Serial_Key, "name");
                    sTexts = m_ini.ReadStrValue(Serial_Key, "ShowName");
                    sss.HXSrlName = sSerial;
                    sss.HXSrlNo = (short)m_ini.ReadIntValue(Serial_Key, "HXSrlNo");
                    sss.plcChip = m_ini.ReadStrValue(Serial_Key, "Chip");
                    sss.HXSrlMin = (short)m_ini.ReadIntValue(Serial_Key, "HXSrlMin");
                    sss.HXSrlMax = (short)m_ini.ReadIntValue(Serial_Key, "HXSrlMax");
                    sss.SuitSys = m_ini.ReadStrValue(Serial_Key, "SuitSys");
                    treeNode = null;
                    // Series with the same ShowName share one node, so models from two HXSrl
                    // sections with equal display text end up under a single parent, keyed by the
                    // first section.
                    foreach (TreeNode treeNodeColl in treeNode_All.Nodes)
                    {
                        if (treeNodeColl.Text == sTexts)
                        {
                            treeNode = treeNodeColl;
                            break;
                        }
                    }
                    if (treeNode == null)
                    {
                        treeNode = treeNode_All.Nodes.Add(Serial_Key, sTexts);
                    }
                    // Model count for this series; a series with cnt 0 still gets a node, but with
                    // no children.
                    j = m_ini.ReadIntValue(Serial_Key, "cnt");
                    for (Cnt_Model = 0; Cnt_Model < j; Cnt_Model++)
                    {
                        Model_Key = sSerial + "_model" + (Cnt_Model + 1).ToString();
                        sModel = m_ini.ReadStrValue(Model_Key, "name");
                        sTexts = m_ini.ReadStrValue(Model_Key, "ShowName");
                        sss.HXModName = sModel;
                        sss.HXShowModName = sTexts;
                        sss.HXModNo = (short)m_ini.ReadIntValue(Model_Key, "HXModNo");
                        sss.PLCName = m_ini.ReadStrValue(Model_Key, "PLCName");
                        string nodeName = sTexts;
                        // The node key is the model section name and the node text is its
                        // ShowName.
                        treeNodeChild = treeNode.Nodes.Add(Model_Key, nodeName);
                        treeNodeChild.Tag = sss;
                    }
                    treeNode.ExpandAll();
                }
                treeNode_All.ExpandAll();
            }
        }

        /// <returns>query select的值：true 匹配成功;false 匹配失败</returns>
        public static bool SelectPLCVerInfo(PLC mPLC)
        {

            SelectPLCModel();       // 不连接PLC时，也需要初始化树
            TreeNode parentNode;

            // Fills mPLC.VerInfo.FWInfo. The first model in tree order whose non-empty PLCName
            // occurs anywhere in CurFWVerMes wins, so catalogue order decides ties; for example,
            // PLCName "AB" matches firmware text "xAB12".
            if (mPLC.Comms.GetPLCVerInfo(out mPLC.VerInfo.FWInfo) == ErrCodeEnum.OK)
            {
                for (int j = 0; j < treeNode_All.Nodes.Count; j++)
                {
                    parentNode = treeNode_All.Nodes[j];

                    for (int i = 0; i < parentNode.Nodes.Count; i++)
                    {
                        string PLCName = ((PLCSelStruct)parentNode.Nodes[i].Tag).PLCName;

                        if (PLCName != null && mPLC.VerInfo.FWInfo.CurFWVerMes.Contains(PLCName) && PLCName != "")
                        {
                            // Runs before SelInfo is overwritten, because it compares the old
                            // selection with the new one.
                            UpdataPLSF(mPLC.VerInfo.SelInfo, (PLCSelStruct)parentNode.Nodes[i].Tag);
                            mPLC.VerInfo.SelInfo = (PLCSelStruct)parentNode.Nodes[i].Tag;
                            MainForm.GetInstance().ShowSBarSerialInfo();
                            if (PLCProject.ActivePLC != null)
                                PLCProject.ActivePLC.DllIniFile();
                            return true;
                        }
                    }
                }
            }

            // 默认PLC机型为CONT5000的V1版本，因为此PLC目前是最多的
            // 注意 本程序所有PLC机型 有可能没有如下名称的控制器
            TreeNode defaultNode = null;
            // Fallback search. Within each series, nodes are tested in order against all three
            // constants, so the first node matching any of them wins, not a fixed preference among
            // the constants. If none match, the first model of the first series is used, which
            // requires the catalogue to have at least one series with one model.
            for (int j = 0; j < treeNode_All.Nodes.Count && defaultNode == null; j++)
            {
                parentNode = treeNode_All.Nodes[j];
                for (int i = 0; i < parentNode.Nodes.Count; i++)
                {
                    if (((PLCSelStruct)parentNode.Nodes[i].Tag).HXModName == DirAndFile.CONT5000V1)
                    {
                        defaultNode = parentNode.Nodes[i];
                        break;
                    }
                    else if (((PLCSelStruct)parentNode.Nodes[i].Tag).HXModName == DirAndFile.ZN02V1)
                    {
                        defaultNode = parentNode.Nodes[i];
                        break;
                    }
                    else if (((PLCSelStruct)parentNode.Nodes[i].Tag).HXModName == DirAndFile.CDP310)
                    {
                        defaultNode = parentNode.Nodes[i];
                        break;
                    }
                }
            }
            // 如果什么都没有，只好取第一个系列和控制器
            if (defaultNode == null)
                defaultNode = treeNode_All.Nodes[0].Nodes[0];
            // This path sets a selection but does not call UpdataPLSF, and it returns false.
            mPLC.VerInfo.SelInfo = (PLCSelStruct)defaultNode.Tag;
            MainForm.GetInstance().ShowSBarSerialInfo();
            if (PLCProject.ActivePLC != null)
              PLCProject.ActivePLC.DllIniFile();
            return false;
        }

        private void OKbutton_Click(object sender, System.EventArgs e)
        {
            // Set before any check. If nothing or a non-leaf node is selected, the handler returns
            // with this still true, so FormClosing cancels the automatic close and the dialog
            // stays open.
            PreventClose = true;

            if (serialModelTreeView.SelectedNode == null)
                return;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Only leaf nodes are accepted; the root and series nodes with models have children.
            if (serialModelTreeView.SelectedNode.Nodes.Count == 0)
            {
                PLCSelStruct pss = (PLCSelStruct)serialModelTreeView.SelectedNode.Tag;
                UpdataPLSF(s_PLCPrj.VerInfo.SelInfo, pss);
                s_PLCPrj.VerInfo.SelInfo = (PLCSelStruct)serialModelTreeView.SelectedNode.Tag;
                // Marks the project as changed for the serial information.
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.SerialInfo, true);
                MainForm.GetInstance().ShowSBarSerialInfo();
                // Cleared just before Close so that FormClosing lets it through.
                PreventClose = false;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Runs for OK, Cancel and the window's close box. Cleanup happens only when the close is
        /// not cancelled.
        /// </summary>
        private void SerialSelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = PreventClose;
            if (!e.Cancel)
            {
                m_Thread.Stop();
                // Dropping the reference makes the next GetInstance build a new form.
                _SerialSelForm = null;
                PLCProject.ResumeMoni();
                Cursor.Current = System.Windows.Forms.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Clearing PreventClose matters after an OK click that did not accept a model; otherwise
        /// the Cancel close would still be blocked.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            m_Thread.Stop();
            PreventClose = false;
        }

        private void SerialSelForm_Shown(object sender, System.EventArgs e)
        {
            // Detaches the shared root before adding it again, since a TreeNode that still belongs
            // to a tree cannot be added to another.
            if (treeNode_All != null)
                serialModelTreeView.Nodes.Remove(treeNode_All);
            SelectPLCModel();
            serialModelTreeView.Nodes.Add(treeNode_All);
            // Started only after the root is attached, as the worker indexes Nodes[0].
            m_Thread.Start();
        }

        /// <summary>
        /// Worker callback that refreshes only label4. It shows the not-connected text unless
        /// version info is read; otherwise it shows the firmware text, plus the display name of the
        /// first model whose PLCName occurs in it. It passes a null node, so the selection is never
        /// changed.
        /// </summary>
        private void GetPLSerialInfoFromPLC()
        {
            TreeNode treeNode;
            string idInformation = langStrings.NoConnectPLCNow;
            // Writes s_PLCPrj.VerInfo.FWInfo from the worker.
            if (s_PLCPrj.Comms.GetPLCVerInfo(out s_PLCPrj.VerInfo.FWInfo) == ErrCodeEnum.OK)
            {
                idInformation = langStrings.PLCModelNow + s_PLCPrj.VerInfo.FWInfo.CurFWVerMes;
                for (int j = 0; j < serialModelTreeView.Nodes[0].Nodes.Count; j++)
                {
                    treeNode = serialModelTreeView.Nodes[0].Nodes[j];
                    for (int i = 0; i < treeNode.Nodes.Count; i++)
                    {
                        string PLCName = ((PLCSelStruct)treeNode.Nodes[i].Tag).PLCName;

                        if (idInformation != null && s_PLCPrj.VerInfo.FWInfo.CurFWVerMes.Contains(PLCName)
                            && PLCName != "")
                        {
                            idInformation = langStrings.PLCModelNow + s_PLCPrj.VerInfo.FWInfo.CurFWVerMes +
                                            Environment.NewLine + langStrings.CorrModel  +
                                            ((PLCSelStruct)treeNode.Nodes[i].Tag).HXShowModName;
                            ReSetTreeView(idInformation, null);
                            return;
                        }
                    }
                }
            }
            ReSetTreeView(idInformation, null);
        }

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-invokes itself through Invoke
        /// with the same arguments. With a non-null node it also selects that node and shows its
        /// info. Any exception, such as one from Invoke after the form's handle is gone, is only
        /// written to debug output.
        /// </summary>
        private void ReSetTreeView(string str, TreeNode node)
        {
            try
            {
                if (this.InvokeRequired == false)
                {
                    label4.Text = str;
                    if (node != null)
                    {
                        serialModelTreeView.Focus();
                        serialModelTreeView.SelectedNode = node;
                        ShowPLCinfo((PLCSelStruct)node.Tag);
                    }
                }
                else
                {
                    SetConnectStatusHandler obj = new SetConnectStatusHandler(ReSetTreeView);
                    this.Invoke(obj, new object[] { str, node });
                }
            }
            catch (Exception)
            {
                System.Diagnostics.Debug.Print("ReSetTreeView_ERR");
            }
        }
        /// <summary>
        /// Matches ReSetTreeView's signature so that it can be passed to Invoke.
        /// </summary>
        private delegate void SetConnectStatusHandler(string str, TreeNode node);

        private void serialModelTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selects on any mouse button. Only model nodes carry a Tag, so clicking the root or a
            // series leaves label3 unchanged.
            serialModelTreeView.SelectedNode = e.Node;
            if (e.Node.Tag != null)
                ShowPLCinfo((PLCSelStruct)e.Node.Tag);
        }

        private void ShowPLCinfo(PLCSelStruct pss)
        {
            // The path is RuntimeFolder, then the series name, a backslash, and the model name
            // plus ".ini"; for series S and model M it is RuntimeFolder + "S\M.ini".
            string iniFolder = AppHelper.RuntimeFolder + pss.HXSrlName + @"\" + pss.HXModName + @".ini";
            if (File.Exists(iniFolder))
            {
                // Reads the Rmark entry in the current language; label3 is cleared when the file
                // is missing.
                IniClass m_modelini = new IniClass(iniFolder, Encoding.GetEncoding("gb2312"));
                label3.Text = langStrings.ModelInfo + pss.HXShowModName + @"：" +
                              m_modelini.ReadLangStrValue(MultiLanguage.Nation, @"Rmark");
            }
            else
                label3.Text = "";
        }

        /// <summary>
        /// For the running product build, one group of series names is chosen. The flag is the XOR
        /// of old and new membership, true only when the selection crosses into or out of the
        /// group. Under CDPLC, going from 35S to 35S2 gives false and changes nothing, while going
        /// from 35S to a series outside the group gives true.
        /// </summary>
        public static void UpdataPLSF(PLCSelStruct oldPLCSel, PLCSelStruct PLCSel)
        {
            bool oldIsHXSrl18WAOr380K;
            bool plcIsHXSrl18WAOr380K;

            if (AppHelper.PlcVersion() == PLCVersionEnum.CZWorks)
            {
                oldIsHXSrl18WAOr380K = (oldPLCSel.HXSrlName == "18WA") || (oldPLCSel.HXSrlName == "380K") || oldPLCSel.HXSrlName == "18WG";
                plcIsHXSrl18WAOr380K = (PLCSel.HXSrlName == "18WA") || (PLCSel.HXSrlName == "380K") || PLCSel.HXSrlName == "18WG";
                NeedUpdatePLSF = oldIsHXSrl18WAOr380K ^ plcIsHXSrl18WAOr380K;
            }
            else if (AppHelper.PlcVersion() == PLCVersionEnum.CDPLC || AppHelper.PlcVersion() == PLCVersionEnum.VAPE)
            {
                oldIsHXSrl18WAOr380K = (oldPLCSel.HXSrlName == "35S") || (oldPLCSel.HXSrlName == "35S2");
                plcIsHXSrl18WAOr380K = (PLCSel.HXSrlName == "35S") || (PLCSel.HXSrlName == "35S2");
                NeedUpdatePLSF = oldIsHXSrl18WAOr380K ^ plcIsHXSrl18WAOr380K;
            }
            else if (AppHelper.PlcVersion() == PLCVersionEnum.ZNPLC)
            {
                oldIsHXSrl18WAOr380K = (oldPLCSel.HXSrlName == "35S") || (oldPLCSel.HXSrlName == "35S2");
                plcIsHXSrl18WAOr380K = (PLCSel.HXSrlName == "35S") || (PLCSel.HXSrlName == "35S2");
                NeedUpdatePLSF = oldIsHXSrl18WAOr380K ^ plcIsHXSrl18WAOr380K;
            }
            else
            {
                oldIsHXSrl18WAOr380K = (oldPLCSel.HXSrlName == "1S") || (oldPLCSel.HXSrlName == "2SD2");
                plcIsHXSrl18WAOr380K = (PLCSel.HXSrlName == "1S") || (PLCSel.HXSrlName == "2SD2");
                NeedUpdatePLSF = oldIsHXSrl18WAOr380K ^ plcIsHXSrl18WAOr380K;
            }

            if (NeedUpdatePLSF == false)
                return;

            NeedUpdatePLSF = false;
			// Does nothing without a project and its ladder form.
			if (s_PLCPrj == null || s_PLCPrj.thisLadFrm == null)
                return;
            // If the ladder view is visible, the ladder nodes are edited; otherwise the
            // instruction list text is edited.
            if (s_PLCPrj.thisLadFrm.CurDGVisible)
            {
                OperandCodeType CodeType;
                char[] Operand = new char[30 * 1];
                for (int i = 0; i < s_PLCPrj.XCLad.RowCount; i++)
                {
                    // Column 11 of each ladder row holds the instruction checked here; for XFER
                    // and XFERP, operand codes 1 and 2 are swapped.
                    if (s_PLCPrj.XCLad.LadNodes[i, 11].Operator == "XFER" || s_PLCPrj.XCLad.LadNodes[i, 11].Operator == "XFERP")
                    {

                        CodeType = s_PLCPrj.XCLad.LadNodes[i, 11].OperandCode[1];
                        s_PLCPrj.XCLad.LadNodes[i, 11].OperandCode[1] = s_PLCPrj.XCLad.LadNodes[i, 11].OperandCode[2];
                        s_PLCPrj.XCLad.LadNodes[i, 11].OperandCode[2] = CodeType;

                        // Operand characters are stored in slots of 33, slot k starting at k*33.
                        // The 30 characters of slot 1 (33..62) and slot 2 (66..95) are swapped
                        // through the temporary buffer, leaving each slot's last three characters
                        // in place.
                        Array.Copy(s_PLCPrj.XCLad.LadNodes[i, 11].Operand, 1 * 33, Operand, 0, 1 * 30);
                        Array.Copy(s_PLCPrj.XCLad.LadNodes[i, 11].Operand, 2 * 33, s_PLCPrj.XCLad.LadNodes[i, 11].Operand, 33, 1 * 30);
                        Array.Copy(Operand, 0, s_PLCPrj.XCLad.LadNodes[i, 11].Operand, 2 * 33, 1 * 30);
                    }
                }
            }
            else
            {
                string oldInst = "";
                string inst = "";
                string mText = s_PLCPrj.XCList.txtInstList.Text;
                bool changed = false;
                for (int i = 0; i < s_PLCPrj.XCList.txtInstList.Lines.Length; i++)
                {

                    oldInst = s_PLCPrj.XCList.txtInstList.Lines[i];
                    // List lines are tab-separated, and only four-field lines are considered;
                    // "XFER\ta\tb\tc" becomes "XFER\ta\tc\tb".
                    string[] sStep = oldInst.Split(new char[1] { '\t' });
                    if (sStep.Length == 4)
                    {
                        if (sStep[0] == "XFER" || sStep[0] == "XFERP")
                        {
                            inst = sStep[0] + "\t" + sStep[1] + "\t" + sStep[3] + "\t" + sStep[2];
                            // Edits accumulate in mText, while the loop keeps reading the original
                            // Lines. Replace rewrites every occurrence of the old line's text, and
                            // the result is written back once at the end.
                            mText = mText.Replace(oldInst, inst);
                            changed = true;
                        }
                    }
                }
                if (changed)
                    s_PLCPrj.XCList.txtInstList.Text = mText;
            }
        }
    }
}
