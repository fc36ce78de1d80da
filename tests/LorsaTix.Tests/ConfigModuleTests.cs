using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using Xunit;
using static LorsaTix.Tests.RegisterFormsTests;

namespace LorsaTix.Tests
{
    // The Module page's HX3U-UMS-S slot, through the page's own handlers: its item list read from the shipped Module.xml.
    public class ConfigModuleTests
    {
        // On a page opened again (the list already read), slot #1 set to HX3U-UMS-S, 4646 typed in the last row of the
        // group: it lands in bytes 46-47 of the slot's data, low byte first, as WriteModuleData sends it from byte 2 on.
        [Fact]
        public void UmsValueTypedLandsAtItsPlaceInTheModuleData()
        {
            PLC plc = Station.Alone("ModulePLC");
            try
            {
                // The run's first page reads the list; Close disposes it, and the page opened again is a new one.
                var first = ConfigModuleForm.GetInstance(plc);
                // The static list is cleared so the first Load reads Module.xml, and the second
                // page finds it already read.
                ConfigModuleForm._WeihtModulClass = null;
                Call(first, "ConfigModuleForm_Load", null, EventArgs.Empty);
                first.Dispose();
                var form = ConfigModuleForm.GetInstance(plc);
                Call(form, "ConfigModuleForm_Load", null, EventArgs.Empty);

                var tree = Field<TreeView>(form, "treeModules");
                tree.SelectedNode = tree.Nodes[0];
                // The enum value is used as the combo index, so ModuleKind must follow the combo's
                // item order.
                Field<ComboBox>(form, "combSelModule").SelectedIndex = (int)ConfigModuleForm.ModuleKind.UMS_Static;

                var grid = Field<DataGridView>(form, "gridUms");
                int last = grid.RowCount - 1;
                grid[1, last].Value = "4646";
                // Setting Value does not raise CellEndEdit, so the handler is called directly.
                Call(form, "gridUms_CellEndEdit", null, new DataGridViewCellEventArgs(1, last));

                var data = Field<PLCExpModStruct[]>(form, "curModules")[0].ConfModMessB;
                // 4646 = 0x1226: low byte 0x26 at 46, high byte 0x12 at 47.
                Assert.Equal(new byte[] { 0x26, 0x12 }, new[] { data[46], data[47] });
            }
            finally
            {
                plc.ClosePLC();
            }
        }
    }
}
