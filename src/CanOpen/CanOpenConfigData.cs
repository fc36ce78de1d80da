/*
 * Holds a PLC's CANopen network settings and flattens them into parameter records. For an imported
 * EDS entry, EDSList.Init builds default receive and transmit PDO tables from the parsed object
 * dictionary, and records for each mapped object the dictionary section and position where it was
 * found. NodeList and UserConfListStruct hold the per-node PDO tables. Copy_Node and Copy_User
 * duplicate those tables, so edits to a copy leave the original PDO lists alone, while dictionary
 * and SDO data stay shared. GetOutPutList and GetInPutList expand every node's used PDOs into
 * OutPut records, and WriteToFile and ReadFromFile save and load the whole structure as a per-PLC
 * CanOpenConf.xml.
 */
using System;
using System.Xml.Serialization;

using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

using ELSAREL.LorsaTix.Common;
using App.Logging;







using System.IO;

using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.GZip;
using System.Runtime.CompilerServices;


namespace CanOpen
{
    /// <summary>
    /// 导入的EDS文件列表
    /// </summary>
    [Serializable]//这条也要加，不过可有可无去掉后不影响结果
    public struct ImportEDSList
    {
        public int Num;
        public List<EDSList> ImpList;

        /// <summary>
        /// One imported device description. Its product name and file path are the serialized part;
        /// the parsed dictionary and the PDO defaults built from it exist only at runtime.
        /// </summary>
        public struct EDSList
        {
            public string ProductName;
            public string Path;



            /// <summary>
            /// XmlSerializer skips this field, so after loading from XML it stays null until the
            /// EDS is parsed again. Init reads from it and needs it set.
            /// </summary>
            [XmlIgnore]
            public CanOpenInfo CanOInfo;



            /// <summary>
            /// Also skipped by XmlSerializer. Init creates it when it is null and rebuilds its PDO
            /// tables from CanOInfo.
            /// </summary>
            [XmlIgnore]
            public DefaultNodeInfo DefNodeInfo;





            /// <summary>
            /// 初始化列表
            /// </summary>
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Builds the default PDO tables in three stages. First it creates fixed slots for
                // four receive and four transmit PDOs. Next it reads the mapping entries from the
                // optional objects' default values. Last it looks up where each mapped object sits
                // in the dictionary. CanOInfo and its three supported-object sections must be
                // non-null before the call.
                int i = 0, j = 0, k = 0, objI;
                int index, CountValue;

                string StrValue;

                PDOObjects TmpPDOObj;
                PDOObjects TmpPDOObj1;

                 // DefNodeInfo is a reference, so if it already exists, the tables rebuilt below
                 // are seen through every copy of this struct that holds it. A newly created one
                 // is stored only in the struct instance that Init runs on.
                 if (DefNodeInfo == null)
                    DefNodeInfo = new DefaultNodeInfo();
                // SDO data from an earlier run is dropped; only the PDO defaults are rebuilt here.
                DefNodeInfo._SDOObjects = null;


                // Each direction gets exactly four slots. Each case group in the switch below
                // covers four indexes, which map onto slots 0 to 3.
                DefNodeInfo.PDOObjRx = new PDOObjects[4];
                DefNodeInfo.PDOObjTx = new PDOObjects[4];
                for (i = 0; i < 4; i++)
                {
                    DefNodeInfo.PDOObjRx[i] = new PDOObjects();
                    DefNodeInfo.PDOObjTx[i] = new PDOObjects();

                    // Slot i starts with its communication index, so slot 2 gets 0x1402 and
                    // 0x1802. The existence flags stay false until the optional objects are seen
                    // to list those indexes.
                    DefNodeInfo.PDOObjRx[i].ObjectIndex = 0x1400 + i;
                    DefNodeInfo.PDOObjTx[i].ObjectIndex = 0x1800 + i;

                    DefNodeInfo.PDOObjRx[i].ObjectIndexList = new List<PDOObjects>();
                    DefNodeInfo.PDOObjTx[i].ObjectIndexList = new List<PDOObjects>();
                }

