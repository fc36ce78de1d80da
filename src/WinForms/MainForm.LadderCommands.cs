/*
 * Handles the main window's status bar, PLC status polling and the ladder editor's toolbar
 * commands. Most commands return at once when PLCProject.ActivePLC is null; otherwise they forward
 * to the active PLC's ladder form (thisLadFrm) or its ladder data (XCLad). PollPlcStatus calls
 * RefreshPlcStatus, which queries the PLC, writes the result through ShowSBarPLCStatus, and pauses
 * or resumes monitoring through SetPauseMonitor. A shared pollCounter limits how long polling goes
 * on while monitoring is off, and SetGetPLCStatusTimerEnable starts or stops commThread. The
 * status-bar and pause setters move themselves onto the UI thread with Invoke, so they can be
 * called from other threads.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.PLCforms;
using LadderInstructions;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    // ReSharper disable once InconsistentNaming
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shows progress as a percentage. A call with 0 shows the bar and the wait cursor, and a
        /// call with 100 hides them again, so a caller must send both ends for the cursor to return
        /// to normal. While IsInitOK is false, the same value also goes to the startup form's
        /// progress display.
        /// </summary>
        public void ShowProcessBar(int Percent)
        {
            Debug.Print(Percent.ToString());
            if (Percent == 0)
            {
                // UseWaitCursor is application-wide, so every open form shows the wait cursor
                // until a call with 100 arrives.
                Application.UseWaitCursor = true;
                progressBar.Visible = true;
            }
            progressBar.Value = Percent;
            if (!IsInitOK)
                StartupForm.GetInstance().SetProgressVal(Percent);
            if (Percent == 100)
            {
                progressBar.Visible = false;
                Application.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Sets the PLC status label's text and colour, re-entering itself on the UI thread through
        /// Invoke when called from another thread. The label is only touched when the text changes,
        /// so a call with the same text but a different colour keeps the old colour. Any exception
        /// is caught, and only a debug message is printed.
        /// </summary>
        public void ShowSBarPLCStatus(string str, Color c)
        {
            try
            {
                if (!InvokeRequired)
                {
                    if (plcStatusLabel.Text != str)
                    {
                        plcStatusLabel.ForeColor = c;
                        plcStatusLabel.Text = str;
                    }
                }
                else
                {
                    // The delegate calls this method again on the UI thread, where InvokeRequired
                    // is false and the label can be set.
                    Invoke(new StatusTextDelegate(ShowSBarPLCStatus), str, c);
                }
            }
            catch (Exception)
            {
                Debug.Print(ActivationGuard.GetProtectedString(90454));
            }
        }
        /// <summary>
        /// Pauses or resumes PLC monitoring on the UI thread. Pausing only takes effect while the
        /// PLC is monitoring in Lad_Reg_Free mode, whereas resuming always clears IsPauseMonitor.
        /// As in ShowSBarPLCStatus, exceptions are swallowed after a debug print.
        /// </summary>
        private void SetPauseMonitor(bool t)
        {
            try
            {
                if (!InvokeRequired)
                {
                    if (t)
                    {
                        if (PLCProject.ActivePLC.IsMonitor(PLC.MoniEnum.Lad_Reg_Free) )
                        {
                            PLCProject.ActivePLC.IsPauseMonitor = true;
                        }
                    }
                    else
                        PLCProject.ActivePLC.IsPauseMonitor = false;
                }
                else
                {
                    // Invoke blocks until the UI thread has run the call, so the caller sees the
                    // new IsPauseMonitor value afterwards.
                    Invoke(new PauseMonitorDelegate(SetPauseMonitor), t);
                }
            }
            catch (Exception)
            {
                Debug.Print(ActivationGuard.GetProtectedString(90518));
            }
        }

        /// <summary>
        /// One tick of status polling. It runs while an active PLC exists, no download or upload is
        /// in progress, and either monitoring is on or fewer than 600 polls have been made without
        /// it. If there is no active PLC, or the count has run out without monitoring, the timer is
        /// disabled. During a download or upload neither branch runs, so polling idles without
        /// being stopped.
        /// </summary>
        private void PollPlcStatus()
        {
            if (PLCProject.ActivePLC != null
                && (PLCProject.IsMonitor(PLC.MoniEnum.Lad_Reg_Free) || pollCounter < 600)
                && !ProgressForm.IsDonwload_Upload)
            {
                // The counter only grows while monitoring is off and goes back to 0 as soon as
                // monitoring is seen, so the limit counts consecutive polls without monitoring.
                // After 600 such polls, the next tick fails the condition and stops the timer.
                if (!PLCProject.IsMonitor(PLC.MoniEnum.Lad_Reg_Free))
                    pollCounter++;
                else
                    pollCounter = 0;
                RefreshPlcStatus();
                // For a GBox_Slave device the counter is raised to 599, so without monitoring
                // exactly one more poll runs: the next tick passes with 599 and increments to 600,
                // and the tick after that stops polling.
                if (PLCProject.ActivePLC != null && PLCProject.ActivePLC.CommMode.Device != null
                    && PLCProject.ActivePLC.CommMode.Device.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave
                    && pollCounter < 599) pollCounter = 599;
                // Outside Com mode the counter is set straight to 600, so the next tick stops
                // polling unless monitoring has come on by then.
                if (Modbus.CommMode != CommModeEnum.Com) pollCounter = 600;
            }
            else if (!ProgressForm.IsDonwload_Upload)
            {
                SetGetPLCStatusTimerEnable(false);
            }
        }
        // ReSharper disable once InconsistentNaming
        public void SetGetPLCStatusTimerEnable(bool t)
        {
            // commThread starts only when the argument is true and the mode is Com. Any other
            // combination clears the PLC status and P2P info labels, resets pollCounter and stops
            // commThread.
            if (t && Modbus.CommMode == CommModeEnum.Com)
            {
                commThread.Start();
            }else
            {
                ShowSBarPLCStatus("", Color.Red);
                ShowSBarP2PInfo("", Color.Black);
                pollCounter = 0;
                commThread.Stop();
                ShowSBarPLCStatus("", Color.Red);
                ShowSBarP2PInfo("", Color.Black);
                pollCounter = 0;
            }
        }

        /// <summary>
        /// Queries the active PLC once and shows the result in the status bar, returning true only
        /// when the PLC answered and its run state was shown. It first calls
        /// SetGetPLCStatusTimerEnable(true), which outside Com mode clears the labels and stops
        /// commThread before they are filled in again below.
        /// </summary>
        private bool RefreshPlcStatus()
        {
            SetGetPLCStatusTimerEnable(true);
            if (PLCProject.ActivePLC != null)
            {
                // P2P info is shown only when the communication mode has a device attached.
                if (PLCProject.ActivePLC.CommMode.Device != null)
                    ShowSBarP2PInfo(
                        PLCProject.ActivePLC.CommMode.Device.SoftDev.P2PInfo, Color.Black);

                short v;
                bool isRunning;
                // Any result other than ErrCodeEnum.OK counts as offline: the status reads
                // Lang.Offline in red, and monitoring is paused unless it already is.
                if (PLCProject.ActivePLC.CheckIsOnLine(out isRunning) != ErrCodeEnum.OK)
                {
                    ShowSBarPLCStatus(Lang.Offline, Color.Red);
                    if (PLCProject.ActivePLC != null && !PLCProject.ActivePLC.IsPauseMonitor)
                        SetPauseMonitor(true);
                    return false;
                }
                if (isRunning)
                {
                    PLCProject.ActivePLC.Comms.ReadPLCReg( 16411 , out v);
                    // The raw register value is divided by 10 in floating point and printed with a
                    // format string taken from ActivationGuard; a raw value of 253, for example,
                    // becomes 25.3.
                    float scanusec = (float)v / 10;
                    ShowSBarPLCStatus(Lang.Run + ActivationGuard.GetProtectedString(57842) + Lang.ScanCyc
                        + ActivationGuard.GetProtectedString(712)
                        + scanusec.ToString(ActivationGuard.GetProtectedString(53582))
                        + ActivationGuard.GetProtectedString(10138), Color.Green);
                }
                else
                    ShowSBarPLCStatus(Lang.Stop, Color.Blue);
                // Monitoring that was paused while offline is resumed once the PLC answers again,
                // but not while the PLC is in a download or upload.
                if (PLCProject.ActivePLC != null && PLCProject.ActivePLC.IsPauseMonitor && !PLCProject.ActivePLC.IsDonwload_Upload)
                    SetPauseMonitor(false);
                return true;
            }
            else
            {
                // With no active PLC the label is cleared and false is returned.
                ShowSBarPLCStatus("", Color.Green);
                return false;
            }
        }

        #region ToggleInsertMode

        /// <summary>
        /// Flips the insert-mode label between Lang.OVR and Lang.Ins; any other text, such as an
        /// empty label, becomes Lang.OVR. The label text is the only record of the mode.
        /// </summary>
        private void ToggleInsertMode(object sender, EventArgs e)
        {
            if (insertModeLabel.Text == Lang.OVR)
                insertModeLabel.Text = Lang.Ins;
            else
                insertModeLabel.Text = Lang.OVR;
        }

        /// <summary>
        /// Reads the mode from the form returned by GetInstance, so it reports that instance's
        /// label.
        /// </summary>
        public static bool IsInsertMode()
        {
            return GetInstance().insertModeLabel.Text == Lang.Ins;
        }
        #endregion

        private void OnNoOpClick(object a, EventArgs b)
        {
        }

        private void OnPlaceholderClick(object a, EventArgs b)
        {
        }

        #region InsertOneNode_Click

        private void InsertNodeClick(object a,EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.InsertOneNode();
        }

        #endregion

        #region InsertOneInst_Click

        private void InsertRowClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.InsertOneRow);
        }

        #endregion

        #region DelOneInst_Click

        private void DeleteRowClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.DelOneRow);
        }

        #endregion
        #region AddInst_Click

        /// <summary>
        /// Applies an instruction name to every selected grid cell. A cell that already holds a
        /// ladder node is rewritten as the new instruction, a separator string and the node's
        /// existing operand, so the operand survives a change of instruction. An empty cell opens
        /// the instruction-list editor, prefilled with the instruction, only when it is the sole
        /// selected cell; empty cells in a larger selection are left alone. The method does not
        /// check ActivePLC itself, so every caller does that first.
        /// </summary>
        private void InsertInstruction(string inst)
        {
            // The selection is copied into an array so the loop works on a fixed snapshot of the
            // selected cells.
            DataGridViewCell[] cells = new DataGridViewCell[PLCProject.ActivePLC.thisLadFrm.DG.SelectedCells.Count];
            PLCProject.ActivePLC.thisLadFrm.DG.SelectedCells.CopyTo(cells, 0);
            for (int i = 0; i < cells.Length;i++ )
            {
                // Grid row and column indexes address LadNodes directly, so the grid and the node
                // array share one layout.
                if (PLCProject.ActivePLC.XCLad.LadNodes[cells[i].RowIndex, cells[i].ColumnIndex].IsExistLadNode())
                {
                    PLCProject.ActivePLC.XCLad.LadNodes[cells[i].RowIndex, cells[i].ColumnIndex].
                        EditLadNode(
                            inst + ActivationGuard.GetProtectedString(706) + PLCProject.ActivePLC.XCLad.LadNodes[cells[i].RowIndex, cells[i].ColumnIndex].
                                GetStrOperand());
                }
                else if (cells.Length == 1)
                    PLCProject.ActivePLC.thisLadFrm.ShowListInst(inst + ActivationGuard.GetProtectedString(706));
            }
            // Repaints the grid so the rewritten nodes appear.
            PLCProject.ActivePLC.thisLadFrm.DG.Refresh();
        }

        public void AddInst(object sender, EventArgs e, string inst)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(inst);
        }

        #endregion

        #region AddInstButtons

        /// <summary>
        /// These seven handlers differ only in the ActivationGuard string number passed to
        /// InsertInstruction as the instruction name.
        /// </summary>
        private void AddFirstInstClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(ActivationGuard.GetProtectedString(13506));
        }

        private void AddSecondInstClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(ActivationGuard.GetProtectedString(13524));
        }

        private void AddThirdInstClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(ActivationGuard.GetProtectedString(13514));
        }

        private void AddFourthInstClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(ActivationGuard.GetProtectedString(13534));
        }

        private void AddFifthInstClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(ActivationGuard.GetProtectedString(5372));
        }

        private void AddSixthInstClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(ActivationGuard.GetProtectedString(13554));
        }

        private void AddSeventhInstClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            InsertInstruction(ActivationGuard.GetProtectedString(13544));
        }

        public void AddBOX(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            // Shows the project tree through the same handler as its own command, then calls
            // Tab4Shows on PrjTreeForm.
            OnShowProjectTreeClick(sender, e);
            PrjTreeForm.GetInstance(false).Tab4Shows();
        }

        #endregion
        #region AddLine

        /// <summary>
        /// Toggles line-drawing mode on the ladder form. Line drawing and line deletion exclude
        /// each other, so checking this button unchecks deleteButton, and unchecking it returns the
        /// form to EditLadEnum.None.
        /// </summary>
        public void AddLine(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            addLineButton.Checked = !addLineButton.Checked;
            if (addLineButton.Checked)
            {
                PLCProject.ActivePLC.thisLadFrm.EditLad = EditLadEnum.EditLine;
                deleteButton.Checked = false;
            }
            else
            {
                PLCProject.ActivePLC.thisLadFrm.EditLad = EditLadEnum.None;
            }
        }
        #endregion
        #region DelNode

        /// <summary>
        /// Mirror of AddLine for EditLadEnum.DeleteLine; checking it unchecks addLineButton, and
        /// unchecking it returns the form to EditLadEnum.None.
        /// </summary>
        public void DelNode(object sender, EventArgs e)
        {
            if (PLCProject.ActivePLC == null) return;
            deleteButton.Checked = !deleteButton.Checked;
            if (deleteButton.Checked)
            {
                PLCProject.ActivePLC.thisLadFrm.EditLad = EditLadEnum.DeleteLine;
                addLineButton.Checked = false;
            }
            else
            {
                PLCProject.ActivePLC.thisLadFrm.EditLad = EditLadEnum.None;
            }
        }
        #endregion


        #region Eidt Up,Down,Left,Right Line

        /// <summary>
        /// The four connect handlers differ only in the two flags passed to EditMultiConnectLines:
        /// true/true, true/false, false/true and false/false.
        /// </summary>
        private void ConnectBothSidesClick(object a,EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditMultiConnectLines(true, true);
        }

        private void ConnectLeftClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditMultiConnectLines(true, false);
        }

        private void ConnectRightClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditMultiConnectLines(false, true);
        }

        private void DisconnectLinesClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.EditMultiConnectLines(false, false);
        }

        #endregion

        #region ValidateOperandClick

        /// <summary>
        /// Opens the instruction dialog for the output cell of the current row. The row comes from
        /// the grid's current cell, and the column is always the last one, ColCount - 1. If that
        /// cell's operator matches the expected one, the dialog is first tried with the cell's
        /// existing instruction text. When that call returns false, or the operator differs, the
        /// dialog opens with a fixed default string instead.
        /// </summary>
        private void ValidateOperandClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;

            int curIcol = PLCProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int curJcol = PLCProject.ActivePLC.XCLad.ColCount - 1;
            string pra = PLCProject.ActivePLC.XCLad[curIcol, curJcol].GetStrInstList();
            if (PLCProject.ActivePLC.XCLad[curIcol, curJcol].Operator == ActivationGuard.GetProtectedString(1198))
            {
                if (!LadderInstructionHelper.ShowInstructionDialog(pra, PLCProject.ActivePLC.XCLad, curIcol, curJcol))
                    LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90546), PLCProject.ActivePLC.XCLad, curIcol, curJcol);
            }
            else
                LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90546), PLCProject.ActivePLC.XCLad, curIcol, curJcol);
        }

        #endregion

        #region ValidateInstructionClick

        /// <summary>
        /// Works like ValidateOperandClick, except the operator must be one of the 20 strings in
        /// the list below rather than a single one.
        /// </summary>
        private void ValidateInstructionClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;

            int curIcol = PLCProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int curJcol = PLCProject.ActivePLC.XCLad.ColCount - 1;
            string pra = PLCProject.ActivePLC.XCLad[curIcol, curJcol].GetStrInstList();
            string[] operators =
            {
                ActivationGuard.GetProtectedString(5298),
                ActivationGuard.GetProtectedString(5310),
                ActivationGuard.GetProtectedString(5324),
                ActivationGuard.GetProtectedString(5336),
                ActivationGuard.GetProtectedString(554),
                ActivationGuard.GetProtectedString(566),
                ActivationGuard.GetProtectedString(5350),
                ActivationGuard.GetProtectedString(5360),
                ActivationGuard.GetProtectedString(590),
                ActivationGuard.GetProtectedString(604),
                ActivationGuard.GetProtectedString(620),
                ActivationGuard.GetProtectedString(634),
                ActivationGuard.GetProtectedString(5398),
                ActivationGuard.GetProtectedString(5408),
                ActivationGuard.GetProtectedString(5420),
                ActivationGuard.GetProtectedString(5432),
                ActivationGuard.GetProtectedString(5446),
                ActivationGuard.GetProtectedString(5458),
                ActivationGuard.GetProtectedString(5472),
                ActivationGuard.GetProtectedString(5484)
            };
            string op = PLCProject.ActivePLC.XCLad[curIcol, curJcol].Operator;
            // A null operator is checked first and treated as no match, so it falls through to the
            // default dialog.
            if (op != null && Array.IndexOf(operators, op) >= 0)
            {
                if (!LadderInstructionHelper.ShowInstructionDialog(pra, PLCProject.ActivePLC.XCLad, curIcol, curJcol))
                    LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90564), PLCProject.ActivePLC.XCLad, curIcol, curJcol);
            }
            else
                LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90564), PLCProject.ActivePLC.XCLad, curIcol, curJcol);
        }

        #endregion

        #region ValidateSecondClick

        /// <summary>
        /// Same pattern as ValidateOperandClick, with its own expected operator and default string.
        /// </summary>
        private void ValidateSecondClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;

            int curIcol = PLCProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int curJcol = PLCProject.ActivePLC.XCLad.ColCount - 1;
            string pra = PLCProject.ActivePLC.XCLad[curIcol, curJcol].GetStrInstList();
            if (PLCProject.ActivePLC.XCLad[curIcol, curJcol].Operator == ActivationGuard.GetProtectedString(5382))
            {
                if (!LadderInstructionHelper.ShowInstructionDialog(pra, PLCProject.ActivePLC.XCLad, curIcol, curJcol))
                    LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90584), PLCProject.ActivePLC.XCLad, curIcol, curJcol);
            }
            else
                LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90584), PLCProject.ActivePLC.XCLad, curIcol, curJcol);
        }

        #endregion

        #region ValidateThirdClick

        /// <summary>
        /// Same pattern again; its expected operator uses string number 5372, the same one
        /// AddFifthInstClick inserts, so it matches cells created by that button.
        /// </summary>
        private void ValidateThirdClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;

            int curIcol = PLCProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int curJcol = PLCProject.ActivePLC.XCLad.ColCount - 1;
            string pra = PLCProject.ActivePLC.XCLad[curIcol, curJcol].GetStrInstList();
            if (PLCProject.ActivePLC.XCLad[curIcol, curJcol].Operator == ActivationGuard.GetProtectedString(5372))
            {
                if (
                    !LadderInstructionHelper.ShowInstructionDialog(pra, PLCProject.ActivePLC.XCLad, curIcol,
                                                                   curJcol))
                    LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90608),
                                                                  PLCProject.ActivePLC.XCLad, curIcol, curJcol);
            }
            else
                LadderInstructionHelper.ShowInstructionDialog(ActivationGuard.GetProtectedString(90608),
                                                              PLCProject.ActivePLC.XCLad, curIcol, curJcol);
        }

        #endregion

        #region Zoom

        private void OnIdleClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
        }

        /// <summary>
        /// Each zoom step passes a fixed factor to ZoomIn_Out: 1.1 here and 0.9 for zooming out.
        /// </summary>
        private void ZoomInClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.ZoomIn_Out(1.1);
        }

        private void ZoomOutClick(object a, EventArgs b)
        {
            if (PLCProject.ActivePLC == null) return;
            PLCProject.ActivePLC.thisLadFrm.ZoomIn_Out(0.9);
        }

        #endregion

        #region Lad_Inst

        private void OnToLadClick(object a, EventArgs b)
        {
            ToLad();
        }
        /// <summary>
        /// 切换到Lad状态,
        /// </summary>
        public void ToLad()
        {
            if (PLCProject.ActivePLC == null) return;
            // CurDGVisible true means the ladder grid is already shown, so there is nothing to
            // convert. The buttons change only when InstListToLad reports success, so a failed
            // conversion leaves the current view mode shown.
            if (PLCProject.ActivePLC.thisLadFrm.CurDGVisible) return;
            if (PLCProject.ActivePLC.thisLadFrm.InstListToLad(false))
            {
                SetViewMode(true);
            }
        }

        private void OnToInstClick(object a, EventArgs b)
        {
            ToInst();
        }
        /// <summary>
        /// 切换到指令
        /// </summary>
        public void ToInst()
        {
            if (PLCProject.ActivePLC == null) return;
            // Mirror of ToLad: returns when the grid is already hidden, and switches the buttons
            // only if LadToInstList succeeds.
            if (!PLCProject.ActivePLC.thisLadFrm.CurDGVisible) return;
            if (PLCProject.ActivePLC.thisLadFrm.LadToInstList())
            {
                SetViewMode(false);
            }
        }

        /// <summary>
        /// Keeps the toolbar in step with the view: the edit and search panels are enabled only in
        /// ladder view, and exactly one of the two mode buttons is checked.
        /// </summary>
        private void SetViewMode(bool ladder)
        {
            editPanel.Enabled = ladder;
            searchPanel.Enabled = ladder;
            ladderModeButton.Checked = ladder;
            instListModeButton.Checked = !ladder;
        }

        #endregion
        #region CheckMenuChecked

        /// <summary>
        /// Reads the Checked state of a ToolStripButton or RibbonButton by comparing the sender's
        /// full type name with two strings from ActivationGuard. Any other sender is cast to
        /// ToolStripMenuItem, and that cast throws InvalidCastException if the sender is not one.
        /// </summary>
        private bool IsItemChecked(object SenderObj)
        {
            if (SenderObj.GetType().ToString() == ActivationGuard.GetProtectedString(90354))
                return ((ToolStripButton) SenderObj).Checked;
            else if (SenderObj.GetType().ToString() == ActivationGuard.GetProtectedString(90626))
                return ((RibbonButton) SenderObj).Checked;
            else
                return ((ToolStripMenuItem) SenderObj).Checked;
        }

        #endregion

        /// <summary>
        /// Enables undo and redo from the ladder form's ReUndo history. IsEnd returning 1 disables
        /// redo and -1 disables undo, while any other value enables both. With no active PLC or no
        /// ladder form, both buttons are disabled.
        /// </summary>
        public void ToolBtnReUndoEnabled()
        {
            if (PLCProject.ActivePLC == null)
            {
                undoButton.Enabled = false;
                redoButton.Enabled = false;
            }
            else
            if (PLCProject.ActivePLC.thisLadFrm != null)
            {
                if (PLCProject.ActivePLC.thisLadFrm.ReUndo.IsEnd() == 1)
                    redoButton.Enabled = false;
                else
                    redoButton.Enabled = true;
                if (PLCProject.ActivePLC.thisLadFrm.ReUndo.IsEnd() == -1)
                    undoButton.Enabled = false;
                else
                    undoButton.Enabled = true;
            }
            else
            {
                redoButton.Enabled = false;
                undoButton.Enabled = false;
            }
        }

        public void ChooseLad_Inst(bool Lad_Inst)
        {
        }
    }
}
