/*
 * Shows the PLC's clock in a small tool window, with one shared instance at a time. A timer is
 * started on Load and stopped on FormClosing. Every 800 ms it reads ClockInfoStruct from the PLC
 * and writes the date, time and weekday into lblTime, showing "Unknow" when the read or the
 * weekday lookup fails.
 */
using System;
using System.Windows.Forms;
using Language;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using System.Drawing;

namespace ELSAREL.LorsaTix.WinForms
{
   
   
    public class ClockInfoForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button1;
        private static ClockInfoForm instance = null;
        private PLC m_PLC;
        private ClockInfoStruct clockinfostuct;
        /// <summary>
        /// Weekday names for indexes 0 to 6 come from language slots 2 to 8. Index 7 repeats slot 2
        /// and is never reached, because timer1_Tick rejects values above 6.
        /// </summary>
        private string[] Week_CHS = new string[] 
        { 
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][2],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][3],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][4],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][5],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][6],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][7],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][8],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][2]
        };
        /// <summary>
        /// English weekday names from slots 9 to 15, picked when MultiLanguage.Nation is "en-US".
        /// </summary>
        private string[] Week_EN = new string[] 
        { 
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][9],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][10],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][11],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][12],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][13],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][14],
            Ly.LanguageInfo[Ly.KEY_ClockInfoForm][15]
            
        };


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTime = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font(Ly.LanguageInfo[Ly.KEY_ClockInfoForm][0], 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.Location = new System.Drawing.Point(57, 72);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(29, 12);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "Init";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(206, 145);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ClockInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 203);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClockInfoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PLC ClockInfo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClockInfoForm_FormClosing);
            this.Load += new System.EventHandler(this.ClockInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        /// <summary>
        /// Reuses the existing form until it is disposed, which happens when a form shown
        /// modelessly is closed; the next call then builds a new one. While the instance exists, a
        /// different mPLC passed here is ignored.
        /// </summary>
        public static ClockInfoForm GetInstance(PLC mPLC)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new ClockInfoForm(mPLC);
            }
            return instance;
        }

        private ClockInfoForm(PLC mPLC)
        {

            components = null;
            m_PLC = null;
            InitializeComponent();
            m_PLC = mPLC;
        }

        public void SetTimerEnable(bool t)
        {
            timer1.Enabled = t;
        }

        private void ClockInfoForm_Load(object a, EventArgs b)
        {
            SetTimerEnable(true);
        }

        /// <summary>
        /// Week must parse as a short from 0 to 6. For example, "3" appends Week_EN[3] or
        /// Week_CHS[3], while "7", "-1" or non-numeric text appends "Unknow" after the date and
        /// time. A failed PLC read replaces the whole label with "Unknow".
        /// </summary>
        private void timer1_Tick(object a, EventArgs b)
        {
            if(clockinfostuct.ReadFromPLC(m_PLC) == ErrCodeEnum.OK)
            {        
                string timedata = clockinfostuct.Year + "/" + clockinfostuct.Month + "/" + clockinfostuct.Day + "  "
                         + clockinfostuct.Hour + ":" + clockinfostuct.Minute + ":" + clockinfostuct.Second + "  ";
                try
                {
                    short w = short.Parse(clockinfostuct.Week);
                    if(w < 0 || w >6)
                        lblTime.Text = timedata + "Unknow";
                    else if (MultiLanguage.Nation == "en-US")
                        lblTime.Text = timedata + Week_EN[w];
                    else
                        lblTime.Text = timedata + Week_CHS[w];
                }
                catch
                {
                    lblTime.Text = timedata + "Unknow";
                }
                      
            }
            else
            {
                lblTime.Text = "Unknow";
            }
            
        }
        private void button1_Click(object a, EventArgs b)
        {
            Close();
        }

        /// <summary>
        /// Stops the timer so that no further PLC reads happen while the form closes.
        /// </summary>
        private void ClockInfoForm_FormClosing(object a, FormClosingEventArgs b)
        {
            SetTimerEnable(false);
        }
    }//end Class

}//end NameSpace
