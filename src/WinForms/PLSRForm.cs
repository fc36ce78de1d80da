/*
 * Dialog that edits one pulse-output instruction in a ladder program. The user chooses 16 or 32
 * bit, single or multi segment, up to 24 segments of frequency and pulse count, a time value and
 * the operand texts. One instance is reused through GetInstance. Changes to the mode or segment
 * count go through SpSegment, which rebuilds the visible rows and resizes the register data
 * through PLSRInstDataZone. The overrides move values between the controls and an InstConfigData
 * record in both directions and build the instruction text from the operand fields.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class PLSRForm : InstCfgBaseForm
    {
        /// <summary>
        /// Instance handed out by GetInstance; a new one is made only after this one has been
        /// disposed.
        /// </summary>
        private static PLSRForm myInstance;
        /// <summary>
        /// 表示变速段数
        /// </summary>
        private int spSegment;

        /// <summary>
        /// These hold the 24 rows built by CreateFreq_PlsNumObject. They stay null until its first
        /// call, and AdjustValRange checks for that.
        /// </summary>
        private Label[] labSpeedArray;
        private Label[] labNumArray;
        private NumericUpDown[] updSpeedArray;
        private NumericUpDown[] updNumArray;

        /// <summary>
        /// 变速段数，改变时重建界面对象并调整数据数组的大小
        /// </summary>
        private int SpSegment
        {
            get { return spSegment; }
            set
            {
                // Acting only on a real change keeps repeated assignments from event handlers from
                // rebuilding rows and resizing data each time. The rows are updated before the
                // data is resized, and the resize reads the current radio buttons, so those must
                // be set before SpSegment is assigned.
                if (spSegment != value)
                {
                    spSegment = value;
                    CreateFreq_PlsNumObject();
                    PLSRInstDataZone DataCollector
                                         = new PLSRInstDataZone(InstExData);
                    DataCollector.ResizeFreq_PlsNumArray(SpSegment, ss1RadBtn.Checked, mod16RadBtn.Checked);
                }
            }
        }

        /// <summary>
        /// 获得实例
        /// </summary>
        public static PLSRForm GetInstance(string InstStr, Ladder mLad, int mRowIndex, int mColIndex)
        {
            // A closed form is disposed and cannot be shown again, so a fresh one is created
            // instead.
            if (myInstance == null || myInstance.IsDisposed)
            {
                myInstance = new PLSRForm();
            }

            #region 合法性判断
            // The text is upper-cased only for the prefix test. If it starts with neither the
            // 4-character nor the 5-character instruction name, a default instruction string
            // replaces it; a match is passed on in its original case.
            string str = InstStr.ToUpper();
            if ((str.Length < 4 || str.Substring(0, 4) != ActivationGuard.GetProtectedString(554)) && (str.Length < 5 || str.Substring(0, 5) != ActivationGuard.GetProtectedString(566))) InstStr = ActivationGuard.GetProtectedString(580);
            #endregion

            myInstance.InitForm(InstStr, ActivationGuard.GetProtectedString(650),
                                mLad, mRowIndex, mColIndex, true);
            return myInstance;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private PLSRForm()
        {
            // Set to 1 before InitializeComponent so it already matches segmentUpDo's initial
            // value of 1, and so CreateFreq_PlsNumObject can safely index row spSegment - 1.
            spSegment = 1;
            components = null;
            InitializeComponent();
        }

        private void PLSRForm_Load(object mSender, EventArgs e)
        {
            // multiPanel is placed over singlePanel and the box is sized to it, since only one of
            // the two is shown at a time. The other group boxes are then lined up to the right of
            // it, 1 pixel apart.
            speedGroupBox.Width = singlePanel.Width;
            multiPanel.Left = singlePanel.Left;
            awGroupBox.Left = speedGroupBox.Right + 1;
            tmGroupBox.Left = awGroupBox.Right + 1;
            qrGroupBox.Left = tmGroupBox.Right + 1;

            // Builds the segment rows only after the designer layout exists, because row 1 is
            // positioned from lab1 and lab2.
            CreateFreq_PlsNumObject();
            AdjustValRange();
        }

        /// <summary>
        /// Runs whenever ss1RadBtn changes state in either direction, so it handles switching into
        /// both single and multi mode.
        /// </summary>
        private void ss1RadBtn_CheckedChanged(object mSender, EventArgs e)
        {
            singlePanel.Visible = ss1RadBtn.Checked;
            multiPanel.Visible = !ss1RadBtn.Checked;
            lab1.Visible = !ss1RadBtn.Checked;
            segmentUpDo.Visible = !ss1RadBtn.Checked;
            stepGroupBox.Visible = !ss1RadBtn.Checked;

            // Unchecking the hidden step box stops GetInstStr from appending the qrTxt operand in
            // single mode.
            if (!stepGroupBox.Visible) stepChkBox.Checked = false;

            // Single mode forces the segment count to 1. Multi mode takes the up-down value, and
            // SpSegment rebuilds only if that value differs.
            if (segmentUpDo.Visible) SpSegment = (int)segmentUpDo.Value;
            else SpSegment = 1;
        }

        private void segmentUpDo_ValueChanged(object mSender, EventArgs e)
        {
            SpSegment = (int)segmentUpDo.Value;
        }

        private void mod16RadBtn_CheckedChanged(object mSender, EventArgs e)
        {
            AdjustValRange();
        }

        /// <summary>
        /// Sets all 24 up-downs to the range the chosen width can store: -32768..32767 for 16 bit,
        /// or the full int range for 32 bit. NumericUpDown pulls an existing Value into a narrowed
        /// range.
        /// </summary>
        private void AdjustValRange()
        {
            if (updSpeedArray == null)
                CreateFreq_PlsNumObject();

            if (mod16RadBtn.Checked)
            {
                for (int I = 0; I < 24; I++)
                {
                    updSpeedArray[I].Minimum = -32768; updSpeedArray[I].Maximum = 32767;
                    updNumArray[I].Minimum = -32768; updNumArray[I].Maximum = 32767;
                }
            }
            else
            {
                for (int I = 0; I < 24; I++)
                {
                    updSpeedArray[I].Minimum = int.MinValue; updSpeedArray[I].Maximum = int.MaxValue;
                    updNumArray[I].Minimum = int.MinValue; updNumArray[I].Maximum = int.MaxValue;
                }
            }
        }

        /// <summary>
        /// 界面上的值传到内存中
        /// </summary>
        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            // Resizing first ensures that every segment index below SpSegment exists in the layout
            // SetFreq and SetPlsNum expect.
            PLSRInstDataZone DataCollector
                                 = new PLSRInstDataZone(Data);

            DataCollector.ResizeFreq_PlsNumArray(SpSegment, ss1RadBtn.Checked, mod16RadBtn.Checked);

            #region 频率和脉冲数
            // Only visible rows are written. Hidden rows keep their control values, but those
            // values do not reach the data.
            for (int i = 0; i < SpSegment; i++)
            {
                DataCollector.SetFreq(i, (int)updSpeedArray[i].Value,
                    ss1RadBtn.Checked, mod16RadBtn.Checked);

                DataCollector.SetPlsNum(i, (int)updNumArray[i].Value,
                    ss1RadBtn.Checked, mod16RadBtn.Checked);
            }
            #endregion

            // timeUpDo is limited to 0..65535, so the UInt16 cast keeps its value intact.
            DataCollector.SetTime((UInt16)timeUpDo.Value, ss1RadBtn.Checked);
        }

        /// <summary>
        /// 数据内存的值传给界面
        /// </summary>
        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            PLSRInstDataZone DataCollector
                                 = new PLSRInstDataZone(Data);

            // Single mode always shows one segment. Multi mode takes the count from the stored
            // register length at the current width. Setting Value raises ValueChanged, which may
            // already update SpSegment. The stored data must hold at most 24 segments, the
            // up-down's maximum.
            if (ss1RadBtn.Checked)
            {
                segmentUpDo.Value = 1;
            }
            else
            {
                segmentUpDo.Value = DataCollector.GetSegmentCount(mod16RadBtn.Checked);
            }

            // Called directly so the rows and data are refreshed even when SpSegment did not
            // change and its setter skipped the work.
            CreateFreq_PlsNumObject();
            DataCollector.ResizeFreq_PlsNumArray(SpSegment, ss1RadBtn.Checked, mod16RadBtn.Checked);

            #region 频率和脉冲数
            for (int i = 0; i < SpSegment; i++)
            {
                // A stored value outside the up-down's range is shown as that range's minimum
                // instead of being assigned, since assigning it would throw.
                updSpeedArray[i].Value = updSpeedArray[i].Minimum <= DataCollector.GetFreq(i, ss1RadBtn.Checked, mod16RadBtn.Checked)
                    && DataCollector.GetFreq(i, ss1RadBtn.Checked, mod16RadBtn.Checked) <= updSpeedArray[i].Maximum ?
                      DataCollector.GetFreq(i, ss1RadBtn.Checked, mod16RadBtn.Checked) : updSpeedArray[i].Minimum;

                updNumArray[i].Value = updNumArray[i].Minimum <= DataCollector.GetPlsNum(i, ss1RadBtn.Checked, mod16RadBtn.Checked)
                    && DataCollector.GetPlsNum(i, ss1RadBtn.Checked, mod16RadBtn.Checked) <= updNumArray[i].Maximum ?
                      DataCollector.GetPlsNum(i, ss1RadBtn.Checked, mod16RadBtn.Checked) : updNumArray[i].Minimum;
            }
            #endregion

            // GetTime returns a value in 0..65535, which is within timeUpDo's range.
            timeUpDo.Value = DataCollector.GetTime(ss1RadBtn.Checked);
        }

        /// <summary>
        /// 设置指令
        /// </summary>
        protected override void SetInstruction()
        {
            // The node's operator text selects the width: a match with the 16-bit name checks
            // mod16RadBtn, and anything else selects 32 bit.
            LadNode iLadNode = InstExData.GetLadNode();

            if (iLadNode.Operator == ActivationGuard.GetProtectedString(554)) mod16RadBtn.Checked = true;
            else mod32RadBtn.Checked = true;

            // Every operand box is cleared first so boxes that belong to the other mode do not
            // keep old text.
            SetTxtErr_None();
            // The operand-type string selects one of three shapes. The single form has four
            // operands: speedTxt, nbrTxt, awTxt, tmTxt. The multi forms have nUpDo, awTxt and
            // tmTxt, plus qrTxt when steps are sent. A type that matches none of them leaves every
            // box empty.
            if (InstExData.GetInstOpdType() == ActivationGuard.GetProtectedString(718)) //单段不发步数
            {
                stepChkBox.Checked = false;
                stepGroupBox.Visible = false;
                ss1RadBtn.Checked = true;

                speedTxt.Text = iLadNode.GetStrOperand(0);
                nbrTxt.Text = iLadNode.GetStrOperand(1);
                awTxt.Text = iLadNode.GetStrOperand(2);
                tmTxt.Text = iLadNode.GetStrOperand(3);
            }
            else if (InstExData.GetInstOpdType() == ActivationGuard.GetProtectedString(730)) //多段不发步数
            {
                stepChkBox.Checked = false;
                stepGroupBox.Visible = false;
                ms1RadBtn.Checked = true;

                nUpDo.Text = iLadNode.GetStrOperand(0);
                awTxt.Text = iLadNode.GetStrOperand(1);
                tmTxt.Text = iLadNode.GetStrOperand(2);
            }
            else if (InstExData.GetInstOpdType() == ActivationGuard.GetProtectedString(740)) //多段发步数
            {
                stepChkBox.Checked = true;
                stepGroupBox.Visible = true;
                ms1RadBtn.Checked = true;

                nUpDo.Text = iLadNode.GetStrOperand(0);
                awTxt.Text = iLadNode.GetStrOperand(1);
                tmTxt.Text = iLadNode.GetStrOperand(2);
                qrTxt.Text = iLadNode.GetStrOperand(3);
            }
        }

        /// <summary>
        /// 清空出错的TextBox里的文本
        /// </summary>
        protected override void SetTxtErr_None()
        {
            speedTxt.Text = "";
            nbrTxt.Text = "";
            nUpDo.Text = "";
            awTxt.Text = "";
            tmTxt.Text = "";
            qrTxt.Text = "";
        }

        /// <summary>
        /// 返回输入的指令
        /// </summary>
        protected override string GetInstStr()
        {
            // Operands come out in the order SetInstruction reads them: speedTxt then nbrTxt in
            // single mode, otherwise nUpDo, followed by awTxt, tmTxt and, when the step box is
            // checked, qrTxt. All of them are joined by the same separator string, and the width
            // prefix is empty in 16-bit mode.
            return (mod16RadBtn.Checked ? "" : ActivationGuard.GetProtectedString(686)) // 16位或32位
                + ActivationGuard.GetProtectedString(692)
                + (ss1RadBtn.Checked ? (speedTxt.Text + ActivationGuard.GetProtectedString(706) + nbrTxt.Text) : nUpDo.Text)
                + ActivationGuard.GetProtectedString(706) + awTxt.Text
                + ActivationGuard.GetProtectedString(706) + tmTxt .Text
                + (stepChkBox .Checked ? (ActivationGuard.GetProtectedString(706) + qrTxt .Text) : "");
        }

        /// <summary>
        /// 事件响应
        /// </summary>
        private void stepChkBox_CheckedChanged(object mSender, EventArgs e)
        {
            // The qrTxt field is shown only while the step box is checked, matching when
            // GetInstStr includes it.
            qrGroupBox.Visible = stepChkBox.Checked;
        }

        /// <summary>
        /// 响应事件 按键后修改频率和脉冲数的个数
        /// </summary>
        private void segmentUpDo_KeyUp(object mSender, KeyEventArgs e)
        {
            // Calls the ValueChanged handler directly so a typed count takes effect on key
            // release. The handler ignores its arguments, so nulls are passed.
            segmentUpDo_ValueChanged(null, null);
        }
    }
}