                index = 0;
                k = 0;
                StrValue = "";
                // First pass over the optional objects. Only the PDO communication and mapping
                // indexes in the cases below matter; any other index falls to the default branch.
                for (i = 0; i < CanOInfo.pOptionalObjects.SupportedList.Length; i++)
                {
                    index = CanOInfo.pOptionalObjects.SupportedList[i];
                    switch (index)
                    {
                        case 0x1400:
                        case 0x1401:
                        case 0x1402:
                        case 0x1403:
                            {
                                // index - 0x1400 picks the slot, so 0x1402 lands in slot 2.
                                // ObjListIndex keeps position i so the dictionary entry can be
                                // found again later.
                                DefNodeInfo.PDOObjRx[index - 0x1400].ObjType = ObjectsTypeEnum.OptionalObjects;
                                DefNodeInfo.PDOObjRx[index - 0x1400].ObjListIndex = i;
                                DefNodeInfo.PDOObjRx[index - 0x1400].IsExistObjects = true;

                            }
                            break;

                        // Mapping entries from this range fill the transmit slots; 0x1600 to
                        // 0x1603 below fill the receive slots.
                        case 0x1A00:
                        case 0x1A01:
                        case 0x1A02:
                        case 0x1A03:
                            {
                                // An object without sub-entries carries no mapping, so the slot
                                // stays empty and IsUse stays false.
                                if (CanOInfo.pOptionalObjects.SupportedInfoList[i].SubNumber > 0)
                                {
                                    // The default value of sub-entry 0 is the number of mapped
                                    // objects. Entries 1 up to that count are read by position, so
                                    // the parsed sub-entries must sit in that order with none
                                    // missing.
                                    StrValue = CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[0].DefaultValue;
                                    CountValue = NodeConfig.StrToInt(StrValue);
                                    for (j = 1; j <= CountValue; j++)
                                    {
                                        TmpPDOObj = new PDOObjects();
                                        StrValue = CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[j].DefaultValue;
                                        objI = NodeConfig.StrToInt(StrValue);
                                        // Each mapping value packs an index, a sub-index and a low
                                        // byte. 0x60000108 gives ObjectIndex 0x6000 and
                                        // ObjectSubIndex 0x01; the low byte 0x08 is not kept.
                                        TmpPDOObj.ObjectIndex = objI >> 16;
                                        TmpPDOObj.ObjectSubIndex = (objI >> 8) & 0x00ff;
                                        TmpPDOObj.ObjectIndexList = null;
                                        DefNodeInfo.PDOObjTx[index - 0x1A00].ObjectIndexList.Add(TmpPDOObj);
                                        // A slot counts as used as soon as one mapping entry is
                                        // added. A count of zero leaves IsUse false.
                                        DefNodeInfo.PDOObjTx[index - 0x1A00].IsUse = true;
                                    }

                                }
                            }
                            break;

                        case 0x1600:
                        case 0x1601:
                        case 0x1602:
                        case 0x1603:

                            // Same decoding as the transmit branch, written into receive slot
                            // index - 0x1600.
                            if (CanOInfo.pOptionalObjects.SupportedInfoList[i].SubNumber > 0)
                            {
                                StrValue = CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[0].DefaultValue;
                                CountValue = NodeConfig.StrToInt(StrValue);
                                for (j = 1; j <= CountValue; j++)
                                {
                                    TmpPDOObj = new PDOObjects();
                                    StrValue = CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[j].DefaultValue;
                                    objI = NodeConfig.StrToInt(StrValue);
                                    TmpPDOObj.ObjectIndex = objI >> 16;
                                    TmpPDOObj.ObjectSubIndex = (objI >> 8) & 0x00ff;
                                    TmpPDOObj.ObjectIndexList = null;
                                    DefNodeInfo.PDOObjRx[index - 0x1600].ObjectIndexList.Add(TmpPDOObj);
                                    DefNodeInfo.PDOObjRx[index - 0x1600].IsUse = true;
                                }

                            }

                            break;

                        // Records the presence of the transmit communication objects the same way
                        // as the receive ones above.
                        case 0x1800:
                        case 0x1801:
                        case 0x1802:
                        case 0x1803:
                            {
                                DefNodeInfo.PDOObjTx[index - 0x1800].ObjType = ObjectsTypeEnum.OptionalObjects;
                                DefNodeInfo.PDOObjTx[index - 0x1800].ObjListIndex = i;
                                DefNodeInfo.PDOObjTx[index - 0x1800].IsExistObjects = true;
                            }
                            break;


                        default:
                            break;

                    }
                }

                // Second stage. Each mapped object is matched against the optional section by
                // index alone, so every entry with the same index gets the same ObjListIndex,
                // whatever its sub-index.
                for (i = 0; i < CanOInfo.pOptionalObjects.SupportedList.Length; i++)
                {
                    for (j = 0; j < 4; j++)
                    {
                        for (k = 0; k < DefNodeInfo.PDOObjRx[j].ObjectIndexList.Count; k++)
                        {
                            if (CanOInfo.pOptionalObjects.SupportedList[i] == DefNodeInfo.PDOObjRx[j].ObjectIndexList[k].ObjectIndex)
                            {
                                // PDOObjects is a class, so TmpPDOObj1 refers to the stored entry
                                // and the fields are set on that entry directly.
                                TmpPDOObj1 = DefNodeInfo.PDOObjRx[j].ObjectIndexList[k];
                                TmpPDOObj1.ObjType = ObjectsTypeEnum.OptionalObjects;
                                TmpPDOObj1.ObjListIndex = i;
                                TmpPDOObj1.IsExistObjects = true;
                                DefNodeInfo.PDOObjRx[j].ObjectIndexList[k] = TmpPDOObj1;
                            }
                        }
                        for (k = 0; k < DefNodeInfo.PDOObjTx[j].ObjectIndexList.Count; k++)
                        {
                            if (CanOInfo.pOptionalObjects.SupportedList[i] == DefNodeInfo.PDOObjTx[j].ObjectIndexList[k].ObjectIndex)
                            {
                                TmpPDOObj1 = DefNodeInfo.PDOObjTx[j].ObjectIndexList[k];
                                TmpPDOObj1.ObjType = ObjectsTypeEnum.OptionalObjects;
                                TmpPDOObj1.ObjListIndex = i;
                                TmpPDOObj1.IsExistObjects = true;
                                DefNodeInfo.PDOObjTx[j].ObjectIndexList[k] = TmpPDOObj1;
                            }
                        }

                    }


                }


