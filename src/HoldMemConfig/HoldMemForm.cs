/*
 * Shows and edits a small set of retained-memory counts for a plc device and moves them between
 * the text boxes, the device's registers and its stored data. There are five totals in one order
 * (D, M, T, C, S) and twelve detail values (T1–T7, then C1–C5). A T or C total of 65535 means that
 * group is set per section, which swaps the single box for its detail panel. User input goes
 * through ParseInput into the shared arrays and is range-checked against the device's register
 * sections. It is then written to registers, copied to plc.Data, or redisplayed by ShowValues. The
 * single form and the plc it works on are static, so they are shared by every caller of
 * GetInstance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Logging;
using Resources2;

namespace HoldMemConfig
{
	/// <summary>
	/// A single form instance is handed out by GetInstance. Its public methods (ReadFromPlc,
	/// WriteToPlc, LoadFromData, SaveToData, RefreshEnabledState) work on the static plc last
	/// passed to GetInstance, so GetInstance must run before any of them.
	/// </summary>
	internal class HoldMemForm : Form
	{
		private IContainer components = null;

		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label10;
		private Label label11;
		private Label label12;
		private Label label13;
		private TextBox txtT7;
		private Label label14;
		private TextBox txtT6;
		private Label label15;
		private TextBox txtC5;
		private Label label16;
		private TextBox txtC4;
		private Label label17;
		private TextBox txtC3;
		private Label label18;
		private TextBox txtC2;
		private Label label19;
		private TextBox txtT5;
		private Label label20;
		private TextBox txtT4;
		private Label label21;
		private TextBox txtT3;
		private Label label22;
		private TextBox txtT2;
		private Label label23;
		private TextBox txtD;
		private Label label24;
		private TextBox txtC1;
		private Label label25;
		private TextBox txtT1;
		private Label label26;
		private TextBox txtS;
		private Label label27;
		private TextBox txtM;
		private Label label28;
		private TextBox txtC;
		private Label label29;
		private TextBox txtT;
		private Panel panelCounterDetail;
		private Panel panelTimerDetail;
		private Label lblRange;
		private Label label30;
		private GroupBox groupBox1;

		/// <summary>
		/// Public field that tells callers which configuration page this form is.
		/// </summary>
		public ELSAREL.LorsaTix.WinForms.ConfigPageEnum CurrentPage = ELSAREL.LorsaTix.WinForms.ConfigPageEnum.HoldMem;

		/// <summary>
		/// Language strings for this form's error and warning messages, read once by the static
		/// constructor.
		/// </summary>
		private static ELSAREL.LorsaTix.Common.MultiLanguage.LangConfigHoldMemFormStruct lang;

		/// <summary>
		/// Five totals in the order D, M, T, C, S. They are kept as short, and ShowValues and
		/// ParseInput reinterpret them as ushort, so 65535 is held as -1.
		/// </summary>
		private short[] holdMem;

		/// <summary>
		/// Twelve detail values: indexes 0–6 are T1–T7 and 7–11 are C1–C5. They only matter when
		/// the matching total in holdMem is 65535.
		/// </summary>
		private short[] detailHoldMem;

		/// <summary>
		/// Cached form. GetInstance replaces it once it has been disposed.
		/// </summary>
		private static HoldMemForm instance;

		/// <summary>
		/// Device shared by every method here. It is overwritten on each GetInstance call, even
		/// when the cached form is reused.
		/// </summary>
		private static ELSAREL.LorsaTix.PLCforms.PLC plc;

		static HoldMemForm()
		{
			HoldMemForm.lang = ELSAREL.LorsaTix.Common.MultiLanguage.LangConfigHoldMemForm;
			HoldMemForm.instance = null;
			HoldMemForm.plc = null;
		}

		private HoldMemForm()
		{
			this.InitializeComponent();
		}

		public static HoldMemForm GetInstance(ELSAREL.LorsaTix.PLCforms.PLC plcDevice)
		{
			// A closed form is disposed, so a new one is built rather than returning a dead
			// window.
			if (HoldMemForm.instance == null || HoldMemForm.instance.IsDisposed)
			{
				HoldMemForm.instance = new HoldMemForm();
			}
			// The plc is set on every call, so a reused form switches to whichever device was
			// passed last.
			HoldMemForm.plc = plcDevice;
			return HoldMemForm.instance;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls from the form's resources, giving each name and resource key from
		/// ActivationGuard.GetProtectedString. Every value box has a Tag holding a HoldMemEnum
		/// number and an Enter handler that shows its valid range. The timer detail boxes sit in
		/// panelTimerDetail, the counter detail boxes in panelCounterDetail, and everything sits in
		/// groupBox1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HoldMemForm));
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			this.label9 = new Label();
			this.label10 = new Label();
			this.label11 = new Label();
			this.label12 = new Label();
			this.label13 = new Label();
			this.txtT7 = new TextBox();
			this.label14 = new Label();
			this.txtT6 = new TextBox();
			this.label15 = new Label();
			this.txtC5 = new TextBox();
			this.label16 = new Label();
			this.txtC4 = new TextBox();
			this.label17 = new Label();
			this.txtC3 = new TextBox();
			this.label18 = new Label();
			this.txtC2 = new TextBox();
			this.label19 = new Label();
			this.txtT5 = new TextBox();
			this.label20 = new Label();
			this.txtT4 = new TextBox();
			this.label21 = new Label();
			this.txtT3 = new TextBox();
			this.label22 = new Label();
			this.txtT2 = new TextBox();
			this.label23 = new Label();
			this.txtD = new TextBox();
			this.label24 = new Label();
			this.txtC1 = new TextBox();
			this.label25 = new Label();
			this.txtT1 = new TextBox();
			this.label26 = new Label();
			this.txtS = new TextBox();
			this.label27 = new Label();
			this.txtM = new TextBox();
			this.label28 = new Label();
			this.txtC = new TextBox();
			this.label29 = new Label();
			this.txtT = new TextBox();
			this.panelCounterDetail = new Panel();
			this.panelTimerDetail = new Panel();
			this.lblRange = new Label();
			this.label30 = new Label();
			this.groupBox1 = new GroupBox();
			this.panelCounterDetail.SuspendLayout();
			this.panelTimerDetail.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// label1
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, ActivationGuard.GetProtectedString(72278));
			this.label1.Font = null;
			this.label1.Name = ActivationGuard.GetProtectedString(72278);
			// label2
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, ActivationGuard.GetProtectedString(72296));
			this.label2.Font = null;
			this.label2.Name = ActivationGuard.GetProtectedString(72296);
			// label3
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, ActivationGuard.GetProtectedString(72314));
			this.label3.Font = null;
			this.label3.Name = ActivationGuard.GetProtectedString(72314);
			// label4
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, ActivationGuard.GetProtectedString(72332));
			this.label4.Font = null;
			this.label4.Name = ActivationGuard.GetProtectedString(72332);
			// label5
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, ActivationGuard.GetProtectedString(72350));
			this.label5.Font = null;
			this.label5.Name = ActivationGuard.GetProtectedString(72350);
			// label6
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, ActivationGuard.GetProtectedString(72368));
			this.label6.Font = null;
			this.label6.Name = ActivationGuard.GetProtectedString(72368);
			// label7
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, ActivationGuard.GetProtectedString(72386));
			this.label7.Font = null;
			this.label7.Name = ActivationGuard.GetProtectedString(72386);
			// label8
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, ActivationGuard.GetProtectedString(72404));
			this.label8.Font = null;
			this.label8.Name = ActivationGuard.GetProtectedString(72404);
			// label9
			this.label9.AccessibleDescription = null;
			this.label9.AccessibleName = null;
			resources.ApplyResources(this.label9, ActivationGuard.GetProtectedString(72422));
			this.label9.Font = null;
			this.label9.Name = ActivationGuard.GetProtectedString(72422);
			// label10
			this.label10.AccessibleDescription = null;
			this.label10.AccessibleName = null;
			resources.ApplyResources(this.label10, ActivationGuard.GetProtectedString(72440));
			this.label10.Font = null;
			this.label10.Name = ActivationGuard.GetProtectedString(72440);
			// label11
			this.label11.AccessibleDescription = null;
			this.label11.AccessibleName = null;
			resources.ApplyResources(this.label11, ActivationGuard.GetProtectedString(72458));
			this.label11.Font = null;
			this.label11.Name = ActivationGuard.GetProtectedString(72458);
			// label12
			this.label12.AccessibleDescription = null;
			this.label12.AccessibleName = null;
			resources.ApplyResources(this.label12, ActivationGuard.GetProtectedString(72476));
			this.label12.Font = null;
			this.label12.Name = ActivationGuard.GetProtectedString(72476);
			// label13
			this.label13.AccessibleDescription = null;
			this.label13.AccessibleName = null;
			resources.ApplyResources(this.label13, ActivationGuard.GetProtectedString(72494));
			this.label13.Font = null;
			this.label13.Name = ActivationGuard.GetProtectedString(72494);
			// txtT7
			this.txtT7.AccessibleDescription = null;
			this.txtT7.AccessibleName = null;
			resources.ApplyResources(this.txtT7, ActivationGuard.GetProtectedString(72512));
			this.txtT7.BackgroundImage = null;
			this.txtT7.Font = null;
			this.txtT7.Name = ActivationGuard.GetProtectedString(72512);
			this.txtT7.Tag = ActivationGuard.GetProtectedString(16462);
			this.txtT7.Enter += new EventHandler(this.TextBox_Enter);
			// label14
			this.label14.AccessibleDescription = null;
			this.label14.AccessibleName = null;
			resources.ApplyResources(this.label14, ActivationGuard.GetProtectedString(72534));
			this.label14.Font = null;
			this.label14.Name = ActivationGuard.GetProtectedString(72534);
			// txtT6
			this.txtT6.AccessibleDescription = null;
			this.txtT6.AccessibleName = null;
			resources.ApplyResources(this.txtT6, ActivationGuard.GetProtectedString(72552));
			this.txtT6.BackgroundImage = null;
			this.txtT6.Font = null;
			this.txtT6.Name = ActivationGuard.GetProtectedString(72552);
			this.txtT6.Tag = ActivationGuard.GetProtectedString(5538);
			this.txtT6.Enter += new EventHandler(this.TextBox_Enter);
			// label15
			this.label15.AccessibleDescription = null;
			this.label15.AccessibleName = null;
			resources.ApplyResources(this.label15, ActivationGuard.GetProtectedString(72568));
			this.label15.Font = null;
			this.label15.Name = ActivationGuard.GetProtectedString(72568);
			// txtC5
			this.txtC5.AccessibleDescription = null;
			this.txtC5.AccessibleName = null;
			resources.ApplyResources(this.txtC5, ActivationGuard.GetProtectedString(72586));
			this.txtC5.BackgroundImage = null;
			this.txtC5.Font = null;
			this.txtC5.Name = ActivationGuard.GetProtectedString(72586);
			this.txtC5.Tag = ActivationGuard.GetProtectedString(66350);
			this.txtC5.Enter += new EventHandler(this.TextBox_Enter);
			// label16
			this.label16.AccessibleDescription = null;
			this.label16.AccessibleName = null;
			resources.ApplyResources(this.label16, ActivationGuard.GetProtectedString(72602));
			this.label16.Font = null;
			this.label16.Name = ActivationGuard.GetProtectedString(72602);
			// txtC4
			this.txtC4.AccessibleDescription = null;
			this.txtC4.AccessibleName = null;
			resources.ApplyResources(this.txtC4, ActivationGuard.GetProtectedString(72620));
			this.txtC4.BackgroundImage = null;
			this.txtC4.Font = null;
			this.txtC4.Name = ActivationGuard.GetProtectedString(72620);
			this.txtC4.Tag = ActivationGuard.GetProtectedString(20750);
			this.txtC4.Enter += new EventHandler(this.TextBox_Enter);
			// label17
			this.label17.AccessibleDescription = null;
			this.label17.AccessibleName = null;
			resources.ApplyResources(this.label17, ActivationGuard.GetProtectedString(72644));
			this.label17.Font = null;
			this.label17.Name = ActivationGuard.GetProtectedString(72644);
			// txtC3
			this.txtC3.AccessibleDescription = null;
			this.txtC3.AccessibleName = null;
			resources.ApplyResources(this.txtC3, ActivationGuard.GetProtectedString(72662));
			this.txtC3.BackgroundImage = null;
			this.txtC3.Font = null;
			this.txtC3.Name = ActivationGuard.GetProtectedString(72662);
			this.txtC3.Tag = ActivationGuard.GetProtectedString(16732);
			this.txtC3.Enter += new EventHandler(this.TextBox_Enter);
			// label18
			this.label18.AccessibleDescription = null;
			this.label18.AccessibleName = null;
			resources.ApplyResources(this.label18, ActivationGuard.GetProtectedString(72686));
			this.label18.Font = null;
			this.label18.Name = ActivationGuard.GetProtectedString(72686);
			// txtC2
			this.txtC2.AccessibleDescription = null;
			this.txtC2.AccessibleName = null;
			resources.ApplyResources(this.txtC2, ActivationGuard.GetProtectedString(72704));
			this.txtC2.BackgroundImage = null;
			this.txtC2.Font = null;
			this.txtC2.Name = ActivationGuard.GetProtectedString(72704);
			this.txtC2.Tag = ActivationGuard.GetProtectedString(16642);
			this.txtC2.Enter += new EventHandler(this.TextBox_Enter);
			// label19
			this.label19.AccessibleDescription = null;
			this.label19.AccessibleName = null;
			resources.ApplyResources(this.label19, ActivationGuard.GetProtectedString(5186));
			this.label19.Font = null;
			this.label19.Name = ActivationGuard.GetProtectedString(5186);
			// txtT5
			this.txtT5.AccessibleDescription = null;
			this.txtT5.AccessibleName = null;
			resources.ApplyResources(this.txtT5, ActivationGuard.GetProtectedString(72720));
			this.txtT5.BackgroundImage = null;
			this.txtT5.Font = null;
			this.txtT5.Name = ActivationGuard.GetProtectedString(72720);
			this.txtT5.Tag = ActivationGuard.GetProtectedString(16292);
			this.txtT5.Enter += new EventHandler(this.TextBox_Enter);
			// label20
			this.label20.AccessibleDescription = null;
			this.label20.AccessibleName = null;
			resources.ApplyResources(this.label20, ActivationGuard.GetProtectedString(4502));
			this.label20.Font = null;
			this.label20.Name = ActivationGuard.GetProtectedString(4502);
			// txtT4
			this.txtT4.AccessibleDescription = null;
			this.txtT4.AccessibleName = null;
			resources.ApplyResources(this.txtT4, ActivationGuard.GetProtectedString(72736));
			this.txtT4.BackgroundImage = null;
			this.txtT4.Font = null;
			this.txtT4.Name = ActivationGuard.GetProtectedString(72736);
			this.txtT4.Tag = ActivationGuard.GetProtectedString(16206);
			this.txtT4.Enter += new EventHandler(this.TextBox_Enter);
			// label21
			this.label21.AccessibleDescription = null;
			this.label21.AccessibleName = null;
			resources.ApplyResources(this.label21, ActivationGuard.GetProtectedString(1882));
			this.label21.Font = null;
			this.label21.Name = ActivationGuard.GetProtectedString(1882);
			// txtT3
			this.txtT3.AccessibleDescription = null;
			this.txtT3.AccessibleName = null;
			resources.ApplyResources(this.txtT3, ActivationGuard.GetProtectedString(72754));
			this.txtT3.BackgroundImage = null;
			this.txtT3.Font = null;
			this.txtT3.Name = ActivationGuard.GetProtectedString(72754);
			this.txtT3.Tag = ActivationGuard.GetProtectedString(16122);
			this.txtT3.Enter += new EventHandler(this.TextBox_Enter);
			// label22
			this.label22.AccessibleDescription = null;
			this.label22.AccessibleName = null;
			resources.ApplyResources(this.label22, ActivationGuard.GetProtectedString(4654));
			this.label22.Font = null;
			this.label22.Name = ActivationGuard.GetProtectedString(4654);
			// txtT2
			this.txtT2.AccessibleDescription = null;
			this.txtT2.AccessibleName = null;
			resources.ApplyResources(this.txtT2, ActivationGuard.GetProtectedString(72772));
			this.txtT2.BackgroundImage = null;
			this.txtT2.Font = null;
			this.txtT2.Name = ActivationGuard.GetProtectedString(72772);
			this.txtT2.Tag = ActivationGuard.GetProtectedString(16038);
			this.txtT2.Enter += new EventHandler(this.TextBox_Enter);
			// label23
			this.label23.AccessibleDescription = null;
			this.label23.AccessibleName = null;
			resources.ApplyResources(this.label23, ActivationGuard.GetProtectedString(4798));
			this.label23.Font = null;
			this.label23.Name = ActivationGuard.GetProtectedString(4798);
			// txtD
			this.txtD.AccessibleDescription = null;
			this.txtD.AccessibleName = null;
			resources.ApplyResources(this.txtD, ActivationGuard.GetProtectedString(72792));
			this.txtD.BackgroundImage = null;
			this.txtD.Font = null;
			this.txtD.Name = ActivationGuard.GetProtectedString(72792);
			this.txtD.Tag = ActivationGuard.GetProtectedString(6402);
			this.txtD.Enter += new EventHandler(this.TextBox_Enter);
			// label24
			this.label24.AccessibleDescription = null;
			this.label24.AccessibleName = null;
			resources.ApplyResources(this.label24, ActivationGuard.GetProtectedString(1680));
			this.label24.Font = null;
			this.label24.Name = ActivationGuard.GetProtectedString(1680);
			// txtC1
			this.txtC1.AccessibleDescription = null;
			this.txtC1.AccessibleName = null;
			resources.ApplyResources(this.txtC1, ActivationGuard.GetProtectedString(72804));
			this.txtC1.BackgroundImage = null;
			this.txtC1.Font = null;
			this.txtC1.Name = ActivationGuard.GetProtectedString(72804);
			this.txtC1.Tag = ActivationGuard.GetProtectedString(16552);
			this.txtC1.Enter += new EventHandler(this.TextBox_Enter);
			// label25
			this.label25.AccessibleDescription = null;
			this.label25.AccessibleName = null;
			resources.ApplyResources(this.label25, ActivationGuard.GetProtectedString(752));
			this.label25.Font = null;
			this.label25.Name = ActivationGuard.GetProtectedString(752);
			// txtT1
			this.txtT1.AccessibleDescription = null;
			this.txtT1.AccessibleName = null;
			resources.ApplyResources(this.txtT1, ActivationGuard.GetProtectedString(72820));
			this.txtT1.BackgroundImage = null;
			this.txtT1.Font = null;
			this.txtT1.Name = ActivationGuard.GetProtectedString(72820);
			this.txtT1.Tag = ActivationGuard.GetProtectedString(6960);
			this.txtT1.Enter += new EventHandler(this.TextBox_Enter);
			// label26
			this.label26.AccessibleDescription = null;
			this.label26.AccessibleName = null;
			resources.ApplyResources(this.label26, ActivationGuard.GetProtectedString(3544));
			this.label26.Font = null;
			this.label26.Name = ActivationGuard.GetProtectedString(3544);
			// txtS
			this.txtS.AccessibleDescription = null;
			this.txtS.AccessibleName = null;
			resources.ApplyResources(this.txtS, ActivationGuard.GetProtectedString(72840));
			this.txtS.BackgroundImage = null;
			this.txtS.Font = null;
			this.txtS.Name = ActivationGuard.GetProtectedString(72840);
			this.txtS.Tag = ActivationGuard.GetProtectedString(6916);
			this.txtS.Enter += new EventHandler(this.TextBox_Enter);
			// label27
			this.label27.AccessibleDescription = null;
			this.label27.AccessibleName = null;
			resources.ApplyResources(this.label27, ActivationGuard.GetProtectedString(236));
			this.label27.Font = null;
			this.label27.Name = ActivationGuard.GetProtectedString(236);
			// txtM
			this.txtM.AccessibleDescription = null;
			this.txtM.AccessibleName = null;
			resources.ApplyResources(this.txtM, ActivationGuard.GetProtectedString(72852));
			this.txtM.BackgroundImage = null;
			this.txtM.Font = null;
			this.txtM.Name = ActivationGuard.GetProtectedString(72852);
			this.txtM.Tag = ActivationGuard.GetProtectedString(6828);
			this.txtM.Enter += new EventHandler(this.TextBox_Enter);
			// label28
			this.label28.AccessibleDescription = null;
			this.label28.AccessibleName = null;
			resources.ApplyResources(this.label28, ActivationGuard.GetProtectedString(2194));
			this.label28.Font = null;
			this.label28.Name = ActivationGuard.GetProtectedString(2194);
			// txtC
			this.txtC.AccessibleDescription = null;
			this.txtC.AccessibleName = null;
			resources.ApplyResources(this.txtC, ActivationGuard.GetProtectedString(15382));
			this.txtC.BackgroundImage = null;
			this.txtC.Font = null;
			this.txtC.Name = ActivationGuard.GetProtectedString(15382);
			this.txtC.Tag = ActivationGuard.GetProtectedString(6872);
			this.txtC.Enter += new EventHandler(this.TextBox_Enter);
			// label29
			this.label29.AccessibleDescription = null;
			this.label29.AccessibleName = null;
			resources.ApplyResources(this.label29, ActivationGuard.GetProtectedString(2988));
			this.label29.Font = null;
			this.label29.Name = ActivationGuard.GetProtectedString(2988);
			// txtT
			this.txtT.AccessibleDescription = null;
			this.txtT.AccessibleName = null;
			resources.ApplyResources(this.txtT, ActivationGuard.GetProtectedString(72864));
			this.txtT.BackgroundImage = null;
			this.txtT.Font = null;
			this.txtT.Name = ActivationGuard.GetProtectedString(72864);
			this.txtT.Tag = ActivationGuard.GetProtectedString(15756);
			this.txtT.Enter += new EventHandler(this.TextBox_Enter);
			// panelCounterDetail
			this.panelCounterDetail.AccessibleDescription = null;
			this.panelCounterDetail.AccessibleName = null;
			resources.ApplyResources(this.panelCounterDetail, ActivationGuard.GetProtectedString(72876));
			this.panelCounterDetail.BackgroundImage = null;
			this.panelCounterDetail.Controls.Add(this.label12);
			this.panelCounterDetail.Controls.Add(this.txtC1);
			this.panelCounterDetail.Controls.Add(this.label24);
			this.panelCounterDetail.Controls.Add(this.txtC2);
			this.panelCounterDetail.Controls.Add(this.label18);
			this.panelCounterDetail.Controls.Add(this.txtC3);
			this.panelCounterDetail.Controls.Add(this.label17);
			this.panelCounterDetail.Controls.Add(this.txtC4);
			this.panelCounterDetail.Controls.Add(this.label8);
			this.panelCounterDetail.Controls.Add(this.label16);
			this.panelCounterDetail.Controls.Add(this.label9);
			this.panelCounterDetail.Controls.Add(this.txtC5);
			this.panelCounterDetail.Controls.Add(this.label10);
			this.panelCounterDetail.Controls.Add(this.label15);
			this.panelCounterDetail.Controls.Add(this.label11);
			this.panelCounterDetail.Font = null;
			this.panelCounterDetail.Name = ActivationGuard.GetProtectedString(72876);
			// panelTimerDetail
			this.panelTimerDetail.AccessibleDescription = null;
			this.panelTimerDetail.AccessibleName = null;
			resources.ApplyResources(this.panelTimerDetail, ActivationGuard.GetProtectedString(72892));
			this.panelTimerDetail.BackgroundImage = null;
			this.panelTimerDetail.Controls.Add(this.txtT1);
			this.panelTimerDetail.Controls.Add(this.label25);
			this.panelTimerDetail.Controls.Add(this.txtT2);
			this.panelTimerDetail.Controls.Add(this.label22);
			this.panelTimerDetail.Controls.Add(this.txtT3);
			this.panelTimerDetail.Controls.Add(this.label21);
			this.panelTimerDetail.Controls.Add(this.txtT4);
			this.panelTimerDetail.Controls.Add(this.label20);
			this.panelTimerDetail.Controls.Add(this.label1);
			this.panelTimerDetail.Controls.Add(this.txtT5);
			this.panelTimerDetail.Controls.Add(this.label2);
			this.panelTimerDetail.Controls.Add(this.label19);
			this.panelTimerDetail.Controls.Add(this.label3);
			this.panelTimerDetail.Controls.Add(this.txtT6);
			this.panelTimerDetail.Controls.Add(this.label4);
			this.panelTimerDetail.Controls.Add(this.label14);
			this.panelTimerDetail.Controls.Add(this.label5);
			this.panelTimerDetail.Controls.Add(this.txtT7);
			this.panelTimerDetail.Controls.Add(this.label6);
			this.panelTimerDetail.Controls.Add(this.label13);
			this.panelTimerDetail.Controls.Add(this.label7);
			this.panelTimerDetail.Font = null;
			this.panelTimerDetail.Name = ActivationGuard.GetProtectedString(72892);
			// lblRange
			this.lblRange.AccessibleDescription = null;
			this.lblRange.AccessibleName = null;
			resources.ApplyResources(this.lblRange, ActivationGuard.GetProtectedString(9026));
			this.lblRange.Font = null;
			this.lblRange.ForeColor = SystemColors.HotTrack;
			this.lblRange.Name = ActivationGuard.GetProtectedString(9026);
			// label30
			this.label30.AccessibleDescription = null;
			this.label30.AccessibleName = null;
			resources.ApplyResources(this.label30, ActivationGuard.GetProtectedString(480));
			this.label30.Font = null;
			this.label30.Name = ActivationGuard.GetProtectedString(480);
			// groupBox1
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, ActivationGuard.GetProtectedString(3316));
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.panelTimerDetail);
			this.groupBox1.Controls.Add(this.label30);
			this.groupBox1.Controls.Add(this.txtM);
			this.groupBox1.Controls.Add(this.lblRange);
			this.groupBox1.Controls.Add(this.label27);
			this.groupBox1.Controls.Add(this.txtS);
			this.groupBox1.Controls.Add(this.panelCounterDetail);
			this.groupBox1.Controls.Add(this.label26);
			this.groupBox1.Controls.Add(this.label28);
			this.groupBox1.Controls.Add(this.txtD);
			this.groupBox1.Controls.Add(this.txtC);
			this.groupBox1.Controls.Add(this.label23);
			this.groupBox1.Controls.Add(this.label29);
			this.groupBox1.Controls.Add(this.txtT);
			this.groupBox1.Font = null;
			this.groupBox1.Name = ActivationGuard.GetProtectedString(3316);
			this.groupBox1.TabStop = false;
			// HoldMemForm
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBox1);
			this.Font = null;
			this.Icon = null;
			this.Name = ActivationGuard.GetProtectedString(34590);
			this.Leave += new EventHandler(this.HoldMemForm_Leave);
			this.panelCounterDetail.ResumeLayout(false);
			this.panelCounterDetail.PerformLayout();
			this.panelTimerDetail.ResumeLayout(false);
			this.panelTimerDetail.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Enables one detail box per configured section. For example, if section 4 has three
		/// SecDetail entries, T1–T3 are enabled and T4–T7 are disabled. It then redisplays the
		/// cached values, which does nothing if no values have been read or loaded yet.
		/// </summary>
		public void RefreshEnabledState()
		{
			// Index 4 is the same section CheckRange uses for T values, and index 5 below is the
			// one it uses for C.
			ELSAREL.LorsaTix.PLCforms.RegSectionStruct regSectionStruct = HoldMemForm.plc.XCRegInfo.RegSectionInfo[4];
			this.txtT1.Enabled = (regSectionStruct.SecDetail.Length >= 1);
			this.txtT2.Enabled = (regSectionStruct.SecDetail.Length >= 2);
			this.txtT3.Enabled = (regSectionStruct.SecDetail.Length >= 3);
			this.txtT4.Enabled = (regSectionStruct.SecDetail.Length >= 4);
			this.txtT5.Enabled = (regSectionStruct.SecDetail.Length >= 5);
			this.txtT6.Enabled = (regSectionStruct.SecDetail.Length >= 6);
			this.txtT7.Enabled = (regSectionStruct.SecDetail.Length >= 7);
			regSectionStruct = HoldMemForm.plc.XCRegInfo.RegSectionInfo[5];
			this.txtC1.Enabled = (regSectionStruct.SecDetail.Length >= 1);
			this.txtC2.Enabled = (regSectionStruct.SecDetail.Length >= 2);
			this.txtC3.Enabled = (regSectionStruct.SecDetail.Length >= 3);
			this.txtC4.Enabled = (regSectionStruct.SecDetail.Length >= 4);
			this.txtC5.Enabled = (regSectionStruct.SecDetail.Length >= 5);
			this.ShowValues(this.holdMem, this.detailHoldMem);
		}

		/// <summary>
		/// Nothing is shown while values is null. Otherwise detailValues must have at least twelve
		/// entries.
		/// </summary>
		private void ShowValues(short[] values, short[] detailValues)
		{
			if (values != null)
			{
				// The ushort cast turns a stored -1 into 65535, so values above 32767 display
				// unsigned.
				this.txtD.Text = ((ushort)values[0]).ToString();
				this.txtM.Text = ((ushort)values[1]).ToString();
				this.txtT.Text = ((ushort)values[2]).ToString();
				this.txtC.Text = ((ushort)values[3]).ToString();
				this.txtS.Text = ((ushort)values[4]).ToString();
				this.txtT1.Text = ((ushort)detailValues[0]).ToString();
				this.txtT2.Text = ((ushort)detailValues[1]).ToString();
				this.txtT3.Text = ((ushort)detailValues[2]).ToString();
				this.txtT4.Text = ((ushort)detailValues[3]).ToString();
				this.txtT5.Text = ((ushort)detailValues[4]).ToString();
				this.txtT6.Text = ((ushort)detailValues[5]).ToString();
				this.txtT7.Text = ((ushort)detailValues[6]).ToString();
				this.txtC1.Text = ((ushort)detailValues[7]).ToString();
				this.txtC2.Text = ((ushort)detailValues[8]).ToString();
				this.txtC3.Text = ((ushort)detailValues[9]).ToString();
				this.txtC4.Text = ((ushort)detailValues[10]).ToString();
				this.txtC5.Text = ((ushort)detailValues[11]).ToString();
				// A T total of 65535 shows the seven timer detail boxes in place of txtT. The C
				// total does the same for the counter panel and txtC.
				this.panelTimerDetail.Visible = ((ushort)values[2] == ushort.MaxValue);
				this.txtT.Visible = !this.panelTimerDetail.Visible;
				this.panelCounterDetail.Visible = ((ushort)values[3] == ushort.MaxValue);
				this.txtC.Visible = !this.panelCounterDetail.Visible;
			}
		}

		/// <summary>
		/// Rebuilds both arrays from the boxes. Because fresh arrays are made first, a parse
		/// failure leaves the fields after the failing box at zero. The method returns false on a
		/// parse error, or when the range check fails and the user picks Cancel. With OK,
		/// out-of-range values are accepted.
		/// </summary>
		private bool ParseInput()
		{
			this.holdMem = new short[5];
			this.detailHoldMem = new short[12];
			try
			{
				// Each box is parsed as ushort and stored as short. For example, "65535" becomes
				// -1. Text such as "70000", "-1" or an empty box throws, which the catch turns
				// into the NeedNum error.
				this.holdMem[0] = (short)ushort.Parse(this.txtD.Text);
				this.txtD.SelectAll();
				this.holdMem[1] = (short)ushort.Parse(this.txtM.Text);
				this.txtM.SelectAll();
				this.holdMem[2] = (short)ushort.Parse(this.txtT.Text);
				this.txtT.SelectAll();
				this.holdMem[3] = (short)ushort.Parse(this.txtC.Text);
				this.txtC.SelectAll();
				this.holdMem[4] = (short)ushort.Parse(this.txtS.Text);
				this.txtS.SelectAll();
				this.detailHoldMem[0] = (short)ushort.Parse(this.txtT1.Text);
				this.txtT1.SelectAll();
				this.detailHoldMem[1] = (short)ushort.Parse(this.txtT2.Text);
				this.txtT2.SelectAll();
				this.detailHoldMem[2] = (short)ushort.Parse(this.txtT3.Text);
				this.txtT3.SelectAll();
				this.detailHoldMem[3] = (short)ushort.Parse(this.txtT4.Text);
				this.txtT4.SelectAll();
				this.detailHoldMem[4] = (short)ushort.Parse(this.txtT5.Text);
				this.txtT5.SelectAll();
				this.detailHoldMem[5] = (short)ushort.Parse(this.txtT6.Text);
				this.txtT6.SelectAll();
				this.detailHoldMem[6] = (short)ushort.Parse(this.txtT7.Text);
				this.txtT7.SelectAll();
				this.detailHoldMem[7] = (short)ushort.Parse(this.txtC1.Text);
				this.txtC1.SelectAll();
				this.detailHoldMem[8] = (short)ushort.Parse(this.txtC2.Text);
				this.txtC2.SelectAll();
				this.detailHoldMem[9] = (short)ushort.Parse(this.txtC3.Text);
				this.txtC3.SelectAll();
				this.detailHoldMem[10] = (short)ushort.Parse(this.txtC4.Text);
				this.txtC4.SelectAll();
				this.detailHoldMem[11] = (short)ushort.Parse(this.txtC5.Text);
				this.txtC5.SelectAll();
			}
			catch (Exception)
			{
				AppHelper.ShowError(HoldMemForm.lang.NeedNum);
				return false;
			}
			// CheckRanges runs only after every box has parsed, and it selects the first failing
			// box before the warning appears.
			if (!this.CheckRanges(this.holdMem, this.detailHoldMem) && MessageBox.Show(HoldMemForm.lang.InputNumOver, HoldMemForm.lang.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Each step runs only if the previous one succeeded: parse, then write the five totals
		/// starting at 26826. The twelve detail values are written at 26947 only when the T or C
		/// total is 65535; otherwise the result is true after the first write.
		/// </summary>
		public bool WriteToPlc()
		{
			return this.ParseInput() && HoldMemForm.plc.Comms.WritePLCReg(26826, this.holdMem.Length, this.holdMem) == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK && (((ushort)this.holdMem[2] != ushort.MaxValue && (ushort)this.holdMem[3] != ushort.MaxValue) || HoldMemForm.plc.Comms.WritePLCReg(26947, this.detailHoldMem.Length, this.detailHoldMem) == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK);
		}

		/// <summary>
		/// The lengths passed come from the current arrays, so holdMem and detailHoldMem must
		/// already exist. LoadFromData or ParseInput creates them. Only the first read decides the
		/// return value; the detail read's result is not checked before display.
		/// </summary>
		public bool ReadFromPlc()
		{
			if (HoldMemForm.plc.Comms.ReadPLCReg(26826, this.holdMem.Length, out this.holdMem) == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
			{
				HoldMemForm.plc.Comms.ReadPLCReg(26947, this.detailHoldMem.Length, out this.detailHoldMem);
				this.ShowValues(this.holdMem, this.detailHoldMem);
				return true;
			}
			AppHelper.ShowError(HoldMemForm.lang.HoldMemErr);
			return false;
		}

		/// <summary>
		/// The stored data gets new arrays copied from the parsed ones, so later edits in the form
		/// do not change plc.Data.
		/// </summary>
		public bool SaveToData()
		{
			if (this.ParseInput())
			{
				HoldMemForm.plc.Data.HoldMem = new short[this.holdMem.Length];
				this.holdMem.CopyTo(HoldMemForm.plc.Data.HoldMem, 0);
				HoldMemForm.plc.Data.DetailHoldMem = new short[this.detailHoldMem.Length];
				this.detailHoldMem.CopyTo(HoldMemForm.plc.Data.DetailHoldMem, 0);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks fields in order D, M, T, C, S, then the T details, then the C details, and stops
		/// at the first failure with that box selected. A total of 65535 skips its own check and
		/// checks its detail values instead. For example, T = 65535 with C = 10 checks D, M, C, S,
		/// then T1–T7. Since every CheckRange call rewrites lblRange, the label ends up showing the
		/// range of the last field checked.
		/// </summary>
		private bool CheckRanges(short[] values, short[] detailValues)
		{
			bool flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.D, values[0]);
			bool result;
			if (!flag)
			{
				this.txtD.SelectAll();
				result = false;
			}
			else
			{
				flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.M, values[1]);
				if (!flag)
				{
					this.txtM.SelectAll();
					result = false;
				}
				else
				{
					if ((ushort)values[2] != 65535)
					{
						flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, values[2]);
						if (!flag)
						{
							this.txtT.SelectAll();
							return false;
						}
					}
					if ((ushort)values[3] != 65535)
					{
						flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.C, values[3]);
						if (!flag)
						{
							this.txtC.SelectAll();
							return false;
						}
					}
					flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.S, values[4]);
					if (!flag)
					{
						this.txtS.SelectAll();
						result = false;
					}
					else
					{
						if ((ushort)values[2] == 65535)
						{
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, detailValues[0]);
							if (!flag)
							{
								this.txtT1.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, detailValues[1]);
							if (!flag)
							{
								this.txtT2.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, detailValues[2]);
							if (!flag)
							{
								this.txtT3.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, detailValues[3]);
							if (!flag)
							{
								this.txtT4.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, detailValues[4]);
							if (!flag)
							{
								this.txtT5.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, detailValues[5]);
							if (!flag)
							{
								this.txtT6.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.T, detailValues[6]);
							if (!flag)
							{
								this.txtT7.SelectAll();
								return false;
							}
						}
						if ((ushort)values[3] == 65535)
						{
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.C, detailValues[7]);
							if (!flag)
							{
								this.txtC1.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.C, detailValues[8]);
							if (!flag)
							{
								this.txtC2.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.C, detailValues[9]);
							if (!flag)
							{
								this.txtC3.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.C, detailValues[10]);
							if (!flag)
							{
								this.txtC4.SelectAll();
								return false;
							}
							flag = this.CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum.C, detailValues[11]);
							if (!flag)
							{
								this.txtC5.SelectAll();
								return false;
							}
						}
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Rebuilds lblRange with the allowed ranges for memType's section. It returns true if
		/// value lies inside any SecDetail range; an unknown memType returns false. Adjacent ranges
		/// are merged. For example, sections 0–99 and 100–199: at the second one, NumMin-1 = "99"
		/// is found in the text and replaced by "199", so a single range is shown. Value arrives as
		/// short, so an entry of 40000 is compared as -25536.
		/// </summary>
		private bool CheckRange(ELSAREL.LorsaTix.WinForms.HoldMemEnum memType, short value)
		{
			this.lblRange.Text = "";
			ELSAREL.LorsaTix.PLCforms.RegSectionStruct regSectionStruct;
			string text = "";
			bool result = false;
			ELSAREL.LorsaTix.WinForms.HoldMemEnum holdMemEnum = memType;
			switch (holdMemEnum)
			{
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.D:
				// D uses section 7. Only sections starting below 8000 appear in the label, but the
				// loop below checks value against every section.
				regSectionStruct = HoldMemForm.plc.XCRegInfo.RegSectionInfo[7];
				text = ActivationGuard.GetProtectedString(686);
				for (int i = 0; i < regSectionStruct.SecDetail.Length; i++)
				{
					if (regSectionStruct.SecDetail[i].NumMin < 8000)
					{
						if (this.lblRange.Text.IndexOf((regSectionStruct.SecDetail[i].NumMin - 1).ToString()) > -1)
						{
							this.lblRange.Text = this.lblRange.Text.Replace((regSectionStruct.SecDetail[i].NumMin - 1).ToString(), regSectionStruct.SecDetail[i].NumMax.ToString());
						}
						else
						{
							this.lblRange.Text = string.Concat(new object[]
							{
								this.lblRange.Text,
								text,
								regSectionStruct.SecDetail[i].NumMin,
								ActivationGuard.GetProtectedString(12924),
								text,
								regSectionStruct.SecDetail[i].NumMax,
								ActivationGuard.GetProtectedString(9592)
							});
						}
					}
					if (value >= regSectionStruct.SecDetail[i].NumMin && value <= regSectionStruct.SecDetail[i].NumMax)
					{
						result = true;
					}
				}
				// Drops the last character of the built text, the trailing part left by the final
				// range's terminator string.
				this.lblRange.Text = this.lblRange.Text.Substring(0, this.lblRange.Text.Length - 1);
				break;
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.M:
				// M uses section 2 and lists every section.
				regSectionStruct = HoldMemForm.plc.XCRegInfo.RegSectionInfo[2];
				text = ActivationGuard.GetProtectedString(13720);
				for (int j = 0; j < regSectionStruct.SecDetail.Length; j++)
				{
					if (this.lblRange.Text.IndexOf((regSectionStruct.SecDetail[j].NumMin - 1).ToString()) > -1)
					{
						this.lblRange.Text = this.lblRange.Text.Replace((regSectionStruct.SecDetail[j].NumMin - 1).ToString(), regSectionStruct.SecDetail[j].NumMax.ToString());
					}
					else
					{
						this.lblRange.Text = string.Concat(new object[]
						{
							this.lblRange.Text,
							text,
							regSectionStruct.SecDetail[j].NumMin,
							ActivationGuard.GetProtectedString(12924),
							text,
							regSectionStruct.SecDetail[j].NumMax,
							ActivationGuard.GetProtectedString(9592)
						});
					}
					if (value >= regSectionStruct.SecDetail[j].NumMin && value <= regSectionStruct.SecDetail[j].NumMax)
					{
						result = true;
					}
				}
				this.lblRange.Text = this.lblRange.Text.Substring(0, this.lblRange.Text.Length - 1);
				break;
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.T:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.T100N:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.T100Y:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.T10N:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.T10Y:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.T1N:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.T1Y:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.TExact:
				// All timer enum variants share section 4, the same section RefreshEnabledState
				// counts for T1–T7.
				regSectionStruct = HoldMemForm.plc.XCRegInfo.RegSectionInfo[4];
				text = ActivationGuard.GetProtectedString(19948);
				for (int k = 0; k < regSectionStruct.SecDetail.Length; k++)
				{
					if (this.lblRange.Text.IndexOf((regSectionStruct.SecDetail[k].NumMin - 1).ToString()) > -1)
					{
						this.lblRange.Text = this.lblRange.Text.Replace((regSectionStruct.SecDetail[k].NumMin - 1).ToString(), regSectionStruct.SecDetail[k].NumMax.ToString());
					}
					else
					{
						this.lblRange.Text = string.Concat(new object[]
						{
							this.lblRange.Text,
							text,
							regSectionStruct.SecDetail[k].NumMin,
							ActivationGuard.GetProtectedString(12924),
							text,
							regSectionStruct.SecDetail[k].NumMax,
							ActivationGuard.GetProtectedString(9592)
						});
					}
					if (value >= regSectionStruct.SecDetail[k].NumMin && value <= regSectionStruct.SecDetail[k].NumMax)
					{
						result = true;
					}
				}
				this.lblRange.Text = this.lblRange.Text.Substring(0, this.lblRange.Text.Length - 1);
				break;
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.C:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.C16:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.C32:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.CSingle:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.CDouble:
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.CAB:
				// All counter enum variants share section 5, matching the C1–C5 enabling in
				// RefreshEnabledState.
				regSectionStruct = HoldMemForm.plc.XCRegInfo.RegSectionInfo[5];
				text = ActivationGuard.GetProtectedString(13488);
				for (int l = 0; l < regSectionStruct.SecDetail.Length; l++)
				{
					if (this.lblRange.Text.IndexOf((regSectionStruct.SecDetail[l].NumMin - 1).ToString()) > -1)
					{
						this.lblRange.Text = this.lblRange.Text.Replace((regSectionStruct.SecDetail[l].NumMin - 1).ToString(), regSectionStruct.SecDetail[l].NumMax.ToString());
					}
					else
					{
						this.lblRange.Text = string.Concat(new object[]
						{
							this.lblRange.Text,
							text,
							regSectionStruct.SecDetail[l].NumMin,
							ActivationGuard.GetProtectedString(12924),
							text,
							regSectionStruct.SecDetail[l].NumMax,
							ActivationGuard.GetProtectedString(9592)
						});
					}
					if (value >= regSectionStruct.SecDetail[l].NumMin && value <= regSectionStruct.SecDetail[l].NumMax)
					{
						result = true;
					}
				}
				this.lblRange.Text = this.lblRange.Text.Substring(0, this.lblRange.Text.Length - 1);
				break;
			case ELSAREL.LorsaTix.WinForms.HoldMemEnum.S:
				// S uses section 3.
				regSectionStruct = HoldMemForm.plc.XCRegInfo.RegSectionInfo[3];
				text = ActivationGuard.GetProtectedString(19942);
				for (int m = 0; m < regSectionStruct.SecDetail.Length; m++)
				{
					if (this.lblRange.Text.IndexOf((regSectionStruct.SecDetail[m].NumMin - 1).ToString()) > -1)
					{
						this.lblRange.Text = this.lblRange.Text.Replace((regSectionStruct.SecDetail[m].NumMin - 1).ToString(), regSectionStruct.SecDetail[m].NumMax.ToString());
					}
					else
					{
						this.lblRange.Text = string.Concat(new object[]
						{
							this.lblRange.Text,
							text,
							regSectionStruct.SecDetail[m].NumMin,
							ActivationGuard.GetProtectedString(12924),
							text,
							regSectionStruct.SecDetail[m].NumMax,
							ActivationGuard.GetProtectedString(9592)
						});
					}
					if (value >= regSectionStruct.SecDetail[m].NumMin && value <= regSectionStruct.SecDetail[m].NumMax)
					{
						result = true;
					}
				}
				this.lblRange.Text = this.lblRange.Text.Substring(0, this.lblRange.Text.Length - 1);
				break;
			}
			return result;
		}

		/// <summary>
		/// Copies plc.Data into new local arrays without displaying them. RefreshEnabledState or
		/// ReadFromPlc later shows them through ShowValues. Both Data arrays must be non-null.
		/// </summary>
		public void LoadFromData()
		{
			this.holdMem = new short[HoldMemForm.plc.Data.HoldMem.Length];
			HoldMemForm.plc.Data.HoldMem.CopyTo(this.holdMem, 0);
			this.detailHoldMem = new short[HoldMemForm.plc.Data.DetailHoldMem.Length];
			HoldMemForm.plc.Data.DetailHoldMem.CopyTo(this.detailHoldMem, 0);
		}

		private void HoldMemForm_Leave(object sender, EventArgs e)
		{
			// Parses when focus leaves the form, so the arrays match the boxes. The bool result is
			// ignored, but error and warning dialogs can still appear.
			this.ParseInput();
		}

		/// <summary>
		/// When a box gets focus, it shows that field's valid range in lblRange, chosen by the
		/// HoldMemEnum number stored in the box's Tag.
		/// </summary>
		private void TextBox_Enter(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			short value = 0;
			try
			{
				// Text that does not parse leaves value at 0. The finally block still updates the
				// label, and its true/false result is ignored.
				value = (short)ushort.Parse(textBox.Text);
			}
			catch (Exception)
			{
			}
			finally
			{
				this.CheckRange((ELSAREL.LorsaTix.WinForms.HoldMemEnum)int.Parse(textBox.Tag.ToString()), value);
			}
		}
	}
}
