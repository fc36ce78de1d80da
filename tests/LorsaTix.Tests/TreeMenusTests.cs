using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using Xunit;

namespace LorsaTix.Tests
{
    // The project tree's right-click on a PLC node, and the CAN page's Delete node, through their handlers.
    public class TreeMenusTests
    {
        // On Mono the tree's menu is up before NodeMouseClick comes (5c7f42b); the right-clicked node's PLC still
        // becomes the active one, which Delete PLC and Change PLC model act on (MainForm.DelOnePLC, EditPLCSerial).
        [Fact]
        public void RightClickOnASecondPlcMakesItActive()
        {
            PLC first = Station.New();
            // AddDefaultPLC makes the new station active. The first station is then made active
            // again, so the click has a change to make.
            PLCProject.AddDefaultPLC();
            PLC second = PLCProject.ActivePLC;
            PLCProject.ActivePLC = first;
            var tree = PrjTreeForm.GetInstance(true);
            var view = RegisterFormsTests.Field<TreeView>(tree, "prjTreeView");
            var menu = RegisterFormsTests.Field<ContextMenuStrip>(tree, "treeContextMenu");

            // The menu is shown before the click comes, in the order Mono gives.
            menu.Show(0, 0);
            // Nodes[1] under the project node is the second station.
            var click = new TreeNodeMouseClickEventArgs(view.Nodes[0].Nodes[1], MouseButtons.Right, 1, 0, 0);
            RegisterFormsTests.Call(tree, "TreeView_NodeMouseClick", view, click);
            menu.Close();

            Assert.Same(second, PLCProject.ActivePLC);
        }

        // Two read-bit nodes; "Delete node" on the second leaves the first alone in the data the page hands back to
        // the station (TempDataToPLCData, what the PLC configuration's OK and Write keep).
        [Fact]
        public void CanDeleteNodeRemovesTheNodeAndItsData()
        {
            PLC plc = Station.Alone("CanPLC");
            // Only CANBuf[9] is checked: 2 nodes go down to 1 after the delete.
            plc.Data.CANBuf = new short[19];
            plc.Data.CANBuf[1] = 1;
            plc.Data.CANBuf[2] = 1;
            plc.Data.CANBuf[9] = 2;
            // Each node takes four shorts, so 8 go down to 4.
            plc.Data.CANNodeBuf = new short[] { 5, 100, 200, 1, 6, 101, 201, 1 };
            var form = ConfigCANForm.GetInstance(plc);
            // The page edits a working copy; the station's data changes only in TempDataToPLCData.
            form.PLCDataToTempData();
            form.InitCANPanel();
            var nodes = RegisterFormsTests.Field<TreeView>(form, "treeNode");

            nodes.SelectedNode = nodes.Nodes[0].Nodes[1];
            RegisterFormsTests.Call(form, "NodeDel_Click", null, EventArgs.Empty);

            Assert.Single(nodes.Nodes[0].Nodes);
            Assert.True(form.TempDataToPLCData());
            Assert.Equal(1, plc.Data.CANBuf[9]);
            Assert.Equal(new short[] { 5, 100, 200, 1 }, plc.Data.CANNodeBuf);
            plc.ClosePLC();
        }
    }
}
