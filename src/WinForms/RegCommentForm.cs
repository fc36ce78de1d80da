/*
 * Shows a PLC's register comments in one-column grids, using the base form's grid array DGArr and
 * its NeedUpdateShow flags, both indexed by ShowRegEnum. In All mode, ShowGrid lists every stored
 * comment. For any other register kind, it builds the row headers for that kind's address range
 * when they are flagged as needing an update, clears all values and then writes in the comments
 * whose addresses fall inside that range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    public class RegCommentForm : RegCommentBaseForm
    {
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(770, 380);
            base.Name = "RegComment";
            base.TabText = "RegComment";
            this.Text = "RegComment";
            base.ResumeLayout(false);
        }
        public RegCommentForm(PLC mPLC) : base(mPLC)
        {
            this.InitializeComponent();
            this.ChangeToolBtnType(LangRegCommentForm.Comment);

        }
        /// <summary>
        /// 更改FormText
        /// </summary>
        public override void ChangeFormText()
        {
            // The PLC's name goes before the localized title, and TabText takes the same text.
            Text = this.thisPLC.Info.Name + LangRegCommentForm.RegComment;
            TabText = Text;
        }

        public override void ShowGrid(ShowRegEnum Reg)
        {
            int i;
            // All mode rebuilds the rows on every call, one row per stored comment; each row
            // header's Tag keeps the whole comment entry.
            if (Reg == ShowRegEnum.All)
            {//显示全部
                this.DGArr[(int)Reg].ColumnCount = 1;
                this.DGArr[(int)Reg].Columns[0].HeaderCell.Value = LangRegCommentForm.Comment;
                this.DGArr[(int)Reg].MultiSelect = true;
                this.DGArr[(int)Reg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.DGArr[(int)Reg].AlternatingRowsDefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                this.DGArr[(int)Reg].RowCount = this.thisPLC.XCRegInfo.RegComment.Count;
                for (i = 0; i < this.thisPLC.XCRegInfo.RegComment.Count; i++)
                {
                    this.DGArr[(int)Reg].Rows[i].HeaderCell.Value = this.thisPLC.XCRegInfo.RegComment[i].ShowRegName;
                    this.DGArr[(int)Reg].Rows[i].HeaderCell.Tag = this.thisPLC.XCRegInfo.RegComment[i];
                    this.DGArr[(int)Reg][0, i].Value = this.thisPLC.XCRegInfo.RegComment[i].Comment;
                }
            }
            else
            {
                // Headers and layout are rebuilt only while the flag is set, and the flag is
                // cleared afterwards, so later calls only refresh the values.
                if (this.NeedUpdateShow[(int)Reg])
                {//需要更新单纯界面组件
                    this.DGArr[(int)Reg].ColumnCount = 1;
                    this.DGArr[(int)Reg].Columns[0].HeaderCell.Value = LangRegCommentForm.Comment;
                    this.DGArr[(int)Reg].MultiSelect = true;
                    this.DGArr[(int)Reg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    this.DGArr[(int)Reg].AlternatingRowsDefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleLeft;
                    this.DGArr[(int)Reg].RowCount = RegInfo.ShowRegInfo[(int)Reg].count;
                    for (i = 0; i < RegInfo.ShowRegInfo[(int)Reg].count; i++)
                    {
                        // Index 0 and Y label their rows in octal: with startRegNum 8, row 2 gets
                        // RegName plus Convert.ToString(10, 8), that is "12".
                        if ((int)Reg == 0 || Reg == ShowRegEnum.Y)//八进制显示
                            this.DGArr[(int)Reg].Rows[i].HeaderCell.Value = RegInfo.ShowRegInfo[(int)Reg].RegName +
                                                                            Convert.ToString(RegInfo.ShowRegInfo[(int)Reg].startRegNum + i, 8);
                        else//十进制显示
                            this.DGArr[(int)Reg].Rows[i].HeaderCell.Value = RegInfo.ShowRegInfo[(int)Reg].RegName +
                                                                            (RegInfo.ShowRegInfo[(int)Reg].startRegNum +
                                                                             i).ToString();
                        // The internal address is stored as a string in the Tag; the Tag of row 0
                        // is parsed again further down as the base address for the range.
                        this.DGArr[(int)Reg].Rows[i].HeaderCell.Tag = (RegInfo.ShowRegInfo[(int)Reg].InternalRegStartNum + i).ToString();
                    }
                    this.NeedUpdateShow[(int)Reg] = false;
                }
                //设置数据为空
                bool mFlag = false;
                int mRegStartAddr = 0;
                // With no rows, the base address stays 0 and the clearing and filling steps place
                // nothing.
                if (this.DGArr[(int)Reg].RowCount > 0)
                    mRegStartAddr = int.Parse(this.DGArr[(int)Reg].Rows[0].HeaderCell.Tag.ToString());
                for (i = 0; i < this.DGArr[(int)Reg].RowCount; i++)
                {
                    // Values from an earlier call are cleared first, so a comment that has been
                    // removed does not linger in the grid.
                    if (this.DGArr[(int)Reg][0, i].Value != null)
                        this.DGArr[(int)Reg][0, i].Value = null;
                }
                RegCommentStruct item;
                // An entry fits when its type matches and StartAddr minus the base is between 0
                // and RowCount minus 1: with base 100 and 50 rows, StartAddr 120 goes to row 20.
                // After the first fit, the first entry that does not fit ends the scan, so entries
                // found later in the list stay unshown.
                for (i = 0; i < this.thisPLC.XCRegInfo.RegComment.Count; i++)
                {
                    item = this.thisPLC.XCRegInfo.RegComment[i];
                    if (item.InternalRegType == RegInfo.ShowRegInfo[(int)Reg].InternalRegType &&
                        item.StartAddr >= mRegStartAddr && (item.StartAddr - mRegStartAddr <
                                                            this.DGArr[(int)Reg].RowCount))
                    {
                        this.DGArr[(int)Reg][0, item.StartAddr - mRegStartAddr].Value = item.Comment;
                        mFlag = true;
                    }
                    else
                    {
                        if (mFlag)//已经处理过
                            break;
                    }
                }
            }
            // Brings this grid above the other grids in DGArr.
            this.DGArr[(int)Reg].BringToFront();
        }
    }
}
