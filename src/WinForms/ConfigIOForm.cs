/*
 * Lets the user edit a PLC's digital I/O settings: an input filter time, an input channel map, an
 * output channel map and a two-level property for each input, with every table shown as rows of
 * eight cells. PLCDataToTempData must run before the form loads, because loading sizes the grids
 * and combo lists from the private arrays it fills. The grids show and edit those arrays; clicking
 * a cell moves the current tab's combo box over it, and a selection writes the value back into the
 * cell. dI_TmpData parses the grids back into the arrays, and from there TempDataToPLCData copies
 * them into the PLC object while WriteDataToPLC sends them over its Comms link. ReadDataFromPLC
 * reads them back from Comms and refreshes the grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Logging;
using ELSAREL;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.Common;

namespace ELSAREL.LorsaTix.WinForms
{
	/// <summary>
	/// Description of ConfigIOForm.
	/// </summary>
	public class ConfigIOForm : Form
	{
		#region Controls
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.TabControl tabCntl_DIOConfig;
		private System.Windows.Forms.TabPage tabPage_DI;
		private System.Windows.Forms.TabPage tabPage_DO;
		private System.Windows.Forms.TabPage tabPage_LK;
		private System.Windows.Forms.DataGridView dgv_DiConfig;
		private System.Windows.Forms.DataGridView dgv_DoConfig;
		private System.Windows.Forms.ComboBox cmb_DI;
		private System.Windows.Forms.ComboBox cmb_DO;
		private System.Windows.Forms.ComboBox cmb_LK;
		private System.Windows.Forms.DataGridView dgv_LKConfig;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI0;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI1;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI2;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI3;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI4;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI5;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI6;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DI7;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO0;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO1;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO2;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO3;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO4;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO5;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO6;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DO7;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK0;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK1;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK2;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK3;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK4;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK5;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK6;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_LK7;
		#endregion
		
		#region MemberVariables
		public ConfigPageEnum CurPage;
		/// <summary>
		/// A single form is shared through GetInstance, and every instance reads and writes the PLC
		/// object stored here.
		/// </summary>
		private static ConfigIOForm instance = null;
		private static PLC plcInstance = null;
		/// <summary>
		/// Working copies of the PLC values that the grids edit; nothing reaches the PLC object or
		/// device until TempDataToPLCData or WriteDataToPLC runs.
		/// </summary>
		private UInt16 dI_FILTERTIME;
		private Int16[] dI_I_MAP;
		private Int16[] dI_O_MAP;
		private Int16[] dI_I_PORP;
		#endregion
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so only base.Dispose does any work here.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout: numericUpDown1 is limited to 1..65535, each combo's
		/// SelectedIndexChanged goes to EditCommboxValueChanged, each grid's CellClick goes to
		/// EditDIItemSetting, and Load goes to ConfigIOFormLoad.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigIOForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.tabCntl_DIOConfig = new System.Windows.Forms.TabControl();
			this.tabPage_DI = new System.Windows.Forms.TabPage();
			this.cmb_DI = new System.Windows.Forms.ComboBox();
			this.dgv_DiConfig = new System.Windows.Forms.DataGridView();
			this.col_DI0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DI1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DI2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DI3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DI4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DI5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DI6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DI7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage_DO = new System.Windows.Forms.TabPage();
			this.cmb_DO = new System.Windows.Forms.ComboBox();
			this.dgv_DoConfig = new System.Windows.Forms.DataGridView();
			this.col_DO0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DO1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DO2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DO3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DO4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DO5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DO6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_DO7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage_LK = new System.Windows.Forms.TabPage();
			this.cmb_LK = new System.Windows.Forms.ComboBox();
			this.dgv_LKConfig = new System.Windows.Forms.DataGridView();
			this.col_LK0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_LK1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_LK2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_LK3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_LK4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_LK5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_LK6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_LK7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.tabCntl_DIOConfig.SuspendLayout();
			this.tabPage_DI.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_DiConfig)).BeginInit();
			this.tabPage_DO.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_DoConfig)).BeginInit();
			this.tabPage_LK.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_LKConfig)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// numericUpDown1
			// 
			resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
			this.numericUpDown1.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// tabCntl_DIOConfig
			// 
			this.tabCntl_DIOConfig.Controls.Add(this.tabPage_DI);
			this.tabCntl_DIOConfig.Controls.Add(this.tabPage_DO);
			this.tabCntl_DIOConfig.Controls.Add(this.tabPage_LK);
			resources.ApplyResources(this.tabCntl_DIOConfig, "tabCntl_DIOConfig");
			this.tabCntl_DIOConfig.Name = "tabCntl_DIOConfig";
			this.tabCntl_DIOConfig.SelectedIndex = 0;
			// 
			// tabPage_DI
			// 
			this.tabPage_DI.Controls.Add(this.cmb_DI);
			this.tabPage_DI.Controls.Add(this.dgv_DiConfig);
			resources.ApplyResources(this.tabPage_DI, "tabPage_DI");
			this.tabPage_DI.Name = "tabPage_DI";
			this.tabPage_DI.UseVisualStyleBackColor = true;
			// 
			// cmb_DI
			// 
			this.cmb_DI.DropDownWidth = 100;
			resources.ApplyResources(this.cmb_DI, "cmb_DI");
			this.cmb_DI.FormattingEnabled = true;
			this.cmb_DI.Name = "cmb_DI";
			this.cmb_DI.SelectedIndexChanged += new System.EventHandler(this.EditCommboxValueChanged);
			// 
			// dgv_DiConfig
			// 
			this.dgv_DiConfig.AllowUserToAddRows = false;
			this.dgv_DiConfig.AllowUserToDeleteRows = false;
			this.dgv_DiConfig.AllowUserToResizeColumns = false;
			this.dgv_DiConfig.AllowUserToResizeRows = false;
			this.dgv_DiConfig.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv_DiConfig.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgv_DiConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_DiConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.col_DI0,
			this.col_DI1,
			this.col_DI2,
			this.col_DI3,
			this.col_DI4,
			this.col_DI5,
			this.col_DI6,
			this.col_DI7});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgv_DiConfig.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.dgv_DiConfig, "dgv_DiConfig");
			this.dgv_DiConfig.MultiSelect = false;
			this.dgv_DiConfig.Name = "dgv_DiConfig";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv_DiConfig.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgv_DiConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.dgv_DiConfig.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.dgv_DiConfig.RowTemplate.Height = 23;
			this.dgv_DiConfig.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EditDIItemSetting);
			// 
			// col_DI0
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.col_DI0.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.col_DI0, "col_DI0");
			this.col_DI0.Name = "col_DI0";
			this.col_DI0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DI1
			// 
			resources.ApplyResources(this.col_DI1, "col_DI1");
			this.col_DI1.Name = "col_DI1";
			this.col_DI1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DI2
			// 
			resources.ApplyResources(this.col_DI2, "col_DI2");
			this.col_DI2.Name = "col_DI2";
			this.col_DI2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DI3
			// 
			resources.ApplyResources(this.col_DI3, "col_DI3");
			this.col_DI3.Name = "col_DI3";
			this.col_DI3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DI4
			// 
			resources.ApplyResources(this.col_DI4, "col_DI4");
			this.col_DI4.Name = "col_DI4";
			this.col_DI4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DI5
			// 
			resources.ApplyResources(this.col_DI5, "col_DI5");
			this.col_DI5.Name = "col_DI5";
			this.col_DI5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DI6
			// 
			resources.ApplyResources(this.col_DI6, "col_DI6");
			this.col_DI6.Name = "col_DI6";
			this.col_DI6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DI7
			// 
			resources.ApplyResources(this.col_DI7, "col_DI7");
			this.col_DI7.Name = "col_DI7";
			this.col_DI7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// tabPage_DO
			// 
			this.tabPage_DO.Controls.Add(this.cmb_DO);
			this.tabPage_DO.Controls.Add(this.dgv_DoConfig);
			resources.ApplyResources(this.tabPage_DO, "tabPage_DO");
			this.tabPage_DO.Name = "tabPage_DO";
			this.tabPage_DO.UseVisualStyleBackColor = true;
			// 
			// cmb_DO
			// 
			this.cmb_DO.DropDownWidth = 100;
			resources.ApplyResources(this.cmb_DO, "cmb_DO");
			this.cmb_DO.FormattingEnabled = true;
			this.cmb_DO.Name = "cmb_DO";
			this.cmb_DO.SelectedIndexChanged += new System.EventHandler(this.EditCommboxValueChanged);
			// 
			// dgv_DoConfig
			// 
			this.dgv_DoConfig.AllowUserToAddRows = false;
			this.dgv_DoConfig.AllowUserToDeleteRows = false;
			this.dgv_DoConfig.AllowUserToResizeColumns = false;
			this.dgv_DoConfig.AllowUserToResizeRows = false;
			this.dgv_DoConfig.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv_DoConfig.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.dgv_DoConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_DoConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.col_DO0,
			this.col_DO1,
			this.col_DO2,
			this.col_DO3,
			this.col_DO4,
			this.col_DO5,
			this.col_DO6,
			this.col_DO7});
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgv_DoConfig.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.dgv_DoConfig, "dgv_DoConfig");
			this.dgv_DoConfig.MultiSelect = false;
			this.dgv_DoConfig.Name = "dgv_DoConfig";
			this.dgv_DoConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.dgv_DoConfig.RowsDefaultCellStyle = dataGridViewCellStyle8;
			this.dgv_DoConfig.RowTemplate.Height = 23;
			this.dgv_DoConfig.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EditDIItemSetting);
			// 
			// col_DO0
			// 
			resources.ApplyResources(this.col_DO0, "col_DO0");
			this.col_DO0.Name = "col_DO0";
			this.col_DO0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DO1
			// 
			resources.ApplyResources(this.col_DO1, "col_DO1");
			this.col_DO1.Name = "col_DO1";
			this.col_DO1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DO2
			// 
			resources.ApplyResources(this.col_DO2, "col_DO2");
			this.col_DO2.Name = "col_DO2";
			this.col_DO2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DO3
			// 
			resources.ApplyResources(this.col_DO3, "col_DO3");
			this.col_DO3.Name = "col_DO3";
			this.col_DO3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DO4
			// 
			resources.ApplyResources(this.col_DO4, "col_DO4");
			this.col_DO4.Name = "col_DO4";
			this.col_DO4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DO5
			// 
			resources.ApplyResources(this.col_DO5, "col_DO5");
			this.col_DO5.Name = "col_DO5";
			this.col_DO5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DO6
			// 
			resources.ApplyResources(this.col_DO6, "col_DO6");
			this.col_DO6.Name = "col_DO6";
			this.col_DO6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_DO7
			// 
			resources.ApplyResources(this.col_DO7, "col_DO7");
			this.col_DO7.Name = "col_DO7";
			this.col_DO7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// tabPage_LK
			// 
			this.tabPage_LK.Controls.Add(this.cmb_LK);
			this.tabPage_LK.Controls.Add(this.dgv_LKConfig);
			resources.ApplyResources(this.tabPage_LK, "tabPage_LK");
			this.tabPage_LK.Name = "tabPage_LK";
			this.tabPage_LK.UseVisualStyleBackColor = true;
			// 
			// cmb_LK
			// 
			this.cmb_LK.DropDownWidth = 49;
			resources.ApplyResources(this.cmb_LK, "cmb_LK");
			this.cmb_LK.FormattingEnabled = true;
			this.cmb_LK.Name = "cmb_LK";
			this.cmb_LK.SelectedIndexChanged += new System.EventHandler(this.EditCommboxValueChanged);
			// 
			// dgv_LKConfig
			// 
			this.dgv_LKConfig.AllowUserToAddRows = false;
			this.dgv_LKConfig.AllowUserToDeleteRows = false;
			this.dgv_LKConfig.AllowUserToResizeColumns = false;
			this.dgv_LKConfig.AllowUserToResizeRows = false;
			this.dgv_LKConfig.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv_LKConfig.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.dgv_LKConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_LKConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.col_LK0,
			this.col_LK1,
			this.col_LK2,
			this.col_LK3,
			this.col_LK4,
			this.col_LK5,
			this.col_LK6,
			this.col_LK7});
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgv_LKConfig.DefaultCellStyle = dataGridViewCellStyle10;
			resources.ApplyResources(this.dgv_LKConfig, "dgv_LKConfig");
			this.dgv_LKConfig.MultiSelect = false;
			this.dgv_LKConfig.Name = "dgv_LKConfig";
			this.dgv_LKConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.dgv_LKConfig.RowsDefaultCellStyle = dataGridViewCellStyle11;
			this.dgv_LKConfig.RowTemplate.Height = 23;
			this.dgv_LKConfig.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EditDIItemSetting);
			// 
			// col_LK0
			// 
			resources.ApplyResources(this.col_LK0, "col_LK0");
			this.col_LK0.Name = "col_LK0";
			this.col_LK0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_LK1
			// 
			resources.ApplyResources(this.col_LK1, "col_LK1");
			this.col_LK1.Name = "col_LK1";
			this.col_LK1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_LK2
			// 
			resources.ApplyResources(this.col_LK2, "col_LK2");
			this.col_LK2.Name = "col_LK2";
			this.col_LK2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_LK3
			// 
			resources.ApplyResources(this.col_LK3, "col_LK3");
			this.col_LK3.Name = "col_LK3";
			this.col_LK3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_LK4
			// 
			resources.ApplyResources(this.col_LK4, "col_LK4");
			this.col_LK4.Name = "col_LK4";
			this.col_LK4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_LK5
			// 
			resources.ApplyResources(this.col_LK5, "col_LK5");
			this.col_LK5.Name = "col_LK5";
			this.col_LK5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_LK6
			// 
			resources.ApplyResources(this.col_LK6, "col_LK6");
			this.col_LK6.Name = "col_LK6";
			this.col_LK6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// col_LK7
			// 
			resources.ApplyResources(this.col_LK7, "col_LK7");
			this.col_LK7.Name = "col_LK7";
			this.col_LK7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ConfigIOForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabCntl_DIOConfig);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label1);
			this.Name = "ConfigIOForm";
			this.Load += new System.EventHandler(this.ConfigIOFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.tabCntl_DIOConfig.ResumeLayout(false);
			this.tabPage_DI.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_DiConfig)).EndInit();
			this.tabPage_DO.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_DoConfig)).EndInit();
			this.tabPage_LK.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_LKConfig)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ConfigIOForm GetInstance(PLC mPLC)
		{
			// A closed form is disposed, so a new one is built then; the PLC reference is
			// refreshed on every call, but the working arrays are not reloaded here.
			if (instance == null || instance.IsDisposed)
			{
				instance = new ConfigIOForm(mPLC);
			}
			plcInstance = mPLC;
			return instance;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ConfigIOForm(PLC mPLC)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			this.CurPage = ConfigPageEnum.IO;
			
			plcInstance = mPLC;
		}
		
				
		/// <summary>
		/// Runs once when the form loads, so dI_I_MAP, dI_O_MAP and dI_I_PORP must already be
		/// filled or this throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ConfigIOFormLoad(object sender, EventArgs e)
		{
			initDIComboBox(cmb_DI, "I");
			initDIComboBox(cmb_DO, "O");
			
			initLKComboBox(cmb_LK);					
						
			// Rounds up to whole rows of eight: 32 entries give 4 rows, while 20 give 2 + 1 = 3.
			dgv_DiConfig.RowCount = dI_I_MAP.Length/8 + (dI_I_MAP.Length%8==0?0:1);
			dgv_DoConfig.RowCount = dI_O_MAP.Length/8 + (dI_O_MAP.Length%8==0?0:1);
			dgv_LKConfig.RowCount = dI_I_PORP.Length/8 + (dI_I_PORP.Length%8==0?0:1);
			
			// Marks the trailing cells of a partial last row with " ", which EditDIItemSetting
			// treats as unused; InitIOPanelInfo runs afterwards and overwrites any of these cells
			// that still map to an entry.
			if(dI_I_MAP.Length % 8 > 0)//some index not use.
			{
				for(int loop = dI_I_MAP.Length % 8 - 1; loop < dgv_DiConfig.ColumnCount; loop ++)
				{
					dgv_DiConfig[loop, dgv_DiConfig.RowCount - 1].Value = " ";
				}
			}
			
			if(dI_O_MAP.Length % 8 > 0)//some index not use.
			{
				for(int loop = dI_O_MAP.Length % 8 - 1; loop < dgv_DoConfig.ColumnCount; loop ++)
				{
					dgv_DoConfig[loop, dgv_DoConfig.RowCount - 1].Value = " ";
				}
			}
			
			if(dI_I_PORP.Length % 8 > 0)//some index not use.
			{
				for(int loop = dI_I_PORP.Length % 8 - 1; loop < dgv_LKConfig.ColumnCount; loop ++)
				{
					dgv_LKConfig[loop, dgv_LKConfig.RowCount - 1].Value = " ";
				}
			}
			
			for(int loop = 0; loop < dgv_DiConfig.RowCount; loop++)
			{
				// Row headers show the first channel of the row in octal: row 1 becomes "DI010"
				// and row 2 becomes "DI020".
				dgv_DiConfig.Rows[loop].HeaderCell.Value = "DI0" + Convert.ToString(loop*8, 8);//Addrees.
			}
			
			for(int loop = 0; loop < dgv_DoConfig.RowCount; loop++)
			{
				dgv_DoConfig.Rows[loop].HeaderCell.Value = "DO0" + Convert.ToString(loop*8, 8);//Addrees.
			}
			
			for(int loop = 0; loop < dgv_LKConfig.RowCount; loop++)
			{
				// The property grid holds one cell per input, so its rows carry input addresses.
				dgv_LKConfig.Rows[loop].HeaderCell.Value = "DI0" + Convert.ToString(loop*8, 8);//Addrees.
			}
			
			InitIOPanelInfo();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InitIOPanelInfo()
		{
			// Minimum is 1, so this is true only for a filter time of at least 1; a 0 leaves the
			// control unchanged.
			if(dI_FILTERTIME > (UInt16)numericUpDown1.Minimum - 1) numericUpDown1.Value = dI_FILTERTIME;
			
			for(int loop = 0; loop < dgv_DiConfig.RowCount; loop++)
			{
				for(int subLoop = 0; subLoop < dgv_DiConfig.ColumnCount && loop*8+subLoop < dI_I_MAP.Length; subLoop++)
				{
					// Entries are shown in octal, so a stored 10 appears as "12".
					dgv_DiConfig[subLoop, loop].Value = Convert.ToString(dI_I_MAP[loop*8+subLoop], 8);
					
				}
			}
			
			for(int loop = 0; loop < dgv_DoConfig.RowCount; loop++)
			{
				for(int subLoop = 0; subLoop < dgv_DoConfig.ColumnCount && loop*8+subLoop < dI_O_MAP.Length; subLoop++)
				{
					dgv_DoConfig[subLoop, loop].Value = Convert.ToString(dI_O_MAP[loop*8+subLoop], 8);					
				}
			}
			
			for(int loop = 0; loop < dgv_LKConfig.RowCount; loop++)
			{
				for(int subLoop = 0; subLoop < dgv_LKConfig.ColumnCount && loop*8+subLoop < dI_I_PORP.Length; subLoop++)
				{
					// A property of 0 shows as "1" and any other value shows as "2".
					dgv_LKConfig[ subLoop,loop].Value = dI_I_PORP[loop*8+subLoop] ==0? "1": "2";
				}
			}
			
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void PLCDataToTempData()
		{
			dI_FILTERTIME = plcInstance.Data.IOFilterTime;
			
			// Copies into new arrays so that grid edits leave the PLC object's arrays untouched
			// until TempDataToPLCData.
			dI_I_MAP = new Int16[plcInstance.Data.IO_I_Map.Length];//32
			Array.Copy(plcInstance.Data.IO_I_Map, dI_I_MAP, dI_I_MAP.Length);
			
			dI_O_MAP = new Int16[plcInstance.Data.IO_O_Map.Length];//32
			Array.Copy(plcInstance.Data.IO_O_Map, dI_O_MAP, dI_O_MAP.Length);
			
			dI_I_PORP = new Int16[plcInstance.Data.IO_I_Prop.Length];//32
			Array.Copy(plcInstance.Data.IO_I_Prop, dI_I_PORP, dI_I_PORP.Length);
			
		}
				
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void dI_TmpData()
		{
			// The control's 1..65535 range always fits in UInt16.
			dI_FILTERTIME = (UInt16)numericUpDown1.Value;
			
			for(int loop = 0; loop < dgv_DiConfig.RowCount; loop++)
			{
				for(int subLoop = 0; subLoop < dgv_DiConfig.ColumnCount && loop*8+subLoop < dI_I_MAP.Length; subLoop++)
				{
					// Reads the cell text back as octal, so "12" becomes 10; only cells inside the
					// array length are read, which skips the " " placeholders.
					dI_I_MAP[loop*8+subLoop] = Convert.ToInt16(dgv_DiConfig[ subLoop, loop].Value.ToString(), 8);
					
				}
			}
			
			for(int loop = 0; loop < dgv_DoConfig.RowCount; loop++)
			{
				for(int subLoop = 0; subLoop < dgv_DoConfig.ColumnCount && loop*8+subLoop < dI_O_MAP.Length; subLoop++)
				{
					dI_O_MAP[loop*8+subLoop] = Convert.ToInt16(dgv_DoConfig[ subLoop, loop].Value.ToString(), 8);
					
				}
			}
			
			for(int loop = 0; loop < dgv_LKConfig.RowCount; loop++)
			{
				for(int subLoop = 0; subLoop < dgv_LKConfig.ColumnCount && loop*8+subLoop < dI_I_PORP.Length; subLoop++)
				{
					// "1" is stored as 0 and anything else as 1, so a property of 3 that was
					// loaded as "2" comes back as 1.
					dI_I_PORP[loop*8+subLoop] = dgv_LKConfig[ subLoop,loop].Value.ToString() == "1"? (Int16)0: (Int16)1;
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool TempDataToPLCData()
		{
			// Pulls the current grid contents into the working arrays first, then replaces each
			// PLC array with a new one of its existing length and copies the working values in. It
			// always returns true.
			dI_TmpData();
			
			plcInstance.Data.IOFilterTime = dI_FILTERTIME;
			
			plcInstance.Data.IO_I_Map = new Int16[plcInstance.Data.IO_I_Map.Length];//32
			Array.Copy(dI_I_MAP, plcInstance.Data.IO_I_Map, dI_I_MAP.Length);
			
			plcInstance.Data.IO_O_Map = new Int16[plcInstance.Data.IO_O_Map.Length];//32
			Array.Copy(dI_O_MAP, plcInstance.Data.IO_O_Map, dI_O_MAP.Length);
			
			plcInstance.Data.IO_I_Prop = new Int16[plcInstance.Data.IO_I_Prop.Length];//32
			Array.Copy(dI_I_PORP, plcInstance.Data.IO_I_Prop, dI_I_PORP.Length);
			
			return true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool WriteDataToPLC()
		{
			ErrCodeEnum rdState;
			
			dI_TmpData();
			
			// Each later write runs only if every earlier one returned OK, so the first failure
			// leaves the remaining blocks unwritten and the method returns false.
			rdState = plcInstance.Comms.WritePLCReg( 26624, dI_FILTERTIME );
			if (rdState == ErrCodeEnum.OK)
				rdState = plcInstance.Comms.WritePLCReg( 26634, dI_I_MAP.Length, dI_I_MAP );
			if (rdState == ErrCodeEnum.OK)	
			rdState = plcInstance.Comms.WritePLCReg( 26698, dI_O_MAP.Length, dI_O_MAP );
			if (rdState == ErrCodeEnum.OK)
				rdState = plcInstance.Comms.WritePLCReg( 26762, dI_I_PORP.Length, dI_I_PORP );
			
			if (rdState != ErrCodeEnum.OK) return false;
			else return true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ReadDataFromPLC()
		{
			//Data update.		
			ErrCodeEnum rdState;
			
			// Block lengths come from the current arrays, so PLCDataToTempData must have run
			// first; each read replaces its array through out. If a read fails, values already
			// read stay in the fields, but the grids are not refreshed.
			rdState = plcInstance.Comms.ReadPLCReg( 26624, out dI_FILTERTIME );
			if (rdState == ErrCodeEnum.OK)
				rdState = plcInstance.Comms.ReadPLCReg( 26634, dI_I_MAP.Length, out dI_I_MAP );
			if (rdState == ErrCodeEnum.OK)	
				rdState = plcInstance.Comms.ReadPLCReg( 26698, dI_O_MAP.Length, out dI_O_MAP );
			if (rdState == ErrCodeEnum.OK)
				rdState = plcInstance.Comms.ReadPLCReg( 26762, dI_I_PORP.Length, out dI_I_PORP );
			
			if (rdState == ErrCodeEnum.OK) {
				InitIOPanelInfo();
				return true;
			} else return false;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void initDIComboBox(ComboBox cmb, string preStr)
		{
			cmb.Items.Clear();
			
			ItemStruct item;
			// Both the input and output lists get one item per input-map entry, named with the
			// prefix and an octal index ("I7", then "I10") and valued with the decimal index.
			for(int loop = 0; loop < dI_I_MAP.Length; loop++)
			{
				item.Name = preStr + Convert.ToString(loop, 8);
				item.Value = loop;
				cmb.Items.Add(item);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void initLKComboBox(ComboBox cmb)
		{
			cmb.Items.Clear();
//KeyLevel Combox Setting.
			ItemStruct item;
			// Both level items carry Value 0; EditCommboxValueChanged writes the item's Name to
			// the property grid, not its Value.
			item.Name = "1";
			item.Value = 0;
			cmb.Items.Add(item);
			
			item.Name = "2";
			item.Value = 0;
			cmb.Items.Add(item);			
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void EditDIItemSetting(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks report an index of -1 and open no editor.
			if(e.RowIndex < 0 || e.ColumnIndex < 0 ) return;
			
			DataGridView curSender = (DataGridView)sender;
			// A " " cell is unused, so clicking it opens no editor.
			if(curSender[e.ColumnIndex, e.RowIndex].Value == null || curSender[e.ColumnIndex, e.RowIndex].Value.ToString() != " ")
			{	
				ComboBox cmb;
				Rectangle cellRect = curSender.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

				// The combo is chosen by tab index rather than by sender: 0 for inputs, 1 for
				// outputs, anything else for properties.
				if(tabCntl_DIOConfig.SelectedIndex == 0) cmb = cmb_DI;
				else if(tabCntl_DIOConfig.SelectedIndex == 1) cmb = cmb_DO;
				else cmb = cmb_LK;
				
				cmb.Left = cellRect.Left+3;
				cmb.Top = cellRect.Top+3;

				
				// The property combo is given 0 for a "1" cell and 1 for any other text.
				if(cmb == cmb_LK)
					AppHelper.SelectComboItem(cmb,
					Convert.ToInt16(
						(curSender[e.ColumnIndex, e.RowIndex].Value.ToString() == "1"? "0": "1"),
						8
					));
					
				else
					AppHelper.SelectComboItem(cmb, Convert.ToInt16(curSender[e.ColumnIndex, e.RowIndex].Value.ToString(), 8));
												
				cmb.Text = curSender[e.ColumnIndex, e.RowIndex].Value.ToString();
				cmb.Visible = true;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void EditCommboxValueChanged(object sender, EventArgs e)
		{
			
			DataGridView curGrid;
			
			ComboBox cmbBox = (ComboBox)sender;
			
			// For map tabs the selected item's Value is the channel index, written back in octal:
			// item "I12" (Value 10) puts "12" in the current cell.
			Int16 curSelItemIdx = Int16.Parse(AppHelper.GetComboValue(cmbBox).ToString() );
			if(tabCntl_DIOConfig.SelectedIndex == 0) 
			{
				curGrid = dgv_DiConfig;
				
				curGrid.CurrentCell.Value = Convert.ToString(curSelItemIdx, 8);
			}
			else if(tabCntl_DIOConfig.SelectedIndex == 1) 
			{
				curGrid = dgv_DoConfig;
				
				curGrid.CurrentCell.Value = Convert.ToString(curSelItemIdx, 8);
			}
			else
			{
				curGrid = dgv_LKConfig;
				
				// For the property tab the item Name, "1" or "2", becomes the cell text.
				curGrid.CurrentCell.Value = ((ItemStruct)cmbBox.Items[cmbBox.SelectedIndex]).Name;
			}	
			// Hiding the combo ends the edit until the next cell click shows it again.
			cmbBox.Visible = false;

		}
	}
}
