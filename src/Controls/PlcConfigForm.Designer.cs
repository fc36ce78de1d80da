using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Controls
{
	internal partial class PlcConfigForm : Form
	{
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PlcConfigForm));
			this.btnWrite = new Button();
			this.btnRead = new Button();
			this.pnlModule = new Panel();
			this.pnlBD = new Panel();
			this.lblWarning = new Label();
			this.pnlPsw = new Panel();
			this.pnlSerial = new Panel();
			this.trvConf_Type = new TreeView();
			this.pnlCAN = new Panel();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.pnlAbilityIO = new Panel();
			this.pnlIO = new Panel();
			this.pnlRemote = new Panel();
			this.pnlWifi = new Panel();
			this.pnlTCP = new Panel();
			this.SuspendLayout();
			resources.ApplyResources(this.btnWrite, "btnWrite");
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.UseVisualStyleBackColor = true;
			this.btnWrite.Click += this.btnWrite_Click;
			resources.ApplyResources(this.btnRead, "btnRead");
			this.btnRead.Name = "btnRead";
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += this.btnRead_Click;
			resources.ApplyResources(this.pnlModule, "pnlModule");
			this.pnlModule.Name = "pnlModule";
			resources.ApplyResources(this.pnlBD, "pnlBD");
			this.pnlBD.Name = "pnlBD";
			resources.ApplyResources(this.lblWarning, "lblWarning");
			this.lblWarning.ForeColor = Color.Red;
			this.lblWarning.Name = "lblWarning";
			resources.ApplyResources(this.pnlPsw, "pnlPsw");
			this.pnlPsw.Name = "pnlPsw";
			resources.ApplyResources(this.pnlSerial, "pnlSerial");
			this.pnlSerial.Name = "pnlSerial";
			this.trvConf_Type.HideSelection = false;
			resources.ApplyResources(this.trvConf_Type, "trvConf_Type");
			this.trvConf_Type.Name = "trvConf_Type";
			this.trvConf_Type.NodeMouseClick += this.trvConf_Type_NodeMouseClick;
			resources.ApplyResources(this.pnlCAN, "pnlCAN");
			this.pnlCAN.Name = "pnlCAN";
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += this.btnCancel_Click;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += this.btnOK_Click;
			resources.ApplyResources(this.pnlAbilityIO, "pnlAbilityIO");
			this.pnlAbilityIO.Name = "pnlAbilityIO";
			resources.ApplyResources(this.pnlIO, "pnlIO");
			this.pnlIO.Name = "pnlIO";
			this.pnlRemote.Name = "pnlRemote";
			this.pnlWifi.Name = "pnlWifi";
			this.pnlTCP.Name = "pnlTCP";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.pnlIO);
			base.Controls.Add(this.btnWrite);
			base.Controls.Add(this.btnRead);
			base.Controls.Add(this.pnlModule);
			base.Controls.Add(this.pnlBD);
			base.Controls.Add(this.lblWarning);
			base.Controls.Add(this.pnlPsw);
			base.Controls.Add(this.pnlSerial);
			base.Controls.Add(this.trvConf_Type);
			base.Controls.Add(this.pnlCAN);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.pnlAbilityIO);
			base.Controls.Add(this.pnlRemote);
			base.Controls.Add(this.pnlWifi);
			base.Controls.Add(this.pnlTCP);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PLCProps";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			base.FormClosing += this.ConfigPLCForm_FormClosing;
			base.Load += this.ConfigPLCForm_Load;
			ResumeLayout(false);
			PerformLayout();
		}

		private IContainer components;

		private Button btnWrite;

		private Button btnRead;

		private Panel pnlModule;

		private Panel pnlBD;

		private Label lblWarning;

		private Panel pnlPsw;

		private Panel pnlSerial;

		private TreeView trvConf_Type;

		private Panel pnlCAN;

		private Button btnCancel;

		private Button btnOK;

		private Panel pnlAbilityIO;

		private Panel pnlIO;

		private Panel pnlRemote;

		private Panel pnlWifi;

		private Panel pnlTCP;
	}
}
