/*
 * Keeps a back/forward history of DataGridView cells for the main toolbar. CellEnter events record
 * a visited cell whenever its row differs from the current history entry. Back and Forward move
 * the position and select the stored cell; they set navigating around that selection so the
 * resulting CellEnter is not recorded again. UpdateButtons then enables or disables the two
 * toolbar buttons on the main form from the new position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ELSAREL.LorsaTix.WinForms
{
    public class Navigation
    {
        private DataGridView dataGrid;
        /// <summary>
        /// Each point stores the column in X and the row in Y.
        /// </summary>
        private List<System.Drawing.Point> history;
        /// <summary>
        /// Index of the current entry. Back and Forward can leave it outside the list, so each user
        /// clamps it before use.
        /// </summary>
        private int position;
        private bool navigating;
        private PLCforms.PLC plc;
        public Navigation(PLCforms.PLC mPLC, DataGridView mDG)
        {
            history = new List<System.Drawing.Point>();
            position = 0;
            navigating = false;
            plc = mPLC;
            dataGrid = mDG;
            dataGrid.CellEnter += new DataGridViewCellEventHandler(DataGrid_CellEnter);
        }

        private void DataGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (navigating) return;
            if (position < 0) position = 0;
            // The history holds at most 100 entries. When full, it drops whichever end lies
            // farther from the current position: at position 30, 70 entries follow and 30 precede,
            // so the last entry is removed; at position 80, the first entry is removed.
            if (history.Count >= 100)
            {
                if (history.Count - position > position)
                    history.RemoveAt(history.Count - 1);
                else
                    history.RemoveAt(0);
            }
            else if (history.Count == 0)
            {
                // The first visit just seeds the history; no button update is needed yet.
                position = 0;
                history.Add(new System.Drawing.Point(e.ColumnIndex, e.RowIndex));
                return;
            }
            if (position < 0) position = 0;
            else if (position >= history.Count)
                position = history.Count - 1;
            // Only a change of row is recorded, and it is inserted right after the current entry
            // without discarding later entries. With rows [1,5,9] and the position on 5, entering
            // row 7 gives [1,5,7,9] with the position on 7.
            if (history[position].Y != e.RowIndex)
            {
                history.Insert(++position, new System.Drawing.Point(e.ColumnIndex, e.RowIndex));
                UpdateButtons();
            }
        }
        //返回的是有效否，如果无效表示此时已经在表头了。
        public bool Back()
        {
            // The position is decremented even when this returns false, so it can reach -1; the
            // next CellEnter resets it to 0.
            position--;
            if (position < 0 || history.Count == 0) return false;
            else
            {
                // If the position is past the end, the method scans back from the last entry to
                // the first entry that differs from the current cell. It returns false when every
                // entry matches.
                if (position >= history.Count)
                {
                    position = history.Count - 1;
                    for (; position >= 0; position--)
                        if (history[position].Y != dataGrid.CurrentCell.RowIndex || history[position].X != dataGrid.CurrentCell.ColumnIndex) {
                            break; }
                    if (position == -1) return false;//不需要退回了。
                }
                if (history[position].Y < dataGrid.RowCount)
                {
                    navigating = true;
                    // A hidden target cell in the ladder form's grid is first brought into view
                    // through GotoTag on its row; the cell is selected only if it is visible
                    // afterwards.
                    if (!dataGrid[history[position].X, history[position].Y].Visible)
                    {
                        if ((DataGridView)dataGrid == (DataGridView)plc.thisLadFrm.DG)
                        {
                            plc.thisLadFrm.GotoTag(history[position].Y);
                        }
                    }
                    if (dataGrid[history[position].X, history[position].Y].Visible)
                        dataGrid.CurrentCell = dataGrid[history[position].X, history[position].Y];
                    navigating = false;
                }
                UpdateButtons();
                // True means there is still an entry before this one to go back to.
                return position > 0;
            }
        }
        public bool Forward()
        {
            position++;
            if (position >= history.Count || history.Count == 0) return false;
            else
            {
                // If the position was below zero, the method scans forward from index 0 to the
                // first entry that differs from the current cell.
                if (position < 0)
                {
                    position = 0;
                    for (; position < history.Count; position++)
                        if (history[position].Y != dataGrid.CurrentCell.RowIndex || history[position].X != dataGrid.CurrentCell.ColumnIndex)
                        {
                            break;
                        }
                    if (position == history.Count) return false;//不需要前进了。
                }
                if (history[position].Y < dataGrid.RowCount)
                {
                    navigating = true;
                    if (!dataGrid[history[position].X, history[position].Y].Visible)
                    {
                        if ((DataGridView)dataGrid== (DataGridView)plc.thisLadFrm.DG)
                        {
                            plc.thisLadFrm.GotoTag(history[position].Y);
                        }
                    }
                    if (dataGrid[history[position].X, history[position].Y].Visible)
                        dataGrid.CurrentCell = dataGrid[history[position].X, history[position].Y];
                    navigating = false;
                }
                UpdateButtons();
                // True means there is still a later entry to go forward to.
                return position < history.Count - 1;
            }
        }

        private void UpdateButtons()
        {
            // At or before the first entry only Forward is enabled, at or past the last entry only
            // Back is enabled, and in between both are enabled.
            if (position <= 0)
            {
                MainForm.GetInstance().SetToolBtnBack_ForwardEanble(false, true);
            }
            else if (position >= history.Count - 1)
            {
                MainForm.GetInstance().SetToolBtnBack_ForwardEanble(true, false);
            }
            else if (history.Count == 0)
                MainForm.GetInstance().SetToolBtnBack_ForwardEanble(false, false);
            else 
                MainForm.GetInstance().SetToolBtnBack_ForwardEanble(true, true);
        }
    }
}
