using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;

namespace LorsaTix.Tests
{
    // A new project as the program starts one (Bootstrap.Main, then MainForm.InitBeforeLoad: InitPLCProject and
    // AddDefaultPLC, whose model lookup initialises Variety.dll); its one station with the ladder on show.
    internal static class Station
    {
        public static PLC New()
        {
            PLCProject.Config.InitConfigStruct();
            MultiLanguage.SetNationFromRegedit();
            // InitBeforeLoad makes the project and its default station, which becomes ActivePLC.
            ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().InitBeforeLoad();
            return PLCProject.ActivePLC;
        }

        // A station alone in the project's list (ClosePLC needs it there), made as InitPLCProject and AddPLC make one
        public static PLC Alone(string name)
        {
            PLCProject.Config.InitConfigStruct();
            MultiLanguage.SetNationFromRegedit();
            Ports.SerialPortHelper.ConfigurePort(PLCProject.Config.PortName, PLCProject.Config.BaudRate, PLCProject.Config.Parity,
                PLCProject.Config.DataBits, PLCProject.Config.StopBits);
            RegInfo.InitRegInfo();
            // A new list drops any stations left by earlier tests, so this one is alone.
            PLCProject.MultiPLC = new System.Collections.Generic.List<PLC>();
            PLC plc = new PLC(name);
            PLCProject.MultiPLC.Add(plc);
            return plc;
        }

        // An instruction list put in the list editor as the upload puts it (PLCComms: Text, ArrInst cleared,
        // EditInstList of the last line), then shown as ladder (LadForm.InstListToLad)
        public static bool Type(PLC plc, params string[] lines)
        {
            // The lines are joined with CRLF, and Lines.Length - 1 is the index of the last line.
            plc.XCList.txtInstList.Text = string.Join("\r\n", lines);
            // ArrInst is cleared so EditInstList builds from the text, not from earlier entries.
            plc.XCList.ArrInst.Clear();
            plc.XCList.EditInstList(plc.XCList.txtInstList.Lines.Length - 1);
            // A false result here means the ladder conversion failed.
            return plc.thisLadFrm.InstListToLad(true);
        }
    }
}
