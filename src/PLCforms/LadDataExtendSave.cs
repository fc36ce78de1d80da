/*
 * Keeps per-instruction extension data for a ladder program, stores it in a per-PLC file, and
 * moves its operand values to and from the PLC. LadDataExtend holds a list of InstConfigData
 * sorted by instruction text through InstConfigComparer. Lookups use BinarySearch, so every insert
 * or key change re-sorts the list. WriteToFile and ReadFromFile in InstConfDataSave pass that list
 * through a serialized file and trim entries that no longer match any ladder node. The read and
 * write paths turn each operand into a register or coil address with GetExpandRegAddr and call the
 * PLC communication object, stopping at the first error.
 */
using System;
using System.Collections.Generic;
using ELSAREL.LorsaTix.Common;
using App.Logging;
using LadderInstructions;
using Resources2;
using System.IO;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public struct InstConfDataSave
    {
        /// <summary>
        /// Written into Version on every save and compared with the loaded Version on read.
        /// </summary>
        public const Int32 FormatVersion = 1;        // 格式版本标记（非常重要）
        public Int32 Version;                        //配置数据扩展区文件的版本              
        public List<InstConfigData> CnfDatList;      //保存配置数据
        /// <summary>
        /// Serializes this struct; CnfDatList refers to the ladder's live list, not a copy of it.
        /// </summary>
        public ErrCodeEnum WriteToFile(PLC mPLC, Boolean IsBinXML)
        {
            //保存时，先删除无用的扩展数据区
            Version = FormatVersion;
            // Trimming before the list is captured keeps data for deleted ladder nodes out of the
            // file.
            mPLC.XCLad.DataExtend.TrimExtendData();
            this.CnfDatList = mPLC.XCLad.DataExtend.InstDataZoneList;
            // The path is UserDataFolder + PLC name + a fixed suffix; ReadFromFile builds the same
            // path, so the two must stay in step.
            if (AppHelper.SerializeToFile(this, AppHelper.UserDataFolder + mPLC.Info.Name + ActivationGuard.GetProtectedString(91720), IsBinXML))
                return ErrCodeEnum.OK;
            else
                return ErrCodeEnum.SaveLadDataExtend;
        }
        /// <summary>
        /// A missing file counts as success and leaves the ladder's current list as it is.
        /// </summary>
        public ErrCodeEnum ReadFromFile(PLC mPLC, Boolean IsBinXML)
        {
            String FileName = AppHelper.UserDataFolder + mPLC.Info.Name + ActivationGuard.GetProtectedString(91720);
            if (!System.IO.File.Exists(FileName))
            {
                return ErrCodeEnum.OK;
            }
            else
            {
                Boolean Ret;
                InstConfDataSave OneIstCnf;
                // Boxes a copy of this struct; the deserialized object comes back through Obj, and
                // this instance itself is not changed.
                Object Obj = this;
                Ret = AppHelper.DeserializeFromFile(ref Obj, FileName, IsBinXML);
                if (Ret)
                {
                    OneIstCnf = (InstConfDataSave)Obj;
                    // The loaded list is installed and trimmed before the version check, so a
                    // FileFormatOld or FileFormatNew result still leaves the file's data in place.
                    mPLC.XCLad.DataExtend.InstDataZoneList = OneIstCnf.CnfDatList;
                    mPLC.XCLad.DataExtend.TrimExtendData();
                }
                else
                {
                    return ErrCodeEnum.OpenLadDataExtend;
                }
                // With FormatVersion 1, a file saved with Version 0 gives FileFormatOld and one
                // with Version 2 gives FileFormatNew.
                if (OneIstCnf.Version < InstConfDataSave.FormatVersion)
                {
                    return ErrCodeEnum.FileFormatOld;
                }
                else if (OneIstCnf.Version > InstConfDataSave.FormatVersion)
                {
                    return ErrCodeEnum.FileFormatNew;
                }
                return ErrCodeEnum.OK;
            }
        }
    }

    public class LadDataExtend
    {
        //该类的主要目的，是对扩展数据进行动态维护
        //它的两个public方法·ReadFromPLC()/WriteToPLC(),是和PLC交互数据的方法
        //在这里需要注意一点，LadDataExtend中含有的数据，可以比梯形图中的节点多，即扩展数据是可以存在，而梯形图节点数据不存在的
        //在保存梯形图时，需要调用TrimExtendData()来清理无用的扩展数据

        //梯形图引用
        private Ladder OwnerLadder;
        /// <summary>
        /// Must stay sorted by InstConfigComparer (string order of ConfigInstruction), because
        /// every lookup here, including TrimExtendData's, uses BinarySearch.
        /// </summary>
        public List<InstConfigData> InstDataZoneList; //它存储了String梯形图节点和扩展数据列表（LadNodeOpdExpandData）的对应关系
        //它的作用，是高速查找自定义的数据列表
        public LadDataExtend(Ladder mLad)
        {   //构造函数
            InstDataZoneList = new List<InstConfigData>();
            OwnerLadder = mLad;
        }
        /// <summary>
        /// InstStr应该是xx xx xx (比如 FUN xx xx )
        /// </summary>
        /// <param name="InstStr">节点字符串  节点字符串 节点字符串</param>
        /// <returns></returns>
        public InstConfigData GetInstDataZone(String InstStr)
        {
            Int32 mIndex; //查找InstStr
            IComparer<InstConfigData> myComp = new InstConfigComparer();
            // The constructor parses and normalizes InstStr, so the search key is the normalized
            // text. "ADD D100 F1.00" and its comma-joined form therefore map to the same entry.
            InstConfigData tmp = new InstConfigData(InstStr); //节点的字符串 如： ADD D100 F1.00
            mIndex = InstDataZoneList.BinarySearch(tmp, myComp);
            // Returns the stored object itself, so changes made by the caller change the list
            // entry.
            if (mIndex >= 0)    //如果查找到，返回扩展数据
                return InstDataZoneList[mIndex];
            return null;
        }
        /// <summary>
        /// 设置扩展数据，不存在时加入并重新排序
        /// </summary>
        /// <param name="value"></param>
        public void SetInstDataZone(InstConfigData value)
        {
            Int32 mIndex; //查找InstStr
            IComparer<InstConfigData> myComp = new InstConfigComparer();
            mIndex = InstDataZoneList.BinarySearch(value, myComp);
            if (mIndex < 0)
            {
                // Appending breaks the order; the full Sort that follows restores it before the
                // next BinarySearch.
                InstDataZoneList.Add(value);
                InstDataZoneList.Sort(myComp);  //这里希望按照特定的顺序存储
            }
            else
            {
                // An existing entry with the same text is replaced by the new reference, and its
                // old operand data is dropped.
                InstDataZoneList[mIndex] = value;
            }
        }

        /// <summary>
        /// 该操作是为了复制和剪切时，更新扩展数据流
        /// </summary>
        /// <param name="OldInstStr"></param>
        /// <param name="NewInstStr"></param>
        public void UpdateInstDataZone(String OldInstStr, String NewInstStr)
        {
            Int32 mIndex;
            InstConfigData tmp = new InstConfigData(OldInstStr);
            InstConfigData newtmp = new InstConfigData(NewInstStr);
            IComparer<InstConfigData> myComp = new InstConfigComparer();
            mIndex = InstDataZoneList.BinarySearch(tmp, myComp);
            if (mIndex >= 0)
            {
                // The entry is re-keyed only when the old and new text are the same kind of
                // instruction; otherwise nothing changes.
                if (LadderInstructionHelper.IsSameInstructionKind(InstDataZoneList[mIndex], newtmp))
                {
                    // This changes the sort key in place, so the list must be re-sorted at once or
                    // later binary searches may miss entries.
                    InstDataZoneList[mIndex].ConfigInstruction = NewInstStr; //由新节点，替换掉原节点
                    InstDataZoneList.Sort(myComp);             //重排序，被替换之后
                }
            }
        }

        /// <summary>
        /// 写入自定义数据格子项目数据到PLC
        /// </summary>
        /// <param name="value">对应用指令序列号的自定义数据项目</param>
        /// <returns></returns>
        public ErrCodeEnum WriteToPLC(InstConfigData value)
        {
            ErrCodeEnum RetCode;
            RetCode = ErrCodeEnum.OK;
            Boolean IsCoil;
            Int32 RegAddr;

            for (int i = 0; i < value.OperandExpandList.Count; i++)
            {
                RegAddr = GetExpandRegAddr(value, i, out IsCoil);

                // The cast to Array gives both branches one type, so the null test checks
                // whichever buffer matches IsCoil. Operands with an invalid address (-1) or no
                // buffer of that kind are skipped.
                if (RegAddr != -1 && (IsCoil ? value.OperandExpandList[i].CnfRegBVal : (Array)value.OperandExpandList[i].CnfRegVal) != null)
                {
                    if (IsCoil)
                        RetCode = OwnerLadder.thisPLC.Comms.WritePLCCoil(RegAddr, value.OperandExpandList[i].CnfRegBVal.Length, value.OperandExpandList[i].CnfRegBVal);
                    else
                        RetCode = OwnerLadder.thisPLC.Comms.WritePLCReg(RegAddr, value.OperandExpandList[i].CnfRegVal.Length, value.OperandExpandList[i].CnfRegVal);
                    // Stops at the first failed transfer; operands before it have already been
                    // written.
                    if (RetCode != ErrCodeEnum.OK)
                        return RetCode;
                }
            }
            // OK when every operand was written or skipped.
            return RetCode;
        }
        /// <summary>
        /// 读取指令数据组的扩展数据配置到自定义数据接口
        /// </summary>
        /// <param name="value">对应用指令序列号的自定义数据项目</param>      
        /// <returns></returns>
        public ErrCodeEnum ReadFromPLC(InstConfigData value)
        {
            ErrCodeEnum RetCode;
            RetCode = ErrCodeEnum.OK;
            Boolean IsCoil;
            Int32 RegAddr;
            LadNodeOpdExpandData TmpOpd;
            for (int i = 0; i < value.OperandExpandList.Count; i++)
            {
                // LadNodeOpdExpandData is a struct, so this is a copy. The read replaces the
                // copy's array, and the copy is stored back into the list at the end of each pass.
                TmpOpd = value.OperandExpandList[i];   //取得扩展数据
                RegAddr = GetExpandRegAddr(value, i, out IsCoil);
                if (RegAddr != -1 && (IsCoil ? TmpOpd.CnfRegBVal : (Array)TmpOpd.CnfRegVal) != null)
                {
                    if (IsCoil)
                        RetCode = OwnerLadder.thisPLC.Comms.ReadPLCCoil(RegAddr, TmpOpd.CnfRegBVal.Length, out TmpOpd.CnfRegBVal);
                    else
                        RetCode = OwnerLadder.thisPLC.Comms.ReadPLCReg(RegAddr, TmpOpd.CnfRegVal.Length, out TmpOpd.CnfRegVal);
                }
                // When an operand is skipped, RetCode still holds OK from the earlier pass, so the
                // unchanged copy is written back.
                if (RetCode == ErrCodeEnum.OK)
                    value.OperandExpandList[i] = TmpOpd;
                else
                    return RetCode;
            }
            return RetCode;
        }

        /// <summary>
        /// 指令扩展数据第 i 个运算数对应的寄存器地址，-1 为无效
        /// </summary>
        private Int32 GetExpandRegAddr(InstConfigData value, int i, out Boolean IsCoil)
        {
            Int32 RegAddr;
            LadNode ThisEditInst;
            // For the first operator group, list entries from index 2 on get fixed addresses. The
            // address is OperandNo + 16384, plus 10 when node operand 3 is register Y number 1.
            // For example, OperandNo 5 gives 16399 with Y1 and 16389 otherwise.
            if ((value.Operator == ActivationGuard.GetProtectedString(5350) || value.Operator == ActivationGuard.GetProtectedString(5360)) && i > 1)
            {
                ThisEditInst = value.GetLadNode();
                if (ThisEditInst.OperandCode[3].Code.RegType == InternalRegTypeEnum.Y
                    && ThisEditInst.OperandCode[3].Code.RegNo == 1)
                {
                    RegAddr = value.OperandExpandList[i].OperandNo + 10 + 16384;
                }
                else
                {
                    RegAddr = value.OperandExpandList[i].OperandNo + 16384;
                }
                IsCoil = false;
            }
            else if ((value.Operator == ActivationGuard.GetProtectedString(5420) || 
                value.Operator == ActivationGuard.GetProtectedString(5432) || 
                value.Operator == ActivationGuard.GetProtectedString(5446) || 
                value.Operator == ActivationGuard.GetProtectedString(5458)) && i > 1)
            {
                ThisEditInst = value.GetLadNode();
                // For this group, operand 2 is checked instead. With Y1, entry 2 adds 10 and later
                // entries add 1: OperandNo 5 gives 16399 at i = 2 and 16390 at i = 3. Without Y1,
                // the address is OperandNo + 16384.
                if (ThisEditInst.OperandCode[2].Code.RegType == InternalRegTypeEnum.Y
                    && ThisEditInst.OperandCode[2].Code.RegNo == 1)
                {
                    if(i==2)
                        RegAddr = value.OperandExpandList[i].OperandNo + 10 + 16384;
                    else
                        RegAddr = value.OperandExpandList[i].OperandNo + 1 + 16384;
                }
                else
                {
                    RegAddr = value.OperandExpandList[i].OperandNo + 16384;
                }
                IsCoil = false;
            }
            else
            {
                // All other cases ask the parsed node for the operand's address, and that call
                // also sets IsCoil.
                RegAddr = value.GetLadNode().GetOperandRegAddr(OwnerLadder.thisPLC, value.OperandExpandList[i].OperandNo, out IsCoil); //对应运算数的寄存器地址
            }
            return RegAddr;
        }

        /// <summary>
        /// Turns each operand with a valid address into one RegCommConfigData and appends it to
        /// RetList.
        /// </summary>
        private void AddRegCommConfigData(InstConfigData InstData, ref List<RegCommConfigData> RetList)
        {
            Int32 RegAddr;
            Boolean IsCoil;
            LadNodeOpdExpandData TmpOpd;
            // A single variable is reused across all operands, so each branch clears the buffer it
            // does not use; otherwise the previous operand's buffer would carry over.
            RegCommConfigData UserRegCommCnfData = default(RegCommConfigData);
            for (int i = 0; i < InstData.OperandExpandList.Count; i++)
            {
                TmpOpd = InstData.OperandExpandList[i];   //取得扩展数据
                RegAddr = GetExpandRegAddr(InstData, i, out IsCoil);
                if (RegAddr == -1)
                    continue;
                UserRegCommCnfData.IsBitAddr = IsCoil;
                UserRegCommCnfData.Addr = RegAddr;
                if (UserRegCommCnfData.IsBitAddr)
                {
                    UserRegCommCnfData.WordBuf = null;
                    // Stores the operand's own array reference, not a copy, so later edits to the
                    // operand data show up in the list.
                    UserRegCommCnfData.BitBuf = TmpOpd.CnfRegBVal;
                }
                else
                {
                    UserRegCommCnfData.BitBuf = null;
                    UserRegCommCnfData.WordBuf = TmpOpd.CnfRegVal;
                }
                RetList.Add(UserRegCommCnfData);
            }
        }

        /// <summary>
        /// Flattens every entry's operands in list order. Unlike ReadFromPLC and WriteToPLC, it
        /// keeps operands whose buffer is null.
        /// </summary>
        public List<RegCommConfigData> GetRegCommConfigDataList()
        {   //在界面读取时，生成通讯参数
            List<RegCommConfigData> retval = new List<RegCommConfigData>();
            for (int i = 0; i < InstDataZoneList.Count; i++)
            {
                AddRegCommConfigData(InstDataZoneList[i], ref retval);
            }
            return retval;
        }

        /// <summary>
        /// 把全部的程序扩展区写入PLC
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum WriteToPLC()
        {
            ErrCodeEnum RetCode;
            RetCode = ErrCodeEnum.OK;
            // Stops at the first failing entry; entries before it have already been written.
            for (int i = 0; i < InstDataZoneList.Count; i++)
            {
                RetCode = WriteToPLC(InstDataZoneList[i]);
                if (RetCode != ErrCodeEnum.OK)
                    return RetCode;
            }
            return RetCode;
        }

        /// <summary>
        /// 把PLC的全部程序扩展区数据读到程序中
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum ReadFromPLC()
        {
            ErrCodeEnum RetCode;
            RetCode = ErrCodeEnum.OK;
            // Stops at the first failing entry; entries before it have already been refreshed from
            // the PLC.
            for (int i = 0; i < InstDataZoneList.Count; i++)
            {
                RetCode = ReadFromPLC(InstDataZoneList[i]);
                if (RetCode != ErrCodeEnum.OK)
                    return RetCode;
            }
            return RetCode;
        }

        /// <summary>
        /// 删除无用的扩展数据区
        /// </summary>
        public void TrimExtendData()
        {
            // Finds entries whose instruction text matches no current ladder node and removes them
            // from InstDataZoneList.
            IComparer<InstConfigData> myComp = new InstConfigComparer();
            // A single probe object is reused; only its ConfigInstruction is changed for each
            // search.
            InstConfigData tmp = new InstConfigData("");
            Int32 index;
            List<InstConfigData> CopyInstDataZoneList = new List<InstConfigData>();
            if (InstDataZoneList.Count == 0)
                return;
            for (int i = 0; i < InstDataZoneList.Count; i++)
                CopyInstDataZoneList.Add(InstDataZoneList[i]);
            // When the grid is shown, the keys come from its nodes; otherwise they come from the
            // PLC's instruction list.
            if (OwnerLadder.thisPLC.thisLadFrm.CurDGVisible)
            {
                for (int j = 0; j < OwnerLadder.RowCount; j++)
                {
                    for (int i = 0; i < OwnerLadder.ColCount; i++)
                    {
                        if (OwnerLadder.LadNodes[j, i].IsExistLadNode())
                        {
                            tmp.ConfigInstruction = OwnerLadder.LadNodes[j, i].GetStrInstList();
                            index = CopyInstDataZoneList.BinarySearch(tmp, myComp);
                            if (index >= 0)
                            {     //找到 删除对应的CopyInstDataZoneList
                                // Each match removes one entry. A second node with the same text
                                // finds nothing more, because the keys in the list are unique.
                                CopyInstDataZoneList.RemoveAt(index);
                                if (CopyInstDataZoneList.Count == 0)
                                {   //是对节约时间的一种尝试
                                    // Every entry is in use, so there is nothing to delete.
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < OwnerLadder.thisPLC.XCList.ArrInst.Count; i++)
                {
                    // The instruction list text is rewritten by a string replacement so that it
                    // matches the key format produced by GetStrInstList.
                    tmp.ConfigInstruction = OwnerLadder.thisPLC.XCList.ArrInst[i].strInst.Replace(ActivationGuard.GetProtectedString(51994), ActivationGuard.GetProtectedString(6396));
                    index = CopyInstDataZoneList.BinarySearch(tmp, myComp);
                    if (index >= 0)
                    {     //找到 删除对应的CopyInstDataZoneList
                        CopyInstDataZoneList.RemoveAt(index);
                        if (CopyInstDataZoneList.Count == 0)
                        {   //是对节约时间的一种尝试
                            return;
                        }
                    }
                }
            }

            //将CopyInstDataZoneList中剩余的InstDataZoneList都删除
            for (int i = CopyInstDataZoneList.Count - 1; i >= 0; i--)
                InstDataZoneList.Remove(CopyInstDataZoneList[i]);
        }

        //内部类 -- 比较两个InstConfigData类型的大小
        private class InstConfigComparer : IComparer<InstConfigData>
        {
            int IComparer<InstConfigData>.Compare(InstConfigData l, InstConfigData r)
            {
                // Uses String.CompareTo, which is culture-sensitive; BinarySearch and Sort must
                // both use this comparer for the order to agree.
                return (l.ConfigInstruction.CompareTo(r.ConfigInstruction));
            }
        }
    }
}
