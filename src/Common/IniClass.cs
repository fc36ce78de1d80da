/*
 * Reads and writes Windows INI files through the kernel32 private-profile functions, with one
 * instance bound to one file path and one text encoding. Reads go through ReadString or ReadInt,
 * which encode section, key and default into zero-terminated byte arrays in the instance encoding
 * before calling the API. Writes pass plain strings, and a null value or key turns a write into a
 * delete. The public ReadValue, ReadStrValue and ReadIntValue overloads only choose a default and
 * forward to those two helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// INI文件类,可读写INI文件
    /// </summary>
    public class IniClass
    {
        #region DllImports
        /// <summary>
        /// The read imports take section, key and default as byte arrays, so their bytes reach
        /// kernel32 exactly as the instance encoding produced them; the write imports take strings
        /// marshalled as ANSI.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int WritePrivateProfileStruct(string lpszSection, string lpszKey, string lpStruct, int uSizeStruct, string szFile);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetPrivateProfileString(byte[] lpAppName, byte[] lpKeyName, byte[] lpDefault, byte[] lpReturnedString, int nSize, string filename);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetPrivateProfileInt(byte[] lpAppName, byte[] lpKeyName, int lpDefault, string lpFileName);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetPrivateProfileStruct(string lpszSection, string lpszKey, byte[] lpStruct, int uSizeStruct, string szFile);        
        #endregion

        /// <summary>
        /// Static encoding shared by every instance and set to GB2312 by the static constructor;
        /// the instance read helpers use the encoding passed to the constructor.
        /// </summary>
        public static Encoding Coding;
        private string iniFileName;
        private int bufferLength;
        private Encoding encoding;
        public string Nation;
        
        static IniClass()
        {
            Coding = Encoding.GetEncoding("gb2312");
        }                

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pIniFilename"></param>
        public IniClass(string pIniFilename, Encoding mCoding)
        {
            // A 256-byte buffer lets a read return at most 255 bytes of text, because the API
            // truncates longer values to fit the buffer with its terminating zero.
            bufferLength = 256;
            Nation = "";

            encoding = mCoding;

            iniFileName = pIniFilename;
        }

        public string IniFile
        {
            get
            {
                return iniFileName;
            }
            set
            {
                iniFileName = value;
            }
        }

        /// <summary>
        /// Keeps the buffer between 1 and 32767 bytes: setting 40000 stores 32767, and setting 0 or
        /// a negative value stores 1.
        /// </summary>
        public int BufferLen
        {
            set
            {
                if (value > 32767)
                {
                    bufferLength = 32767;
                }
                else if (value < 1)
                {
                    bufferLength = 1;
                }
                else
                {
                    bufferLength = value;
                }
            }
            get
            {
                return bufferLength;
            }
        }

        public string ReadValue(string pSection, string pKey, string pDefault)
        {
            return ReadString(pSection, pKey, pDefault);
        }

        public string ReadValue(string pSection, string pKey, Object pDefault)
        {
            // A null default throws NullReferenceException here, before the file is read.
            return ReadString(pSection, pKey, pDefault.ToString());
        }

        public int ReadValue(string pSection, string pKey, int pDefault)
        {
            return ReadInt(pSection, pKey, pDefault);
        }

        /// <summary>
        /// 读出string值，不含默认值
        /// </summary>
        /// <param name="pSection"></param>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public string ReadStrValue(string pSection, string pKey)
        {
            string result = ReadString(pSection, pKey, "");

            return result; 
        }

        /// <summary>
        /// 读出String取出'和\n;\n为回车
        /// </summary>
        /// <param name="pSection"></param>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public string ReadLangStrValue(string pSection, string pKey)
        {
            string result = ReadStrValue(pSection, pKey);
            // Single quotes become double quotes and the two characters backslash-n become a real
            // newline, so a stored Say 'hi'\nBye reads back as Say "hi" with Bye on the next line.
            result = result.Replace("'", "\"");
            result = result.Replace("\\n", "\n");
            return result;
        }

        public int ReadIntValue(string pSection, string pKey)
        {
            // A missing key or section yields 0, because 0 is the default handed to the API.
            return ReadInt(pSection, pKey, 0);
        }

        public void WriteValue(string pSection, string pKey, string pValue)
        {
            WritePrivateProfileString(pSection, pKey, pValue, iniFileName);
        }        

        public void WriteValue(string pSection, string pKey, int pValue)
        {
            WritePrivateProfileString(pSection, pKey, pValue.ToString(), iniFileName);
        }        

        public void RemoveValue(string pSection, string pKey)
        {
            // A null value makes the API delete the key.
            WritePrivateProfileString(pSection, pKey, null, iniFileName);
        }        

        public void ReadValues(string pSection, ref Array pValues)
        {
            // With a null key the API fills the buffer with every key name in the section, each
            // ending in a zero byte. Splitting on '\0' therefore gives one element per key, and
            // the list is cut short if the names exceed BufferLen.
            pValues = ReadString(pSection, null, null).Split(new char[] { '\0' });
        }        

        public void ReadSections(ref Array pSections)
        {
            // With a null section the API returns every section name in the file, zero-separated,
            // in the same layout as the key list.
            pSections = ReadString(null, null, null).Split(new char[] { '\0' });
        }        

        public void RemoveSection(string pSection)
        {
            // A null key makes the API delete the whole section with all its keys.
            WritePrivateProfileString(pSection, null, null, iniFileName);
        }        
        private string ReadString(string a, string b, string c)
        {
            // The whole buffer is allocated at the current BufferLen, so raising BufferLen is the
            // only way to read longer values.
            byte[] bufferLen = new byte[bufferLength];
            byte[] section = ToZeroTerminatedBytes(a);
            byte[] key = ToZeroTerminatedBytes(b);
            byte[] Default = ToZeroTerminatedBytes(c);
            int len = GetPrivateProfileString(section, key, Default, bufferLen, bufferLength, iniFileName);
            // The entire buffer is decoded, including unused zero bytes. Only trailing NULs are
            // trimmed, so the NULs that separate key or section names stay in place for the
            // callers to split on.
            string result = encoding.GetString(bufferLen);
            return result.TrimEnd(new char[] { '\0' });
        }

        private int ReadInt(string a, string b, int c)
        {
            byte[] section = ToZeroTerminatedBytes(a);
            byte[] key = ToZeroTerminatedBytes(b);
            return GetPrivateProfileInt(section, key, c, iniFileName);
        }

        private byte[] ToZeroTerminatedBytes(string s)
        {
            // A null string stays null, so the API receives a NULL pointer and lists all sections
            // or keys. Other strings get an explicit '\0' because byte arrays are not marshalled
            // as strings.
            if (s == null) return null;
            return encoding.GetBytes(s + "\0");
        }
    }
}
