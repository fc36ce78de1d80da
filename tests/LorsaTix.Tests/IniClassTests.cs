using System;
using System.IO;
using System.Text;
using ELSAREL.LorsaTix.Common;
using Xunit;

namespace LorsaTix.Tests
{
    // The INI files of settings, language texts and catalogs: IniClass over the kernel32 profile functions,
    // with the file named as the program names it (Windows separators) and read as code page 936.
    public class IniClassTests
    {
        static IniClass NewIni()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ini-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return new IniClass(dir + "\\PLCSet.ini", Encoding.GetEncoding(936));
        }

        // A write creates file, section and key; a read finds them whatever their case.
        [Fact]
        public void WrittenValuesReadBack()
        {
            IniClass ini = NewIni();
            ini.WriteValue("Common", "PLCVersion", 3);
            ini.WriteValue("Common", "NoRemote", "1");
            ini.WriteValue("PLC", "IsInTheContactCoilCommentN", "0");

            Assert.Equal(3, ini.ReadIntValue("common", "plcversion"));
            Assert.Equal("1", ini.ReadStrValue("COMMON", "NoRemote"));
            Assert.Equal("0", ini.ReadStrValue("PLC", "IsInTheContactCoilCommentN"));
        }

        [Fact]
        public void MissingKeyOrSectionGivesTheDefault()
        {
            IniClass ini = NewIni();
            Assert.Equal("", ini.ReadStrValue("Common", "NoLimit"));
            ini.WriteValue("Common", "QuickLoad", "0");

            Assert.Equal("dflt", ini.ReadValue("Common", "NoLimit", "dflt"));
            Assert.Equal(7, ini.ReadValue("Backup", "LadTime", 7));
            Assert.Equal(0, ini.ReadIntValue("Common", "NoLimit"));
        }

        // Mono hands the writer UTF-8; the file holds code page 936, which is what the reader decodes.
        [Fact]
        public void ChineseValueRoundTrip()
        {
            IniClass ini = new IniClass(NewIni().IniFile, Encoding.GetEncoding("gb2312"));
            ini.WriteValue("错误", "CompanyName", "深圳市测试自动化有限公司");

            Assert.Equal("深圳市测试自动化有限公司", ini.ReadStrValue("错误", "CompanyName"));
            string onDisk = Encoding.GetEncoding(936).GetString(File.ReadAllBytes(ini.IniFile.Replace('\\', '/')));
            Assert.Contains("[错误]", onDisk);
            Assert.Contains("CompanyName=深圳市测试自动化有限公司", onDisk);
        }

        [Fact]
        public void RemovedKeyAndSectionAreGone()
        {
            IniClass ini = NewIni();
            ini.WriteValue("Common", "FreeCutDemo", "1");
            ini.WriteValue("Common", "FastLoad", "True");
            ini.WriteValue("Language", "Type", "en-US");

            ini.RemoveValue("Common", "FreeCutDemo");
            ini.RemoveSection("Language");

            Assert.Equal("", ini.ReadStrValue("Common", "FreeCutDemo"));
            Assert.Equal("True", ini.ReadStrValue("Common", "FastLoad"));
            Assert.Equal("", ini.ReadStrValue("Language", "Type"));
            Array sections = null;
            ini.ReadSections(ref sections);
            Assert.Equal(new[] { "Common" }, sections);
        }

        // The callers' 256-byte buffer: a longer value comes back cut to what fits.
        [Fact]
        public void LongValueIsCutToTheBuffer()
        {
            IniClass ini = NewIni();
            ini.WriteValue("MainForm", "Station", new string('x', 300));

            Assert.Equal(new string('x', 255), ini.ReadStrValue("MainForm", "Station"));
        }
    }
}
