/*
 * Displays the expansion modules attached to a PLC in a single shared tool window, where a tree
 * lists one node per occupied slot and selecting a node shows one of four stacked group boxes
 * filled from that module's configuration bytes. On load the group boxes are hidden and moved onto
 * gpbSI's position, and the grid is built from the shared WeihtModulClass list. The slot names are
 * then built into _modelInfoStr, and ReadDataFromPLC reads a block of function-code registers and
 * then each module's bytes into _modelInPlc. Tree node index, _modelInPlc index and slot number
 * minus one stay aligned, which GetRegNum relies on when it sums address ranges over the slots up
 * to the selected one. _modelInfoStr must be filled before ReadDataFromPLC runs, and the grid rows
 * must exist before UpDateMessForm writes into them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Logging;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
	public class PLCModuleInfoForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Loaded once and then shared by every instance of the form for the life of the process;
        /// row i of dgwModulInfo and the i-th value decoded by UpDateMessForm both follow this
        /// list's order.
        /// </summary>
        public static System.Collections.Generic.List<WeihtModulClass> _WeihtModulClass;

        /// <summary>
        /// Connection whose Comms object performs every register and module read; assigned from the
        /// constructor argument after InitializeComponent.
        /// </summary>
        private ELSAREL.LorsaTix.PLCforms.PLC _plc;

        /// <summary>
        /// The cached instance handed out by GetInstance; it is replaced only when it is null or
        /// disposed.
        /// </summary>
        static private PLCModuleInfoForm _PLCModuleInfoForm = null;

        /// <summary>
        /// Function codes read from the register block at 0x40C8; entry i belongs to slot i+1, and
        /// the first zero entry ends the slot scan.
        /// </summary>
        private short[] _regFuncCode;

        /// <summary>
        /// Per-slot module data indexed from zero; ReadDataFromPLC fills one entry per function
        /// code it reads, up to the first empty slot.
        /// </summary>
        private ELSAREL.LorsaTix.PLCforms.PLCExpModStruct[] _modelInPlc;

        /// <summary>
        /// Display names indexed by module type byte minus one; InitModuleInfo fills indices 0 to
        /// 16, so types 1 to 17 have names and the remaining entries stay null.
        /// </summary>
        private string[] _modelInfoStr;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblIoADDR;
        private System.Windows.Forms.Label lblODADDR;
        private System.Windows.Forms.Label lblType1;
        private System.Windows.Forms.Label lblIoADDR1;
        private System.Windows.Forms.Label lblODADDR1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gpbSI;
        private System.Windows.Forms.GroupBox gpbAI;
        /// <summary>
        /// A SplitContainer, not a GroupBox, and nested inside gpbAI, so the hide and reposition
        /// loops over the form's own controls leave it alone.
        /// </summary>
        private System.Windows.Forms.SplitContainer gpbTemp;
        private System.Windows.Forms.NumericUpDown nudChn1Type;
        private System.Windows.Forms.NumericUpDown nudChn2Type;
        private System.Windows.Forms.NumericUpDown nudChn3Type;
        private System.Windows.Forms.NumericUpDown nudChn4Type;
        private System.Windows.Forms.Label lblChn1_SensorType;
        private System.Windows.Forms.Label lblChn2_SensorType;
        private System.Windows.Forms.Label lblChn3_SensorType;
        private System.Windows.Forms.Label lblChn4_SensorType;
        private System.Windows.Forms.Label lblChn2_ppo;
        private System.Windows.Forms.Label lblChn3_ppo;
        private System.Windows.Forms.Label lblChn4_ppo;
        private System.Windows.Forms.Label lblChn1_ppo;
        private System.Windows.Forms.GroupBox grpModuleInfo;
        private System.Windows.Forms.DataGridView dgwModulInfo;
        /// <summary>
        /// Grid columns in AddRange order: ld is column 0 (number), rl column 1 (decoded value),
        /// dodesi column 2 (data type text) and pp column 3 (description), matching the indices
        /// used in InitWeihtUISec and UpDateMessForm.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ld;
        private System.Windows.Forms.DataGridViewTextBoxColumn rl;
        private System.Windows.Forms.DataGridViewTextBoxColumn dodesi;
        private System.Windows.Forms.DataGridViewTextBoxColumn pp;
        private System.Windows.Forms.GroupBox gpbStepperInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblImulArrivedScope;
        private System.Windows.Forms.Label lblYiwv;
        private System.Windows.Forms.Label lblAccTime;
        private System.Windows.Forms.NumericUpDown nudImulArrivedScope;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudYiwv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudAccTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudInitSpeed;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudInitSpeed2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudInitSpeed3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudInitSpeed4;
        private System.Windows.Forms.Label lbResetSpeed;
        private System.Windows.Forms.NumericUpDown nudResetSpeed;
        private System.Windows.Forms.Label label8;

       #region ShowDialog

        /// <summary>
        /// Returns the cached form and builds a new one only when none exists or the previous one
        /// is disposed; mPLC is used only in that case, so a live instance keeps the PLC it was
        /// created with.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public static PLCModuleInfoForm GetInstance(ELSAREL.LorsaTix.PLCforms.PLC mPLC)  
		{
            if ((_PLCModuleInfoForm == null) || (_PLCModuleInfoForm.IsDisposed))
			{
				_PLCModuleInfoForm = new PLCModuleInfoForm(mPLC);
			}
			return _PLCModuleInfoForm;
		}
		#endregion

        #region PLCModuleInfoForm(ELSAREL.LorsaTix.PLCforms.PLC mPLC)
        /// <summary>
        /// Private so that GetInstance is the only way to create the form. Both 20-entry arrays
        /// exist before InitializeComponent runs, and no PLC read happens here; reading waits for
        /// the Load event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private PLCModuleInfoForm(ELSAREL.LorsaTix.PLCforms.PLC mPLC)
		{
			_plc = null;
			_modelInPlc = new ELSAREL.LorsaTix.PLCforms.PLCExpModStruct[20];
			_modelInfoStr = new string[20];
			components = null;

			InitializeComponent();
			this._plc = mPLC;
		}
        #endregion

        #region IoTLinkForm_Load(object sender, System.EventArgs e)
        /// <summary>
        /// The order matters: boxes are hidden and stacked first so that only the one chosen later
        /// appears, the grid rows are created before a type 9 module can write values into them,
        /// and the PLC read comes last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void IoTLinkForm_Load(object sender, System.EventArgs e)
		{
            InitVisiableFalse();
            InitGroupBoxLocation();
            InitWeihtUISec();
            
			#region InitModuleInfo()

			InitModuleInfo();
            
            #endregion 

		}
        #endregion

        #region public void InitModuleInfo()
        /// <summary>
        /// Builds the 17 module names as a prefix plus a per-type suffix, where the prefix depends
        /// on AppHelper.PlcVersion() and versions not listed keep the default. It then reads the
        /// slots and shows the first one, or clears the labels when the tree is empty. The bool
        /// from ReadDataFromPLC is not checked, so the node count alone decides what is shown, and
        /// slots added before a failed read are still displayed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InitModuleInfo()
		{
            string Mtype = ActivationGuard.GetProtectedString(51866);
            if (AppHelper.PlcVersion() == PLCVersionEnum.ZNPLC)
            {
                Mtype = ActivationGuard.GetProtectedString(51986);
            }
            else if (AppHelper.PlcVersion() == PLCVersionEnum.JLPLC)
            {
                Mtype = ActivationGuard.GetProtectedString(51962);
            }
            else if (AppHelper.PlcVersion() == PLCVersionEnum.CDPLC || AppHelper.PlcVersion() == PLCVersionEnum.VAPE)
            {
                Mtype = ActivationGuard.GetProtectedString(20036); 
            }
            else if (AppHelper.PlcVersion() == PLCVersionEnum.CZWorks)
            {
                Mtype = ActivationGuard.GetProtectedString(10820);
            }
            // Index k holds the name for module type byte k+1; for example, a module reporting
            // type 3 is named from _modelInfoStr[2].
            _modelInfoStr[0] = Mtype + ActivationGuard.GetProtectedString(56226); 
            _modelInfoStr[1] = Mtype + ActivationGuard.GetProtectedString(56248); 
            _modelInfoStr[2] = Mtype + ActivationGuard.GetProtectedString(56270); 
            _modelInfoStr[3] = Mtype + ActivationGuard.GetProtectedString(56292); 
            _modelInfoStr[4] = Mtype + ActivationGuard.GetProtectedString(56318); 
            _modelInfoStr[5] = Mtype + ActivationGuard.GetProtectedString(56336);
            _modelInfoStr[6] = Mtype + ActivationGuard.GetProtectedString(56354);
            _modelInfoStr[7] = Mtype + ActivationGuard.GetProtectedString(56372); 
            _modelInfoStr[8] = Mtype + ActivationGuard.GetProtectedString(56390);
            _modelInfoStr[9] = Mtype + ActivationGuard.GetProtectedString(56406); 
            _modelInfoStr[10] = Mtype + ActivationGuard.GetProtectedString(56432);
            _modelInfoStr[11] = Mtype + ActivationGuard.GetProtectedString(56458);
            _modelInfoStr[12] = Mtype + ActivationGuard.GetProtectedString(56480);
            _modelInfoStr[13] = Mtype + ActivationGuard.GetProtectedString(56502);
            _modelInfoStr[14] = Mtype + ActivationGuard.GetProtectedString(56524);
            _modelInfoStr[15] = Mtype + ActivationGuard.GetProtectedString(56542);
            _modelInfoStr[16] = Mtype + ActivationGuard.GetProtectedString(56560); 
            // Must come after the names are filled, because ReadDataFromPLC labels the nodes from
            // _modelInfoStr.
            ReadDataFromPLC();
            // SelectedNode is set before ShowPanelByStructData because that method takes the
            // address ranges from SelectedNode.Index; node 0 corresponds to _modelInPlc[0].
            if (treeView1.Nodes.Count > 0)
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
                ShowPanelByStructData(_modelInPlc[0]);
            }
            else
            {
                InitModuleValueToZero();
            }
		}
        #endregion

        #region bool ReadDataFromPLC()
        /// <summary>
        /// Reads 10 function-code registers from 0x40C8, then for each nonzero code asks the module
        /// in slot i+1 for its configuration bytes, copies them into _modelInPlc[i], names the
        /// module and adds a tree node. Returns false when the code read fails, when any module
        /// read fails, or when a module's first byte is 0; nodes added before that point stay in
        /// the tree. Otherwise it returns true, even when the first code is 0 and the tree ends up
        /// empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ReadDataFromPLC()
		{
            ELSAREL.LorsaTix.Common.ErrCodeEnum errCode; 
			// A single scratch buffer receives each module's bytes before they are copied into
			// that slot's own entry.
			ELSAREL.LorsaTix.PLCforms.PLCExpModStruct modelInfoStr= new ELSAREL.LorsaTix.PLCforms.PLCExpModStruct();
			errCode = _plc.Comms.ReadPLCReg(0x40C8, 10, out _regFuncCode);
            if (errCode == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
            {
                // The tree is cleared only after the code read succeeds, so a failed read leaves
                // the previous nodes in place.
                treeView1.Nodes.Clear();

                for (int i = 0; i < _regFuncCode.Length; i++)
                {
                    // Each slot is reset before it is read, so data from an earlier read does not
                    // survive in a slot that is now empty or fails.
                    _modelInPlc[i].InitStruct();
                     
                    if (_regFuncCode[i] != 0)
                    {
                        // Slot numbers on the bus are one-based, so index 0 is read as slot 1.
                        errCode = _plc.Comms.ReadModule((byte)(i + 1), _regFuncCode[i], out modelInfoStr.ConfModMessB);
                        if (errCode != ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
                        {
                            _modelInPlc[i].InitStruct();
                            return false;
                        }

                        // A first byte of 0 means no valid module and aborts the whole read.
                        if (modelInfoStr.ConfModMessB[0] == 0)
                        {
                            _modelInPlc[i].InitStruct();
                            return false;
                        }
                        modelInfoStr.ConfModMessB.CopyTo(_modelInPlc[i].ConfModMessB, 0);
                        // Byte 1 is the module type and the name index is the type minus one; for
                        // example, type 9 uses _modelInfoStr[8].
                        _modelInPlc[i].SetInfoStr(_modelInfoStr[(modelInfoStr.ConfModMessB[1] - 1)]);
                        if (errCode == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
                        {
                            // The node is added with a zero-based key and placeholder text, and
                            // its text is then replaced with the one-based slot label. Nodes[i] is
                            // the node just added because nodes are appended without gaps from
                            // index 0.
                            treeView1.Nodes.Add("slot" + i, "Slot" + i + ":" + ELSAREL.LorsaTix.Common.MultiLanguage.LangPLCModuleInfoForm.NoModule);
                            treeView1.Nodes[i].Text = "Slot" + (i + 1) + ":" + _modelInfoStr[(modelInfoStr.ConfModMessB[1] - 1)];
                            // This Tag is what the click handler later passes to
                            // ShowPanelByStructData.
                            treeView1.Nodes[i].Tag = _modelInPlc[i];
                            
                        }
                    }
                    else
                    {
                        // Slots are expected to be filled contiguously: the first zero code stops
                        // the scan, and later slots are neither read nor reset.
                        _modelInPlc[i].InitStruct();
                        break;
                    }
                }
            }
            else
            {
                return false;
            }
			return true;
		}
        #endregion

        #region string GetRegNum(int curIndex, byte reg)
        /// <summary>
        /// Returns the input (reg 0) or output (reg 1) range text for slot curIndex by walking
        /// _modelInPlc from slot 0 and giving each module an address block by type, with both
        /// counters starting at 100. Example: for types 1, 3 and 2 in slots 0 to 2, the inputs are
        /// 100-103, then 110-127, then 130-137. So curIndex 2 with reg 0 gives a prefix, 130, a
        /// separator and 137.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetRegNum(int curIndex, byte reg)
		{
			string[] strOut = new string[2];

            #region 11 modules   
			// The input and output counters advance independently, so an input-only module moves
			// only inStart.
			int inStart = 100;
			int outStart = 100;
			int iLast = 100;
			int oLast = 100;
			for (int i = 0; i <= curIndex; i++)
			{
				// A type with no case here, such as 4, 9 or 12, changes neither the strings nor
				// the counters, so it takes no addresses and the result keeps the text set by an
				// earlier slot.
				switch(_modelInPlc[i].ConfModMessB[1])
				{
                        // Type 0 blanks both strings but does not advance either counter.
                        case (0):
					{
						strOut[0] = ""; 
						strOut[1] = ""; 
						break;
					}
                    // Type 1 uses 4 addresses (start to start+3) on each side but reserves a block
                    // of 10.
                    case (1):
                        {
                            iLast = inStart + 3;
                            oLast = outStart + 3;
                            strOut[0] = ActivationGuard.GetProtectedString(15106) + inStart.ToString() + ActivationGuard.GetProtectedString(56592) + iLast.ToString();
                            strOut[1] = ActivationGuard.GetProtectedString(19936) + outStart.ToString() + ActivationGuard.GetProtectedString(56600) + oLast.ToString();
                            inStart = inStart + 10;
                            outStart = outStart + 10;
                            break;
                        }

                    // Type 2 uses 8 addresses on each side in a block of 10.
                    case (2):
                        {
                            iLast = inStart + 7;
                            oLast = outStart + 7;
                            strOut[0] = ActivationGuard.GetProtectedString(15106) + inStart.ToString() + ActivationGuard.GetProtectedString(56592) + iLast.ToString();
                            strOut[1] = ActivationGuard.GetProtectedString(19936) + outStart.ToString() + ActivationGuard.GetProtectedString(56600) + oLast.ToString();
                            inStart = inStart + 10;
                            outStart = outStart + 10;
						break;
					}
                    // Type 3 uses 18 addresses on each side in a block of 20.
                    case (3):
						{
                            iLast = inStart + 17;
                            oLast = outStart + 17;
                            strOut[0] = ActivationGuard.GetProtectedString(15106) + inStart.ToString() + ActivationGuard.GetProtectedString(56592) + iLast.ToString();
                            strOut[1] = ActivationGuard.GetProtectedString(19936) + outStart.ToString() + ActivationGuard.GetProtectedString(56600) + oLast.ToString();
                            inStart = inStart + 20;
                            outStart = outStart + 20;
						break;
					}
                    // Input only, with 8 addresses in a block of 10; strOut[1] keeps whatever an
                    // earlier slot left in it, or stays null.
                    case (5):
                        {
                            iLast = inStart + 7;
                            strOut[0] = ActivationGuard.GetProtectedString(15106) + inStart.ToString() + ActivationGuard.GetProtectedString(56592) + iLast.ToString();
                            inStart = inStart + 10;
                            break;
                        }
                    // Input only, with 18 addresses in a block of 20; strOut[1] is not touched.
                    case (6):
                        {
							iLast = inStart + 17;
                            strOut[0] = ActivationGuard.GetProtectedString(15106) + inStart.ToString() + ActivationGuard.GetProtectedString(56592) + iLast.ToString();
							inStart = inStart + 20;
						break;
					}
                    // Output only, with 8 addresses in a block of 10; strOut[0] keeps its earlier
                    // value.
                    case (7):
						{
							oLast = outStart + 7;
                            strOut[1] = ActivationGuard.GetProtectedString(19936) + outStart.ToString() + ActivationGuard.GetProtectedString(56600) + oLast.ToString();
							outStart = outStart + 10;
						break;
					}
                    // Output only, with 18 addresses in a block of 20.
                    case (8):
						{
							oLast = outStart + 17;
                            strOut[1] = ActivationGuard.GetProtectedString(19936) + outStart.ToString() + ActivationGuard.GetProtectedString(56600) + oLast.ToString();
							outStart = outStart + 20;
						break;
					}
				}
			}
            #endregion 
			// reg must be 0 or 1, because any other value falls outside the two-element array and
			// throws IndexOutOfRangeException.
			return strOut[reg];
		}
        #endregion

        #region void InitGroupBoxLocation()
        /// <summary>
        /// Moves every group box that is a direct child of the form to gpbSI's top-left corner, so
        /// all panels share one spot and ShowGroupBox decides which one is seen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitGroupBoxLocation()
		{
			foreach (Control ct in Controls)
			{
				if (ct is GroupBox)
				{
					GroupBox gp = (ct as GroupBox);
					gp.Left = gpbSI.Left;
					gp.Top = gpbSI.Top;
				}
			}
        }
        #endregion

        #region void ShowGroupBox(GroupBox gp)
        /// <summary>
        /// Visibility alone is not enough while several boxes overlap; BringToFront puts this box
        /// at the top of the z-order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowGroupBox(GroupBox gp)
		{
			gp.Visible = true;
			gp.BringToFront();
        }
        #endregion 

        #region void InitVisiableFalse()
        /// <summary>
        /// Hides only the form's direct-child group boxes, together with everything nested inside
        /// them; the tree view and the button stay visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitVisiableFalse()
		{
			foreach (Control ct in Controls)
			{
				if (ct is GroupBox)
				{
					ct.Visible = false;
				}
			}
        }
        #endregion

        #region public void InitModuleInfoPanel()
        /// <summary>
        /// Fills the tree a different way: it creates seven placeholder nodes, then for each slot
        /// reads one status register at 0x40FA + 8*i and, if a module exists, 20 registers at
        /// 0x4140 + 20*i. Each node is labelled with GetInfoStr. For slot 3 (i = 2) that means
        /// status register 0x410A and data from 0x4168. It fills ModStaS and ModMessB, while
        /// ShowPanelByStructData dispatches on ConfModMessB.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InitModuleInfoPanel()
		{
			ELSAREL.LorsaTix.PLCforms.PLCExpModStruct modelInfoStr;
			modelInfoStr = new ELSAREL.LorsaTix.PLCforms.PLCExpModStruct();
			treeView1.Nodes.Clear();
			for (int i = 1; i <= 7; i++)
			{
				treeView1.Nodes.Add("slot" + i, "Slot" + i + ":" + ELSAREL.LorsaTix.Common.MultiLanguage.LangPLCModuleInfoForm.NoModule); 
			}
			treeView1.SelectedNode = treeView1.Nodes[0];
			ELSAREL.LorsaTix.Common.ErrCodeEnum errCode;
			for (int i = 0; i < treeView1.Nodes.Count; i++)
			{
				
				errCode = _plc.Comms.ReadPLCReg(0x40FA + (i * ((int)8)), 1, out modelInfoStr.ModStaS);
                if (errCode == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
				{
					if (modelInfoStr.IsExist)
					{
						errCode = _plc.Comms.ReadPLCReg(0x4140 + (i * ((int)20)), (ushort)20, out modelInfoStr.ModMessB);
                        if (errCode == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
						{
							treeView1.Nodes[i].Text = "Slot" + (i + 1) + ":" +  modelInfoStr.GetInfoStr();
							treeView1.Nodes[i].Tag  = modelInfoStr;
						}
					}
					else 
					{
						// The first slot that reports no module ends the scan, and the placeholder
						// nodes after it keep their no-module text and a null Tag.
						treeView1.Nodes[i].Text = "Slot" + (i + 1) + ":" + ELSAREL.LorsaTix.Common.MultiLanguage.LangPLCModuleInfoForm.NoModule;  
						treeView1.Nodes[i].Tag = null;
						break;
					}
				}
				else
				{
					// A failed status read returns at once, which skips the label reset and the
					// final selection.
					return;
				}
			}
			// The labels are cleared before the first slot is shown, so a first node with a null
			// Tag leaves the panel empty.
			InitModuleValueToZero();
			treeView1.SelectedNode = treeView1.Nodes[0];
			if (treeView1.SelectedNode.Tag != null ) ShowPanelByStructData((ELSAREL.LorsaTix.PLCforms.PLCExpModStruct)treeView1.SelectedNode.Tag);
		}
        #endregion

        #region void ShowPanelByStructData(ELSAREL.LorsaTix.PLCforms.PLCExpModStruct modelInStruct)
        /// <summary>
        /// Hides all panels and makes the six address labels visible again, because input-only and
        /// output-only types hide some of them. It then picks one panel by the type byte
        /// ConfModMessB[1]: pairs 1/12, 2/13, 3/14, 7/15 and 8/16 share code, 4/11 share the analog
        /// panel, 0x11 uses the stepper panel and 9 the grid. Any other type leaves every panel
        /// hidden. SelectedNode must already be the node being shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowPanelByStructData(ELSAREL.LorsaTix.PLCforms.PLCExpModStruct modelInStruct)
		{
			#region 11 modules 
            InitVisiableFalse();
            lblType.Visible = true;
            lblIoADDR.Visible = true;
            lblODADDR.Visible = true;
            lblType1.Visible = true; 
            lblIoADDR1.Visible = true; 
            lblODADDR1.Visible = true;
			byte moduleType = modelInStruct.ConfModMessB[1];
			switch(moduleType)
			{
				case((byte)1) :
                case (byte)12: 
					{
						ShowGroupBox(gpbSI);
						gpbSI.Text =(string) _modelInfoStr[moduleType -1];
						lblType1.Text = modelInStruct.ConfModMessB[2].ToString();
                        // Convert.ToString(b, 2) gives the byte's binary digits without leading
                        // zeros (5 gives "101"); this text is passed to FormatBinString with a
                        // width of 4 here and 8 for the wider types.
                        lblIoADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[3], 2), 4);
						// The address range text for the selected slot is appended after a
						// separator.
						lblIoADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 0); 
                        lblODADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[4], 2), 4);
                        lblODADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 1) ;
						break;
					}
				case((byte)2):
                case (13):
					{
						ShowGroupBox(gpbSI);
						gpbSI.Text =(string) _modelInfoStr[moduleType -1];
						lblType1.Text = modelInStruct.ConfModMessB[2].ToString();
                        lblIoADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[3], 2), 8);
						lblIoADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 0);
                        lblODADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[4], 2), 8);
						lblODADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 1);
						break;
					}
				case((byte)3):
                case (14):
					{
						ShowGroupBox(gpbSI);
						gpbSI.Text =(string) _modelInfoStr[moduleType -1];
						lblType1.Text = modelInStruct.ConfModMessB[2].ToString();
                        lblIoADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[3], 2), 8);
                        // Types 3 and 14 show two bytes per side, bytes 3 and 4 for input and 5
                        // and 6 for output, joined by a colon.
                        lblIoADDR1.Text += ":" + ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[4], 2), 8);
						lblIoADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 0);
                        lblODADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[5], 2), 8);
                        lblODADDR1.Text += ":" + ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[6], 2), 8);
						lblODADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 1);
						break;
					}
				case((byte)4):
                case (11):
					{
						ShowGroupBox(gpbAI);
						// Both types reuse the channel labels. Each label's Tag holds a template
						// in which one token is replaced with different text for type 4 and type
						// 11, so those Tags must stay set in InitializeComponent.
						if (moduleType == 4)
						{
							lblChn1_SensorType.Text = lblChn1_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
																	ActivationGuard.GetProtectedString(14318) );
							lblChn2_SensorType.Text = lblChn2_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
																	ActivationGuard.GetProtectedString(14318) );
							lblChn3_SensorType.Text = lblChn3_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
																	ActivationGuard.GetProtectedString(14318) );
							lblChn4_SensorType.Text = lblChn4_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
                                                                    ActivationGuard.GetProtectedString(14318));
						}
						else
						{
							lblChn1_SensorType.Text = lblChn1_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
																	ActivationGuard.GetProtectedString(14366) );
							lblChn2_SensorType.Text = lblChn2_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
                                                                    ActivationGuard.GetProtectedString(14366));
							lblChn3_SensorType.Text = lblChn3_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
                                                                    ActivationGuard.GetProtectedString(14366));
							lblChn4_SensorType.Text = lblChn4_SensorType.Tag.ToString().Replace(ActivationGuard.GetProtectedString(56608),
                                                                    ActivationGuard.GetProtectedString(14366));
						}
						// Bytes 14 to 17 are the four channel settings; setting
						// NumericUpDown.Value throws ArgumentOutOfRangeException if a byte lies
						// outside the control's Minimum to Maximum range.
						nudChn1Type.Value = modelInStruct.ConfModMessB[14];
						nudChn2Type.Value = modelInStruct.ConfModMessB[15];
						nudChn3Type.Value = modelInStruct.ConfModMessB[16];
						nudChn4Type.Value = modelInStruct.ConfModMessB[17];
						break;
					}
				case((byte)0x11):
					{
						ShowGroupBox(gpbStepperInfo);
                        
                        // Bytes 26 to 33 fill the stepper controls, running from nudResetSpeed at
                        // byte 26 to nudImulArrivedScope at byte 33; this panel gets no title from
                        // _modelInfoStr.
                        nudResetSpeed.Value = modelInStruct.ConfModMessB[26];
                        nudInitSpeed4.Value = modelInStruct.ConfModMessB[27];
                        nudInitSpeed3.Value = modelInStruct.ConfModMessB[28];
                        nudInitSpeed2.Value = modelInStruct.ConfModMessB[29];

                        nudInitSpeed.Value = modelInStruct.ConfModMessB[30];
                        nudAccTime.Value = modelInStruct.ConfModMessB[31];
                        nudYiwv.Value = modelInStruct.ConfModMessB[32];
                        nudImulArrivedScope.Value = modelInStruct.ConfModMessB[33];
						break;
					}
				case (byte)0x05:
					{
						ShowGroupBox(gpbSI);
						gpbSI.Text =(string) _modelInfoStr[moduleType -1];
						lblType1.Text = modelInStruct.ConfModMessB[2].ToString();
                        lblIoADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[3], 2), 8);
						lblIoADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 0);
						// Input only: the output labels are hidden here, which is why every call
						// starts by making them visible again.
						lblODADDR.Visible = false;
						lblODADDR1.Visible = false;
						break;
					}
				case (byte)0x06:
					{
						ShowGroupBox(gpbSI);
						gpbSI.Text =(string) _modelInfoStr[moduleType -1];
						lblType1.Text = modelInStruct.ConfModMessB[2].ToString();
                        lblIoADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[3], 2), 8);
                        lblIoADDR1.Text += ":" + ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[4], 2), 8);
						lblIoADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 0);
                        lblODADDR.Visible = false;
						lblODADDR1.Visible = false;
						break;
					}

				case((byte)0x07):                 
                case(15):
					{
						ShowGroupBox(gpbSI);
						gpbSI.Text =(string) _modelInfoStr[moduleType -1];
                        // Output-only types take their single output byte from index 3 and hide
                        // the type and input labels.
                        lblODADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[3], 2), 8);
						lblODADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 1);
						lblType.Visible = false;
						lblIoADDR.Visible = false;
                        lblType1.Visible = false;
						lblIoADDR1.Visible = false;
						break;
					}
				case((byte)8):
                case (16):
					{
						ShowGroupBox(gpbSI);
						gpbSI.Text =(string) _modelInfoStr[moduleType -1];
                        // Types 8 and 16 build the output text from bytes 2 and 3 and read no type
                        // byte, because the type labels are hidden.
                        lblODADDR1.Text = ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[2], 2), 8);
                        lblODADDR1.Text += ActivationGuard.GetProtectedString(8002) + ConfigModuleForm.FormatBinString(Convert.ToString(modelInStruct.ConfModMessB[3], 2), 8);
						lblODADDR1.Text += ActivationGuard.GetProtectedString(8002) + GetRegNum(treeView1.SelectedNode.Index, 1);
						lblType.Visible = false;
						lblIoADDR.Visible = false;
                        lblType1.Visible = false;
						lblIoADDR1.Visible = false;
						break;
					}
                case (9): 
                {
                    {
                        // The grid values are decoded before the panel is brought forward.
                        UpDateMessForm(modelInStruct); 
                        ShowGroupBox(grpModuleInfo);
                        break;
                    }
                } 
			}
			#endregion
		}
        #endregion

        #region void InitModuleValueToZero()
        /// <summary>
        /// Clears only the three value labels of gpbSI and leaves panel visibility and the other
        /// panels' controls as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitModuleValueToZero()
		{
			lblType1.Text = "";
            lblIoADDR1.Text = "";
            lblODADDR1.Text = "";
        }
        #endregion

        #region void treeView1_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        /// <summary>
        /// Does not set SelectedNode first, so ShowPanelByStructData uses the address ranges of
        /// whichever node is selected at that moment. In InitializeComponent, only
        /// treeView1_NodeMouseClick_1 is attached to the tree's NodeMouseClick event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void treeView1_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			if (e.Node.Tag != null)
			{
				ShowPanelByStructData((ELSAREL.LorsaTix.PLCforms.PLCExpModStruct)e.Node.Tag);
			}
			else
			{
				InitModuleValueToZero();
			}
		}
        #endregion

        #region void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        /// <summary>
        /// Has no body; all selection handling happens in the click handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}
        #endregion

        #region void treeView1_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        /// <summary>
        /// The clicked node is made the selection first because ShowPanelByStructData takes the
        /// address ranges from SelectedNode.Index. A node with a null Tag leaves the panel showing
        /// the previous module.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void treeView1_NodeMouseClick_1(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			treeView1.SelectedNode = e.Node;
			if (e.Node.Tag != null ) ShowPanelByStructData((ELSAREL.LorsaTix.PLCforms.PLCExpModStruct)e.Node.Tag);
		}
        #endregion

        #region private void InitWeihtUISec()
        /// <summary>
        /// Loads the WeihtModulClass list from a file under AppHelper.GetNationPath() the first
        /// time any instance needs it, then builds one grid row per entry. Each row gets the number
        /// in column 0, the data type text in column 2, the description in column 3, and a
        /// read-only 0 in column 1 until UpDateMessForm writes the decoded value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitWeihtUISec()
        {
            if (_WeihtModulClass == null)
            {
                _WeihtModulClass = new System.Collections.Generic.List<WeihtModulClass>();

                // The list goes through an object variable because the deserializer takes a ref
                // object and may replace it; the cast back throws InvalidCastException if the file
                // yields another type.
                object obj = _WeihtModulClass;

                AppHelper.DeserializeFromFile(ref obj, AppHelper.GetNationPath() + ActivationGuard.GetProtectedString(56620), false);

                _WeihtModulClass = (System.Collections.Generic.List<WeihtModulClass>)obj;

            }
            // Setting RowCount creates the rows in list order, so row i corresponds to entry i.
            dgwModulInfo.RowCount = _WeihtModulClass.Count;
            
            WeihtModulClass wdata;
            for (int i = 0; i < _WeihtModulClass.Count; i++)
            {
                wdata = _WeihtModulClass[i]; 
                dgwModulInfo[0, i].Value = wdata.Number; 
                dgwModulInfo[3, i].Value = wdata.Description;
                dgwModulInfo.Columns[0].ReadOnly = true;  
                dgwModulInfo.Columns[2].ReadOnly = true;  
                dgwModulInfo.Columns[3].ReadOnly = true;  
                dgwModulInfo[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgwModulInfo[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // IDType 0 is centered; 1 gets a prefix, green text and a row Tag of false; 2 is
                // right-aligned and its row is hidden. Any other value gets none of these.
                if (wdata.IDType == 0 )
                {
                    dgwModulInfo[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else if (wdata.IDType == 1 )
                {
                    dgwModulInfo[0, i].Value = ActivationGuard.GetProtectedString(56644) + wdata.Number;
                    dgwModulInfo[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgwModulInfo[0, i].Style.ForeColor = System.Drawing.Color.Green;
                    dgwModulInfo.Rows[i].Tag = false;
                }
                else if (wdata.IDType == 2)
                {
                    dgwModulInfo[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // A hidden row still has a value cell, and UpDateMessForm still consumes bytes
                    // for it, which keeps the later rows aligned with the byte stream.
                    dgwModulInfo.Rows[i].Visible = false;
                }
                dgwModulInfo[1, i].Value = 0;
                dgwModulInfo[1, i].ReadOnly = true;
                dgwModulInfo[2, i].Value = ConfigModuleForm.GetDataType(wdata.DataType);
            }
        }
        #endregion 

        #region private void UpDateMessForm(ELSAREL.LorsaTix.PLCforms.PLCExpModStruct modelInStruct) 
        /// <summary>
        /// Decodes consecutive little-endian values from the module's bytes, starting at byte 2,
        /// one per WeihtModulClass entry in list order, into column 1 of the matching row. A 16-bit
        /// unsigned entry consumes 2 bytes, a 32-bit signed or float entry consumes 4, and any
        /// other type consumes none and keeps its earlier cell value. Example: bytes 0x34 and 0x12
        /// at indices 2 and 3 give 0x1234 = 4660.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		unsafe private void UpDateMessForm(ELSAREL.LorsaTix.PLCforms.PLCExpModStruct modelInStruct)
		{
            // Returns without changing the grid when the module carries no byte array.
            if (modelInStruct.ConfModMessB == null)
                return;
            WeihtModulClass modedata = _WeihtModulClass[0];
            // Bytes 0 and 1 come before the values; byte 1 is the module type.
            short icount = (short)(2);
            for (int i = 0; i < _WeihtModulClass.Count;i++ )
            {
                modedata = _WeihtModulClass[i];
                if (modedata.DataType == DataTypeEnum.Bit16Unsigned)
                {
                    dgwModulInfo[1, i].Value = (ushort)(modelInStruct.ConfModMessB[icount + 1] << 8 | modelInStruct.ConfModMessB[icount]);
                    icount += 2;
                }
                else if (modedata.DataType == DataTypeEnum.Bit32Signed)
                {
                    // The shifts assemble a signed 32-bit int, so a high byte of 0x80 or more
                    // gives a negative value.
                    dgwModulInfo[1, i].Value = (modelInStruct.ConfModMessB[icount + 3] << 24 | modelInStruct.ConfModMessB[icount + 2] << 16
                                        | modelInStruct.ConfModMessB[icount + 1] << 8 | modelInStruct.ConfModMessB[icount]);
                    icount += 4;
                }
                else if (modedata.DataType == DataTypeEnum.Float32)
                { 
                     float* ppoint;
                    int  value = modelInStruct.ConfModMessB[icount + 3] << 24 | modelInStruct.ConfModMessB[icount + 2] << 16
                                                           | modelInStruct.ConfModMessB[icount + 1] << 8 | modelInStruct.ConfModMessB[icount];
                    // The float comes from reading the int's bits as an IEEE 754 single; for
                    // example, bytes 00 00 80 3F assemble to 0x3F800000, which reads as 1.0. This
                    // pointer reinterpretation is why the method is unsafe.
                    ppoint = (float*)&value;
                    dgwModulInfo[1, i].Value = *ppoint;
                    icount += 4;
                }
            }
		}
        #endregion

        #region private void button1_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Wired to btnOK. After Show, Close disposes the form, so the next GetInstance call builds
        /// a new one; after ShowDialog the form is only hidden, and the same instance is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is never given a container in InitializeComponent, so the child controls
            // are released through base.Dispose.
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码 
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLCModuleInfoForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gpbTemp = new System.Windows.Forms.SplitContainer();
            this.nudChn4Type = new System.Windows.Forms.NumericUpDown();
            this.nudChn3Type = new System.Windows.Forms.NumericUpDown();
            this.nudChn2Type = new System.Windows.Forms.NumericUpDown();
            this.nudChn1Type = new System.Windows.Forms.NumericUpDown();
            this.lblChn4_SensorType = new System.Windows.Forms.Label();
            this.lblChn3_SensorType = new System.Windows.Forms.Label();
            this.lblChn2_SensorType = new System.Windows.Forms.Label();
            this.lblChn1_SensorType = new System.Windows.Forms.Label();
            this.lblChn1_ppo = new System.Windows.Forms.Label();
            this.lblChn2_ppo = new System.Windows.Forms.Label();
            this.lblChn3_ppo = new System.Windows.Forms.Label();
            this.lblChn4_ppo = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.lblType = new System.Windows.Forms.Label();
            this.lblIoADDR = new System.Windows.Forms.Label();
            this.lblODADDR = new System.Windows.Forms.Label();
            this.lblType1 = new System.Windows.Forms.Label();
            this.lblIoADDR1 = new System.Windows.Forms.Label();
            this.lblODADDR1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.gpbSI = new System.Windows.Forms.GroupBox();
            this.gpbAI = new System.Windows.Forms.GroupBox();
            this.grpModuleInfo = new System.Windows.Forms.GroupBox();
            this.dgwModulInfo = new System.Windows.Forms.DataGridView();
            this.ld = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dodesi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpbStepperInfo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblImulArrivedScope = new System.Windows.Forms.Label();
            this.lblYiwv = new System.Windows.Forms.Label();
            this.lblAccTime = new System.Windows.Forms.Label();
            this.nudImulArrivedScope = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudYiwv = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudAccTime = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudInitSpeed = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudInitSpeed2 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudInitSpeed3 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.nudInitSpeed4 = new System.Windows.Forms.NumericUpDown();
            this.lbResetSpeed = new System.Windows.Forms.Label();
            this.nudResetSpeed = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gpbTemp)).BeginInit();
            this.gpbTemp.Panel1.SuspendLayout();
            this.gpbTemp.Panel2.SuspendLayout();
            this.gpbTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChn4Type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChn3Type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChn2Type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChn1Type)).BeginInit();
            this.gpbSI.SuspendLayout();
            this.gpbAI.SuspendLayout();
            this.grpModuleInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwModulInfo)).BeginInit();
            this.gpbStepperInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudImulArrivedScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYiwv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAccTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResetSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbTemp
            // 
            resources.ApplyResources(this.gpbTemp, "gpbTemp");
            this.gpbTemp.Name = "gpbTemp";
            // 
            // gpbTemp.Panel1
            // 
            this.gpbTemp.Panel1.Controls.Add(this.nudChn4Type);
            this.gpbTemp.Panel1.Controls.Add(this.nudChn3Type);
            this.gpbTemp.Panel1.Controls.Add(this.nudChn2Type);
            this.gpbTemp.Panel1.Controls.Add(this.nudChn1Type);
            this.gpbTemp.Panel1.Controls.Add(this.lblChn4_SensorType);
            this.gpbTemp.Panel1.Controls.Add(this.lblChn3_SensorType);
            this.gpbTemp.Panel1.Controls.Add(this.lblChn2_SensorType);
            this.gpbTemp.Panel1.Controls.Add(this.lblChn1_SensorType);
            // 
            // gpbTemp.Panel2
            // 
            this.gpbTemp.Panel2.Controls.Add(this.lblChn1_ppo);
            this.gpbTemp.Panel2.Controls.Add(this.lblChn2_ppo);
            this.gpbTemp.Panel2.Controls.Add(this.lblChn3_ppo);
            this.gpbTemp.Panel2.Controls.Add(this.lblChn4_ppo);
            // 
            // nudChn4Type
            // 
            resources.ApplyResources(this.nudChn4Type, "nudChn4Type");
            this.nudChn4Type.Name = "nudChn4Type";
            // 
            // nudChn3Type
            // 
            resources.ApplyResources(this.nudChn3Type, "nudChn3Type");
            this.nudChn3Type.Name = "nudChn3Type";
            // 
            // nudChn2Type
            // 
            resources.ApplyResources(this.nudChn2Type, "nudChn2Type");
            this.nudChn2Type.Name = "nudChn2Type";
            // 
            // nudChn1Type
            // 
            resources.ApplyResources(this.nudChn1Type, "nudChn1Type");
            this.nudChn1Type.Name = "nudChn1Type";
            // 
            // lblChn4_SensorType
            // 
            resources.ApplyResources(this.lblChn4_SensorType, "lblChn4_SensorType");
            this.lblChn4_SensorType.Name = "lblChn4_SensorType";
            this.lblChn4_SensorType.Tag = ActivationGuard.GetProtectedString(56768); 
            // 
            // lblChn3_SensorType
            // 
            resources.ApplyResources(this.lblChn3_SensorType, "lblChn3_SensorType");
            this.lblChn3_SensorType.Name = "lblChn3_SensorType";
            this.lblChn3_SensorType.Tag = ActivationGuard.GetProtectedString(56824); 
            // 
            // lblChn2_SensorType
            // 
            resources.ApplyResources(this.lblChn2_SensorType, "lblChn2_SensorType");
            this.lblChn2_SensorType.Name = "lblChn2_SensorType";
            this.lblChn2_SensorType.Tag = ActivationGuard.GetProtectedString(56880); 
            // 
            // lblChn1_SensorType
            // 
            resources.ApplyResources(this.lblChn1_SensorType, "lblChn1_SensorType");
            this.lblChn1_SensorType.Name = "lblChn1_SensorType";
            this.lblChn1_SensorType.Tag = ActivationGuard.GetProtectedString(56936); 
            // 
            // lblChn1_ppo
            // 
            resources.ApplyResources(this.lblChn1_ppo, "lblChn1_ppo");
            this.lblChn1_ppo.Name = "lblChn1_ppo";
            // 
            // lblChn2_ppo
            // 
            resources.ApplyResources(this.lblChn2_ppo, "lblChn2_ppo");
            this.lblChn2_ppo.Name = "lblChn2_ppo";
            // 
            // lblChn3_ppo
            // 
            resources.ApplyResources(this.lblChn3_ppo, "lblChn3_ppo");
            this.lblChn3_ppo.Name = "lblChn3_ppo";
            // 
            // lblChn4_ppo
            // 
            resources.ApplyResources(this.lblChn4_ppo, "lblChn4_ppo");
            this.lblChn4_ppo.Name = "lblChn4_ppo";
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick_1);
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // lblIoADDR
            // 
            resources.ApplyResources(this.lblIoADDR, "lblIoADDR");
            this.lblIoADDR.Name = "lblIoADDR";
            // 
            // lblODADDR
            // 
            resources.ApplyResources(this.lblODADDR, "lblODADDR");
            this.lblODADDR.Name = "lblODADDR";
            // 
            // lblType1
            // 
            resources.ApplyResources(this.lblType1, "lblType1");
            this.lblType1.Name = "lblType1";
            // 
            // lblIoADDR1
            // 
            resources.ApplyResources(this.lblIoADDR1, "lblIoADDR1");
            this.lblIoADDR1.Name = "lblIoADDR1";
            // 
            // lblODADDR1
            // 
            resources.ApplyResources(this.lblODADDR1, "lblODADDR1");
            this.lblODADDR1.Name = "lblODADDR1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // gpbSI
            // 
            this.gpbSI.Controls.Add(this.lblType);
            this.gpbSI.Controls.Add(this.lblIoADDR);
            this.gpbSI.Controls.Add(this.lblODADDR1);
            this.gpbSI.Controls.Add(this.lblODADDR);
            this.gpbSI.Controls.Add(this.lblIoADDR1);
            this.gpbSI.Controls.Add(this.lblType1);
            resources.ApplyResources(this.gpbSI, "gpbSI");
            this.gpbSI.Name = "gpbSI";
            this.gpbSI.TabStop = false;
            // 
            // gpbAI
            // 
            this.gpbAI.Controls.Add(this.gpbTemp);
            resources.ApplyResources(this.gpbAI, "gpbAI");
            this.gpbAI.Name = "gpbAI";
            this.gpbAI.TabStop = false;
            // 
            // grpModuleInfo
            // 
            this.grpModuleInfo.Controls.Add(this.dgwModulInfo);
            resources.ApplyResources(this.grpModuleInfo, "grpModuleInfo");
            this.grpModuleInfo.Name = "grpModuleInfo";
            this.grpModuleInfo.TabStop = false;
            // 
            // dgwModulInfo
            // 
            this.dgwModulInfo.AllowUserToAddRows = false;
            this.dgwModulInfo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(ActivationGuard.GetProtectedString(6552), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgwModulInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgwModulInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwModulInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ld,
            this.rl,
            this.dodesi,
            this.pp});
            resources.ApplyResources(this.dgwModulInfo, "dgwModulInfo");
            this.dgwModulInfo.Name = "dgwModulInfo";
            this.dgwModulInfo.RowTemplate.Height = 23;
            // 
            // ld
            // 
            resources.ApplyResources(this.ld, "ld");
            this.ld.Name = "ld";
            // 
            // rl
            // 
            resources.ApplyResources(this.rl, "rl");
            this.rl.Name = "rl";
            // 
            // dodesi
            // 
            resources.ApplyResources(this.dodesi, "dodesi");
            this.dodesi.Name = "dodesi";
            // 
            // pp
            // 
            resources.ApplyResources(this.pp, "pp");
            this.pp.Name = "pp";
            // 
            // gpbStepperInfo
            // 
            this.gpbStepperInfo.Controls.Add(this.label1);
            this.gpbStepperInfo.Controls.Add(this.lblImulArrivedScope);
            this.gpbStepperInfo.Controls.Add(this.lblYiwv);
            this.gpbStepperInfo.Controls.Add(this.lblAccTime);
            this.gpbStepperInfo.Controls.Add(this.nudImulArrivedScope);
            this.gpbStepperInfo.Controls.Add(this.label2);
            this.gpbStepperInfo.Controls.Add(this.nudYiwv);
            this.gpbStepperInfo.Controls.Add(this.label3);
            this.gpbStepperInfo.Controls.Add(this.nudAccTime);
            this.gpbStepperInfo.Controls.Add(this.label4);
            this.gpbStepperInfo.Controls.Add(this.nudInitSpeed);
            this.gpbStepperInfo.Controls.Add(this.label5);
            this.gpbStepperInfo.Controls.Add(this.nudInitSpeed2);
            this.gpbStepperInfo.Controls.Add(this.label6);
            this.gpbStepperInfo.Controls.Add(this.nudInitSpeed3);
            this.gpbStepperInfo.Controls.Add(this.label7);
            this.gpbStepperInfo.Controls.Add(this.nudInitSpeed4);
            this.gpbStepperInfo.Controls.Add(this.lbResetSpeed);
            this.gpbStepperInfo.Controls.Add(this.nudResetSpeed);
            this.gpbStepperInfo.Controls.Add(this.label8);
            resources.ApplyResources(this.gpbStepperInfo, "gpbStepperInfo");
            this.gpbStepperInfo.Name = "gpbStepperInfo";
            this.gpbStepperInfo.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblImulArrivedScope
            // 
            resources.ApplyResources(this.lblImulArrivedScope, "lblImulArrivedScope");
            this.lblImulArrivedScope.Name = "lblImulArrivedScope";
            // 
            // lblYiwv
            // 
            resources.ApplyResources(this.lblYiwv, "lblYiwv");
            this.lblYiwv.Name = "lblYiwv";
            // 
            // lblAccTime
            // 
            resources.ApplyResources(this.lblAccTime, "lblAccTime");
            this.lblAccTime.Name = "lblAccTime";
            // 
            // nudImulArrivedScope
            // 
            resources.ApplyResources(this.nudImulArrivedScope, "nudImulArrivedScope");
            this.nudImulArrivedScope.Name = "nudImulArrivedScope";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // nudYiwv
            // 
            resources.ApplyResources(this.nudYiwv, "nudYiwv");
            this.nudYiwv.Name = "nudYiwv";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // nudAccTime
            // 
            resources.ApplyResources(this.nudAccTime, "nudAccTime");
            this.nudAccTime.Name = "nudAccTime";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nudInitSpeed
            // 
            resources.ApplyResources(this.nudInitSpeed, "nudInitSpeed");
            this.nudInitSpeed.Name = "nudInitSpeed";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nudInitSpeed2
            // 
            resources.ApplyResources(this.nudInitSpeed2, "nudInitSpeed2");
            this.nudInitSpeed2.Name = "nudInitSpeed2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // nudInitSpeed3
            // 
            resources.ApplyResources(this.nudInitSpeed3, "nudInitSpeed3");
            this.nudInitSpeed3.Name = "nudInitSpeed3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // nudInitSpeed4
            // 
            resources.ApplyResources(this.nudInitSpeed4, "nudInitSpeed4");
            this.nudInitSpeed4.Name = "nudInitSpeed4";
            // 
            // lbResetSpeed
            // 
            resources.ApplyResources(this.lbResetSpeed, "lbResetSpeed");
            this.lbResetSpeed.Name = "lbResetSpeed";
            // 
            // nudResetSpeed
            // 
            resources.ApplyResources(this.nudResetSpeed, "nudResetSpeed");
            this.nudResetSpeed.Name = "nudResetSpeed";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // PLCModuleInfoForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpbStepperInfo);
            this.Controls.Add(this.grpModuleInfo);
            this.Controls.Add(this.gpbAI);
            this.Controls.Add(this.gpbSI);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PLCModuleInfoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.IoTLinkForm_Load);
            this.gpbTemp.Panel1.ResumeLayout(false);
            this.gpbTemp.Panel1.PerformLayout();
            this.gpbTemp.Panel2.ResumeLayout(false);
            this.gpbTemp.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpbTemp)).EndInit();
            this.gpbTemp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudChn4Type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChn3Type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChn2Type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChn1Type)).EndInit();
            this.gpbSI.ResumeLayout(false);
            this.gpbSI.PerformLayout();
            this.gpbAI.ResumeLayout(false);
            this.grpModuleInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgwModulInfo)).EndInit();
            this.gpbStepperInfo.ResumeLayout(false);
            this.gpbStepperInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudImulArrivedScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYiwv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAccTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInitSpeed4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResetSpeed)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
