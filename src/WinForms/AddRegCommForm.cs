/*
 * Dialog for adding a comment to one PLC register. The user picks a register type in cbRegType and
 * a number in nupRegType, then types text in tbComment. AddBtnClick checks the pair through
 * RegCommentSelect, refuses names already present, adds the entry to the shared PLC's comment
 * list, re-sorts it and refreshes the comment grid window. GetInstance must run before the form
 * loads, because Load positions the window against m_PLC.RegShowCommentFrm. For X and Y, Changed
 * rewrites each number so it has no digit 8 or 9, and uses m_OldAddrOffset to tell a downward step
 * from an upward one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    public class  AddRegCommForm : Form 
    {
        #region 定义变量

        private static Common.MultiLanguage.AddRegCommFormStruct m_AddRegCommForm = Common.MultiLanguage.AddRegComm;//语言版本   
        /// <summary>
        /// Static, so GetInstance overwrites it on each call and all handlers read the PLC passed
        /// most recently.
        /// </summary>
        private static PLC m_PLC;//PLC数据结构	
        /// <summary>
        /// Reused for every added comment; AddBtnClick overwrites its fields before adding it to
        /// the list.
        /// </summary>
        private RegCommentStruct m_RegComment;  //寄存器注释数据结构           
        private IComparerComment m_IComparerComment;

        /// <summary>
        /// Cached instance, replaced only when absent or disposed, so closing the form makes the
        /// next GetInstance build a new one.
        /// </summary>
        private static AddRegCommForm mAddRegCommUniqueInstance = null;

        /// <summary>
        /// Last value Changed settled on for X/Y; a new value ending in 9 and one below this means
        /// the user stepped down.
        /// </summary>
        private Int32 m_OldAddrOffset;

        #endregion

        #region 窗体构造函数
        //返回全局唯一实例
        public static AddRegCommForm GetInstance(PLC mPLC)
        {
            if (mAddRegCommUniqueInstance == null || mAddRegCommUniqueInstance.IsDisposed)
            {
                mAddRegCommUniqueInstance = new AddRegCommForm();
            }

            // Assigned even when an existing instance is returned.
            m_PLC = mPLC;
                        
            return mAddRegCommUniqueInstance;
        }

        public AddRegCommForm()
        {            
            this.m_IComparerComment = new IComparerComment();
            //移位地址标记，用于地址向下调整时跳过8、9
            this.m_OldAddrOffset = -10;//使初始化时值不为0、1、8、9，进而不影响操作
            InitializeComponent();

        }

        #endregion
       
        #region 按键响应
        /// <summary>添加按钮</summary>
        private void AddBtnClick(Object sender, EventArgs e)
        {
            String regCommReg = "";
            String str = "";
            Int32 i = 0;

            // RegCommentSelect also builds the display name that the duplicate check below
            // compares.
            if (false == RegCommentSelect(ref regCommReg, ref str))
            {
                this.labTip.Text = str;
                return;
            }

            // Duplicates are found by display name alone, so adding X10 twice shows RegExisted the
            // second time.
            while (i < m_PLC.XCRegInfo.RegComment.Count)
            {
                if (m_PLC.XCRegInfo.RegComment[i].ShowRegName == regCommReg)
                {
                    this.labTip.Text = m_AddRegCommForm.RegExisted;
                    return;
                }
                i++;
            }
                        
            m_RegComment.InternalRegType = CovInternalRegTypeToEnum(cbRegType.SelectedIndex);
            m_RegComment.ShowRegName = regCommReg;   

            m_RegComment.StartAddr = (Int32)this.nupRegType.Value;

            // For X/Y the shown number is not stored directly; StartAddr is the register number
            // TryParseRegister reads from the display name.
            if (m_RegComment.InternalRegType == InternalRegTypeEnum.X || m_RegComment.InternalRegType == InternalRegTypeEnum.Y)
            {
                OperandCodeType ComOperandCode;
                Firmware.PlcNativeMethods.TryParseRegister(m_RegComment.ShowRegName, out ComOperandCode);
                m_RegComment.StartAddr = ComOperandCode.Code.RegNo;
            }
                      
            m_RegComment.Comment = this.tbComment.Text;
            m_RegComment.ShowDataType = -1;//寄存器注释位默认插入到寄存器之前

            m_PLC.XCRegInfo.RegComment.Add(m_RegComment);
            // Sorted after every insert so the list stays ordered for the grid refilled below.
            m_PLC.XCRegInfo.RegComment.Sort(m_IComparerComment);

            // Moves to the next number; for X/Y the ValueChanged handler then skips 8 and 9, so 7
            // becomes 10.
            this.nupRegType.Value++;

            this.labTip.Text = m_AddRegCommForm.AddSuccess;

            m_PLC.RegShowCommentFrm.FillDGRegComment();
        }

        /// <summary>寄存器名称内部组成元素的选择
        /// param a返回寄存器名称，b返回错误信息</summary>
        private Boolean RegCommentSelect(ref String a, ref String b)
        {
            Int32 i = 0;
            // Only the first ShowRegInfo entry of the selected type is checked, and the number
            // must lie in [InternalRegStartNum, InternalRegStartNum + count). If no entry has that
            // type, the loop ends with no range check.
            for (; i < RegInfo.ShowRegInfo.Length; i++)
            {
                if (RegInfo.ShowRegInfo[i].InternalRegType == CovInternalRegTypeToEnum(cbRegType.SelectedIndex))
                {
                    if ((Int32)nupRegType.Value >= RegInfo.ShowRegInfo[i].InternalRegStartNum &&
                        (Int32)nupRegType.Value < RegInfo.ShowRegInfo[i].InternalRegStartNum + RegInfo.ShowRegInfo[i].count)
                    {
                        break;
                    }
                    b = m_AddRegCommForm.RegNumberError;//值不存在
                    return false;
                }
            }

            // SM and SD names get a PLC prefix and an offset of 8000, so SM 5 becomes PLCSM8005. A
            // comment already stored for that address in ShowRegCommentForm.RegComment is copied
            // into tbComment.
            if (cbRegType.SelectedItem.ToString() == "SM")
            {
                a = "PLCSM" + (8000 + this.nupRegType.Value).ToString();

                for(i = 0; i < ShowRegCommentForm.RegComment.Count; i++)
                {
                    if(ShowRegCommentForm.RegComment[i].InternalRegType == InternalRegTypeEnum.SM && 
                        ShowRegCommentForm.RegComment[i].StartAddr == (Int32)nupRegType.Value)
                    {
                        tbComment.Text = ShowRegCommentForm.RegComment[i].Comment;
                        break;
                    }                    
                }             
            }
            else if (cbRegType.SelectedItem.ToString() == "SD")
            {
                a = "PLCSD" + (8000 + this.nupRegType.Value).ToString();

                for (i = 0; i < ShowRegCommentForm.RegComment.Count; i++)
                {
                    if (ShowRegCommentForm.RegComment[i].InternalRegType == InternalRegTypeEnum.SD &&
                        ShowRegCommentForm.RegComment[i].StartAddr == (Int32)nupRegType.Value)
                    {
                        tbComment.Text = ShowRegCommentForm.RegComment[i].Comment;
                        break;
                    }
                }
            }
            else 
            {
                // Other types join the selected item's text with the number, so an item D with 12
                // gives D12.
                a = cbRegType.SelectedItem + this.nupRegType.Value.ToString();
            }

            return true;
        }

        /// <summary>关闭按钮</summary>
        private void OnBtnClick(Object sender, EventArgs e)
        {
            Close();
        }
        
        /// <summary>窗体加载的响应</summary>
        private void AddRegCommFromActive(Object sender, EventArgs e)
        {
            // The position is the grid window's summed location along its parent chain, shifted 14
            // right and 35 down.
            Point screenLocation = SetLoctionOfNonTopMostForm(m_PLC.RegShowCommentFrm);
            screenLocation.X += 14;
            screenLocation.Y += 35;
            this.Location = screenLocation;            
            // Setting index 0 (X) raises SelectedIndexChanged, which runs Changed on the current
            // number.
            if (this.cbRegType.SelectedIndex == -1)
            {
                this.cbRegType.SelectedIndex = 0;
            }
        }
        
        /// <summary>用于返回某个窗体的位置</summary>
        private Point SetLoctionOfNonTopMostForm(Control Ctrl)
        {
            // Adds each control's Location to its parents' up to the top; Ctrl must not be null,
            // since the body runs before the test.
            Point p = new Point(0, 0);
            do
            {
                p.Offset(Ctrl.Location);
                Ctrl = Ctrl.Parent;
            }
            while (Ctrl != null);
            return p;
        }
                
        /// <summary>寄存器类型的选择</summary>
        private InternalRegTypeEnum CovInternalRegTypeToEnum(Int32 numericUpDownValue)
        {
            // The index follows the combo item order set in InitializeComponent; any other index,
            // including -1, falls back to X.
            InternalRegTypeEnum TempNumericUpDownValue = InternalRegTypeEnum.X;
            switch (numericUpDownValue)
            {
                case 0: TempNumericUpDownValue = InternalRegTypeEnum.X;
                    break;
                case 1: TempNumericUpDownValue = InternalRegTypeEnum.Y;
                    break;
                case 2: TempNumericUpDownValue = InternalRegTypeEnum.S;
                    break;
                case 3: TempNumericUpDownValue = InternalRegTypeEnum.M;
                    break;
                case 4: TempNumericUpDownValue = InternalRegTypeEnum.SM;
                    break;
                case 5: TempNumericUpDownValue = InternalRegTypeEnum.T;
                    break;
                case 6: TempNumericUpDownValue = InternalRegTypeEnum.TD;
                    break;
                case 7: TempNumericUpDownValue = InternalRegTypeEnum.C;
                    break;
                case 8: TempNumericUpDownValue = InternalRegTypeEnum.CD;
                    break;
                case 9: TempNumericUpDownValue = InternalRegTypeEnum.D;
                    break;
                case 10: TempNumericUpDownValue = InternalRegTypeEnum.SD;
                    break;
                case 11: TempNumericUpDownValue = InternalRegTypeEnum.Z;
                    break;
                case 12: TempNumericUpDownValue = InternalRegTypeEnum.V;
                    break;
            }
            return TempNumericUpDownValue;
        }

        /// <summary>X、Y是8进制数，含8或9的地址进位到下一个有效地址
        /// 比如,输入的值是88,则返回的值应该是100.</summary>
        private void Changed(Object sender, EventArgs e)
        {
            // Indices 0 and 1 are X and Y per CovInternalRegTypeToEnum; other types accept any
            // number.
            if (cbRegType.SelectedIndex == 0 || cbRegType.SelectedIndex == 1)
            {
                Int32 nowAddrOffset = (Int32)nupRegType.Value;
                // On a downward step into a 9, each trailing 9 is lowered by 2 at its place, so 10
                // to 9 gives 7 and 100 to 99 gives 77. Setting Value re-enters Changed, which then
                // records the result.
                if (nowAddrOffset % 10 == 9 && m_OldAddrOffset == nowAddrOffset + 1)
                {
                    Int32 downAddr = nowAddrOffset;
                    for (Int32 k = 1; downAddr / k % 10 == 9; k *= 10)
                    {
                        downAddr -= 2 * k;
                    }
                    nupRegType.Value = downAddr;
                    return;
                }

                
                int gui;
                int bai;
                int shi;
                int gewei;


                //分解变量
                gui = 1;
                // Digits are scanned low to high. An 8 or 9 is dropped and carried into the next
                // digit; other digits keep their place gui. So 88 becomes 100, 18 becomes 20 and
                // 181 becomes 201.
                gewei = nowAddrOffset % 10;
                shi = nowAddrOffset / 10;
                bai = 0;

                while(true)
                {
                    if(gewei == 8 || gewei == 9)
                    {
                        shi = shi + 1;
                    }
                    else
                    {
                        bai = bai + gui * gewei;
                    }

                    gui = gui * 10;
                    // A higher part of 8 or more may still hold an 8 or 9, so the scan continues
                    // on its lowest digit; otherwise it is placed at the top and the scan ends.
                    if(shi >= 8)
                    {
                        gewei = shi % 10;
                        shi = shi / 10;
                    }
                    else
                    {
                        bai = bai + shi * gui;
                        break;
                    }
                }
                        
                // Setting a different Value raises ValueChanged again, but the result has no 8 or
                // 9, so that second pass keeps it.
                this.nupRegType.Value = bai;
                this.m_OldAddrOffset = bai;
            }
        }

        /// <summary>cbRegType发生改变时</summary>
        private void comboBox1_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Re-normalizes the current number when the type changes, so switching from D to X
            // turns 18 into 20.
            Changed(null, null);
        }

        //释放对象
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so this branch does nothing and only the
            // base dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 界面初始化
        /// <summary>界面初始化</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRegCommForm));
            this.btAddReg = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.cbRegType = new System.Windows.Forms.ComboBox();
            this.nupRegType = new System.Windows.Forms.NumericUpDown();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.labTip = new System.Windows.Forms.Label();
            this.lbInputRegType = new System.Windows.Forms.Label();
            this.lbComment = new System.Windows.Forms.Label(); 
            ((System.ComponentModel.ISupportInitialize)(this.nupRegType)).BeginInit();
            this.SuspendLayout();
            // 
            // btAddReg
            // 
            resources.ApplyResources(this.btAddReg, "btAddReg");
            this.btAddReg.Name = "btAddReg";
            this.btAddReg.UseVisualStyleBackColor = true;
            this.btAddReg.Click += new System.EventHandler(this.AddBtnClick);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.OnBtnClick);
            // 
            // cbRegType
            // 
            this.cbRegType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRegType.FormattingEnabled = true;
            this.cbRegType.Items.AddRange(new object[] {
            resources.GetString("cbRegType.Items"),
            resources.GetString("cbRegType.Items1"),
            resources.GetString("cbRegType.Items2"),
            resources.GetString("cbRegType.Items3"),
            resources.GetString("cbRegType.Items4"),
            resources.GetString("cbRegType.Items5"),
            resources.GetString("cbRegType.Items6"),
            resources.GetString("cbRegType.Items7"),
            resources.GetString("cbRegType.Items8"),
            resources.GetString("cbRegType.Items9"),
            resources.GetString("cbRegType.Items10"),
            resources.GetString("cbRegType.Items11"),
            resources.GetString("cbRegType.Items12")});
            resources.ApplyResources(this.cbRegType, "cbRegType");
            this.cbRegType.Name = "cbRegType";
            this.cbRegType.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // nupRegType
            // 
            resources.ApplyResources(this.nupRegType, "nupRegType");
            this.nupRegType.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupRegType.Name = "nupRegType";
            this.nupRegType.ValueChanged += new System.EventHandler(this.Changed);
            // 
            // tbComment
            // 
            resources.ApplyResources(this.tbComment, "tbComment");
            this.tbComment.Name = "tbComment";
            // 
            // labTip
            // 
            resources.ApplyResources(this.labTip, "labTip");
            this.labTip.Name = "labTip";
            // 
            // lbInputRegType
            // 
            resources.ApplyResources(this.lbInputRegType, "lbInputRegType");
            this.lbInputRegType.Name = "lbInputRegType";
            // 
            // lbComment
            // 
            resources.ApplyResources(this.lbComment, "lbComment");
            this.lbComment.Name = "lbComment";
            // 
            // AddRegCommForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.lbInputRegType);
            this.Controls.Add(this.labTip);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.nupRegType);
            this.Controls.Add(this.cbRegType);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btAddReg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "AddRegCommForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddRegCommFromActive);
            ((System.ComponentModel.ISupportInitialize)(this.nupRegType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();            
        }
        #endregion

        #region 定义变量
        private System.ComponentModel.IContainer components = null;
        
        private Label lbComment;
        private Label lbInputRegType;
        private Label labTip;
        private TextBox tbComment;
        /// <summary>
        /// Its Maximum is set to 10000 in InitializeComponent.
        /// </summary>
        private NumericUpDown nupRegType;
        private ComboBox cbRegType;
        private Button btOK;
        private Button btAddReg;

        #endregion

    }
}
