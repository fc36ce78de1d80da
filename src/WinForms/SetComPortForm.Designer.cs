namespace ELSAREL.LorsaTix.WinForms
{
    partial class SetComPortForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetComPortForm));
            this.m_GroupBox1 = new System.Windows.Forms.GroupBox();
            this.rb_115200 = new System.Windows.Forms.RadioButton();
            this.rb_57600 = new System.Windows.Forms.RadioButton();
            this.rb_38400 = new System.Windows.Forms.RadioButton();
            this.rb_19200 = new System.Windows.Forms.RadioButton();
            this.rb_9600 = new System.Windows.Forms.RadioButton();
            this.m_GroupBox2 = new System.Windows.Forms.GroupBox();
            this.rb_even = new System.Windows.Forms.RadioButton();
            this.rb_odd = new System.Windows.Forms.RadioButton();
            this.rb_none = new System.Windows.Forms.RadioButton();
            this.m_GroupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.rc2_btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_ComPortList = new System.Windows.Forms.ComboBox();
            this.lb_ComPort = new System.Windows.Forms.Label();
            this.rc2_Label_FWVer = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_GroupBox1.SuspendLayout();
            this.m_GroupBox2.SuspendLayout();
            this.m_GroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBox1
            // 
            resources.ApplyResources(this.m_GroupBox1, "m_GroupBox1");
            this.m_GroupBox1.Controls.Add(this.rb_115200);
            this.m_GroupBox1.Controls.Add(this.rb_57600);
            this.m_GroupBox1.Controls.Add(this.rb_38400);
            this.m_GroupBox1.Controls.Add(this.rb_19200);
            this.m_GroupBox1.Controls.Add(this.rb_9600);
            this.m_GroupBox1.Name = "m_GroupBox1";
            this.m_GroupBox1.TabStop = false;
            // 
            // rb_115200
            // 
            resources.ApplyResources(this.rb_115200, "rb_115200");
            this.rb_115200.Name = "rb_115200";
            this.rb_115200.TabStop = true;
            this.rb_115200.Tag = "115200";
            this.rb_115200.UseVisualStyleBackColor = true;
            this.rb_115200.Click += new System.EventHandler(this.RadioButton_BaudrateClick);
            // 
            // rb_57600
            // 
            resources.ApplyResources(this.rb_57600, "rb_57600");
            this.rb_57600.Name = "rb_57600";
            this.rb_57600.TabStop = true;
            this.rb_57600.Tag = "57600";
            this.rb_57600.UseVisualStyleBackColor = true;
            this.rb_57600.Click += new System.EventHandler(this.RadioButton_BaudrateClick);
            // 
            // rb_38400
            // 
            resources.ApplyResources(this.rb_38400, "rb_38400");
            this.rb_38400.Name = "rb_38400";
            this.rb_38400.TabStop = true;
            this.rb_38400.Tag = "38400";
            this.rb_38400.UseVisualStyleBackColor = true;
            this.rb_38400.Click += new System.EventHandler(this.RadioButton_BaudrateClick);
            // 
            // rb_19200
            // 
            resources.ApplyResources(this.rb_19200, "rb_19200");
            this.rb_19200.Name = "rb_19200";
            this.rb_19200.TabStop = true;
            this.rb_19200.Tag = "19200";
            this.rb_19200.UseVisualStyleBackColor = true;
            this.rb_19200.Click += new System.EventHandler(this.RadioButton_BaudrateClick);
            // 
            // rb_9600
            // 
            resources.ApplyResources(this.rb_9600, "rb_9600");
            this.rb_9600.Name = "rb_9600";
            this.rb_9600.TabStop = true;
            this.rb_9600.Tag = "9600";
            this.rb_9600.UseVisualStyleBackColor = true;
            this.rb_9600.Click += new System.EventHandler(this.RadioButton_BaudrateClick);
            // 
            // m_GroupBox2
            // 
            resources.ApplyResources(this.m_GroupBox2, "m_GroupBox2");
            this.m_GroupBox2.Controls.Add(this.rb_even);
            this.m_GroupBox2.Controls.Add(this.rb_odd);
            this.m_GroupBox2.Controls.Add(this.rb_none);
            this.m_GroupBox2.Name = "m_GroupBox2";
            this.m_GroupBox2.TabStop = false;
            // 
            // rb_even
            // 
            resources.ApplyResources(this.rb_even, "rb_even");
            this.rb_even.Name = "rb_even";
            this.rb_even.TabStop = true;
            this.rb_even.Tag = "2";
            this.rb_even.UseVisualStyleBackColor = true;
            this.rb_even.Click += new System.EventHandler(this.RadioButton_ParityClick);
            // 
            // rb_odd
            // 
            resources.ApplyResources(this.rb_odd, "rb_odd");
            this.rb_odd.Name = "rb_odd";
            this.rb_odd.TabStop = true;
            this.rb_odd.Tag = "1";
            this.rb_odd.UseVisualStyleBackColor = true;
            this.rb_odd.Click += new System.EventHandler(this.RadioButton_ParityClick);
            // 
            // rb_none
            // 
            resources.ApplyResources(this.rb_none, "rb_none");
            this.rb_none.Name = "rb_none";
            this.rb_none.TabStop = true;
            this.rb_none.Tag = "0";
            this.rb_none.UseVisualStyleBackColor = true;
            this.rb_none.Click += new System.EventHandler(this.RadioButton_ParityClick);
            // 
            // m_GroupBox3
            // 
            resources.ApplyResources(this.m_GroupBox3, "m_GroupBox3");
            this.m_GroupBox3.Controls.Add(this.label3);
            this.m_GroupBox3.Name = "m_GroupBox3";
            this.m_GroupBox3.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.RC2_RadioButton_Exit_Click);
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnYes.Name = "btnYes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // rc2_btn_search
            // 
            resources.ApplyResources(this.rc2_btn_search, "rc2_btn_search");
            this.rc2_btn_search.Name = "rc2_btn_search";
            this.rc2_btn_search.UseVisualStyleBackColor = true;
            this.rc2_btn_search.Click += new System.EventHandler(this.rc2_btn_search_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Name = "label2";
            // 
            // m_ComPortList
            // 
            resources.ApplyResources(this.m_ComPortList, "m_ComPortList");
            this.m_ComPortList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComPortList.FormattingEnabled = true;
            this.m_ComPortList.Name = "m_ComPortList";
            this.m_ComPortList.Sorted = true;
            this.m_ComPortList.SelectedIndexChanged += new System.EventHandler(this.m_ComPortList_SelectedIndexChanged);
            // 
            // lb_ComPort
            // 
            resources.ApplyResources(this.lb_ComPort, "lb_ComPort");
            this.lb_ComPort.Name = "lb_ComPort";
            this.lb_ComPort.Click += new System.EventHandler(this.lb_ComPort_Click);
            // 
            // rc2_Label_FWVer
            // 
            resources.ApplyResources(this.rc2_Label_FWVer, "rc2_Label_FWVer");
            this.rc2_Label_FWVer.Name = "rc2_Label_FWVer";
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // SetComPortForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.rc2_Label_FWVer);
            this.Controls.Add(this.lb_ComPort);
            this.Controls.Add(this.m_ComPortList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rc2_btn_search);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.m_GroupBox3);
            this.Controls.Add(this.m_GroupBox2);
            this.Controls.Add(this.m_GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetComPortForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Load_SetComPortForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetComPortForm_FormClosing);
            this.m_GroupBox1.ResumeLayout(false);
            this.m_GroupBox1.PerformLayout();
            this.m_GroupBox2.ResumeLayout(false);
            this.m_GroupBox2.PerformLayout();
            this.m_GroupBox3.ResumeLayout(false);
            this.m_GroupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox m_GroupBox1;
        private System.Windows.Forms.RadioButton rb_38400;
        private System.Windows.Forms.RadioButton rb_19200;
        private System.Windows.Forms.RadioButton rb_9600;
        private System.Windows.Forms.GroupBox m_GroupBox2;
        private System.Windows.Forms.RadioButton rb_odd;
        private System.Windows.Forms.GroupBox m_GroupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label rc2_Label_FWVer;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button rc2_btn_search;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lb_ComPort;
        private System.Windows.Forms.RadioButton rb_none;
        private System.Windows.Forms.RadioButton rb_even;
        private System.Windows.Forms.ComboBox m_ComPortList;
        private System.Windows.Forms.RadioButton rb_115200;
        private System.Windows.Forms.RadioButton rb_57600;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Label label1;
    }
}
