/*
 * Wraps SharpZipLib to build and unpack zip archives on disk, reporting success or failure as a
 * bool rather than throwing. CompressFile writes one source file into an archive as a single
 * entry. CompressFiles first flattens a mix of file and directory paths into a file list through
 * CollectFiles, then writes each file as its own entry with a precomputed CRC. CompressDirectory
 * routes through CompressFiles. ExtractZip walks the archive entries in order and writes each file
 * out, using IsInsideFolder to drop any entry whose resolved path would leave the destination.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.IO;

namespace FileOps
{
    class ZipHelper
    {
        /// <summary>
        /// Returns false without creating anything when the source is missing; otherwise the
        /// archive holds one entry whose name comes from a protected string lookup, not from the
        /// source file name.
        /// </summary>
        public static bool CompressFile(string sourceFilePath, string destinationZipFilePath, int compressionLevel, int bufferSize)
        {
            {
                if (!File.Exists(sourceFilePath))
                {
                    return false;
                }

                FileStream streamToZip = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read);
                FileStream zipFile = File.Create(destinationZipFilePath);
                ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(zipFile);
                ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Resources2.ActivationGuard.GetProtectedString(61194));
                zipStream.PutNextEntry(zipEntry);
                zipStream.SetLevel(compressionLevel);
                byte[] buffer = new byte[bufferSize];
                // The first chunk is read and written before the loop, and the loop then runs
                // until the running total reaches the stream length. For example, a 5000-byte file
                // with a 2048-byte buffer takes reads of 2048, 2048 and 904.
                int sizeRead = streamToZip.Read(buffer, 0, buffer.Length);
                zipStream.Write(buffer, 0, sizeRead);
                try
                {
                    while (sizeRead < streamToZip.Length)
                    {
                        int sizeTemp = streamToZip.Read(buffer, 0, buffer.Length);
                        zipStream.Write(buffer, 0, sizeTemp);
                        sizeRead += sizeTemp;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    // Finish writes the zip central directory, so it must run before Close for the
                    // archive to be readable.
                    zipStream.Finish();
                    zipStream.Close();
                    streamToZip.Close();
                }
                return true;
            }
        }

        /// <summary>
        /// Null and empty entries are skipped, and any path that is not an existing directory is
        /// added as is. A directory contributes only its direct files, because Directory.GetFiles
        /// returns files, which never recurse further.
        /// </summary>
        private static void CollectFiles(string[] list, List<string> listFile)
        {
            foreach (var item in list)
            {
                if (item == null || item == "") continue;
                if (Directory.Exists(item) == false)
                {
                    listFile.Add(item);
                    continue;
                }
                string[] listChild = Directory.GetFiles(item);
                CollectFiles(listChild, listFile);
            }
        }

        public static bool CompressFiles(string[] files, string destinationZipFilePath)
        {
            List<string> listFile = new List<string>();
            CollectFiles(files, listFile);

            try
            {
                ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(destinationZipFilePath));
                ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                zipStream.SetLevel(6);
                foreach (var item in listFile)
                {
                    FileStream streamToZip = File.OpenRead(item);
                    byte[] fileData = new byte[streamToZip.Length];
                    streamToZip.Read(fileData, 0, fileData.Length);
                    // Entry names are made relative by removing the user data folder, and the data
                    // folder plus a protected suffix, from anywhere in the full path.
                    string entryName = item.Replace(AppHelper.UserDataFolder, "");
                    entryName = entryName.Replace(AppHelper.DataFolder + Resources2.ActivationGuard.GetProtectedString(9274), "");
                    ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(entryName);
                    zipEntry.DateTime = DateTime.Now;
                    zipEntry.Size = streamToZip.Length;
                    streamToZip.Close();
                    // The CRC and size are set on the entry before PutNextEntry, and Reset keeps
                    // one Crc32 instance from carrying over the previous file's value.
                    crc.Reset();
                    crc.Update(fileData);
                    zipEntry.Crc = crc.Value;
                    zipStream.PutNextEntry(zipEntry);
                    zipStream.Write(fileData, 0, fileData.Length);
                }
                zipStream.Finish();
                zipStream.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CompressDirectory(string sourceDirectory, string destinationZipFilePath)
        {
            // Only the top-level files of the directory are passed on, so subdirectories are not
            // archived.
            string[] countFile = Directory.GetFiles(sourceDirectory);
            return CompressFiles(countFile, destinationZipFilePath);
        }

        public static bool ExtractZip(string zipFilename, string destinationDirectory)
        {
            try
            {
                ICSharpCode.SharpZipLib.Zip.ZipInputStream zipFile = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilename));
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = null;

                while ((entry = zipFile.GetNextEntry()) != null)
                {
                    Directory.CreateDirectory(destinationDirectory);
                    string directoryName = Path.GetDirectoryName(destinationDirectory);
                    string fileName = Path.GetFileName(entry.Name);
                    Directory.CreateDirectory(directoryName);
                    // Directory entries have an empty file name and are skipped; their folders are
                    // created when a file inside them is written.
                    if (fileName != String.Empty)
                    {
                        // The entry name is appended by plain concatenation, so the destination is
                        // expected to end in a separator, for example "out\" plus "a/b.txt".
                        string targetPath = destinationDirectory + entry.Name;
                        if (!IsInsideFolder(destinationDirectory, targetPath))
                        {
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                        FileStream streamToWrite = File.Create(targetPath);
                        int size = 2048;
                        byte[] data = new byte[size];
                        while (true)
                        {
                            // ZipInputStream.Read returns 0 at the end of the current entry, not
                            // the end of the archive, which ends this entry's copy loop.
                            size = zipFile.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamToWrite.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamToWrite.Close();
                    }
                }
                zipFile.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // GetFullPath resolves ".." segments, so an entry like "../x.txt" lands outside the
            // base and fails the prefix check; an empty base means the current directory.
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator stops "C:\out" from matching "C:\outside\file" as a prefix.
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