                // The mandatory section is checked after the optional one, so an index listed in
                // both ends up tagged MandatoryObjects with its mandatory position.
                for (i = 0; i < CanOInfo.pMandatoryObjects.SupportedList.Length; i++)
                {
                    for (j = 0; j < 4; j++)
                    {
                        for (k = 0; k < DefNodeInfo.PDOObjRx[j].ObjectIndexList.Count; k++)
                        {
                            if (CanOInfo.pMandatoryObjects.SupportedList[i] == DefNodeInfo.PDOObjRx[j].ObjectIndexList[k].ObjectIndex)
                            {
                                TmpPDOObj1 = DefNodeInfo.PDOObjRx[j].ObjectIndexList[k];
                                TmpPDOObj1.ObjType = ObjectsTypeEnum.MandatoryObjects;
                                TmpPDOObj1.ObjListIndex = i;
                                TmpPDOObj1.IsExistObjects = true;
                                DefNodeInfo.PDOObjRx[j].ObjectIndexList[k] = TmpPDOObj1;
                            }
                        }
                        for (k = 0; k < DefNodeInfo.PDOObjTx[j].ObjectIndexList.Count; k++)
                        {
                            if (CanOInfo.pMandatoryObjects.SupportedList[i] == DefNodeInfo.PDOObjTx[j].ObjectIndexList[k].ObjectIndex)
                            {
                                TmpPDOObj1 = DefNodeInfo.PDOObjTx[j].ObjectIndexList[k];
                                TmpPDOObj1.ObjType = ObjectsTypeEnum.MandatoryObjects;
                                TmpPDOObj1.ObjListIndex = i;
                                TmpPDOObj1.IsExistObjects = true;
                                DefNodeInfo.PDOObjTx[j].ObjectIndexList[k] = TmpPDOObj1;
                            }
                        }

                    }


                }


