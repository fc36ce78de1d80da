/*
 * Edits a PLC's CANopen network and turns it into the binary files the controller receives. The
 * form keeps a library of imported EDS device descriptions (EDSList.xml in the EDS folder) and the
 * node list in the static _UserConfListStruct, which other forms read through
 * CanOpen._UserConfListStruct. Adding, editing, pasting or deleting nodes binds each node to its
 * EDS data by product name and redraws the list views. GenerateCANopenFile has mGetConfigData
 * flatten the configuration into MasterArray and SlaveArray, then serialises them with GetMas,
 * GetSlv, GetSDO and GetNodeConfig into two files carrying lengths and CRC16 values. Check
 * validates node IDs and PDO capacity before a download.
 */
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using ELSAREL.LorsaTix.PLCforms;
using App.Logging;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.Communication;

namespace CanOpen
{
    /// <summary>
    /// CANopen网络配置窗体
    /// </summary>
    public partial class CanOpen : Form
    {
        /// <summary>
        /// Folder, ending in a backslash, that holds the imported EDS copies, EDSList.xml and
        /// UserConfList.xml. File names are appended to it directly, and IsInEDSFolder compares
        /// paths against it.
        /// </summary>
        public static string EDSFilePath = System.Windows.Forms.Application.StartupPath + "\\EDS Files\\";

        /// <summary>
        /// PLC whose configuration is being edited. It is static, so the last call to GetInstance
        /// or to the PLC constructor decides which PLC Check and BtnInLinesClick write to.
        /// </summary>
        public static PLC _PLC;

        /// <summary>
        /// Node editor last obtained from NodeConfig.GetInstance; each bind or edit replaces it.
        /// </summary>
        NodeConfig _NodeConfig;

        /// <summary>
        /// 导入的EDS设备库
        /// </summary>
        public static ImportEDSList _ImportEDSList;
        /// <summary>
        /// 读写CANOpen信息的列表结构
        /// </summary>
        public static UserConfListStruct _UserConfListStruct;

        /// <summary>
        /// 剪贴板中从站列表的数据格式
        /// </summary>
        private const string NodeClipboardFormat = "CanOpenNodeList";

