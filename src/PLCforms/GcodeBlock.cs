/*
 * Holds named G-code source blocks for a PLC project, each with a dockable editor window created
 * on demand, and a capped list of those blocks. The list is serialized with the project and
 * compiled through native calls. Adding or deleting a block pushes the current names to the native
 * list through GCodeListEdit. Compile_Link_GCode writes each source to a numbered file and has the
 * native side build and address the blocks using the shared Gnum array. It then appends a length
 * and a CRC16 to the file at AppHelper.PluginFolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;
using ELSAREL.LorsaTix.WinForms;
using WeifenLuo.WinFormsUI;
using App.Logging;
using Firmware;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable()]
     public class GcodeBlock
    {
        public string GcodeName;
        public string SourceCode;
        /// <summary>
        /// The editor window is excluded from serialization, so a loaded block starts with no form
        /// and ShowForm creates one.
        /// </summary>
        [NonSerialized()]
        private EditCNCForm GcodeForm;
        public byte[] ObjCode;

        public void ShowForm()
        {
            // Builds and docks a new editor when none exists or the last one was disposed;
            // CloseForm disposes the window but keeps the reference. Otherwise the open window
            // just gets focus.
            if (GcodeForm == null || GcodeForm.IsDisposed)
            {
                GcodeForm = new EditCNCForm(this);
                GcodeForm.InitEditCNCForm();
                GcodeForm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
            }
            else
            {
                GcodeForm.Focus();
            }
        }
        public void CloseForm()
        {
            if (GcodeForm != null)
            {
                // Closes and disposes the window. The field still holds the disposed object, which
                // ShowForm detects through IsDisposed.
                GcodeForm.Close();
                GcodeForm.Dispose();
            }
        }
        public void HideForm()
        {
            if (GcodeForm != null)
            {
                // Hiding keeps the window object, unlike CloseForm, which disposes it.
                GcodeForm.Hide();
            }
        }
    }


    [Serializable()]
     public class GcodeBlockList
    {
        public List<GcodeBlock> GList;
        /// <summary>
        /// Its 20 slots cap how many blocks the list may hold. The array is handed to the native
        /// compile and address calls.
        /// </summary>
        private int[] Gnum = new int[20];  //用于记录每个子程序的size

        public GcodeBlockList()
        {
            GList = new List<GcodeBlock>();
        }


        /// <summary>
        /// 增加一个Gcode块
        /// </summary>
        public void AddOneGcodeBlock()
        {
            // Adding stops silently once the list holds as many blocks as Gnum has slots.
            if (GList.Count >= Gnum.Length) return;  //最多20个子程序
            string newGname = Resources2.ActivationGuard.GetProtectedString(75428);
            int n=1;
            int i=0;
            // Tries suffix 1, 2 and so on until the uppercased candidate matches no existing name;
            // if the names for 1 and 2 are taken, the loop ends on 3. The inner loop leaving i
            // below Count means a match was found.
            do
            {
                newGname = Resources2.ActivationGuard.GetProtectedString(75444) + n.ToString();
                newGname = newGname.ToUpper();
                n++;
                for (i = 0; i < GList.Count; i++ )
                {
                    if (newGname == GList[i].GcodeName) break;
                }
            }
            while (i < GList.Count);

            GcodeBlock GNew = new GcodeBlock();
            GNew.GcodeName = newGname;
            GList.Add(GNew);

            // Pushes the updated name list to the native side.
            GCodeListEdit();
        }

        /// <summary>
        /// 删除一个Gcode块
        /// </summary>
        /// <param name="GName"></param>
        public void DelOneGcodeBlock(string GName)
        {
            // Only the first block with a matching name is removed. With no match nothing changes,
            // but the native list is still refreshed.
            for (int i = 0; i < GList.Count; i++)
            {
                if (GName == GList[i].GcodeName)
                {
                    GList.RemoveAt(i);
                    break;
                }
            }
            GCodeListEdit();
        }



        /// <summary>
        /// 关闭所有Form
        /// </summary>
        public void CloseForm()
        {
            for (int i = 0; i < GList.Count; i++ )
            {
                GList[i].CloseForm();
            }
        }



        #region 工程文件读写

        /******************************************************************
        * 功    能：写工程文件
        * 入口参数：PLCName--PLC名字作为文件名
        *           IsBinXML--本文件格式是二进制还是XML格式，二进制快
        * 出口参数：无
        * *******************************************************************/
        public ErrCodeEnum WriteToFile(PLC mPLC, bool IsBinXML)
        {
            // Takes the block list from the PLC first, so the serialized object carries that list.
            // The file name is the PLC name plus a fixed suffix.
            GList = mPLC.GcodeList.GList;

            bool boo = AppHelper.SerializeToFile(this, AppHelper.UserDataFolder + mPLC.Info.Name + Resources2.ActivationGuard.GetProtectedString(75458), IsBinXML);
            if (boo == true) return ErrCodeEnum.OK;
            else return ErrCodeEnum.Common;

        }

        /******************************************************************
        * 功    能：读工程文件
        * 入口参数：PLCName--PLC名字作为文件名
        *           IsBinXML--本文件格式是二进制还是XML格式，二进制快
        * 出口参数：无
        * *******************************************************************/
        public ErrCodeEnum ReadFromFile(PLC mPLC, bool IsBinXML)
        {
            string LadFilePath = AppHelper.UserDataFolder + mPLC.Info.Name + Resources2.ActivationGuard.GetProtectedString(75458);
            // For projects below version 2.0, loading is skipped and OK is returned.
            if (PLCProject.HXVerPro.HXpVer < 2.0) return ErrCodeEnum.OK;
            object GB = this;
            // Deserializes into GB and, on success, adopts only the resulting GList. On failure
            // GList stays as it was and Common is returned.
            bool boo = AppHelper.DeserializeFromFile(ref GB, LadFilePath, IsBinXML);
            if (boo == true)
                GList = ((GcodeBlockList)GB).GList;
            else
                return ErrCodeEnum.Common;
            return ErrCodeEnum.OK;
        }
        #endregion

        /// <summary>
        /// 编译并链接所有Gcode，在程序文件末尾补写长度和校验
        /// </summary>
        public int Compile_Link_GCode(int pLen)
        {
            #region  获取所有的Gcode名保存在专为编译到PLC的文件中
            // One row of up to 256 chars per block, holding that block's source file path for the
            // native build.
            char[,] cGName = new char[20, 256];
            char[] cTemp;
            string strTemp;
            for (int i = 0; i < GList.Count; i++)
            {
                // Each source goes to a file numbered by its list index, and all files are written
                // before the native build is called.
                strTemp = AppHelper.DataFolder + Resources2.ActivationGuard.GetProtectedString(75482) + i + Resources2.ActivationGuard.GetProtectedString(75504);
                cTemp = strTemp.ToCharArray();
                for (int j = 0; j < cTemp.Length; j++)
                {
                    cGName[i, j] = cTemp[j];
                }
                File.WriteAllText(strTemp, GList[i].SourceCode); //首先保存数据到编译子文件夹
            }

            strTemp = AppHelper.DataFolder + Resources2.ActivationGuard.GetProtectedString(52518);

            // The native build receives the output path, the path grid, the block count and Gnum.
            // The address pass then gets Gnum and the same count.
            PlcNativeMethods.GreateGCodeExe(strTemp, cGName, GList.Count, Gnum);

            pLen += 134610994;
            PlcNativeMethods.GCodeAddrEdit(Gnum, GList.Count);

            byte[] fileData = File.ReadAllBytes(AppHelper.PluginFolder);
            #region 把程序长度补写到最后
            // Appends six bytes: the original length as 4 little-endian bytes, then a CRC16 over
            // the original bytes. For a 1000-byte file, bytes 1000..1003 are E8 03 00 00 and the
            // CRC covers bytes 0..999.
            byte[] bufT = new byte[fileData.Length + 6];
            Array.Copy(fileData, bufT, fileData.Length);
            bufT[bufT.Length - 6] = (byte)(bufT.Length - 6);
            bufT[bufT.Length - 5] = (byte)((bufT.Length - 6) >> 8);
            bufT[bufT.Length - 4] = (byte)((bufT.Length - 6) >> 16);
            bufT[bufT.Length - 3] = (byte)((bufT.Length - 6) >> 24);
            byte b1, b2;

            Communication.Modbus.CRC16(bufT, bufT.Length - 6, out b1, out b2);
            // b1 goes in the last byte and b2 just before it.
            bufT[bufT.Length - 1] = b1;
            bufT[bufT.Length - 2] = b2;
            File.WriteAllBytes(AppHelper.PluginFolder, bufT);
            #endregion
            // Returns 0 whenever execution reaches this point.
            return 0;
            #endregion
        }

        /// <summary>
        /// 编辑GCode时，动态刷新左侧工程树中GCODE列表
        /// </summary>
        public void GCodeListEdit()
        {
            // Copies each name into its own row of a 20×256 char grid, the layout the native list
            // call takes along with the block count.
            char[,] cGName = new char[20, 256];
            char[] cTemp;
            string strTemp;
            for (int i = 0; i < GList.Count; i++)
            {
                strTemp = GList[i].GcodeName;
                cTemp = strTemp.ToCharArray();
                for (int j = 0; j < cTemp.Length; j++)
                {
                    cGName[i, j] = cTemp[j];
                }
            }
            PlcNativeMethods.GCodeListEdit(cGName,GList.Count); 
        }

    }

}
