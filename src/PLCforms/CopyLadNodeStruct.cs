/*
 * Records for copied ladder content. CopyLadNode pairs a node with its row and column, and
 * CopyLadNodeReg bundles the copied nodes with their register comments. Both are Serializable, so
 * a copy can be serialized as one object.
 */
using System;
using System.Collections.Generic;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public struct CopyLadNode
    {
         public LadNode Node;
         public int RowIndex;//所在行怎么判断？该变量就是判断参数
         public int ColIndex;//所在列怎么判断？该变量就是判断参数
    }

    [Serializable]
    public struct CopyLadNodeReg
    {
        //因为只拷贝当前选择的块，所以有些图形符号可能无法正常判断连接状态。具体要看类内找所有邻接点函数是否敢替换选择块
        //而且多行只选上一行的情况，上一行选择的这几个图形的连接情况可能也会变化，因为根据类中从左到右从上到下的决定相连。

        /// <summary>
        /// 拷贝的寄存器注释
        /// </summary>
        public List<RegCommentStruct> copyRegComment;
        /// <summary>
        /// 拷贝的块
        /// </summary>
        public List<CopyLadNode> CopyLadNodes;
    }
}