        /// <summary>
        /// Single form handed out by GetInstance; a new one is created only when none exists or the
        /// previous one was disposed.
        /// </summary>
        static CanOpen _instance = null;
        /// <summary>
        /// With b true the form edits pPLC.UserConfList itself; with b false it edits the object
        /// returned by Copy_User, and the PLC only gets the edits when BtnInLinesClick assigns them
        /// back. The static fields are set after the form is constructed, so the lists filled in
        /// the constructor show the previous configuration until CANOpen_Load redraws them.
        /// </summary>
        public static CanOpen GetInstance(PLC pPLC,bool b)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new CanOpen();
            }
            _PLC = pPLC;
            if (b)
                _UserConfListStruct = pPLC.UserConfList;
            else
                _UserConfListStruct = pPLC.UserConfList.Copy_User();
            return _instance;
        }

        /// <summary>
        /// Flat lists of master object writes and per-slave object writes. mGetConfigData rebuilds
        /// them on every GenerateCANopenFile call, and GetMas and GetSlv read them.
        /// </summary>
        List<MasterStruct> MasterArray;
        List<SlaveStruct> SlaveArray;

        /// <summary>
        /// Output and input mapping lists produced by GetOutPutList and GetInPutList. Every caller
        /// regenerates them before reading. A false result from either is handled as too many PDOs
        /// (PDO_NotEnough, AddFail_PDO).
        /// </summary>
        List<OutPut> OutPutList;
        List<OutPut> InPutList;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CanOpen()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.components = null;
            this._NodeConfig = null;
            // -1 means no row of listView1 is painted as selected; ListView1ItemSelectionChanged
            // depends on this starting value.
            this.nLastSelectedIndex = -1;
            InitializeComponent();
            // InitForm loads the EDS library and fills the list views, so it must run after
            // InitializeComponent has created the controls.
            InitForm();   
        }

        /// <summary>
        /// 下载前检查用的构造函数：配置取该PLC的UserConfList
        /// </summary>
        public CanOpen(PLC pPLC)
            : this()
        {
            // These are assigned after this() has run InitForm, so the lists drawn there do not
            // show pPLC's nodes; Check does not use the views. This constructor works on
            // pPLC.UserConfList directly, not on a copy.
            _PLC = pPLC;
            _UserConfListStruct = pPLC.UserConfList;
        }

        /// <summary>
        /// 检查方案的合理性：每个从站有EDS、站号不重复且不是主站号、PDO数量不超限。
        /// 不合理时PLC.CANopenList/CANListItem指向出错的从站，返回false
        /// </summary>
        public bool Check()
        {
            // CANopenList and CANListItem tell the caller which node failed; -1 means none.
            _PLC.CANopenList = _UserConfListStruct._NodeList;
            _PLC.CANListItem = -1;
            // A missing or empty node list always passes.
            if (_UserConfListStruct._NodeList == null || _UserConfListStruct._NodeList.Count == 0) return true;
            // Called with null arguments, so nodes whose product is in the EDS library have
            // CanOInfo before the tests below.
            Timer1Tick(null, null);            //绑定EDS，生成PDO对象
            for (int i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                NodeList node = _UserConfListStruct._NodeList[i];
                // A node fails when it has no EDS data, its ID is outside 1–127, it equals the
                // master's NodeID, or an earlier node has the same ID. FindIndex returns the first
                // match, so with IDs 5, 7, 5 the check fails at i = 2, not at i = 0.
                if (node.CanOInfo == null || node.NodeID < 1 || node.NodeID > 127 || node.NodeID == _UserConfListStruct.NodeID
                    || _UserConfListStruct._NodeList.FindIndex(delegate(NodeList x) { return x.NodeID == node.NodeID; }) != i)
                {
                    _PLC.CANListItem = i;
                    return false;
                }
            }
            // A PDO overflow cannot be traced to one node, so the last node is reported.
            if (!_UserConfListStruct.GetOutPutList(out OutPutList) || !_UserConfListStruct.GetInPutList(out InPutList))
            {
                _PLC.CANListItem = _UserConfListStruct._NodeList.Count - 1;
                return false;
            }
            return true;
        }


        /// <summary>
        /// 生成配置文件
        /// </summary>
        public void GenerateCANopenFile()
        {
            // MasterArray stays empty only when mGetConfigData returns early: for a null node
            // list, or for an empty one when IsMaster is 0.
            mGetConfigData();
            if (MasterArray.Count == 0)     //无默认配置信息
            {
                // With no configuration the first file is written empty and the second file gets
                // only this fixed 8-byte block.
                byte[] btCRC = { 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x00, 0xFF, 0xFF };
                // The first path, AppHelper.LogFolder, receives the master block. The second,
                // AppHelper.UpdateFolder, receives the slave table, SDO records, node-ID block and
                // trailing length/CRC block.
                System.IO.File.WriteAllBytes(AppHelper.LogFolder, new byte[0]);
                System.IO.File.WriteAllBytes(AppHelper.UpdateFolder, btCRC);
            }
            else    //有默认配置信息
            {
                // btCRC layout: bytes 0–1 hold the master block length, 2–3 its CRC16, 4–5 the
                // second file's length without these 8 bytes, and 6–7 its CRC16. Lengths are
                // stored low byte first, and only their low 16 bits are kept.
                byte[] btCRC = new byte[8];
                byte[] btMaster;
                byte[] btSlave;
                byte[] btConfig;
                byte[] btTotal;
                // Counts SDO records; GetSDO adds to it through ref, so it must start at 0.
                int nSDO = 0;
                //1-CANmaster
                btMaster = GetMas();
                System.IO.File.WriteAllBytes(AppHelper.LogFolder, btMaster);
                //计算CRC16
                btCRC[0] = (byte)(btMaster.Length);
                btCRC[1] = (byte)(btMaster.Length >> 8);
                Modbus.CRC16(btMaster, btMaster.Length, out btCRC[3], out btCRC[2]);
                //2设备SDO的参数设定

                btSlave = GetSDO(ref nSDO);
                btConfig = GetNodeConfig();
                //2从站PDO的核心配置
                btMaster = GetSlv();
                btMaster[0] = (byte)(SlaveArray.Count + nSDO);
                btMaster[1] = (byte)((SlaveArray.Count + nSDO) >> 8);
                btMaster[2] = (byte)((SlaveArray.Count + nSDO) >> 16);
                btMaster[3] = (byte)((SlaveArray.Count + nSDO) >> 24);

                // The total is the slave table, then the SDO records, then the node-ID block, then
                // 8 spare bytes at the end that later receive btCRC.
                btTotal = new byte[btMaster.Length + btSlave.Length + 8 + btConfig.Length];
                Array.Copy(btMaster, 0, btTotal, 0, btMaster.Length);
                Array.Copy(btSlave, 0, btTotal, btMaster.Length, btSlave.Length);
                Array.Copy(btConfig, 0, btTotal, btMaster.Length + btSlave.Length, btConfig.Length);

                //从站PDO的核心配置
                btCRC[4] = (byte)(btTotal.Length - 8);
                btCRC[5] = (byte)((btTotal.Length - 8) >> 8);
                Modbus.CRC16(btTotal, btTotal.Length - 8, out btCRC[7], out btCRC[6]);
                Array.Copy(btCRC, 0, btTotal, btTotal.Length - 8, 8);
                System.IO.File.WriteAllBytes(AppHelper.UpdateFolder, btTotal);
            }
        }

        /// <summary>
        /// 获得数据内容;
        /// </summary>
        void mGetConfigData()
        {
            // The success flags are not acted on here; only the lists are used.
            bool bMaster = _UserConfListStruct.GetOutPutList(out OutPutList);
            bMaster = _UserConfListStruct.GetInPutList(out InPutList);

            // The lists are created once and cleared on each call, so repeated generation does not
            // accumulate records.
            if (MasterArray == null) MasterArray = new List<MasterStruct>();
            if (SlaveArray == null) SlaveArray = new List<SlaveStruct>();
            MasterArray.Clear();
            SlaveArray.Clear();


            // This byte is shifted into the top byte of the 0x1005 value below. With IsMaster 0
            // and COB_ID 0x80 the entry becomes 0x40000080, while any other IsMaster leaves the
            // COB_ID as it is. In CANopen, bit 30 of 0x1005 makes the device produce SYNC.
            byte btTab = 0x40;             //主机还是从机
            if (_UserConfListStruct.IsMaster == 0)
            {
                if (_UserConfListStruct._NodeList == null)
                {
                    return;
                }
                if (_UserConfListStruct._NodeList.Count == 0)
                {
                    return;
                }
            }
            else
                btTab = 0;
            SlaveStruct sts;
            NodeList nTmp;
            int i = 0, j = 0, k = 0;

            // Reached when IsMaster is nonzero. A null list ends here with MasterArray empty,
            // while an empty list goes on to add the master objects.
            if (_UserConfListStruct._NodeList == null) return;
            for (i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                // Nodes are processed in list order, and within a node all receive PDOs come
                // before transmit PDOs; the records keep this order in the output file.
                nTmp = _UserConfListStruct._NodeList[i];
                //遍历RPDO
                for (j = 0; j < nTmp.PDOObjRx.Length; j++)
                {
                    // Each enabled receive PDO is reprogrammed in the CANopen order. First its
                    // COB-ID is written with bit 31 set, then the real COB-ID, then the mapping
                    // count is set to 0, then each mapping entry is written, and finally the
                    // count.
                    if (!nTmp.PDOObjRx[j].IsUse) continue;
                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)nTmp.PDOObjRx[j].ObjectIndex;
                    sts.SubIndex = 1;
                    // int.MinValue is 0x80000000, so only bit 31 is set; in CANopen that marks the
                    // PDO invalid while its mapping is rewritten.
                    sts.Data = int.MinValue;
                    sts.DataLength = 4;
                    // SlaveStruct is a struct, so Add stores a copy and sts can be overwritten for
                    // the next record.
                    SlaveArray.Add(sts);

                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)nTmp.PDOObjRx[j].ObjectIndex;
                    sts.SubIndex = 1;
                    sts.Data = (int)nTmp.PDOObjRx[j].COB_ID;
                    sts.DataLength = 4;
                    SlaveArray.Add(sts);

                    sts.NodeID = (byte)(nTmp.NodeID);
                    // Mapping parameters sit at the communication index + 0x200, e.g. 0x1400 maps
                    // to 0x1600. Sub 0 is cleared first because CANopen accepts mapping changes
                    // only while the count is zero.
                    sts.Index = (short)(nTmp.PDOObjRx[j].ObjectIndex + 0x0200);
                    sts.SubIndex = 0;
                    sts.Data = 0;
                    sts.DataLength = 1;
                    SlaveArray.Add(sts);

                    for (k = 0; k < nTmp.PDOObjRx[j].ObjectIndexList.Count; k++)
                    {
                        // Entries whose object does not exist are not written; the subindex comes
                        // from the entry's position k in the list.
                        if (!nTmp.PDOObjRx[j].ObjectIndexList[k].IsExistObjects) continue;
                        CanOpenInfo.SupportedInfo pSupportedInfo = nTmp.PDOObjRx[j].ObjectIndexList[k].pSupportedInfo;
                        // The mapping word puts the object index in the top 16 bits, its subindex
                        // in bits 8–15, and GetDataTypeByte's result times 8 in the low byte. For
                        // example, index 0x6200, sub 1 and a result of 1 give 0x62000108.
                        sts.Data = (int)(pSupportedInfo.Index << 16) + (nTmp.PDOObjRx[j].ObjectIndexList[k].ObjectSubIndex << 8) + CanOpenInfo.GetDataTypeByte((DataTypeEnum)nTmp.PDOObjRx[j].ObjectIndexList[k].GetSupportedInfo().DataType) * 8;

                        sts.NodeID = (byte)(nTmp.NodeID);
                        sts.Index = (short)(nTmp.PDOObjRx[j].ObjectIndex + 0x0200);
                        sts.SubIndex = (byte)(k + 1);
                        sts.DataLength = 4;
                        SlaveArray.Add(sts);
                    }

                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)(nTmp.PDOObjRx[j].ObjectIndex + 0x0200);
                    sts.SubIndex = 0;
                    // Writing the entry count last re-enables the mapping.
                    sts.Data = nTmp.PDOObjRx[j].ObjectIndexList.Count;
                    sts.DataLength = 1;
                    SlaveArray.Add(sts);
                }

                //遍历TPDO
                for (j = 0; j < nTmp.PDOObjTx.Length; j++)
                {
                    // Transmit PDOs follow the same sequence. Before the mapping is rewritten,
                    // they also set sub 2, the transmission type (1 byte), and subs 3 and 5, the
                    // inhibit time and event timer (2 bytes each).
                    if (!nTmp.PDOObjTx[j].IsUse) continue;
                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)nTmp.PDOObjTx[j].ObjectIndex;
                    sts.SubIndex = 1;
                    sts.Data = int.MinValue;
                    sts.DataLength = 4;
                    SlaveArray.Add(sts);

                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)nTmp.PDOObjTx[j].ObjectIndex;
                    sts.SubIndex = 1;
                    sts.Data = (int)nTmp.PDOObjTx[j].COB_ID;
                    sts.DataLength = 4;
                    SlaveArray.Add(sts);

                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)nTmp.PDOObjTx[j].ObjectIndex;
                    sts.SubIndex = 2;
                    sts.Data = (int)(nTmp.PDOObjTx[j].TrnmsonType);
                    sts.DataLength = 1;
                    SlaveArray.Add(sts);

                    // NodeID and Index carry over from the previous record, so only SubIndex,
                    // DataLength and Data change.
                    sts.SubIndex = 3;
                    sts.DataLength = 2;
                    sts.Data = nTmp.PDOObjTx[j].InhibitTime;
                    SlaveArray.Add(sts);

                    sts.SubIndex = 5;
                    sts.DataLength = 2;
                    sts.Data = nTmp.PDOObjTx[j].EventTime;
                    SlaveArray.Add(sts);

                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)(nTmp.PDOObjTx[j].ObjectIndex + 0x0200);
                    sts.SubIndex = 0;
                    sts.Data = 0;
                    sts.DataLength = 1;
                    SlaveArray.Add(sts);

                    for (k = 0; k < nTmp.PDOObjTx[j].ObjectIndexList.Count; k++)
                    {
                        if (!nTmp.PDOObjTx[j].ObjectIndexList[k].IsExistObjects) continue;
                        CanOpenInfo.SupportedInfo pSupportedInfo = nTmp.PDOObjTx[j].ObjectIndexList[k].pSupportedInfo;
                        sts.Data = (int)(pSupportedInfo.Index << 16) + (nTmp.PDOObjTx[j].ObjectIndexList[k].ObjectSubIndex << 8) + CanOpenInfo.GetDataTypeByte((DataTypeEnum)nTmp.PDOObjTx[j].ObjectIndexList[k].GetSupportedInfo().DataType) * 8;

                        sts.NodeID = (byte)(nTmp.NodeID);
                        sts.Index = (short)(nTmp.PDOObjTx[j].ObjectIndex + 0x0200);
                        sts.SubIndex = (byte)(k + 1);
                        sts.DataLength = 4;
                        SlaveArray.Add(sts);
                    }

                    sts.NodeID = (byte)(nTmp.NodeID);
                    sts.Index = (short)(nTmp.PDOObjTx[j].ObjectIndex + 0x0200);
                    sts.SubIndex = 0;
                    sts.Data = nTmp.PDOObjTx[j].ObjectIndexList.Count;
                    sts.DataLength = 1;
                    SlaveArray.Add(sts);
                }
            }
            
            //2 主机核心配置
            //核心配置

            MasterStruct mConfig;
            // 0x1005, 0x1006 and 0x1017 are the CANopen objects for the SYNC COB-ID, the
            // communication cycle period and the producer heartbeat time.
            mConfig.Index = (short)0x1005;
            mConfig.SubIndex = 0;
            mConfig.Data = (int)(_UserConfListStruct.COB_ID + (btTab << 24));
            mConfig.DataLength = 4;
            MasterArray.Add(mConfig);

            mConfig.Index = (short)0x1006;
            mConfig.SubIndex = 0;
            // SynchrCycle is scaled by 1000, so 10 is written as 10000; CANopen counts 0x1006 in
            // microseconds.
            mConfig.Data = (int)(_UserConfListStruct.SynchrCycle * 1000);
            mConfig.DataLength = 4;
            MasterArray.Add(mConfig);

            mConfig.Index = (short)0x1017;
            mConfig.SubIndex = 0;
            mConfig.Data = (int)(_UserConfListStruct.HeartBeatTime);
            mConfig.DataLength = 2;
            MasterArray.Add(mConfig);

            OutPut nTmp_Pt;
            int nInOutCnt = 0;
            // nInOutCnt counts mapping slots, and two slots share one object index. ObjT 0
            // reserves a slot without writing anything. ObjT 1 writes the entry's COB_ID to its
            // own index and sub without using a slot. ObjT 2 writes a mapping word and takes a
            // slot.
            for (i = 0; i < OutPutList.Count; i++)
            {
                nTmp_Pt = OutPutList[i];
                if (nTmp_Pt.ObjT == 0)
                {
                    nInOutCnt++;
                    continue;
                }
                else if (nTmp_Pt.ObjT == 1)
                {
                    mConfig.Index = (short)nTmp_Pt.Index;
                    mConfig.SubIndex = (byte)nTmp_Pt.Sub;
                    mConfig.Data = (int)nTmp_Pt.COB_ID;
                    mConfig.DataLength = (byte)nTmp_Pt.DataLength;
                    MasterArray.Add(mConfig);
                }
                else if (nTmp_Pt.ObjT == 2)
                {
                    mConfig.Index = (short)nTmp_Pt.Index;
                    mConfig.SubIndex = (byte)nTmp_Pt.Sub;
                    // Slot n maps to index 0x6282 + DataCvs10_16(n / 2), sub n % 2 + 1, length 8.
                    // For example, n = 3 gives 0x62830208, and n = 20 gives index 0x6282 + 0x10 =
                    // 0x6292 with sub 1.
                    mConfig.Data = ((0x6282 + DataCvs10_16(nInOutCnt / 2)) << 16) + ((nInOutCnt % 2 + 1) << 8) + 0x08;
                    mConfig.DataLength = (byte)nTmp_Pt.DataLength;
                    MasterArray.Add(mConfig);
                    nInOutCnt++;
                }
            }
            //1.5 映射输入列表1.PDO
            nInOutCnt = 0;
            // Inputs restart the slot count at 0 and use base index 0x6032, otherwise the same as
            // outputs.
            for (i = 0; i < InPutList.Count; i++)
            {
                nTmp_Pt = InPutList[i];
                if (nTmp_Pt.ObjT == 0)
                {
                    nInOutCnt++;
                    continue;
                }
                else if (nTmp_Pt.ObjT == 1)
                {
                    mConfig.Index = (short)nTmp_Pt.Index;
                    mConfig.SubIndex = (byte)nTmp_Pt.Sub;
                    mConfig.Data = (int)nTmp_Pt.COB_ID;
                    mConfig.DataLength = (byte)nTmp_Pt.DataLength;
                    MasterArray.Add(mConfig);
                }
                else if (nTmp_Pt.ObjT == 2)
                {
                    mConfig.Index = (short)nTmp_Pt.Index;
                    mConfig.SubIndex = (byte)nTmp_Pt.Sub;
                    mConfig.Data = ((0x6032 + DataCvs10_16(nInOutCnt / 2)) << 16) + ((nInOutCnt % 2 + 1) << 8) + 0x08;
                    mConfig.DataLength = (byte)nTmp_Pt.DataLength;
                    MasterArray.Add(mConfig);
                    nInOutCnt++;
                }
            }
        }

        //10进制转16进制
        public int DataCvs10_16(int val)
        {
            // Reads the decimal digits of val as a hexadecimal number: 12 becomes "12", which is
            // 0x12 = 18. So 0–9 stay unchanged and 10 becomes 16. A negative val makes int.Parse
            // throw.
            string str = val.ToString();
            return int.Parse(str, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Serialises MasterArray. The 10-byte header holds IsMaster, NodeID and BaudRate as 16-bit
        /// values, then the record count as 32 bits, all low byte first. Each record holds the
        /// index (2 bytes), the subindex, a zero byte, the data length (4 bytes) and the low
        /// DataLength bytes of Data, padded to an even size.
        /// </summary>
        public byte[] GetMas()
        {
            int i = 0;
            int nLength_Pt = 10;
            int length = 10;
            byte[] btTotal = new byte[0];
            byte[] btTmp = new byte[4];
            for (i = 0; i < MasterArray.Count; i++)
            {
                // Each record takes 8 header bytes plus its data rounded up to an even length;
                // lengths 4, 4 and 2 give 10 + 12 + 12 + 10 = 44 bytes.
                length += MasterArray[i].DataLength + MasterArray[i].DataLength % 2 + 8;
            }
            btTotal = new byte[length];
            btTotal[6] = (byte)(MasterArray.Count);
            btTotal[7] = (byte)(MasterArray.Count >> 8);
            btTotal[8] = (byte)(MasterArray.Count >> 16);
            btTotal[9] = (byte)(MasterArray.Count >> 24);

            btTotal[0] = (byte)(_UserConfListStruct.IsMaster);
            btTotal[1] = (byte)(_UserConfListStruct.IsMaster >> 8);
            btTotal[2] = (byte)(_UserConfListStruct.NodeID);
            btTotal[3] = (byte)(_UserConfListStruct.NodeID >> 8);
            btTotal[4] = (byte)(_UserConfListStruct.BaudRate);
            btTotal[5] = (byte)(_UserConfListStruct.BaudRate >> 8);
            for (i = 0; i < MasterArray.Count; i++)
            {
                length += MasterArray[i].DataLength + 8;
                btTotal[nLength_Pt + 0] = (byte)(MasterArray[i].Index);
                btTotal[nLength_Pt + 1] = (byte)(MasterArray[i].Index >> 8);
                btTotal[nLength_Pt + 2] = (byte)(MasterArray[i].SubIndex);
                btTotal[nLength_Pt + 3] = 0x00;
                btTotal[nLength_Pt + 4] = (byte)(MasterArray[i].DataLength);
                btTotal[nLength_Pt + 5] = (byte)(MasterArray[i].DataLength >> 8);
                btTotal[nLength_Pt + 6] = (byte)(MasterArray[i].DataLength >> 16);
                btTotal[nLength_Pt + 7] = (byte)(MasterArray[i].DataLength >> 24);

                btTmp[0] = (byte)(MasterArray[i].Data);
                btTmp[1] = (byte)(MasterArray[i].Data >> 8);
                btTmp[2] = (byte)(MasterArray[i].Data >> 16);
                btTmp[3] = (byte)(MasterArray[i].Data >> 24);
                // DataLength must not exceed 4, because the value comes from the 4-byte btTmp;
                // Array.Copy throws otherwise.
                Array.Copy(btTmp, 0, btTotal, nLength_Pt + 8, MasterArray[i].DataLength);
                // The pad byte after odd-length data keeps the 0 it got when the array was
                // allocated.
                nLength_Pt += MasterArray[i].DataLength + MasterArray[i].DataLength % 2 + 8;
            }
            return btTotal;
        }

        /// <summary>
        /// Uses the same sizing and padding as GetMas, but the header is a 4-byte count left at
        /// zero for GenerateCANopenFile to fill. Each record holds the node ID, the subindex, the
        /// index (2 bytes) and the data length (4 bytes), followed by the data.
        /// </summary>
        public byte[] GetSlv()
        {
            int i = 0;
            int nLength_Pt = 4;
            int length = 4;
            byte[] btTotal = new byte[0];
            byte[] btTmp = new byte[4];
            for (i = 0; i < SlaveArray.Count; i++)
            {
                length += SlaveArray[i].DataLength + SlaveArray[i].DataLength % 2 + 8;
            }
            btTotal = new byte[length];
            for (i = 0; i < SlaveArray.Count; i++)
            {
                length += SlaveArray[i].DataLength + 8;
                btTotal[nLength_Pt + 0] = SlaveArray[i].NodeID;
                btTotal[nLength_Pt + 1] = SlaveArray[i].SubIndex;
                btTotal[nLength_Pt + 2] = (byte)(SlaveArray[i].Index);
                btTotal[nLength_Pt + 3] = (byte)(SlaveArray[i].Index >> 8);
                btTotal[nLength_Pt + 4] = (byte)(SlaveArray[i].DataLength);
                btTotal[nLength_Pt + 5] = (byte)(SlaveArray[i].DataLength >> 8);
                btTotal[nLength_Pt + 6] = (byte)(SlaveArray[i].DataLength >> 16);
                btTotal[nLength_Pt + 7] = (byte)(SlaveArray[i].DataLength >> 24);

                btTmp[0] = (byte)(SlaveArray[i].Data);
                btTmp[1] = (byte)(SlaveArray[i].Data >> 8);
                btTmp[2] = (byte)(SlaveArray[i].Data >> 16);
                btTmp[3] = (byte)(SlaveArray[i].Data >> 24);

                Array.Copy(btTmp, 0, btTotal, nLength_Pt + 8, SlaveArray[i].DataLength);
                nLength_Pt += SlaveArray[i].DataLength + SlaveArray[i].DataLength % 2 + 8;
            }
            return btTotal;
        }

        /// <summary>
        /// Builds the node-ID block: one count byte, then each node ID as a byte, padded to an even
        /// total. Three nodes give 4 bytes; two nodes give 1 + 2 + 1 = 4 bytes with a trailing
        /// zero. A null list gives an empty block. Counts and IDs above 255 keep only their low
        /// byte.
        /// </summary>
        public byte[] GetNodeConfig()
        {
            int i = 0;
            int length = 0;
            byte[] btTotal;
            if (_UserConfListStruct._NodeList == null)
            {
                btTotal = new byte[0];
                return btTotal;
            }
            if (_UserConfListStruct._NodeList.Count % 2 == 0)
            {
                length = 1 + _UserConfListStruct._NodeList.Count + 1;
            }
            else
            {
                length = 1 + _UserConfListStruct._NodeList.Count;
            }
            btTotal = new byte[length];
            btTotal[0] = (byte)(_UserConfListStruct._NodeList.Count);
            for (i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                btTotal[1 + i] = (byte)(_UserConfListStruct._NodeList[i].NodeID);
            }
            return btTotal;
        }


        /// <summary>
        /// Collects each node's SDO values into records laid out like GetSlv's. A first pass sizes
        /// the buffer and adds the record count to val, and a second pass fills it. Nodes with a
        /// null _SDOObjects or SDONodeList are skipped. A null node list returns an empty array and
        /// leaves val unchanged.
        /// </summary>
        public byte[] GetSDO(ref int val)
        {
            int i = 0;
            int j = 0;
            int nAddressLength = 0;
            int nDataLength = 0;
            byte[] btSDO = new byte[0];
            if (_UserConfListStruct._NodeList == null) return btSDO;
            //计算从站个数
            for (i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                NodeList _list = _UserConfListStruct._NodeList[i];
                if (_list._SDOObjects != null)
                {
                    if (_list._SDOObjects.SDONodeList != null)
                    {
                        val += _list._SDOObjects.SDONodeList.Count;
                        //计算数据总长度
                        for (j = 0; j < _list._SDOObjects.SDONodeList.Count; j++)
                        {
                            nDataLength += _list._SDOObjects.SDONodeList[j].DataLength + _list._SDOObjects.SDONodeList[j].DataLength % 2 + 8;
                        }

                    }
                }
            }
            btSDO = new byte[nDataLength];
            for (i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                NodeList _list = _UserConfListStruct._NodeList[i];
                if (_list._SDOObjects != null)
                {
                    if (_list._SDOObjects.SDONodeList != null)
                    {
                        for (j = 0; j < _list._SDOObjects.SDONodeList.Count; j++)
                        {
                            SDONode _node = _list._SDOObjects.SDONodeList[j];
                            btSDO[nAddressLength] = (byte)(_list.NodeID);
                            btSDO[nAddressLength + 1] = (byte)(_node.SubIndex);
                            btSDO[nAddressLength + 2] = (byte)(_node.Index);
                            btSDO[nAddressLength + 3] = (byte)(_node.Index >> 8);
                            btSDO[nAddressLength + 4] = (byte)(_node.DataLength);
                            btSDO[nAddressLength + 5] = (byte)(_node.DataLength >> 8);
                            btSDO[nAddressLength + 6] = (byte)(_node.DataLength >> 16);
                            btSDO[nAddressLength + 7] = (byte)(_node.DataLength >> 24);
                            // _node.Data must hold at least DataLength bytes, or Array.Copy
                            // throws.
                            Array.Copy(_node.Data, 0, btSDO, nAddressLength + 8, _node.DataLength);
                            nAddressLength += _list._SDOObjects.SDONodeList[j].DataLength + _list._SDOObjects.SDONodeList[j].DataLength % 2 + 8;
                        }

                    }
                }
            }
            return btSDO;
        }

        /// <summary>
        /// 从站列表
        /// </summary>
        /// <param name="Add">true：添加一个从站后更新；False：整体更新</param>
        public void ShowListView2(bool Add)
        {
            // Rebuilds listView2 with one row per node in _NodeList order, so a row's Index equals
            // the node's list index; ShowListView2_2, ListView2Click and the edit, delete and copy
            // handlers rely on this. Rows of nodes without an EDS are red. Add only scrolls the
            // last row into view.
            int i = 0;
            listView2.Items.Clear();
            if (_UserConfListStruct._NodeList == null) return;
            for (i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                NodeList Temp = _UserConfListStruct._NodeList[i];
                ListViewItem lvi = new ListViewItem(Temp.NodeID.ToString());
                lvi.Tag = Temp;
                if (Temp.IsExistEDS)
                {
                    lvi.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    lvi.BackColor = System.Drawing.Color.Red;
                }

                ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(lvi, Temp.ProductName);
                lvsi.Tag = i;
                lvi.SubItems.Add(lvsi);
                listView2.Items.Add(lvi);
                if(Add && i == _UserConfListStruct._NodeList.Count - 1)
                    lvi.EnsureVisible();
            }
        }

        /// <summary>
        /// 从站列表【添加一行】
        /// </summary>
        public void AddOneItemListView2()
        {
            // Appends a row for the last node only, on the assumption that it was just added and
            // the other rows already match the list.
            int i = 0;
            if (_UserConfListStruct._NodeList == null) return;
            i = _UserConfListStruct._NodeList.Count - 1;
            NodeList Temp = _UserConfListStruct._NodeList[i];
            ListViewItem lvi = new ListViewItem(Temp.NodeID.ToString());
            lvi.Tag = Temp;
            if (Temp.IsExistEDS)
            {
                lvi.BackColor = System.Drawing.Color.White;
            }
            else
            {
                lvi.BackColor = System.Drawing.Color.Red;
            }

            ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(lvi, Temp.ProductName);
            lvsi.Tag = i;
            lvi.SubItems.Add(lvsi);
            listView2.Items.Add(lvi);
            lvi.EnsureVisible();
        }
        /// <summary>
        /// 从站列表，根据EDS文件重新检查是否存在EDS文件
        /// </summary>
        public void ShowListView2_2()
        {
            // Re-evaluates IsExistEDS against the library by ProductName and recolours the row at
            // the same position. It assumes listView2 has one row per node in list order. Setting
            // the field through tmp changes the stored node, because NodeList is a reference type:
            // Button2Click assigns its field through the list indexer.
            int i = 0, j = 0;
            if (_UserConfListStruct._NodeList == null) return;
            for (i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                NodeList tmp = _UserConfListStruct._NodeList[i];
                j = _ImportEDSList.ImpList.FindIndex(delegate(ImportEDSList.EDSList x) { return x.ProductName == tmp.ProductName; });
                if (j == -1)        //EDS设备库里不存在EDS；
                {
                    tmp.IsExistEDS = false;
                    listView2.Items[i].BackColor = System.Drawing.Color.Red;
                }
                else             //EDS设备库里存在EDS；
                {
                    tmp.IsExistEDS = true;
                    listView2.Items[i].BackColor = System.Drawing.Color.White;
                }
            }
        }
        /// <summary>
        /// EDS文件列表
        /// </summary>
        public void ShowListView1()
        {
            // Lists the EDS library with 1-based numbers. The row Tag is the 0-based index into
            // ImpList, which AdddevClick and DeldevClick read back.
            int i = 0;
            listView1.Items.Clear();
            for (i = 0; i < _ImportEDSList.ImpList.Count; i++)
            {
                ImportEDSList.EDSList Temp = _ImportEDSList.ImpList[i];
                ListViewItem lvi = new ListViewItem((i + 1).ToString());
                lvi.Tag = i;
                ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(lvi, Temp.ProductName);
                lvsi.Tag = i;
                lvi.SubItems.Add(lvsi);
                listView1.Items.Add(lvi);
            }
        }


        /// <summary>
        /// 【主站配置】摘要信息列表-List3
        /// </summary>
        public void ShowListView3()
        {
            // Fills listView4 (numbers 6282–6476) and listView3 (numbers 6032–6226) with 195 × 2 =
            // 390 placeholder rows each. Each loop value is printed after "0x" as a decimal, and
            // row r stands for mapping slot r, which ShowListView_C addresses by position. Tag 0
            // marks a row that belongs to no node.
            int i = 0;
            listView3.Items.Clear();
            listView4.Items.Clear();
            for (i = 6282; i <= 6476; i++)
            {
                ListViewItem Temp = new ListViewItem("0x" + i.ToString() + "sub0");
                Temp.Tag = 0;
                ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(Temp, "");
                Temp.SubItems.Add(lvsi);
                listView4.Items.Add(Temp);

                Temp = new ListViewItem("0x" + i.ToString() + "sub1");
                Temp.Tag = 0;
                lvsi = new ListViewItem.ListViewSubItem(Temp, "");
                Temp.SubItems.Add(lvsi);
                listView4.Items.Add(Temp);
            }
            for (i = 6032; i <= 6226; i++)
            {
                ListViewItem Temp = new ListViewItem("0x" + i.ToString() + "sub0");
                Temp.Tag = 0;
                ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(Temp, "");
                Temp.SubItems.Add(lvsi);
                listView3.Items.Add(Temp);

                Temp = new ListViewItem("0x" + i.ToString() + "sub1");
                Temp.Tag = 0;
                lvsi = new ListViewItem.ListViewSubItem(Temp, "");
                Temp.SubItems.Add(lvsi);
                listView3.Items.Add(Temp);
            }
        }

        /// <summary>
        /// 主站配置摘要CXX
        /// </summary>
        public void ShowListView_C()
        {
            // Writes node names from freshly built mapping lists into the summary rows, counting
            // slots as mGetConfigData does. ObjT 0 clears its row, ObjT 1 takes no row, and ObjT 2
            // stores NodeID in Tag and Name in the second column. The row is fetched before ObjT
            // is tested, so the count must stay below the 390 rows that ShowListView3 created.
            _UserConfListStruct.GetOutPutList(out OutPutList);
            _UserConfListStruct.GetInPutList(out InPutList);
            int i = 0;
            OutPut nTmp_Pt;

            int nInOutCnt = 0;
            for (i = 0; i < OutPutList.Count; i++)
            {
                nTmp_Pt = OutPutList[i];
                ListViewItem Temp = listView4.Items[nInOutCnt];
                if (nTmp_Pt.ObjT == 0)
                {
                    nInOutCnt++;
                    Temp.Tag = 0;
                    Temp.SubItems[1].Text = "";
                    Temp.BackColor = System.Drawing.Color.White;
                    continue;
                }
                else if (nTmp_Pt.ObjT == 1)
                {
                    continue;
                }
                else
                {
                    Temp.Tag = nTmp_Pt.NodeID;
                    Temp.SubItems[1].Text = nTmp_Pt.Name;
                    Temp.BackColor = System.Drawing.Color.White;
                    nInOutCnt++;
                }
            }

            // Rows past the last used slot are cleared so that removed nodes disappear from the
            // summary.
            for (i = nInOutCnt; i < listView4.Items.Count; i++)
            {
                ListViewItem Temp = listView4.Items[i];
                Temp.Tag = 0;
                Temp.SubItems[1].Text = "";
                Temp.BackColor = System.Drawing.Color.White;
            }

            //1.5 映射输入列表1.PDO
            nInOutCnt = 0;
            for (i = 0; i < InPutList.Count; i++)
            {
                nTmp_Pt = InPutList[i];
                ListViewItem Temp = listView3.Items[nInOutCnt];
                if (nTmp_Pt.ObjT == 0)
                {
                    nInOutCnt++;
                    Temp.Tag = 0;
                    Temp.SubItems[1].Text = "";
                    Temp.BackColor = System.Drawing.Color.White;
                    continue;
                }
                else if (nTmp_Pt.ObjT == 1)
                {
                    continue;
                }
                else
                {
                    Temp.Tag = nTmp_Pt.NodeID;
                    Temp.SubItems[1].Text = nTmp_Pt.Name;
                    Temp.BackColor = System.Drawing.Color.White;
                    nInOutCnt++;
                }
            }

            for (i = nInOutCnt; i < listView3.Items.Count; i++)
            {
                ListViewItem Temp = listView3.Items[i];
                Temp.Tag = 0;
                Temp.SubItems[1].Text = "";
                Temp.BackColor = System.Drawing.Color.White;
            }

        }

        /// <summary>
        /// 把列表中地址一样的背景变色；
        /// </summary>
        /// <param name="pNodeID"></param>
        public void ShowListView_Change(int pNodeID)
        {
            // Highlights every summary row whose Tag equals pNodeID and scrolls each list to its
            // first match; other rows turn white. Cleared rows carry Tag 0 and node IDs start at
            // 1, so they never match a real node. Tag must be a boxed int, as ShowListView3 and
            // ShowListView_C set it.
            int i = 0;
            bool _flag = true;
            for (i = 0; i < listView4.Items.Count; i++)
            {
                ListViewItem Temp = listView4.Items[i];
                if ((int)Temp.Tag == pNodeID)
                {
                    if (_flag)
                    {
                        Temp.EnsureVisible();
                        _flag = false;
                    }
                    Temp.BackColor = System.Drawing.Color.LightSteelBlue;
                }
                else
                    Temp.BackColor = System.Drawing.Color.White;
            }
            _flag = true;
            for (i = 0; i < listView3.Items.Count; i++)
            {
                ListViewItem Temp = listView3.Items[i];
                if ((int)Temp.Tag == pNodeID)
                {
                    if (_flag)
                    {
                        Temp.EnsureVisible();
                        _flag = false;
                    }
                    Temp.BackColor = System.Drawing.Color.LightSteelBlue;
                }
                else
                    Temp.BackColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// 导入EDS文件
        /// </summary>
        void BtnSearchFileClick(object sender, EventArgs e)
        {
            // Creating the list here lets the duplicate test and Add below run even when
            // EDSList.xml gave no list.
            if (_ImportEDSList.ImpList == null)
            {
                _ImportEDSList.ImpList = new List<ImportEDSList.EDSList>();
            }
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CanOpenInfo _Info;
                // IniCAN.IniFile is a static setting, assigned before the CanOpenInfo constructor
                // and the ProductName read that follow.
                CanOpenInfo.IniCAN.IniFile = openFileDialog1.FileName;
                _Info = new CanOpenInfo(false);
                ImportEDSList.EDSList nTmp;
                nTmp.CanOInfo = null;
                nTmp.DefNodeInfo = null;
                nTmp.ProductName = CanOpenInfo.IniCAN.ReadLangStrValue("DeviceInfo", "ProductName");
                nTmp.Path = nTmp.ProductName + ".EDS";
                // The library file name is derived from the product name, so an entry with an
                // existing ProductName is refused with a message.
                if (_ImportEDSList.ImpList.Exists(delegate(ImportEDSList.EDSList x) { return x.ProductName == nTmp.ProductName; }))
                {
                    System.Windows.Forms.MessageBox.Show(nTmp.ProductName + "," + mLangCanOpenStruct.ExistedProductName);
                    return;
                }
                // ProductName comes from the imported file and forms the target path. If it
                // resolves outside the EDS folder, e.g. through "..\", nothing is imported and no
                // message is shown.
                if (!IsInEDSFolder(EDSFilePath + nTmp.Path))
                {
                    return;
                }
                _ImportEDSList.ImpList.Add(nTmp);
                // Overwrites any file of that name. The XML index is saved afterwards so that it
                // lists the new entry.
                System.IO.File.Copy(openFileDialog1.FileName, EDSFilePath + nTmp.ProductName + ".EDS", true);
                //保存xml
                Object _obj = _ImportEDSList;
                AppHelper.SerializeXmlFile(_obj, EDSFilePath + "EDSList.xml");
                //刷新
                ShowListView2_2();
                ShowListView1();
            }
        }

        /// <summary>
        /// 将设备添加至DSON网络
        /// </summary>
        void AdddevClick(object sender, EventArgs e)
        {
            int nIndex;
            int nNodeID = 1;

            int nTmpID = 1;
            // The predicate captures nTmpID itself, so raising nTmpID in the loop below changes
            // the ID it tests.
            Predicate<NodeList> NodePredicate = delegate(NodeList x) { return x.NodeID == nTmpID; };

            if (listView1.FocusedItem == null)
                return;
            nIndex = (int)listView1.FocusedItem.Tag;

            // EDS data is parsed once per library entry and cached in CanOInfo. EDSList is a
            // struct (BtnSearchFileClick fills one field by field without new), so a copy is
            // changed and written back into ImpList.
            if (_ImportEDSList.ImpList[nIndex].CanOInfo == null)
            {
                CanOpenInfo.IniCAN.IniFile = EDSFilePath + _ImportEDSList.ImpList[nIndex].Path;
                //从文件获得CANOpen核心设置
                CanOpenInfo CanOInfo = new CanOpenInfo(true);
                //从CANOpen设置的核心配置生成PDODataObject结构，并返回
                CanOInfo.InitPDOObjList();

                ImportEDSList.EDSList tmp = _ImportEDSList.ImpList[nIndex];
                tmp.CanOInfo = CanOInfo;
                _ImportEDSList.ImpList[nIndex] = tmp;
            }

            //1.4 获得节点ID
            nTmpID = 1;
            if (_UserConfListStruct._NodeList == null)
            {
                _UserConfListStruct._NodeList = new List<NodeList>();
            }
            // Picks the lowest ID from 1 that no node uses and that differs from the master's
            // NodeID. With nodes 1, 2 and 4 and master 3, the result is 5.
            while (_UserConfListStruct._NodeList.FindIndex(NodePredicate) != -1 || nTmpID == _UserConfListStruct.NodeID)
            {
                nTmpID++;
            }
            nNodeID = nTmpID;
            NodeList _CurrentNode = new NodeList();
            _CurrentNode.NodeID = nNodeID;
            _CurrentNode.ProductName = _ImportEDSList.ImpList[nIndex].ProductName;
            _CurrentNode.UserProductName = _ImportEDSList.ImpList[nIndex].ProductName;
            _CurrentNode.CanOInfo = _ImportEDSList.ImpList[nIndex].CanOInfo;
            _CurrentNode.IsExistEDS = true;
            //1.7 为UserConfListStruct.NodeList添加一个成员_CurrentNode
            _UserConfListStruct._NodeList.Add(_CurrentNode);
            //1.9.1 更新UserConfListStruct.NodeList
            BtnDevConfigClick(sender, e);

            //1.7 输出映射、输入映射
            if (!_UserConfListStruct.GetOutPutList(out OutPutList) || !_UserConfListStruct.GetInPutList(out InPutList))
            {
                // The mapping lists are built after BtnDevConfigClick has run NodeConfig for the
                // new node. If they overflow, the node is removed again and the node list is left
                // as before.
                _UserConfListStruct._NodeList.Remove(_CurrentNode);
                System.Windows.Forms.MessageBox.Show(mLangCanOpenStruct.AddFail_PDO);
                return;
            }
            AddOneItemListView2();
            //不用刷新、添加一行
            ShowListView_C();
        }

        /// <summary>
        /// 添加设备时，让CanOpenInfo绑定ImpList[nIndex]
        /// </summary>
        void BtnDevConfigClick(object sender, EventArgs e)
        {
            int nIndex;
            // Acts on the last node in _NodeList. A node without EDS data is bound by ProductName;
            // when the library lacks that product, the method returns without running NodeConfig.
            int i = _UserConfListStruct._NodeList.Count - 1;
            nIndex = 0;
            if (_UserConfListStruct._NodeList[i].CanOInfo == null)
            {
                Predicate<ImportEDSList.EDSList> b_predicate = delegate(ImportEDSList.EDSList x) { return x.ProductName == CanOpen._UserConfListStruct._NodeList[i].ProductName; };
                nIndex = _ImportEDSList.ImpList.FindIndex(b_predicate);
                if (nIndex == -1)   //如果EDS设备库里没有上述产品名称的EDS字符串
                {
                    return;
                }
                if (_ImportEDSList.ImpList[nIndex].CanOInfo == null)
                {
                    CanOpenInfo.IniCAN.IniFile = EDSFilePath + _ImportEDSList.ImpList[nIndex].Path;
                    //从文件获得CANOpen核心设置
                    CanOpenInfo CanOInfo = new CanOpenInfo(true);
                    //从CANOpen设置的核心配置生成PDODataObject结构，并返回
                    CanOInfo.InitPDOObjList();

                    ImportEDSList.EDSList tmp = _ImportEDSList.ImpList[nIndex];
                    tmp.CanOInfo = CanOInfo;
                    _ImportEDSList.ImpList[nIndex] = tmp;
                }
                NodeList node = _UserConfListStruct._NodeList[i];
                node.CanOInfo = _ImportEDSList.ImpList[nIndex].CanOInfo;
                node.IsExistEDS = true;
                _UserConfListStruct._NodeList[i] = node;
            }
            _NodeConfig = NodeConfig.GetInstance(i, true); //true表示从添加设备进入、不会进行OnLoad的接收数据操作
            _NodeConfig.InitTxRx();
            _NodeConfig.InitDataShow();
        }

        /// <summary>
        /// 从网络中删除选中的从站
        /// </summary>
        void DeldevToDSONClick(object sender, EventArgs e)
        {
            if (listView2.FocusedItem == null)
                return;
            int nIndex = 0;
            // Removes selected nodes from the highest row down. SelectedItems is ordered by row
            // index, so removing later rows first keeps the earlier indices valid.
            for (int i = listView2.SelectedItems.Count - 1; i >= 0; i--)
            {
                nIndex = listView2.SelectedItems[i].Index;
                _UserConfListStruct._NodeList.RemoveAt(nIndex);
            }
            // Both views are redrawn because row positions and mapping slots have shifted.
            ShowListView2(false);
            ShowListView_C();
        }

        /// <summary>
        /// 删除设备
        /// </summary>
        void DeldevClick(object sender, EventArgs e)
        {
            if (listView1.FocusedItem == null)
                return;
            int i = (int)listView1.FocusedItem.Tag;
            // The file is deleted only when its path resolves inside the EDS folder; the library
            // entry is removed either way.
            if (IsInEDSFolder(EDSFilePath + _ImportEDSList.ImpList[i].Path))
            {
                File.Delete(EDSFilePath + _ImportEDSList.ImpList[i].Path);
            }
            // Nodes already bound to this product keep their cached CanOInfo.
            _ImportEDSList.ImpList.RemoveAt(i);
            //XML保存
            Object _obj = _ImportEDSList;
            AppHelper.SerializeXmlFile(_obj, EDSFilePath + "EDSList.xml");
            ShowListView1();
        }
        /// <summary>
        /// Row of listView1 currently painted as selected, or -1.
        /// </summary>
        int nLastSelectedIndex;

        /// <summary>
        /// 判断文件是否位于EDS文件夹内
        /// </summary>
        private static bool IsInEDSFolder(string filePath)
        {
            // Both paths are made absolute with GetFullPath. The base gets a trailing separator so
            // that a sibling folder such as "EDS Files2" does not pass the prefix test. The
            // comparison ignores case, and the length test rejects the folder itself.
            string baseDir = System.IO.Path.GetFullPath(EDSFilePath);
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += System.IO.Path.DirectorySeparatorChar;
            }
            string fullPath = System.IO.Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }

        /// <summary>
        /// 初始化：加载EDS设备库并刷新列表
        /// </summary>
        void InitForm()
        {
            // HideSelection hides the selection while the list lacks focus, so
            // ListView1ItemSelectionChanged paints the chosen row itself.
            listView1.HideSelection = true;
            listView1.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(ListView1ItemSelectionChanged);
            //LoadDefList
            object _obj = _ImportEDSList;
            // Loads the library index from EDSList.xml into the static _ImportEDSList. A null
            // ImpList is replaced by an empty list so that later code can use it directly.
            AppHelper.DeserializeXmlFile(ref _obj, EDSFilePath + "EDSList.xml");
            _ImportEDSList = (ImportEDSList)_obj;
            if (_ImportEDSList.ImpList == null)
            {
                _ImportEDSList.ImpList = new List<ImportEDSList.EDSList>();
            }
            ShowListView1();
            ShowListView2(false);
            ShowListView3();
        }

        /// <summary>
        /// 鼠标选中设备时变色
        /// </summary>
        void ListView1ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Moves the painted highlight to the first selected row and returns the previously
            // painted row to the window colour; deselecting everything clears it. The guard skips
            // a remembered index that no longer exists after the list shrank.
            if (nLastSelectedIndex >= listView1.Items.Count) return;
            if (listView1.SelectedIndices.Count > 0)
            {
                if (nLastSelectedIndex == -1)
                {
                    listView1.Items[listView1.SelectedIndices[0]].BackColor = System.Drawing.SystemColors.Highlight;
                    nLastSelectedIndex = listView1.SelectedIndices[0];
                }
                else
                {
                    if (listView1.SelectedIndices[0] != nLastSelectedIndex)
                    {
                        listView1.Items[listView1.SelectedIndices[0]].BackColor = System.Drawing.SystemColors.Highlight;
                        listView1.Items[nLastSelectedIndex].BackColor = System.Drawing.SystemColors.Window;
                        nLastSelectedIndex = listView1.SelectedIndices[0];
                    }
                }
            }
            else
            {
                listView1.Items[nLastSelectedIndex].BackColor = System.Drawing.SystemColors.Window;
                nLastSelectedIndex = -1;
            }
        }

        public void ReadUserConfxml()
        {
            // Replaces the static configuration with UserConfList.xml from the EDS folder;
            // WriteUserConfxml saves to the same file.
            Object _obj = _UserConfListStruct;
            AppHelper.DeserializeXmlFile(ref _obj, CanOpen.EDSFilePath + "UserConfList.xml");
            _UserConfListStruct = (UserConfListStruct)_obj;
        }
        public void WriteUserConfxml()
        {
            Object _obj = _UserConfListStruct;
            AppHelper.SerializeXmlFile(_obj, CanOpen.EDSFilePath + "UserConfList.xml");
        }
        public void ClearUserConfxml()
        {
            // Keeps the list object and removes its nodes; a null list is left as it is.
            if (_UserConfListStruct._NodeList == null) return;
            _UserConfListStruct._NodeList.Clear();
        }
        //加载CANopen窗口
        void CANOpen_Load(object sender, EventArgs e)
        {
            // Redraws the node and summary lists because the static configuration may have been
            // set after the constructor filled them, then regenerates both configuration files.
            ShowListView2(false);
            ShowListView_C();
            //生成配置文档
            GenerateCANopenFile();
        }

        /// <summary>
        /// 双击节点编辑
        /// </summary>
        void Button2Click(object sender, EventArgs e)
        {
            int nIndex;
            int i = 0;
            // Opens the node editor for the first selected row. A node without EDS data is bound
            // by ProductName. If the library lacks it, the node is marked as missing its EDS and
            // editing is refused.
            if (listView2.SelectedItems.Count == 0) return;
            i = listView2.SelectedItems[0].Index;
            nIndex = 0;

            if (_UserConfListStruct._NodeList[i].CanOInfo == null)
            {
                Predicate<ImportEDSList.EDSList> b_predicate = delegate(ImportEDSList.EDSList x) { return x.ProductName == CanOpen._UserConfListStruct._NodeList[i].ProductName; };
                nIndex = _ImportEDSList.ImpList.FindIndex(b_predicate);
                if (nIndex == -1)   //如果EDS设备库里没有上述产品名称的EDS字符串
                {
                    //标记该节点不存在EDS文件
                    _UserConfListStruct._NodeList[i].IsExistEDS = false;
                    System.Windows.Forms.MessageBox.Show(mLangCanOpenStruct.NoFile_EDS);
                    return;
                }
                if (_ImportEDSList.ImpList[nIndex].CanOInfo == null)
                {
                    CanOpenInfo.IniCAN.IniFile = EDSFilePath + _ImportEDSList.ImpList[nIndex].Path;
                    //从文件获得CANOpen核心设置
                    CanOpenInfo CanOInfo = new CanOpenInfo(true);
                    CanOInfo.InitPDOObjList();

                    ImportEDSList.EDSList tmp = _ImportEDSList.ImpList[nIndex];
                    tmp.CanOInfo = CanOInfo;
                    _ImportEDSList.ImpList[nIndex] = tmp;
                }
                NodeList node = _UserConfListStruct._NodeList[i];
                node.CanOInfo = _ImportEDSList.ImpList[nIndex].CanOInfo;
                node.IsExistEDS = true;
                _UserConfListStruct._NodeList[i] = node;
            }
            // Called without the add-mode flag, so the editor's OnLoad receive runs here.
            _NodeConfig = NodeConfig.GetInstance(i);
            _NodeConfig.InitTxRx();
            _NodeConfig.InitDataShow();
            _NodeConfig.ShowDialog();

            // The editor may have changed the PDOs, so the views are redrawn after the modal
            // dialog closes.
            ShowListView2(false);
            ShowListView_C();
        }

        /// <summary>
        /// 编辑选中的节点
        /// </summary>
        void Button6Click(object sender, EventArgs e)
        {
            // Same action as the double-click edit.
            Button2Click(sender, e);
        }

        /// <summary>
        /// 主站配置
        /// </summary>
        void BtnMasterConfigClick(object sender, EventArgs e)
        {
            // Shows the master settings as a modal dialog.
            MasterConfigForm.GetInstance().ShowDialog();
        }

        /// <summary>
        /// 确认：检查PDO后保存配置并关闭
        /// </summary>
        void BtnInLinesClick(object sender, EventArgs e)
        {
            // Only a configuration whose mapping lists fit is stored back into the PLC. When the
            // form works on a Copy_User result, this assignment is what hands the edits to the
            // PLC.
            if (!_UserConfListStruct.GetOutPutList(out OutPutList) || !_UserConfListStruct.GetInPutList(out InPutList))
            {
                System.Windows.Forms.MessageBox.Show(mLangCanOpenStruct.PDO_NotEnough);
            }
            else
            {
                _PLC.UserConfList = _UserConfListStruct;
                Close();
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        void BtnConfirmClick(object sender, EventArgs e)
        {
            // Closes without assigning _UserConfListStruct to the PLC.
            Close();
        }

        void ListView2Click(object sender, EventArgs e)
        {
            // The row index equals the node's list index because ShowListView2 adds rows in list
            // order.
            int i = listView2.SelectedItems[0].Index;//以为index才是内容对应的元素序号
            ShowListView_Change(_UserConfListStruct._NodeList[i].NodeID);
        }

        void Timer1Tick(object sender, EventArgs e)
        {
            int nIndex;
            int i = 0;
            // Disabling the timer makes this a single pass; Check also calls it directly with null
            // arguments.
            timer1.Enabled = false;
            nIndex = 0;
            if (_UserConfListStruct._NodeList == null) return;
            i = _UserConfListStruct._NodeList.Count - 1;
            nIndex = 0;
            // Every node that resolves to a library entry is bound and run through NodeConfig in
            // add mode, including nodes that already had EDS data. Nodes whose product is missing
            // are skipped and keep CanOInfo null, which Check then reports.
            for (i = 0; i < _UserConfListStruct._NodeList.Count; i++)
            {
                if (_UserConfListStruct._NodeList[i].CanOInfo == null)
                {
                    // The anonymous method reads i when FindIndex calls it within this iteration,
                    // so it sees the current node.
                    Predicate<ImportEDSList.EDSList> b_predicate = delegate(ImportEDSList.EDSList x) { return x.ProductName == CanOpen._UserConfListStruct._NodeList[i].ProductName; };
                    nIndex = _ImportEDSList.ImpList.FindIndex(b_predicate);
                    if (nIndex == -1)   //如果EDS设备库里没有上述产品名称的EDS字符串
                    {
                        continue;
                    }
                    if (_ImportEDSList.ImpList[nIndex].CanOInfo == null)
                    {
                        CanOpenInfo.IniCAN.IniFile = EDSFilePath + _ImportEDSList.ImpList[nIndex].Path;
                        //从文件获得CANOpen核心设置
                        CanOpenInfo CanOInfo = new CanOpenInfo(true);
                        CanOInfo.InitPDOObjList();

                        ImportEDSList.EDSList tmp = _ImportEDSList.ImpList[nIndex];
                        tmp.CanOInfo = CanOInfo;
                        _ImportEDSList.ImpList[nIndex] = tmp;
                    }
                    NodeList node = _UserConfListStruct._NodeList[i];
                    node.CanOInfo = _ImportEDSList.ImpList[nIndex].CanOInfo;
                    node.IsExistEDS = true;
                    _UserConfListStruct._NodeList[i] = node;
                }
                _NodeConfig = NodeConfig.GetInstance(i, true);
                _NodeConfig.InitTxRx();
                _NodeConfig.InitDataShow();
            }
        }

        #region CopyTemplate

        /// <summary>
        /// 复制指定的从站/项
        /// </summary>
        /// <param name="isCut"></param>
        public void Copy_CutNodes(bool isCut)
        {
            // Puts the selected nodes on the clipboard under NodeClipboardFormat, in row order.
            // For a cut, the same objects are removed from _NodeList by reference. The view is not
            // redrawn here; callers do that with ShowListView2.
            List<NodeList> list2Copy = new List<NodeList>();
            if (listView2.SelectedItems.Count == 0) return;
            //根据当前被选择的行的个数和序列，往列表里添加对象
            for (int i = 0; i < listView2.SelectedItems.Count; i++)
            {
                int index = listView2.SelectedItems[i].Index;
                list2Copy.Add(_UserConfListStruct._NodeList[index]);
            }

            //假如是剪切，就移除复制的行的对象
            if (isCut)
            {
                for (int i = 0; i < list2Copy.Count; i++)
                {
                    _UserConfListStruct._NodeList.Remove(list2Copy[i]);
                }
            }

            Clipboard.SetData(NodeClipboardFormat, list2Copy);
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        public void PasteNodes()
        {
            // Appends each pasted node with a new ID, chosen as in AdddevClick: the lowest free ID
            // from 1 that is not the master's NodeID. Pasted nodes therefore never share an ID
            // with existing nodes or with each other. ShowListView2(true) then scrolls to the last
            // one.
            if (Clipboard.ContainsData(NodeClipboardFormat))
            {
                List<NodeList> list3Paste;
                Object o = Clipboard.GetData(NodeClipboardFormat);
                list3Paste = (List<NodeList>)o;
                if (_UserConfListStruct._NodeList == null)
                {
                    _UserConfListStruct._NodeList = new List<NodeList>();
                }

                for (int i = 0; i < list3Paste.Count; i++)
                {
                    NodeList nListTmp;
                    int nTmpID = 1;
                    Predicate<NodeList> NodePredicate = delegate(NodeList x) { return x.NodeID == nTmpID; };

                    nListTmp = list3Paste[i];

                    nTmpID = 1;
                    while (_UserConfListStruct._NodeList.FindIndex(NodePredicate) != -1 || nTmpID == _UserConfListStruct.NodeID)
                    {
                        nTmpID++;
                    }

                    nListTmp.NodeID = nTmpID;
                    _UserConfListStruct._NodeList.Add(nListTmp);
                }

                ShowListView2(true);
            }
        }

        void ToolStripMenuItem1Click(object sender, EventArgs e)
        {
            Copy_CutNodes(false);
        }

        void ToolStripMenuItem2Click(object sender, EventArgs e)
        {
            PasteNodes();
        }

        void ItemCut_Click(object sender, EventArgs e)
        {
            Copy_CutNodes(true);
            ShowListView2(true);
        }

        /// <summary>
        /// 右键弹出菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool flag = false;
            // Items 0 and 2 act on a selection and are disabled when nothing is selected; item 1
            // is enabled only when the clipboard holds node data.
            flag = listView2.SelectedItems.Count == 0;
            if (flag)
            {
                //点击了空白处
                contextMenuStrip1.Items[0].Enabled = false;
                contextMenuStrip1.Items[2].Enabled = false;
            }
            else
            {
                contextMenuStrip1.Items[0].Enabled = true;
                contextMenuStrip1.Items[2].Enabled = true;
            }
            flag = Clipboard.ContainsData(NodeClipboardFormat);
            contextMenuStrip1.Items[1].Enabled = flag;
        }

        private void listView2_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the selected nodes, Ctrl+X cuts them and redraws the list, and Ctrl+V
            // pastes.
            if (e.Control && e.KeyCode == Keys.C)
            {
                //Copy复制的代码
                Copy_CutNodes(false);
            }
            else
            {
                if (e.Control && e.KeyCode == Keys.X)
                {
                    //剪切
                    Copy_CutNodes(true);
                    ShowListView2(true);
                }
                else
                {
                    if (e.Control && e.KeyCode == Keys.V)
                    {
                        //粘贴
                        PasteNodes();
                    }
                }
            }
        }
        #endregion
    }
}
