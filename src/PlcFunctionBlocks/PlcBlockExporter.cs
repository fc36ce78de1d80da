/*
 * Writes PLC function block sources to files in the driver folder and compiles blocks by launching
 * an external tool, then rewrites and checks the tool's error output. BuildAllFunctionBlocks picks
 * a firmware mode from the PLC's system firmware number and runs CompileFunctionBlock on each
 * block, stopping at the first failure. CompileBlockSource and RunSourceCheck both pass the
 * captured error text to ValidateOutput, which shifts reported line numbers back by the exporter's
 * ExportCount before searching for a failure marker.
 */
using System;
using System.Text.RegularExpressions;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.PLCforms.FuncB;

namespace PlcFunctionBlocks
{
    internal class PlcBlockExporter
    {
        public static bool ExportFunctionBlocks(PLC plc, out string message)
        {
            message = "";
            // Each head-file block becomes one file named from the driver folder, a protected
            // prefix, its FunName and a protected suffix. An existing file with that name is
            // overwritten, and write exceptions propagate, so the method returns true only when
            // every write succeeded.
            foreach (FuncBlock func in plc.FuncBlocks.HeadFileList)
            {
                System.IO.File.WriteAllText(App.Logging.AppHelper.DriverFolder + Resources2.ActivationGuard.GetProtectedString(68696) + func.Info.FunName + Resources2.ActivationGuard.GetProtectedString(9308), func.SourceCode);
            }
            return true;
        }

        public static bool BuildAllFunctionBlocks(PLC plc, out string message)
        {
            message = "";
            // Firmware numbers below 100 select legacy mode: for example, 99 gives true and 100
            // gives false.
            bool isLegacyFirmware = true;
            if (plc.VerInfo.FWInfo.CurSysFWVerNo >= 100)
            {
                isLegacyFirmware = false;
            }
            foreach (FuncBlock func in plc.FuncBlocks.FuncBlocks)
            {
                string text;
                bool compiled = PlcBlockExporter.CompileFunctionBlock(func, out text, isLegacyFirmware);
                // Messages from every compiled block are concatenated, so on failure the text also
                // holds output from earlier blocks that succeeded.
                message += text;
                if (!compiled)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CompileFunctionBlock(FuncBlock block, out string message, bool isLegacyFirmware)
        {
            message = "";
            // A block flagged IsEdit is not recompiled. It counts as success only if it already
            // holds object code.
            if (block.Info.IsEdit)
            {
                return block.ObjCode != null;
            }
            BlockExport.FuncBlockExporter.ExportBlock(block);
            return PlcBlockExporter.CompileBlockSource(block.Info.FunName, out message, isLegacyFirmware);
        }

        private static bool CompileBlockSource(string funName, out string message, bool isLegacyFirmware)
        {
            string text = Resources2.ActivationGuard.GetProtectedString(68696) + funName + Resources2.ActivationGuard.GetProtectedString(92032) + funName + Resources2.ActivationGuard.GetProtectedString(75420);
            // The patch step runs before the tool starts and uses the same mode flag that selects
            // the tool arguments.
            FirmwareFiles.FirmwarePatcher.ApplyVariantPatch(isLegacyFirmware);
            if (isLegacyFirmware)
            {
                ProcessLauncher.ProcessRunner.Start(App.Logging.AppHelper.DriverFolder + Resources2.ActivationGuard.GetProtectedString(68726), Resources2.ActivationGuard.GetProtectedString(92058) + text);
            }
            else
            {
                ProcessLauncher.ProcessRunner.Start(App.Logging.AppHelper.DriverFolder + Resources2.ActivationGuard.GetProtectedString(68726), Resources2.ActivationGuard.GetProtectedString(92186) + text);
            }
            message = ProcessLauncher.ProcessRunner.PeekErrorOutput();
            // The patcher's output file is deleted after the error output has been read.
            System.IO.File.Delete(FirmwareFiles.FirmwarePatcher.OutputPath);
            return PlcBlockExporter.ValidateOutput(ref message);
        }

        public static bool RunSourceCheck(string fileName, out string message)
        {
            string text = Resources2.ActivationGuard.GetProtectedString(9202) + fileName + Resources2.ActivationGuard.GetProtectedString(92320) + fileName + Resources2.ActivationGuard.GetProtectedString(92346);
            ProcessLauncher.ProcessRunner.Start(App.Logging.AppHelper.DriverFolder + Resources2.ActivationGuard.GetProtectedString(92354), Resources2.ActivationGuard.GetProtectedString(92398) + text);
            message = ProcessLauncher.ProcessRunner.PeekErrorOutput();
            return PlcBlockExporter.ValidateOutput(ref message);
        }

        public static bool ValidateOutput(ref string message)
        {
            message = PlcBlockExporter.AdjustLineNumbers(message);
            message = message.Replace(Resources2.ActivationGuard.GetProtectedString(68696), Resources2.ActivationGuard.GetProtectedString(21522));
            // Success means the marker string is absent from the rewritten text, so empty output
            // counts as success.
            return message.IndexOf(Resources2.ActivationGuard.GetProtectedString(22498)) == -1;
        }

        private static string AdjustLineNumbers(string input)
        {
            MatchEvaluator evaluator = new MatchEvaluator(PlcBlockExporter.ReplaceLineNumber);
            return Regex.Replace(input, Resources2.ActivationGuard.GetProtectedString(92410), evaluator);
        }

        private static string ReplaceLineNumber(Match match)
        {
            // Group 1 of each match is parsed as an int and reduced by ExportCount. For example, a
            // reported 25 with an ExportCount of 10 becomes 15. A non-numeric group throws
            // FormatException.
            return Resources2.ActivationGuard.GetProtectedString(92434) + (int.Parse(match.Groups[1].Value) - BlockExport.FuncBlockExporter.ExportCount).ToString();
        }
    }
}
