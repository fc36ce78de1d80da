using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using Xunit;

namespace LorsaTix.Tests
{
    // A cell typed in the ladder is parsed by the compiler (Variety.dll) into operator, operand codes and steps
    // (Ladder.EditLadNode -> LadNode.EditLadNode -> PlcNativeMethods.CheckNode); the ladder and the instruction list
    // convert into each other through it (LadForm.LadToInstList / InstListToLad), and it finds duplicate coils.
    public class LadderTests
    {
        [Fact]
        public void ContactAndCoilRungParsesToOperandCodesAndSteps()
        {
            PLC plc = Station.New();
            Ladder lad = plc.XCLad;

            Assert.Equal(ErrCodeEnum.OK, lad.EditLadNode(0, 0, "LD X1"));
            Assert.Equal(ErrCodeEnum.OK, lad.EditLadNode(0, lad.ColCount - 1, "OUT Y2"));

            LadNode contact = lad.LadNodes[0, 0], coil = lad.LadNodes[0, lad.ColCount - 1];
            Assert.Equal(InternalRegTypeEnum.X, contact.OperandCode[0].Code.RegType);
            Assert.Equal(1, contact.OperandCode[0].Code.RegNo);
            Assert.Equal(InternalRegTypeEnum.Y, coil.OperandCode[0].Code.RegType);
            Assert.Equal(2, coil.OperandCode[0].Code.RegNo);
            Assert.Equal(1, contact.Step);
            Assert.Equal(1, coil.Step);
        }

        // Operands are '\0'-separated in LadNode.Operand; the node's text is what saving, checking and the data
        // zones re-parse, so both operands must survive it
        [Fact]
        public void TwoOperandInstructionKeepsBothOperandsInItsText()
        {
            PLC plc = Station.New();
            Ladder lad = plc.XCLad;

            Assert.Equal(ErrCodeEnum.OK, lad.EditLadNode(0, lad.ColCount - 1, "MOV D10 D20"));
            LadNode mov = lad.LadNodes[0, lad.ColCount - 1];
            Assert.Equal("D10", mov.GetStrOperand(0));
            Assert.Equal("D20", mov.GetStrOperand(1));

            Assert.Equal(ErrCodeEnum.OK, lad.EditLadNode(1, lad.ColCount - 1, mov.GetStrInstList()));
            LadNode again = lad.LadNodes[1, lad.ColCount - 1];
            Assert.Equal("MOV", again.Operator);
            Assert.Equal("D20", again.GetStrOperand(1));
            Assert.Equal(mov.Step, again.Step);
        }

        [Fact]
        public void BadOperandGivesItsErrorCodeAndAnErrorBox()
        {
            PLC plc = Station.New();
            Ladder lad = plc.XCLad;

            Assert.Equal(ErrCodeEnum.EleNotExist, lad.EditLadNode(0, 0, "LD Q0"));
            Assert.Equal(NodeTypeEnum.ND_BOX, lad.LadNodes[0, 0].NodeType);
            Assert.NotEqual(ErrCodeEnum.OK, lad.EditLadNode(0, 1, "AND X9"));   // X is octal
            Assert.Equal(ErrCodeEnum.AllLadNodesCheck, lad.CheckAllNodesErr(new List<ErrLadNodeInfo>()));
        }

        [Fact]
        public void TwoRungLadderGoesToListAndBackToTheSameGrid()
        {
            PLC plc = Station.New();
            Assert.True(Station.Type(plc, "LD X0", "OR Y0", "ANI X1", "OUT Y0", "LD M0", "MOV K5 D0"));
            string[,] grid = Cells(plc.XCLad);

            Assert.True(plc.thisLadFrm.LadToInstList());
            Assert.Equal(new[] { "LD X0", "OR Y0", "ANI X1", "OUT Y0", "LD M0", "MOV K5 D0" },
                plc.thisLadFrm.txtInstList.Text.Trim().Replace("\r", "").Split('\n'));
            Assert.True(plc.thisLadFrm.InstListToLad(true));
            Assert.Equal(grid, Cells(plc.XCLad));
        }

