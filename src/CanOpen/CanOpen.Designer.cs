using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using ELSAREL.LorsaTix.PLCforms;
using App.Logging;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace CanOpen
{
    partial class CanOpen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader Order;
        private System.Windows.Forms.ColumnHeader EDSFileName;
        private System.Windows.Forms.ColumnHeader NodeID;
        private System.Windows.Forms.ColumnHeader DeviceName;
        private System.Windows.Forms.Button btnAddSlave;
        private System.Windows.Forms.Button btnDeletSlave;
        private System.Windows.Forms.Button btnAddToDSON;
        private System.Windows.Forms.Button btnDeletDSON;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ColumnHeader Address;
        private System.Windows.Forms.ColumnHeader ColumnName;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ListView listView4;
        private System.Windows.Forms.ColumnHeader Address2;
        private System.Windows.Forms.ColumnHeader Name2;
        private System.Windows.Forms.Button btnDevConfig;
        private System.Windows.Forms.Button btnInLines;
        private System.Windows.Forms.Button btnConfirm;
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnNetConfig;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ItemCopy;
        private System.Windows.Forms.ToolStripMenuItem ItemPaste;
        private System.Windows.Forms.ToolStripMenuItem ItemCut;
        
        private static LangCanOpenStruct mLangCanOpenStruct;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CanOpen));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnNetConfig = new System.Windows.Forms.Button();
            this.btnDevConfig = new System.Windows.Forms.Button();
            this.btnDeletDSON = new System.Windows.Forms.Button();
            this.btnAddToDSON = new System.Windows.Forms.Button();
            this.btnDeletSlave = new System.Windows.Forms.Button();
            this.btnAddSlave = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.NodeID = new System.Windows.Forms.ColumnHeader();
            this.DeviceName = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Order = new System.Windows.Forms.ColumnHeader();
            this.EDSFileName = new System.Windows.Forms.ColumnHeader();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.listView3 = new System.Windows.Forms.ListView();
            this.Address = new System.Windows.Forms.ColumnHeader();
            this.ColumnName = new System.Windows.Forms.ColumnHeader();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.listView4 = new System.Windows.Forms.ListView();
            this.Address2 = new System.Windows.Forms.ColumnHeader();
            this.Name2 = new System.Windows.Forms.ColumnHeader();
            this.btnInLines = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Silver;
            this.groupBox1.Controls.Add(this.btnNetConfig);
            this.groupBox1.Controls.Add(this.btnDevConfig);
            this.groupBox1.Controls.Add(this.btnDeletDSON);
            this.groupBox1.Controls.Add(this.btnDeletSlave);
            this.groupBox1.Controls.Add(this.btnAddToDSON);
            this.groupBox1.Controls.Add(this.btnAddSlave);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnNetConfig
            // 
            resources.ApplyResources(this.btnNetConfig, "btnNetConfig");
            this.btnNetConfig.Name = "btnNetConfig";
            this.btnNetConfig.UseVisualStyleBackColor = true;
            this.btnNetConfig.Click += new System.EventHandler(this.Button6Click);
            // 
            // btnDevConfig
            // 
            resources.ApplyResources(this.btnDevConfig, "btnDevConfig");
            this.btnDevConfig.Name = "btnDevConfig";
            this.btnDevConfig.UseVisualStyleBackColor = true;
            this.btnDevConfig.Click += new System.EventHandler(this.BtnMasterConfigClick);
            // 
            // btnDeletDSON
            // 
            resources.ApplyResources(this.btnDeletDSON, "btnDeletDSON");
            this.btnDeletDSON.Name = "btnDeletDSON";
            this.btnDeletDSON.UseVisualStyleBackColor = true;
            this.btnDeletDSON.Click += new System.EventHandler(this.DeldevClick);
            // 
            // btnAddToDSON
            // 
            resources.ApplyResources(this.btnAddToDSON, "btnAddToDSON");
            this.btnAddToDSON.Name = "btnAddToDSON";
            this.btnAddToDSON.UseVisualStyleBackColor = true;
            this.btnAddToDSON.Click += new System.EventHandler(this.AdddevClick);
            // 
            // btnDeletSlave
            // 
            resources.ApplyResources(this.btnDeletSlave, "btnDeletSlave");
            this.btnDeletSlave.Name = "btnDeletSlave";
            this.btnDeletSlave.UseVisualStyleBackColor = true;
            this.btnDeletSlave.Click += new System.EventHandler(this.DeldevToDSONClick);
            // 
            // btnAddSlave
            // 
            resources.ApplyResources(this.btnAddSlave, "btnAddSlave");
            this.btnAddSlave.Name = "btnAddSlave";
            this.btnAddSlave.UseVisualStyleBackColor = true;
            this.btnAddSlave.Click += new System.EventHandler(this.BtnSearchFileClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listView2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // listView2
            // 
            this.listView2.BackColor = System.Drawing.SystemColors.Window;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NodeID,
            this.DeviceName});
            this.listView2.ContextMenuStrip = this.contextMenuStrip1;
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.HideSelection = false;
            resources.ApplyResources(this.listView2, "listView2");
            this.listView2.Name = "listView2";
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.Click += new System.EventHandler(this.ListView2Click);
            this.listView2.DoubleClick += new System.EventHandler(this.Button2Click);
            this.listView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView2_KeyDown);
            // 
            // NodeID
            // 
            resources.ApplyResources(this.NodeID, "NodeID");
            // 
            // DeviceName
            // 
            resources.ApplyResources(this.DeviceName, "DeviceName");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.listView1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Order,
            this.EDSFileName});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // Order
            // 
            resources.ApplyResources(this.Order, "Order");
            // 
            // EDSFileName
            // 
            resources.ApplyResources(this.EDSFileName, "EDSFileName");
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.listView3);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // listView3
            // 
            this.listView3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Address,
            this.ColumnName});
            this.listView3.FullRowSelect = true;
            this.listView3.GridLines = true;
            resources.ApplyResources(this.listView3, "listView3");
            this.listView3.Name = "listView3";
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = System.Windows.Forms.View.Details;
            // 
            // Address
            // 
            resources.ApplyResources(this.Address, "Address");
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "Name");
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.listView4);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // listView4
            // 
            this.listView4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Address2,
            this.Name2});
            this.listView4.FullRowSelect = true;
            this.listView4.GridLines = true;
            resources.ApplyResources(this.listView4, "listView4");
            this.listView4.Name = "listView4";
            this.listView4.UseCompatibleStateImageBehavior = false;
            this.listView4.View = System.Windows.Forms.View.Details;
            // 
            // Address2
            // 
            resources.ApplyResources(this.Address2, "Address2");
            // 
            // Name2
            // 
            resources.ApplyResources(this.Name2, "Name2");
            // 
            // btnInLines
            // 
            resources.ApplyResources(this.btnInLines, "btnInLines");
            this.btnInLines.Name = "btnInLines";
            this.btnInLines.UseVisualStyleBackColor = true;
            this.btnInLines.Click += new System.EventHandler(this.BtnInLinesClick);
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.BtnConfirmClick);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItemCopy,
            this.ItemPaste,
            this.ItemCut});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // ItemCopy
            // 
            this.ItemCopy.Name = "ItemCopy";
            resources.ApplyResources(this.ItemCopy, "ItemCopy");
            this.ItemCopy.Click += new System.EventHandler(this.ToolStripMenuItem1Click);
            // 
            // ItemPaste
            // 
            this.ItemPaste.Name = "ItemPaste";
            resources.ApplyResources(this.ItemPaste, "ItemPaste");
            this.ItemPaste.Click += new System.EventHandler(this.ToolStripMenuItem2Click);
            // 
            // ItemCut
            // 
            this.ItemCut.Name = "ItemCut";
            resources.ApplyResources(this.ItemCut, "ItemCut");
            this.ItemCut.Click += new System.EventHandler(this.ItemCut_Click);
            // 
            // CANOpen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnInLines);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "CANOpen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CANOpen_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
