/*
 * Edits the BD board setup of a PLC: three radio buttons choose no board, serial port or a custom
 * layout, and a checked list picks one of four custom layouts, each with its own group box of
 * combo boxes. The four layouts are kept in a four-slot working array whose slot order matches the
 * checked-list item order. Every slot targets register 26930, so the layouts are alternative
 * encodings of the same register. PLCDataToTempData loads the array from the shared PLC data model
 * and InitBDPanel fills the controls and shows them. TempDataToBD packs the controls back into
 * words; it runs on Leave, before WriteDataToPLC sends one slot, and before TempDataToPLCData
 * stores the array back into the model. ReadDataFromPLC reads the register for the checked layout
 * and redisplays it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.Common;
using App.Logging;
using Controls;

namespace ELSAREL.LorsaTix.WinForms
{
	/// <summary>
	/// Only one instance is used at a time, obtained through GetInstance, since the constructor is
	/// private.
	/// </summary>
	public class ConfigBDForm : Form
	{
		#region 控件
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox_BD202;
		private System.Windows.Forms.ComboBox cbBD202Out4TypeSelToV;
		private System.Windows.Forms.Label label_BD202Out4TypeSelToV;
		private System.Windows.Forms.ComboBox cbBD202Out3TypeSelToV;
		private System.Windows.Forms.Label label_BD202Out3TypeSelToV;
		private System.Windows.Forms.ComboBox cbBD202Out2TypeSelToV;
		private System.Windows.Forms.ComboBox cbBD202Out1TypeSelToV;
		private System.Windows.Forms.ComboBox cbBD202Out12TypeSelToV;
		private System.Windows.Forms.ComboBox cbBD202OutRangeType;
		private System.Windows.Forms.Label lblBD202OutRangeType;
		private System.Windows.Forms.Label lblBD202Out7TempType;
		private System.Windows.Forms.Label lblBD202Out1TempType;
		private System.Windows.Forms.Label lblBD202Out2TempType;
		private System.Windows.Forms.GroupBox groupBox_BD002;
		/// <summary>
		/// Four items whose order (0 to 3) must match the slot indices of the working array and the
		/// group boxes BD202, BD101, BD2TC and BD005 used throughout.
		/// </summary>
		private System.Windows.Forms.CheckedListBox cblcfg;
		/// <summary>
		/// Starts checked, so a fresh form with no loaded configuration reads as "not set" when
		/// TempDataToBD runs.
		/// </summary>
		private System.Windows.Forms.RadioButton rbNotSet;
		private System.Windows.Forms.RadioButton rbCustom;
		private System.Windows.Forms.RadioButton rbSerial;
		private System.Windows.Forms.GroupBox groupBox_BD101;
		private System.Windows.Forms.ComboBox cbBD101TSensorUDBD1;
		private System.Windows.Forms.Label lblBD101TSensorUDBD1;
		private System.Windows.Forms.ComboBox cbBD101TSensorUDBD2;
		private System.Windows.Forms.Label lblBD101TSensorUDBD2;
		private System.Windows.Forms.ComboBox cbBD101ADTempFilter;
		private System.Windows.Forms.ComboBox cbBD101TempType4Setup;
		private System.Windows.Forms.ComboBox cbBD101Temp2TypeSel;
		private System.Windows.Forms.ComboBox cbBD101Temp1TypeSel;
		private System.Windows.Forms.Label lblBD101ADTempFilter;
		private System.Windows.Forms.Label lblBD101TempType4Setup;
		private System.Windows.Forms.Label lblBD101Temp2TypeSel;
		private System.Windows.Forms.Label lblBD101Temp1TypeSel;
		private System.Windows.Forms.ComboBox cbBD101OutRangeType;
		private System.Windows.Forms.Label lblBD101OutRangeType;
		private System.Windows.Forms.GroupBox groupBox_BD2TC;
		private System.Windows.Forms.ComboBox cbBD2TCType2;
		private System.Windows.Forms.Label lblBD2TCType2;
		private System.Windows.Forms.ComboBox cbBD2TCType1;
		private System.Windows.Forms.Label lblBD2TCType1;
		private System.Windows.Forms.GroupBox groupBox_BD005;
		private System.Windows.Forms.ComboBox cbBD005AD4Filter;
		private System.Windows.Forms.ComboBox cbBD005AD3Filter;
		private System.Windows.Forms.Label lblBD005AD4Filter;
		private System.Windows.Forms.Label lblBD005AD3Filter;
		private System.Windows.Forms.ComboBox cbBD005AD4Type;
		private System.Windows.Forms.Label lblBD005AD4Type;
		private System.Windows.Forms.ComboBox cbBD005AD3Type;
		private System.Windows.Forms.Label lblBD005AD3Type;
		private System.Windows.Forms.ComboBox cbBD005AD2Type;
		private System.Windows.Forms.Label lblBD005AD2Type;
		private System.Windows.Forms.ComboBox cbBD005AD1Type;
		private System.Windows.Forms.Label lblBD005AD1Type;
		private System.Windows.Forms.ComboBox cbBD005AD2Filter;
		private System.Windows.Forms.ComboBox cbBD005AD1Filter;
		private System.Windows.Forms.Label lblBD005AD2Filter;
		private System.Windows.Forms.Label lblBD005AD1Filter;
		#endregion

		#region 字段
		/// <summary>
		/// Public page tag with no reads or writes anywhere in this form.
		/// </summary>
		public ConfigPageEnum CurPage = ConfigPageEnum.BD;
		/// <summary>
		/// Singleton instance; GetInstance replaces it once it has been disposed.
		/// </summary>
		private static ConfigBDForm _instance;
		/// <summary>
		/// Static, so every instance shares it; GetInstance overwrites it on each call, and all
		/// reads and writes go through its Comms and Data.
		/// </summary>
		private static PLC _mainPLC;
		/// <summary>
		/// Working copy of the four layout slots; it is null until PLCDataToTempData, TempDataToBD
		/// or ReadDataFromPLC creates it.
		/// </summary>
		private BDDataStruct[] _curBD101DataStruct;
		/// <summary>
		/// Selected layout. TempDataToPanel maps it to the radio buttons and checked items, and
		/// WriteDataToPLC uses it to choose which slot to send.
		/// </summary>
		private BDConfigEnum _curBDConfig;
		/// <summary>
		/// Re-entrancy guard for CblcfgItemCheck, whose own SetItemChecked calls raise ItemCheck
		/// again.
		/// </summary>
		private bool _isAdjust = true;
		#endregion

        #region 释放BD板资源
        /// <summary>
        ///  释放BD板资源
        /// </summary>
        /// <param name="disposing">true 需要释放</param>
		protected override void Dispose(bool disposing)
		{
			// components is only non-null when the designer created a container, so the check
			// avoids disposing nothing.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region 窗体
        /// <summary>
        /// 窗体
        /// </summary>
		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigBDForm));
			this.groupBox_BD202 = new System.Windows.Forms.GroupBox();
			this.cbBD202Out4TypeSelToV = new System.Windows.Forms.ComboBox();
			this.label_BD202Out4TypeSelToV = new System.Windows.Forms.Label();
			this.cbBD202Out3TypeSelToV = new System.Windows.Forms.ComboBox();
			this.label_BD202Out3TypeSelToV = new System.Windows.Forms.Label();
			this.cbBD202Out2TypeSelToV = new System.Windows.Forms.ComboBox();
			this.cbBD202Out1TypeSelToV = new System.Windows.Forms.ComboBox();
			this.cbBD202Out12TypeSelToV = new System.Windows.Forms.ComboBox();
			this.cbBD202OutRangeType = new System.Windows.Forms.ComboBox();
			this.lblBD202OutRangeType = new System.Windows.Forms.Label();
			this.lblBD202Out7TempType = new System.Windows.Forms.Label();
			this.lblBD202Out1TempType = new System.Windows.Forms.Label();
			this.lblBD202Out2TempType = new System.Windows.Forms.Label();
			this.groupBox_BD002 = new System.Windows.Forms.GroupBox();
			this.cblcfg = new System.Windows.Forms.CheckedListBox();
			this.rbNotSet = new System.Windows.Forms.RadioButton();
			this.rbCustom = new System.Windows.Forms.RadioButton();
			this.rbSerial = new System.Windows.Forms.RadioButton();
			this.groupBox_BD101 = new System.Windows.Forms.GroupBox();
			this.cbBD101OutRangeType = new System.Windows.Forms.ComboBox();
			this.lblBD101OutRangeType = new System.Windows.Forms.Label();
			this.cbBD101TSensorUDBD1 = new System.Windows.Forms.ComboBox();
			this.lblBD101TSensorUDBD1 = new System.Windows.Forms.Label();
			this.cbBD101TSensorUDBD2 = new System.Windows.Forms.ComboBox();
			this.lblBD101TSensorUDBD2 = new System.Windows.Forms.Label();
			this.cbBD101ADTempFilter = new System.Windows.Forms.ComboBox();
			this.cbBD101TempType4Setup = new System.Windows.Forms.ComboBox();
			this.cbBD101Temp2TypeSel = new System.Windows.Forms.ComboBox();
			this.cbBD101Temp1TypeSel = new System.Windows.Forms.ComboBox();
			this.lblBD101ADTempFilter = new System.Windows.Forms.Label();
			this.lblBD101TempType4Setup = new System.Windows.Forms.Label();
			this.lblBD101Temp2TypeSel = new System.Windows.Forms.Label();
			this.lblBD101Temp1TypeSel = new System.Windows.Forms.Label();
			this.groupBox_BD2TC = new System.Windows.Forms.GroupBox();
			this.cbBD2TCType2 = new System.Windows.Forms.ComboBox();
			this.lblBD2TCType2 = new System.Windows.Forms.Label();
			this.cbBD2TCType1 = new System.Windows.Forms.ComboBox();
			this.lblBD2TCType1 = new System.Windows.Forms.Label();
			this.groupBox_BD005 = new System.Windows.Forms.GroupBox();
			this.cbBD005AD4Filter = new System.Windows.Forms.ComboBox();
			this.cbBD005AD3Filter = new System.Windows.Forms.ComboBox();
			this.lblBD005AD4Filter = new System.Windows.Forms.Label();
			this.lblBD005AD3Filter = new System.Windows.Forms.Label();
			this.cbBD005AD4Type = new System.Windows.Forms.ComboBox();
			this.lblBD005AD4Type = new System.Windows.Forms.Label();
			this.cbBD005AD3Type = new System.Windows.Forms.ComboBox();
			this.lblBD005AD3Type = new System.Windows.Forms.Label();
			this.cbBD005AD2Type = new System.Windows.Forms.ComboBox();
			this.lblBD005AD2Type = new System.Windows.Forms.Label();
			this.cbBD005AD1Type = new System.Windows.Forms.ComboBox();
			this.lblBD005AD1Type = new System.Windows.Forms.Label();
			this.cbBD005AD2Filter = new System.Windows.Forms.ComboBox();
			this.cbBD005AD1Filter = new System.Windows.Forms.ComboBox();
			this.lblBD005AD2Filter = new System.Windows.Forms.Label();
			this.lblBD005AD1Filter = new System.Windows.Forms.Label();
			this.groupBox_BD202.SuspendLayout();
			this.groupBox_BD002.SuspendLayout();
			this.groupBox_BD101.SuspendLayout();
			this.groupBox_BD2TC.SuspendLayout();
			this.groupBox_BD005.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_BD202
			// 
			this.groupBox_BD202.AccessibleDescription = null;
			this.groupBox_BD202.AccessibleName = null;
			resources.ApplyResources(this.groupBox_BD202, "groupBox_BD202");
			this.groupBox_BD202.BackgroundImage = null;
			this.groupBox_BD202.Controls.Add(this.cbBD202Out4TypeSelToV);
			this.groupBox_BD202.Controls.Add(this.label_BD202Out4TypeSelToV);
			this.groupBox_BD202.Controls.Add(this.cbBD202Out3TypeSelToV);
			this.groupBox_BD202.Controls.Add(this.label_BD202Out3TypeSelToV);
			this.groupBox_BD202.Controls.Add(this.cbBD202Out2TypeSelToV);
			this.groupBox_BD202.Controls.Add(this.cbBD202Out1TypeSelToV);
			this.groupBox_BD202.Controls.Add(this.cbBD202Out12TypeSelToV);
			this.groupBox_BD202.Controls.Add(this.cbBD202OutRangeType);
			this.groupBox_BD202.Controls.Add(this.lblBD202OutRangeType);
			this.groupBox_BD202.Controls.Add(this.lblBD202Out7TempType);
			this.groupBox_BD202.Controls.Add(this.lblBD202Out1TempType);
			this.groupBox_BD202.Controls.Add(this.lblBD202Out2TempType);
			this.groupBox_BD202.Font = null;
			this.groupBox_BD202.Name = "groupBox_BD202";
			this.groupBox_BD202.TabStop = false;
			// 
			// cbBD202Out4TypeSelToV
			// 
			this.cbBD202Out4TypeSelToV.AccessibleDescription = null;
			this.cbBD202Out4TypeSelToV.AccessibleName = null;
			resources.ApplyResources(this.cbBD202Out4TypeSelToV, "cbBD202Out4TypeSelToV");
			this.cbBD202Out4TypeSelToV.BackgroundImage = null;
			this.cbBD202Out4TypeSelToV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD202Out4TypeSelToV.Font = null;
			this.cbBD202Out4TypeSelToV.FormattingEnabled = true;
			this.cbBD202Out4TypeSelToV.Name = "cbBD202Out4TypeSelToV";
			// 
			// label_BD202Out4TypeSelToV
			// 
			this.label_BD202Out4TypeSelToV.AccessibleDescription = null;
			this.label_BD202Out4TypeSelToV.AccessibleName = null;
			resources.ApplyResources(this.label_BD202Out4TypeSelToV, "label_BD202Out4TypeSelToV");
			this.label_BD202Out4TypeSelToV.Font = null;
			this.label_BD202Out4TypeSelToV.Name = "label_BD202Out4TypeSelToV";
			// 
			// cbBD202Out3TypeSelToV
			// 
			this.cbBD202Out3TypeSelToV.AccessibleDescription = null;
			this.cbBD202Out3TypeSelToV.AccessibleName = null;
			resources.ApplyResources(this.cbBD202Out3TypeSelToV, "cbBD202Out3TypeSelToV");
			this.cbBD202Out3TypeSelToV.BackgroundImage = null;
			this.cbBD202Out3TypeSelToV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD202Out3TypeSelToV.Font = null;
			this.cbBD202Out3TypeSelToV.FormattingEnabled = true;
			this.cbBD202Out3TypeSelToV.Name = "cbBD202Out3TypeSelToV";
			// 
			// label_BD202Out3TypeSelToV
			// 
			this.label_BD202Out3TypeSelToV.AccessibleDescription = null;
			this.label_BD202Out3TypeSelToV.AccessibleName = null;
			resources.ApplyResources(this.label_BD202Out3TypeSelToV, "label_BD202Out3TypeSelToV");
			this.label_BD202Out3TypeSelToV.Font = null;
			this.label_BD202Out3TypeSelToV.Name = "label_BD202Out3TypeSelToV";
			// 
			// cbBD202Out2TypeSelToV
			// 
			this.cbBD202Out2TypeSelToV.AccessibleDescription = null;
			this.cbBD202Out2TypeSelToV.AccessibleName = null;
			resources.ApplyResources(this.cbBD202Out2TypeSelToV, "cbBD202Out2TypeSelToV");
			this.cbBD202Out2TypeSelToV.BackgroundImage = null;
			this.cbBD202Out2TypeSelToV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD202Out2TypeSelToV.Font = null;
			this.cbBD202Out2TypeSelToV.FormattingEnabled = true;
			this.cbBD202Out2TypeSelToV.Name = "cbBD202Out2TypeSelToV";
			// 
			// cbBD202Out1TypeSelToV
			// 
			this.cbBD202Out1TypeSelToV.AccessibleDescription = null;
			this.cbBD202Out1TypeSelToV.AccessibleName = null;
			resources.ApplyResources(this.cbBD202Out1TypeSelToV, "cbBD202Out1TypeSelToV");
			this.cbBD202Out1TypeSelToV.BackgroundImage = null;
			this.cbBD202Out1TypeSelToV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD202Out1TypeSelToV.Font = null;
			this.cbBD202Out1TypeSelToV.FormattingEnabled = true;
			this.cbBD202Out1TypeSelToV.Name = "cbBD202Out1TypeSelToV";
			// 
			// cbBD202Out12TypeSelToV
			// 
			this.cbBD202Out12TypeSelToV.AccessibleDescription = null;
			this.cbBD202Out12TypeSelToV.AccessibleName = null;
			resources.ApplyResources(this.cbBD202Out12TypeSelToV, "cbBD202Out12TypeSelToV");
			this.cbBD202Out12TypeSelToV.BackgroundImage = null;
			this.cbBD202Out12TypeSelToV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD202Out12TypeSelToV.Font = null;
			this.cbBD202Out12TypeSelToV.FormattingEnabled = true;
			this.cbBD202Out12TypeSelToV.Name = "cbBD202Out12TypeSelToV";
			// 
			// cbBD202OutRangeType
			// 
			this.cbBD202OutRangeType.AccessibleDescription = null;
			this.cbBD202OutRangeType.AccessibleName = null;
			resources.ApplyResources(this.cbBD202OutRangeType, "cbBD202OutRangeType");
			this.cbBD202OutRangeType.BackgroundImage = null;
			this.cbBD202OutRangeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD202OutRangeType.Font = null;
			this.cbBD202OutRangeType.FormattingEnabled = true;
			this.cbBD202OutRangeType.Name = "cbBD202OutRangeType";
			// 
			// lblBD202OutRangeType
			// 
			this.lblBD202OutRangeType.AccessibleDescription = null;
			this.lblBD202OutRangeType.AccessibleName = null;
			resources.ApplyResources(this.lblBD202OutRangeType, "lblBD202OutRangeType");
			this.lblBD202OutRangeType.Font = null;
			this.lblBD202OutRangeType.Name = "lblBD202OutRangeType";
			// 
			// lblBD202Out7TempType
			// 
			this.lblBD202Out7TempType.AccessibleDescription = null;
			this.lblBD202Out7TempType.AccessibleName = null;
			resources.ApplyResources(this.lblBD202Out7TempType, "lblBD202Out7TempType");
			this.lblBD202Out7TempType.Font = null;
			this.lblBD202Out7TempType.Name = "lblBD202Out7TempType";
			// 
			// lblBD202Out1TempType
			// 
			this.lblBD202Out1TempType.AccessibleDescription = null;
			this.lblBD202Out1TempType.AccessibleName = null;
			resources.ApplyResources(this.lblBD202Out1TempType, "lblBD202Out1TempType");
			this.lblBD202Out1TempType.Font = null;
			this.lblBD202Out1TempType.Name = "lblBD202Out1TempType";
			// 
			// lblBD202Out2TempType
			// 
			this.lblBD202Out2TempType.AccessibleDescription = null;
			this.lblBD202Out2TempType.AccessibleName = null;
			resources.ApplyResources(this.lblBD202Out2TempType, "lblBD202Out2TempType");
			this.lblBD202Out2TempType.Font = null;
			this.lblBD202Out2TempType.Name = "lblBD202Out2TempType";
			// 
			// groupBox_BD002
			// 
			this.groupBox_BD002.AccessibleDescription = null;
			this.groupBox_BD002.AccessibleName = null;
			resources.ApplyResources(this.groupBox_BD002, "groupBox_BD002");
			this.groupBox_BD002.BackgroundImage = null;
			this.groupBox_BD002.Controls.Add(this.cblcfg);
			this.groupBox_BD002.Controls.Add(this.rbNotSet);
			this.groupBox_BD002.Controls.Add(this.rbCustom);
			this.groupBox_BD002.Controls.Add(this.rbSerial);
			this.groupBox_BD002.Font = null;
			this.groupBox_BD002.Name = "groupBox_BD002";
			this.groupBox_BD002.TabStop = false;
			// 
			// cblcfg
			// 
			this.cblcfg.AccessibleDescription = null;
			this.cblcfg.AccessibleName = null;
			resources.ApplyResources(this.cblcfg, "cblcfg");
			this.cblcfg.BackgroundImage = null;
			this.cblcfg.CheckOnClick = true;
			this.cblcfg.Font = null;
			this.cblcfg.FormattingEnabled = true;
			this.cblcfg.Items.AddRange(new object[] {
									resources.GetString("cblcfg.Items"),
									resources.GetString("cblcfg.Items1"),
									resources.GetString("cblcfg.Items2"),
									resources.GetString("cblcfg.Items3")});
			this.cblcfg.Name = "cblcfg";
			this.cblcfg.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CblcfgItemCheck);
			// 
			// rbNotSet
			// 
			this.rbNotSet.AccessibleDescription = null;
			this.rbNotSet.AccessibleName = null;
			resources.ApplyResources(this.rbNotSet, "rbNotSet");
			this.rbNotSet.BackgroundImage = null;
			this.rbNotSet.Checked = true;
			this.rbNotSet.Font = null;
			this.rbNotSet.Name = "rbNotSet";
			this.rbNotSet.TabStop = true;
			this.rbNotSet.UseVisualStyleBackColor = true;
			// 
			// rbCustom
			// 
			this.rbCustom.AccessibleDescription = null;
			this.rbCustom.AccessibleName = null;
			resources.ApplyResources(this.rbCustom, "rbCustom");
			this.rbCustom.BackgroundImage = null;
			this.rbCustom.Font = null;
			this.rbCustom.Name = "rbCustom";
			this.rbCustom.UseVisualStyleBackColor = true;
			this.rbCustom.CheckedChanged += new System.EventHandler(this.RbCustomCheckedChanged);
			// 
			// rbSerial
			// 
			this.rbSerial.AccessibleDescription = null;
			this.rbSerial.AccessibleName = null;
			resources.ApplyResources(this.rbSerial, "rbSerial");
			this.rbSerial.BackgroundImage = null;
			this.rbSerial.Font = null;
			this.rbSerial.Name = "rbSerial";
			this.rbSerial.UseVisualStyleBackColor = true;
			// 
			// groupBox_BD101
			// 
			this.groupBox_BD101.AccessibleDescription = null;
			this.groupBox_BD101.AccessibleName = null;
			resources.ApplyResources(this.groupBox_BD101, "groupBox_BD101");
			this.groupBox_BD101.BackgroundImage = null;
			this.groupBox_BD101.Controls.Add(this.cbBD101OutRangeType);
			this.groupBox_BD101.Controls.Add(this.lblBD101OutRangeType);
			this.groupBox_BD101.Controls.Add(this.cbBD101TSensorUDBD1);
			this.groupBox_BD101.Controls.Add(this.lblBD101TSensorUDBD1);
			this.groupBox_BD101.Controls.Add(this.cbBD101TSensorUDBD2);
			this.groupBox_BD101.Controls.Add(this.lblBD101TSensorUDBD2);
			this.groupBox_BD101.Controls.Add(this.cbBD101ADTempFilter);
			this.groupBox_BD101.Controls.Add(this.cbBD101TempType4Setup);
			this.groupBox_BD101.Controls.Add(this.cbBD101Temp2TypeSel);
			this.groupBox_BD101.Controls.Add(this.cbBD101Temp1TypeSel);
			this.groupBox_BD101.Controls.Add(this.lblBD101ADTempFilter);
			this.groupBox_BD101.Controls.Add(this.lblBD101TempType4Setup);
			this.groupBox_BD101.Controls.Add(this.lblBD101Temp2TypeSel);
			this.groupBox_BD101.Controls.Add(this.lblBD101Temp1TypeSel);
			this.groupBox_BD101.Font = null;
			this.groupBox_BD101.Name = "groupBox_BD101";
			this.groupBox_BD101.TabStop = false;
			// 
			// cbBD101OutRangeType
			// 
			this.cbBD101OutRangeType.AccessibleDescription = null;
			this.cbBD101OutRangeType.AccessibleName = null;
			resources.ApplyResources(this.cbBD101OutRangeType, "cbBD101OutRangeType");
			this.cbBD101OutRangeType.BackgroundImage = null;
			this.cbBD101OutRangeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD101OutRangeType.Font = null;
			this.cbBD101OutRangeType.FormattingEnabled = true;
			this.cbBD101OutRangeType.Name = "cbBD101OutRangeType";
			// 
			// lblBD101OutRangeType
			// 
			this.lblBD101OutRangeType.AccessibleDescription = null;
			this.lblBD101OutRangeType.AccessibleName = null;
			resources.ApplyResources(this.lblBD101OutRangeType, "lblBD101OutRangeType");
			this.lblBD101OutRangeType.Font = null;
			this.lblBD101OutRangeType.Name = "lblBD101OutRangeType";
			// 
			// cbBD101TSensorUDBD1
			// 
			this.cbBD101TSensorUDBD1.AccessibleDescription = null;
			this.cbBD101TSensorUDBD1.AccessibleName = null;
			resources.ApplyResources(this.cbBD101TSensorUDBD1, "cbBD101TSensorUDBD1");
			this.cbBD101TSensorUDBD1.BackgroundImage = null;
			this.cbBD101TSensorUDBD1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD101TSensorUDBD1.Font = null;
			this.cbBD101TSensorUDBD1.FormattingEnabled = true;
			this.cbBD101TSensorUDBD1.Name = "cbBD101TSensorUDBD1";
			// 
			// lblBD101TSensorUDBD1
			// 
			this.lblBD101TSensorUDBD1.AccessibleDescription = null;
			this.lblBD101TSensorUDBD1.AccessibleName = null;
			resources.ApplyResources(this.lblBD101TSensorUDBD1, "lblBD101TSensorUDBD1");
			this.lblBD101TSensorUDBD1.Font = null;
			this.lblBD101TSensorUDBD1.Name = "lblBD101TSensorUDBD1";
			// 
			// cbBD101TSensorUDBD2
			// 
			this.cbBD101TSensorUDBD2.AccessibleDescription = null;
			this.cbBD101TSensorUDBD2.AccessibleName = null;
			resources.ApplyResources(this.cbBD101TSensorUDBD2, "cbBD101TSensorUDBD2");
			this.cbBD101TSensorUDBD2.BackgroundImage = null;
			this.cbBD101TSensorUDBD2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD101TSensorUDBD2.Font = null;
			this.cbBD101TSensorUDBD2.FormattingEnabled = true;
			this.cbBD101TSensorUDBD2.Name = "cbBD101TSensorUDBD2";
			// 
			// lblBD101TSensorUDBD2
			// 
			this.lblBD101TSensorUDBD2.AccessibleDescription = null;
			this.lblBD101TSensorUDBD2.AccessibleName = null;
			resources.ApplyResources(this.lblBD101TSensorUDBD2, "lblBD101TSensorUDBD2");
			this.lblBD101TSensorUDBD2.Font = null;
			this.lblBD101TSensorUDBD2.Name = "lblBD101TSensorUDBD2";
			// 
			// cbBD101ADTempFilter
			// 
			this.cbBD101ADTempFilter.AccessibleDescription = null;
			this.cbBD101ADTempFilter.AccessibleName = null;
			resources.ApplyResources(this.cbBD101ADTempFilter, "cbBD101ADTempFilter");
			this.cbBD101ADTempFilter.BackgroundImage = null;
			this.cbBD101ADTempFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD101ADTempFilter.Font = null;
			this.cbBD101ADTempFilter.FormattingEnabled = true;
			this.cbBD101ADTempFilter.Name = "cbBD101ADTempFilter";
			// 
			// cbBD101TempType4Setup
			// 
			this.cbBD101TempType4Setup.AccessibleDescription = null;
			this.cbBD101TempType4Setup.AccessibleName = null;
			resources.ApplyResources(this.cbBD101TempType4Setup, "cbBD101TempType4Setup");
			this.cbBD101TempType4Setup.BackgroundImage = null;
			this.cbBD101TempType4Setup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD101TempType4Setup.Font = null;
			this.cbBD101TempType4Setup.FormattingEnabled = true;
			this.cbBD101TempType4Setup.Name = "cbBD101TempType4Setup";
			// 
			// cbBD101Temp2TypeSel
			// 
			this.cbBD101Temp2TypeSel.AccessibleDescription = null;
			this.cbBD101Temp2TypeSel.AccessibleName = null;
			resources.ApplyResources(this.cbBD101Temp2TypeSel, "cbBD101Temp2TypeSel");
			this.cbBD101Temp2TypeSel.BackgroundImage = null;
			this.cbBD101Temp2TypeSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD101Temp2TypeSel.Font = null;
			this.cbBD101Temp2TypeSel.FormattingEnabled = true;
			this.cbBD101Temp2TypeSel.Name = "cbBD101Temp2TypeSel";
			// 
			// cbBD101Temp1TypeSel
			// 
			this.cbBD101Temp1TypeSel.AccessibleDescription = null;
			this.cbBD101Temp1TypeSel.AccessibleName = null;
			resources.ApplyResources(this.cbBD101Temp1TypeSel, "cbBD101Temp1TypeSel");
			this.cbBD101Temp1TypeSel.BackgroundImage = null;
			this.cbBD101Temp1TypeSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD101Temp1TypeSel.Font = null;
			this.cbBD101Temp1TypeSel.FormattingEnabled = true;
			this.cbBD101Temp1TypeSel.Name = "cbBD101Temp1TypeSel";
			// 
			// lblBD101ADTempFilter
			// 
			this.lblBD101ADTempFilter.AccessibleDescription = null;
			this.lblBD101ADTempFilter.AccessibleName = null;
			resources.ApplyResources(this.lblBD101ADTempFilter, "lblBD101ADTempFilter");
			this.lblBD101ADTempFilter.Font = null;
			this.lblBD101ADTempFilter.Name = "lblBD101ADTempFilter";
			// 
			// lblBD101TempType4Setup
			// 
			this.lblBD101TempType4Setup.AccessibleDescription = null;
			this.lblBD101TempType4Setup.AccessibleName = null;
			resources.ApplyResources(this.lblBD101TempType4Setup, "lblBD101TempType4Setup");
			this.lblBD101TempType4Setup.Font = null;
			this.lblBD101TempType4Setup.Name = "lblBD101TempType4Setup";
			// 
			// lblBD101Temp2TypeSel
			// 
			this.lblBD101Temp2TypeSel.AccessibleDescription = null;
			this.lblBD101Temp2TypeSel.AccessibleName = null;
			resources.ApplyResources(this.lblBD101Temp2TypeSel, "lblBD101Temp2TypeSel");
			this.lblBD101Temp2TypeSel.Font = null;
			this.lblBD101Temp2TypeSel.Name = "lblBD101Temp2TypeSel";
			// 
			// lblBD101Temp1TypeSel
			// 
			this.lblBD101Temp1TypeSel.AccessibleDescription = null;
			this.lblBD101Temp1TypeSel.AccessibleName = null;
			resources.ApplyResources(this.lblBD101Temp1TypeSel, "lblBD101Temp1TypeSel");
			this.lblBD101Temp1TypeSel.Font = null;
			this.lblBD101Temp1TypeSel.Name = "lblBD101Temp1TypeSel";
			// 
			// groupBox_BD2TC
			// 
			this.groupBox_BD2TC.AccessibleDescription = null;
			this.groupBox_BD2TC.AccessibleName = null;
			resources.ApplyResources(this.groupBox_BD2TC, "groupBox_BD2TC");
			this.groupBox_BD2TC.BackgroundImage = null;
			this.groupBox_BD2TC.Controls.Add(this.cbBD2TCType2);
			this.groupBox_BD2TC.Controls.Add(this.lblBD2TCType2);
			this.groupBox_BD2TC.Controls.Add(this.cbBD2TCType1);
			this.groupBox_BD2TC.Controls.Add(this.lblBD2TCType1);
			this.groupBox_BD2TC.Font = null;
			this.groupBox_BD2TC.Name = "groupBox_BD2TC";
			this.groupBox_BD2TC.TabStop = false;
			// 
			// cbBD2TCType2
			// 
			this.cbBD2TCType2.AccessibleDescription = null;
			this.cbBD2TCType2.AccessibleName = null;
			resources.ApplyResources(this.cbBD2TCType2, "cbBD2TCType2");
			this.cbBD2TCType2.BackgroundImage = null;
			this.cbBD2TCType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD2TCType2.Font = null;
			this.cbBD2TCType2.FormattingEnabled = true;
			this.cbBD2TCType2.Name = "cbBD2TCType2";
			// 
			// lblBD2TCType2
			// 
			this.lblBD2TCType2.AccessibleDescription = null;
			this.lblBD2TCType2.AccessibleName = null;
			resources.ApplyResources(this.lblBD2TCType2, "lblBD2TCType2");
			this.lblBD2TCType2.Font = null;
			this.lblBD2TCType2.Name = "lblBD2TCType2";
			// 
			// cbBD2TCType1
			// 
			this.cbBD2TCType1.AccessibleDescription = null;
			this.cbBD2TCType1.AccessibleName = null;
			resources.ApplyResources(this.cbBD2TCType1, "cbBD2TCType1");
			this.cbBD2TCType1.BackgroundImage = null;
			this.cbBD2TCType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD2TCType1.Font = null;
			this.cbBD2TCType1.FormattingEnabled = true;
			this.cbBD2TCType1.Name = "cbBD2TCType1";
			// 
			// lblBD2TCType1
			// 
			this.lblBD2TCType1.AccessibleDescription = null;
			this.lblBD2TCType1.AccessibleName = null;
			resources.ApplyResources(this.lblBD2TCType1, "lblBD2TCType1");
			this.lblBD2TCType1.Font = null;
			this.lblBD2TCType1.Name = "lblBD2TCType1";
			// 
			// groupBox_BD005
			// 
			this.groupBox_BD005.AccessibleDescription = null;
			this.groupBox_BD005.AccessibleName = null;
			resources.ApplyResources(this.groupBox_BD005, "groupBox_BD005");
			this.groupBox_BD005.BackgroundImage = null;
			this.groupBox_BD005.Controls.Add(this.cbBD005AD4Filter);
			this.groupBox_BD005.Controls.Add(this.cbBD005AD3Filter);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD4Filter);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD3Filter);
			this.groupBox_BD005.Controls.Add(this.cbBD005AD4Type);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD4Type);
			this.groupBox_BD005.Controls.Add(this.cbBD005AD3Type);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD3Type);
			this.groupBox_BD005.Controls.Add(this.cbBD005AD2Type);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD2Type);
			this.groupBox_BD005.Controls.Add(this.cbBD005AD1Type);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD1Type);
			this.groupBox_BD005.Controls.Add(this.cbBD005AD2Filter);
			this.groupBox_BD005.Controls.Add(this.cbBD005AD1Filter);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD2Filter);
			this.groupBox_BD005.Controls.Add(this.lblBD005AD1Filter);
			this.groupBox_BD005.Font = null;
			this.groupBox_BD005.Name = "groupBox_BD005";
			this.groupBox_BD005.TabStop = false;
			// 
			// cbBD005AD4Filter
			// 
			this.cbBD005AD4Filter.AccessibleDescription = null;
			this.cbBD005AD4Filter.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD4Filter, "cbBD005AD4Filter");
			this.cbBD005AD4Filter.BackgroundImage = null;
			this.cbBD005AD4Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD4Filter.Font = null;
			this.cbBD005AD4Filter.FormattingEnabled = true;
			this.cbBD005AD4Filter.Name = "cbBD005AD4Filter";
			// 
			// cbBD005AD3Filter
			// 
			this.cbBD005AD3Filter.AccessibleDescription = null;
			this.cbBD005AD3Filter.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD3Filter, "cbBD005AD3Filter");
			this.cbBD005AD3Filter.BackgroundImage = null;
			this.cbBD005AD3Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD3Filter.Font = null;
			this.cbBD005AD3Filter.FormattingEnabled = true;
			this.cbBD005AD3Filter.Name = "cbBD005AD3Filter";
			// 
			// lblBD005AD4Filter
			// 
			this.lblBD005AD4Filter.AccessibleDescription = null;
			this.lblBD005AD4Filter.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD4Filter, "lblBD005AD4Filter");
			this.lblBD005AD4Filter.Font = null;
			this.lblBD005AD4Filter.Name = "lblBD005AD4Filter";
			// 
			// lblBD005AD3Filter
			// 
			this.lblBD005AD3Filter.AccessibleDescription = null;
			this.lblBD005AD3Filter.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD3Filter, "lblBD005AD3Filter");
			this.lblBD005AD3Filter.Font = null;
			this.lblBD005AD3Filter.Name = "lblBD005AD3Filter";
			// 
			// cbBD005AD4Type
			// 
			this.cbBD005AD4Type.AccessibleDescription = null;
			this.cbBD005AD4Type.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD4Type, "cbBD005AD4Type");
			this.cbBD005AD4Type.BackgroundImage = null;
			this.cbBD005AD4Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD4Type.Font = null;
			this.cbBD005AD4Type.FormattingEnabled = true;
			this.cbBD005AD4Type.Name = "cbBD005AD4Type";
			// 
			// lblBD005AD4Type
			// 
			this.lblBD005AD4Type.AccessibleDescription = null;
			this.lblBD005AD4Type.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD4Type, "lblBD005AD4Type");
			this.lblBD005AD4Type.Font = null;
			this.lblBD005AD4Type.Name = "lblBD005AD4Type";
			// 
			// cbBD005AD3Type
			// 
			this.cbBD005AD3Type.AccessibleDescription = null;
			this.cbBD005AD3Type.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD3Type, "cbBD005AD3Type");
			this.cbBD005AD3Type.BackgroundImage = null;
			this.cbBD005AD3Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD3Type.Font = null;
			this.cbBD005AD3Type.FormattingEnabled = true;
			this.cbBD005AD3Type.Name = "cbBD005AD3Type";
			// 
			// lblBD005AD3Type
			// 
			this.lblBD005AD3Type.AccessibleDescription = null;
			this.lblBD005AD3Type.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD3Type, "lblBD005AD3Type");
			this.lblBD005AD3Type.Font = null;
			this.lblBD005AD3Type.Name = "lblBD005AD3Type";
			// 
			// cbBD005AD2Type
			// 
			this.cbBD005AD2Type.AccessibleDescription = null;
			this.cbBD005AD2Type.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD2Type, "cbBD005AD2Type");
			this.cbBD005AD2Type.BackgroundImage = null;
			this.cbBD005AD2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD2Type.Font = null;
			this.cbBD005AD2Type.FormattingEnabled = true;
			this.cbBD005AD2Type.Name = "cbBD005AD2Type";
			// 
			// lblBD005AD2Type
			// 
			this.lblBD005AD2Type.AccessibleDescription = null;
			this.lblBD005AD2Type.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD2Type, "lblBD005AD2Type");
			this.lblBD005AD2Type.Font = null;
			this.lblBD005AD2Type.Name = "lblBD005AD2Type";
			// 
			// cbBD005AD1Type
			// 
			this.cbBD005AD1Type.AccessibleDescription = null;
			this.cbBD005AD1Type.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD1Type, "cbBD005AD1Type");
			this.cbBD005AD1Type.BackgroundImage = null;
			this.cbBD005AD1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD1Type.Font = null;
			this.cbBD005AD1Type.FormattingEnabled = true;
			this.cbBD005AD1Type.Name = "cbBD005AD1Type";
			// 
			// lblBD005AD1Type
			// 
			this.lblBD005AD1Type.AccessibleDescription = null;
			this.lblBD005AD1Type.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD1Type, "lblBD005AD1Type");
			this.lblBD005AD1Type.Font = null;
			this.lblBD005AD1Type.Name = "lblBD005AD1Type";
			// 
			// cbBD005AD2Filter
			// 
			this.cbBD005AD2Filter.AccessibleDescription = null;
			this.cbBD005AD2Filter.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD2Filter, "cbBD005AD2Filter");
			this.cbBD005AD2Filter.BackgroundImage = null;
			this.cbBD005AD2Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD2Filter.Font = null;
			this.cbBD005AD2Filter.FormattingEnabled = true;
			this.cbBD005AD2Filter.Name = "cbBD005AD2Filter";
			// 
			// cbBD005AD1Filter
			// 
			this.cbBD005AD1Filter.AccessibleDescription = null;
			this.cbBD005AD1Filter.AccessibleName = null;
			resources.ApplyResources(this.cbBD005AD1Filter, "cbBD005AD1Filter");
			this.cbBD005AD1Filter.BackgroundImage = null;
			this.cbBD005AD1Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBD005AD1Filter.Font = null;
			this.cbBD005AD1Filter.FormattingEnabled = true;
			this.cbBD005AD1Filter.Name = "cbBD005AD1Filter";
			// 
			// lblBD005AD2Filter
			// 
			this.lblBD005AD2Filter.AccessibleDescription = null;
			this.lblBD005AD2Filter.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD2Filter, "lblBD005AD2Filter");
			this.lblBD005AD2Filter.Font = null;
			this.lblBD005AD2Filter.Name = "lblBD005AD2Filter";
			// 
			// lblBD005AD1Filter
			// 
			this.lblBD005AD1Filter.AccessibleDescription = null;
			this.lblBD005AD1Filter.AccessibleName = null;
			resources.ApplyResources(this.lblBD005AD1Filter, "lblBD005AD1Filter");
			this.lblBD005AD1Filter.Font = null;
			this.lblBD005AD1Filter.Name = "lblBD005AD1Filter";
			// 
			// ConfigBDForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBox_BD005);
			this.Controls.Add(this.groupBox_BD2TC);
			this.Controls.Add(this.groupBox_BD101);
			this.Controls.Add(this.groupBox_BD202);
			this.Controls.Add(this.groupBox_BD002);
			this.Font = null;
			this.Icon = null;
			this.Name = "ConfigBDForm";
			this.Leave += new System.EventHandler(this.ConfigBDFormLeave);
			this.groupBox_BD202.ResumeLayout(false);
			this.groupBox_BD202.PerformLayout();
			this.groupBox_BD002.ResumeLayout(false);
			this.groupBox_BD002.PerformLayout();
			this.groupBox_BD101.ResumeLayout(false);
			this.groupBox_BD101.PerformLayout();
			this.groupBox_BD2TC.ResumeLayout(false);
			this.groupBox_BD2TC.PerformLayout();
			this.groupBox_BD005.ResumeLayout(false);
			this.groupBox_BD005.PerformLayout();
			this.ResumeLayout(false);
        }
        #endregion

        #region 获取方法
        /// <summary>
        /// 获取方法
        /// </summary>
        /// <param name="mPLC">设备类对象</param>
        /// <returns>设备类对象</returns>
		public static ConfigBDForm GetInstance(PLC mPLC)
		{
			// A disposed form cannot be shown again, so a closed instance is replaced rather than
			// returned.
			if (_instance == null || _instance.IsDisposed)
			{
				_instance = new ConfigBDForm(mPLC);
			}
			// Runs even when the cached instance is reused, so a later call with another PLC
			// retargets the existing form.
			_mainPLC = mPLC;
			return _instance;
		}
        #endregion

        #region 初始化窗体
        /// <summary>
        /// 初始化窗体
        /// </summary>
        /// <param name="mPLC">设备类对象</param>
		private ConfigBDForm(PLC mPLC)
		{
			// Controls must exist before InitBDPanel or any data method touches them.
			InitializeComponent();
			_mainPLC = mPLC;
		}
        #endregion

        #region 初始化外设面板
        /// <summary>
        /// 初始化外设面板
        /// </summary>
		public void InitBDPanel()
		{
			// Each combo gets its item set from PlcConfigForm. The filter, enabled/disabled,
			// on/off and disabled/enabled helpers are chosen per field, so TempDataToPanel can
			// select an entry from the raw bit value and TempDataToBD can read the same value
			// back.
			PlcConfigForm.FillFilterItems(cbBD202OutRangeType);
			PlcConfigForm.FillFilterItems(cbBD202Out12TypeSelToV);
			PlcConfigForm.FillFilterItems(cbBD202Out1TypeSelToV);
			PlcConfigForm.FillFilterItems(cbBD202Out2TypeSelToV);
			PlcConfigForm.FillEnabledDisabledItems(cbBD202Out3TypeSelToV);
			PlcConfigForm.FillEnabledDisabledItems(cbBD202Out4TypeSelToV);
			PlcConfigForm.FillFilterItems(cbBD101Temp1TypeSel);
			PlcConfigForm.FillFilterItems(cbBD101Temp2TypeSel);
			PlcConfigForm.FillFilterItems(cbBD101TempType4Setup);
			PlcConfigForm.FillFilterItems(cbBD101ADTempFilter);
			PlcConfigForm.FillEnabledDisabledItems(cbBD101TSensorUDBD2);
			PlcConfigForm.FillEnabledDisabledItems(cbBD101TSensorUDBD1);
			PlcConfigForm.FillOnOffItems(cbBD101OutRangeType);
			PlcConfigForm.FillDisabledEnabledItems(cbBD2TCType1);
			PlcConfigForm.FillDisabledEnabledItems(cbBD2TCType2);
			PlcConfigForm.FillEnabledDisabledItems(cbBD005AD1Type);
			PlcConfigForm.FillEnabledDisabledItems(cbBD005AD2Type);
			PlcConfigForm.FillEnabledDisabledItems(cbBD005AD3Type);
			PlcConfigForm.FillEnabledDisabledItems(cbBD005AD4Type);
			PlcConfigForm.FillFilterItems(cbBD005AD1Filter);
			PlcConfigForm.FillFilterItems(cbBD005AD2Filter);
			PlcConfigForm.FillFilterItems(cbBD005AD3Filter);
			PlcConfigForm.FillFilterItems(cbBD005AD4Filter);
			// The four group boxes are stacked at one position, so the visibility rules in
			// CblcfgItemCheck and RbCustomCheckedChanged make one panel replace another.
			groupBox_BD101.Location = groupBox_BD202.Location;
			groupBox_BD2TC.Location = groupBox_BD202.Location;
			groupBox_BD005.Location = groupBox_BD202.Location;
			// The item texts become the enum names. Their order is what ties index 0 to
			// BD_2AD2PT_P, 1 to BD_2AD2PT1DA_P, 2 to BD_2TC_P and 3 to BD_4AD_P.
			cblcfg.Items.Clear();
			cblcfg.Items.Add(BDConfigEnum.BD_2AD2PT_P.ToString());
			cblcfg.Items.Add(BDConfigEnum.BD_2AD2PT1DA_P.ToString());
			cblcfg.Items.Add(BDConfigEnum.BD_2TC_P.ToString());
			cblcfg.Items.Add(BDConfigEnum.BD_4AD_P.ToString());
			// Call PLCDataToTempData first if the stored configuration should appear; otherwise
			// the array may still be null, and only the radio state and the first item are set.
			TempDataToPanel(_curBD101DataStruct);
		}
        #endregion

        #region 外设装载
        /// <summary>
        /// 外设装载
        /// </summary>
        /// <param name="theBD">外设结构体</param>
		private void TempDataToPanel(BDDataStruct[] theBD)
		{
			// All four custom layouts map to rbCustom. Changing rbCustom raises
			// RbCustomCheckedChanged, which checks item 0 before the item checks below set the
			// real layout.
			switch (_curBDConfig)
			{
				case BDConfigEnum.None:
                    rbNotSet.Checked = true;
					break;

				case BDConfigEnum.SerialPort:
                    rbSerial.Checked = true;
					break;

				case BDConfigEnum.BD_2AD2PT_P:
                    rbCustom.Checked = true;
					break;

				case BDConfigEnum.BD_2AD2PT1DA_P:
                    rbCustom.Checked = true;
					break;

				case BDConfigEnum.BD_2TC_P:
                    rbCustom.Checked = true;
					break;

				case BDConfigEnum.BD_4AD_P:
                    rbCustom.Checked = true;
					break;
			}

			// Requires at least four slots with Data already allocated, and two words in slot 1;
			// reading any slot's bits is harmless because unused slots only fill hidden controls.
			if (theBD != null)
			{
				// Each call can raise ItemCheck, and CblcfgItemCheck then unchecks the rest and
				// shows the matching group box, so at most the item equal to _curBDConfig stays
				// checked.
				cblcfg.SetItemChecked(0, _curBDConfig == BDConfigEnum.BD_2AD2PT_P);
				cblcfg.SetItemChecked(1, _curBDConfig == BDConfigEnum.BD_2AD2PT1DA_P);
                cblcfg.SetItemChecked(2, _curBDConfig == BDConfigEnum.BD_2TC_P);
				cblcfg.SetItemChecked(3, _curBDConfig == BDConfigEnum.BD_4AD_P);
                // BD202 word: single bits at positions 0 and 4, two-bit fields starting at 2, 6,
                // 10 and 14. TempDataToBD writes the same positions, so both sides must change
                // together.
                AppHelper.SelectComboItem(cbBD202Out3TypeSelToV, AppHelper.GetBit(theBD[0].Data[0], 0));
                AppHelper.SelectComboItem(cbBD202Out4TypeSelToV, AppHelper.GetBit(theBD[0].Data[0], 4));
                AppHelper.SelectComboItem(cbBD202OutRangeType, AppHelper.ExtractBits(theBD[0].Data[0], 2, 2));
                AppHelper.SelectComboItem(cbBD202Out12TypeSelToV, AppHelper.ExtractBits(theBD[0].Data[0], 6, 2));
                AppHelper.SelectComboItem(cbBD202Out1TypeSelToV, AppHelper.ExtractBits(theBD[0].Data[0], 10, 2));
                AppHelper.SelectComboItem(cbBD202Out2TypeSelToV, AppHelper.ExtractBits(theBD[0].Data[0], 14, 2));
                // BD101 uses two words: bits 8 and 12 and two-bit fields at 2, 6, 10 and 14 in the
                // first, and bit 0 of the second for the output range.
                AppHelper.SelectComboItem(cbBD101TSensorUDBD2, AppHelper.GetBit(theBD[1].Data[0], 8));
                AppHelper.SelectComboItem(cbBD101TSensorUDBD1, AppHelper.GetBit(theBD[1].Data[0], 12));
                AppHelper.SelectComboItem(cbBD101Temp1TypeSel, AppHelper.ExtractBits(theBD[1].Data[0], 10, 2));
                AppHelper.SelectComboItem(cbBD101Temp2TypeSel, AppHelper.ExtractBits(theBD[1].Data[0], 14, 2));
                AppHelper.SelectComboItem(cbBD101OutRangeType, AppHelper.GetBit(theBD[1].Data[1], 0));
                AppHelper.SelectComboItem(cbBD101TempType4Setup, AppHelper.ExtractBits(theBD[1].Data[0], 2, 2));
                AppHelper.SelectComboItem(cbBD101ADTempFilter, AppHelper.ExtractBits(theBD[1].Data[0], 6, 2));
                // BD2TC uses only bits 0 and 4; BD005 uses bits 0, 4, 8 and 12 plus two-bit filter
                // fields at 2, 6, 10 and 14.
                AppHelper.SelectComboItem(cbBD2TCType1, AppHelper.GetBit(theBD[2].Data[0], 0));
                AppHelper.SelectComboItem(cbBD2TCType2, AppHelper.GetBit(theBD[2].Data[0], 4));
                AppHelper.SelectComboItem(cbBD005AD1Type, AppHelper.GetBit(theBD[3].Data[0], 0));
                AppHelper.SelectComboItem(cbBD005AD2Type, AppHelper.GetBit(theBD[3].Data[0], 4));
                AppHelper.SelectComboItem(cbBD005AD3Type, AppHelper.GetBit(theBD[3].Data[0], 8));
                AppHelper.SelectComboItem(cbBD005AD4Type, AppHelper.GetBit(theBD[3].Data[0], 12));
                AppHelper.SelectComboItem(cbBD005AD1Filter, AppHelper.ExtractBits(theBD[3].Data[0], 2, 2));
                AppHelper.SelectComboItem(cbBD005AD2Filter, AppHelper.ExtractBits(theBD[3].Data[0], 6, 2));
                AppHelper.SelectComboItem(cbBD005AD3Filter, AppHelper.ExtractBits(theBD[3].Data[0], 10, 2));
                AppHelper.SelectComboItem(cbBD005AD4Filter, AppHelper.ExtractBits(theBD[3].Data[0], 14, 2));
			}
			else
			{
				// With no data only item 0 is touched; the other items keep whatever state they
				// had.
				cblcfg.SetItemChecked(0, false);
			}
		}
        #endregion

        #region 处理BD外设
        /// <summary>
        /// 处理BD外设
        /// </summary>
        /// <param name="sender">激发对象</param>
        /// <param name="e">事件</param>
		private void CblcfgItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Skips the nested ItemCheck events raised by the SetItemChecked calls below.
            if (!_isAdjust) return;
			_isAdjust = false;
			// Clearing every item here, while WinForms applies e.NewValue to the clicked item
			// after the handler returns, makes the list act as single selection.
			for (var i = 0; i < cblcfg.Items.Count; i++)
				cblcfg.SetItemChecked(i, false);
            // ItemCheck fires before the state changes, so CurrentValue is the old state. Checked
            // means the user is unchecking, so every panel hides; unchecked means it is being
            // checked, so only its own panel shows.
            if (e.Index == 0)
            {
                if (e.CurrentValue == CheckState.Checked)
				{
                    groupBox_BD202.Visible = false;
                    groupBox_BD101.Visible = false;
                    groupBox_BD2TC.Visible = false;
                    groupBox_BD005.Visible = false;
				}
				else
				{
                    groupBox_BD202.Visible = true;
                    groupBox_BD101.Visible = false;
                    groupBox_BD2TC.Visible = false;
					groupBox_BD005.Visible = false;
				}
			}
			else if (e.Index == 1)
			{
                if (e.CurrentValue == CheckState.Checked)
				{
                    groupBox_BD202.Visible = false;
					groupBox_BD101.Visible = false;
                    groupBox_BD2TC.Visible = false;
					groupBox_BD005.Visible = false;
				}
				else
				{
                    groupBox_BD202.Visible = false;
					groupBox_BD101.Visible = true;
                    groupBox_BD2TC.Visible = false;
					groupBox_BD005.Visible = false;
				}
			}
			else if (e.Index == 2)
			{
                if (e.CurrentValue == CheckState.Checked)
				{
                    groupBox_BD202.Visible = false;
					groupBox_BD101.Visible = false;
                    groupBox_BD2TC.Visible = false;
					groupBox_BD005.Visible = false;
				}
				else
				{
                    groupBox_BD202.Visible = false;
					groupBox_BD101.Visible = false;
                    groupBox_BD2TC.Visible = true;
					groupBox_BD005.Visible = false;
				}
			}
			else
			{
                if (e.CurrentValue == CheckState.Checked)
				{
                    groupBox_BD202.Visible = false;
                    groupBox_BD101.Visible = false;
                    groupBox_BD2TC.Visible = false;
                    groupBox_BD005.Visible = false;
				}
				else
				{
                    groupBox_BD202.Visible = false;
                    groupBox_BD101.Visible = false;
                    groupBox_BD2TC.Visible = false;
                    groupBox_BD005.Visible = true;
				}
			}
            // Restored only at the end, so the nested events raised by the loop above are ignored.
            _isAdjust = true;
        }
        #endregion

        #region 写入外设
        /// <summary>
        /// 写入外设
        /// </summary>
        /// <returns>true 通讯正常</returns>
		public bool WriteDataToPLC()
		{
			// Packs the panel first, so the words sent reflect the controls and not the last
			// loaded data.
			TempDataToBD(); // 将面板控件中的参数结构转换成Word，保存入 CurBD101DataStruct
			// Throws if the array is still null; TempDataToBD only creates it when some layout
			// item is checked.
			if (_curBD101DataStruct.Length > 0)
			{
                // Only the slot for _curBDConfig is written, with count Data.Length. For
                // BD_2AD2PT1DA_P that is 2 registers starting at 26930, and 1 register otherwise.
                // None and SerialPort write nothing and return true.
                ErrCodeEnum result;
				if (_curBDConfig == BDConfigEnum.BD_2AD2PT_P)
				{
                    result = _mainPLC.Comms.WritePLCReg(_curBD101DataStruct[0].Addr, _curBD101DataStruct[0].Data.Length, _curBD101DataStruct[0].Data);
					// Stops at the first failed write and reports false without retrying.
					if (result != ErrCodeEnum.OK) return false;
				}
				else if (_curBDConfig == BDConfigEnum.BD_2AD2PT1DA_P)
				{
                    result = _mainPLC.Comms.WritePLCReg(_curBD101DataStruct[1].Addr, _curBD101DataStruct[1].Data.Length, _curBD101DataStruct[1].Data);
					if (result != ErrCodeEnum.OK) return false;
				}
                else if (_curBDConfig == BDConfigEnum.BD_2TC_P)
                {
                    result = _mainPLC.Comms.WritePLCReg(_curBD101DataStruct[2].Addr, _curBD101DataStruct[2].Data.Length, _curBD101DataStruct[2].Data);
                    if (result != ErrCodeEnum.OK) return false;
                }
                else if (_curBDConfig == BDConfigEnum.BD_4AD_P)
                {
                    result = _mainPLC.Comms.WritePLCReg(_curBD101DataStruct[3].Addr, _curBD101DataStruct[3].Data.Length, _curBD101DataStruct[3].Data);
                    if (result != ErrCodeEnum.OK) return false;
                }
			}
			return true;
		}
        #endregion

        #region 初始化参数
        /// <summary>
        /// 初始化参数
        /// </summary>
		private void InitBD101DataStruct()
		{
			// Rebuilds all four slots, which clears any data already held in the others. Slot 1
			// has two words and the rest one, all at address 26930 and hidden.
			_curBD101DataStruct = new BDDataStruct[4];
			_curBD101DataStruct[0].Addr = 26930;
			_curBD101DataStruct[0].Data = new short[1];

			_curBD101DataStruct[0].Visible = false;
			_curBD101DataStruct[1].Addr = 26930;
			_curBD101DataStruct[1].Data = new short[2];
			_curBD101DataStruct[1].Visible = false;
			_curBD101DataStruct[2].Addr = 26930;
			_curBD101DataStruct[2].Data = new short[1];
			_curBD101DataStruct[2].Visible = false;
			_curBD101DataStruct[3].Addr = 26930;
			_curBD101DataStruct[3].Data = new short[1];
			_curBD101DataStruct[3].Visible = false;
		}
        #endregion

        #region 面板参数转换为外设数据
        /// <summary>
        /// 面板参数转换为外设数据
        /// </summary>
		private void TempDataToBD()
		{
			// One accumulator is shared by the sections below. The (short) casts keep the low 16
			// bits, so a word with bit 15 set, such as 0x8000, is stored as -32768.
			var allowProtType = 0;
            // Uses the live check state, not _curBDConfig. Each checked section reinitialises the
            // array, so the last checked section decides the data and the layout.
            if (cblcfg.GetItemCheckState(0) == CheckState.Checked)
            {
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD202Out3TypeSelToV), 0);
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD202Out4TypeSelToV), 4);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD202OutRangeType), 2, 2);
                allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD202Out12TypeSelToV), 6, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD202Out1TypeSelToV), 10, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD202Out2TypeSelToV), 14, 2);

				// Reinitialised after packing, so only slot 0 holds data when this layout is
				// chosen.
				InitBD101DataStruct();
				_curBD101DataStruct[0].Data[0] = (short)allowProtType;
				_curBD101DataStruct[0].Visible = true;
                _curBDConfig = BDConfigEnum.BD_2AD2PT_P;
            }
			else _curBD101DataStruct[0].Visible = false;

            // This layout needs a second word, kept in its own accumulator, for the output-range
            // bit.
            if (cblcfg.GetItemCheckState(1) == CheckState.Checked)
            {
				var allowProtType2 = 0;
                allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD101TSensorUDBD2), 8);
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD101TSensorUDBD1), 12);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD101Temp1TypeSel), 10, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD101Temp2TypeSel), 14, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD101TempType4Setup), 2, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD101ADTempFilter), 6, 2);
				allowProtType2 = AppHelper.SetBit(allowProtType2, (int)AppHelper.GetComboValue(cbBD101OutRangeType), 0);

				InitBD101DataStruct();
				_curBD101DataStruct[1].Data[0] = (short)allowProtType;
				_curBD101DataStruct[1].Data[1] = (short)allowProtType2;
				_curBD101DataStruct[1].Visible = true;
				_curBDConfig = BDConfigEnum.BD_2AD2PT1DA_P;
			}
			else _curBD101DataStruct[1].Visible = false;

			// The two thermocouple group settings take bits 0 and 4 of the single word.
			if (cblcfg.GetItemCheckState(2) == CheckState.Checked)
			{
                allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD2TCType1), 0); // 第1组
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD2TCType2), 4); // 第2组

				InitBD101DataStruct();
				_curBD101DataStruct[2].Data[0] = (short)allowProtType;
				_curBD101DataStruct[2].Visible = true;
				_curBDConfig = BDConfigEnum.BD_2TC_P;
			}
			else _curBD101DataStruct[2].Visible = false;

			// Four AD channels take one enable bit each, at 0, 4, 8 and 12, and a two-bit filter
			// field each, at 2, 6, 10 and 14.
			if (cblcfg.GetItemCheckState(3) == CheckState.Checked)
			{
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD1Type), 0);
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD2Type), 4);
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD3Type), 8);
				allowProtType = AppHelper.SetBit(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD4Type), 12);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD1Filter), 2, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD2Filter), 6, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD3Filter), 10, 2);
				allowProtType = AppHelper.SetBitsFromInt(allowProtType, (int)AppHelper.GetComboValue(cbBD005AD4Filter), 14, 2);

				InitBD101DataStruct();
				_curBD101DataStruct[3].Data[0] = (short)allowProtType;
				_curBD101DataStruct[3].Visible = true;
				_curBDConfig = BDConfigEnum.BD_4AD_P;
			}
			else _curBD101DataStruct[3].Visible = false;
            // The radio choice is applied last, so None or SerialPort overrides a layout chosen
            // above while leaving the packed slots in place.
            if (rbNotSet.Checked)
            {
				_curBDConfig = BDConfigEnum.None;
            }
            else if (rbSerial.Checked)
            {
				_curBDConfig = BDConfigEnum.SerialPort;
            }
		}
        #endregion

        #region 读取外设状态
        /// <summary>
        /// 读取外设状态
        /// </summary>
        /// <returns>true 通讯正常</returns>
        public bool ReadDataFromPLC()
        {
            // The read is chosen by the first checked item, not by _curBDConfig. If nothing is
            // checked, nothing is read and true is returned.
            ErrCodeEnum result;
			if (cblcfg.GetItemCheckState(0) == CheckState.Checked)
			{
                // One register is read for layouts 0, 2 and 3, and two registers for layout 1, all
                // from address 26930.
                result =_mainPLC.Comms.ReadPLCReg(26930, out short pData);
                if (result == ErrCodeEnum.OK)
				{
					// The array is rebuilt before storing, so only the slot just read holds data
					// when the panel is refreshed.
					InitBD101DataStruct();
					_curBD101DataStruct[0].Data[0] = pData;
					_curBD101DataStruct[0].Visible = true;
					TempDataToPanel(_curBD101DataStruct);

					return true;
				}
				return false;
			}
			if (cblcfg.GetItemCheckState(1) == CheckState.Checked)
			{
                result = _mainPLC.Comms.ReadPLCReg(26930, 2, out short[] pData);
                if (result == ErrCodeEnum.OK)
				{
					InitBD101DataStruct();
					// The two-word array returned by the read replaces the allocated one, so Data
					// keeps the length of the registers actually read.
					_curBD101DataStruct[1].Data = pData;
					_curBD101DataStruct[1].Visible = true;
					TempDataToPanel(_curBD101DataStruct);

					return true;
				}
				return false;
			}
			if (cblcfg.GetItemCheckState(2) == CheckState.Checked)
			{
                result = _mainPLC.Comms.ReadPLCReg(26930, out short pData);
                if (result == ErrCodeEnum.OK)
				{
					InitBD101DataStruct();
					_curBD101DataStruct[2].Data[0] = pData;
					_curBD101DataStruct[2].Visible = true;
					TempDataToPanel(_curBD101DataStruct);

					return true;
				}
				return false;
			}
			if (cblcfg.GetItemCheckState(3) == CheckState.Checked)
			{
                result = _mainPLC.Comms.ReadPLCReg(26930, out short pData);
                if (result == ErrCodeEnum.OK)
				{
					InitBD101DataStruct();
					_curBD101DataStruct[3].Data[0] = pData;
					_curBD101DataStruct[3].Visible = true;
					TempDataToPanel(_curBD101DataStruct);

					return true;
				}
				return false;
			}
			return true;
		}
        #endregion

        #region 参数存储于临时数值中
        /// <summary>
        /// 参数存储于临时数值中
        /// </summary>
        /// <returns>true 通讯正常</returns>
		public bool TempDataToPLCData()
		{
			// Packs the panel before copying, so the model receives the controls' current values
			// and the resolved _curBDConfig.
			TempDataToBD();
			// Array.CopyTo throws if BDCfgData has fewer elements than the working array, which is
			// four after TempDataToBD creates it.
			_curBD101DataStruct.CopyTo(_mainPLC.Data.BDCfgData, 0);
			_mainPLC.Data.BDConfig = _curBDConfig;
			return true;
		}
        #endregion

        #region 临时数值参数装载于参数中
        /// <summary>
        /// 临时数值参数装载于参数中
        /// </summary>
		public void PLCDataToTempData()
		{
			// The working array takes the model's length, so TempDataToPanel needs the model to
			// hold at least four slots.
			_curBD101DataStruct = new BDDataStruct[_mainPLC.Data.BDCfgData.Length];
			_mainPLC.Data.BDCfgData.CopyTo(_curBD101DataStruct, 0);
			_curBDConfig = _mainPLC.Data.BDConfig;
		}
        #endregion

        #region 选择外设启用
        /// <summary>
        /// 选择外设启用
        /// </summary>
        /// <param name="sender">激发对象</param>
        /// <param name="e">事件</param>
		private void RbCustomCheckedChanged(object sender, EventArgs e)
		{
			// Raised both when rbCustom gains and when it loses the check, so each branch handles
			// one direction.
			if (rbCustom.Checked)
			{
				cblcfg.Enabled = true;
				// Checking item 0 raises CblcfgItemCheck, which unchecks the other items. The
				// visibility checks below then leave only the BD202 panel shown.
				cblcfg.SetItemChecked(0, true);
				if (cblcfg.GetItemChecked(0))
                    groupBox_BD202.Visible = true;
                else
                    groupBox_BD202.Visible = false;
                if (cblcfg.GetItemChecked(1))
                    groupBox_BD101.Visible = true;
                else
                    groupBox_BD101.Visible = false;
                if (cblcfg.GetItemChecked(2))
                    groupBox_BD2TC.Visible = true;
                else
                    groupBox_BD2TC.Visible = false;
                if (cblcfg.GetItemChecked(3))
                    groupBox_BD005.Visible = true;
                else
                    groupBox_BD005.Visible = false;
            }
			else
			{
				// Items are cleared before the list is disabled, so a later TempDataToBD sees no
				// layout checked and the radio buttons set _curBDConfig.
				for (var i = 0; i < cblcfg.Items.Count; i++) cblcfg.SetItemChecked(i, false);
				cblcfg.Enabled = false;
                groupBox_BD202.Visible = false;
                groupBox_BD101.Visible = false;
                groupBox_BD2TC.Visible = false;
				groupBox_BD005.Visible = false;
			}
		}
        #endregion

        #region 离开时保存面板参数
        /// <summary>
        /// 离开时保存面板参数
        /// </summary>
        /// <param name="sender">激发对象</param>
        /// <param name="e">事件</param>
        private void ConfigBDFormLeave(object sender, EventArgs e)
        {
			// Keeps the working array and _curBDConfig in step with the controls when focus leaves
			// the form, without writing to the PLC.
			TempDataToBD();
        }
		#endregion
	}
}