        [Fact]
        public void DuplicateCoilIsReported()
        {
            PLC plc = Station.New();
            Assert.True(Station.Type(plc, "LD X0", "OUT Y3", "LD X1", "OUT Y4"));
            Assert.Equal(ErrCodeEnum.OK, plc.thisLadFrm.CheckCoil());

            Assert.True(Station.Type(plc, "LD X0", "OUT Y3", "LD X1", "OUT Y3"));
            Assert.Equal(ErrCodeEnum.CheckCoil, plc.thisLadFrm.CheckCoil());
            Assert.Contains(OutPutForm.FindMsgArr, m => m.Info.Contains("Y3"));
        }

        // Ctrl+C / Ctrl+V (LadForm.EditLad_Inst -> Ladder.CopyMultiNodes / PasteMultiNodes through the clipboard): the
        // copied contact lands at the cursor, and a second paste of the same copy still has it
        [Fact]
        public void CopiedContactPastesTwice()
        {
            PLC plc = Station.New();
            Assert.True(Station.Type(plc, "LD X0", "OUT Y0", "LD X1", "OUT Y1"));
            Ladder lad = plc.XCLad;
            LadForm frm = plc.thisLadFrm;

            frm.DG.CurrentCell = frm.DG[0, 0];
            frm.EditLad_Inst(EditOptEnum.Copy);
            frm.DG.CurrentCell = frm.DG[2, 1];
            frm.EditLad_Inst(EditOptEnum.Paste);
            frm.DG.CurrentCell = frm.DG[3, 1];
            frm.EditLad_Inst(EditOptEnum.Paste);

            Assert.Equal("X0", lad.LadNodes[1, 2].GetStrOperand(0));
            Assert.Equal("X0", lad.LadNodes[1, 3].GetStrOperand(0));
        }

        // Ctrl+Space (LadForm.InsertOneNode) on a converted rung, whose coil sits at the right rail behind a line
        [Fact]
        public void InsertCellShiftsAContactOfACompleteRung()
        {
            PLC plc = Station.New();
            Assert.True(Station.Type(plc, "LD X0", "AND X1", "OUT Y0"));
            Ladder lad = plc.XCLad;

            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[1, 0];
            plc.thisLadFrm.InsertOneNode();

            Assert.Equal(NodeTypeEnum.ND_LIN, lad.LadNodes[0, 1].NodeType);
            Assert.Equal("X1", lad.LadNodes[0, 2].GetStrOperand(0));
            Assert.Equal("Y0", lad.LadNodes[0, lad.ColCount - 1].GetStrOperand(0));
        }

        // After list -> ladder each rung's row header shows its first step, the last rung's too
        [Fact]
        public void LastRungGetsItsStepNumber()
        {
            PLC plc = Station.New();
            Assert.True(Station.Type(plc, "LD X0", "ANI X1", "OUT Y0", "LD X2", "OUT Y1"));

            Assert.Equal("0", plc.thisLadFrm.DG.Rows[0].HeaderCell.Value);
            Assert.Equal("3", plc.thisLadFrm.DG.Rows[1].HeaderCell.Value);
        }

        // A compare contact typed in the last column (LadForm's input box -> EditOneInst) has no cell for its right half:
        // it stays there as an error box
        [Fact]
        public void CompareTypedInLastColumnIsAnErrorBox()
        {
            PLC plc = Station.New();
            LadForm frm = plc.thisLadFrm;

            frm.DG.CurrentCell = frm.DG[plc.XCLad.ColCount - 1, 0];
            frm.EditOneInst("LD= D0 D1");

            Assert.Equal(ErrCodeEnum.InstPosErr, plc.XCLad.LadNodes[0, plc.XCLad.ColCount - 1].NodeInfo);
        }

