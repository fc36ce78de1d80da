/*
 * Hosts a dialog that configures the pulse-output instructions, switching between eleven embedded
 * sub-forms with one drop-down. GetInstance keeps a single form instance and stores its arguments
 * in static fields, which the Load handler passes to each sub-form's own GetInstance. Load then
 * stacks all the panels at one spot under the group box and fills the drop-down. Every change of
 * selection, and every resize of PLSRPanel, runs ShowPanel. ShowPanel makes only the chosen panel
 * visible and sizes the form around it.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using App.Logging;
    using ELSAREL.LorsaTix.Common;
    using ELSAREL.LorsaTix.PLCforms;

    public class PLSRConfigForm : Form
    {
        #region Private Field

        /// <summary>
        /// Designer container; Dispose releases it only when it has been created.
        /// </summary>
        private IContainer components;
        private System.Windows.Forms.Panel DRVIPanel;
        private System.Windows.Forms.Panel FOLLOWPanel;
        private System.Windows.Forms.Panel LINEPanel;
        private System.Windows.Forms.Panel PLSFPanel;
        private System.Windows.Forms.Panel PLSRCPanel;
        private System.Windows.Forms.Panel PLSRPanel;
        private System.Windows.Forms.Panel PLSRSPanel;
        private System.Windows.Forms.Panel PLSYPanel;
        private System.Windows.Forms.Panel PWMPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel ZRNPanel;
        private System.Windows.Forms.Panel panelDRVA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbPLSFunc;
        /// <summary>
        /// Shared form returned by GetInstance; it is rebuilt only after it has been disposed.
        /// </summary>
        private static PLSRConfigForm _instance;
        /// <summary>
        /// These static fields hold the arguments of the latest GetInstance call and are only read
        /// in the Load handler, so they reach the sub-forms only when Load runs.
        /// </summary>
        private static string _mInstStr;
        private static Ladder _mLad;
        private static int _mRowIndex;
        private static int _mColIndex;
        /// <summary>
        /// Which function the drop-down opens on; its integer value is used directly as the combo
        /// index.
        /// </summary>
        private static ConfigPLSREnum _cfg = ConfigPLSREnum.PLSF;

        /// <summary>
        /// 高速定位时是否用的DPLSR，及DPLSDC。
        /// 目前只有 <see cref="PLCChip.HXM2F1616TDRH"/>能用，需要在初始化时识别。
        /// </summary>
        public static bool isDPLSRC = false;
        #endregion Private Field

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSRConfigForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPLSFunc = new System.Windows.Forms.ComboBox();
            this.PLSFPanel = new System.Windows.Forms.Panel();
            this.PLSRPanel = new System.Windows.Forms.Panel();
            this.PWMPanel = new System.Windows.Forms.Panel();
            this.PLSRSPanel = new System.Windows.Forms.Panel();
            this.PLSRCPanel = new System.Windows.Forms.Panel();
            this.ZRNPanel = new System.Windows.Forms.Panel();
            this.DRVIPanel = new System.Windows.Forms.Panel();
            this.panelDRVA = new System.Windows.Forms.Panel();
            this.PLSYPanel = new System.Windows.Forms.Panel();
            this.LINEPanel = new System.Windows.Forms.Panel();
            this.FOLLOWPanel = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbPLSFunc);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbPLSFunc
            // 
            this.cmbPLSFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPLSFunc.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPLSFunc, "cmbPLSFunc");
            this.cmbPLSFunc.Name = "cmbPLSFunc";
            this.cmbPLSFunc.SelectedIndexChanged += new System.EventHandler(this.cmbPLSFunc_SelectedIndexChanged);
            // 
            // PLSFPanel
            // 
            resources.ApplyResources(this.PLSFPanel, "PLSFPanel");
            this.PLSFPanel.Name = "PLSFPanel";
            // 
            // PLSRPanel
            // 
            resources.ApplyResources(this.PLSRPanel, "PLSRPanel");
            this.PLSRPanel.Name = "PLSRPanel";
            this.PLSRPanel.Resize += new System.EventHandler(this.PLSRPanel_Resize);
            // 
            // PWMPanel
            // 
            resources.ApplyResources(this.PWMPanel, "PWMPanel");
            this.PWMPanel.Name = "PWMPanel";
            // 
            // PLSRSPanel
            // 
            resources.ApplyResources(this.PLSRSPanel, "PLSRSPanel");
            this.PLSRSPanel.Name = "PLSRSPanel";
            // 
            // PLSRCPanel
            // 
            resources.ApplyResources(this.PLSRCPanel, "PLSRCPanel");
            this.PLSRCPanel.Name = "PLSRCPanel";
            // 
            // ZRNPanel
            // 
            resources.ApplyResources(this.ZRNPanel, "ZRNPanel");
            this.ZRNPanel.Name = "ZRNPanel";
            // 
            // DRVIPanel
            // 
            resources.ApplyResources(this.DRVIPanel, "DRVIPanel");
            this.DRVIPanel.Name = "DRVIPanel";
            // 
            // panelDRVA
            // 
            resources.ApplyResources(this.panelDRVA, "panelDRVA");
            this.panelDRVA.Name = "panelDRVA";
            // 
            // PLSYPanel
            // 
            resources.ApplyResources(this.PLSYPanel, "PLSYPanel");
            this.PLSYPanel.Name = "PLSYPanel";
            // 
            // LINEPanel
            // 
            resources.ApplyResources(this.LINEPanel, "LINEPanel");
            this.LINEPanel.Name = "LINEPanel";
            // 
            // FOLLOWPanel
            // 
            resources.ApplyResources(this.FOLLOWPanel, "FOLLOWPanel");
            this.FOLLOWPanel.Name = "FOLLOWPanel";
            // 
            // PLSRConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FOLLOWPanel);
            this.Controls.Add(this.LINEPanel);
            this.Controls.Add(this.panelDRVA);
            this.Controls.Add(this.DRVIPanel);
            this.Controls.Add(this.ZRNPanel);
            this.Controls.Add(this.PLSRCPanel);
            this.Controls.Add(this.PLSRSPanel);
            this.Controls.Add(this.PWMPanel);
            this.Controls.Add(this.PLSYPanel);
            this.Controls.Add(this.PLSRPanel);
            this.Controls.Add(this.PLSFPanel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PLSRConfigForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PLSRConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.PLSRConfigForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows 窗体设计器生成的代码

        /// <summary>
        /// Returns the shared form and overwrites the stored arguments on every call, so the latest
        /// caller's values win. isDPLSRC is recomputed here from the active PLC's chip, so
        /// GetInstance must run before the drop-down is filled.
        /// </summary>
        public static PLSRConfigForm GetInstance(ConfigPLSREnum cfg, string mInstStr, Ladder mLad,
            int mRowIndex, int mColIndex)
        {
            // IsDisposed covers a form that was closed, because a closed non-modal form cannot be
            // shown again.
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new PLSRConfigForm();
            }
            _cfg = cfg;
            _mInstStr = mInstStr;
            _mLad = mLad;
            _mRowIndex = mRowIndex;
            _mColIndex = mColIndex;
            if (PLCProject.ActivePLC.VerInfo.SelInfo.plcChip == PLCChip.HXM2F1616TDRH)
                isDPLSRC = true;
            else
                isDPLSRC = false; 
            return _instance;
        }

        /// <summary>
        /// Private, so instances can only be made through GetInstance.
        /// </summary>
        private PLSRConfigForm()
        {
            components = null;
            InitializeComponent();
        }
        #region initalize

        /// <summary>
        /// Load fires on the first Show of an instance, so the sub-forms get embedded once per
        /// instance. A reused instance keeps the arguments it was loaded with.
        /// </summary>
        private void PLSRConfigForm_Load(Object sender, EventArgs e)
        {
            #region 先做动态部分，load用户控件

            AppHelper.EmbedFormInPanel(PLSFForm.GetInstance(_mInstStr, _mLad, _mRowIndex, _mColIndex), PLSFPanel, true);
            AppHelper.EmbedFormInPanel(PLSYForm.GetInstance (_mInstStr, _mLad, _mRowIndex, _mColIndex), PLSYPanel, true);
            AppHelper.EmbedFormInPanel(PLSRForm2.GetInstance(_mInstStr, _mLad, _mRowIndex, _mColIndex), PLSRPanel, true);
            AppHelper.EmbedFormInPanel(PWMForm.GetInstance  (_mInstStr, _mLad, _mRowIndex, _mColIndex), PWMPanel, true);
            AppHelper.EmbedFormInPanel(PLSRSForm.GetInstance (_mInstStr, _mLad, _mRowIndex, _mColIndex), PLSRSPanel, true);
            AppHelper.EmbedFormInPanel(PLSRCForm.GetInstance(_mInstStr, _mLad, _mRowIndex, _mColIndex), PLSRCPanel, true);
            AppHelper.EmbedFormInPanel(ZRNForm.GetInstance  (_mInstStr, _mLad, _mRowIndex, _mColIndex), ZRNPanel, true);
            AppHelper.EmbedFormInPanel(DRVIForm.GetInstance (_mInstStr, _mLad, _mRowIndex, _mColIndex), DRVIPanel, true);
            AppHelper.EmbedFormInPanel(DRVAForm.GetInstance (_mInstStr, _mLad, _mRowIndex, _mColIndex), panelDRVA, true);
            AppHelper.EmbedFormInPanel(FOLLOWForm.GetInstance(_mInstStr, _mLad, _mRowIndex, _mColIndex), FOLLOWPanel, true);
            AppHelper.EmbedFormInPanel(LINEForm.GetInstance(_mInstStr, _mLad, _mRowIndex, _mColIndex), LINEPanel, true);
            #endregion
            // The PLSF panel is placed 12 pixels left of the group box and directly under it.
            // Every other panel then copies its location, so they all overlap and only visibility
            // decides which one shows.
            this.PLSFPanel.Left = groupBox1.Left - 12;
            this.PLSFPanel.Top = groupBox1.Bottom;
            PLSYPanel.Location = PLSFPanel.Location;
            PLSRPanel.Location = PLSFPanel.Location;
            PWMPanel.Location = PLSFPanel.Location;
            PLSRSPanel.Location = PLSFPanel.Location;
            PLSRCPanel.Location = PLSFPanel.Location;
            ZRNPanel.Location = PLSFPanel.Location;
            DRVIPanel.Location = PLSFPanel.Location;
            panelDRVA.Location = PLSFPanel.Location;
            FOLLOWPanel.Location = PLSFPanel.Location;
            LINEPanel.Location = PLSFPanel.Location;
            #region combobox初始化

            // The drop-down must be filled before ShowPanel, because ShowPanel does nothing while
            // no item is selected.
            InitPLSFunc();
            #endregion Initialize ComboBox
            ShowPanel();
        }

        //初始化功能下拉菜单
        private void InitPLSFunc()
        {
            // Clearing first prevents duplicate entries if the list is filled again.
            cmbPLSFunc.Items.Clear();
            ItemStruct item = new ItemStruct();
            item.Name = MultiLanguage.LangPLSRConfigForm.PLSF;
            item.Value = ConfigPLSREnum.PLSF;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.PLSY;
            item.Value = ConfigPLSREnum.PLSY;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.PLSR;
            item.Value = ConfigPLSREnum.PLSR;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.PWM;
            item.Value = ConfigPLSREnum.PWM;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.PLSRS;
            item.Value = ConfigPLSREnum.PLSRS;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.PLSRC;
            // The PLSRC entry keeps its enum value but shows the DPLSRC caption when the chip
            // check in GetInstance set isDPLSRC.
            if (isDPLSRC)
                item.Name = MultiLanguage.LangPLSRConfigForm.DPLSRC;
            item.Value = ConfigPLSREnum.PLSRC;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.ZRN;
            item.Value = ConfigPLSREnum.ZRN;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.DRVI;
            item.Value = ConfigPLSREnum.DRVI;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.DRVA;
            item.Value = ConfigPLSREnum.DRVA;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.FOLLOW;
            item.Value = ConfigPLSREnum.FOLLOW;
            cmbPLSFunc.Items.Add(item);
            item.Name = MultiLanguage.LangPLSRConfigForm.LINE;
            item.Value = ConfigPLSREnum.LINE;
            cmbPLSFunc.Items.Add(item);

            // Items are added in enum order (PLSF=0 … FOLLOW=9, LINE=10), so the enum value works
            // as the index. Adding an enum member without an item at the same position breaks
            // this. A value of 11 or more throws ArgumentOutOfRangeException. Setting the index
            // raises SelectedIndexChanged, which already calls ShowPanel.
            cmbPLSFunc.SelectedIndex = (int)_cfg;
        }
        #endregion initalize

        /// <summary>
        /// 根据cfmPLSFunc选择的不同功能，显示对应的panel
        /// </summary>
        public void ShowPanel()
        {
            // SelectedItem is null before InitPLSFunc runs or after the list is cleared. In that
            // case the layout is left unchanged.
            if (cmbPLSFunc.SelectedItem != null)
            {
                ItemStruct item = (ItemStruct)cmbPLSFunc.SelectedItem;
                ShowPanelByEnum((ConfigPLSREnum)item.Value);
            }
        }

        /// <summary>
        /// Maps an enum value to its panel. It hides every other panel, shows the chosen one and
        /// resizes the dialog to fit it.
        /// </summary>
        private void ShowPanelByEnum(PLSRConfigForm.ConfigPLSREnum param)
        {
            Panel panel;//需要显示的panel
            switch (param)
            {
                case ConfigPLSREnum.PLSF:
                    panel = PLSFPanel;
                    break;

                case ConfigPLSREnum.PLSY:
                    panel = PLSYPanel;
                    break;

                case ConfigPLSREnum.PLSR:
                    panel = PLSRPanel;
                    break;

                case ConfigPLSREnum.PWM:
                    panel = PWMPanel;
                    break;

                case ConfigPLSREnum.PLSRS:
                    panel = PLSRSPanel;
                    break;

                case ConfigPLSREnum.PLSRC:
                    panel = PLSRCPanel;
                    break;

                case ConfigPLSREnum.ZRN:
                    panel = ZRNPanel;
                    break;

                case ConfigPLSREnum.DRVI:
                    panel = DRVIPanel;
                    break;

                case ConfigPLSREnum.DRVA:
                    panel = panelDRVA;
                    break;
                case ConfigPLSREnum.LINE:
                    panel = LINEPanel;
                    break;
                case ConfigPLSREnum.FOLLOW:
                    panel = FOLLOWPanel;
                    break;

                // An unmapped value returns before any panel is hidden, so the current display
                // stays as it is.
                default:
                    return;
            }
            if (panel != PLSFPanel) this.PLSFPanel.Visible = false;
            if (panel != PLSYPanel) this.PLSYPanel.Visible = false;
            if (panel != PLSRPanel) this.PLSRPanel.Visible = false;
            if (panel != PWMPanel) this.PWMPanel.Visible = false;
            if (panel != PLSRSPanel) this.PLSRSPanel.Visible = false;
            if (panel != PLSRCPanel) this.PLSRCPanel.Visible = false;
            if (panel != ZRNPanel) this.ZRNPanel.Visible = false;
            if (panel != DRVIPanel) this.DRVIPanel.Visible = false;
            if (panel != panelDRVA) this.panelDRVA.Visible = false;
            if (panel != LINEPanel) this.LINEPanel.Visible = false;
            if (panel != FOLLOWPanel) this.FOLLOWPanel.Visible = false;
            //根据panel显示状况显示窗体

            panel.Visible = true;
            // Gives the group box equal margins inside the panel width. With panel.Left=0,
            // groupBox1.Left=12 and width 400: 400 - (12 - 0) * 2 = 376.
            groupBox1.Width = panel.Width - (groupBox1.Left - panel.Left) * 2;
            this.Width = panel.Width;
            // The form height reaches the bottom of the visible panel plus a 20-pixel margin.
            this.Height = panel.Top + panel.Height + 20;
        }

        private void cmbPLSFunc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPanel();
        }

        /// <summary>
        /// A resize of the PLSR panel re-runs the layout for whatever function is currently
        /// selected, not only for PLSR.
        /// </summary>
        private void PLSRPanel_Resize(object sender, EventArgs e)
        {
            ShowPanel();
        }

        private void PLSRConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Member order is the drop-down order; InitPLSFunc and the SelectedIndex assignment rely
        /// on it.
        /// </summary>
        public enum ConfigPLSREnum : int
        {
            /// <summary>
            /// 脉冲
            /// </summary>
            PLSF,
            /// <summary>
            /// 脉冲输出
            /// </summary>
            PLSY,
            PLSR,
            PWM,
            PLSRS,
            PLSRC,
            ZRN,
            DRVI,
            DRVA,
            FOLLOW,
            LINE
        }
    }
}
