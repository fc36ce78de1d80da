using System;
using System.Collections.Generic;
using ELSAREL.LorsaTix.WinForms;

namespace ELSAREL.LorsaTix.PLCforms
{
    #region /*----- 数据结构 -----*/
    [Serializable]
    public struct SaveLadNodesStruct //梯图组件保存结构
    {
        public int CurRowIndex;
        public int CurColIndex;
        public List<LadLineLocation> LadNodesLineArr;
        public List<LadNodeLocation> LadNodesArr;
        public void InitSaveLadNodes(PLC mPLC) {
            if (this.LadNodesArr == null) this.LadNodesArr = new List<LadNodeLocation>();
            if (this.LadNodesLineArr == null) this.LadNodesLineArr = new List<LadLineLocation>();
            this.LadNodesLineArr.Clear(); //清除所有排梯图数据
            this.LadNodesArr.Clear(); //清除所有梯图组件
            if (mPLC.XCLad.DG.CurrentCell == null) mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[0, 0];
            CurRowIndex = mPLC.XCLad.DG.CurrentCell.RowIndex; //保存当前光标位置
            CurColIndex = mPLC.XCLad.DG.CurrentCell.ColumnIndex;
            int i, j;
            LadLineLocation tmpSLL;
            LadNodeLocation tmpSLN;
            for (i = 0; i < mPLC.XCLad.RowCount; i++) {
                for (j = 0; j < mPLC.XCLad.ColCount; j++) {
                    if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_NONE) { //连线组件，0行，1列，2连接线类型，在xml文件里简化存储
                        if (mPLC.XCLad.LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.NONE) {//不为空节点
                            tmpSLL.Row = i;
                            tmpSLL.Column = j;
                            tmpSLL.LineType = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;//并记录连线类型
                            this.LadNodesLineArr.Add(tmpSLL); //保存连接线在从上往下的小梯形图的位置，然后保存到用户程序
                        }
                    } else if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_LIN) {
                        tmpSLL.Row = i;
                        tmpSLL.Column = j;
                        tmpSLL.LineType = (byte)(10 + (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType);
                        this.LadNodesLineArr.Add(tmpSLL);
                    } else { //梯图组件，0行，1列，2块类型，3节点类型，后接指令编码
                        tmpSLN.Row = i;
                        tmpSLN.Column = j;
                        tmpSLN.ConnectLineType = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;
                        tmpSLN.NodeType = (byte)mPLC.XCLad.LadNodes[i, j].NodeType;
                        tmpSLN.Inst = mPLC.XCLad.LadNodes[i, j].GetStrInstList();
                        this.LadNodesArr.Add(tmpSLN); //保存梯图组件指令，然后保存到用户程序
                    }
                }
            }
        }