        // The block structure (LadExpand.InitLadExpand, run when the station is shown in the project tree): an
        // interrupt label opens a block that its IRET closes, and the label's row folds it
        [Fact]
        public void InterruptBlockFoldsUpToItsIret()
        {
            PLC plc = Station.New();
            Assert.True(Station.Type(plc, "LD X0", "OUT Y0", "FEND", "I0000", "LD X1", "OUT Y1", "IRET", "END"));
            int label = 0;
            while (plc.XCLad.LadNodes[label, 0].Operator != "I0000") label++;
            plc.thisLadFrm.InitLadExpand(new System.Windows.Forms.TreeNode { Tag = new NodeInfoStruct() });

            plc.thisLadFrm.LadExp.ExpandTag(label);

            Assert.False(plc.thisLadFrm.DG.Rows[label + 1].Visible);
            Assert.False(plc.thisLadFrm.DG.Rows[label + 2].Visible);
            Assert.True(plc.thisLadFrm.DG.Rows[label + 3].Visible);
        }

        // The instruction-text editor (LadderEditing.LadderEditor.HandleLineChange) checks a changed line, which puts
        // it in upper case, and colours its characters: letters red, digits green
        [Fact]
        public void ChangedLineKeepsItsColours()
        {
            var editor = new LadderEditing.LadderEditor(null) { Editor = new System.Windows.Forms.RichTextBox { Text = "ld x10" } };

            editor.HandleLineChange(0);

            editor.Editor.Select(0, 1);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), editor.Editor.SelectionColor.ToArgb());
            editor.Editor.Select(4, 1);
            Assert.Equal(System.Drawing.Color.Green.ToArgb(), editor.Editor.SelectionColor.ToArgb());
        }

        // The instruction list printed (PLCProject.PrintInit -> Printer, LadForm.PrintTxt): with the print dialog's page
        // range 2 to 2 the one page printed is the list's second page; and every page of a job is drawn at one scale,
        // also where the printer hands all pages the same Graphics (Mono)
        [Fact]
        public void PrintedPagesAreTheListsPagesAtOneScale()
        {
            PLC plc = Station.New();
            Assert.True(Station.Type(plc, Enumerable.Range(0, 60).SelectMany(i => new[] { "LD X" + i % 8, "OUT Y" + i % 8 }).ToArray()));
            Printer.Init(plc.thisLadFrm.PrintTxt, plc.thisLadFrm.txtInstList);
            object printer = typeof(Printer).GetField("PrinterObj", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            PrinterSettings settings = RegisterFormsTests.Field<PrintDocument>(printer, "PrintDoc").PrinterSettings;
            Func<Graphics, PrintPageEventArgs> drawPage = page =>
            {
                var e = new PrintPageEventArgs(page, new Rectangle(40, 40, 320, 520), new Rectangle(0, 0, 400, 600), new PageSettings());
                e.Graphics.Clear(Color.White);
                typeof(Printer).GetMethod("DrawPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(printer, new object[] { null, e });
                return e;
            };
            settings.PrintRange = PrintRange.AllPages;
            RegisterFormsTests.Call(printer, "SetupPrinting", false);
            drawPage(Graphics.FromImage(new Bitmap(400, 600)));
            var second = new Bitmap(400, 600);
            drawPage(Graphics.FromImage(second));

            settings.PrintRange = PrintRange.SomePages;
            settings.FromPage = settings.ToPage = 2;
            RegisterFormsTests.Call(printer, "SetupPrinting", false);
            var printed = new Bitmap(400, 600);
            Assert.False(drawPage(Graphics.FromImage(printed)).HasMorePages);
            Assert.True(Enumerable.Range(0, 400 * 600).All(i => printed.GetPixel(i % 400, i / 400) == second.GetPixel(i % 400, i / 400)));

            settings.PrintRange = PrintRange.AllPages;
            RegisterFormsTests.Call(printer, "SetupPrinting", false);
            Graphics job = Graphics.FromImage(new Bitmap(400, 600));
            drawPage(job);
            float scale = job.Transform.Elements[0];
            drawPage(job);
            Assert.Equal(scale, job.Transform.Elements[0]);
        }

        internal static string[,] Cells(Ladder lad, int rows = -1)
        {
            string[,] c = new string[rows < 0 ? lad.RowCount : rows, lad.ColCount];
            for (int i = 0; i < c.GetLength(0); i++)
                for (int j = 0; j < lad.ColCount; j++)
                    c[i, j] = lad.LadNodes[i, j].NodeType + " " + lad.LadNodes[i, j].ConnectLineType + " " + lad.LadNodes[i, j].GetStrInstList();
            return c;
        }
    }
}
