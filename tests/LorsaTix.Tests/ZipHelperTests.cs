/*
 * Round-trips files through ZipHelper: two files and a whole folder go into a temporary zip, the
 * data folder is deleted, then extracting into it must bring back each file's text.
 */
using System.IO;
using App.Logging;
using FileOps;
using Xunit;

namespace LorsaTix.Tests
{
    // Save zips the files under AppHelper.UserDataFolder (PlcPrjStruct.Save); Open extracts the zip there again.
    public class ZipHelperTests
    {
        [Fact]
        public void ProjectFolderZippedAndExtractedKeepsItsFiles()
        {
            string zip = Path.GetTempFileName();
            // Starting from no folder keeps files from an earlier run from passing the checks
            // below.
            if (Directory.Exists(AppHelper.UserDataFolder)) Directory.Delete(AppHelper.UserDataFolder, true);
            Directory.CreateDirectory(AppHelper.DriverBackupFolder);
            // Paths are joined by plain concatenation, so these folder values must end with a
            // separator.
            File.WriteAllText(AppHelper.UserDataFolder + "PLC1", "ladder");
            File.WriteAllText(AppHelper.UserDataFolder + "CDLL", "version");
            File.WriteAllText(AppHelper.DriverBackupFolder + "Blink.xml", "block");

            // The list mixes single files with a directory, whose contents must go in too.
            Assert.True(ZipHelper.CompressFiles(new[] { AppHelper.UserDataFolder + "PLC1", AppHelper.DriverBackupFolder,
                AppHelper.UserDataFolder + "CDLL" }, zip));
            // With the folder gone, the files read back below can only come from the zip.
            Directory.Delete(AppHelper.UserDataFolder, true);
            Assert.True(ZipHelper.ExtractZip(zip, AppHelper.UserDataFolder));

            Assert.Equal("ladder", File.ReadAllText(AppHelper.UserDataFolder + "PLC1"));
            Assert.Equal("version", File.ReadAllText(AppHelper.UserDataFolder + "CDLL"));
            Assert.Equal("block", File.ReadAllText(AppHelper.DriverBackupFolder + "Blink.xml"));
            Directory.Delete(AppHelper.UserDataFolder, true);   // a file PLC1 there would stand in the way of station PLC1's folder
        }
    }
}
