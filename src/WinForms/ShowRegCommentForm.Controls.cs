/*
 * Runs the form-side setup and event handlers of the register comment window. On load it fills the
 * register-type combo with twelve ShowRegEnum entries, selects the first one, marks every register
 * grid stale, and builds the three read-only comment grids from the static RegComment list.
 * Changing the combo reloads the register view through ShowUsedReg. The radio buttons bring one of
 * the stacked comment grids to the front. A double-click in the find list moves the ladder
 * editor's current cell to the recorded usage, and the search and add-comment buttons hand off to
 * SearchReg and to the add-comment form.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    using System;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI;

    using ELSAREL.LorsaTix.Common;
    using static ELSAREL.LorsaTix.Common.MultiLanguage;
    using ELSAREL.LorsaTix.PLCforms;
    using App.Logging;

    public partial class ShowRegCommentForm : DockContent
    {
        /// <summary>
        /// 执行窗口定制文字.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeFormText()
        {
            // The title is the PLC name followed by the localized suffix, and TabText is kept
            // equal to it so the docking tab shows the same text.
            this.Text = plc.Info.Name + LangUsedRegForm.UsedReg;
            base.TabText = this.Text;
        }

        /// <summary>
        /// 窗口加载.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowRegCommentForm_Load(object sender, EventArgs e)
        {
            // InitRegTypeItems clears the combo first, so SelectedIndex is -1 afterwards. Setting
            // it to 0 selects All and raises cbRegType_SelectedIndexChanged, which runs
            // ShowUsedReg.
            InitRegTypeItems(); //初始化寄存器类型下拉框
            if (cbRegType.SelectedIndex == -1)
            {
                cbRegType.SelectedIndex = 0;
            }
            // Mode 2 falls into the same branch as mode 1, and index -1 marks every needUpdate
            // entry. The next ShowRegView therefore rebuilds its rows, even for the view just
            // shown by the selection change.
            SetNeedUpdateShow(-1, true, 2);
            InitCommentViews();

            ChangeFormText();
        }

        /// <summary>
        /// 显示表要初始化.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitCommentViews()
        {
            /* 寄存器工程引用显示的Comment 设置表格模型参数初始化 开始 */
            commentViews[0].ColumnCount = 1;
            // Each comment grid has one column for the comment text; the register name goes in the
            // row header cell.
            commentViews[0].Columns[0].HeaderCell.Value = LangRegCommentForm.Comment;
            commentViews[0].MultiSelect = true;

            commentViews[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            commentViews[0].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            commentViews[0].Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            commentViews[1].ColumnCount = 1;
            commentViews[1].Columns[0].HeaderCell.Value = LangRegCommentForm.Comment;
            commentViews[1].MultiSelect = true;
            commentViews[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            commentViews[1].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            commentViews[1].Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            commentViews[2].ColumnCount = 1;
            commentViews[2].Columns[0].HeaderCell.Value = LangRegCommentForm.Comment;
            commentViews[2].MultiSelect = true;
            commentViews[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            commentViews[2].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            commentViews[2].Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            // All three grids are first sized to the full count, so the SM and SD counters below
            // can never index past the end. The two filtered grids are trimmed afterwards.
            commentViews[0].RowCount = RegComment.Count;
            commentViews[1].RowCount = RegComment.Count;
            commentViews[2].RowCount = RegComment.Count;

            // SM and SD hold the next free row in grids 1 and 2, and they end up as those grids'
            // row counts.
            int SM = 0;
            int SD = 0;
            for(int i = 0; i < RegComment.Count; i++)
            {
                commentViews[0].Rows[i].HeaderCell.Value = RegComment[i].ShowRegName;
                // The header Tag holds a boxed copy of the RegCommentStruct.
                commentViews[0].Rows[i].HeaderCell.Tag = RegComment[i];
                commentViews[0][0, i].Value = RegComment[i].Comment;

                // Entries of any other type appear only in grid 0.
                if(RegComment[i].InternalRegType ==  InternalRegTypeEnum.SM)
                {
                    commentViews[1].Rows[SM].HeaderCell.Value = RegComment[i].ShowRegName;
                    commentViews[1].Rows[SM].HeaderCell.Tag = RegComment[i];
                    commentViews[1][0, SM].Value = RegComment[i].Comment;
                    SM++;
                }
                else if(RegComment[i].InternalRegType ==  InternalRegTypeEnum.SD )
                {
                    commentViews[2].Rows[SD].HeaderCell.Value = RegComment[i].ShowRegName;
                    commentViews[2].Rows[SD].HeaderCell.Tag = RegComment[i];
                    commentViews[2][0, SD].Value = RegComment[i].Comment;
                    SD++;
                }
            }
            // Trims the filtered grids to the rows actually filled. For example, 10 comments with
            // 3 SM and 2 SD leave grids 1 and 2 at 3 and 2 rows, down from 10.
            commentViews[1].RowCount = SM;
            commentViews[2].RowCount = SD;

            // All three grids sit stacked in the same panel and only the front one is visible.
            // Grid 0 matches rbAll, which the designer marks as checked.
            commentViews[0].BringToFront();
            /* 寄存器工程引用显示的Comment 设置表格模型参数初始化 结束 */
           
        }

        /// <summary>
        /// 切换注释显示表.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void rbCommentType_Click(object sender, EventArgs e)
        {
            // The radio Tags are "0", "1" and "2" on rbAll, rbSM and rbSD, so the parsed Tag is
            // directly the commentViews index.
            commentViewIndex = int.Parse(((RadioButton)sender).Tag.ToString());
            commentViews[commentViewIndex].BringToFront();
        }

        /// <summary>
        /// 显示设置的寄存器文本下拉.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitRegTypeItems()
        {
            // Each item pairs the enum name as display text with the enum value, which
            // cbRegType_SelectedIndexChanged reads back through GetComboValue. v3 is a struct, so
            // every Add boxes its own copy and reusing the variable is harmless.
            cbRegType.Items.Clear();
            ItemStruct v3;
            v3.Name = ShowRegEnum.All.ToString();
            v3.Value = ShowRegEnum.All;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.X.ToString();
            v3.Value = ShowRegEnum.X;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.Y.ToString();
            v3.Value = ShowRegEnum.Y;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.S.ToString();
            v3.Value = ShowRegEnum.S;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.M.ToString();
            v3.Value = ShowRegEnum.M;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.M8000.ToString();
            v3.Value = ShowRegEnum.M8000;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.T.ToString();
            v3.Value = ShowRegEnum.T;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.C.ToString();
            v3.Value = ShowRegEnum.C;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.D.ToString();
            v3.Value = ShowRegEnum.D;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.D8000.ToString();
            v3.Value = ShowRegEnum.D8000;
            cbRegType.Items.Add(v3);            

            v3.Name = ShowRegEnum.Z.ToString();
            v3.Value = ShowRegEnum.Z;
            cbRegType.Items.Add(v3);

            v3.Name = ShowRegEnum.V.ToString();
            v3.Value = ShowRegEnum.V;
            cbRegType.Items.Add(v3);
        }

        /// <summary>
        /// 切换显示的寄存器类型.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cbRegType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item value is cast to ShowRegEnum, and showReg then selects both the regViews
            // grid and the needUpdate flag.
            showReg = (ShowRegEnum)AppHelper.GetComboValue(cbRegType);
            ShowUsedReg(showReg);
        }

        /// <summary>
        /// 使用的寄存器窗口双差直接转跳到相应处.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lvFind_DoubleClick(object sender, EventArgs e)
        {
            // Sets the ladder form's IsFind flag before the current cell is moved.
            plc.thisLadFrm.IsFind = true;
            // ShowFindList adds one list item per FindRegMsgArr entry in the same order, so the
            // item index is also the array index.
            int i = lvFind.SelectedItems[0].Index;
            ErrMsgStruct x = FindRegMsgArr[i];
            // RowIndex and ColIndex were recorded by FindRegUsage as ladder grid coordinates.
            plc.XCLad.DG.CurrentCell = plc.XCLad.DG[x.ColIndex, x.RowIndex];
            plc.XCLad.DG.Focus();
        }

        /// <summary>
        /// 搜索寄存器,在正常设置窗口取消搜索寄存器.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Pressing Enter in cbRegSearch runs the same search.
            SearchReg();
        }

        /// <summary>
        /// 添加注释.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnAddComment_Click(object sender, EventArgs e)
        {
            // The add-comment form is shown, owned by this window, only when it is not already
            // visible.
            AddRegCommForm f = AddRegCommForm.GetInstance(plc);
            if (!f.Visible)
            {
                f.Show(this);
            }
        }
    }
}
