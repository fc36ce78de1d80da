/*
 * Writes each edited PLC function block's object code to a .func file and builds an ini command
 * script that marks unedited blocks for deletion and lists edited ones for compile and download.
 * It then runs KTController.exe with that script and fails if the process printed any error
 * output. The firmware version number picks both the object code written and the command keyword.
 */
using System.IO;
using App.Logging;
using FirmwareFiles;
using ProcessLauncher;

namespace PlcFirmwareExport
{
    class PlcBlockExporter
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ExportFunctionBlocks(ELSAREL.LorsaTix.PLCforms.PLC curPlc, out string aEText)
        {
            // Gathers one "delete:" entry per unedited block, each ending in a comma and line
            // break.
            string aA = "";
            // Gathers edited block names, each after a line break, so blocks A and B give
            // "\r\nA\r\nB".
            string aB = "";

            FirmwarePatcher.ApplyVersionPatch(curPlc.VerInfo.FWInfo.CurSysFWVerNo);
            foreach (ELSAREL.LorsaTix.PLCforms.FuncB.FuncBlock block in curPlc.FuncBlocks.FuncBlocks)
            {
                if (block.Info.IsEdit)
                {
                    byte[] objBl;
                    // Versions below 100 use ObjCode; all others need ObjCode407.
                    if (curPlc.VerInfo.FWInfo.CurSysFWVerNo < 100)
                    {
                        objBl = block.ObjCode;
                    }
                    else
                    {
                        // A missing ObjCode407 stops the export here, but .func files from earlier
                        // blocks stay on disk.
                        if (block.ObjCode407 == null)  //没编译
                        {
                            aEText = "功能块没有编译成407步格式的代码，不能打包下载";
                            File.Delete(FirmwarePatcher.BasePath + "PLC\\fb_KTController.ini");
                            return false;
                        }
                        else
                        {
                            objBl = block.ObjCode407;
                        }
                    }

                    string strFile = AppHelper.DriverFolder + "\\PLC\\" + block.Info.FunName + ".func";
                    File.WriteAllBytes(strFile, objBl);
                    aB = aB + "\r\n" + block.Info.FunName;
                }
                else
                {
                    aA = aA + "delete:" + block.Info.FunName + "," + "\r\n";
                }
            }

            // Below 100 the names follow "Delete,"; otherwise they follow "DeletePack," under a
            // "func=" key.
            if (curPlc.VerInfo.FWInfo.CurSysFWVerNo < 100)
            {
                File.WriteAllText(AppHelper.DriverFolder + "\\PLC\\fb_KTController.ini", "[fb_KTController]\r\ncommand=" + aA + "compile&download&Delete,\r\n" + aB + ",\r\nexit,");
            }
            else
            {
                File.WriteAllText(AppHelper.DriverFolder + "\\PLC\\fb_KTController.ini", "[fb_KTController]\r\ncommand=" + aA + "compile&download&DeletePack,\r\nfunc=" + aB + ",\r\nexit,");
            }


            aEText = "";
            ProcessRunner.Start(AppHelper.DriverFolder + "\\PLC\\KTController.exe", "fb_KTController.ini");
            // Any error text, even whitespace, makes the export return false.
            aEText = aEText + ProcessRunner.PeekErrorOutput();
            File.Delete(FirmwarePatcher.BasePath + "PLC\\fb_KTController.ini");
            if (aEText != "")
            {
                return false;
            }

            return true;
        }
    }
}
