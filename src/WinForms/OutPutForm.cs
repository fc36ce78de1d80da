/*
 * A dockable output window with three tabs: a grid of compile errors, a text log of compile
 * messages and a list of find results. Callers get one shared form from GetInstance, and the
 * message data lives in static fields, so it is shared by every instance the class creates. Errors
 * are stored in errMsgArr, and RefreshList mirrors them row by row into lstMsg. While the list is
 * not empty, a 1.5-second timer rechecks each error against its source ladder or instruction list
 * and drops the ones that now report OK. Double-clicking a row moves the editor to the ladder
 * cell, instruction line or function-block line the entry points at.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
	public class OutPutForm : DockContent
	{
		System.ComponentModel.IContainer components;
		/// <summary>
		/// Counts how many times GetInstance has had to build a new form, including rebuilds after
		/// the previous form was disposed.
		/// </summary>
		public static  int InstanceCount=0;
		private static OutPutForm thisF;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Holds the log text shown on the second tab, and intL holds the running line number; both
        /// are static and survive a new form.
        /// </summary>
        private static StringBuilder strB = new StringBuilder();
        private static int intL = 0;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private ListView lstMsg;
        private ColumnHeader colRank;
        private ColumnHeader colIndex;
        private ColumnHeader colMsg;
        private ColumnHeader colPrjInfo;
        private ColumnHeader colRow;
        private ColumnHeader colCol;
        private TabPage tabPage2;
        private TextBox tBMsg;
        private Timer timer1;
        /// <summary>
        /// Row i of lstMsg shows entry i of this list, and RefreshList keeps the two counts equal.
        /// </summary>
        private static List<ErrMsgStruct> errMsgArr = new List<ErrMsgStruct>();
        /// <summary>
        /// Public and filled by other code; ShowFindList renders it into lstFind.
        /// </summary>
        public static List<ErrMsgStruct> FindMsgArr = new List<ErrMsgStruct>();
        private TabPage tabPage3;
        private ListView lstFind;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutPutForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lstMsg = new System.Windows.Forms.ListView();
            this.colRank = new System.Windows.Forms.ColumnHeader();
            this.colIndex = new System.Windows.Forms.ColumnHeader();
            this.colMsg = new System.Windows.Forms.ColumnHeader();
            this.colPrjInfo = new System.Windows.Forms.ColumnHeader();
            this.colRow = new System.Windows.Forms.ColumnHeader();
            this.colCol = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tBMsg = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lstFind = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "check.png");
            this.imageList1.Images.SetKeyName(1, "error.png");
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.TimerTick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lstMsg);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lstMsg
            // 
            this.lstMsg.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRank,
            this.colIndex,
            this.colMsg,
            this.colPrjInfo,
            this.colRow,
            this.colCol});
            resources.ApplyResources(this.lstMsg, "lstMsg");
            this.lstMsg.FullRowSelect = true;
            this.lstMsg.GridLines = true;
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.SmallImageList = this.imageList1;
            this.lstMsg.UseCompatibleStateImageBehavior = false;
            this.lstMsg.View = System.Windows.Forms.View.Details;
            this.lstMsg.DoubleClick += new System.EventHandler(this.ListMsgSelectedIndexChanged);
            // 
            // colRank
            // 
            resources.ApplyResources(this.colRank, "colRank");
            // 
            // colIndex
            // 
            resources.ApplyResources(this.colIndex, "colIndex");
            // 
            // colMsg
            // 
            resources.ApplyResources(this.colMsg, "colMsg");
            // 
            // colPrjInfo
            // 
            resources.ApplyResources(this.colPrjInfo, "colPrjInfo");
            // 
            // colRow
            // 
            resources.ApplyResources(this.colRow, "colRow");
            // 
            // colCol
            // 
            resources.ApplyResources(this.colCol, "colCol");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tBMsg);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tBMsg
            // 
            this.tBMsg.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tBMsg, "tBMsg");
            this.tBMsg.Name = "tBMsg";
            this.tBMsg.ReadOnly = true;
            this.tBMsg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt1KeyDown);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lstFind);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lstFind
            // 
            this.lstFind.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            resources.ApplyResources(this.lstFind, "lstFind");
            this.lstFind.FullRowSelect = true;
            this.lstFind.GridLines = true;
            this.lstFind.Name = "lstFind";
            this.lstFind.SmallImageList = this.imageList1;
            this.lstFind.UseCompatibleStateImageBehavior = false;
            this.lstFind.View = System.Windows.Forms.View.Details;
            this.lstFind.DoubleClick += new System.EventHandler(this.LstFinddDoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // OutPutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.ForeColor = System.Drawing.Color.Black;
            this.HideOnClose = true;
            this.Name = "OutPutForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutPutFormFormClosing);
            this.Load += new System.EventHandler(this.OutPutFormLoad);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		
		/// <summary>
		/// A new form is built only when none exists or the old one was disposed. HideOnClose is
		/// set, so closing the window only hides it and the same instance is kept.
		/// </summary>
		public static OutPutForm GetInstance()
		{
			if(thisF == null || thisF.IsDisposed)
			{
				thisF = new OutPutForm();
				InstanceCount++;
			}
			return thisF;
		}
		
		public void AddMsg(string msg)
		{
			if(this.InvokeRequired == false)
			{
				// When the log reaches 5000 characters it is wiped entirely, not trimmed, and intL
				// keeps counting. For example, if message 87 arrives after the limit is reached,
				// it appears alone with the number 87.
				if(strB.Length>=5000) strB.Remove(0,strB.Length);
				intL++;
				strB.AppendLine(intL.ToString() + "编译:" + msg);
				
				// The whole text is reassigned each time, and the caret is moved to the end so the
				// newest line scrolls into view before the log tab (index 1) is selected.
				tBMsg.Text=strB.ToString();
				tBMsg.SelectionStart=strB.Length;
				tBMsg.ScrollToCaret();
				tabControl1.SelectedTab = tabControl1.TabPages[1];
			}
			else
			{
				// On a worker thread, the call is re-run on the UI thread through Invoke, which
				// blocks until it completes.
				AppendMessageDelegate d= new AppendMessageDelegate(AddMsg);
				this.Invoke(d, new object[] { msg });
			}			
		}
		
		public void AddMsg(string msg,bool ShowForm)
		{
			if(this.InvokeRequired == false)
			{
				if(strB.Length>=5000) strB.Remove(0,strB.Length);
				intL++;
				strB.AppendLine(intL.ToString() + "编译:" + msg);
				
				tBMsg.Text=strB.ToString();
				tBMsg.SelectionStart=strB.Length;
				tBMsg.ScrollToCaret();
				tabControl1.SelectedTab = tabControl1.TabPages[1];
                if (ShowForm)
                {
                    if (!this.Visible) this.Show();
                }
			}
			else
			{
				AppendMessageWithShowDelegate d= new AppendMessageWithShowDelegate(AddMsg);
				this.Invoke(d, new object[] { msg , ShowForm});
			}			
		}
		
		private delegate void AppendMessageDelegate(string msg);
        private delegate void AppendMessageWithShowDelegate(string msg,bool b);
		
		/// <summary>
		/// Touches tBMsg directly with no Invoke, so it has to run on the UI thread.
		/// </summary>
		public void ClearMsg()
		{
			intL=0;
			strB.Remove(0,strB.Length);
			tBMsg.Text=strB.ToString();
		}
		
		
		private OutPutForm()
		{
			InitializeComponent();
		}
		
		void OutPutFormLoad(object sender, EventArgs e)
		{
		}
        /// <summary>
        /// An entry with the same row, column and source object replaces the stored one in place;
        /// any other entry is appended. The error tab is then selected and the window is shown.
        /// </summary>
        public void AddListMsg(ErrMsgStruct err)
        {
            int index = 0;
            index = isExistMsg(err);
            if (index > -1)
            {
                RefreshList(index);
            }
            else
            {
                errMsgArr.Add(err);
                RefreshList(errMsgArr.Count - 1);
            }            
            if (errMsgArr.Count > 0) timer1.Enabled = true;
            tabControl1.SelectedTab = tabControl1.TabPages[0];
            if (!this.Visible) this.Show();
        }

        /// <summary>
        /// Appends without checking for a duplicate and without enabling the timer.
        /// </summary>
        public void AddCListMsg(ErrMsgStruct err)
        {
            errMsgArr.Add(err);
            RefreshList(errMsgArr.Count - 1);
            tabControl1.SelectedTab = tabControl1.TabPages[0];
            if (!this.Visible) this.Show();
        }

        /// <summary>
        /// Rebuilds lstFind from scratch, numbering rows from 1. Row and column sub-items are added
        /// only when they are above -1, so an entry with RowIndex -1 and ColIndex 3 shows 3 under
        /// the row column.
        /// </summary>
        public void ShowFindList(bool IsShow)
        {
            int i = 0;
            lstFind.Items.Clear();
            for (i = 0; i < FindMsgArr.Count; i++)
            {
                ErrMsgStruct thismsg = FindMsgArr[i];
                lstFind.Items.Add((i + 1).ToString(), 0);
                lstFind.Items[i].SubItems.Add(thismsg.Info);
                lstFind.Items[i].SubItems.Add(thismsg.PrjInfo);
                if(thismsg.RowIndex>-1) lstFind.Items[i].SubItems.Add(thismsg.RowIndex.ToString());
                if (thismsg.ColIndex > -1) lstFind.Items[i].SubItems.Add(thismsg.ColIndex.ToString());
            }
            tabControl1.SelectedTab = tabControl1.TabPages[2];
            if (IsShow)
            {
                if (!this.Visible) this.Show();
            }
        }

        /// <summary>
        /// A negative index means a full rebuild: the list is cleared, refilled and every row is
        /// rewritten. Otherwise rows are added or removed until the counts match, and only that row
        /// is rewritten. For example, with 3 entries and 2 rows, AddList(2) adds the third row and
        /// then RefreshList1 rewrites the requested index.
        /// </summary>
        private void RefreshList(int index)
        {
            if (index < 0) lstMsg.Items.Clear();
            while (lstMsg.Items.Count != errMsgArr.Count)
            {
                if (lstMsg.Items.Count < errMsgArr.Count) AddList(lstMsg.Items.Count);
                else lstMsg.Items.RemoveAt(lstMsg.Items.Count - 1);
            }
            if (index < 0)
            {
                for (int i = 0; i < errMsgArr.Count; i++)
                {
                    RefreshList1(i);
                }
            }
            else
            {
                RefreshList1(index);
            }
        }
        /// <summary>
        /// Overwrites the text of sub-items 1 to 5 only; the icon and the item text are left as
        /// AddList set them, and a row or column of -1 leaves the old text in place.
        /// </summary>
        private void RefreshList1(int index)
        {
            ErrMsgStruct err = errMsgArr[index];
            lstMsg.Items[index].SubItems[1].Text = (index + 1).ToString();
            lstMsg.Items[index].SubItems[2].Text = err.Info;
            lstMsg.Items[index].SubItems[3].Text = err.PrjInfo;
            if (err.RowIndex > -1) lstMsg.Items[index].SubItems[4].Text = err.RowIndex.ToString();
            if (err.ColIndex > -1) lstMsg.Items[index].SubItems[5].Text = err.ColIndex.ToString();
        }
        /// <summary>
        /// Column 0 holds PrjInfo as the item text and shows icon 1 when ErrRank is above OK, else
        /// icon 0; column 1 holds the 1-based serial number.
        /// </summary>
        private void AddList(int i)
        {
            int icon = 0;
            ErrMsgStruct err = errMsgArr[i];
            if (err.ErrRank > ErrRankEnum.OK) icon = 1;
            lstMsg.Items.Add(err.PrjInfo, icon);            
            lstMsg.Items[i].SubItems.Add((i + 1).ToString());
            lstMsg.Items[i].SubItems.Add(err.Info);
            lstMsg.Items[i].SubItems.Add(err.PrjInfo);
            if (err.RowIndex > -1) lstMsg.Items[i].SubItems.Add(err.RowIndex.ToString());
            if (err.ColIndex > -1) lstMsg.Items[i].SubItems.Add(err.ColIndex.ToString());
        }
        /// <summary>
        /// Matches on RowIndex, ColIndex and object.Equals of errCls. On a match it also overwrites
        /// the stored entry as a side effect and returns its index; otherwise it returns -1.
        /// </summary>
        private int isExistMsg(ErrMsgStruct msg)
        {
            for (int i = 0; i < errMsgArr.Count; i++)
            {
                if (errMsgArr[i].RowIndex == msg.RowIndex && errMsgArr[i].ColIndex == msg.ColIndex && object.Equals(errMsgArr[i].errCls, msg.errCls))
                {
                    errMsgArr[i] = msg;
                    return i;
                }
            }
            return -1;
        }

        public void ClearListMsg()
        {
            errMsgArr.Clear();
            lstMsg.Items.Clear();
        }

        /// <summary>
        /// Gives the message column (index 2) the width left over after every column but the last,
        /// minus 60. For example, with the list 800 wide and those columns summing to 500, the
        /// message column grows by 240.
        /// </summary>
        void ListMsgResize(object sender, EventArgs e)
        {
            int c = 0;
            for (int i = 0; i < lstMsg.Columns.Count - 1; i++) c += lstMsg.Columns[i].Width;
            c = lstMsg.Width - c;
            if (lstMsg.Columns.Count > 0) lstMsg.Columns[2].Width += c - 60;
        }
        /// <summary>
        /// Stops the timer once the list is empty; AddListMsg starts it again.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            if (errMsgArr.Count > 0)
            {
                CheckErrState();
            }
            if (errMsgArr.Count == 0) timer1.Enabled = false;
        }
        /// <summary>
        /// Checks only CommonErr entries. For Lad_InstList 0, errCls is a Ladder and the node at
        /// [row, col] is tested. For 1, errCls is an InstList, and the entry is dropped when its
        /// line now reports OK or the row no longer exists. After each RemoveAt, i-- keeps the
        /// entry that shifted into slot i from being skipped. If anything was removed, the list is
        /// rebuilt in full.
        /// </summary>
        private void CheckErrState()
        {
            ErrMsgStruct errmsg;
            bool flag = false;
            for (int i = 0; i < errMsgArr.Count; i++)
            {
                errmsg = errMsgArr[i];
                if (errmsg.ErrRank == ErrRankEnum.CommonErr)
                {
                    if (errmsg.Lad_InstList == 0)
                    {
                        if (((Ladder)errmsg.errCls).LadNodes[errmsg.RowIndex, errmsg.ColIndex].NodeInfo == ErrCodeEnum.OK)
                        {
                            errMsgArr.RemoveAt(i);
                            flag = true;
                            i--;
                        }
                    }
                    else if(errmsg.Lad_InstList == 1)
                    {
                        if (errmsg.RowIndex < ((InstList)errmsg.errCls).ArrInst.Count)
                        {
                            if (((InstList)errmsg.errCls).ArrInst[errmsg.RowIndex].Err == ErrCodeEnum.OK)
                            {
                                errMsgArr.RemoveAt(i);
                                flag = true;
                                i--;
                            }
                        }
                        else
                        {
                            errMsgArr.RemoveAt(i);
                            flag = true;
                            i--;
                        }
                    }
                }
            }
            if (flag) RefreshList(-1);
        }


        /// <summary>
        /// Lad_InstList picks the target: 0 is a ladder grid cell, 1 is an instruction-list text
        /// line, and 2 is a function block.
        /// </summary>
        private void ListMsgSelectedIndexChanged(object sender, EventArgs e)
        {
            int index = lstMsg.SelectedItems[0].Index;
            ErrMsgStruct err = errMsgArr[index];
            if (err.Lad_InstList == 0)
            {
                if (err.RowIndex > -1 && err.RowIndex < ((Ladder)err.errCls).DG.RowCount)
                {
                    // A hidden row is revealed through GotoTag first, and visibility is checked
                    // again because DataGridView refuses to make a cell in an invisible row
                    // current.
                    if (!((Ladder)err.errCls).DG.Rows[err.RowIndex].Visible) ((Ladder)err.errCls).thisPLC.thisLadFrm.LadExp.GotoTag(err.RowIndex);
                    if (((Ladder)err.errCls).DG.Rows[err.RowIndex].Visible) ((Ladder)err.errCls).DG.CurrentCell = ((Ladder)err.errCls).DG[err.ColIndex, err.RowIndex];
                }
                ((Ladder)err.errCls).DG.Focus();
            }
            else if (err.Lad_InstList == 1)
            {
                AppHelper.ScrollToLine(((InstList)err.errCls).txtInstList, err.RowIndex);
            }
            else if (err.Lad_InstList == 2)//功能快 文本编辑器
            {
                // RowIndex is treated as 1-based here, so values of 0 or less are ignored.
                if (err.RowIndex > 0) ((FuncBlockForm)err.errCls).ScrollLines(err.RowIndex - 1);
            }
        }

        /// <summary>
        /// Pressing Delete in the log clears it and resets numbering.
        /// </summary>
        void Txt1KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ClearMsg();
            }
        }
        void OutPutFormFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Sets IsFind on the active PLC's ladder form before navigating. Entries with a null
        /// source are ignored, and any Lad_InstList other than 0 is treated as an instruction list.
        /// </summary>
        void LstFinddDoubleClick(object sender, EventArgs e)
        {
            PLCProject.ActivePLC.thisLadFrm.IsFind = true;
            int index = lstFind.SelectedItems[0].Index;
            ErrMsgStruct err = FindMsgArr[index];
            if (err.errCls == null) return;
            if (err.Lad_InstList == 0)
            {
                if (err.RowIndex > -1 && err.RowIndex < ((Ladder)err.errCls).DG.RowCount)
                {
                    if (!((Ladder)err.errCls).DG.Rows[err.RowIndex].Visible) ((Ladder)err.errCls).thisPLC.thisLadFrm.LadExp.GotoTag(err.RowIndex);
                    if (((Ladder)err.errCls).DG.Rows[err.RowIndex].Visible) ((Ladder)err.errCls).DG.CurrentCell = ((Ladder)err.errCls).DG[err.ColIndex, err.RowIndex];
                }
                ((Ladder)err.errCls).DG.Focus();
            }
            else
            {
                AppHelper.ScrollToLine(((InstList)err.errCls).txtInstList, err.RowIndex);
            }
        }
    }
    /// <summary>
    /// Describes a contiguous range of user registers together with their initial values.
    /// </summary>
    [Serializable]
    public struct InitRegValStruct
    {
        /// <summary>
        /// eg:x0
        /// </summary>
        public string BeginReg;
        /// <summary>
        /// eg:x0
        /// </summary>
        public string EndReg;
        /// <summary>
        /// eg:0
        /// </summary>
        public int BeginNum;
        /// <summary>
        /// eg:1
        /// </summary>
        public int Num;
        /// <summary>
        /// 寄存器含义注释
        /// </summary>
        public string Comment;
        public InternalRegTypeEnum InternalRegType;
        /// <summary>
        /// Absolute start address: the register type's table start plus BeginNum.
        /// </summary>
        public int StartAddr;
        /// <summary>
        /// Resized by InitRegVal to hold Num values.
        /// </summary>
        public short[] ValArr;

        /// <summary>
        /// EndReg ends at Begin + Len - 1; for example, Begin 10 and Len 5 give the enum name
        /// followed by 10 and 14. The RegInfo.UserRegInfo lookup uses the enum value minus 1, so
        /// value 1 maps to entry 0. Array.Resize keeps existing values, zero-fills new slots and
        /// creates the array when ValArr is null. Because this is a struct, calling the method on a
        /// copy leaves the original unchanged.
        /// </summary>
        public void InitRegVal(int Begin, int Len, UserRegTypeEnum UserRegT)
        {
            int n = Begin + Len - 1;
            BeginNum = Begin;
            BeginReg = UserRegT.ToString() + Begin.ToString();
            EndReg = UserRegT.ToString() + n.ToString();
            Num = Len;
            InternalRegType = RegInfo.UserRegInfo[(byte)UserRegT - 1].InternalRegNo;
            StartAddr = RegInfo.UserRegInfo[(byte)UserRegT - 1].StartAddr + Begin;
            Comment = "";
            Array.Resize(ref ValArr, Num);
        }
	}	
}
