using System;
using System.Reflection;
using System.Windows.Forms;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using Xunit;

namespace LorsaTix.Tests
{
    // The free monitor's Delete and the register-comment browser's Find, through their click handlers.
    public class RegisterFormsTests : IDisposable
    {
        readonly PLC plc;

        public RegisterFormsTests()
        {
            PLCProject.Config.InitConfigStruct();
            plc = Station.Alone("RegFormsPLC");
            PLCProject.ActivePLC = plc;
        }

        public void Dispose()
        {
            plc.ClosePLC();
        }

        internal static object Call(object form, string name, params object[] args)
        {
            // Only non-public instance methods are looked up. Any other name gives null, and the
            // Invoke then throws NullReferenceException.
            return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        internal static T Field<T>(object form, string name)
        {
            // The same lookup for fields; a field of another type makes the cast throw
            // InvalidCastException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // The free monitor with rows D10, D11, D12, added as the ladder's "Add to data monitor" adds a row
        private FreeMonitorForm FreeMonitorWithD10ToD12()
        {
            var form = plc.FreeMoniFrm;
            // FirstAddr is absolute, so D10 is D's start address plus 10.
            int d = RegInfo.InterRegInfo[(byte)InternalRegTypeEnum.D - 1].StartAddr;
            for (int no = 10; no <= 12; no++)
            {
                var rms = new RegMoniStruct { RegStr = "D" + no, RegShow = ShowStyleEnum.Decimal };
                rms.RegMoniInfo.RegType = InternalRegTypeEnum.D;
                // FirstAddr equal to EndAddr makes a one-word row.
                rms.RegMoniInfo.FirstAddr = rms.RegMoniInfo.EndAddr = d + no;
                rms.RegMoniInfo.Count = 1;
                rms.RegMoniInfo.OperandString = rms.RegStr;
                form.UpdateMoniList(rms);
            }
            return form;
        }

        // Rows D10, D11, D12 with initial values 111, 222, 333 (as the ladder's "Add to data monitor" adds a row);
        // deleting D11 leaves D12 with its own 333, in the list that "Download values" writes and on the screen.
        [Fact]
        public void FreeMonitorDeleteTakesTheRowsInitialValueAlong()
        {
            var form = FreeMonitorWithD10ToD12();
            // RegValueList is indexed by row, in FreeMoniList's order, after the three rows are
            // added.
            plc.RegValueList[0] = "111";
            plc.RegValueList[1] = "222";
            plc.RegValueList[2] = "333";

            // The current cell on row 1 (D11) picks the row that Delete removes.
            form.MoniGrid.CurrentCell = form.MoniGrid[0, 1];
            Call(form, "btn_DelReg_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "D10", "D12" }, plc.FreeMoniList.ConvertAll(r => r.RegStr));
            Assert.Equal(new[] { "111", "333" }, plc.RegValueList);
            // Column 4 shows the initial value, and row 1 is now D12.
            Assert.Equal("333", form.MoniGrid[4, 1].Value);
        }

        // "Upload values" takes each row's monitored value as its initial value; a row that shows none gets none,
        // not the value of the row above it.
        [Fact]
        public void FreeMonitorUploadLeavesRowsWithoutValueEmpty()
        {
            var form = FreeMonitorWithD10ToD12();
            form.MoniGrid[1, 0].Value = "111";
            // A null cell must upload as "", not as null or as D10's value.
            form.MoniGrid[1, 1].Value = null;
            form.MoniGrid[1, 2].Value = "333";

            Call(form, "btn_reg_upload_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "111", "", "333" }, plc.RegValueList);
        }

        // Find "M5" shows the M registers from M5 on.
        [Fact]
        public void RegisterCommentFindShowsTheTypedRegister()
        {
            var form = plc.RegShowCommentFrm;
            Field<ComboBox>(form, "cbRegSearch").Text = "M5";
            Call(form, "btnSearch_Click", null, EventArgs.Empty);

            // showReg tells which of regViews Find switched to.
            var shown = Field<DataGridView[]>(form, "regViews")[(int)Field<ShowRegEnum>(form, "showReg")];
            Assert.Equal("M5", shown.Rows[0].HeaderCell.Value);
            Assert.Equal("M6", shown.Rows[1].HeaderCell.Value);
        }

        // Find "X10" shows the X registers from X10 on: X and Y are numbered in octal (X10 is the ninth input).
        [Fact]
        public void RegisterCommentFindReadsAnXNumberAsOctal()
        {
            var form = plc.RegShowCommentFrm;
            Field<ComboBox>(form, "cbRegSearch").Text = "X10";
            Call(form, "btnSearch_Click", null, EventArgs.Empty);

            var shown = Field<DataGridView[]>(form, "regViews")[(int)Field<ShowRegEnum>(form, "showReg")];
            Assert.Equal("X10", shown.Rows[0].HeaderCell.Value);
            // In octal, X10 = 8, X17 = 15 and X20 = 16, so they fall on rows 0, 7 and 8.
            Assert.Equal("X17", shown.Rows[7].HeaderCell.Value);
            Assert.Equal("X20", shown.Rows[8].HeaderCell.Value);
        }
    }
}
