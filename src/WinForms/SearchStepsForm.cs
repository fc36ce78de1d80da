/*
 * Always-on-top tool window with a label and a text box: pressing Return parses the text as an
 * integer and asks the active PLC's ladder form to jump to that step. Callers reach it through
 * GetInstance, which hands out one shared form and rebuilds it after it has been closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.WinForms
{
	public class SearchStepsForm : Form
	{
		private IContainer components = null;
		private Label label1;
		private TextBox textBox1;

		/// <summary>
		/// Shared form handed out by GetInstance; it stays set after the window closes, hence the
		/// IsDisposed check.
		/// </summary>
		static SearchStepsForm instance = null;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchStepsForm));
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, Resources2.ActivationGuard.GetProtectedString(480));
			this.label1.Font = null;
			this.label1.Name = Resources2.ActivationGuard.GetProtectedString(480);
			// 
			// textBox1
			// 
			this.textBox1.AccessibleDescription = null;
			this.textBox1.AccessibleName = null;
			resources.ApplyResources(this.textBox1, Resources2.ActivationGuard.GetProtectedString(17978));
			this.textBox1.BackgroundImage = null;
			this.textBox1.Font = null;
			this.textBox1.Name = Resources2.ActivationGuard.GetProtectedString(17978);
			this.textBox1.KeyDown += new KeyEventHandler(this.TextBox1KeyDown);
			// 
			// SearchStepsForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, Resources2.ActivationGuard.GetProtectedString(140));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Font = null;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.Name = Resources2.ActivationGuard.GetProtectedString(17996);
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new EventHandler(this.SearchStepsFormLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SearchStepsForm GetInstance()
		{
			// A closed form is disposed and cannot be shown again, so a new one replaces it.
			if(instance==null || instance.IsDisposed) {
				instance = new SearchStepsForm();
			}
			return instance;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private SearchStepsForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void SearchStepsFormLoad(object sender, EventArgs e)
		{
			
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void TextBox1KeyDown(object sender, KeyEventArgs e)
		{
			// Only Return triggers the jump; other keys reach the text box as usual.
			if (e.KeyCode == Keys.Return) {
				try {
					// int.Parse throws on empty or non-numeric text such as "abc"; the empty catch
					// then makes the keypress do nothing.
					if(PLCProject.ActivePLC!=null) PLCProject.ActivePLC.thisLadFrm.GotoSteps(int.Parse(textBox1.Text));
				} catch (Exception) {
					
				}
			}
		}
	}
}
