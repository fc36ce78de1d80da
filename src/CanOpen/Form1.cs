/*
 * Builds a fixed-size window with four buttons, each wired to its own click handler. The
 * constructor lays everything out once through InitializeComponent. Control names, captions and
 * the window title are fetched from ActivationGuard.GetProtectedString by numeric key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resources2;

namespace CanOpen
{
    public class Form1 : Form
    {
        private IContainer components = null;
        private Button button1;
        private Button button3;
        private Button button4;
        private Button button5;

        public Form1()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button3_Click(object sender, EventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)
        {

        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from the finalizer
            // path. The base call runs in both cases so the form's own handles are freed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.SuspendLayout();
            this.button1.Location = new Point(87, 72);
            this.button1.Name = ActivationGuard.GetProtectedString(8074);
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = ActivationGuard.GetProtectedString(8544);
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button3.Location = new Point(84, 161);
            this.button3.Name = ActivationGuard.GetProtectedString(8562);
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 1;
            this.button3.Text = ActivationGuard.GetProtectedString(8580);
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.button4.Location = new Point(193, 161);
            this.button4.Name = ActivationGuard.GetProtectedString(8038);
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 2;
            this.button4.Text = ActivationGuard.GetProtectedString(8588);
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            this.button5.Location = new Point(84, 223);
            this.button5.Name = ActivationGuard.GetProtectedString(8056);
            this.button5.Size = new Size(75, 23);
            this.button5.TabIndex = 3;
            this.button5.Text = ActivationGuard.GetProtectedString(8596);
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(426, 295);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Name = ActivationGuard.GetProtectedString(8604);
            this.Text = ActivationGuard.GetProtectedString(8604);
            this.ResumeLayout(false);
        }
    }
}
