/*
 * A fixed tool window titled Error Control, laid out by InitializeComponent, with a guard group
 * holding two millisecond fields for node guard time and communication cycle period, plus OUTPUT
 * and INPUT buttons wired to click handlers. GetInstance hands out one shared window.
 */
using System;
using System.Windows.Forms;

using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.WinForms;

namespace CanOpen
{
	public class ErrorControlForm: Form
	{
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button OutputButton;
        private System.Windows.Forms.Button InputButton;
        private System.Windows.Forms.NumericUpDown ComsNumer;
        private System.Windows.Forms.NumericUpDown ConsNumer;
        private System.Windows.Forms.Label ConsumerLabel;
        private System.Windows.Forms.Label ComsLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

		#region WinForm generated code

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ConsNumer = new System.Windows.Forms.NumericUpDown();
            this.ComsNumer = new System.Windows.Forms.NumericUpDown();
            this.ComsLabel = new System.Windows.Forms.Label();
            this.ConsumerLabel = new System.Windows.Forms.Label();
            this.OutputButton = new System.Windows.Forms.Button();
            this.InputButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConsNumer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComsNumer)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ComsNumer);
            this.groupBox1.Controls.Add(this.ConsNumer);
            this.groupBox1.Controls.Add(this.ComsLabel);
            this.groupBox1.Controls.Add(this.ConsumerLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 91);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "guard";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(231, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "ms";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(231, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "ms";
            // 
            // ConsNumer
            // 
            this.ConsNumer.Location = new System.Drawing.Point(146, 25);
            this.ConsNumer.Name = "ConsNumer";
            this.ConsNumer.Size = new System.Drawing.Size(79, 21);
            this.ConsNumer.TabIndex = 2;
            // 
            // ComsNumer
            // 
            this.ComsNumer.Location = new System.Drawing.Point(146, 59);
            this.ComsNumer.Name = "ComsNumer";
            this.ComsNumer.Size = new System.Drawing.Size(79, 21);
            this.ComsNumer.TabIndex = 3;
            // 
            // ComsLabel
            // 
            this.ComsLabel.AutoSize = true;
            this.ComsLabel.Location = new System.Drawing.Point(6, 61);
            this.ComsLabel.Name = "ComsLabel";
            this.ComsLabel.Size = new System.Drawing.Size(143, 12);
            this.ComsLabel.TabIndex = 1;
            this.ComsLabel.Text = "communication  cycle period";
            // 
            // ConsumerLabel
            // 
            this.ConsumerLabel.AutoSize = true;
            this.ConsumerLabel.Location = new System.Drawing.Point(6, 27);
            this.ConsumerLabel.Name = "ConsumerLabel";
            this.ConsumerLabel.Size = new System.Drawing.Size(113, 12);
            this.ConsumerLabel.TabIndex = 0;
            this.ConsumerLabel.Text = "node guard time";
            // 
            // OutputButton
            // 
            this.OutputButton.Location = new System.Drawing.Point(203, 291);
            this.OutputButton.Name = "OutputButton";
            this.OutputButton.Size = new System.Drawing.Size(75, 23);
            this.OutputButton.TabIndex = 1;
            this.OutputButton.Text = "OUTPUT";
            this.OutputButton.UseVisualStyleBackColor = true;
            this.OutputButton.Click += new System.EventHandler(this.OutputButtonClick);
            // 
            // InputButton
            // 
            this.InputButton.Location = new System.Drawing.Point(284, 291);
            this.InputButton.Name = "InputButton";
            this.InputButton.Size = new System.Drawing.Size(75, 23);
            this.InputButton.TabIndex = 2;
            this.InputButton.Text = "INPUT";
            this.InputButton.UseVisualStyleBackColor = true;
            this.InputButton.Click += new System.EventHandler(this.InputButtonClick);
            // 
            // ErrorControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 326);
            this.Controls.Add(this.InputButton);
            this.Controls.Add(this.OutputButton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorControlForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error Control";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConsNumer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComsNumer)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private static ErrorControlForm _instance = null;
        public static ErrorControlForm GetInstance()
        {
            // A closed form is disposed and cannot be shown again, so a new one replaces it;
            // otherwise every caller gets the same window object.
            if(_instance == null || _instance.IsDisposed)
            {
                _instance = new ErrorControlForm();
            }
            return _instance;
        }

        public ErrorControlForm()
		{
            components = null;
            InitializeComponent();

        }

        private void OutputButtonClick(object sender, EventArgs e)
        {
        }

        private void InputButtonClick(object sender, EventArgs e)
        {

        }
	}
}
