/*
 * Shows an About dialog and keeps static settings read from an INI file in the settings folder.
 * The static constructor sets defaults and creates IniFile before any static member is used.
 * LoadIniSettings then overwrites Version and IniIntValue, but only when the settings file exists.
 * Each instance fills its labels from AppHelper in its constructor. On Load, it shows the version
 * and a readme chosen by the current MultiLanguage.Nation.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using System.IO;
using System.ComponentModel;

namespace App.About {
	internal class AboutForm : Form {
		/// <summary>
		/// Static, so a value read by LoadIniSettings is seen by every later dialog instance.
		/// </summary>
		public static string Version;
		public static string ReadmeText;
		public static int IniIntValue;
		public static IniClass IniFile;
		private IContainer components;
		private Label productNameLabel;
		private Label versionLabel;
		private Label companyLabel;
		private Label addressLabel;
		private Label phoneLabel;
		private Button okButton;
		private RichTextBox readmeTextBox;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AboutForm() {
			components = null;
			this.InitializeComponent();
			this.Text = MultiLanguage.LangAboutForm.About;
			this.productNameLabel.Text = App.Logging.AppHelper.ProductName;
			this.companyLabel.Text = App.Logging.AppHelper.CompanyName;
			this.addressLabel.Text = App.Logging.AppHelper.Address;
			this.phoneLabel.Text = App.Logging.AppHelper.Phone;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void LoadIniSettings() {
			// With no settings file, this returns early and the defaults from the static
			// constructor stay in place.
			if (!File.Exists(App.Logging.AppHelper.SettingsFolder + Resources2.ActivationGuard.GetProtectedString(58476))) return;
			Version = IniFile.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(39852), Resources2.ActivationGuard.GetProtectedString(58494));
			IniIntValue = IniFile.ReadIntValue(Resources2.ActivationGuard.GetProtectedString(39852), Resources2.ActivationGuard.GetProtectedString(58514));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static String ReadLangString(String section, String key) {
			String result = "";
			if (File.Exists(App.Logging.AppHelper.SettingsFolder + Resources2.ActivationGuard.GetProtectedString(58476))) {
				result = IniFile.ReadLangStrValue(section, key);
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteIniValue(string section, string key, string value) {
			// Does nothing when the settings file is missing, so the write is silently dropped.
			if (!File.Exists(App.Logging.AppHelper.SettingsFolder + Resources2.ActivationGuard.GetProtectedString(58476))) return;
			IniFile.WriteValue(section, key, value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AboutForm_Load(object sender, EventArgs e) {
			this.versionLabel.Text = string.Format(MultiLanguage.LangAboutForm.Version + Resources2.ActivationGuard.GetProtectedString(58544), Version);
			// The readme path is built from the startup folder plus the current nation, giving one
			// readme per language.
			string path = App.Logging.AppHelper.StartupFolder + Resources2.ActivationGuard.GetProtectedString(9236) + MultiLanguage.Nation + Resources2.ActivationGuard.GetProtectedString(58558);
			// If this language's readme is absent, ReadmeText keeps its earlier value: empty at
			// first, or the text an earlier dialog loaded. The encoding matches the one used for
			// IniFile.
			if (File.Exists(path)) ReadmeText = File.ReadAllText(path, Encoding.GetEncoding(Resources2.ActivationGuard.GetProtectedString(10294)));
			readmeTextBox.Text = ReadmeText;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void versionLabel_MouseClick(object sender, MouseEventArgs e) {
			App.Logging.AppHelper.ShowHint(Version + Resources2.ActivationGuard.GetProtectedString(58600));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void okButton_Click(object sender, EventArgs e) {
			this.Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
			this.productNameLabel = new Label();
			this.versionLabel = new Label();
			this.companyLabel = new Label();
			this.addressLabel = new Label();
			this.phoneLabel = new Label();
			this.readmeTextBox = new RichTextBox();
			this.okButton = new Button();
			this.SuspendLayout();
			resources.ApplyResources(productNameLabel, Resources2.ActivationGuard.GetProtectedString(480));
			productNameLabel.Name = Resources2.ActivationGuard.GetProtectedString(480);
			resources.ApplyResources(versionLabel, Resources2.ActivationGuard.GetProtectedString(432));
			versionLabel.Name = Resources2.ActivationGuard.GetProtectedString(432);
			resources.ApplyResources(companyLabel, Resources2.ActivationGuard.GetProtectedString(2194));
			companyLabel.Name = Resources2.ActivationGuard.GetProtectedString(2194);
			resources.ApplyResources(addressLabel, Resources2.ActivationGuard.GetProtectedString(2988));
			addressLabel.Name = Resources2.ActivationGuard.GetProtectedString(2988);
			resources.ApplyResources(phoneLabel, Resources2.ActivationGuard.GetProtectedString(2146));
			phoneLabel.Name = Resources2.ActivationGuard.GetProtectedString(2146);
			resources.ApplyResources(readmeTextBox, Resources2.ActivationGuard.GetProtectedString(18832));
			readmeTextBox.Name = Resources2.ActivationGuard.GetProtectedString(18832);
			resources.ApplyResources(okButton, Resources2.ActivationGuard.GetProtectedString(8074));
			okButton.Name = Resources2.ActivationGuard.GetProtectedString(8074);
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(okButton_Click);
			resources.ApplyResources(this, Resources2.ActivationGuard.GetProtectedString(140));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.readmeTextBox);
			this.Controls.Add(this.phoneLabel);
			this.Controls.Add(this.addressLabel);
			this.Controls.Add(this.companyLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.productNameLabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = Resources2.ActivationGuard.GetProtectedString(39830);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			Load += new EventHandler(AboutForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static AboutForm() {
			// The path uses the same settings file name that the File.Exists checks above test
			// for.
			Version = Resources2.ActivationGuard.GetProtectedString(58632);
			ReadmeText = "";
			IniIntValue = 0;
			IniFile = new IniClass(App.Logging.AppHelper.SettingsFolder + Resources2.ActivationGuard.GetProtectedString(58476), Encoding.GetEncoding(Resources2.ActivationGuard.GetProtectedString(10294)));
		}
	}
}