                // The manufacturer section runs last and overrides either earlier tag for the same
                // index. Entries found in none of the three sections keep IsExistObjects false.
                for (i = 0; i < CanOInfo.pManufacturerObjects.SupportedList.Length; i++)
                {
                    for (j = 0; j < 4; j++)
                    {
                        for (k = 0; k < DefNodeInfo.PDOObjRx[j].ObjectIndexList.Count; k++)
                        {
                            if (CanOInfo.pManufacturerObjects.SupportedList[i] == DefNodeInfo.PDOObjRx[j].ObjectIndexList[k].ObjectIndex)
                            {
                                TmpPDOObj1 = DefNodeInfo.PDOObjRx[j].ObjectIndexList[k];
                                TmpPDOObj1.ObjType = ObjectsTypeEnum.ManufacturerObjects;
                                TmpPDOObj1.ObjListIndex = i;
                                TmpPDOObj1.IsExistObjects = true;
                                DefNodeInfo.PDOObjRx[j].ObjectIndexList[k] = TmpPDOObj1;
                            }
                        }
                        for (k = 0; k < DefNodeInfo.PDOObjTx[j].ObjectIndexList.Count; k++)
                        {
                            if (CanOInfo.pManufacturerObjects.SupportedList[i] == DefNodeInfo.PDOObjTx[j].ObjectIndexList[k].ObjectIndex)
                            {
                                TmpPDOObj1 = DefNodeInfo.PDOObjTx[j].ObjectIndexList[k];
                                TmpPDOObj1.ObjType = ObjectsTypeEnum.ManufacturerObjects;
                                TmpPDOObj1.ObjListIndex = i;
                                TmpPDOObj1.IsExistObjects = true;
                                DefNodeInfo.PDOObjTx[j].ObjectIndexList[k] = TmpPDOObj1;
                            }
                        }

                    }


                }



            }


        }




    }


    /// <summary>
    /// Default PDO tables derived from one EDS. EDSList.Init fills PDOObjRx and PDOObjTx with four
    /// slots each and sets _SDOObjects to null.
    /// </summary>
    [Serializable]
    public class DefaultNodeInfo
    {
        public bool IsExistEDS;



        public int NodeID;
        public string ProductName;
        public string UserProductName;



        public PDOObjects[] PDOObjRx;
        public PDOObjects[] PDOObjTx;

        public SDOObjects _SDOObjects;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DefaultNodeInfo()
        {
        }
    }




    #region 用户配置网络列表
    /// <summary>
    /// SDO对象
    /// </summary>
    [Serializable]
    public class SDOObjects
    {
        /// <summary>
        /// May be null; Copy_SDOObj treats null like an empty list.
        /// </summary>
        public List<SDONode> SDONodeList;


        /// <summary>
        /// 配置信息拷贝
        /// </summary>
        /// <returns>拷贝后的对象</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SDOObjects Copy_SDOObj( )
        {
            // Returns a new SDOObjects whose list is never null. A null source list gives an empty
            // list; otherwise the elements are appended in order, so adding or removing nodes on
            // the copy leaves this list unchanged.
            SDOObjects mSDOObj = new SDOObjects();


            mSDOObj.SDONodeList = new List<SDONode>();
            if (SDONodeList != null)
            {
                SDONode Tmp = new SDONode();
                for (int i = 0; i < SDONodeList.Count; i++)
                {
                    Tmp = new SDONode();
                    Tmp = SDONodeList[i];
                    mSDOObj.SDONodeList.Add(Tmp);
                }
            }
            


            return mSDOObj;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SDOObjects()
        {
        }
    }


    /// <summary>
    /// PDO对象
    /// </summary>
    [Serializable]
    public class PDOObjects
    {
        /// <summary>
        /// Together with ObjListIndex, this names the dictionary section and the position where
        /// EDSList.Init found the object.
        /// </summary>
        public ObjectsTypeEnum ObjType;

        public int ObjListIndex;
        /// <summary>
        /// The dictionary entry this object resolves through. XmlSerializer skips it, and
        /// Copy_PDOObj shares it rather than duplicating it.
        /// </summary>
        [XmlIgnore]
        public CanOpenInfo.SupportedInfo pSupportedInfo;
        /// <summary>
        /// Set when the object's index was found in the dictionary; for a slot, when its
        /// communication index is listed among the optional objects.
        /// </summary>
        public bool IsExistObjects;

        /// <summary>
        /// EDSList.Init sets this on a slot once the slot has at least one mapping entry.
        /// GetOutPutList and GetInPutList skip slots where it is false.
        /// </summary>
        public bool IsUse;



        /// <summary>
        /// For a slot, its communication index, such as 0x1400 + n. For a mapping entry, the mapped
        /// object's index and sub-index.
        /// </summary>
        public int ObjectIndex;
        public int ObjectSubIndex;


        /// <summary>
        /// Defaults read from the EDS by IniData. eInhibitTime and eEventTime stay -1 when the
        /// dictionary gives no value for them.
        /// </summary>
        public int  eCOB_ID;
        public int  eTrnmsonType;
        public int  eInhibitTime;
        public int  eEventTime;



        /// <summary>
        /// The configured values. GetOutPutList and GetInPutList read COB_ID and TrnmsonType from
        /// these fields, not from the e-prefixed defaults.
        /// </summary>
        public int  COB_ID;
        public int  TrnmsonType;
        public int  InhibitTime;
        public int  EventTime;

        



        /// <summary>
        /// EDSList.Init leaves this null on the mapping entries themselves. When it is null,
        /// IniData sets only its -1 markers, and the output builders skip a slot.
        /// </summary>
        public List<PDOObjects> ObjectIndexList;




        /// <summary>
        /// 配置信息拷贝
        /// </summary>
        /// <returns>拷贝后的对象</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PDOObjects Copy_PDOObj()
        {
            // Deep copy. Scalar fields are copied, the mapping list is rebuilt from recursive
            // copies, and pSupportedInfo is the only reference left shared.
            PDOObjects mPDOObj = new PDOObjects();

            mPDOObj.ObjType = this.ObjType;
            mPDOObj.ObjListIndex = this.ObjListIndex;
            mPDOObj.pSupportedInfo = this.pSupportedInfo;
            mPDOObj.IsUse = this.IsUse;
            mPDOObj.IsExistObjects = this.IsExistObjects;
            mPDOObj.ObjectIndex = this.ObjectIndex;
            mPDOObj.ObjectSubIndex = this.ObjectSubIndex;
            
            mPDOObj.COB_ID = this.COB_ID;                   
            mPDOObj.TrnmsonType = this.TrnmsonType;             
            mPDOObj.InhibitTime = this.InhibitTime;             
            mPDOObj.EventTime = this.EventTime;


            mPDOObj.eCOB_ID = this.eCOB_ID;
            mPDOObj.eTrnmsonType = this.eTrnmsonType;
            mPDOObj.eInhibitTime = this.eInhibitTime;
            mPDOObj.eEventTime = this.eEventTime;


            // The copy always gets a non-null list, so a mapping entry whose list was null comes
            // back with an empty one.
            mPDOObj.ObjectIndexList = new List<PDOObjects>();
            if (this.ObjectIndexList != null)
            {
                PDOObjects SubPDOObj;

                for (int i = 0; i < this.ObjectIndexList.Count; i++)
                {
                    SubPDOObj = new PDOObjects();
                    SubPDOObj = this.ObjectIndexList[i].Copy_PDOObj();
                    mPDOObj.ObjectIndexList.Add(SubPDOObj);
                }
            }
            return mPDOObj;
        }



        /// <summary>
        /// 获取对象列表的所有数据类型字节数
        /// </summary>
        /// <returns>字节数</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int GetDataTypeByte()
        {
            // Sums the byte size of every mapping entry that resolves to dictionary data; entries
            // without pSupportedInfo add nothing. If CanOpenInfo.GetDataTypeByte gives sizes 2 and
            // 1, the result is 3. An empty or null list gives 0.
            int count = 0;
            
            if (this.ObjectIndexList != null)
            {
                PDOObjects mPDOObj;

                for (int i = 0; i < this.ObjectIndexList.Count; i++)
                {
                    mPDOObj = this.ObjectIndexList[i];
                    if(mPDOObj.pSupportedInfo == null)
                        continue;

                    // Resolves through GetSupportedInfo, so the data type of the sub-entry, not of
                    // the parent object, sets the size.
                    count += CanOpenInfo.GetDataTypeByte((DataTypeEnum)mPDOObj.GetSupportedInfo().DataType);
                }
            }

            return count;
        }

        /// <summary>
        /// 获取对象数据
        /// </summary>
        /// <returns>对象数据</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public CanOpenInfo.SupportedInfo GetSupportedInfo()
        {
           // Resolves this object's dictionary data. It returns null when unset, the sub-entry
           // whose SubIndex equals ObjectSubIndex when the object has sub-entries, and the parent
           // object otherwise.
           if(this.pSupportedInfo == null)
                return this.pSupportedInfo;


           if (this.pSupportedInfo.SubNumber > 0)
            {

                // Linear search; the first sub-entry with a matching SubIndex wins.
                for (int i = 0; i < this.pSupportedInfo.SupportedInfoList.Length; i++)
                {

                    if (this.pSupportedInfo.SupportedInfoList[i].SubIndex == this.ObjectSubIndex)
                    {
                        return this.pSupportedInfo.SupportedInfoList[i];
                    }

                }
            }
            else
            {
                return this.pSupportedInfo;
            }
           

           
            // Reached when no sub-entry matches, so callers get the parent object rather than
            // null.
            return this.pSupportedInfo;

        }




        


        /// <summary>
        /// 初始化对象数据
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void IniData(int pNodeID)
        {
            // Loads the EDS default communication parameters into the e-prefixed fields. Only a
            // slot with a non-null mapping list and dictionary data is read. Otherwise only the
            // two -1 markers are set, and eCOB_ID and eTrnmsonType keep their earlier values.
            int i;
            // -1 marks the inhibit and event times as absent. They are replaced only when the
            // dictionary has sub-entry 3 or 5.
            this.eInhibitTime = -1;
            this.eEventTime = -1;
            if (this.ObjectIndexList != null)
            {
                if (this.pSupportedInfo == null)
                    return;

                for (i = 0; i < this.pSupportedInfo.SupportedInfoList.Length; i++)
                {
                    // Null sub-entries are skipped instead of ending the scan.
                    if (this.pSupportedInfo.SupportedInfoList[i] == null)
                        continue;

                    switch (this.pSupportedInfo.SupportedInfoList[i].SubIndex)
                    {
                        // Sub-entries 0 and 4 are passed over; only 1, 2, 3 and 5 fill fields.
                        case 0x00:
                            break;
                        case 0x01:
                            // Only the low 16 bits are kept, so a default of 0x80000181 becomes
                            // 0x0181.
                            this.eCOB_ID = NodeConfig.StrToInt(this.pSupportedInfo.SupportedInfoList[i].DefaultValue) & 0xFFFF;
                            break;
                        case 0x02:
                            this.eTrnmsonType = NodeConfig.StrToInt(this.pSupportedInfo.SupportedInfoList[i].DefaultValue);
                            break;
                        case 0x03:
                            this.eInhibitTime = NodeConfig.StrToInt(this.pSupportedInfo.SupportedInfoList[i].DefaultValue);
                            break;
                        case 0x04:
                            break;
                        case 0x05:
                            this.eEventTime = NodeConfig.StrToInt(this.pSupportedInfo.SupportedInfoList[i].DefaultValue);
                            break;

                    }

                }
               
            }
        }






        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public PDOObjects()
        {
        }
    }





    /// <summary>
    /// 网络列表
    /// </summary>
    [Serializable]
    public class NodeList
    {
        /// <summary>
        /// XmlSerializer skips this field, so it reads back as false after loading from XML.
        /// </summary>
        [XmlIgnore]
        public bool IsExistEDS;
        public int NodeID;
        public string ProductName;
        public string UserProductName;




        /// <summary>
        /// Dictionary data that exists only at runtime. After loading from XML it is null until set
        /// again.
        /// </summary>
        [XmlIgnore]
        public CanOpenInfo CanOInfo;


        /// <summary>
        /// This node's receive and transmit slots. GetOutPutList reads PDOObjRx and GetInPutList
        /// reads PDOObjTx.
        /// </summary>
        public PDOObjects[] PDOObjRx;
        public PDOObjects[] PDOObjTx;





        /// <summary>
        /// Shared, not duplicated, by Copy_Node.
        /// </summary>
        public SDOObjects _SDOObjects;


        /// <summary>
        /// Copy_Node copies the identity fields, shares _SDOObjects and CanOInfo with the original,
        /// and deep-copies the PDO slots through Copy_PDOObj.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeList Copy_Node()
        {
            
            NodeList mUserConfList = new NodeList();

            mUserConfList._SDOObjects = _SDOObjects;


            mUserConfList.IsExistEDS = IsExistEDS;
            mUserConfList.NodeID = NodeID;
            mUserConfList.ProductName = ProductName;
            mUserConfList.UserProductName = UserProductName;
            mUserConfList.CanOInfo = CanOInfo;
            int k = 0;

            // Without receive slots, the copy returns with both slot arrays null, even if this
            // node has transmit slots.
            if (PDOObjRx == null)
            { return mUserConfList; }

            // The copy always has four slots per direction. The loop runs over PDOObjRx.Length, so
            // that array must hold at most four slots, the transmit array must be at least as
            // long, and every slot copied must be non-null.
            mUserConfList.PDOObjRx = new PDOObjects[4];
            mUserConfList.PDOObjTx = new PDOObjects[4];


            for (k = 0; k < PDOObjRx.Length; k++)
            {
                mUserConfList.PDOObjRx[k] = new PDOObjects();
                mUserConfList.PDOObjTx[k] = new PDOObjects();
                mUserConfList.PDOObjRx[k] = PDOObjRx[k].Copy_PDOObj();
                mUserConfList.PDOObjTx[k] = PDOObjTx[k].Copy_PDOObj();
                
            }






            return mUserConfList;
        }



        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeList()
        {
        }
    }




    /// <summary>
    /// 用户配置网络列表
    /// </summary>
    [Serializable]
    public struct UserConfListStruct
    {
        public int Num;
        public int NodeID;
        public string NodeName;
        public int IsMaster;
        public int BaudRate;
        public int COB_ID;
        public int SynchrCycle;
        public int HeartBeatTime;

        /// <summary>
        /// The nodes of the network; GetOutPutList and GetInPutList expand each one into records.
        /// </summary>
        public List<NodeList> _NodeList;


        /// <summary>
        /// 配置信息初始化
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Init()
        {
            // Init resets only the scalar settings; Num and _NodeList keep whatever they held.
            this.NodeID = 0x01;
            this.NodeName = "";
            this.IsMaster = 0;
            this.BaudRate = 0x04;
            this.COB_ID = 0x80;
            this.SynchrCycle = 50;
            this.HeartBeatTime = 200;
        }



        /// <summary>
        /// 获取输出对象列表
        /// </summary>
        /// <returns>成功返回ture,失败返回false</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool GetOutPutList(out List<OutPut> TmpOutPutList )
        {
            // OutPut is a value type, so one local is filled field by field and each Add stores a
            // separate copy of its current contents.
            TmpOutPutList = new List<OutPut>();
            OutPut mOutPut;
            CanOpenInfo.SupportedInfo subSupportedInfo;

            int i, j, k;
            int count = 0, index = 0, CanOutCount = 0;
            // No nodes counts as success, with an empty list.
            if( this._NodeList == null)
                return true;

            // index is shared across all nodes and slots, so PDO numbers carry on from one node to
            // the next. CanOutCount restarts for each node.
            for (j = 0; j < this._NodeList.Count; j++)
            {
                if (this._NodeList[j].PDOObjRx== null)
                    continue;

                CanOutCount = 0;
                for (i = 0; i < this._NodeList[j].PDOObjRx.Length; i++)
                {
                    count = 0;
                    // Each slot in the array must be non-null; only a null mapping list or an
                    // unused slot is skipped.
                    if (this._NodeList[j].PDOObjRx[i].ObjectIndexList == null)
                        continue;
                    if (!this._NodeList[j].PDOObjRx[i].IsUse)
                        continue;

                    // Header records for the PDO. Sub 1 of 0x1800 + index carries the slot's
                    // COB_ID; then sub 2 carries the transmission type in the same COB_ID field,
                    // with length 1.
                    mOutPut.ObjT = 1;
                    mOutPut.NodeID = this._NodeList[j].NodeID;
                    mOutPut.Name = "";
                    mOutPut.Index = (short)(0x1800 + index);
                    mOutPut.Sub = (byte)1;
                    mOutPut.DataLength = 4;
                    mOutPut.COB_ID = this._NodeList[j].PDOObjRx[i].COB_ID;
                    TmpOutPutList.Add(mOutPut);
                    mOutPut.Sub = (byte)2;
                    mOutPut.DataLength = 1;
                    mOutPut.COB_ID = this._NodeList[j].PDOObjRx[i].TrnmsonType;
                    TmpOutPutList.Add(mOutPut);

                 
                    // Sub 0 of 0x1A00 + index carries the slot's total mapped byte count, not a
                    // count of entries.
                    mOutPut.ObjT = 1;
                    mOutPut.NodeID = this._NodeList[j].NodeID;
                    mOutPut.Name = "";
                    mOutPut.Index = (short)(0x1A00 + index);
                    mOutPut.Sub = (byte)0;
                    mOutPut.DataLength = 1;
                    mOutPut.COB_ID = this._NodeList[j].PDOObjRx[i].GetDataTypeByte();
                    TmpOutPutList.Add(mOutPut);





                    // Writes one record per data byte of each mapped object; entries that resolve
                    // to nothing are skipped.
                    for (k = 0; k < this._NodeList[j].PDOObjRx[i].ObjectIndexList.Count; k++)
                    {
                        subSupportedInfo = this._NodeList[j].PDOObjRx[i].ObjectIndexList[k].GetSupportedInfo();
                        if (subSupportedInfo == null)
                            continue;

                        for (int z = CanOpenInfo.GetDataTypeByte(
                                  (DataTypeEnum)subSupportedInfo.DataType),m=0; m < z;m++)
                        {
                            mOutPut.ObjT = 2;
                            mOutPut.NodeID = this._NodeList[j].NodeID;
                            mOutPut.Name = subSupportedInfo.ParameterName;
                            mOutPut.Index = (short)(0x1A00 + index);
                            // Sub numbers cycle from 1 to 8 by byte within this PDO. A 2-byte and
                            // a 1-byte object give subs 1, 2 and 3, and a ninth byte would get sub
                            // 1 again.
                            mOutPut.Sub = (byte)((count % 8) + 1);
                            mOutPut.DataLength = 4;
                            mOutPut.COB_ID = this._NodeList[j].PDOObjRx[i].COB_ID;
                            TmpOutPutList.Add(mOutPut);
                            count++;

                            CanOutCount++;
                        }

             
                    }

                    // The PDO number advances only when this slot produced byte records. A slot
                    // with none keeps its header records, and the next slot reuses its number.
                    if (count != 0)
                    {
                        index++;
                        // Once index passes 0x20, the build stops with false, and the records
                        // already added stay in TmpOutPutList.
                        if (index > 0x20)
                            return false;
                    }



                }

                // If a node has an odd number of byte records, one all-zero record with ObjT 0 is
                // added, so 3 byte records become 4 entries.
                if ((CanOutCount % 2) == 1)
                {
                    mOutPut.ObjT = 0;
                    mOutPut.NodeID = 0;
                    mOutPut.Name = "";
                    mOutPut.Index = (short)(0);
                    mOutPut.Sub = (byte)(0);
                    mOutPut.DataLength = 0;
                    mOutPut.COB_ID = 0;

                    TmpOutPutList.Add(mOutPut);
                }
               

            }
            return true;
        }



        /// <summary>
        /// 获取输入对象列表
        /// </summary>
        /// <returns>成功返回ture,失败返回false</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool GetInPutList(out List<OutPut> TmpOutPutList)
        {
            // Mirrors GetOutPutList over the transmit slots in PDOObjTx, with the headers at
            // 0x1400 + index and the mapping at 0x1600 + index.
            TmpOutPutList = new List<OutPut>();
            OutPut mOutPut;
            CanOpenInfo.SupportedInfo subSupportedInfo;

            int i, j, k;
            int count = 0, index = 0, CanOutCount = 0;
            if (this._NodeList == null)
                return true;

            for (j = 0; j < this._NodeList.Count; j++)
            {
                if (this._NodeList[j].PDOObjTx == null)
                    continue;

                CanOutCount = 0;

                for (i = 0; i < this._NodeList[j].PDOObjTx.Length; i++)
                {
                    count = 0;
                    if (this._NodeList[j].PDOObjTx[i].ObjectIndexList == null)
                        continue;
                    if (!this._NodeList[j].PDOObjTx[i].IsUse)
                        continue;

                    // Only the COB_ID record is written for 0x1400 + index; unlike the output
                    // side, there is no transmission-type record.
                    mOutPut.ObjT = 1;
                    mOutPut.NodeID = this._NodeList[j].NodeID;
                    mOutPut.Name = "";
                    mOutPut.Index = (short)(0x1400 + index);
                    mOutPut.Sub = (byte)1;
                    mOutPut.DataLength = 4;
                    mOutPut.COB_ID = this._NodeList[j].PDOObjTx[i].COB_ID;
                    TmpOutPutList.Add(mOutPut);


                    mOutPut.ObjT = 1;
                    mOutPut.NodeID = this._NodeList[j].NodeID;
                    mOutPut.Name = "";
                    mOutPut.Index = (short)(0x1600 + index);
                    mOutPut.Sub = (byte)0;
                    mOutPut.DataLength = 1;
                    mOutPut.COB_ID = this._NodeList[j].PDOObjTx[i].GetDataTypeByte();
                    TmpOutPutList.Add(mOutPut);

                    // Byte records, sub numbering, PDO numbering, the 0x20 limit and odd-count
                    // padding follow the same rules as in GetOutPutList.
                    for (k = 0; k < this._NodeList[j].PDOObjTx[i].ObjectIndexList.Count; k++)
                    {
                        subSupportedInfo = this._NodeList[j].PDOObjTx[i].ObjectIndexList[k].GetSupportedInfo();
                        if (subSupportedInfo == null)
                            continue;

                        for (int z = CanOpenInfo.GetDataTypeByte(
                                  (DataTypeEnum)subSupportedInfo.DataType),m=0; m < z;m++)
                        {

                            mOutPut.ObjT = 2;
                            mOutPut.NodeID = this._NodeList[j].NodeID;
                            mOutPut.Name = subSupportedInfo.ParameterName;
                            mOutPut.Index = (short)(0x1600 + index);
                            mOutPut.Sub = (byte)((count % 8) + 1);
                            mOutPut.DataLength = 4;
                            mOutPut.COB_ID = this._NodeList[j].PDOObjTx[i].COB_ID;
                            TmpOutPutList.Add(mOutPut);
                            count++;

                            CanOutCount++;
                        }


                    }
                    if (count != 0)
                    {
                        index++;
                        if (index > 0x20)
                            return false;
                    }



                }

                if ((CanOutCount % 2) == 1)
                {
                    mOutPut.ObjT = 0;
                    mOutPut.NodeID = 0;
                    mOutPut.Name = "";
                    mOutPut.Index = (short)(0);
                    mOutPut.Sub = (byte)(0);
                    mOutPut.DataLength = 0;
                    mOutPut.COB_ID = 0;

                    TmpOutPutList.Add(mOutPut);
                }

            }
            return true;
        }







        /// <summary>
        /// 配置信息拷贝
        /// </summary>
        /// <returns>拷贝后的对象</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public UserConfListStruct Copy_User()
        {
            // Assigning this copies every scalar setting. _NodeList is then replaced, so the copy
            // never shares the node list, and a null source list gives an empty one.
            UserConfListStruct mUserConfList = this;

            mUserConfList._NodeList = new List<NodeList>();
            if (_NodeList == null)
            { return mUserConfList; }
            
            
            NodeList SubNodeList;
       
            for (int i = 0; i < _NodeList.Count; i++)
            {
                // Each node goes through Copy_Node, so the PDO slots are duplicated while the SDO
                // and dictionary data stay shared.
                SubNodeList = _NodeList[i].Copy_Node();
                mUserConfList._NodeList.Add(SubNodeList);
            }

            

            return mUserConfList;
        }








        /// <summary>
        /// 配置信息写入文件
        /// </summary>
        /// <param name="mPLC">PLC对象</param>
        /// <returns>成功返回OK,失败返回Common</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ErrCodeEnum WriteToFile(ELSAREL.LorsaTix.PLCforms.PLC mPLC, bool IsBinXML)
        {
            // The PLC's settings are copied into this struct before saving, so the instance this
            // is called on is overwritten. _NodeList is taken by reference, not copied.
            this.NodeID = mPLC.UserConfList.NodeID;
            this.NodeName = mPLC.UserConfList.NodeName;
            this.IsMaster = mPLC.UserConfList.IsMaster;
            this.BaudRate = mPLC.UserConfList.BaudRate;
            this.COB_ID = mPLC.UserConfList.COB_ID;
            this.SynchrCycle = mPLC.UserConfList.SynchrCycle;
            this.HeartBeatTime = mPLC.UserConfList.HeartBeatTime;
            this._NodeList = mPLC.UserConfList._NodeList;


            // The path is the user data folder, then the PLC name, then \CanOpenConf.xml. IsBinXML
            // is passed unchanged to AppHelper.SerializeToFile.
            if (AppHelper.SerializeToFile(this, AppHelper.UserDataFolder + mPLC.Info.Name + @"\CanOpenConf.xml", IsBinXML))
                return ErrCodeEnum.OK;

            return ErrCodeEnum.Common;

        }

        /// <summary>
        /// 从文件读取配置信息
        /// </summary>
        /// <param name="mPLC">PLC对象</param>
        /// <returns>成功返回OK,失败返回Common</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ErrCodeEnum ReadFromFile(ELSAREL.LorsaTix.PLCforms.PLC mPLC, bool IsBinXML)
        {
            bool bRetn;

            
            // Must match the path WriteToFile uses, since the file is found by PLC name.
            string DataPath = AppHelper.UserDataFolder + mPLC.Info.Name + @"\CanOpenConf.xml";


            // Boxing copies this struct, so the loaded data ends up in mObj and then in
            // mPLC.UserConfList, not in the instance the method is called on.
            object mObj = this;
            bRetn = AppHelper.DeserializeFromFile(ref mObj, DataPath, IsBinXML);

            if (bRetn)
            {
                mPLC.UserConfList = (UserConfListStruct)mObj;

            }
            else
                return ErrCodeEnum.Common;



            // The CanOpen window for this PLC is fetched and its timer1 enabled only after a
            // successful load. A failed load returns Common before reaching this point.
            CanOpen canopenUI = CanOpen.GetInstance(mPLC, true);
            canopenUI.timer1.Enabled = true;
            return ErrCodeEnum.OK;
        }



    }
    #endregion
}
