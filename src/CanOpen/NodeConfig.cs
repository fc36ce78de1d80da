/*
 * Edits one CANopen slave node in a Windows Forms dialog: its node ID, its product name, and its
 * four receive and four transmit PDOs. A static GetInstance chooses the node by its position in
 * CanOpen._UserConfListStruct._NodeList. It stores either a copy or the list entry itself in the
 * static _NodeList, which every other method reads and writes. InitTxRx builds the PDO slots from
 * the node's object dictionary and links each slot and each mapped object to its dictionary entry.
 * InitDataShow then fills the text boxes and both list views. Button and list events move PDOs in
 * and out of the used list, open the mapping, attribute and SDO dialogs, and Confirm_Button writes
 * _NodeList back into the shared list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CanOpen
{
    /// <summary>
    /// A single form instance is kept in _Instance and reused. The node being edited lives in
    /// static fields that GetInstance sets, not in instance fields, so every call to GetInstance
    /// retargets whatever form is open.
    /// </summary>
    public class NodeConfig : Form
    {
        /// <summary>
        /// Designer container for non-visual components. Dispose checks it for null because nothing
        /// may ever be added to it.
        /// </summary>
        private IContainer components = null;

         /// <summary>
         /// The node being edited, shared by all methods. Confirm_Button stores it back at
         /// _UserConfListIndex. One GetInstance overload fills it from Copy_Node and the other from
         /// the list entry itself.
         /// </summary>
         static NodeList _NodeList;
        /// <summary>
        /// The node's position in CanOpen._UserConfListStruct._NodeList. It is set on every
        /// GetInstance call and used by Confirm_Button to write the edited node back.
        /// </summary>
        static int _UserConfListIndex = 0;

        public static List<PDOObjects> _StaticObjectList;

        /// <summary>
        /// The PDOMapping dialog last opened from listView_TxPDO.
        /// </summary>
        PDOMapping _PDOMappingForm = null;
        /// <summary>
        /// The reused form. GetInstance creates a new one only when this is null or already
        /// disposed.
        /// </summary>
        static NodeConfig _Instance = null;


        /// <summary>
        /// Standard designer dispose: it releases the designer components only on an explicit
        /// Dispose, then lets the base Form free its window and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if (null != components)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


        /// <summary>
        /// Creates the controls and applies their texts, sizes and positions from the form's
        /// resource file. Layout is suspended while children are added. The handlers are wired in
        /// ways their names don't show: button_ok runs Pdo_AddToUsed_Button, button_cancel runs
        /// Pdo_Cancel_Button, button_setupPDO runs Confirm_Button, button_ApplyPDO runs
        /// Cancel_Button, button_AttributePDO opens the mapping dialog, and button_CreatePDO opens
        /// the attributes dialog.
        /// </summary>
        private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NodeConfig));
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.label_product = new Label();
            this.label_ID = new Label();
            this.textBox_NodeID = new TextBox();
            this.textBox_productname = new TextBox();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.label_StationType = new Label();
            this.textBox_StationType = new TextBox();
            this.label_deviceType = new Label();
            this.textBox_devicetype = new TextBox();
            this.label_Version = new Label();
            this.textBox_Version = new TextBox();
            this.label_Vender = new Label();
            this.textBox_Vender = new TextBox();
            this.button_SDOConfig = new Button();
            this.groupBox_RxPDOInfo = new GroupBox();
            this.listView_RxPDO = new ListView();
            this.columnHeader9 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.groupBox_TxPDO = new GroupBox();
            this.listView_TxPDO = new ListView();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader10 = new ColumnHeader();
            this.columnHeader11 = new ColumnHeader();
            this.button_setupPDO = new Button();
            this.button_ApplyPDO = new Button();
            this.button_AttributePDO = new Button();
            this.button_CreatePDO = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_RxPDOInfo.SuspendLayout();
            this.groupBox_TxPDO.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(button_ok, "button_ok");
            button_ok.Name="button_ok";
            button_ok.UseVisualStyleBackColor=true;
            button_ok.Click+=new EventHandler(Pdo_AddToUsed_Button);
            
            resources.ApplyResources(button_cancel, "button_cancel");
            button_cancel.Name="button_cancel";
            button_cancel.UseVisualStyleBackColor=true;
            button_cancel.Click+=new EventHandler(Pdo_Cancel_Button);

            resources.ApplyResources(label_product, "label_product");
            label_product.Name="label_product";

            resources.ApplyResources(label_ID, "label_ID");
            label_ID.Name="label_ID";

            resources.ApplyResources(textBox_NodeID, "textBox_NodeID");
            textBox_NodeID.Name="textBox_NodeID";

            resources.ApplyResources(textBox_productname, "textBox_productname");
            textBox_productname.Name="textBox_productname";

            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(this.label_product);
            groupBox1.Controls.Add(this.textBox_productname);
            groupBox1.Controls.Add(this.label_ID);
            groupBox1.Controls.Add(this.textBox_NodeID);
            groupBox1.Name="groupBox1";
            groupBox1.TabStop=false;

            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(this.label_StationType);
            groupBox2.Controls.Add(this.textBox_StationType);
            groupBox2.Controls.Add(this.label_deviceType);
            groupBox2.Controls.Add(this.textBox_devicetype);
            groupBox2.Controls.Add(this.label_Version);
            groupBox2.Controls.Add(this.textBox_Version);
            groupBox2.Controls.Add(this.label_Vender);
            groupBox2.Controls.Add(this.textBox_Vender);
            groupBox2.Name="groupBox2";
            groupBox2.TabStop=false;

            resources.ApplyResources(label_StationType, "label_StationType");
            label_StationType.Name="label_StationType";

            resources.ApplyResources(textBox_StationType, "textBox_StationType");
            textBox_StationType.BackColor=Color.LightGray;
            textBox_StationType.Name="textBox_StationType";
            textBox_StationType.ReadOnly=true;

            resources.ApplyResources(label_deviceType, "label_deviceType");
            label_deviceType.Name="label_deviceType";
            label_deviceType.Click+=new EventHandler(label7_Click);

            resources.ApplyResources(textBox_devicetype, "textBox_devicetype");
            textBox_devicetype.BackColor=Color.LightGray;
            textBox_devicetype.Name="textBox_devicetype";
            textBox_devicetype.ReadOnly=true;

            resources.ApplyResources(label_Version, "label_Version");
            label_Version.Name="label_Version";

            resources.ApplyResources(textBox_Version, "textBox_Version");
            textBox_Version.BackColor=Color.LightGray;
            textBox_Version.Name="textBox_Version";
            textBox_Version.ReadOnly=true;

            resources.ApplyResources(label_Vender, "label_Vender");
            label_Vender.Name="label_Vender";

            resources.ApplyResources(textBox_Vender, "textBox_Vender");
            textBox_Vender.BackColor=Color.LightGray;
            textBox_Vender.Name="textBox_Vender";
            textBox_Vender.ReadOnly=true;

            resources.ApplyResources(button_SDOConfig, "button_SDOConfig");
            button_SDOConfig.Name="button_SDOConfig";
            button_SDOConfig.UseVisualStyleBackColor=true;
            button_SDOConfig.Click+=new EventHandler(SdoConfig_Button);

            resources.ApplyResources(groupBox_RxPDOInfo, "groupBox_RxPDOInfo");
            groupBox_RxPDOInfo.Controls.Add(this.listView_RxPDO);
            groupBox_RxPDOInfo.Name="groupBox_RxPDOInfo";
            groupBox_RxPDOInfo.TabStop=false;

            resources.ApplyResources(listView_RxPDO, "listView_RxPDO");
            listView_RxPDO.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            listView_RxPDO.FullRowSelect=true;
            listView_RxPDO.GridLines=true;
            listView_RxPDO.HideSelection=false;
            listView_RxPDO.Name="listView_RxPDO";
            listView_RxPDO.UseCompatibleStateImageBehavior=false;
            listView_RxPDO.View=View.Details;
            listView_RxPDO.DoubleClick+=new EventHandler(Pdo_AddToUsed_Button);
            
            resources.ApplyResources(columnHeader9, "columnHeader9");
            
            resources.ApplyResources(columnHeader1, "columnHeader1");
            
            resources.ApplyResources(columnHeader2, "columnHeader2");
            
            resources.ApplyResources(columnHeader3, "columnHeader3");

            resources.ApplyResources(columnHeader4, "columnHeader4");

            resources.ApplyResources(groupBox_TxPDO, "groupBox_TxPDO");
            groupBox_TxPDO.Controls.Add(this.listView_TxPDO);
            groupBox_TxPDO.Name="groupBox_TxPDO";
            groupBox_TxPDO.TabStop=false;

            resources.ApplyResources(listView_TxPDO, "listView_TxPDO");
            listView_TxPDO.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader10,
            this.columnHeader11});
            listView_TxPDO.FullRowSelect=true;
            listView_TxPDO.GridLines=true;
            listView_TxPDO.HideSelection=false;
            listView_TxPDO.Name="listView_TxPDO";
            listView_TxPDO.UseCompatibleStateImageBehavior=false;
            listView_TxPDO.View=View.Details;
            listView_TxPDO.DoubleClick+=new EventHandler(Pdo_Applied_Button_ModObjects);
            listView_TxPDO.KeyDown+=new KeyEventHandler(listView_TxPDO_KeyDown);

            resources.ApplyResources(columnHeader5, "columnHeader5");
            
            resources.ApplyResources(columnHeader6, "columnHeader6");

            resources.ApplyResources(columnHeader7, "columnHeader7");
            
            resources.ApplyResources(columnHeader8, "columnHeader8");

            resources.ApplyResources(columnHeader10, "columnHeader10");
            
            resources.ApplyResources(columnHeader11, "columnHeader11");

            resources.ApplyResources(button_setupPDO, "button_setupPDO");
            button_setupPDO.Name="button_setupPDO";
            button_setupPDO.UseVisualStyleBackColor=true;
            button_setupPDO.Click+=new EventHandler(Confirm_Button);

            resources.ApplyResources(button_ApplyPDO, "button_ApplyPDO");
            button_ApplyPDO.Name = "button_ApplyPDO";
            button_ApplyPDO.UseVisualStyleBackColor = true;
            button_ApplyPDO.Click += new EventHandler(Cancel_Button);
            
            resources.ApplyResources(button_AttributePDO, "button_AttributePDO");
            button_AttributePDO.Name="button_AttributePDO";
            button_AttributePDO.UseVisualStyleBackColor=true;
            button_AttributePDO.Click+=new EventHandler(button_ApplyPDO_Click);

            resources.ApplyResources(button_CreatePDO, "button_CreatePDO");
            button_CreatePDO.Name="button_CreatePDO";
            button_CreatePDO.UseVisualStyleBackColor=true;
            button_CreatePDO.Click+=new EventHandler(Pdo_PopSetup_Button);

            resources.ApplyResources(this, "$this");
            AutoScaleMode=AutoScaleMode.Font;
            BackColor=Color.Silver;
            Controls.Add(this.button_CreatePDO);
            Controls.Add(this.button_AttributePDO);
            Controls.Add(this.button_ApplyPDO);
            Controls.Add(this.button_setupPDO);
            Controls.Add(this.groupBox_TxPDO);
            Controls.Add(this.groupBox_RxPDOInfo);
            Controls.Add(this.button_SDOConfig);
            Controls.Add(this.groupBox2);
            Controls.Add(this.groupBox1);
            Controls.Add(this.button_cancel);
            Controls.Add(this.button_ok);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            Name="NodeConfig";
            ShowIcon=false;
            ShowInTaskbar=false;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox_RxPDOInfo.ResumeLayout(false);
            groupBox_TxPDO.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        /// <summary>
        /// Controls created by InitializeComponent. listView_RxPDO lists the communication
        /// parameter slots from ShowListView2, and listView_TxPDO lists the slots in use from
        /// ShowListView1, whatever their names say.
        /// </summary>
        private Button button_ok;
        private Button button_cancel;
        private Label label_product;
        private Label label_ID;
        private TextBox textBox_NodeID;
        private TextBox textBox_productname;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label_StationType;
        private TextBox textBox_StationType;
        private Label label_deviceType;
        private TextBox textBox_devicetype;
        private Label label_Version;
        private TextBox textBox_Version;
        private Label label_Vender;
        private TextBox textBox_Vender;
        private Button button_SDOConfig;
        private GroupBox groupBox_RxPDOInfo;
        private GroupBox groupBox_TxPDO;
        /// <summary>
        /// Each row's Tag holds the PDOObjects slot it shows. Rows follow slot order: four Rx
        /// slots, then four Tx slots.
        /// </summary>
        private ListView listView_RxPDO;
        /// <summary>
        /// Each row's Tag holds a used PDO slot. The Tag of sub-item 5 holds the index string that
        /// the mapping and attribute handlers read back.
        /// </summary>
        private ListView listView_TxPDO;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Button button_setupPDO;
        private Button button_AttributePDO;
        private Button button_CreatePDO;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private Button button_ApplyPDO;

        /// <summary>
        /// Returns the shared form and points it at the node at pUserConfListIndex. It works on a
        /// Copy_Node copy, so edits reach the shared list only when Confirm_Button stores them
        /// back, and closing by any other way drops them. An index outside the list makes the List
        /// indexer throw.
        /// </summary>
        public static NodeConfig GetInstance(int pUserConfListIndex)
        {
            if (null == _Instance || _Instance.IsDisposed)
            {
                _Instance = new NodeConfig();
            }
            _UserConfListIndex = pUserConfListIndex;
            _NodeList = CanOpen._UserConfListStruct._NodeList[_UserConfListIndex].Copy_Node();
            return _Instance;
        }

        /// <summary>
        /// Same as the other overload, except that _NodeList is assigned the list entry itself
        /// rather than a Copy_Node result.
        /// </summary>
        public static NodeConfig GetInstance(int pUserConfListIndex,bool b)
        {
            if (null == _Instance || _Instance.IsDisposed)
            {
                _Instance = new NodeConfig();
            }
            _UserConfListIndex = pUserConfListIndex;
            _NodeList = CanOpen._UserConfListStruct._NodeList[_UserConfListIndex];
            return _Instance;
        }

        /// <summary>
        /// Builds the controls only. Node data appears after InitTxRx and InitDataShow have run.
        /// </summary>
        public NodeConfig()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Parses a dictionary value as an int, decimal or hex, and returns 0 on any failure. So
        /// "0" and bad input look alike to callers. For example, "0x180" gives 384, "$NODEID+0x180"
        /// gives 384, "12" gives 12, and "abc" gives 0. HexNumber parsing treats eight hex digits
        /// with a top digit of 8 or more as a negative int.
        /// </summary>
        public static int StrToInt(string str)
        {
            int result = 0;
            // With exactly one '+', only the term after it is kept; for example, "$NODEID+0x180"
            // becomes "0x180". A string with no '+' or with two or more '+' is parsed whole, and
            // the second case fails and gives 0.
            string[] ss = str.Split('+');
            if (ss.Length == 2)
            {
                str = ss[1];
            }
            try
            {
                // Both prefix spellings are stripped because NumberStyles.HexNumber does not
                // accept a "0x" prefix. For example, "0x1A" becomes "1A", which parses to 26.
                if (str.Contains("0X") || str.Contains("0x"))
                {
                    str = str.Replace("0x", "");
                    str = str.Replace("0X", "");
                    result = int.Parse(str, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    result = int.Parse(str);
                }
            }
            catch
            {
                // Format and overflow errors alike fall back to 0, so an empty string or an
                // out-of-range value reads as 0.
                result = 0;
            }
            return result;
        }

        #region Method
        /// <summary>
        /// Init NodeList PDO Data
        /// </summary>
        public void InitPDOData()
        {
            // Resets each slot's live values from its e-prefixed defaults. COB_ID is the default
            // plus the node ID; for example, eCOB_ID 0x200 with NodeID 5 gives 0x205. Both arrays
            // must hold at least four slots, which InitTxRx creates.
            PDOObjects obj;
            
            for (int i=0; i<4; i++)
            {
                 obj= _NodeList.PDOObjRx[i];
                 obj.COB_ID = obj.eCOB_ID + _NodeList.NodeID;
                 obj.TrnmsonType = obj.eTrnmsonType;
                 obj.InhibitTime = obj.eInhibitTime;
                 obj.EventTime = obj.eEventTime;

                obj = _NodeList.PDOObjTx[i];
                obj.COB_ID = obj.eCOB_ID + _NodeList.NodeID;
                obj.TrnmsonType = obj.eTrnmsonType;
                obj.InhibitTime = obj.eInhibitTime;
                obj.EventTime = obj.eEventTime;

            }
        }

        /// <summary>
        /// Create PDO and PDO Mapping
        /// </summary>
        public void InitTxRx()
        {
            // When the slots already exist, their mapping lists, IsUse flags and live values are
            // kept. Only InitpSupportedInfo runs to relink them, and InitPDOData is skipped, so
            // user-edited COB IDs and times survive reopening.
            if (null != _NodeList.PDOObjRx)
            {
                InitpSupportedInfo(); //Link _NodeList.PDOObj.pSupportedInfo to Node _CanOInfo
                return;
            }

            // Four Rx and four Tx slots. Their communication parameter indexes are 0x1400+i and
            // 0x1800+i; for example, slot 2 is 0x1402 for Rx and 0x1802 for Tx.
            _NodeList.PDOObjRx = new PDOObjects[4];
            _NodeList.PDOObjTx = new PDOObjects[4];
            int i =0;
            int j = 0;
            int k = 0;
            for (i = 0; i < 4; i++)
            {
                _NodeList.PDOObjRx[i]=new PDOObjects();
                _NodeList.PDOObjTx[i]=new PDOObjects();
                _NodeList.PDOObjRx[i].ObjectIndex = 0x1400 + i;
                _NodeList.PDOObjTx[i].ObjectIndex = 0x1800 + i;
                _NodeList.PDOObjRx[i].ObjectIndexList= new List<PDOObjects>();
                _NodeList.PDOObjTx[i].ObjectIndexList = new List<PDOObjects>();
            }
            int ObjectIndex = 0;
            int PDOmappingMaxNumberOfObjects=0;
            int TypeIndex=0;
            string DefaultValue = "";
            // A single pass over the optional objects. Communication parameter entries record
            // where they sit in the list, and mapping entries are decoded into the matching slot's
            // ObjectIndexList.
            for (i = 0; i < _NodeList.CanOInfo.pOptionalObjects.SupportedList.Length; i++)
            {
                ObjectIndex = _NodeList.CanOInfo.pOptionalObjects.SupportedList[i];
                switch (ObjectIndex)
                {
                    case 0x1400: //Rx
                    case 0x1401:
                    case 0x1402:
                    case 0x1403:
                        // The slot is the index offset, so 0x1402 - 0x1400 = 2. ObjListIndex keeps
                        // the list position i, which InitpSupportedInfo uses to find this slot's
                        // dictionary entry.
                        _NodeList.PDOObjRx[ObjectIndex - 0x1400].ObjType = ObjectsTypeEnum.OptionalObjects;
                        _NodeList.PDOObjRx[ObjectIndex - 0x1400].ObjListIndex = i;
                        _NodeList.PDOObjRx[ObjectIndex - 0x1400].IsExistObjects = true;
                        break;
                    case 0x1600: //get PDO Rx Mapping
                    case 0x1601:
                    case 0x1602:
                    case 0x1603:
                        // Sub-entry 0's default value is the number of mapped objects n, and
                        // sub-entries 1 to n each hold one mapping. SupportedInfoList must have
                        // n+1 entries, or the indexer throws.
                        if (_NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i].SubNumber > 0) //Exsit Mapping
                        {
                            DefaultValue = _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[0].DefaultValue;
                            PDOmappingMaxNumberOfObjects = StrToInt(DefaultValue);
                            for (j = 1; j <= PDOmappingMaxNumberOfObjects; j++)
                            {
                                PDOObjects tmpPDOObjects =new PDOObjects();
                                DefaultValue = _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[j].DefaultValue;
                                TypeIndex = StrToInt(DefaultValue);
                                // Splits a mapping value; for example, 0x60000108 gives
                                // ObjectIndex 0x6000 and SubIndex 0x01, and the low byte 0x08 is
                                // not stored. Mapping 0x1600+k fills the same Rx slot k as
                                // parameter 0x1400+k.
                                tmpPDOObjects.ObjectIndex = TypeIndex >> 16;
                                tmpPDOObjects.ObjectSubIndex = (TypeIndex >> 8) & 0xFF;
                                tmpPDOObjects.ObjectIndexList = null;
                                _NodeList.PDOObjRx[ObjectIndex - 0x1600].ObjectIndexList.Add(tmpPDOObjects);
                                // A slot with at least one default mapping starts in use and
                                // appears in listView_TxPDO. A count of 0 runs no iterations and
                                // leaves IsUse untouched.
                                _NodeList.PDOObjRx[ObjectIndex - 0x1600].IsUse = true; // set into Used PDO list
                            }
                        }
                        break;
                    case 0x1800: //Tx
                    case 0x1801:
                    case 0x1802:
                    case 0x1803:
                        _NodeList.PDOObjTx[ObjectIndex - 0x1800].ObjType = ObjectsTypeEnum.OptionalObjects;
                        _NodeList.PDOObjTx[ObjectIndex - 0x1800].ObjListIndex = i;
                        _NodeList.PDOObjTx[ObjectIndex - 0x1800].IsExistObjects = true;
                        break;

                    // Same decoding for transmit mappings; 0x1A00+k fills Tx slot k.
                    case 0x1A00: //get PDO Tx Mapping
                    case 0x1A01:
                    case 0x1A02:
                    case 0x1A03:
                        if (_NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i].SubNumber > 0) //Exsit  Mapping
                        {
                            DefaultValue = _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[0].DefaultValue;
                            PDOmappingMaxNumberOfObjects = StrToInt(DefaultValue);
                            for (j = 1; j <= PDOmappingMaxNumberOfObjects; j++)
                            {
                                PDOObjects tmpPDOObjects = new PDOObjects();
                                DefaultValue = _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i].SupportedInfoList[j].DefaultValue;
                                TypeIndex = StrToInt(DefaultValue);
                                tmpPDOObjects.ObjectIndex= TypeIndex >> 16;
                                tmpPDOObjects.ObjectSubIndex = (TypeIndex >> 8) & 0xFF;
                                tmpPDOObjects.ObjectIndexList = null;
                                _NodeList.PDOObjTx[ObjectIndex - 0x1A00].ObjectIndexList.Add(tmpPDOObjects);
                                _NodeList.PDOObjTx[ObjectIndex - 0x1A00].IsUse = true; // set into Used PDO list
                            }
                        }
                        break;
                }
            }
            // Three passes find each mapped object's index in the optional, mandatory, then
            // manufacturer lists, and record the list type and position. Only ObjectIndex is
            // compared, not the sub-index. An index found in several lists, or found twice in one
            // list, keeps the last match, so manufacturer beats mandatory, which beats optional.
            for (i = 0; i < _NodeList.CanOInfo.pOptionalObjects.SupportedList.Length; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    for (k = 0; k < _NodeList.PDOObjRx[j].ObjectIndexList.Count; k++)
                    {
                        if (_NodeList.CanOInfo.pOptionalObjects.SupportedList[i] == _NodeList.PDOObjRx[j].ObjectIndexList[k].ObjectIndex)
                        {
                            PDOObjects tmpPDOObjects = _NodeList.PDOObjRx[j].ObjectIndexList[k];
                            tmpPDOObjects.ObjType = ObjectsTypeEnum.OptionalObjects;
                            tmpPDOObjects.ObjListIndex = i;
                            tmpPDOObjects.IsExistObjects = true;
                            _NodeList.PDOObjRx[j].ObjectIndexList[k] = tmpPDOObjects;
                        }
                    }
                    for (k = 0; k < _NodeList.PDOObjTx[j].ObjectIndexList.Count; k++)
                    {
                        if (_NodeList.CanOInfo.pOptionalObjects.SupportedList[i] == _NodeList.PDOObjTx[j].ObjectIndexList[k].ObjectIndex)
                        {
                            PDOObjects tmpPDOObjects = _NodeList.PDOObjTx[j].ObjectIndexList[k];
                            tmpPDOObjects.ObjType = ObjectsTypeEnum.OptionalObjects;
                            tmpPDOObjects.ObjListIndex = i;
                            tmpPDOObjects.IsExistObjects = true;
                            _NodeList.PDOObjTx[j].ObjectIndexList[k] = tmpPDOObjects;
                        }
                    }
                }
            }
            // Mandatory pass; it overwrites any optional match made above.
            for (i = 0; i < _NodeList.CanOInfo.pMandatoryObjects.SupportedList.Length; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    for (k = 0; k < _NodeList.PDOObjRx[j].ObjectIndexList.Count; k++)
                    {
                        if (_NodeList.CanOInfo.pMandatoryObjects.SupportedList[i] == _NodeList.PDOObjRx[j].ObjectIndexList[k].ObjectIndex)
                        {
                            PDOObjects tmpPDOObjects = _NodeList.PDOObjRx[j].ObjectIndexList[k];
                            tmpPDOObjects.ObjType = ObjectsTypeEnum.MandatoryObjects;
                            tmpPDOObjects.ObjListIndex = i;
                            tmpPDOObjects.IsExistObjects = true;
                            _NodeList.PDOObjRx[j].ObjectIndexList[k] = tmpPDOObjects;
                        }
                    }
                    for (k = 0; k < _NodeList.PDOObjTx[j].ObjectIndexList.Count; k++)
                    {
                        if (_NodeList.CanOInfo.pMandatoryObjects.SupportedList[i] == _NodeList.PDOObjTx[j].ObjectIndexList[k].ObjectIndex)
                        {
                            PDOObjects tmpPDOObjects = _NodeList.PDOObjTx[j].ObjectIndexList[k];
                            tmpPDOObjects.ObjType = ObjectsTypeEnum.MandatoryObjects;
                            tmpPDOObjects.ObjListIndex = i;
                            tmpPDOObjects.IsExistObjects = true;
                            _NodeList.PDOObjTx[j].ObjectIndexList[k] = tmpPDOObjects;
                        }
                    }
                }
            }
            // Manufacturer pass; it runs last, so its matches take precedence.
            for (i = 0; i < _NodeList.CanOInfo.pManufacturerObjects.SupportedList.Length; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    for (k = 0; k < _NodeList.PDOObjRx[j].ObjectIndexList.Count; k++)
                    {
                        if (_NodeList.CanOInfo.pManufacturerObjects.SupportedList[i] == _NodeList.PDOObjRx[j].ObjectIndexList[k].ObjectIndex)
                        {
                            PDOObjects tmpPDOObjects = _NodeList.PDOObjRx[j].ObjectIndexList[k];
                            tmpPDOObjects.ObjType = ObjectsTypeEnum.ManufacturerObjects;
                            tmpPDOObjects.ObjListIndex = i;
                            tmpPDOObjects.IsExistObjects = true;
                            _NodeList.PDOObjRx[j].ObjectIndexList[k] = tmpPDOObjects;
                        }
                    }
                    for (k = 0; k < _NodeList.PDOObjTx[j].ObjectIndexList.Count; k++)
                    {
                        if (_NodeList.CanOInfo.pManufacturerObjects.SupportedList[i] == _NodeList.PDOObjTx[j].ObjectIndexList[k].ObjectIndex)
                        {
                            PDOObjects tmpPDOObjects = _NodeList.PDOObjTx[j].ObjectIndexList[k];
                            tmpPDOObjects.ObjType = ObjectsTypeEnum.ManufacturerObjects;
                            tmpPDOObjects.ObjListIndex = i;
                            tmpPDOObjects.IsExistObjects = true;
                            _NodeList.PDOObjTx[j].ObjectIndexList[k] = tmpPDOObjects;
                        }
                    }
                }
            }

            // The order matters. The links use the ObjListIndex and ObjType values set above, and
            // InitPDOData then derives each COB_ID from the node ID.
            InitpSupportedInfo();
            InitPDOData();
        }
        /// <summary>
        /// Link _NodeList.PDOObj.pSupportedInfo to _CanOInfo
        /// </summary>
        public void InitpSupportedInfo()
        {
            #region Init  pSupportedInfo
            // Each slot takes its pSupportedInfo from the optional list at its ObjListIndex, so
            // every communication parameter slot should have been found there by InitTxRx. Mapped
            // objects are then linked through the list named by their ObjType.
            int i = 0;
            int j = 0;
            for (i = 0; i < 4; i++)
            {

                _NodeList.PDOObjRx[i].pSupportedInfo =
                    _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[_NodeList.PDOObjRx[i].ObjListIndex];
                _NodeList.PDOObjTx[i].pSupportedInfo =
                    _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[_NodeList.PDOObjTx[i].ObjListIndex];
                for (j = 0; j < _NodeList.PDOObjRx[i].ObjectIndexList.Count; j++)
                {
                    if (null != _NodeList.PDOObjRx[i].ObjectIndexList[j].pSupportedInfo)
                    {
                        return;
                    }
                    // Mapped objects not found in any dictionary list have no entry to link and
                    // are skipped.
                    if(false==_NodeList.PDOObjRx[i].ObjectIndexList[j].IsExistObjects)
                    {
                        continue;
                    }
                    // ObjListIndex is a position within the list that ObjType names, so the list
                    // must be picked by type before indexing.
                    switch (_NodeList.PDOObjRx[i].ObjectIndexList[j].ObjType)
                    {
                        case ObjectsTypeEnum.MandatoryObjects:
                            PDOObjects tmpPdoObj= _NodeList.PDOObjRx[i].ObjectIndexList[j];
                            tmpPdoObj.pSupportedInfo =
                                _NodeList.CanOInfo.pMandatoryObjects.SupportedInfoList[
                                    _NodeList.PDOObjRx[i].ObjectIndexList[j].ObjListIndex];
                            _NodeList.PDOObjRx[i].ObjectIndexList[j]= tmpPdoObj;
                            break;
                        case ObjectsTypeEnum.OptionalObjects:
                            PDOObjects tmpPdoObj1 = _NodeList.PDOObjRx[i].ObjectIndexList[j];
                            tmpPdoObj1.pSupportedInfo =
                                 _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[
                                    _NodeList.PDOObjRx[i].ObjectIndexList[j].ObjListIndex];
                            _NodeList.PDOObjRx[i].ObjectIndexList[j] = tmpPdoObj1;
                            break;
                        case ObjectsTypeEnum.ManufacturerObjects:
                            PDOObjects tmpPdoObj2 = _NodeList.PDOObjRx[i].ObjectIndexList[j];
                            tmpPdoObj2.pSupportedInfo =
                                _NodeList.CanOInfo.pManufacturerObjects.SupportedInfoList[
                                    _NodeList.PDOObjRx[i].ObjectIndexList[j].ObjListIndex];
                            _NodeList.PDOObjRx[i].ObjectIndexList[j]= tmpPdoObj2;
                            break;
                    }
                }
                
                //Tx
                for (j = 0; j < _NodeList.PDOObjTx[i].ObjectIndexList.Count; j++)
                {
                    if (null != _NodeList.PDOObjTx[i].ObjectIndexList[j].pSupportedInfo)
                    {
                        return;
                    }
                    if (false == _NodeList.PDOObjTx[i].ObjectIndexList[j].IsExistObjects)
                    {
                        continue;
                    }
                    switch (_NodeList.PDOObjTx[i].ObjectIndexList[j].ObjType)
                    {
                        case ObjectsTypeEnum.MandatoryObjects:
                            PDOObjects tmpPdoObj = _NodeList.PDOObjTx[i].ObjectIndexList[j];
                            tmpPdoObj.pSupportedInfo =
                                _NodeList.CanOInfo.pMandatoryObjects.SupportedInfoList[
                                    _NodeList.PDOObjTx[i].ObjectIndexList[j].ObjListIndex];
                            _NodeList.PDOObjTx[i].ObjectIndexList[j] = tmpPdoObj;
                            break;
                        case ObjectsTypeEnum.OptionalObjects:
                            PDOObjects tmpPdoObj1 = _NodeList.PDOObjTx[i].ObjectIndexList[j];
                            tmpPdoObj1.pSupportedInfo =
                                _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[
                                    _NodeList.PDOObjTx[i].ObjectIndexList[j].ObjListIndex];
                            _NodeList.PDOObjTx[i].ObjectIndexList[j] = tmpPdoObj1;
                            break;
                        case ObjectsTypeEnum.ManufacturerObjects:
                            PDOObjects tmpPdoObj2 = _NodeList.PDOObjTx[i].ObjectIndexList[j];
                            tmpPdoObj2.pSupportedInfo =
                                 _NodeList.CanOInfo.pManufacturerObjects.SupportedInfoList[
                                    _NodeList.PDOObjTx[i].ObjectIndexList[j].ObjListIndex];
                            _NodeList.PDOObjTx[i].ObjectIndexList[j] = tmpPdoObj2;
                            break;
                    }
                }
            }
            for (i = 0; i < 4; i++)
            {
                PDOObjects tmpPdoObj = _NodeList.PDOObjRx[i];
                tmpPdoObj.IniData(_NodeList.NodeID);
                tmpPdoObj = _NodeList.PDOObjTx[i];
                tmpPdoObj.IniData(_NodeList.NodeID);
            }
            #endregion
        }

        public void Init_StaticObjectList()
        {
            int i = 0;
            int j = 0;
            int k = 0;
            int ObjectIndex = 0;
            int PDOmappingMaxNumberOfObjects = 0;
            string DefaultValue = "";
            for (i = 0; i < _NodeList.CanOInfo.pOptionalObjects.SupportedList.Length; i++)
            {
                #region Can Be PDO Parameter Obj---
                if (_NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i].SubNumber >0)
                {
                    for (j = 0; j < _NodeList.CanOInfo.pOptionalObjects.SupportedList.Length; j++)
                    {
                        PDOObjects tmpPDOObjects = new PDOObjects();
                        tmpPDOObjects.ObjType = ObjectsTypeEnum.OptionalObjects;
                        tmpPDOObjects.ObjListIndex = i;
                        tmpPDOObjects.pSupportedInfo = _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i];
                    }
                }
                {
                    PDOObjects tmpPDOObjects = new PDOObjects();
                    tmpPDOObjects.ObjType = ObjectsTypeEnum.OptionalObjects;
                    tmpPDOObjects.ObjListIndex = i;
                    tmpPDOObjects.pSupportedInfo = _NodeList.CanOInfo.pOptionalObjects.SupportedInfoList[i];
                }
                #endregion
            }

        }
        /// <summary>
        /// Init Node Form
        /// </summary>
        public void InitDataShow()
        {
            // Fills the identity fields from the node and its device info. Only the node ID and
            // product name are editable, and Confirm_Button reads both back.
            textBox_NodeID.Text = _NodeList.NodeID.ToString();
            textBox_productname.Text = _NodeList.UserProductName;
            textBox_Vender.Text = _NodeList.CanOInfo.pDeviceInfo.VendorNumber;
            // The version shown is the default value of the first mandatory dictionary entry.
            textBox_Version.Text = _NodeList.CanOInfo.pMandatoryObjects.SupportedInfoList[0].DefaultValue;
            textBox_devicetype.Text = _NodeList.CanOInfo.pDeviceInfo.ProductNumber;
            textBox_StationType.Text = _NodeList.CanOInfo.pDeviceInfo.RevisionNumber;

            // ShowListView2 needs pSupportedInfo on all eight slots, and ShowListView1 needs it on
            // the used ones. So both must run after InitTxRx.
            ShowListView2();//Rx Tx ContextDefine
            ShowListView1();//Tx  Rx Real Mapping
        }
        public void ShowListView2()
        {
            string Temp = "";
            int i = 0;

            // Rebuilds listView_RxPDO with eight rows, the four Rx slots followed by the four Tx
            // slots. Each row's Tag holds its slot so Pdo_AddToUsed_Button can mark it used.
            listView_RxPDO.Items.Clear();
            for (i = 0; i < 4; i++)
            {
                PDOObjects rItem = _NodeList.PDOObjRx[i];
                CanOpenInfo.SupportedInfo rPSInfo = _NodeList.PDOObjRx[i].pSupportedInfo;
                Temp =  rPSInfo.IndexName;
                ListViewItem item = new ListViewItem(Temp);
                item.Tag = rItem;

                Temp =rPSInfo.ParameterName;
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = rItem.eTrnmsonType.ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);
                // -1 in a default time means no value, and it is shown as "N/A" instead of a
                // number.
                if(rItem.eInhibitTime ==-1)
                {
                    Temp = "N/A";
                }
                else
                {
                    Temp =rItem.eInhibitTime.ToString();
                }
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                if (rItem.eEventTime == -1)
                {
                    Temp = "N/A";
                }
                else
                {
                    Temp = rItem.eEventTime.ToString();
                }

                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                listView_RxPDO.Items.Add(item);

            }
            for (i = 0; i < 4; i++)
            {
                PDOObjects rItem = _NodeList.PDOObjTx[i];
                CanOpenInfo.SupportedInfo rPSInfo = _NodeList.PDOObjTx[i].pSupportedInfo;
                Temp = rPSInfo.IndexName;
                ListViewItem item = new ListViewItem(Temp);
                item.Tag = rItem;

                Temp = rPSInfo.ParameterName;
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = rItem.eTrnmsonType.ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                if (rItem.eInhibitTime == -1)
                {
                    Temp = "N/A";
                }
                else
                {
                    Temp = rItem.eInhibitTime.ToString();
                }
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                if (rItem.eEventTime == -1)
                {
                    Temp = "N/A";
                }
                else
                {
                    Temp = rItem.eEventTime.ToString();
                }
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                // Tx slots go into the same listView_RxPDO, as rows 4 to 7.
                listView_RxPDO.Items.Add(item);

            }
        }
        public void ShowListView1()
        {
            int MAX_Len = 100;
            string Temp = "";
            int i = 0;
            // Cleared and rebuilt after every change. It shows only slots with IsUse set, Rx
            // before Tx, so a row's position is not its slot number, and the handlers go through
            // Tag instead.
            listView_TxPDO.Items.Clear();

            for (i = 0; i < 4; i++)
            {
                PDOObjects rItem = _NodeList.PDOObjRx[i];
                if (false == rItem.IsUse)
                {
                    continue;
                }
                Temp =rItem.pSupportedInfo.IndexName;
                ListViewItem item = new ListViewItem(Temp);
                item.Tag = rItem;
                
                // Hex without a prefix; for example, COB_ID 0x205 shows as "205".
                Temp = rItem.COB_ID.ToString("X");
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = "发送";
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp =  rItem.GetDataTypeByte().ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = rItem.TrnmsonType.ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                // Column 5 holds "0x1" plus the slot number plus one, both as text and as Tag:
                // slot 0 gives "0x11" and slot 3 gives "0x14". An Rx slot and a Tx slot with the
                // same number get the same string.
                Temp = "0x1" + (i + 1).ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                subItem.Tag = Temp;
                item.SubItems.Add(subItem);

                listView_TxPDO.Items.Add(item);


            }
            for (i = 0; i < 4; i++)
            {
                PDOObjects rItem = _NodeList.PDOObjTx[i];
                if (false == rItem.IsUse)
                {
                    continue;
                }
                Temp = rItem.pSupportedInfo.IndexName;
                ListViewItem item = new ListViewItem(Temp);
                item.Tag = rItem;

                Temp = rItem.COB_ID.ToString("X");
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = "接收";
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = rItem.GetDataTypeByte().ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = rItem.TrnmsonType.ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                item.SubItems.Add(subItem);

                Temp = "0x1" + (i + 1).ToString();
                subItem = new ListViewItem.ListViewSubItem(item, Temp);
                subItem.Tag = Temp;
                item.SubItems.Add(subItem);

                listView_TxPDO.Items.Add(item);
            }

        }
        #endregion

        #region Event
        /// <summary>
        /// ListView1 is Clicked
        /// </summary>
        private void Pdo_AddToUsed_Button(Object sender, EventArgs e)
        {
            // Runs from button_ok and from a double-click on listView_RxPDO. It acts on the first
            // selected row only, and does nothing when no row is selected.
            if (listView_RxPDO.SelectedItems.Count == 0)
            {
                return;
            }
            int x = listView_RxPDO.SelectedItems[0].Index;
            PDOObjects rItem = (PDOObjects)listView_RxPDO.Items[x].Tag;
            // Sets IsUse on the slot taken from the row's Tag, then rebuilds the used list so the
            // slot shows there.
            rItem.IsUse = true;
            ShowListView1();
        }
        private void Pdo_Cancel_Button(Object sender, EventArgs e)
        {
            // Runs from button_cancel and from the Delete key in listView_TxPDO. It clears IsUse
            // on the first selected used slot, which drops it from the rebuilt list.
            if (listView_TxPDO.SelectedItems.Count == 0)
            {
                return;
            }
            int i = listView_TxPDO.SelectedItems[0].Index;
            PDOObjects sItem = (PDOObjects)listView_TxPDO.Items[i].Tag;
            sItem.IsUse = false;
            ShowListView1();
        }
        /// <summary>
        /// Confirm Button
        /// </summary>
        private void Confirm_Button(Object sender, EventArgs e)
        {
            // Runs from button_setupPDO. A non-numeric ID fails TryParse and leaves tmpID at 0,
            // which then fails the range check. The ID is checked only when it changed. A rejected
            // ID shows a message and keeps the old one, but the product name is still saved and
            // the form still closes.
            int tmpID;
            int.TryParse(textBox_NodeID.Text, out tmpID);
            if (tmpID != _NodeList.NodeID)
            {
                if (tmpID < 1 || tmpID > 127)
                {
                    MessageBox.Show(MasterConfigForm.Lang.NodeIDValue);
                }
                else if (CanOpen._UserConfListStruct._NodeList.FindIndex(x => x.NodeID == tmpID) != -1
                    || tmpID == CanOpen._UserConfListStruct.NodeID)
                {
                    MessageBox.Show(MasterConfigForm.Lang.NodeID + " " + tmpID.ToString() + " " + MasterConfigForm.Lang.Used);
                }
                else
                {
                    _NodeList.NodeID = tmpID;
                    // The COB IDs follow the new node ID straight away.
                    ReCalcPDO_COB(tmpID);
                }
            }
            _NodeList.UserProductName = textBox_productname.Text;
            // Writing back is what makes edits on a Copy_Node copy take effect.
            CanOpen._UserConfListStruct._NodeList[_UserConfListIndex] = _NodeList;
            this.Close();
        }
        private void ReCalcPDO_COB(int pNodeId)
        {
            // The Rx length bounds both arrays, so the Rx and Tx slot arrays must stay the same
            // length. For example, eCOB_ID 0x180 with node 10 gives 0x18A.
            for (int i = 0; i < _NodeList.PDOObjRx.Length; i++)
            {
                _NodeList.PDOObjRx[i].COB_ID = _NodeList.PDOObjRx[i].eCOB_ID + pNodeId;
                _NodeList.PDOObjTx[i].COB_ID = _NodeList.PDOObjTx[i].eCOB_ID + pNodeId;
            }
        }
        /// <summary>
        /// Cancel Button
        /// </summary>
        private void Cancel_Button(Object sender, EventArgs e)
        {
            // Runs from button_ApplyPDO. It closes without writing _NodeList back, so edits made
            // on a copy are not saved.
            this.Close();
        }
       
        void Pdo_Applied_Button_ModObjects(object sender, EventArgs e)
        {
            // Runs from a double-click on listView_TxPDO and from button_AttributePDO through
            // button_ApplyPDO_Click. It needs a selected used row.
            if (listView_TxPDO.SelectedItems.Count == 0)
            {
                return ;
            }
            int i = listView_TxPDO.SelectedItems[0].Index;
            int j = 0;
            PDOObjects sItem = (PDOObjects)listView_TxPDO.Items[i].Tag;
            // The index string set on column 5 by ShowListView1, for example "0x12" for slot 1.
            string itemIndex = (string)listView_TxPDO.Items[i].SubItems[5].Tag;
            _PDOMappingForm = PDOMapping.GetInstance(_NodeList.CanOInfo, sItem, itemIndex);
            // Modal, so the used list is refreshed only after the mapping dialog closes, and then
            // picks up any changes it made to the slot.
            _PDOMappingForm.ShowDialog();
            ShowListView1();
        }
        void button_ApplyPDO_Click(object sender, EventArgs e)
        {
            Pdo_Applied_Button_ModObjects(sender, e);
        }
        /// <summary>
        /// Define PDO Attribute
        /// </summary>
        private void Pdo_PopSetup_Button(Object sender, EventArgs e)
        {
            // Runs from button_CreatePDO. It opens the attributes dialog for the first selected
            // used slot, then refreshes the used list so new values show.
            if (listView_TxPDO.SelectedItems.Count == 0)
            {
                return;
            }
            int i = listView_TxPDO.SelectedItems[0].Index;
            int j = 0;
            PDOObjects sItem = (PDOObjects)listView_TxPDO.Items[i].Tag;
            string itemIndex = (string)listView_TxPDO.Items[i].SubItems[5].Tag;
            PDOAttributes.GetInstance(sItem).ShowDialog();
            ShowListView1();
        }


        /// <summary>
        /// SDOConfig_Button
        /// </summary>
        private void SdoConfig_Button(Object sender, EventArgs e)
        {
            // Created on demand so SDOConfig always receives an object. It is stored on the node,
            // so it is saved with the node when Confirm_Button writes it back.
            if (null == _NodeList._SDOObjects)
            {
                _NodeList._SDOObjects = new SDOObjects();
            }
            SDOConfig.GetInstance(_NodeList._SDOObjects).ShowDialog();
        }
        void listView_TxPDO_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key takes the selected slot out of use, just as button_cancel does.
            if (e.KeyCode == Keys.Delete)
            {
                Pdo_Cancel_Button(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// Wired to label_deviceType.Click, so clicks on that label have no effect.
        /// </summary>
        private void label7_Click(object sender, EventArgs e)
        {

        }


        }
}
