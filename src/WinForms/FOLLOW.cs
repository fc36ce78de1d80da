/*
 * A dialog for editing one ladder instruction: four operand text boxes and five numeric settings.
 * One shared form instance is reused and re-initialised on every GetInstance call. The overridden
 * base-form hooks do the work. SetInstruction fills the operand text from the ladder node, and
 * GetInstStr rebuilds the instruction text. The two data-zone methods copy the numbers between the
 * controls and operand 0's configuration registers through the nested FOLLOWInstDataZone helper,
 * which keeps some values in one 16-bit register and others split across two.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


namespace ELSAREL.LorsaTix.WinForms
{
	/// <summary>
	/// Descripción breve de FOLLOWForm.
	/// </summary>
	public class FOLLOWForm : InstCfgBaseForm
	{
		
		#region Insance Management
		/// <summary>
		/// Replaced only when null or disposed, so the same window and its controls are reused
		/// across calls.
		/// </summary>
		static private FOLLOWForm Singleton;
		
		// Implementación del Singleton -------------------------------
		static public FOLLOWForm GetInstance(string InstStr, PLCforms.Ladder mLad, int mRowIndex, int mColIndex)
		{
			if( Singleton == null || Singleton.IsDisposed ) Singleton = new FOLLOWForm();
			
			// Upper-casing before the ordinal StartsWith makes the test case-insensitive: "follow
			// R1" is kept as given, while "AND R1" is replaced by a bare "FOLLOW".
			string ManageStr = InstStr.ToUpper();
			if (!ManageStr.StartsWith("FOLLOW", StringComparison.Ordinal))  InstStr = "FOLLOW";
			
			Singleton.InitForm(InstStr, "010101", mLad, mRowIndex, mColIndex, true);
			return Singleton;
		}
		#endregion
		
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// CONSTRUCTOR.
		/// </summary>
		private FOLLOWForm()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}
		
		
		
		//==================================================================
		//: EVENT FOLLOW
		private void FOLLOWForm_Load(object Sender, System.EventArgs e)
		{
			ShowObtainM();
			this.ResetInterface();
		}
		
		
		private void ShowObtainM()
		{
			this.ResetInterface();
		}
		
		
		private void ResetInterface()
		{
			// Ranges are widened to the full Int16 range for the three single-register values and
			// the full Int32 range for the two register pairs, matching what GetData can return,
			// so assigning Value does not throw ArgumentOutOfRangeException.
			nudTriggerSConfigVelocity.Minimum = Int16.MinValue;
			nudTriggerSConfigVelocity.Maximum = Int16.MaxValue;
			
			nudTargetDistance.Minimum = Int16.MinValue;
			nudTargetDistance.Maximum = Int16.MaxValue;
			
			nudMaxCount.Minimum = Int16.MinValue;
			nudMaxCount.Maximum = Int16.MaxValue;
			
			nudCompletoSPeedConfig.Minimum = Int32.MinValue;
			nudCompletoSPeedConfig.Maximum = Int32.MaxValue;
			
			nudComplePositionConical.Minimum = Int32.MinValue;
			nudComplePositionConical.Maximum = Int32.MaxValue;
		}
		
		
		
		//==================================================================
		
		/// <summary>
		/// INST Interface Data Zone - Control
		/// </summary>
		/// <param name="Data"></param>
		protected override void ControlValToInstDataZone(ref PLCforms.InstConfigData Data)
		{
			// Register layout for operand 0: indexes 0, 1 and 2 hold single 16-bit values, and the
			// pairs 4-5 and 6-7 each hold one 32-bit value; index 3 is not touched here.
			FOLLOWForm.FOLLOWInstDataZone InstDataZone = new FOLLOWInstDataZone(Data);
			InstDataZone.SetData(0, 0, (int)nudTriggerSConfigVelocity.Value, true);
			InstDataZone.SetData(0, 1, (int)nudTargetDistance.Value, true);
			InstDataZone.SetData(0, 2, (int)nudMaxCount.Value, true);
			InstDataZone.SetData(0, 4, (int)nudCompletoSPeedConfig.Value, false);
			InstDataZone.SetData(0, 6, (int)nudComplePositionConical.Value, false);
		}
		
		
		/// <summary>
		/// INST Interface Control - Data Zone
		/// </summary>
		/// <param name="Data"></param>
		protected override void InstDataZoneToControlVal(PLCforms.InstConfigData Data)
		{
			// Ranges are reset before any assignment so every stored value fits the controls.
			this.ResetInterface();
			FOLLOWForm.FOLLOWInstDataZone InstDataZone = new FOLLOWInstDataZone(Data);
			nudTriggerSConfigVelocity.Value = InstDataZone.GetData(0, 0, true);
			nudTargetDistance.Value = InstDataZone.GetData(0, 1, true);
			nudMaxCount.Value = InstDataZone.GetData(0, 2, true);
			nudCompletoSPeedConfig.Value = InstDataZone.GetData(0, 4, false);
			nudComplePositionConical.Value = InstDataZone.GetData(0, 6, false);
		}
		
		/// <summary>
		/// SHOW LadNode-Instruction en Texto
		/// </summary>
		protected override void SetInstruction()
		{
			// Operands 0 to 3 of the node fill the four boxes in order.
			PLCforms.LadNode LN = this.InstExData.GetLadNode();
			SetTxtErr_None();
			
			txtInstFirstState.Text      = LN.GetStrOperand(0);	// R1
			txtInstNeedReachState.Text  = LN.GetStrOperand(1);	// R2
			txtInstTriggerCheckState.Text = LN.GetStrOperand(2);	// R3
			txtInstTransitionState.Text   = LN.GetStrOperand(3);	// R4
		}
		
		
		/// <summary>
		/// CLEAR INST TEXT
		/// </summary>
		protected override void SetTxtErr_None()
		{
			txtInstFirstState.Text      = "";
			txtInstNeedReachState.Text  = "";
			txtInstTriggerCheckState.Text = "";
			txtInstTransitionState.Text   = "";
		}
		
		/// <summary>
		/// GET NEW INST STRING
		/// </summary>
		/// <returns></returns>
		protected override string GetInstStr()
		{
			// For example, boxes holding R1, R2, R3 and R4 produce "FOLLOW R1, R2, R3, R4"; empty
			// boxes leave empty slots, as in "FOLLOW , , , ".
			return "FOLLOW " +
				txtInstFirstState.Text + ", " +
				txtInstNeedReachState.Text + ", " + 
				txtInstTriggerCheckState.Text + ", " +
				txtInstTransitionState.Text;
		}
		
		
		/// <summary>
		/// Descripción de los recursos.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Código generado por el Diseñador de Windows Forms
		//---------------------------------------------------------
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOLLOWForm));
			this.grbStates = new System.Windows.Forms.GroupBox();
			this.txtInstTransitionState = new System.Windows.Forms.TextBox();
			this.txtInstTriggerCheckState = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.txtInstNeedReachState = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.txtInstFirstState = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.nudComplePositionConical = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.nudCompletoSPeedConfig = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.nudMaxCount = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.nudTargetDistance = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.nudTriggerSConfigVelocity = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numSConfigSpeed = new System.Windows.Forms.NumericUpDown();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.grbStates.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudComplePositionConical)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCompletoSPeedConfig)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTargetDistance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTriggerSConfigVelocity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSConfigSpeed)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			// 
			// btnWrite
			// 
			resources.ApplyResources(this.btnWrite, "btnWrite");
			this.toolTip1.SetToolTip(this.btnWrite, resources.GetString("btnWrite.ToolTip"));
			// 
			// btnRead
			// 
			resources.ApplyResources(this.btnRead, "btnRead");
			this.toolTip1.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			// 
			// grbStates
			// 
			resources.ApplyResources(this.grbStates, "grbStates");
			this.grbStates.Controls.Add(this.txtInstTransitionState);
			this.grbStates.Controls.Add(this.txtInstTriggerCheckState);
			this.grbStates.Controls.Add(this.label26);
			this.grbStates.Controls.Add(this.txtInstNeedReachState);
			this.grbStates.Controls.Add(this.label28);
			this.grbStates.Controls.Add(this.label31);
			this.grbStates.Controls.Add(this.txtInstFirstState);
			this.grbStates.Controls.Add(this.label1);
			this.grbStates.Name = "grbStates";
			this.grbStates.TabStop = false;
			this.toolTip1.SetToolTip(this.grbStates, resources.GetString("grbStates.ToolTip"));
			// 
			// txtInstTransitionState
			// 
			resources.ApplyResources(this.txtInstTransitionState, "txtInstTransitionState");
			this.txtInstTransitionState.Name = "txtInstTransitionState";
			this.toolTip1.SetToolTip(this.txtInstTransitionState, resources.GetString("txtInstTransitionState.ToolTip"));
			// 
			// txtInstTriggerCheckState
			// 
			resources.ApplyResources(this.txtInstTriggerCheckState, "txtInstTriggerCheckState");
			this.txtInstTriggerCheckState.Name = "txtInstTriggerCheckState";
			this.toolTip1.SetToolTip(this.txtInstTriggerCheckState, resources.GetString("txtInstTriggerCheckState.ToolTip"));
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			this.toolTip1.SetToolTip(this.label26, resources.GetString("label26.ToolTip"));
			// 
			// txtInstNeedReachState
			// 
			resources.ApplyResources(this.txtInstNeedReachState, "txtInstNeedReachState");
			this.txtInstNeedReachState.Name = "txtInstNeedReachState";
			this.toolTip1.SetToolTip(this.txtInstNeedReachState, resources.GetString("txtInstNeedReachState.ToolTip"));
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			this.toolTip1.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Name = "label31";
			this.toolTip1.SetToolTip(this.label31, resources.GetString("label31.ToolTip"));
			// 
			// txtInstFirstState
			// 
			resources.ApplyResources(this.txtInstFirstState, "txtInstFirstState");
			this.txtInstFirstState.Name = "txtInstFirstState";
			this.toolTip1.SetToolTip(this.txtInstFirstState, resources.GetString("txtInstFirstState.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.nudComplePositionConical);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.nudCompletoSPeedConfig);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.nudMaxCount);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.nudTargetDistance);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.nudTriggerSConfigVelocity);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			// 
			// nudComplePositionConical
			// 
			resources.ApplyResources(this.nudComplePositionConical, "nudComplePositionConical");
			this.nudComplePositionConical.Name = "nudComplePositionConical";
			this.toolTip1.SetToolTip(this.nudComplePositionConical, resources.GetString("nudComplePositionConical.ToolTip"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// nudCompletoSPeedConfig
			// 
			resources.ApplyResources(this.nudCompletoSPeedConfig, "nudCompletoSPeedConfig");
			this.nudCompletoSPeedConfig.Name = "nudCompletoSPeedConfig";
			this.toolTip1.SetToolTip(this.nudCompletoSPeedConfig, resources.GetString("nudCompletoSPeedConfig.ToolTip"));
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
			// 
			// nudMaxCount
			// 
			resources.ApplyResources(this.nudMaxCount, "nudMaxCount");
			this.nudMaxCount.Name = "nudMaxCount";
			this.toolTip1.SetToolTip(this.nudMaxCount, resources.GetString("nudMaxCount.ToolTip"));
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
			// 
			// nudTargetDistance
			// 
			resources.ApplyResources(this.nudTargetDistance, "nudTargetDistance");
			this.nudTargetDistance.Name = "nudTargetDistance";
			this.toolTip1.SetToolTip(this.nudTargetDistance, resources.GetString("nudTargetDistance.ToolTip"));
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
			// 
			// nudTriggerSConfigVelocity
			// 
			resources.ApplyResources(this.nudTriggerSConfigVelocity, "nudTriggerSConfigVelocity");
			this.nudTriggerSConfigVelocity.Name = "nudTriggerSConfigVelocity";
			this.toolTip1.SetToolTip(this.nudTriggerSConfigVelocity, resources.GetString("nudTriggerSConfigVelocity.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// numSConfigSpeed
			// 
			resources.ApplyResources(this.numSConfigSpeed, "numSConfigSpeed");
			this.numSConfigSpeed.Name = "numSConfigSpeed";
			this.toolTip1.SetToolTip(this.numSConfigSpeed, resources.GetString("numSConfigSpeed.ToolTip"));
			// 
			// FOLLOWForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grbStates);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numSConfigSpeed);
			this.Name = "FOLLOWForm";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.FOLLOWForm_Load);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.numSConfigSpeed, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.btnRead, 0);
			this.Controls.SetChildIndex(this.btnWrite, 0);
			this.Controls.SetChildIndex(this.grbStates, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.grbStates.ResumeLayout(false);
			this.grbStates.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudComplePositionConical)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCompletoSPeedConfig)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTargetDistance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTriggerSConfigVelocity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSConfigSpeed)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		
		/// <summary>
		///  INST Interface Data Zone - Control
		/// </summary>
		public class FOLLOWInstDataZone
		{
			//================================================================== Control
			private FOLLOWForm f = null;
			//================================================================== Data
			private PLCforms.InstConfigData InstData;
			
			
			/// <summary>
			/// With this constructor InstData stays null, so every access goes through the form's
			/// InstExData.
			/// </summary>
			public FOLLOWInstDataZone(FOLLOWForm f)
			{
				this.f = f;
			}
			
			public FOLLOWInstDataZone(PLCforms.InstConfigData Data)
			{
				this.InstData = Data;
			}
			
			/// <summary>
			/// The wrapped data wins; if neither source was supplied, f is null and reading it
			/// throws NullReferenceException.
			/// </summary>
			private PLCforms.InstConfigData CurrentData
			{
				get
				{
					if (InstData == null) return f.InstExData;
					else                  return InstData;
				}
			}
			
			
			/// <summary>
			/// GET VALUE
			/// </summary>
			/// <param name="index"></param>
			public int GetData( int Ope, int index, bool Is16Bit )
			{
				// A single register is a short widened with its sign, so a stored -1 reads back as
				// -1.
				if (Is16Bit)
					return CurrentData.OperandExpandList[Ope].CnfRegVal[index];
				else {
					// The low word comes from index and the high word from index + 1; casting both
					// to ushort stops sign extension from corrupting the result. Example: low -1
					// (0xFFFF) and high 1 give 0x0001FFFF = 131071.
					int x = (int)((ushort)CurrentData.OperandExpandList[Ope].CnfRegVal[index + 1]<<16 | (ushort)CurrentData.OperandExpandList[Ope].CnfRegVal[index]);
					return x;
				}
			}
			
			
			/// <summary>
			/// SET VALUE
			/// </summary>
			/// <param name="index"></param>
			/// <param name="value"></param>
			public void SetData( int Ope, int index, int value, bool Is16Bit )
			{
				
				// In 16-bit mode only the low 16 bits are kept; the control range limits values to
				// Int16, so nothing is lost.
				if (Is16Bit)
					CurrentData.OperandExpandList[Ope].CnfRegVal[index] = (short)(value & 0xffff);
				
				else {
					// This is the inverse of GetData: 131071 stores -1 (0xFFFF) at index and 1 at
					// index + 1, and the arithmetic shift keeps the sign of negative values in the
					// high word.
					CurrentData.OperandExpandList[Ope].CnfRegVal[index]     = (short)(value & 0xffff);
					CurrentData.OperandExpandList[Ope].CnfRegVal[index + 1] = (short)( value >> 16);
				}
			}
			
		}
		private System.Windows.Forms.GroupBox grbStates;
		private System.Windows.Forms.TextBox txtInstTransitionState;
		private System.Windows.Forms.TextBox txtInstTriggerCheckState;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtInstNeedReachState;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox txtInstFirstState;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown nudComplePositionConical;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown nudCompletoSPeedConfig;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown nudMaxCount;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown nudTargetDistance;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown nudTriggerSConfigVelocity;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numSConfigSpeed;
	}
}
