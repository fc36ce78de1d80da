/*
 * Edits a CAN adapter's configuration, held as two short buffers: a parameter block (slot 0 is the
 * combo code, slots 1 to 3 come from the two numeric boxes and the text box, and slots 9 to 12
 * hold per-group node counts) and a node block of four shorts per node. Buffers come either from
 * the device through ReadDataFromPLC or from the host cache through PLCDataToTempData.
 * SetValueToPanel unpacks them into four root tree groups whose children carry CanNodeEntry tags,
 * and the grid shows the children of one group. Grid edits are written back into the selected
 * child's tag, and CheckConfigData packs the controls and tree into new buffers that
 * WriteDataToPLC sends or TempDataToPLCData stores. GetInstance must run first, because it sets
 * the static PLC that these methods read, and InitCANPanel must run before anything indexes the
 * tree roots.
 */
using App.Logging;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 配置CAN适配器节点
    /// </summary>
    public partial class ConfigCANForm : Form
    {
        /// <summary>
        /// 语言支持
        /// </summary>
        static MultiLanguage.LangConfigCANFormStruct Lang = MultiLanguage.LangConfigCANForm;

        /// <summary>
        /// 当前页面
        /// </summary>
        public ConfigPageEnum CurPage = ConfigPageEnum.CAN;

        /// <summary>
        /// 单例指针
        /// </summary>
        static ConfigCANForm instance = null;

        /// <summary>
        /// 提供单例模式对象
        /// </summary>
        /// <param name="mPLC">PLC设备对象</param>
        /// <returns>主体指针</returns>
        public static ConfigCANForm GetInstance(PLC mPLC)
        {
            // Reuses the existing window unless none exists or it has been closed and disposed, so
            // all callers share one form and its buffers.
            if (instance == null || instance.IsDisposed)
            {
                instance = new ConfigCANForm();
            }
            // The PLC is replaced on every call, even when the form is reused, so the most recent
            // caller's PLC is the one all later reads, writes and checks use.
            thePLC = mPLC;
            return instance;
        }

        /// <summary>
        /// 主体
        /// </summary>
        static PLC thePLC = null;

        /// <summary>
        /// CAN参数临时缓存
        /// </summary>
        short[] plcCanData;

        /// <summary>
        /// CAN结点临时缓存
        /// </summary>
        short[] plcCanNode;

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private ConfigCANForm()
        {
            // The designer code only builds the controls and wires the handlers; the combo items
            // and the four root groups exist only after InitCANPanel.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitCANPanel()
        {
            // 填充接收帧类型
            cmbRecvFreame.Items.Clear();

            // ItemStruct is assigned field by field without new, so it is a struct; each Items.Add
            // boxes a copy, which is why one variable can be reused for every entry.
            ItemStruct it;
            it.Name = "SID 标准帧";
            it.Value = 0;

            // The Value stored here is what SelectComboItem matches against slot 0 and what
            // GetComboValue returns into slot 0, so choosing "EID 拓展帧" stores 1.
            cmbRecvFreame.Items.Add(it);

            it.Name = "EID 拓展帧";
            it.Value = 1;
            cmbRecvFreame.Items.Add(it);

            it.Name = "EID or SID 任意标准帧";
            it.Value = 2;
            cmbRecvFreame.Items.Add(it);

            it.Name = "任意标准帧";
            it.Value = 3;
            cmbRecvFreame.Items.Add(it);

            //增加波特率选择快捷方式
            it.Name = "10Kbps";
            // The baud-rate entries continue the same numbering, so slot 0 holds one code in the
            // range 0 to 14; for example "500Kbps" stores 12.
            it.Value = 4;
            cmbRecvFreame.Items.Add(it);

            it.Name = "20Kbps";
            it.Value = 5;
            cmbRecvFreame.Items.Add(it);

            it.Name = "40Kbps";
            it.Value = 6;
            cmbRecvFreame.Items.Add(it);

            it.Name = "50Kbps";
            it.Value = 7;
            cmbRecvFreame.Items.Add(it);

            it.Name = "80Kbps";
            it.Value = 8;
            cmbRecvFreame.Items.Add(it);

            it.Name = "100Kbps";
            it.Value = 9;
            cmbRecvFreame.Items.Add(it);

            it.Name = "200Kbps";
            it.Value = 10;
            cmbRecvFreame.Items.Add(it);
            
            it.Name = "400Kbps";
            it.Value = 11;
            cmbRecvFreame.Items.Add(it);

            it.Name = "500Kbps";
            it.Value = 12;
            cmbRecvFreame.Items.Add(it);

            it.Name = "800Kbps";
            it.Value = 13;
            cmbRecvFreame.Items.Add(it);

            it.Name = "1000Kbps";
            it.Value = 14;
            cmbRecvFreame.Items.Add(it);


            // 构造结点树
            treeNode.Nodes.Clear();
            // Each root is added with its English name as key and localized text as label;
            // SetValueToPanel, CheckConfigData and GetNodeBuf find the groups by these keys, so a
            // key change must be made everywhere.
            treeNode.Nodes.Add("Read Dword", Lang.ReadBitItemNum);
            treeNode.Nodes.Add("Read Word", Lang.ReadWordItemNum);
            treeNode.Nodes.Add("Write Dword", Lang.WriteBitItemNum);
            treeNode.Nodes.Add("Write Word", Lang.WriteWordItemNum);

            // Root order matches the count slots 9 to 12 and the order in which GetNodeBuf packs
            // nodes.
            treeNode.Nodes[0].Tag = 0;
            treeNode.Nodes[1].Tag = 1;
            treeNode.Nodes[2].Tag = 2;
            treeNode.Nodes[3].Tag = 3;

            // 初始化表格
            SetDGCaption();

            // 显示数据
            SetValueToPanel(plcCanData, plcCanNode);
            // Selecting the first group keeps the tree in step with the grid, which
            // SetValueToPanel has just filled for that group, and gives AddNode a target.
            treeNode.SelectedNode = treeNode.Nodes["Read Dword"];
            treeNode.ExpandAll();  
        }

        /// <summary>
        /// 填充数据到控件
        /// </summary>
        /// <param name="bteData"></param>
        /// <param name="nodeData"></param>
        private void SetValueToPanel(short[] bteData, short[] nodeData)
        {
            int num;

            // With no loaded buffer, the controls keep their designer defaults and the groups stay
            // empty; only the grid is refreshed.
            if (bteData != null)
            {
                // Slot 0 selects the combo item, slot 3 goes to the text box, slots 1 and 2 to the
                // two numeric boxes, and slots 9 to 12 give the number of nodes in each group.
                AppHelper.SelectComboItem(cmbRecvFreame, bteData[0]);

                textBoxFilesum.Text = bteData[3].ToString();

                // Clamps the value into 1 to 1022 in place, because assigning a value outside the
                // designer's Minimum and Maximum throws; for example 0 becomes 1 and 2000 becomes
                // 1022. The passed buffer itself is changed.
                LimitMinMax(ref bteData[1]);
                numSendCount.Value = bteData[1];

                LimitMinMax(ref bteData[2]);
                numSendFreqUs.Value = bteData[2];

                // i is never reset, so the running total num gives each group the next contiguous
                // slice of nodes. With counts 2, 1, 0, 3, group 0 takes nodes 0 to 1, group 1
                // takes node 2, group 2 takes none and group 3 takes nodes 3 to 5.
                num = bteData[9];
                treeNode.Nodes[0].Nodes.Clear();
                int i = 0;
                for (; i < num; i++)
                {
                    // nodeData must hold four shorts for every counted node; ReadDataFromPLC
                    // requests exactly that many.
                    GetTreeNode(out TreeNode tn, nodeData, i);
                    treeNode.Nodes[0].Nodes.Add(tn);
                }

                treeNode.Nodes[1].Nodes.Clear();
                num += bteData[10];
                for (; i < num; i++)
                {
                    GetTreeNode(out TreeNode tn, nodeData, i);
                    treeNode.Nodes[1].Nodes.Add(tn);
                }

                treeNode.Nodes[2].Nodes.Clear();
                num += bteData[11];
                for (; i < num; i++)
                {
                    GetTreeNode(out TreeNode tn, nodeData, i);
                    treeNode.Nodes[2].Nodes.Add(tn);
                }

                treeNode.Nodes[3].Nodes.Clear();
                num += bteData[12];
                for (; i < num; i++)
                {
                    GetTreeNode(out TreeNode tn, nodeData, i);
                    treeNode.Nodes[3].Nodes.Add(tn);
                }

            }
            // Runs even when bteData is null, so the grid always ends up showing the "Read Dword"
            // group.
            ShowGridDataForCurTreeNode(treeNode.Nodes["Read Dword"]);
        }

        /// <summary>
        /// 生成一个结点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="buf"></param>
        /// <param name="index"></param>
        private void GetTreeNode(out TreeNode node, short[] buf, int index)
        {
            // Each node takes four consecutive shorts, so node 3 reads buf[12] to buf[15].
            index *= 4;
            CanNodeEntry n;
            n.RemoteNodeId = buf[index];
            n.RegisterAddr = buf[index + 1];
            n.LocalAddr = buf[index + 2];
            n.Configured = buf[index + 3];

            // A loaded node is always labelled as configured here; CheckGridData changes the label
            // after an edit according to column 3.
            node = new TreeNode(Lang.Configed);
            node.Tag = n;
        }

        /// <summary>
        /// 设置表头显示文本
        /// </summary>
        private void SetDGCaption()
        {
            // The four columns follow the CanNodeEntry field order, and ShowGridDataForCurTreeNode
            // and dataGrid_CellEndEdit read and write cells by these indexes.
            this.DGCan.ColumnCount = 4;
            DGCan.Columns[0].HeaderText = Lang.RemoteNodeID;
            DGCan.Columns[1].HeaderText = Lang.RemoteAddr;
            DGCan.Columns[2].HeaderText = Lang.LocalAddr;
            DGCan.Columns[3].HeaderText = Lang.Num;
            DGCan.Columns[0].Width = DGCan.Width / 5;
            DGCan.Columns[3].Width = DGCan.Width / 5;

            for (int i = 0; i < DGCan.ColumnCount; i++)
            {
                // Sorting is turned off because row i must stay mapped to child i of the shown
                // group; RowEnter and CellEndEdit depend on that mapping.
                DGCan.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 添加结点
        /// </summary>
        private void AddNode()
        {
            if (treeNode.Nodes.Count > 256)
            {
                AppHelper.ShowError(Lang.TotolNum);
                return;
            }

            // A selected child adds to its parent group, and a selected root adds to itself;
            // without a selection nothing is added.
            TreeNode cur;
            if (treeNode.SelectedNode == null)
                return;
            else if (treeNode.SelectedNode.Parent == null)
                cur = treeNode.SelectedNode;
            else
                cur = treeNode.SelectedNode.Parent;

            // A new entry is all zeros, so its fourth field leaves it out of the counts and the
            // packed buffer until it is edited to a positive value.
            CanNodeEntry n;
            n.RemoteNodeId = 0;
            n.RegisterAddr = 0;
            n.LocalAddr = 0;
            n.Configured = 0;

            TreeNode tn = new TreeNode(Lang.NotConfig);
            tn.Tag = n;
            cur.Nodes.Add(tn);
            treeNode.ExpandAll();
            // Rebuilds the grid from the group so the new row appears.
            ShowGridDataForCurTreeNode(cur);
        }

        /// <summary>
        /// 删除结点
        /// </summary>
        private void DelNode()
        {
            TreeNode tn;
            int index = 0;

            // Only child nodes can be deleted; a selected root or no selection does nothing.
            if (treeNode.SelectedNode == null)
                return;
            else if (treeNode.SelectedNode.Parent == null)
                return;
            else
                tn = treeNode.SelectedNode.Parent;

            // index is the position of the removed node's previous sibling, or 0 if it was first.
            // After removing child 2 of four, child 1 is selected; after removing the only child,
            // index 0 equals the count of 0, so the group is selected.
            if (treeNode.SelectedNode.PrevNode != null)
                index = treeNode.SelectedNode.PrevNode.Index;

            tn.Nodes.Remove(treeNode.SelectedNode);

            treeNode.ExpandAll();
   
            if (index < tn.Nodes.Count)
                treeNode.SelectedNode = tn.Nodes[index];
            else
                treeNode.SelectedNode = tn;

            ShowGridDataForCurTreeNode(tn);
        }

        /// <summary>
        /// 根据选中的结点信息填充表格
        /// </summary>
        private void ShowGridDataForCurTreeNode(TreeNode parent)
        {
            // Row count follows the group's child count, and each row is rebuilt from the child's
            // tag. Values are shown as ushort, so a stored -1 displays as 65535.
            DGCan.RowCount = parent.Nodes.Count;
            CanNodeEntry n;
            for (int i = 0; i < DGCan.RowCount; i++)
            {
                n = (CanNodeEntry)parent.Nodes[i].Tag;
                DGCan[0, i].Value = (ushort)n.RemoteNodeId;
                DGCan[1, i].Value = (ushort)n.RegisterAddr;
                DGCan[2, i].Value = (ushort)n.LocalAddr;
                DGCan[3, i].Value = (ushort)n.Configured;
            }
        }

        /// <summary>
        /// 添加结点-菜单
        /// </summary>
        /// <param name="sender">指针</param>
        /// <param name="e">事件</param>
        private void NodeAdd_Click(object sender, System.EventArgs e)
        {
            AddNode();
        }

        /// <summary>
        /// 删除结点-菜单
        /// </summary>
        /// <param name="sender">指针</param>
        /// <param name="e">事件</param>
        private void NodeDel_Click(object sender, System.EventArgs e)
        {
            DelNode();
        }

        /// <summary>
        /// 单击树形控件
        /// </summary>
        /// <param name="sender">指针</param>
        /// <param name="e">事件</param>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clicking a root shows its children and focuses the first row; clicking a child shows
            // its siblings and moves the current cell to the child's own row.
            if (e.Node.Parent == null)
            {
                ShowGridDataForCurTreeNode(e.Node);
                if (DGCan.RowCount > 0)
                    DGCan.CurrentCell = DGCan[0, 0];
            }
            else
            {
                ShowGridDataForCurTreeNode(e.Node.Parent);
                for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                {
                    // Nodes[i].Index equals i, so this finds the row whose number equals the
                    // clicked child's index.
                    if (e.Node.Index == e.Node.Parent.Nodes[i].Index)
                    {
                        DGCan.CurrentCell = DGCan[0, i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 当前单元格更改时
        /// </summary>
        /// <param name="sender">指针</param>
        /// <param name="e">事件参数</param>
        private void dataGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Keeps the tree selection following the grid: row i selects child i of the selected
            // root, or of the selected child's parent, so CellEndEdit writes into the right tag.
            int i = e.RowIndex;

            if (treeNode.SelectedNode == null)
                return;

            // A negative row index and rows beyond the child count are ignored.
            if (i > -1)
            {
                // 树形控件当前选中根结点
                if (treeNode.SelectedNode.Parent == null)
                {
                    if (i < treeNode.SelectedNode.Nodes.Count)
                        treeNode.SelectedNode = treeNode.SelectedNode.Nodes[i];
                }
                else
                {
                    // 树形控件当前选中子结点
                    if (i < treeNode.SelectedNode.Parent.Nodes.Count)
                        treeNode.SelectedNode = treeNode.SelectedNode.Parent.Nodes[i];
                }
            }
        }

        /// <summary>
        /// 表格某个数据更改时
        /// </summary>
        /// <param name="sender">指针</param>
        /// <param name="e">事件参数</param>
        private void dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row is written only if it validates. Cells are parsed as ushort and cast
            // unchecked to short, so 0 to 65535 is accepted; 40000 is stored as -25536.
            if (CheckGridData())
            {
                CanNodeEntry n;
                n.RemoteNodeId = unchecked((short)ushort.Parse(DGCan[0, e.RowIndex].Value.ToString()));
                n.RegisterAddr = unchecked((short)ushort.Parse(DGCan[1, e.RowIndex].Value.ToString()));
                n.LocalAddr = unchecked((short)ushort.Parse(DGCan[2, e.RowIndex].Value.ToString()));
                n.Configured = unchecked((short)ushort.Parse(DGCan[3, e.RowIndex].Value.ToString()));
                treeNode.SelectedNode.Tag = n;
            }
        }

        /// <summary>
        /// 检查编辑的内容是否合法
        /// </summary>
        /// <returns>是否合法</returns>
        private bool CheckGridData()
        {
            // Every failure inside the try, whether an empty cell, non-numeric text or a value
            // above 65535, shows the NeedNum message and returns false.
            try
            {
                ushort nodeid = ushort.Parse(DGCan[0, DGCan.CurrentCell.RowIndex].Value.ToString());
                ushort regAdd = ushort.Parse(DGCan[1, DGCan.CurrentCell.RowIndex].Value.ToString());
                ushort tarAdd = ushort.Parse(DGCan[2, DGCan.CurrentCell.RowIndex].Value.ToString());
                ushort bitLn = ushort.Parse(DGCan[3, DGCan.CurrentCell.RowIndex].Value.ToString());
                // Only column 0 is range-checked, through CheckNodeIDOK, to 1 to 1022.
                if (!CheckNodeIDOK((short)nodeid))
                    return false;
                if (treeNode.SelectedNode == null)
                {
                    AppHelper.ShowError(Lang.SelTreeNode);
                    return false;
                }
                // Column 3 sets only the node's label here; the tag is updated afterwards by
                // dataGrid_CellEndEdit.
                if (bitLn == 0)
                    treeNode.SelectedNode.Text = Lang.NotConfig;
                else
                    treeNode.SelectedNode.Text = Lang.Configed;
                return true;
            }
            catch (System.Exception)
            {
                AppHelper.ShowError(Lang.NeedNum);
                return false;
            }
        }

        /// <summary>
        /// 检验值值范围
        /// </summary>
        /// <param name="value">输入值</param>
        private void LimitMinMax(ref short value)
        {
            // For example -5 becomes 1, 1022 is kept, and 1023 becomes 1022.
            if (value < 1)
                value = 1;
            else if (value > 1022)
                value = 1022;
        }

        /// <summary>
        /// CAN节点检验
        /// </summary>
        /// <param name="nodeId">目标值</param>
        /// <returns>检验是否通过</returns>
        private bool CheckNodeIDOK(short nodeId)
        {
            // The accepted range is 1 to 1022 inclusive; outside it the method shows NodeIDNum
            // before returning false.
            if (nodeId < 1 || nodeId > 1022)
            {
                AppHelper.ShowError(Lang.NodeIDNum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查FLASH配置模块的配置数据是否合法
        /// </summary>
        /// <returns></returns>
        private bool CheckConfigData()
        {
            // Both buffers are rebuilt from scratch at the host buffer's length, so slots this
            // method does not write (4 to 8 and after 12) are zero. If a later step fails, the
            // fields keep the partly filled parameter block and an empty node block.
            plcCanData = new short[thePLC.Data.CANBuf.Length];
            plcCanNode = new short[0];
            try
            {
                plcCanData[0] = short.Parse(AppHelper.GetComboValue(cmbRecvFreame).ToString());
                plcCanData[1] = (short)numSendCount.Value;
                plcCanData[2] = (short)numSendFreqUs.Value;
                // Text that is not a short throws a FormatException or OverflowException, which
                // the catch reports as CANInputErr.
                plcCanData[3] = short.Parse(textBoxFilesum.Text);

                // Counts only configured children, so each count matches what GetNodeBuf packs for
                // that group, in the order SetValueToPanel reads them back.
                plcCanData[9] = GetReadDwordNodeCountOneGroup(treeNode.Nodes["Read Dword"]);
                plcCanData[10] = GetReadDwordNodeCountOneGroup(treeNode.Nodes["Read Word"]);
                plcCanData[11] = GetReadDwordNodeCountOneGroup(treeNode.Nodes["Write Dword"]);
                plcCanData[12] = GetReadDwordNodeCountOneGroup(treeNode.Nodes["Write Word"]);

                // Send count and send interval are checked with the 1 to 1022 node-ID range; both
                // come from NumericUpDown boxes with those same bounds.
                if (!CheckNodeIDOK(plcCanData[1]))
                    return false;
                if (!CheckNodeIDOK(plcCanData[2]))
                    return false;
                // The node block is packed only after every check has passed.
                GetNodeBuf(out plcCanNode);
                return true;
            }
            catch (System.Exception)
            {
                AppHelper.ShowError(Lang.CANInputErr);
                return false;
            }
        }

        /// <summary>
        /// 从设备读取数据
        /// </summary>
        /// <returns>是否成功</returns>
        public bool ReadDataFromPLC()
        {
            ErrCodeEnum res;
            // The parameter block is read first because its slots 9 to 12 size the second read at
            // four shorts per node; counts of 2, 1, 0 and 3 request 24 shorts.
            res = thePLC.Comms.ReadPLCReg(26975, thePLC.Data.CANBuf.Length, out short[] canData);
            if (res != ErrCodeEnum.OK || canData == null)
                return false;
            res = thePLC.Comms.ReadPLCReg(26994, (canData[9] + canData[11] + canData[10] + canData[12]) * 4, out short[] canNode);
            // The fields are replaced only when both reads succeed; otherwise the previous buffers
            // stay and false is returned.
            if (res == ErrCodeEnum.OK && canNode != null)
            {
                plcCanData = canData;
                plcCanNode = canNode;
                // SetValueToPanel clamps slots 1 and 2 in place, so the kept buffer can differ
                // from what the device returned.
                SetValueToPanel(plcCanData, plcCanNode);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 写参数到设备
        /// </summary>
        public bool WriteDataToPLC()
        {
            if (CheckConfigData())
            {
                ErrCodeEnum res;
                res = thePLC.Comms.WritePLCReg(26975, plcCanData.Length, plcCanData);
                // The node block is written only when it is non-empty; with no configured nodes,
                // the result is that of the parameter write alone.
                if (res == ErrCodeEnum.OK && plcCanNode.Length > 0)
                    res = thePLC.Comms.WritePLCReg(26994, plcCanNode.Length, plcCanNode);
                if (res == ErrCodeEnum.OK)
                    return true;
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// 写入参数到主机缓存
        /// </summary>
        /// <returns>是否成功</returns>
        public bool TempDataToPLCData()
        {
            if (CheckConfigData())
            {
                // Assigns the arrays CheckConfigData has just allocated, so later edits rebuild
                // new arrays instead of reusing these.
                thePLC.Data.CANBuf = plcCanData;
                thePLC.Data.CANNodeBuf = plcCanNode;
                return true;
            }
            else
            {
                AppHelper.ShowError(Lang.CANConfigErr);
                return false;
            }
        }

        /// <summary>
        /// 获取某类型字结点总数
        /// </summary>
        /// <param name="group">目标结点</param>
        /// <returns>计数</returns>
        private short GetReadDwordNodeCountOneGroup(TreeNode group)
        {
            // Only children whose fourth field is greater than zero are counted, so a value stored
            // as negative (an edit above 32767) is not counted. The method is used for all four
            // groups.
            CanNodeEntry n;
            short h = 0;
            for (int i = 0; i < group.Nodes.Count; i++)
            {
                n = (CanNodeEntry)group.Nodes[i].Tag;
                if (n.Configured > 0)
                    h++;
            }
            return h;
        }

        /// <summary>
        /// 获取结点缓存
        /// </summary>
        /// <param name="buf">返回结点缓存</param>
        private void GetNodeBuf(out short[] buf)
        {
            // The first pass counts configured nodes in all groups to size the array; the second
            // fills it in the same group order, four shorts per node. Two configured nodes in
            // "Read Dword" and one in "Write Word" give 12 shorts.
            int j;
            int h = 0;
            string[] rootnode = {
                "Read Dword",
                "Read Word",
                "Write Dword",
                "Write Word",
            };
            CanNodeEntry n;
            for (int i = 0; i < rootnode.Length; i++)
            {
                j = 0;
                for (; j < treeNode.Nodes[rootnode[i]].Nodes.Count; j++)
                {
                    n = (CanNodeEntry)treeNode.Nodes[rootnode[i]].Nodes[j].Tag;
                    if (n.Configured > 0)
                        h++;
                }
            }
            buf = new short[h * 4];
            h = 0;

            for (int i = 0; i < rootnode.Length; i++)
            {
                j = 0;
                for (; j < treeNode.Nodes[rootnode[i]].Nodes.Count; j++)
                {
                    n = (CanNodeEntry)treeNode.Nodes[rootnode[i]].Nodes[j].Tag;
                    if (n.Configured > 0)
                    {
                        buf[h++] = n.RemoteNodeId;
                        buf[h++] = n.RegisterAddr;
                        buf[h++] = n.LocalAddr;
                        buf[h++] = n.Configured;
                    }
                }
            }
        }

        /// <summary>
        /// 把主机缓存中的数据装载到本地临时参数
        /// </summary>
        public void PLCDataToTempData()
        {
            // Copies into new arrays, so clamping and packing here do not change the host cache
            // until TempDataToPLCData stores new buffers.
            plcCanData = new short[thePLC.Data.CANBuf.Length];
            thePLC.Data.CANBuf.CopyTo(plcCanData, 0);
            plcCanNode = new short[thePLC.Data.CANNodeBuf.Length];
            thePLC.Data.CANNodeBuf.CopyTo(plcCanNode, 0);
        }

        /// <summary>
        /// 离开页面时检查参数
        /// </summary>
        /// <param name="sender">消息对象</param>
        /// <param name="e">事件参数</param>
        private void ConfigCANForm_Leave(object sender, System.EventArgs e)
        {
            // Called for its side effects only: it rebuilds plcCanData and plcCanNode from the
            // controls and shows an error for invalid input, and its result is ignored.
            CheckConfigData();
        }

        /// <summary>
        /// CAN结点配置
        /// </summary>
        private struct CanNodeEntry
        {
            /// <summary>
            /// The field order matches the four shorts per node in the node buffer and grid columns
            /// 0 to 3; Configured greater than zero decides whether a node is counted and written.
            /// </summary>
            public short RemoteNodeId;
            public short RegisterAddr;
            public short LocalAddr;
            public short Configured;
        }
    }
}
