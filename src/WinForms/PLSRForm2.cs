/*
 * Edits a PLSR or DPLSR ladder instruction. GetInstance reuses one form, blanks instruction
 * strings of other kinds and hands the text to the base form's InitForm. The two radio buttons
 * pick 16-bit or 32-bit mode, and UpdateValueRanges retunes the numeric boxes whenever that choice
 * changes or the form loads. SetInstruction and GetInstStr move the four operand texts between the
 * ladder node and the text boxes, with a D prefix marking 32-bit mode. PLSRInstDataZone reads and
 * writes three configuration values, each kept in one or two 16-bit registers, for the two
 * data-zone overrides.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ELSAREL.LorsaTix.PLCforms;


namespace ELSAREL.LorsaTix.WinForms
{
	public class PLSRForm2 : InstCfgBaseForm
	{
	
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSRForm2));
			this.txtOperand3 = new System.Windows.Forms.TextBox();
			this.Label14 = new System.Windows.Forms.Label();
			this.txtOperand2 = new System.Windows.Forms.TextBox();
			this.Label15 = new System.Windows.Forms.Label();
			this.TxtPLSNum_32 = new System.Windows.Forms.TextBox();
			this.Label19 = new System.Windows.Forms.Label();
			this.txtTimSetVal = new System.Windows.Forms.TextBox();
			this.Label20 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.RadioButton2 = new System.Windows.Forms.RadioButton();
			this.RadioButton1 = new System.Windows.Forms.RadioButton();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.TxtPLSNum_16 = new System.Windows.Forms.NumericUpDown();
			this.Label16 = new System.Windows.Forms.Label();
			this.UDCmdFre_32 = new System.Windows.Forms.NumericUpDown();
			this.Label13 = new System.Windows.Forms.Label();
			this.UDFreq_16 = new System.Windows.Forms.NumericUpDown();
			this.Label18 = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TxtPLSNum_16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UDCmdFre_32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UDFreq_16)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			// 
			// btnWrite
			// 
			resources.ApplyResources(this.btnWrite, "btnWrite");
			// 
			// btnRead
			// 
			resources.ApplyResources(this.btnRead, "btnRead");
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			// 
			// txtOperand3
			// 
			resources.ApplyResources(this.txtOperand3, "DzoSCcWSi");
			this.txtOperand3.Name = "DzoSCcWSi";
			// 
			// Label14
			// 
			resources.ApplyResources(this.Label14, "Label14");
			this.Label14.Name = "Label14";
			// 
			// txtOperand2
			// 
			resources.ApplyResources(this.txtOperand2, "OC8CX2J89");
			this.txtOperand2.Name = "OC8CX2J89";
			// 
			// Label15
			// 
			resources.ApplyResources(this.Label15, "Label15");
			this.Label15.Name = "Label15";
			// 
			// TxtPLSNum_32
			// 
			resources.ApplyResources(this.TxtPLSNum_32, "TxtPLSNum_32");
			this.TxtPLSNum_32.Name = "TxtPLSNum_32";
			// 
			// Label19
			// 
			resources.ApplyResources(this.Label19, "Label19");
			this.Label19.Name = "Label19";
			// 
			// txtTimSetVal
			// 
			resources.ApplyResources(this.txtTimSetVal, "txtTimSetVal");
			this.txtTimSetVal.Name = "txtTimSetVal";
			// 
			// Label20
			// 
			resources.ApplyResources(this.Label20, "Label20");
			this.Label20.Name = "Label20";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.txtOperand3);
			this.groupBox2.Controls.Add(this.txtOperand2);
			this.groupBox2.Controls.Add(this.Label14);
			this.groupBox2.Controls.Add(this.TxtPLSNum_32);
			this.groupBox2.Controls.Add(this.Label15);
			this.groupBox2.Controls.Add(this.RadioButton2);
			this.groupBox2.Controls.Add(this.RadioButton1);
			this.groupBox2.Controls.Add(this.Label19);
			this.groupBox2.Controls.Add(this.txtTimSetVal);
			this.groupBox2.Controls.Add(this.Label20);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// RadioButton2
			// 
			resources.ApplyResources(this.RadioButton2, "RadioButton2");
			this.RadioButton2.Checked = true;
			this.RadioButton2.Name = "RadioButton2";
			this.RadioButton2.TabStop = true;
			this.RadioButton2.UseVisualStyleBackColor = true;
			this.RadioButton2.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// RadioButton1
			// 
			resources.ApplyResources(this.RadioButton1, "RadioButton1");
			this.RadioButton1.Name = "RadioButton1";
			this.RadioButton1.UseVisualStyleBackColor = true;
			this.RadioButton1.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// GroupBox3
			// 
			resources.ApplyResources(this.GroupBox3, "GroupBox3");
			this.GroupBox3.Controls.Add(this.TxtPLSNum_16);
			this.GroupBox3.Controls.Add(this.Label16);
			this.GroupBox3.Controls.Add(this.UDCmdFre_32);
			this.GroupBox3.Controls.Add(this.Label13);
			this.GroupBox3.Controls.Add(this.UDFreq_16);
			this.GroupBox3.Controls.Add(this.Label18);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.TabStop = false;
			// 
			// TxtPLSNum_16
			// 
			resources.ApplyResources(this.TxtPLSNum_16, "TxtPLSNum_16");
			this.TxtPLSNum_16.Increment = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.TxtPLSNum_16.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.TxtPLSNum_16.Name = "TxtPLSNum_16";
			// 
			// Label16
			// 
			resources.ApplyResources(this.Label16, "Label16");
			this.Label16.Name = "Label16";
			// 
			// UDCmdFre_32
			// 
			resources.ApplyResources(this.UDCmdFre_32, "UDCmdFre_32");
			this.UDCmdFre_32.Increment = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.UDCmdFre_32.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.UDCmdFre_32.Name = "UDCmdFre_32";
			// 
			// Label13
			// 
			resources.ApplyResources(this.Label13, "Label13");
			this.Label13.Name = "Label13";
			// 
			// UDFreq_16
			// 
			resources.ApplyResources(this.UDFreq_16, "UDFreq_16");
			this.UDFreq_16.Increment = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.UDFreq_16.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.UDFreq_16.Name = "UDFreq_16";
			// 
			// Label18
			// 
			resources.ApplyResources(this.Label18, "Label18");
			this.Label18.Name = "Label18";
			// 
			// ZSRForm2
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.GroupBox3);
			this.Name = "ZSRForm2";
			this.Load += new System.EventHandler(this.PLSRForm2_Load);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnRead, 0);
			this.Controls.SetChildIndex(this.btnWrite, 0);
			this.Controls.SetChildIndex(this.GroupBox3, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.GroupBox3.ResumeLayout(false);
			this.GroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TxtPLSNum_16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UDCmdFre_32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UDFreq_16)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Shared by every GetInstance call and replaced only after the previous form has been
		/// disposed.
		/// </summary>
		private static PLSRForm2 instance;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PLSRForm2 GetInstance(string InstStr,ELSAREL.LorsaTix.PLCforms.Ladder mLad,int mRowIndex,int mColIndex){
			if(instance == null || instance.IsDisposed){
				instance = new PLSRForm2();
			}
			// Upper-casing and padding to six characters lets the fixed-length Substring calls
			// below run on short input, so "plsr" becomes "PLSR  " and does not throw.
			string s=InstStr.ToUpper().PadRight(6);
			// A string starting with neither PLSR nor DPLSR is passed on as empty.
			if(s.Substring(0,4)!= "PLSR" &&  s.Substring(0,5)!= "DPLSR")
				InstStr = "";
			// PLSRA and DPLSRA pass the prefix test above, so they are blanked here as well.
			if(s.Substring(0,5)== "DPLSY" ||  s.Substring(0,6)== "DMPLSY" ||s.Substring(0,5)== "DDRVI" || s.Substring(0,6)== "DDRVA" || s.Substring(0,5)== "PLSRA" || s.Substring(0,6)== "DPLSRA")
				InstStr = "";
			instance.InitForm(InstStr,"PLSR",mLad,mRowIndex,mColIndex,true);
			return instance;
		}
		
		public PLSRForm2()
		{
			InitializeComponent();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateValueRanges();
		}
		/// <summary>
		/// Sets the signed range of the frequency and pulse-count boxes for the chosen width.
		/// UDFreq_16 keeps the 0 to 65535 range from the designer. NumericUpDown pulls its Value
		/// into a new range, so narrowing to 16 bits turns a shown 100000 into 32767.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateValueRanges(){
			//16位范围数据
			if (RadioButton2.Checked){
				UDCmdFre_32.Minimum  = -32768;
				UDCmdFre_32.Maximum  = 32767;
				TxtPLSNum_16.Minimum   = -32768;
				TxtPLSNum_16.Maximum   = 32767;
			}else{//32位范围数据
				UDCmdFre_32.Minimum  = int.MinValue;
				UDCmdFre_32.Maximum  = int.MaxValue;
				TxtPLSNum_16.Minimum   = int.MinValue;
				TxtPLSNum_16.Maximum   = int.MaxValue;
			}
		}
		/**指令数据内容位结构**/
		public class PLSRInstDataZone
		{
			/// <summary>
			/// Set only by the InstConfigData constructor; while it is null, Data() reads the
			/// form's InstExData instead.
			/// </summary>
			private ELSAREL.LorsaTix.PLCforms.InstConfigData data;
			PLSRForm2 form;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public PLSRInstDataZone(PLSRForm2 frm){
				form = frm;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public PLSRInstDataZone(ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
			{
				data= Data;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private ELSAREL.LorsaTix.PLCforms.InstConfigData Data(){
				if(data == null) return form.InstExData;
				return data;
			}

			/// <summary>
			/// Uses one register, sign-extended on read and cut to 16 bits on write, so 40000 is
			/// stored and read back as -25536.
			/// </summary>
			public int Freq16{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return  Data().OperandExpandList[0].CnfRegVal[0];}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set {  Data().OperandExpandList[0].CnfRegVal[0]=(short)value;}
			}
			
			/// <summary>
			/// The low word sits in CnfRegVal[0] and the high word in CnfRegVal[1]. Both are cast
			/// to ushort so the low word is not sign-extended into the high bits. For 70000 the
			/// setter stores 4464 and 1, and the getter returns (1 &lt;&lt; 16) | 4464 = 70000.
			/// </summary>
			public int Freq32{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return ((ushort)Data().OperandExpandList[0].CnfRegVal[1] << 16) | (ushort)Data().OperandExpandList[0].CnfRegVal[0];}
				
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set {  Data().OperandExpandList[0].CnfRegVal[0] = (short)(value & 0xffff);
					Data().OperandExpandList[0].CnfRegVal[1] = (short)(value >> 16);}
			}
			
			/// <summary>
			/// PlsNum and TimeNum repeat the Freq layout on operand entries 1 and 2.
			/// </summary>
			public int PlsNum16{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return  Data().OperandExpandList[1].CnfRegVal[0];}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set {  Data().OperandExpandList[1].CnfRegVal[0]=(short)value;}
			}
			
			public int PlsNum32{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return ((ushort)Data().OperandExpandList[1].CnfRegVal[1] << 16) | (ushort)Data().OperandExpandList[1].CnfRegVal[0];}
				
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set {  Data().OperandExpandList[1].CnfRegVal[0] = (short)(value & 0xffff);
					Data().OperandExpandList[1].CnfRegVal[1] = (short)(value >> 16);}
			}
			
			public int TimeNum16{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return  Data().OperandExpandList[2].CnfRegVal[0];}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set {  Data().OperandExpandList[2].CnfRegVal[0]=(short)value;}
			}
			
			public int TimeNum32{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return ((ushort)Data().OperandExpandList[2].CnfRegVal[1] << 16) | (ushort)Data().OperandExpandList[2].CnfRegVal[0];}
				
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set {  Data().OperandExpandList[2].CnfRegVal[0] = (short)(value & 0xffff);
					Data().OperandExpandList[2].CnfRegVal[1] = (short)(value >> 16);}
			}
		}

		/// <summary>
		/// Writes through the 16-bit or 32-bit properties according to the current mode, so the
		/// 16-bit path leaves CnfRegVal[1] of each entry unchanged. UDCmdFre_32 feeds Freq,
		/// TxtPLSNum_16 feeds PlsNum and UDFreq_16 feeds TimeNum.
		/// </summary>
		protected override void ControlValToInstDataZone(ref ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
		{
			PLSRInstDataZone dz = new PLSRInstDataZone(Data);
			if(RadioButton2.Checked){//16位
					dz.Freq16 = (int)UDCmdFre_32.Value;
					dz.PlsNum16 =(int)TxtPLSNum_16.Value ;
					dz.TimeNum16 = (int)UDFreq_16.Value;
			}else{
					dz.Freq32 = (int)UDCmdFre_32.Value;
					dz.PlsNum32 =(int)TxtPLSNum_16.Value ;
					dz.TimeNum32 = (int)UDFreq_16.Value;
			}
			
		}
		
		/// <summary>
		/// Reads the width that matches the current mode. A stored value outside a box's range is
		/// replaced by that box's Minimum, because assigning it to NumericUpDown.Value would throw.
		/// In 16-bit mode a TimeNum16 of -5 therefore shows as 0.
		/// </summary>
		protected override void InstDataZoneToControlVal(ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
		{
			PLSRInstDataZone dz = new PLSRInstDataZone(Data);
			if(RadioButton2.Checked){//16位
					UDCmdFre_32.Value =(dz.Freq16 >= UDCmdFre_32.Minimum && dz.Freq16 <=  UDCmdFre_32.Maximum)?dz.Freq16:UDCmdFre_32.Minimum;
					TxtPLSNum_16.Value =(dz.PlsNum16 >= TxtPLSNum_16.Minimum && dz.PlsNum16 <= TxtPLSNum_16.Maximum )?dz.PlsNum16:TxtPLSNum_16.Minimum;
					UDFreq_16.Value =(dz.TimeNum16>= UDFreq_16.Minimum && dz.TimeNum16 <= UDFreq_16.Maximum)?dz.TimeNum16:UDFreq_16.Minimum;
			}else {
					UDCmdFre_32.Value =(dz.Freq32 >= UDCmdFre_32.Minimum && dz.Freq32 <=  UDCmdFre_32.Maximum)?dz.Freq32:UDCmdFre_32.Minimum;
					TxtPLSNum_16.Value =(dz.PlsNum32 >= TxtPLSNum_16.Minimum && dz.PlsNum32 <= TxtPLSNum_16.Maximum )?dz.PlsNum32:TxtPLSNum_16.Minimum;
					UDFreq_16.Value =(dz.TimeNum32>= UDFreq_16.Minimum && dz.TimeNum32 <= UDFreq_16.Maximum)?dz.TimeNum32:UDFreq_16.Minimum;
			}
		}

		protected override void SetInstruction(){
			// Only the operator PLSR selects 16-bit mode, and any other operator selects 32-bit.
			// Changing which button is checked raises CheckedChanged, which reapplies the value
			// ranges.
			ELSAREL.LorsaTix.PLCforms.LadNode ln = InstExData.GetLadNode();
			if(ln.Operator == "PLSR") RadioButton2.Checked = true;
			else RadioButton1.Checked = true;
			// Clears all four boxes before filling them from operands 0 to 3.
			SetTxtErr_None();
			TxtPLSNum_32.Text = ln.GetStrOperand(0);
			txtTimSetVal.Text = ln.GetStrOperand(1);
			txtOperand2.Text = ln.GetStrOperand(2);
			txtOperand3.Text = ln.GetStrOperand(3);
		}

		/// <summary>
		/// Needed because RadioButton2 is checked in InitializeComponent before its CheckedChanged
		/// handler is attached, so the initial ranges are never applied there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PLSRForm2_Load(object sender, System.EventArgs e)
		{
			UpdateValueRanges();
		}

		protected override void SetTxtErr_None(){
			txtOperand3.Text = "";
			txtOperand2.Text = "";
			TxtPLSNum_32.Text = "";
			txtTimSetVal.Text = "";
		}
		
		/// <summary>
		/// Joins the mnemonic, D-prefixed in 32-bit mode, and the four operand texts with single
		/// spaces, giving for example "DPLSR D0 D2 D4 Y0". Empty boxes leave adjacent spaces.
		/// </summary>
		protected override string GetInstStr(){
			return (RadioButton2.Checked ?"":"D")+"PLSR" +" "+ TxtPLSNum_32.Text +" "+ txtTimSetVal.Text +" "+ txtOperand2.Text+" "+ txtOperand3.Text;
		}
		
		/// <summary>
		/// TxtPLSNum_32 and txtTimSetVal hold operand texts 0 and 1, and txtOperand2 and
		/// txtOperand3 hold operands 2 and 3.
		/// </summary>
		private System.Windows.Forms.TextBox txtOperand3;
		private System.Windows.Forms.Label Label14;
		private System.Windows.Forms.TextBox txtOperand2;
		private System.Windows.Forms.Label Label15;
		private System.Windows.Forms.TextBox TxtPLSNum_32;
		private System.Windows.Forms.Label Label19;
		private System.Windows.Forms.TextBox txtTimSetVal;
		private System.Windows.Forms.Label Label20;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Checked means 16-bit PLSR, and RadioButton1 means 32-bit DPLSR. Both buttons raise
		/// RadioButton_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.RadioButton RadioButton2;
		private System.Windows.Forms.RadioButton RadioButton1;
		private System.Windows.Forms.GroupBox GroupBox3;
		/// <summary>
		/// TxtPLSNum_16, UDCmdFre_32 and UDFreq_16 hold the values exchanged with PlsNum, Freq and
		/// TimeNum.
		/// </summary>
		private System.Windows.Forms.NumericUpDown TxtPLSNum_16;
		private System.Windows.Forms.Label Label16;
		private System.Windows.Forms.NumericUpDown UDCmdFre_32;
		private System.Windows.Forms.Label Label13;
		private System.Windows.Forms.NumericUpDown UDFreq_16;
		private System.Windows.Forms.Label Label18;
		
	}
}
