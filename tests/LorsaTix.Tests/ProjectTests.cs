using System.IO;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using Xunit;

namespace LorsaTix.Tests
{
    // A project is saved as a zip of its stations' folders (PLCProject.Save -> PLC.Save) and opened back
    // (PLCProject.Open -> new PLC -> PLC.Open, the ladder re-parsed by the compiler); the ladder editor's undo path
    // keeps a snapshot per edit (LadForm.EditOneInst -> LadRedoUndo.NewChange, EditLad_Inst(Undo/Redo)).
    public class ProjectTests
    {
        [Fact]
        public void ProjectSavedAndOpenedComesBackWhole()
        {
            PLC plc = Station.New();
            // GetTempFileName creates an empty file, and Save then writes the project over it.
            string file = Path.GetTempFileName();
            Assert.True(Station.Type(plc, ";start the pump", "LD X0", "ANI X1", "OUT Y0", "LD M0", "MOV K5 D0"));
            // The instruction's config data is kept apart from the ladder text, so the last assert
            // shows it survives the save and open by its own path.
            plc.XCLad.DataExtend.SetInstDataZone(new InstConfigData("MOV K5 D0"));
            // The grid and model are captured before Save, because after Open the active station
            // is a different PLC object.
            string[,] grid = LadderTests.Cells(plc.XCLad);
            string model = plc.VerInfo.SelInfo.HXModName;

            Assert.True(PLCProject.Save(file, SaveModeEnum.Editable, false, false));
            // as a project file fetched from the device: the recent-files list (Settings.Save) is left alone
            Assert.True(PLCProject.Open(file, false, true));

            PLC back = PLCProject.ActivePLC;
            Assert.NotSame(plc, back);
            Assert.Equal(plc.Info.Name, back.Info.Name);
            Assert.Equal(model, back.VerInfo.SelInfo.HXModName);
            // the reopened editor keeps an empty row after the last rung (LadNStruct.FillLadNodes)
            Assert.Equal(grid, LadderTests.Cells(back.XCLad, grid.GetLength(0)));
            Assert.NotNull(back.XCLad.DataExtend.GetInstDataZone("MOV K5 D0"));
        }

        [Fact]
        public void LadderEditUndoneAndRedone()
        {
            PLC plc = Station.New();
            LadForm frm = plc.thisLadFrm;
            // The current cell decides where EditOneInst puts the instruction: the first rung's
            // first cell.
            frm.DG.CurrentCell = frm.DG[0, 0];
            frm.EditOneInst("LD X5");
            Assert.Equal("LD,X5", plc.XCLad.LadNodes[0, 0].GetStrInstList());

            // Undo goes back to the snapshot taken before the edit, so the cell is empty again.
            frm.EditLad_Inst(EditOptEnum.Undo);
            Assert.False(plc.XCLad.LadNodes[0, 0].IsExistLadNode());
            frm.EditLad_Inst(EditOptEnum.Redo);
            Assert.Equal("LD,X5", plc.XCLad.LadNodes[0, 0].GetStrInstList());
        }
    }
}
