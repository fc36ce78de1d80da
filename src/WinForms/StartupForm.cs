/*
 * Shows a borderless splash window with a progress bar and company, product and version labels
 * while the application starts. GetInstance hands out one shared form and builds a new one when
 * none exists or the last was disposed; callers advance the bar through SetProgressVal. On Load
 * the form picks its icon and background image from files under the startup folders, moves
 * MainForm off-screen, and fills its labels through PreloadInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.WinForms;
using Newtonsoft.Json;
using ELSAREL.LorsaTix.Common;
using System.IO;
using App.Logging;
using App.About;

namespace ELSAREL.LorsaTix.WinForms
{
	/// <summary>
	/// Splash form, reached only through GetInstance because the constructor is private.
	/// </summary>
	public class StartupForm : Form
	{
		///// <summary>
		///// Clean up any resources being used.
		///// </summary>
		///// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{if (disposing && components != null) {components.Dispose();}base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private IContainer components;

		#region 控件定义

		private ProgressBar progressBar1;
		private Panel panel1;
		private Label label4;
		private Label label3;
		private Label label2;
		private Label label1;
		private Label label0;

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));this.progressBar1 = new System.Windows.Forms.ProgressBar();this.panel1 = new System.Windows.Forms.Panel();this.label4 = new System.Windows.Forms.Label();this.label3 = new System.Windows.Forms.Label();this.label2 = new System.Windows.Forms.Label();this.label1 = new System.Windows.Forms.Label();this.label0 = new System.Windows.Forms.Label();this.panel1.SuspendLayout();this.SuspendLayout();this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;this.progressBar1.Location = new System.Drawing.Point(0, 335);this.progressBar1.Name = "progressBar1";this.progressBar1.Size = new System.Drawing.Size(600, 15);this.progressBar1.Step = 1;this.progressBar1.TabIndex = 3;this.panel1.BackColor = System.Drawing.Color.Transparent;this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;this.panel1.Controls.Add(this.label4);this.panel1.Controls.Add(this.label3);this.panel1.Controls.Add(this.label2);this.panel1.Controls.Add(this.label1);this.panel1.Controls.Add(this.label0);this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;this.panel1.Location = new System.Drawing.Point(0, 0);this.panel1.Name = "panel1";this.panel1.Size = new System.Drawing.Size(600, 335);this.panel1.TabIndex = 6;this.label4.AutoSize = true;this.label4.BackColor = System.Drawing.Color.Transparent;this.label4.ForeColor = System.Drawing.Color.Black;this.label4.Location = new System.Drawing.Point(498, 8);this.label4.Name = "label4";this.label4.Size = new System.Drawing.Size(41, 12);this.label4.TabIndex = 19;this.label4.Text = "label4";this.label3.AutoSize = true;this.label3.BackColor = System.Drawing.Color.Transparent;this.label3.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));this.label3.ForeColor = System.Drawing.Color.Black;this.label3.Location = new System.Drawing.Point(440, 8);this.label3.Name = "label3";this.label3.Size = new System.Drawing.Size(41, 12);this.label3.TabIndex = 18;this.label3.Text = "label3";this.label2.AutoSize = true;this.label2.BackColor = System.Drawing.Color.Transparent;this.label2.Location = new System.Drawing.Point(360, 229);this.label2.Name = "label2";this.label2.Size = new System.Drawing.Size(0, 12);this.label2.TabIndex = 17;this.label2.Visible = false;this.label1.AutoSize = true;this.label1.BackColor = System.Drawing.Color.Transparent;this.label1.ForeColor = System.Drawing.Color.Black;this.label1.Location = new System.Drawing.Point(11, 8);this.label1.Name = "label1";this.label1.Size = new System.Drawing.Size(41, 12);this.label1.TabIndex = 16;this.label1.Text = "label1";this.label0.AutoSize = true;this.label0.BackColor = System.Drawing.Color.Transparent;this.label0.ForeColor = System.Drawing.Color.White;this.label0.Location = new System.Drawing.Point(106, 8);this.label0.Name = "label0";this.label0.Size = new System.Drawing.Size(0, 12);this.label0.TabIndex = 15;this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;this.ClientSize = new System.Drawing.Size(600, 350);this.ControlBox = false;this.Controls.Add(this.panel1);this.Controls.Add(this.progressBar1);this.Cursor = System.Windows.Forms.Cursors.WaitCursor;this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));this.Name = "StartupForm";this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;this.Text = "";this.Load += new System.EventHandler(this.StartupForm_Load);this.panel1.ResumeLayout(false);this.panel1.PerformLayout();this.ResumeLayout(false);
		}
		#endregion
		
		#region Constructors

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private StartupForm()
		{ components = null;InitializeComponent();
		}
		#endregion

		#region Static members

		private static StartupForm instance;

		/// <summary>
		/// Returns the cached form, or a new one if none was made yet or the cached one was
		/// disposed after closing, so a closed splash can be shown again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static StartupForm GetInstance()
		{
			if (StartupForm.instance == null || StartupForm.instance.IsDisposed)
			{
				StartupForm.instance = new StartupForm();
			}
			return StartupForm.instance;
		}


		#endregion


		
		/// <summary>
		/// Application.DoEvents lets the bar repaint while startup work runs on the UI thread. The
		/// value must lie within the bar's Minimum and Maximum, 0 to 100 unless changed elsewhere,
		/// or the setter throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetProgressVal(int val)
		{this.progressBar1.Value = val;Application.DoEvents();
		}

		/// <summary>
		/// 预加载必要的内容
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PreloadInfo()
		{AboutForm.LoadIniSettings();this.label4.Text = String.Format(LangAboutForm.Version + ":V", AboutForm.Version);this.label1.Text = AppHelper.CompanyName;this.label0.Left = this.label1.Right + "\t\t".Length;this.label3.Text = AppHelper.ProductName;this.label3.Left = this.label4.Left - "\t\t\t\t".Length - this.label3.Width;
		}

		
		/// <summary>
		/// Sets the icon from the bitmap file if it exists and otherwise clears it. The icon is
		/// loaded before the licensed-flag step may delete the files, so it survives that deletion.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StartupForm_Load(object sender, EventArgs e)
		{
			System.Drawing.Icon mico;
			if (AppHelper.PlcVersion() == PLCVersionEnum.CZWorks)
			{
				if (System.IO.File.Exists(AppHelper.StartupFolder + "TopMenu/HXIcon02.Bmp"))
				{
					mico = new Icon(AppHelper.StartupFolder + "TopMenu/HXIcon02.Bmp");
					this.Icon = mico;
				}
			}
			
			if (File.Exists(AppHelper.StartupFolder + "TopMenu/HXIcon02.Bmp"))
			{
				mico = new Icon(AppHelper.StartupFolder + "TopMenu/HXIcon02.Bmp");
				this.Icon = mico;
			}
			else
				this.Icon = null;
			// When the flag is set, the background image file and both icon bitmaps are deleted,
			// so the File.Exists check below finds nothing and the panel keeps no background.
			if (AppHelper.IsLicensedFlagSet())
			{
				panel1.BackgroundImage = null;
				if (System.IO.File.Exists(AppHelper.PlcSourceFolder)) System.IO.File.Delete(AppHelper.PlcSourceFolder);
				if (System.IO.File.Exists(AppHelper.StartupFolder + "TopMenu/HXIcon02.Bmp")) System.IO.File.Delete(AppHelper.StartupFolder + "TopMenu/HXIcon02.Bmp");
				if (System.IO.File.Exists(AppHelper.StartupFolder + "TopMenu/HXIcon03.Bmp")) System.IO.File.Delete(AppHelper.StartupFolder + "TopMenu/HXIcon03.Bmp");
			}
			MainForm.GetInstance().WindowState = FormWindowState.Normal;
			// Places MainForm fully off the left edge, 100 pixels beyond its own width; a
			// 1024-pixel-wide form gets Left = -1124.
			MainForm.GetInstance().Left = -MainForm.GetInstance().Width - 100;
			// Image.FromFile keeps the file open while the image is in use.
			if (File.Exists(AppHelper.PlcSourceFolder)) panel1.BackgroundImage = Image.FromFile(AppHelper.PlcSourceFolder);
			// Runs last, so the labels are filled after icon, background and MainForm placement
			// are settled.
			PreloadInfo();
		}

	}
}
