using System.Windows.Forms;
namespace ELSAREL.LorsaTix.WinForms
{
	public partial class BDInfoForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label YVLabel37;
		private System.Windows.Forms.Label YVLabel36;
		private System.Windows.Forms.Label YVLabel24;
		private System.Windows.Forms.Label YVLabel23;
		private System.Windows.Forms.Label JVLabel32;
		private System.Windows.Forms.Label YVLabel34;
		private System.Windows.Forms.Label YVLabel32;
		private System.Windows.Forms.Label YVLabel26;
		private System.Windows.Forms.Label InBitLabel;
		private System.Windows.Forms.Label OutBitLabel;
		private System.Windows.Forms.Label OutByteLabel;
		private System.Windows.Forms.Label InByteLabel;
		private System.Windows.Forms.Label SubVLabel;
		private System.Windows.Forms.Label MainVLabel;
		private System.Windows.Forms.Label InfoLabel;
		private System.Windows.Forms.Label AddrLenLabel;
		private System.Windows.Forms.Panel DataPanel;
        private System.Windows.Forms.Label TypeLabel;
        private ELSAREL.LorsaTix.PLCforms.PLC mPLCProgram;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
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
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDInfoForm));
            this.YVLabel37 = new System.Windows.Forms.Label();
            this.YVLabel36 = new System.Windows.Forms.Label();
            this.YVLabel24 = new System.Windows.Forms.Label();
            this.YVLabel23 = new System.Windows.Forms.Label();
            this.JVLabel32 = new System.Windows.Forms.Label();
            this.YVLabel34 = new System.Windows.Forms.Label();
            this.YVLabel32 = new System.Windows.Forms.Label();
            this.YVLabel26 = new System.Windows.Forms.Label();
            this.InBitLabel = new System.Windows.Forms.Label();
            this.OutBitLabel = new System.Windows.Forms.Label();
            this.OutByteLabel = new System.Windows.Forms.Label();
            this.InByteLabel = new System.Windows.Forms.Label();
            this.SubVLabel = new System.Windows.Forms.Label();
            this.MainVLabel = new System.Windows.Forms.Label();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.AddrLenLabel = new System.Windows.Forms.Label();
            this.DataPanel = new System.Windows.Forms.Panel();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.DataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // YVLabel37
            // 
            this.YVLabel37.AccessibleDescription = null;
            this.YVLabel37.AccessibleName = null;
            resources.ApplyResources(this.YVLabel37, "YVLabel37");
            this.YVLabel37.Font = null;
            this.YVLabel37.Name = "YVLabel37";
            // 
            // YVLabel36
            // 
            this.YVLabel36.AccessibleDescription = null;
            this.YVLabel36.AccessibleName = null;
            resources.ApplyResources(this.YVLabel36, "YVLabel36");
            this.YVLabel36.Font = null;
            this.YVLabel36.Name = "YVLabel36";
            // 
            // YVLabel24
            // 
            this.YVLabel24.AccessibleDescription = null;
            this.YVLabel24.AccessibleName = null;
            resources.ApplyResources(this.YVLabel24, "YVLabel24");
            this.YVLabel24.Font = null;
            this.YVLabel24.Name = "YVLabel24";
            // 
            // YVLabel23
            // 
            this.YVLabel23.AccessibleDescription = null;
            this.YVLabel23.AccessibleName = null;
            resources.ApplyResources(this.YVLabel23, "YVLabel23");
            this.YVLabel23.Font = null;
            this.YVLabel23.Name = "YVLabel23";
            // 
            // JVLabel32
            // 
            this.JVLabel32.AccessibleDescription = null;
            this.JVLabel32.AccessibleName = null;
            resources.ApplyResources(this.JVLabel32, "JVLabel32");
            this.JVLabel32.Font = null;
            this.JVLabel32.Name = "JVLabel32";
            // 
            // YVLabel34
            // 
            this.YVLabel34.AccessibleDescription = null;
            this.YVLabel34.AccessibleName = null;
            resources.ApplyResources(this.YVLabel34, "YVLabel34");
            this.YVLabel34.Font = null;
            this.YVLabel34.Name = "YVLabel34";
            // 
            // YVLabel32
            // 
            this.YVLabel32.AccessibleDescription = null;
            this.YVLabel32.AccessibleName = null;
            resources.ApplyResources(this.YVLabel32, "YVLabel32");
            this.YVLabel32.Font = null;
            this.YVLabel32.Name = "YVLabel32";
            // 
            // YVLabel26
            // 
            this.YVLabel26.AccessibleDescription = null;
            this.YVLabel26.AccessibleName = null;
            resources.ApplyResources(this.YVLabel26, "YVLabel26");
            this.YVLabel26.Font = null;
            this.YVLabel26.Name = "YVLabel26";
            // 
            // InBitLabel
            // 
            this.InBitLabel.AccessibleDescription = null;
            this.InBitLabel.AccessibleName = null;
            resources.ApplyResources(this.InBitLabel, "InBitLabel");
            this.InBitLabel.Font = null;
            this.InBitLabel.Name = "InBitLabel";
            // 
            // OutBitLabel
            // 
            this.OutBitLabel.AccessibleDescription = null;
            this.OutBitLabel.AccessibleName = null;
            resources.ApplyResources(this.OutBitLabel, "OutBitLabel");
            this.OutBitLabel.Font = null;
            this.OutBitLabel.Name = "OutBitLabel";
            // 
            // OutByteLabel
            // 
            this.OutByteLabel.AccessibleDescription = null;
            this.OutByteLabel.AccessibleName = null;
            resources.ApplyResources(this.OutByteLabel, "OutByteLabel");
            this.OutByteLabel.Font = null;
            this.OutByteLabel.Name = "OutByteLabel";
            // 
            // InByteLabel
            // 
            this.InByteLabel.AccessibleDescription = null;
            this.InByteLabel.AccessibleName = null;
            resources.ApplyResources(this.InByteLabel, "InByteLabel");
            this.InByteLabel.Font = null;
            this.InByteLabel.Name = "InByteLabel";
            // 
            // SubVLabel
            // 
            this.SubVLabel.AccessibleDescription = null;
            this.SubVLabel.AccessibleName = null;
            resources.ApplyResources(this.SubVLabel, "SubVLabel");
            this.SubVLabel.Font = null;
            this.SubVLabel.Name = "SubVLabel";
            // 
            // MainVLabel
            // 
            this.MainVLabel.AccessibleDescription = null;
            this.MainVLabel.AccessibleName = null;
            resources.ApplyResources(this.MainVLabel, "MainVLabel");
            this.MainVLabel.Font = null;
            this.MainVLabel.Name = "MainVLabel";
            // 
            // InfoLabel
            // 
            this.InfoLabel.AccessibleDescription = null;
            this.InfoLabel.AccessibleName = null;
            resources.ApplyResources(this.InfoLabel, "InfoLabel");
            this.InfoLabel.Font = null;
            this.InfoLabel.Name = "InfoLabel";
            // 
            // AddrLenLabel
            // 
            this.AddrLenLabel.AccessibleDescription = null;
            this.AddrLenLabel.AccessibleName = null;
            resources.ApplyResources(this.AddrLenLabel, "AddrLenLabel");
            this.AddrLenLabel.Font = null;
            this.AddrLenLabel.Name = "AddrLenLabel";
            // 
            // DataPanel
            // 
            this.DataPanel.AccessibleDescription = null;
            this.DataPanel.AccessibleName = null;
            resources.ApplyResources(this.DataPanel, "DataPanel");
            this.DataPanel.BackgroundImage = null;
            this.DataPanel.Controls.Add(this.JVLabel32);
            this.DataPanel.Controls.Add(this.InfoLabel);
            this.DataPanel.Controls.Add(this.YVLabel37);
            this.DataPanel.Controls.Add(this.AddrLenLabel);
            this.DataPanel.Controls.Add(this.YVLabel36);
            this.DataPanel.Controls.Add(this.SubVLabel);
            this.DataPanel.Controls.Add(this.YVLabel23);
            this.DataPanel.Controls.Add(this.MainVLabel);
            this.DataPanel.Controls.Add(this.YVLabel24);
            this.DataPanel.Controls.Add(this.OutByteLabel);
            this.DataPanel.Controls.Add(this.YVLabel32);
            this.DataPanel.Controls.Add(this.InByteLabel);
            this.DataPanel.Controls.Add(this.YVLabel34);
            this.DataPanel.Controls.Add(this.OutBitLabel);
            this.DataPanel.Controls.Add(this.YVLabel26);
            this.DataPanel.Controls.Add(this.InBitLabel);
            this.DataPanel.Font = null;
            this.DataPanel.Name = "DataPanel";
            // 
            // TypeLabel
            // 
            this.TypeLabel.AccessibleDescription = null;
            this.TypeLabel.AccessibleName = null;
            resources.ApplyResources(this.TypeLabel, "TypeLabel");
            this.TypeLabel.Name = "TypeLabel";
            // 
            // BDInfoForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.DataPanel);
            this.Font = null;
            this.Icon = null;
            this.Name = "BDInfoForm";
            this.Load += new System.EventHandler(this.BDInfoFormLoad);
            this.DataPanel.ResumeLayout(false);
            this.DataPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
