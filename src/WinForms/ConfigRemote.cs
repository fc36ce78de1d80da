/*
 * Shows a tool window for reading and editing a block of PLC registers. GetInstance supplies the
 * PLC that both the read and the write path use, so it must be called before either button is
 * pressed. ReadDataFromPLC reads 11 words starting at 0x4014 and shows five of them in text boxes.
 * WriteDataFromPLC parses the boxes into shorts and writes them back in three separate register
 * writes. It stops at the first failure and leaves any earlier writes in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace ELSAREL.LorsaTix.WinForms
{
    public class ConfigRemote : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox num_remote;
        private System.Windows.Forms.Label lab_Unit_Speed2;
        private System.Windows.Forms.TextBox text_Speed2;
        private System.Windows.Forms.Label lab_Speed2;
        private System.Windows.Forms.Label lab_Unit_Pos;
        private System.Windows.Forms.Label lab_Unit_Speed;
        private System.Windows.Forms.Label lab_Load;
        private System.Windows.Forms.TextBox text_Pos;
        private System.Windows.Forms.Label lab_Unit_Load;
        private System.Windows.Forms.TextBox text_Load;
        private System.Windows.Forms.TextBox text_Speed;
        private System.Windows.Forms.Button btn_Read;
        private System.Windows.Forms.Button btn_Write;
        private System.Windows.Forms.Button btn_Exit;
        private System.Windows.Forms.Label lab_Pos;
        private System.Windows.Forms.GroupBox num_UploadInterval;
        private System.Windows.Forms.Label lab_Unit_UploadInterval;
        private System.Windows.Forms.TextBox text_UploadInterval;
        private System.Windows.Forms.Label lab_UploadInterval;

        /// <summary>
        /// Shared by every instance; supplies the message-box texts used by the write path.
        /// </summary>
        private static ConfigRemoteFormStruct ELSAREL_ML = MultiLanguage_v2.ConfigRemote; //多语言对象

        private static ConfigRemote _instance = null;
        /// <summary>
        /// Static, and replaced on every GetInstance call, so the PLC passed by the most recent
        /// caller is the one used.
        /// </summary>
        private static PLC _plc = null;

        /// <summary>
        /// Filled by the read call's out parameter; its contents only mean anything after a read
        /// that returned OK.
        /// </summary>
        private short[] ReadWord;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions and layout come from the form's resource file through ApplyResources; only the
        /// three buttons get event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigRemote));
            this.num_UploadInterval = new System.Windows.Forms.GroupBox();
            this.lab_Unit_UploadInterval = new System.Windows.Forms.Label();
            this.text_UploadInterval = new System.Windows.Forms.TextBox();
            this.lab_UploadInterval = new System.Windows.Forms.Label();
            this.num_remote = new System.Windows.Forms.GroupBox();
            this.lab_Pos = new System.Windows.Forms.Label();
            this.text_Pos = new System.Windows.Forms.TextBox();
            this.text_Speed = new System.Windows.Forms.TextBox();
            this.lab_Unit_Pos = new System.Windows.Forms.Label();
            this.lab_Unit_Speed = new System.Windows.Forms.Label();
            this.lab_Load = new System.Windows.Forms.Label();
            this.text_Load = new System.Windows.Forms.TextBox();
            this.lab_Unit_Load = new System.Windows.Forms.Label();
            this.btn_Read = new System.Windows.Forms.Button();
            this.btn_Write = new System.Windows.Forms.Button();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_Unit_Speed2 = new System.Windows.Forms.Label();
            this.text_Speed2 = new System.Windows.Forms.TextBox();
            this.lab_Speed2 = new System.Windows.Forms.Label();
            this.num_UploadInterval.SuspendLayout();
            this.num_remote.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // num_UploadInterval
            // 
            resources.ApplyResources(this.num_UploadInterval, "num_UploadInterval");
            this.num_UploadInterval.Controls.Add(this.lab_Unit_UploadInterval);
            this.num_UploadInterval.Controls.Add(this.text_UploadInterval);
            this.num_UploadInterval.Controls.Add(this.lab_UploadInterval);
            this.num_UploadInterval.Name = "num_UploadInterval";
            this.num_UploadInterval.TabStop = false;
            // 
            // lab_Unit_UploadInterval
            // 
            resources.ApplyResources(this.lab_Unit_UploadInterval, "lab_Unit_UploadInterval");
            this.lab_Unit_UploadInterval.Name = "lab_Unit_UploadInterval";
            // 
            // text_UploadInterval
            // 
            resources.ApplyResources(this.text_UploadInterval, "text_UploadInterval");
            this.text_UploadInterval.Name = "text_UploadInterval";
            // 
            // lab_UploadInterval
            // 
            resources.ApplyResources(this.lab_UploadInterval, "lab_UploadInterval");
            this.lab_UploadInterval.Name = "lab_UploadInterval";
            // 
            // num_remote
            // 
            resources.ApplyResources(this.num_remote, "num_remote");
            this.num_remote.Controls.Add(this.lab_Pos);
            this.num_remote.Controls.Add(this.text_Load);
            this.num_remote.Controls.Add(this.text_Speed);
            this.num_remote.Controls.Add(this.lab_Unit_Pos);
            this.num_remote.Controls.Add(this.lab_Unit_Speed);
            this.num_remote.Controls.Add(this.lab_Load);
            this.num_remote.Controls.Add(this.text_Pos);
            this.num_remote.Controls.Add(this.lab_Unit_Load);
            this.num_remote.Name = "num_remote";
            this.num_remote.TabStop = false;
            // 
            // lab_Pos
            // 
            resources.ApplyResources(this.lab_Pos, "lab_Pos");
            this.lab_Pos.Name = "lab_Pos";
            // 
            // text_Pos
            // 
            resources.ApplyResources(this.text_Pos, "text_Pos");
            this.text_Pos.Name = "text_Pos";
            // 
            // text_Speed
            // 
            resources.ApplyResources(this.text_Speed, "text_Speed");
            this.text_Speed.Name = "text_Speed";
            // 
            // lab_Unit_Pos
            // 
            resources.ApplyResources(this.lab_Unit_Pos, "lab_Unit_Pos");
            this.lab_Unit_Pos.Name = "lab_Unit_Pos";
            // 
            // lab_Unit_Speed
            // 
            resources.ApplyResources(this.lab_Unit_Speed, "lab_Unit_Speed");
            this.lab_Unit_Speed.Name = "lab_Unit_Speed";
            // 
            // lab_Load
            // 
            resources.ApplyResources(this.lab_Load, "lab_Load");
            this.lab_Load.Name = "lab_Load";
            // 
            // text_Load
            // 
            resources.ApplyResources(this.text_Load, "text_Load");
            this.text_Load.Name = "text_Load";
            // 
            // lab_Unit_Load
            // 
            resources.ApplyResources(this.lab_Unit_Load, "lab_Unit_Load");
            this.lab_Unit_Load.Name = "lab_Unit_Load";
            // 
            // btn_Read
            // 
            resources.ApplyResources(this.btn_Read, "btn_Read");
            this.btn_Read.Name = "btn_Read";
            this.btn_Read.UseVisualStyleBackColor = true;
            this.btn_Read.Click += new System.EventHandler(this.btn_Read_Click);
            // 
            // btn_Write
            // 
            resources.ApplyResources(this.btn_Write, "btn_Write");
            this.btn_Write.Name = "btn_Write";
            this.btn_Write.UseVisualStyleBackColor = true;
            this.btn_Write.Click += new System.EventHandler(this.btn_Write_Click);
            // 
            // btn_Exit
            // 
            resources.ApplyResources(this.btn_Exit, "btn_Exit");
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lab_Unit_Speed2);
            this.groupBox1.Controls.Add(this.text_Speed2);
            this.groupBox1.Controls.Add(this.lab_Speed2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lab_Unit_Speed2
            // 
            resources.ApplyResources(this.lab_Unit_Speed2, "lab_Unit_Speed2");
            this.lab_Unit_Speed2.Name = "lab_Unit_Speed2";
            // 
            // text_Speed2
            // 
            resources.ApplyResources(this.text_Speed2, "text_Speed2");
            this.text_Speed2.Name = "text_Speed2";
            // 
            // lab_Speed2
            // 
            resources.ApplyResources(this.lab_Speed2, "lab_Speed2");
            this.lab_Speed2.Name = "lab_Speed2";
            // 
            // ConfigRemote
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.num_UploadInterval);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.btn_Write);
            this.Controls.Add(this.btn_Read);
            this.Controls.Add(this.num_remote);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigRemote";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.num_UploadInterval.ResumeLayout(false);
            this.num_UploadInterval.PerformLayout();
            this.num_remote.ResumeLayout(false);
            this.num_remote.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reuses the single form unless it was never made or has been disposed. It sets the PLC
        /// even when it reuses the form.
        /// </summary>
        public static ConfigRemote GetInstance(PLC mPLC)
        {
            if(_instance == null || _instance.IsDisposed)
            {
                _instance = new ConfigRemote();
            }

            _plc = mPLC;

            return _instance;
        }

        public ConfigRemote()
        {
            InitializeComponent();
        }
        
        //读按钮
        private void btn_Read_Click(object sender, EventArgs e)
        {
            ReadDataFromPLC();
        }

        //写按钮
        private void btn_Write_Click(object sender, EventArgs e)
        {
            WriteDataFromPLC();
        }

        //读数据
        public bool ReadDataFromPLC()
        {
            // Index i of ReadWord sits at 0x4014 + i, so index 1 is 0x4015. Indexes 0, 4, 5, 7, 8
            // and 9 are read but not shown.
            ErrCodeEnum Result = _plc.Comms.ReadPLCReg((int)0x4014, 11, out ReadWord);

            if (Result == ErrCodeEnum.OK)
            {
                //更新界面
                //wordbit 1-11
                text_Pos.Text = ReadWord[1].ToString();
                text_Speed.Text = ReadWord[2].ToString();
                text_Load.Text = ReadWord[3].ToString();
                // 0x4014 + 6 = 0x401A, the address the write path uses for this box.
                text_Speed2.Text = ReadWord[6].ToString();

                // 0x4014 + 10 = 0x401E, matching the write of the upload-interval box.
                text_UploadInterval.Text = ReadWord[10].ToString();
            }
            else
            {
                // No message is shown here, unlike the write path, and the boxes keep their old
                // text.
                return false;
            }

            return true;
        }
        //写数据
        public bool WriteDataFromPLC()
        {
            ErrCodeEnum Result;
            short[] Value = new short[1];

            Exception ex;
            //心跳间隔时间
            try
            {
                // ToInt16 throws on empty, non-numeric or out-of-range text (for example "40000"
                // exceeds 32767), which the catch turns into a message.
                Value[0] = Convert.ToInt16(text_Speed2.Text);
            }
            catch (Exception exp)
            {
                ex = exp;
                MessageBox.Show(ELSAREL_ML.HeartbeatError + ex.Message);
                return false;
            }

            Result = _plc.Comms.WritePLCReg((int)0x401A, 1, Value);

            if (Result == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
            {
            }
            else
            {
                MessageBox.Show(ELSAREL_ML.WriteError);
                // Returns without undoing anything; this is the first write, so nothing has been
                // written yet.
                return false;
            }

            //数据上传间隔时间
            try
            {
                Value[0] = Convert.ToInt16(text_UploadInterval.Text);
            }
            catch (Exception exp)
            {
                ex = exp;
                MessageBox.Show(ELSAREL_ML.DataDownlinkError + "：" + ex.Message);
                return false;
            }

            Result = _plc.Comms.WritePLCReg((int)0x401E, 1, Value);

            if (Result == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
            {
            }
            else
            {
                MessageBox.Show(ELSAREL_ML.WriteError);
                // By this point 0x401A has already been written and stays changed.
                return false;
            }

            //记录数据位置,长度,载荷值
            Value = new short[3];
            try
            {
                // All three boxes are parsed before the write, so one bad field means none of the
                // three registers is written.
                Value[0] = Convert.ToInt16(text_Pos.Text);
                Value[1] = Convert.ToInt16(text_Speed.Text);
                Value[2] = Convert.ToInt16(text_Load.Text);
            }
            catch (Exception exp)
            {
                ex = exp;
                MessageBox.Show(ELSAREL_ML.DataReportError + ex.Message);
                return false;
            }

            // Writes 0x4015 to 0x4017 in array order, which is the same order the read shows at
            // indexes 1 to 3.
            Result = _plc.Comms.WritePLCReg((int)0x4015, 3, Value);

            if (Result == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
            {
            }
            else
            {
                MessageBox.Show(ELSAREL_ML.WriteError);
                return false;
            }

            return true;
        }
        //退出按钮
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
