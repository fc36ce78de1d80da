/*
 * Shows an empty 835 by 491 window that scales with font size; the constructor clears the
 * component container before building the layout, and Dispose releases it only during managed
 * disposal.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ELSAREL.LorsaTix.CNC
{
    public class AxisGroupConfigForm : Form
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // AxisGroupConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 491);
            this.Name = "AxisGroupConfigForm";
            this.Text = "AxisGroupConfigForm";
            this.ResumeLayout(false);

        }

        public AxisGroupConfigForm()
        {
            components = null;
            InitializeComponent();
        }
    }
}