        /*----从Xml文件中读取数据之后，用以恢复XCLad.LadNodes----*/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FillLadNodes(PLC mPLC, object o) {
            int lenLine = 0;
            int lenNodes = 0;

            if (o == null) return;
            //----读取数据----
            this = (SaveLadNodesStruct)o;
            if (LadNodesLineArr.Count > 0) lenLine = LadNodesLineArr[LadNodesLineArr.Count - 1].Row + 1; //保存的连线的最大长度
            if (LadNodesArr.Count > 0) lenNodes = LadNodesArr[LadNodesArr.Count - 1].Row + 1; //保存的梯图组件的最大长度

            if (LadNodesLineArr.Count == 0 && LadNodesArr.Count == 0) { //没有保存任何组件
                mPLC.XCLad.RowCount = 1; //梯图编辑起始行数
                for (int c = 0; c < mPLC.XCLad.ColCount; c++) mPLC.XCLad.LadNodes[0, c].NodeType = NodeTypeEnum.ND_NONE;//为空
            } else {
                if (lenLine > lenNodes) mPLC.XCLad.RowCount = lenLine + 1;
                else mPLC.XCLad.RowCount = lenNodes + 1;
                //----填充组件----
                lenLine = LadNodesLineArr.Count; //数据里梯图连线的长度
                lenNodes = LadNodesArr.Count;//数据里梯图组件的长度
                //梯图编辑器的行数>数据里梯图组件的长度，初始化表格编辑器
                for (int i = 0; i < mPLC.XCLad.RowCount; i++) {
                    for (int j = 0; j < mPLC.XCLad.ColCount; j++) mPLC.XCLad.LadNodes[i, j].SetNodeNull(true); //所有组件清为空
                }
                //----明确连接块----
                for (int i = 0; i < lenLine; i++) {
                    LadLineLocation tmpSLL = LadNodesLineArr[i];
                    if (tmpSLL.LineType < 10) { //连线
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].NodeType = NodeTypeEnum.ND_NONE;
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].ConnectLineType = (ConnectLineTypeEnum)tmpSLL.LineType;
                    } else { //线块横
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].NodeType = NodeTypeEnum.ND_LIN;
                        mPLC.XCLad.LadNodes[tmpSLL.Row, tmpSLL.Column].ConnectLineType = (ConnectLineTypeEnum)(byte)(tmpSLL.LineType - 10); //两位
                    }
                }
                //----明确组件----
                LadNode tmpLN = new LadNode();
                tmpLN.InitLadNode();
                for (int i = 0; i < lenNodes; i++) {
                    LadNodeLocation tmpSLN = LadNodesArr[i];
                    tmpLN.EditLadNode(LadNodesArr[i].Inst);
                    tmpLN.ConnectLineType = (ConnectLineTypeEnum)tmpSLN.ConnectLineType;
                    tmpLN.NodeType = (NodeTypeEnum)tmpSLN.NodeType;
                    tmpLN.UpdateLadNodeOptCount();
                    mPLC.XCLad.LadNodes[tmpSLN.Row, tmpSLN.Column] = tmpLN;
                }
                mPLC.thisLadFrm.InitLadExpand(); //填充结构之后
                //----目标选择之后
                if (CurRowIndex < mPLC.XCLad.RowCount) {
                    while (CurRowIndex >= 0 && mPLC.XCLad.DG.Rows[CurRowIndex].Visible == false) CurRowIndex--;
                    mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[CurColIndex, CurRowIndex];
                }
                //----读取梯图，更新梯图中的步进指令
                bool b;
                b = mPLC.XCLad.UpdateLadNodesAccSteps(0, false);
                if (b) mPLC.thisLadFrm.UpdateDGSteps(0);
            }
        }
    }

    [Serializable]
    public struct LadNStruct //从版本1.00.33开始采用的梯图表格数据储存格式
    {
        public int SelRowNo; //选中行号，用来记录用户上次操作行号，方便操作有继续性
        public int SelColNo; //选中列号
        public List<LineStrut> LineStc; //连接线结构
        public List<NodeStruct> NodeStc; //梯图组件结构
        //保存梯图编辑器的组件到xml文件内
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitSaveLadNodes(PLC mPLC) {   //保存梯图节点到类型
            if (this.NodeStc == null) this.NodeStc = new List<NodeStruct>();
            if (this.LineStc == null) this.LineStc = new List<LineStrut>();
            this.LineStc.Clear(); //清除保存的数据数组
            this.NodeStc.Clear();
            if (mPLC.XCLad.DG.CurrentCell == null) mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[0, 0];
            SelRowNo = mPLC.XCLad.DG.CurrentCell.RowIndex; //保存表格当前选中位置，然后保存到用户程序文件中
            SelColNo = mPLC.XCLad.DG.CurrentCell.ColumnIndex;
            var S = new LineStrut();
            var M = new NodeStruct();
            for (int i = 0; i < mPLC.XCLad.RowCount; i++) {
                for (int j = 0; j < mPLC.XCLad.ColCount; j++) {
                    if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_NONE) {
                        if (mPLC.XCLad.LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.NONE) {
                            S.PosY = i;//行号
                            S.PosX = j;//列号
                            S.Length = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;//连线类型
                            LineStc.Add(S);
                        }
                    } else if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_LIN) {
                        S.PosY = i;//行号
                        S.PosX = j;//列号
                        S.Length = (byte)(10 + (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType);//线块横类型
                        LineStc.Add(S);
                    } else {
                        M.Y = i;//行号
                        M.X = j;//列号
                        M.L = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;//连线类型
                        M.D = (byte)mPLC.XCLad.LadNodes[i, j].NodeType;//节点类型

                        M.T = mPLC.XCLad.LadNodes[i, j].GetStrInstList();//获取节点添加的指令

                        NodeStc.Add(M);
                    }
                }
            }
        }
        //从xml文件中读取数据之后，用以恢复XCLad.LadNodes
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FillLadNodes(PLC mPLC, object o) {
            int lenLine = 0, lenNodes = 0;
            if (o == null) return;
            //----读取数据----
            this = (LadNStruct)o;
            if (LineStc.Count > 0) lenLine = LineStc[LineStc.Count - 1].PosY + 1;
            if (NodeStc.Count > 0) lenNodes = NodeStc[NodeStc.Count - 1].Y + 1;
            if (LineStc.Count == 0 && NodeStc.Count == 0) { //没有保存任何组件
                mPLC.XCLad.RowCount = 1;
                for (int c = 0; c < mPLC.XCLad.ColCount; c++) mPLC.XCLad.LadNodes[0, c].NodeType = NodeTypeEnum.ND_NONE;
            } else {
                if (lenLine > lenNodes) mPLC.XCLad.RowCount = lenLine + 1;  //选择最大的
                else mPLC.XCLad.RowCount = lenNodes + 1;
                //----填充组件----
                //----初始化xml程序表格数据----
                lenLine = LineStc.Count;
                lenNodes = NodeStc.Count;
                for (int i = 0; i < mPLC.XCLad.RowCount; i++) {
                    for (int j = 0; j < mPLC.XCLad.ColCount; j++) mPLC.XCLad.LadNodes[i, j].SetNodeNull(true);
                }
                //----明确连接块----
                LineStrut S;
                for (int i = 0; i < lenLine; i++) {
                    S = LineStc[i];
                    if (S.Length < 10) { //连线
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].NodeType = NodeTypeEnum.ND_NONE;
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].ConnectLineType = (ConnectLineTypeEnum)S.Length;
                    } else { //线块横
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].NodeType = NodeTypeEnum.ND_LIN;
                        mPLC.XCLad.LadNodes[S.PosY, S.PosX].ConnectLineType = (ConnectLineTypeEnum)(byte)(S.Length - 10);
                    }
                }
                //----明确组件----
                LadNode tmpLN = new LadNode();
                tmpLN.InitLadNode();
                NodeStruct tmpNodeStruct;
                for (int i = 0; i < lenNodes; i++) {
                    try {
                        tmpNodeStruct = NodeStc[i];
                        tmpLN.EditLadNode(NodeStc[i].T);
                        tmpLN.ConnectLineType = (ConnectLineTypeEnum)tmpNodeStruct.L;
                        tmpLN.NodeType = (NodeTypeEnum)tmpNodeStruct.D;
                        tmpLN.UpdateLadNodeOptCount();

                        mPLC.XCLad.LadNodes[tmpNodeStruct.Y, tmpNodeStruct.X] = tmpLN;
                    } catch {
                    }
                }
                //----初始化梯图展开窗口参数
                mPLC.thisLadFrm.InitLadExpand();
                //恢复上次文件保存前的关于表格的状态
                if (SelRowNo < mPLC.XCLad.RowCount) {
                    while (SelRowNo >= 0 && !mPLC.XCLad.DG.Rows[SelRowNo].Visible) SelRowNo--;//避免当前行被隐藏
                    mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[SelColNo, SelRowNo];
                }
                //----读取梯图，更新梯图中的步进指令
                if (mPLC.XCLad.UpdateLadNodesAccSteps(0, false)) mPLC.thisLadFrm.UpdateDGSteps(0);
            }
        }
    }
    #endregion
}
