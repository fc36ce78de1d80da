/*
 * A dialog for editing the printed page title and the four page margins, which are stored in
 * Printer.ConfigData. Settings are read into the controls when the form loads and written back
 * before each button action. The setup, preview and print buttons share one click handler, which
 * chooses the action from the button's Tag. Callers obtain the form through GetInstance, which
 * reuses one cached instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Logging;
using ELSAREL.LorsaTix.Common;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 打印窗口对象
    /// </summary>
    public class PrinterForm : Form
    {
        IContainer components1 = null;
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization.
            if ((disposing)                && (components1 != null)) components1.Dispose(); base.Dispose(disposing);
        }
        /// <summary>
        /// Each margin box allows up to 400 and starts at 10. The button Tags "0", "1" and "2"
        /// select the case in PrintButton_Click.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PrinterForm));
            groupBox1 = new GroupBox();
            bottomMargin = new NumericUpDown();
            label3 = new Label();
            leftMargin = new NumericUpDown();
            label4 = new Label();
            rightMargin = new NumericUpDown();
            label2 = new Label();
            topMargin = new NumericUpDown();
            lblMarginTop = new Label();
            label1 = new Label();
            pageDesc = new TextBox();
            btnSetupThePrinter = new Button();
            btnPriview = new Button();
            btnPrint = new Button();
            btnExit = new Button();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)bottomMargin).BeginInit();
            ((ISupportInitialize)leftMargin).BeginInit();
            ((ISupportInitialize)rightMargin).BeginInit();
            ((ISupportInitialize)topMargin).BeginInit();
            SuspendLayout();
            componentResourceManager.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(bottomMargin);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(leftMargin);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(rightMargin);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(topMargin);
            groupBox1.Controls.Add(lblMarginTop);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            groupBox1.Enter += new EventHandler(groupBox1_Enter);
            componentResourceManager.ApplyResources(bottomMargin, "bottomMargin");
            NumericUpDown numericUpDown = bottomMargin;
            int[] bits = new int[4];
            bits[0] = 400;
            numericUpDown.Maximum = new decimal(bits);
            bottomMargin.Name = "bottomMargin";
            NumericUpDown numericUpDown2 = bottomMargin;
            int[] array = new int[4];
            array[0] = 10;
            numericUpDown2.Value = new decimal(array);
            componentResourceManager.ApplyResources(label3, "label3");
            label3.Name = "label3";
            componentResourceManager.ApplyResources(leftMargin, "leftMargin");
            NumericUpDown numericUpDown3 = leftMargin;
            int[] array2 = new int[4];
            array2[0] = 400;
            numericUpDown3.Maximum = new decimal(array2);
            leftMargin.Name = "leftMargin";
            NumericUpDown numericUpDown4 = leftMargin;
            int[] array3 = new int[4];
            array3[0] = 10;
            numericUpDown4.Value = new decimal(array3);
            componentResourceManager.ApplyResources(label4, "label4");
            label4.Name = "label4";
            componentResourceManager.ApplyResources(rightMargin, "rightMargin");
            NumericUpDown numericUpDown5 = rightMargin;
            int[] array4 = new int[4];
            array4[0] = 400;
            numericUpDown5.Maximum = new decimal(array4);
            rightMargin.Name = "rightMargin";
            NumericUpDown numericUpDown6 = rightMargin;
            int[] array5 = new int[4];
            array5[0] = 10;
            numericUpDown6.Value = new decimal(array5);
            componentResourceManager.ApplyResources(label2, "label2");
            label2.Name = "label2";
            componentResourceManager.ApplyResources(topMargin, "topMargin");
            NumericUpDown numericUpDown7 = topMargin;
            int[] array6 = new int[4];
            array6[0] = 400;
            numericUpDown7.Maximum = new decimal(array6);
            topMargin.Name = "topMargin";
            NumericUpDown numericUpDown8 = topMargin;
            int[] array7 = new int[4];
            array7[0] = 10;
            numericUpDown8.Value = new decimal(array7);
            componentResourceManager.ApplyResources(lblMarginTop, "lblMarginTop");
            lblMarginTop.Name = "lblMarginTop";
            componentResourceManager.ApplyResources(label1, "label1");
            label1.Name = "label1";
            componentResourceManager.ApplyResources(pageDesc, "pageDesc");
            pageDesc.Name = "pageDesc";
            componentResourceManager.ApplyResources(btnSetupThePrinter, "btnSetupThePrinter");
            btnSetupThePrinter.Name = "btnSetupThePrinter";
            btnSetupThePrinter.Tag = "0";
            btnSetupThePrinter.UseVisualStyleBackColor = true;
            btnSetupThePrinter.Click += new EventHandler(PrintButton_Click);
            componentResourceManager.ApplyResources(btnPriview, "btnPriview");
            btnPriview.Name = "btnPriview";
            btnPriview.Tag = "1";
            btnPriview.UseVisualStyleBackColor = true;
            btnPriview.Click += new EventHandler(PrintButton_Click);
            componentResourceManager.ApplyResources(btnExit, "btnExit");
            btnExit.DialogResult = DialogResult.Cancel;
            btnExit.Name = "btnExit";
            btnExit.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(btnPrint, "btnPrint");
            btnPrint.Name = "btnPrint";
            btnPrint.Tag = "2";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += new EventHandler(PrintButton_Click);
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnExit);
            Controls.Add(btnPrint);
            Controls.Add(btnPriview);
            Controls.Add(btnSetupThePrinter);
            Controls.Add(pageDesc);
            Controls.Add(label1);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PrinterForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(PrinterForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)bottomMargin).EndInit();
            ((ISupportInitialize)leftMargin).EndInit();
            ((ISupportInitialize)rightMargin).EndInit();
            ((ISupportInitialize)topMargin).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.Label lblMarginTop;
        System.Windows.Forms.NumericUpDown bottomMargin;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.NumericUpDown leftMargin;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.NumericUpDown rightMargin;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.NumericUpDown topMargin;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.TextBox pageDesc;
        System.Windows.Forms.Button btnSetupThePrinter;
        System.Windows.Forms.Button btnPriview;
        System.Windows.Forms.Button btnPrint;
        System.Windows.Forms.Button btnExit;
        /// <summary>
        /// gPrinterCaption holds the resource caption captured when an instance is created, so each
        /// call rebuilds the title instead of appending to it.
        /// </summary>
        private static PrinterForm gPrinterForm; private static string gPrinterCaption = "";
        public static PrinterForm GetInstance(string caption)
        {
            // A closed form is disposed, so a new one is built.
            if ((gPrinterForm == null) || (gPrinterForm.IsDisposed))
            {
                gPrinterForm = new PrinterForm();            gPrinterCaption = gPrinterForm.Text;
            }
            // With a base caption "Print", calling with "A" and then "B" gives "Print - B", not
            // "Print - A - B".
            gPrinterForm.Text = gPrinterCaption + " - " + caption;
            return gPrinterForm;
        }
        private PrinterForm()
        {
            this.components1 = null;InitializeComponent();
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }
        void LoadSettings()
        {
            pageDesc.Text = Printer.ConfigData.PageTitle;
            // An empty saved title falls back to the active PLC's name.
            if (pageDesc.Text == "") pageDesc.Text = PLCProject.ActivePLC.Info.Name;
            try
            {
                // NumericUpDown throws if a stored margin lies outside its Minimum..Maximum range,
                // for example 500.
                topMargin.Value = Printer.ConfigData.MarginsTop;
                bottomMargin.Value = Printer.ConfigData.MarginsBottom;
                rightMargin.Value = Printer.ConfigData.MarginsRight;
                leftMargin.Value = Printer.ConfigData.MarginsLeft;
            }
            finally             {               }
        }
        void SaveSettings()
        {
            Printer.ConfigData.PageTitle = pageDesc.Text;
            try
            {
                // Casting to int drops any fractional part.
                Printer.ConfigData.MarginsTop = (int)(topMargin.Value);
                Printer.ConfigData.MarginsBottom = (int)(bottomMargin.Value);
                Printer.ConfigData.MarginsRight = (int)(rightMargin.Value);
                Printer.ConfigData.MarginsLeft = (int)(leftMargin.Value);
            }
            finally             {               }
        }
        private void PrinterForm_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }
        private void PrintButton_Click(object sender, EventArgs e)
        {
            // Settings are saved first so the printing calls read the values currently on screen.
            Button btn = (Button)(sender); SaveSettings();
            try
            {
                // A Tag outside 0–2 matches no case and does nothing.
                switch (int.Parse(btn.Tag.ToString()))
                {
                    case 0: Printer.SetupThePrinting(); break;
                    case 1: PLCProject.Priview(); break;
                    case 2: PLCProject.Print(); break;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the chosen action is reported to the user rather than
                // propagated.
                AppHelper.ShowError(ex.ToString());
            }
        }
    }
}
