// Stand-in for More.exe, the LorsaTix installer: another program of the product, not rebuilt here. The IDE update
// (src/PlcFirmwareUpdate/FirmwareUpdater.cs, Help > Check for updates > OK) unpacks the update package into
// LorsaTix.Install\ and starts it with the installer's path (a URL of the update list) and size. It fetches the file
// at the path into the temporary folder, checks its size against the one given and says what it did (standard output);
// exit code 0 when the size matches. cloud.py builds it with mcs into the update package files/LorsaTix-1.1.0.0.zip.
using System;
using System.IO;
using System.Net;

class More
{
    static int Main(string[] args)
    {
        string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(args[0]).LocalPath));
        new WebClient().DownloadFile(args[0], file);
        long size = new FileInfo(file).Length;
        bool ok = size.ToString() == args[1];
        Console.WriteLine("More: fetched " + args[0] + " to " + file + ", " + size + " bytes, "
            + (ok ? "the size given" : "not the size given (" + args[1] + ")"));
        return ok ? 0 : 1;
    }
}
