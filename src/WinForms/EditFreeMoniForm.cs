/*
 * Dialog for defining one free-monitor entry: a register name, a length choice, a display style
 * and a repeat count. One instance is reused through GetInstance, and results go back through the
 * static fields FreeMoni and Count, which callers read after the dialog returns OK. Edits to the
 * name parse it with PlcNativeMethods.TryGetMonitorAddress and show Lang.InputErr in lbTips on
 * failure. Pressing OK reruns the full check, which also asks the active PLC whether Count times
 * the per-item size fits its register range. IsOpenError makes FormClosing keep the dialog open
 * after a failed OK.
 */
using System;
using System.Windows.Forms;

using ELSAREL.LorsaTix.Common;
using Firmware;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class EditFreeMoniForm : Form
    {
        /// <summary>
        /// Language strings for tips and for the display-style names.
        /// </summary>
        private static ELSAREL.LorsaTix.Common.MultiLanguage.LangEditFreeMoniFormStruct Lang = ELSAREL.LorsaTix.Common.MultiLanguage.LangEditFreeMoniForm;

        //窗口实例对象
        private static EditFreeMoniForm formInstance = null;
        //是窗口 添加 或 修改
        public static bool Add_Change = true;      //true 添加  false 修改
        //自由监控的数据
        public static RegMoniStruct FreeMoni;
        //监控数
        public static int Count;

        /// <summary>
        /// While true, FormClosing refuses to close; a failed OK leaves it true until Cancel, a
        /// successful OK or Load clears it.
        /// </summary>
        private static bool IsOpenError = false;
        
        /// <summary>
        /// Private so instances come only from GetInstance; InitText must run first because it
        /// fills the items that cbxRegView.SelectedIndex = 0 selects.
        /// </summary>
        private EditFreeMoniForm()
        {
            InitializeComponent();
            InitText();

            // Fires cbxRegLen_SelectedIndexChanged, which may move the choice to index 1 depending
            // on the Bit_Word value FreeMoni currently holds.
            cbxRegLen.SelectedIndex = 0;
            cbxRegView.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the form only on first call and reuses it afterward; each call changes only
        /// Add_Change, so other fields and control values carry over between uses.
        /// </summary>
        public static EditFreeMoniForm GetInstance(bool mAdd_Change)
        {
            if (formInstance == null)
                formInstance = new EditFreeMoniForm();
            Add_Change = mAdd_Change;
            return formInstance;
        }

        /// <summary>
        /// Live check while the name is typed: an empty name clears the tip and resets Count, an
        /// unparsable name shows InputErr, and a parsed register whose Bit_Word is false is moved
        /// off length index 0.
        /// </summary>
        private void txtRegName_TextChanged(object sender, EventArgs e)
        {
            //输入的字符串不能为空
            if (txtRegName.Text == "")       
            {
                lbTips.Text = "";
                Count = 0;
                return;
            }
            //输入的字符串错误
            FreeMoni.RegStr = txtRegName.Text;
            // As an out argument, FreeMoni.RegMoniInfo is overwritten even when parsing fails, so
            // later reads of Bit_Word see what the failed call left.
            if (!PlcNativeMethods.TryGetMonitorAddress(FreeMoni.RegStr, out FreeMoni.RegMoniInfo))
            {
                lbTips.Text = Lang.InputErr;
                return;
            }
            else
            {
                lbTips.Text = "";
            }
			//如果是bit的数据
			if(FreeMoni.RegMoniInfo.Bit_Word)
			{
			}
			else
			{
				//如果单选框选择的是按bit，则自动修改cbxRegLen值为2个字节
				if (cbxRegLen.SelectedIndex == 0)
				{
					// Raises cbxRegLen_SelectedIndexChanged, which enables groupView again.
					cbxRegLen.SelectedIndex = 1;
				}
			}
        }
        
        /// <summary>
        /// 初始化并获取监控帧结构
        /// </summary>
        /// <param name="MoniRegStr"></param>
        /// <param name="ViewStyle"></param>
        /// <param name="MoniStyle"></param>
        /// <returns></returns>
        public static bool InitFreeMoniStruct(string MoniRegStr, byte ViewStyle, byte MoniStyle, 
                                              out RegMoniStruct Moni)
        {
            //寄存器结构初始化
            Moni = new RegMoniStruct();
            //初始化自由监控值的寄存器
            Moni.RegStr = MoniRegStr;
            // On false, Moni is still assigned but holds only the name and the parse result.
            if (!PlcNativeMethods.TryGetMonitorAddress(Moni.RegStr, out Moni.RegMoniInfo))
            {
                return false;
            }

            //是浮点监控时，直接设置值
            if (MoniStyle == 3)
            {
                Moni.RegMoniInfo.IsFloat = true;
            }
            //用户在输入“位”的数据时，只能以0-9顺序展示
            if (MoniStyle == 3 || MoniStyle == 1)
            {
                // Styles 1 and 3 span two units (Count 32 when Bit_Word is true, else 2); all
                // other styles span one (16 or 1). E.g. MoniStyle 3 with Bit_Word false gives
                // IsFloat true and Count 2.
                Moni.RegMoniInfo.ShowBit_Word = false;
                //3,1  是按bit展示的
                if (Moni.RegMoniInfo.Bit_Word)
                    Moni.RegMoniInfo.Count = 32;
                else
                    Moni.RegMoniInfo.Count = 2;
            }
            else
            {
                //按照寄存器展示  16bit, 按int 展示
                if (Moni.RegMoniInfo.Bit_Word)
                    Moni.RegMoniInfo.Count = 16;
                else
                    Moni.RegMoniInfo.Count = 1;
            }

            //根据显示方式设置不同结构
            //10进制
            if (ViewStyle == 0)        
            {
                Moni.RegShow = ShowStyleEnum.Decimal;
            }
            else if (ViewStyle == 1)   //16进制
            {
                Moni.RegShow = ShowStyleEnum.Hex;
            }
            else if (ViewStyle == 2)   //2进制
            {
                Moni.RegShow = ShowStyleEnum.Bin;
            }
            else if (ViewStyle == 3)   //字符
            {
                Moni.RegShow = ShowStyleEnum.Char;
            }
            // A ViewStyle outside 0 to 3 leaves RegShow at its value from new RegMoniStruct(), and
            // true is still returned.
            return true;
        }



        /// <summary>
        /// 确认填出结构并检测
        /// </summary>
        /// <returns></returns>
        private bool InitFreeMoniStruct()
        {
            //输入的字符串不能为空
            if (txtRegName.Text == "")
            {
                // Same empty-name handling as the name TextChanged handler, but reported to the
                // caller as failure.
                lbTips.Text = "";
                Count = 0;
                return false;
            }
            //输入的字符串错误
            FreeMoni.RegStr = txtRegName.Text;
            if (!PlcNativeMethods.TryGetMonitorAddress(FreeMoni.RegStr, out FreeMoni.RegMoniInfo))
            {
                lbTips.Text = Lang.InputErr;
                return false;
            }

            //非浮点监控
            FreeMoni.RegMoniInfo.IsFloat = false;
            //判断用户选择的监控方式
            if (cbxRegLen.SelectedIndex != -1)
            {
                // Index 0 keeps Count and ShowBit_Word as TryGetMonitorAddress set them; indexes
                // 1, 2 and 3 set Count to 1, 2 or 4, or to 16, 32 or 64 when Bit_Word is true, and
                // in that case also clear ShowBit_Word.
                switch (cbxRegLen.SelectedIndex)
                {
                    case 0:
                        break;
                    case 1:
                        //按单个寄存器监控时，要判断是bit还是word
                        if (FreeMoni.RegMoniInfo.Bit_Word)
                        {
                            FreeMoni.RegMoniInfo.ShowBit_Word = false;
                            FreeMoni.RegMoniInfo.Count = 16;
                        }
                        else
                        {
                            FreeMoni.RegMoniInfo.Count = 1;
                        }
                        break;
                    case 2:
                        //按单个寄存器监控时，要判断是bit还是word
                        if (FreeMoni.RegMoniInfo.Bit_Word)
                        {
                            FreeMoni.RegMoniInfo.ShowBit_Word = false;
                            FreeMoni.RegMoniInfo.Count = 32;
                        }
                        else
                        {
                            FreeMoni.RegMoniInfo.Count = 2;
                        }
                        break;

                    case 3:
                        //按单个寄存器监控时，要判断是bit还是word

                        //长整形监控
                        if (FreeMoni.RegMoniInfo.Bit_Word)
                        {
                            FreeMoni.RegMoniInfo.ShowBit_Word = false;
                            FreeMoni.RegMoniInfo.Count = 64;
                        }
                        else
                        {
                            FreeMoni.RegMoniInfo.Count = 4;
                        }
                        break;
                }
            }
            //显示方式
            FreeMoni.RegShow = (ShowStyleEnum)AppHelper.GetComboValue(cbxRegView);
            //监控数
            if (!int.TryParse(txtRegCount.Text, out Count))
            {
                // On failure int.TryParse also sets Count to 0.
                lbTips.Text = Lang.InputErr;
                return false;
            }
            //判断单次监控数会不会超过PLC可用寄存器范围
            if (!PLCProject.ActivePLC.XCRegInfo.IsValid(FreeMoni.RegStr , (Count * FreeMoni.RegMoniInfo.Count)))//检查监控的最后一个地址是否有效
            {
                // Checks the whole span, e.g. Count 10 with RegMoniInfo.Count 2 asks IsValid about
                // 20 from RegStr.
                lbTips.Text = Lang.InputErr;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set before validating so that, if the check fails, FormClosing blocks any close
            // until the flag is cleared.
            IsOpenError = true;
            if (!InitFreeMoniStruct())
                return;
            IsOpenError = false;
            // Setting DialogResult on the modal dialog is what closes it, and FormClosing now
            // allows it.
            DialogResult = DialogResult.OK;
        }

        private void EditFreeMoniForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = IsOpenError;
        }

        private void EditFreeMoniForm_Load(object sender, EventArgs e)
        {
            // Setting txtRegCount.Text fires txtRegCount_TextChanged, which reruns validation and
            // may update lbTips.
            IsOpenError = false;
            Count = 0;
            txtRegCount.Text = "1";
        }

        /// <summary>
        /// 点击取消按钮，恢复错误标记为false
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cleared so FormClosing does not refuse the close started by the button's
            // DialogResult.Cancel, even after a failed OK.
            IsOpenError = false;
        }

        private void groupLength_Enter(object sender, EventArgs e)
        {
        }

        private void txtRegCount_TextChanged(object sender, EventArgs e)
        {
            // Revalidates on each edit so lbTips updates as the user types; the result is not used
            // here.
            InitFreeMoniStruct();
        }

        /// <summary>
        /// 初始化文本框
        /// </summary>
        private void InitText()
        {
            // Item order fixes the combo indexes, 0 Decimal, 1 NoSign, 2 Bin, 3 Hex, 4 Char and 5
            // FloatingPoint, while OK reads the stored Value through AppHelper.GetComboValue and
            // not the index.
            cbxRegView.Items.Clear();
            // Declared without new, so ItemStruct is a struct; each Add boxes a copy, which keeps
            // reuse of _CI from changing earlier items.
            ItemStruct _CI;
            _CI.Name = Lang.Dec;
            _CI.Value = ShowStyleEnum.Decimal;
            cbxRegView.Items.Add(_CI);

            _CI.Name = Lang.NoSign;
            _CI.Value = ShowStyleEnum.NoSign;
            cbxRegView.Items.Add(_CI);

            _CI.Name = Lang.Bin;
            _CI.Value = ShowStyleEnum.Bin;
            cbxRegView.Items.Add(_CI);

            _CI.Name = Lang.Hex;
            _CI.Value = ShowStyleEnum.Hex;
            cbxRegView.Items.Add(_CI);

            _CI.Name = Lang._50032;
            _CI.Value = ShowStyleEnum.Char;
            cbxRegView.Items.Add(_CI);

            _CI.Name = ELSAREL.LorsaTix.Common.MultiLanguage.LangFreeMonitorForm.Float;
            _CI.Value = ShowStyleEnum.FloatingPoint;
            cbxRegView.Items.Add(_CI);
        }

        private void cbxRegLen_SelectedIndexChanged(object sender, EventArgs e)
        {
            //选择了按bit
            if (cbxRegLen.SelectedIndex == 0)
            {
                // Index 0 disables the display-style choice.
                groupView.Enabled = false;
            }
            else
            {
                groupView.Enabled = true;                
            }
			//当前数据为寄存器数据时，不能选择按bit
			if(!FreeMoni.RegMoniInfo.Bit_Word)
			{
				if(cbxRegLen.SelectedIndex == 0)
				{
					// Re-enters this handler once with index 1, which enables groupView again.
					cbxRegLen.SelectedIndex = 1;
				}
			}
        }
    }
}
