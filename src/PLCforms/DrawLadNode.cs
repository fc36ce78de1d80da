/*
 * Draws one cell of a ladder diagram onto a supplied `Graphics`: contacts, comparison contacts,
 * coils, instruction boxes, labels, pulses, links and comments, optionally overlaid with live
 * values read from PLC memory. A caller sets the surface with ReSetGraphics and then calls
 * DrawFunc once per cell. DrawFunc stores the cell's row and column, derives all geometry from the
 * cell rectangle in SetSizeParam, and picks pen and brush colours from the node's error state. It
 * then dispatches on the node type to a drawing routine. Those routines share the geometry fields
 * and the single pen and brush, whose colours are switched on the fly for highlighting, monitor
 * values and comments. When comments are shown, each cell is split into an upper graphic band and
 * a lower comment band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using App.Logging;
using ELSAREL.LorsaTix.Common;


namespace ELSAREL.LorsaTix.PLCforms
{
    public class DrawLadNode
    {
        /// <summary>
        /// Drawing surface for every routine; null until ReSetGraphics is called, so DrawFunc must
        /// not run before that.
        /// </summary>
        Graphics          g;                //绘图对象的实例
        /// <summary>
        /// Single pen for all lines; its colour is reset per cell by DrawNodeColor and switched to
        /// white by InitBrushState.
        /// </summary>
        Pen               penRed;
        Font              nodeFont;         //元件字体
        /// <summary>
        /// Shared text/fill brush; its colour is rewritten many times during one cell (error red,
        /// highlight, monitor blue, comment cyan), so each routine relies on the colour left by the
        /// previous step.
        /// </summary>
        SolidBrush        brushBlack;       //元件 画刷
        /// <summary>
        /// Cell rectangle of the current DrawFunc call; every coordinate below is derived from it
        /// in SetSizeParam.
        /// </summary>
        Rectangle         R;                //节点的位置和大小
        Ladder          mLadFrm;          //调用了DrawLadNode的父窗口的实例，本实例只负责绘制其第mRowIndex行、第mColIndex列的节点
        PLC  thisPLC;
        //------------------------------
        int mRowIndex, mColIndex;     //本次待绘制的节点在画布上的（行， 列坐标）
        /// <summary>
        /// Length of each horizontal lead on a contact or coil, 2/5 of the cell width; the contact
        /// gap lies between Left+JieDianWidth and Right-JieDianWidth.
        /// </summary>
        int JieDianWidth;             //元件的宽度
        /// <summary>
        /// YMid is the absolute y where the graphic band ends and the comment band begins; YSelf,
        /// despite its name, is the x coordinate of the cell's horizontal centre.
        /// </summary>
        int YMid, YSelf;
        /// <summary>
        /// Set in DrawFunc before the switch; Draw_ND_INML_INOT_GraphAndValue reads it to invert
        /// the highlight for negated contacts.
        /// </summary>
        NodeTypeEnum  NodeType;                //待绘制节点的类型
        //------------------------------
        int YWordStart, YWordEnd;
        /// <summary>
        /// Base passed to Convert.ToString in DrawContactValue; set to 10 in the constructor.
        /// </summary>
        int MonitorHexStringRadix;        //元件监视值的显示进制
        //------------------------------
        static int fontSize = 8;                     //文本字体的大小
        public Color ForeColor;            //正常情况下，相应文本的颜色
        /// <summary>
        /// Scales the base size 8 by z and rounds, e.g. z=1.5 gives 12 and z=0.8 gives 6. A result
        /// of 0 (z below about 0.0625, e.g. z=0.05 gives round(0.4)=0) falls back to 8. Requires
        /// Init to have created nodeFont first.
        /// </summary>
        public void ZoomIn_OutFontSize(double z)       //要求父窗口调整 列宽时，作相应调整。只调 nodeFont的大小
        {
            //若是 标准的大小缩放比例，则采用默认的字号大小8
            if (z == 1.0)
                fontSize = 8;
            else
                fontSize = (int)Math.Round(8 * z);
            if (fontSize == 0)
                fontSize = 8;
            // A new Font is built only when the rounded size differs from the current font's size,
            // so repeated calls with the same zoom reuse the font.
            if (fontSize != nodeFont.Size)
            {
                nodeFont = new Font("宋体", fontSize, FontStyle.Regular);
            }
        }
        //------------------------------

        public DrawLadNode(Ladder mLad, PLC mPLC)
        {
            // Starting colour only; DrawNodeColor overwrites it at the start of every DrawFunc.
            brushBlack = new SolidBrush(Color.Green);  //正常情况下的非文本绘制
            R = new Rectangle();


            // 填充程序的默认值
            MonitorHexStringRadix = 10;
            YMid = 1;
            ForeColor = Color.Black;            //正常情况下， 元件文本的颜色

            // The parent ladder supplies the node grid (LadNodes), monitor flag, row height and
            // grid control used throughout.
            mLadFrm = mLad;
            thisPLC = mPLC;
            // Creates nodeFont and penRed, which ZoomIn_OutFontSize and DrawNodeColor dereference,
            // so it must run within construction.
            Init(); 
        }
        Boolean _IsShowComment = false;
        /// <summary>
        /// When on, each grid row doubles in height so the lower half can hold operand comments;
        /// SetSizeParam then places YMid at the rectangle's half height.
        /// </summary>
        public Boolean IsShowComment
        {
            get
            {
                return this._IsShowComment;
            }
            set
            {
                // The equality guard keeps the row height in step with the flag: without it,
                // setting true twice would quadruple the height. With it, halving always undoes an
                // exact doubling, e.g. 25 to 50 and back to 25.
                if (this._IsShowComment == value)
                    return;
                _IsShowComment = value;
                if (_IsShowComment)
                {
                    mLadFrm.DGRowHeight *= 2;
                }
                else
                {
                    mLadFrm.DGRowHeight /= 2;
                }
                // Resizes the grid for the new row height and repaints it so every cell is redrawn
                // with the new band layout.
                mLadFrm.ResizeDGHeight(mLadFrm.DG.RowCount);
                mLadFrm.DG.Refresh();
            }
        }


        /// <summary>
        /// 依据节点的错误状态设置绘制颜色
        /// </summary>
        void DrawNodeColor()
        {
            {
                // Any node whose NodeInfo is not OK is drawn entirely in red; otherwise pen and
                // brush use ForeColor. Later highlight or comment steps can still change these
                // colours within the same cell.
                if (mLadFrm.LadNodes[mRowIndex, mColIndex].NodeInfo !=ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
                {
                    brushBlack.Color = Color.Red;
                    penRed.Color = Color.Red;
                }
                else
                {
                    brushBlack.Color = ForeColor;
                    penRed.Color = ForeColor;
                }
            }
        }

        /// <summary>
        /// Derives all cell geometry. Example with Left=0, Top=40, Width=100, Height=40 and
        /// comments off: YMid=80, JieDianWidth=40, YSelf=50, YWordStart=(80-40)/3=13,
        /// YWordEnd=(40+80)/2=60. With comments on, Height 80 gives the same YMid=80, leaving y
        /// 80..120 for comment text.
        /// </summary>
        void SetSizeParam(Rectangle a)
        {
            R = a;
            YMid = R.Top + R.Height / (IsShowComment ? 2 : 1);
            JieDianWidth = (R.Right - R.Left) * 2 / 5;
            YSelf = (R.Right + R.Left) / 2;       //中点处的经线
            YWordStart = (YMid - R.Top) / 3;
            YWordEnd = (R.Top + YMid) / 2;
        }

        /// <summary>
        /// Draws the "energised" highlight: a filled bar inset 5 px horizontally and 3 px
        /// vertically over the graphic band. Pen and brush then become white with pen width 1, so
        /// everything drawn after it in the cell appears white on blue, overriding the error red.
        /// </summary>
        void InitBrushState()
        {
            {
                //填充一个细长的，淡蓝色 矩形
                brushBlack.Color = Color.Green;
                brushBlack.Color = Color.SteelBlue;
                // The fill must come before the cell's lines and text, which is why callers run
                // the monitor/highlight step first.
                g.FillRectangle(brushBlack, R.Left + 5, R.Top + 3, R.Width - 10, YMid - R.Top - 6);
            }
            brushBlack.Color = Color.White;
            penRed.Color = Color.White;
            penRed.Width = 1;
        }

        #region 元件绘制
        /// <summary>
        /// 绘制节点
        /// </summary>
        /// <param name="mRowIndex">行</param>
        /// <param name="mColIndex">列</param>
        /// <param name="mRect">节点所在的区域</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrawFunc(int mRowIndex, int mColIndex, Rectangle mRect)
        {
            this.mRowIndex = mRowIndex;
            this.mColIndex = mColIndex;
            SetSizeParam(mRect);
            DrawNodeColor();
            // Vertical links are drawn for every node type, including ND_NONE, so empty cells can
            // still carry a vertical wire.
            DrawConnectLine();
            NodeType = mLadFrm.LadNodes[mRowIndex, mColIndex].NodeType;

            // A node type with no case below gets only its vertical link.
            switch (NodeType)
            {
                case NodeTypeEnum.ND_NONE:         //空的节点
                    break;

                case NodeTypeEnum.ND_LIN:          //横线节点，以横线形式绘制, 与左侧的节点连成一行
                    DrawND_LIN();
                    break;

                case NodeTypeEnum.ND_INML:         //常规指令节点
                    DrawND_INML();
                    break;

                case NodeTypeEnum.ND_INOT:          //常规的负指令节点
                    DrawND_INOT();
                    break;

                case NodeTypeEnum.ND_EQ_Left:          //触点的等于指令  "——|=|——"
                    Draw_EQ_Left();
                    break;

                case NodeTypeEnum.ND_EQ_Right:         //触点的等于指令  "——|=|——"
                    Draw_EQ_Right();
                    break;

                case NodeTypeEnum.ND_GE_Left:          //触点的 大于等于指令  "——|>=|——"
                    Draw_GE_Left();
                    break;

                case NodeTypeEnum.ND_GE_Right:         //触点的 大于等于指令  "——|>=|——"
                    Draw_GE_Right();
                    break;

                case NodeTypeEnum.ND_NEQ_Left:          //触点的 不等于指令  "—|<>|—"
                    Draw_NEQ_Left();
                    break;

                case NodeTypeEnum.ND_NEQ_Right:         //触点的 不等于指令  "—|<>|—"
                    Draw_NEQ_Right();
                    break;

                case NodeTypeEnum.ND_NGE_Left:          //触点的 小于等于指令  "—|<=|—"
                    Draw_NGE_Left();
                    break;

                case NodeTypeEnum.ND_NGE_Right:         //触点的 小于等于指令  "—|<=|—"
                    Draw_NGE_Right();
                    break;

                case NodeTypeEnum.ND_DI:           //微分指令, 上升沿脉冲
                    DrawND_DI();
                    break;

                case NodeTypeEnum.ND_NDI:          // 微分指令, 下降沿脉冲
                    DrawND_NDI();
                    break;

                case NodeTypeEnum.ND_LABEL:        //跳转指令, 将该指令作为一个单指令节点 来处理
                    DrawND_LABEL();
                    break;

                // Timers, every counter part and general boxes share the same box rendering; the
                // box text comes from the node's instruction list.
                case NodeTypeEnum.ND_TMR:          //tmr定时指令
                case NodeTypeEnum.ND_CN_Top2:          //Counter 计数器指令  
                case NodeTypeEnum.ND_CN_Top3:          //Counter 计数器指令  
                case NodeTypeEnum.ND_CN_Mid:          //Counter 计数器指令  
                case NodeTypeEnum.ND_CN_Frame:          //Counter 计数器指令  
                case NodeTypeEnum.ND_CN_Bottom:          //Counter 计数器指令  
                case NodeTypeEnum.ND_BOX:          //通用四则指令
                    DrawND_BOX();
                    break;

                case NodeTypeEnum.ND_OUT_Inst:         //操作OUT线圈
                    DrawND_OUT_Inst();
                    break;

                case NodeTypeEnum.ND_SET_Inst:         //操作SET线圈
                    DrawND_SET_Inst();
                    break;

                case NodeTypeEnum.ND_RST_Inst:         //操作RST线圈
                    DrawND_RST_Inst();
                    break;

                case NodeTypeEnum.ND_COMMENT:              //编辑用的注释
                    DrawND_Comment();
                    break;

                case NodeTypeEnum.ND_G_Left:           //触点的大于指令  "——|>|——"
                    Draw_G_Left();
                    break;

                case NodeTypeEnum.ND_G_Right:          //触点的大于指令  "——|>|——"
                    Draw_G_Right();
                    break;

                case NodeTypeEnum.ND_LE_Left:           //触点的小于指令  "——|<|——"
                    Draw_LE_Left();
                    break;

                case NodeTypeEnum.ND_LE_Right:          //触点的小于指令  "——|<|——"
                    Draw_LE_Right();
                    break;

                case NodeTypeEnum.ND_UpPulse:          //常规指令节点, 上升沿脉冲
                    DrawND_UpPulse();
                    break;

                case NodeTypeEnum.ND_DownPulse:          //常规指令节点, 下降沿脉冲
                    DrawND_DownPulse();
                    break;

                case NodeTypeEnum.ND_OUTD_Inst:         //操作OUTD线圈
                    DrawND_OUTD_Inst();
                    break;

                case NodeTypeEnum.ND_DW_EQ_Left:          //双字触点的 等于指令"——|=|——"
                    Draw_DW_EQ_Left();
                    break;

                case NodeTypeEnum.ND_DW_EQ_Right:         //双字触点的 等于指令"——|=|——"
                    Draw_DW_EQ_Right();
                    break;

                // The double-word left halves share one drawing: the left lead plus operand, with
                // the fixed text "OUTD" near the right edge. Only their right halves differ in
                // symbol.
                case NodeTypeEnum.ND_DW_GE_Left:          //双字触点的 大于等于指令 "——|>=|——"
                    Draw_DW_EQ_Left();
                    break;

                case NodeTypeEnum.ND_DW_GE_Right:         //双字触点的 大于等于指令 "——|>=|——"
                    Draw_DW_GE_Right();
                    break;

                case NodeTypeEnum.ND_DW_NEQ_Left:          //双字触点的 不等于指令  "—|<>|—"
                    Draw_DW_EQ_Left();
                    break;

                case NodeTypeEnum.ND_DW_NEQ_Right:         //双字触点的 不等于指令  "—|<>|—"
                    Draw_DW_NEQ_Right();
                    break;

                case NodeTypeEnum.ND_DW_NGE_Left:          //双字触点的 小于等于指令  "—|<=|—"
                    Draw_DW_EQ_Left();
                    break;

                case NodeTypeEnum.ND_DW_NGE_Right:         //双字触点的 小于等于指令  "—|<=|—"
                    Draw_DW_NGE_Right();
                    break;

                case NodeTypeEnum.ND_DW_G_Left:           //双字触点的大于指令  "——|>|——"
                    Draw_DW_EQ_Left();
                    break;

                case NodeTypeEnum.ND_DW_G_Right:          //双字触点的大于指令  "——|>|——"
                    Draw_DW_G_Right();
                    break;

                case NodeTypeEnum.ND_DW_LE_Left:           //双字触点的小于指令  "——|<|——"
                    Draw_DW_EQ_Left();
                    break;

                case NodeTypeEnum.ND_DW_LE_Right:          //双字触点的小于指令  "——|<|——"
                    Draw_DW_LE_Right();
                    break;



                case NodeTypeEnum.ND_Inv:           //反向指令  "——──[Inv]"
                    Draw_Inv();
                    break;
            }
        }
		#region  # 绘制左右触点 #
        /// <summary>
        /// Double-word comparison symbols are sized from JieDianWidth rather than YWordStart.
        /// Example with width 100: temp=20 and jj=10; this adds a line from (Left+1, YWordEnd+3) to
        /// (Left+18, YWordEnd+11) beneath the "&lt;" drawn by Draw_DW_NGE_Right.
        /// </summary>
        void Draw_DW_LE_Right()
        {
            Draw_DW_NGE_Right();

            int temp = this.JieDianWidth / 2;
            int jj = temp / 2;
            g.DrawLine(penRed, R.Left + 1, YWordEnd + 3, R.Left + temp - 2, YWordEnd + jj + 1);
        }

        /// <summary>
        /// Draws "&gt;" through Draw_DW_G_Right and then adds the line from (Left+1, YWordEnd+jj+1)
        /// to (Left+18, YWordEnd+3) beneath it.
        /// </summary>
        void Draw_DW_GE_Right()
        {
            Draw_DW_G_Right();
            int temp = this.JieDianWidth / 2;
            int jj = temp / 2;
            g.DrawLine(penRed, R.Left + 1, YWordEnd + jj + 1, R.Left + temp - 2, YWordEnd + 3);
        }
        /// <summary>
        /// "=" as two lines jj=temp/4 above and below the wire. Width 100 gives temp=20 and jj=5,
        /// with lines from Left+1 to Left+16.
        /// </summary>
        void Draw_DW_EQ_Right()
        {

            U_RightLine();
            int temp = this.JieDianWidth / 2;

            int jj = temp / 4;
            g.DrawLine(penRed, R.Left + 1, YWordEnd - jj, R.Left + temp - 4, YWordEnd - jj);
            g.DrawLine(penRed, R.Left + 1, YWordEnd + jj, R.Left + temp - 4, YWordEnd + jj);

        }
        /// <summary>
        /// The "OUTD" text uses a fixed white or black brush chosen by ForeColor, not brushBlack,
        /// so the error red and highlight colours do not apply to it.
        /// </summary>
        void Draw_DW_EQ_Left()
        {
            U_LeftLine();
            int temp = this.JieDianWidth / 2;
            SizeF size = g.MeasureString("OUTD", nodeFont);
            if (ForeColor == Color.White)
                g.DrawString("OUTD", nodeFont, Brushes.White, R.Right - temp + 1, YWordEnd - size.Height / 2);
            else
                g.DrawString("OUTD", nodeFont, Brushes.Black, R.Right - temp + 1, YWordEnd - size.Height / 2);
        }

        /// <summary>
        /// Comparison contacts span two cells: a Left node draws its symbol around its right edge
        /// (R.Right±jj) and the Right node draws its symbol around its left edge. Here "&lt;" is
        /// two lines meeting at (R.Left-jj, YWordEnd); with YWordStart=13, jj=3.
        /// </summary>
        void Draw_NGE_Right()
        {
            U_RightLine();

            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Left - jj, YWordEnd, R.Left + jj, R.Top + YWordStart + jj);
            g.DrawLine(penRed, R.Left - jj, YWordEnd, R.Left + jj, YMid - YWordStart - jj);
        }
        /// <summary>
        /// Mirror of Draw_NGE_Right placed at the cell's right edge, the seam with the paired Right
        /// cell.
        /// </summary>
        void Draw_NGE_Left()
        {
            U_LeftLine();

            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Right - jj, YWordEnd, R.Right + jj, R.Top + YWordStart + jj);
            g.DrawLine(penRed, R.Right - jj, YWordEnd, R.Right + jj, YMid - YWordStart - jj);
        }
        /// <summary>
        /// Adds a slash from (Left-jj, Top+YWordStart) to (Left+jj, YMid-YWordStart) across the "="
        /// drawn by Draw_EQ_Right.
        /// </summary>
        void Draw_NEQ_Right()
        {

            Draw_EQ_Right();
            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Left - jj, R.Top + YWordStart, R.Left + jj, YMid - YWordStart);
        }

        void Draw_NEQ_Left()
        {

            Draw_EQ_Left();

            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Right - jj, R.Top + YWordStart, R.Right + jj, YMid - YWordStart);

        }

        /// <summary>
        /// "&gt;" as two lines converging on (R.Left+jj, YWordEnd).
        /// </summary>
        void Draw_G_Right()
        {

            U_RightLine();
            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Left - jj, R.Top + YWordStart + jj, R.Left + jj, YWordEnd);
            g.DrawLine(penRed, R.Left - jj, YMid - YWordStart - jj, R.Left + jj, YWordEnd);
        }

        /// <summary>
        /// "&lt;" plus a line under it, from (Left-jj, YWordEnd+jj) to (Left+jj, YMid-YWordStart).
        /// </summary>
        void Draw_LE_Right()
        {
            Draw_NGE_Right();

            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Left - jj, YWordEnd + jj, R.Left + jj, YMid - YWordStart);
        }
        void Draw_LE_Left()
        {
            Draw_NGE_Left();

            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Right - jj, YWordEnd + jj, R.Right + jj, YMid - YWordStart);
        }
        void Draw_G_Left()
        {

            U_LeftLine();
            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Right - jj, R.Top + YWordStart + jj, R.Right + jj, YWordEnd);
            g.DrawLine(penRed, R.Right - jj, YMid - YWordStart - jj, R.Right + jj, YWordEnd);
        }
        /// <summary>
        /// "&gt;" plus a line under it, running from the lower-left to (Left+jj, YWordEnd+jj).
        /// </summary>
        void Draw_GE_Right()
        {

            Draw_G_Right();

            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Left - jj, YMid - YWordStart, R.Left + jj, YWordEnd + jj);
        }
        void Draw_GE_Left()
        {
            Draw_G_Left();

            int jj = YWordStart / 4;
            g.DrawLine(penRed, R.Right - jj, YMid - YWordStart, R.Right + jj, YWordEnd + jj);
        }
        /// <summary>
        /// "=" is two tiny lines: with YWordStart=13, temp=3 and jj=1, so they are 3 px long at
        /// YWordEnd-1 and YWordEnd+1.
        /// </summary>
        void Draw_EQ_Right()
        {

            U_RightLine();
            int temp = YWordStart / 4;
            int jj = temp / 2;
            g.DrawLine(penRed, R.Left, YWordEnd - jj, R.Left + temp, YWordEnd - jj);
            g.DrawLine(penRed, R.Left, YWordEnd + jj, R.Left + temp, YWordEnd + jj);
        }
        void Draw_EQ_Left()
        {

            U_LeftLine();
            int temp = YWordStart / 4;
            int jj = temp / 2;
            g.DrawLine(penRed, R.Right - temp, YWordEnd - jj, R.Right, YWordEnd - jj);
            g.DrawLine(penRed, R.Right - temp, YWordEnd + jj, R.Right, YWordEnd + jj);
        }
		#endregion
        /// <summary>
        /// 绘制左侧的竖向连接线
        /// </summary>
        public void DrawConnectLine()
        {
            if (mLadFrm.LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.DOWN)
                g.DrawLine(penRed, R.Left, YWordEnd, R.Left, R.Bottom);
            else if (mLadFrm.LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.UP)
                g.DrawLine(penRed, R.Left, R.Top, R.Left, YWordEnd);
            else if (mLadFrm.LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH)
                g.DrawLine(penRed, R.Left, R.Top, R.Left, R.Bottom);
        }

        /// <summary>
        /// Left half of a comparison: operand 0 text on top, a wire from the left edge to XMid, and
        /// a vertical bar at XMid, half a lead in from the right edge. Width 100 gives
        /// XMid=Right-20. The monitor value and comment are for operand 0.
        /// </summary>
        void U_LeftLine()
        {
            DrawNodeStringWhenInit(0);

            int XMid = R.Right - JieDianWidth / 2;

            g.DrawLine(penRed, R.Left, YWordEnd, XMid, YWordEnd);
            g.DrawLine(penRed, XMid, R.Top + YWordStart, XMid, YMid - YWordStart);

            DrawContactValue(true);
            if (IsShowComment)
                DrawNodeOperandComment(0);
        }

        /// <summary>
        /// Right half of a comparison: it uses operand 1, and the bar sits half a lead in from the
        /// left edge (Left+20 at width 100).
        /// </summary>
        void U_RightLine()
        {
            DrawNodeStringWhenInit(1);

            int XMid = R.Left + JieDianWidth / 2;

            g.DrawLine(penRed, XMid, YWordEnd, R.Right, YWordEnd);
            g.DrawLine(penRed, XMid, R.Top + YWordStart, XMid, YMid - YWordStart);

            DrawContactValue(false);
            if (IsShowComment)
                DrawNodeOperandComment(1);
        }

		#region 502系列指令绘制
        /// <summary>
        /// A normal contact with the text "OUTD" centred on YSelf; offsetting by a third of the
        /// text width places it slightly right of true centre.
        /// </summary>
        void DrawND_DI()
        {
            DrawND_INML();

            SizeF size = g.MeasureString("OUTD", nodeFont);
            g.DrawString("OUTD", nodeFont, brushBlack, YSelf - size.Width / 3, YWordEnd - size.Height / 2);
        }
        /// <summary>
        /// Adds a diagonal slash through the contact gap from bottom-left to top-right; with width
        /// 100 it runs from x=36 to x=64.
        /// </summary>
        void DrawND_NDI()
        {
            DrawND_DI();

            g.DrawLine(penRed, R.Left + JieDianWidth - 4, YMid - YWordStart, R.Right - JieDianWidth + 4, R.Top + YWordStart);
        }

        /// <summary>
        /// A coil: the monitor step first so its highlight sits underneath, then the text, leads,
        /// and two arcs of a YWordStart-sized circle. 120..240° gives the left "(" and 300..420°
        /// the right ")". Multi-operand coils show every operand's comment; single-operand coils
        /// show only operand 0's.
        /// </summary>
        void DrawND_OUT_Inst()
        {
            Draw_ND_INML_INOT_GraphAndValue();
            DrawNodeStringWhenInit(-1);
            DrawSideLines();

            g.DrawArc(penRed, R.Left + JieDianWidth, R.Top + YWordStart, YWordStart, YWordStart, 120, 120);
            g.DrawArc(penRed, R.Right - JieDianWidth - YWordStart, R.Top + YWordStart, YWordStart, YWordStart, 300, 120);

            if (IsShowComment)
            {
                if (mLadFrm.LadNodes[mRowIndex, mColIndex].OperandCodeNum > 1)
                    DrawNodeOperandComment(-1);
                else
                    DrawNodeOperandComment(0);
            }
        }

        /// <summary>
        /// OUTD, SET and RST reuse the coil and only write their keyword centred between the arcs.
        /// </summary>
        void DrawND_OUTD_Inst()
        {
            DrawND_OUT_Inst();
            SizeF size = g.MeasureString("OUTD", nodeFont);
            g.DrawString("OUTD", nodeFont, brushBlack, YSelf - size.Width / 2, YWordEnd - size.Height / 2);
        }


        void DrawND_SET_Inst()
        {
            DrawND_OUT_Inst();

            SizeF size = g.MeasureString("SET", nodeFont);
            g.DrawString("SET", nodeFont, brushBlack, YSelf - size.Width / 2, YWordEnd - size.Height / 2);
        }

        /// <summary>
        /// Comment rows show the node's free text left-aligned 5 px in; the cyan brush colour stays
        /// until the next DrawFunc resets it.
        /// </summary>
        void DrawND_Comment()            //显示注释语句
        {
            brushBlack.Color = Color.DarkCyan;
            string mCommentInstr = mLadFrm.LadNodes[mRowIndex, mColIndex].Comment;
            SizeF size = g.MeasureString(mCommentInstr, nodeFont);
            g.DrawString(mCommentInstr, nodeFont, brushBlack, R.Left + 5, YWordEnd - size.Height / 2);
        }

        void DrawND_RST_Inst()
        {
            DrawND_OUT_Inst();

            SizeF size = g.MeasureString("RST", nodeFont);
            g.DrawString("RST", nodeFont, brushBlack, YSelf - size.Width / 2, YWordEnd - size.Height / 2);
        }

        //这些指令的标号节点不显示监视状态
        static HashSet<string> labelOperators;

        /// <summary>
        /// Built lazily on first access and then shared by all instances. Operators in this set
        /// skip the monitor highlight in DrawND_LABEL.
        /// </summary>
        static HashSet<string> LabelOperators
        {
            get
            {
                if (labelOperators == null)
                {
                    labelOperators = new HashSet<string>
                    {
                        Resources2.ActivationGuard.GetProtectedString(15020),
                        Resources2.ActivationGuard.GetProtectedString(75288),
                        Resources2.ActivationGuard.GetProtectedString(14954),
                        Resources2.ActivationGuard.GetProtectedString(14968),
                        Resources2.ActivationGuard.GetProtectedString(14996),
                        Resources2.ActivationGuard.GetProtectedString(75300),
                        Resources2.ActivationGuard.GetProtectedString(75314),
                        Resources2.ActivationGuard.GetProtectedString(75330),
                        Resources2.ActivationGuard.GetProtectedString(75344),
                        Resources2.ActivationGuard.GetProtectedString(75360),
                        Resources2.ActivationGuard.GetProtectedString(75370)
                    };
                }
                return labelOperators;
            }
        }

        /// <summary>
        /// Label-style nodes draw a rectangle inset 5 px in the graphic band with the instruction
        /// text, spaces removed, centred in it. Only a CALL operator shows operand 0's comment.
        /// </summary>
        void DrawND_LABEL()
        {
            string what;
            string tmp;
            string op = mLadFrm.LadNodes[mRowIndex, mColIndex].Operator;
            // A null operator is treated like any operator outside the set, so it still gets the
            // monitor highlight.
            if (op == null || !LabelOperators.Contains(op))
                Draw_ND_INML_INOT_GraphAndValue();

            g.DrawRectangle(penRed, R.Left + 5, R.Top + 5, R.Width - 10, YMid - R.Top - 10);

            what = mLadFrm.LadNodes[mRowIndex, mColIndex].GetStrInstList();

            tmp = what.Replace((" "), "");
            {

                SizeF size = g.MeasureString(tmp, nodeFont);

                g.DrawString(tmp, nodeFont, brushBlack, YSelf - size.Width / 2, YWordEnd - size.Height / 2);
                if (IsShowComment)
                {
                    if (mLadFrm.LadNodes[mRowIndex, mColIndex].Operator == "CALL")
                        DrawNodeOperandComment(0);
                }
            }
        }
        #endregion

        #region 指令绘制
        /// <summary>
        /// Box instructions leave an 8 px lead on each side, so at width 100 the box starts at
        /// Left+8 and is 84 wide. The box is YWordStart tall, starting YWordStart below the top, so
        /// it is vertically centred on the wire.
        /// </summary>
        void DrawND_BOX()
        {
            int Width = 8;
            int LineWidth = (R.Width - Width - Width);       //指令块的宽度

            g.DrawLine(penRed, R.Left, YWordEnd, R.Left + Width, YWordEnd);                        //绘制左侧的横线，连接左侧的节点
            g.DrawLine(penRed, R.Right - Width, YWordEnd, R.Right, YWordEnd);                      //绘制右侧的横线，连接右侧的节点

            float penW;
            // Function-pointer nodes get an outline one pixel larger on each side at pen width
            // 1.5, drawn before the fill. The AntiqueWhite fill then covers only the interior, not
            // the thicker outline. The pen width is restored so later lines stay thin.
            if (mLadFrm.LadNodes[mRowIndex, mColIndex].IsCFuncNode(thisPLC))
            {
                //带有函数指针的节点,将背景设置为浅色
                penW = penRed.Width;
                penRed.Width = 1.5f;            //外侧轮廓线加粗

                g.DrawRectangle(penRed, R.Left + Width - 1, R.Top + YWordStart - 1, LineWidth + 2, YWordStart + 2);
                penRed.Width = penW;
                g.FillRectangle(Brushes.AntiqueWhite, R.Left + Width, R.Top + YWordStart, LineWidth, YWordStart);
            }
            else
                //其他情况下均绘制一个矩形
                g.DrawRectangle(penRed, R.Left + Width, R.Top + YWordStart, LineWidth, YWordStart);

            string strInstList = mLadFrm.LadNodes[mRowIndex, mColIndex].GetStrInstList();
            SizeF size = g.MeasureString(strInstList, nodeFont);
            // If the text is wider than the box, spaces are dropped and the text is measured
            // again; text still wider is centred and spills past both box edges.
            if (size.Width > LineWidth)
            {
                strInstList = strInstList.Replace((" "), "");
                size = g.MeasureString(strInstList, nodeFont);
            }
            g.DrawString(strInstList, nodeFont, brushBlack, R.Left + Width + (LineWidth - size.Width) / 2, YWordEnd - size.Height / 2);


            DrawND_BOX_Value();
            //显示操作数的注释
            if (IsShowComment)
            {
                DrawNodeOperandComment(-1);
            }
        }

        /// <summary>
        /// A contact with an upward arrow at the cell centre: the shaft spans the contact bar
        /// height and the head is two 4 px diagonals at the top.
        /// </summary>
        void DrawND_UpPulse()
        {
            DrawND_INML();            //横线部分的显示 和常规指令一样

            int Ytop = R.Top + YWordStart;        //竖线的顶部位置
            int Ybottom = YMid - YWordStart;
            g.DrawLine(penRed, YSelf, Ytop, YSelf, Ybottom);
            g.DrawLine(penRed, YSelf, Ytop, YSelf - 4, Ytop + 4);
            g.DrawLine(penRed, YSelf, Ytop, YSelf + 4, Ytop + 4);
        }

        /// <summary>
        /// Same as the rising pulse, with the arrow head at the bottom.
        /// </summary>
        void DrawND_DownPulse()
        {
            DrawND_INML();
            int Ytop = R.Top + YWordStart;        //竖线的顶部位置
            int Ybottom = YMid - YWordStart;
            g.DrawLine(penRed, YSelf, Ytop, YSelf, Ybottom);
            g.DrawLine(penRed, YSelf, Ybottom, YSelf - 4, Ybottom - 4);
            g.DrawLine(penRed, YSelf, Ybottom, YSelf + 4, Ybottom - 4);
        }

        #endregion

        void Draw_DW_NEQ_Right()
        {
            Draw_DW_EQ_Right();
            int temp = this.JieDianWidth / 2;

            int jj = temp / 2;
            g.DrawLine(penRed, R.Left + 1, YWordEnd - jj, R.Left + temp - 2, YWordEnd + jj);
        }
        /// <summary>
        /// "&lt;" built from two lines spreading right from (Left+1, YWordEnd); with jj=10 their
        /// ends sit 8 px above and below the wire.
        /// </summary>
        void Draw_DW_NGE_Right()
        {
            U_RightLine();

            int temp = this.JieDianWidth / 2;
            int jj = temp / 2;
            g.DrawLine(penRed, R.Left + 1, YWordEnd, R.Left + temp - 2, YWordEnd - jj + 2);
            g.DrawLine(penRed, R.Left + 1, YWordEnd, R.Left + temp - 2, YWordEnd + jj - 2);
        }
        /// <summary>
        /// "&gt;" built from two lines converging on (Left+temp-2, YWordEnd) from 8 px above and
        /// below at the cell's left edge.
        /// </summary>
        void Draw_DW_G_Right()
        {

            U_RightLine();
            int temp = this.JieDianWidth / 2;

            int jj = temp / 2;
            g.DrawLine(penRed, R.Left + 1, YWordEnd - jj + 2, R.Left + temp - 2, YWordEnd);
            g.DrawLine(penRed, R.Left + 1, YWordEnd + jj - 2, R.Left + temp - 2, YWordEnd);
        }

        /// <summary>
        /// 绘制操作数文本
        /// </summary>
        /// <param name="nodeIndex"></param>
        void DrawNodeStringWhenInit(int nodeIndex)
        {
            string text = mLadFrm.LadNodes[mRowIndex, mColIndex].GetStrOperand(nodeIndex);
            SizeF size = g.MeasureString(text, nodeFont);              //寄存器名称等显示字符的显示
            g.DrawString(text, nodeFont, brushBlack, R.Left + (R.Width - size.Width) / 2, R.Top + (YWordStart - size.Height) / 2);
        }

        /// <summary>
        /// 绘制指令各操作数的监视值
        /// </summary>
        void DrawND_BOX_Value()
        {
            MonitorCommStruct mAddr;
            string what = ("");
            if (mLadFrm.IsMonitor)
            {
                int opCount = mLadFrm.LadNodes[mRowIndex, mColIndex].GetOperandCount();
                for (int nodeIndex = 0; nodeIndex < opCount; nodeIndex++)
                {
                    if (mLadFrm.LadNodes[mRowIndex, mColIndex].OperandCode[nodeIndex].GetRegAddrAndCount(out mAddr,
                        mLadFrm.LadNodes[mRowIndex, mColIndex].GetStrOperand(nodeIndex)))
                    {
                        int a = thisPLC.XCRegMoni.GetValFromPLCMem(mAddr);
                        if (mAddr.ShowBit_Word)
                        {
                            // With Bit_Word set, the whole value is tested against zero; otherwise
                            // the single bit at BitOffSet decides.
                            if (mAddr.Bit_Word)
                            {
                                if (a == 0)
                                {
                                    what = what + ("(0)");
                                }
                                else
                                {
                                    what = what + ("(1)");
                                }
                            }
                            else
                            {
                                if (AppHelper.GetBit(a, mAddr.BitOffSet) == 1)
                                    what = what + ("(1)");
                                else
                                    what = what + ("(0)");
                            }
                        }
                        else
                        {
                            // The register's declared data type wins; -1 means none is recorded,
                            // and the instruction's operand float flag is used instead (1 = float,
                            // 0 = integer).
                            int data_type = thisPLC.XCRegInfo.GetComment_DataType(mAddr.RegType, mAddr.FirstAddr);
                            if (data_type == -1)
                            {
                                data_type = InstructionHelp.InstFloat((ushort)mLadFrm.LadNodes[mRowIndex, mColIndex].InstCode, nodeIndex) ? 1 : 0;
                            }
                            if (mAddr.RegType == InternalRegTypeEnum.D && data_type == 1)
                            {
                                // The 32 raw bits are reinterpreted as an IEEE single, e.g.
                                // 1065353216 (0x3F800000) prints as 1.000000.
                                what = what + BitConverter.ToSingle(BitConverter.GetBytes(a), 0).ToString("f6") + ("/");
                            }
                            else
                            {
                                what = what + a.ToString() + ("/");
                            }
                        }
                    }
                }

                brushBlack.Color = Color.Green;
                brushBlack.Color = Color.SteelBlue;
                SizeF size = g.MeasureString(what, nodeFont);
                // The values go half a box height below the wire, beneath the box, centred on the
                // cell.
                g.DrawString(what, nodeFont, brushBlack, YSelf - size.Width / 2, YWordEnd + YWordStart - size.Height / 2);
            }
        }

		/// <summary>
		/// 绘制反向指令
		/// </summary>
        void Draw_Inv()
        {
            g.DrawLine(penRed, R.Left, YWordEnd, R.Right, YWordEnd);
            g.DrawLine(penRed, R.Left + JieDianWidth - 4, YMid - YWordStart, R.Right - JieDianWidth + 4, R.Top + YWordStart);
        }
        #region 绘流程图
        void DrawND_LIN()
        {
            g.DrawLine(penRed, R.Left, YWordEnd, R.Right, YWordEnd);
        }

        /// <summary>
        /// The base contact. The monitor highlight is drawn first so that its fill lies under the
        /// text, leads and bars, which then pick up its white pen. Several other node types build
        /// on this routine.
        /// </summary>
        public void DrawND_INML()
        {
            Draw_ND_INML_INOT_GraphAndValue();   //根据bit值决定是否高亮显示，根据16bit的值显示字符
            DrawNodeStringWhenInit(-1);
            DrawSideLines();
            DrawContactBars();
            if (IsShowComment)
                DrawNodeOperandComment(0);
        }

        void DrawND_INOT()
        {
            DrawND_INML();
            g.DrawLine(penRed, R.Left + JieDianWidth - 4, YMid - YWordStart, R.Right - JieDianWidth + 4, R.Top + YWordStart);
        }

        /// <summary>
        /// operandIndex -1 gathers every non-label operand as "name&lt;comment&gt;" pairs separated
        /// by spaces. Any other index shows only that operand's comment text. Nothing is drawn when
        /// no comment is found.
        /// </summary>
        void DrawNodeOperandComment(int operandIndex)
        {
            string what, str, comm;
            bool HaveFindComm = false;
            OperandCodeDetailType myOpr;
            what = "";
            if (operandIndex == -1)
            {
                LadNode mLad = mLadFrm.LadNodes[mRowIndex, mColIndex];
                int opCount = mLad.GetOperandCount();
                for (int nodeIndex = 0; nodeIndex < opCount; nodeIndex++)
                {
                    if (mLad.OperandCode[nodeIndex].Code.OperandType == NodeOperandTypeEnum.LabelKind)
                        continue;             //该操作数类型为LabelKind，不应查找该对象的注释

                    str = mLad.GetStrOperand(nodeIndex);
                    myOpr = mLad.OperandCode[nodeIndex].Code;
                    comm = thisPLC.XCRegInfo.GetComment(myOpr.RegType, (int)myOpr.RegNo);
                    if (comm != "")
                    {
                        what = what + str + ("<") + comm + (">    ");
                        HaveFindComm = true;
                    }
                    // An empty operand string ends the scan, but only after that operand's comment
                    // lookup has already run.
                    if (str == "")
                        break;

                }
            }
            else
            {
                myOpr = mLadFrm.LadNodes[mRowIndex, mColIndex].OperandCode[operandIndex].Code;
                comm = thisPLC.XCRegInfo.GetComment(myOpr.RegType, (int)myOpr.RegNo);
                what = comm;
                if (comm != "")
                    HaveFindComm = true;
            }
            if (!HaveFindComm)
                return;

            // Text is laid out in the lower band from YMid to Bottom; drawing into a rectangle
            // wraps long comment lists within the cell width.
            RectangleF R2 = new RectangleF(R.Left, YMid, R.Width, R.Bottom - YMid);
            brushBlack.Color = Color.DarkCyan;
            // Replaces each run of two spaces followed by a full-width space with four ASCII
            // spaces.
            g.DrawString(what.Replace(("  　"), "    "), nodeFont, brushBlack, R2);
            brushBlack.Color = ForeColor;
        }

        /// <summary>
        /// With width 100 the leads run 0..40 and 60..100, leaving a 20 px gap for the contact.
        /// </summary>
        void DrawSideLines()
        {
            g.DrawLine(penRed, R.Left, YWordEnd, R.Left + JieDianWidth, YWordEnd);          //绘制左侧的横线，连接左侧的节点 
            g.DrawLine(penRed, R.Right - JieDianWidth, YWordEnd, R.Right, YWordEnd);           //绘制右侧的横线，连接右侧的节点
        }
        /// <summary>
        /// The two contact bars stand at the inner ends of the side leads and span from YWordStart
        /// below the top to YWordStart above YMid.
        /// </summary>
        void DrawContactBars()
        {
            g.DrawLine(penRed, R.Left + JieDianWidth, R.Top + YWordStart, R.Left + JieDianWidth, YMid - YWordStart);          //触点左侧的竖线
            g.DrawLine(penRed, R.Right - JieDianWidth, R.Top + YWordStart, R.Right - JieDianWidth, YMid - YWordStart);        //触点右侧的竖线
        }

        /// <summary>
        /// Only acts while monitoring. For bit operands, a value of 1 (or the addressed bit set)
        /// highlights normal contacts. ND_INOT and ND_NDI nodes are highlighted when the value is 0
        /// instead. Word operands print their value below the wire rather than highlighting.
        /// </summary>
        void Draw_ND_INML_INOT_GraphAndValue()
        {
            if (mLadFrm.IsMonitor)
            {
                MonitorCommStruct mAddr;
                if (mLadFrm.LadNodes[mRowIndex, mColIndex].OperandCode[0].GetRegAddrAndCount(out mAddr, mLadFrm.LadNodes[mRowIndex, mColIndex], mLadFrm.LadNodes[mRowIndex, mColIndex].GetStrOperand(0)))
                {
                    int a = thisPLC.XCRegMoni.GetValFromPLCMem(mAddr);

                    if (mAddr.ShowBit_Word)
                    {
                        if (mAddr.Bit_Word)
                        {
                            // Unlike DrawND_BOX_Value, which treats any non-zero value as 1, this
                            // test lights a normal contact only for exactly 1.
                            if (a == 1)
                            {
                                if (NodeType != NodeTypeEnum.ND_INOT && NodeType != NodeTypeEnum.ND_NDI) 
                                    InitBrushState();
                            }
                            else
                            {
                                if (NodeType == NodeTypeEnum.ND_INOT || NodeType == NodeTypeEnum.ND_NDI) 
                                    InitBrushState();
                            }
                        }
                        else          //单寄存器地址，由某bit的值确定该元件是否闭合
                        {
                            if (AppHelper.GetBit(a, mAddr.BitOffSet) == 1)
                            {
                                if (NodeType != NodeTypeEnum.ND_INOT && NodeType != NodeTypeEnum.ND_NDI) 
                                    InitBrushState();
                            }
                            else
                            {
                                if (NodeType == NodeTypeEnum.ND_INOT || NodeType == NodeTypeEnum.ND_NDI) 
                                    InitBrushState();
                            }
                        }
                    }
                    else
                    {
                        string StrValue = a.ToString();
                        // For timer and counter current-value registers, operand 1's value is
                        // appended, e.g. "35/100".
                        if (mAddr.RegType == InternalRegTypeEnum.TD || mAddr.RegType == InternalRegTypeEnum.CD)
                        {
                            if (mLadFrm.LadNodes[mRowIndex, mColIndex].OperandCode[1].GetRegAddrAndCount(out mAddr, mLadFrm.LadNodes[mRowIndex, mColIndex], mLadFrm.LadNodes[mRowIndex, mColIndex].GetStrOperand(1)))
                            {
                                a = thisPLC.XCRegMoni.GetValFromPLCMem(mAddr);
                                StrValue += ("/") + a.ToString();
                            }
                        }
                        brushBlack.Color = Color.SteelBlue;
                        SizeF size = g.MeasureString(StrValue, nodeFont);
                        g.DrawString(StrValue, nodeFont, brushBlack, YSelf - size.Width / 2, YWordEnd + YWordStart - size.Height / 2);
                        // Restores the brush after the blue value text so later text uses the
                        // normal colour.
                        brushBlack.Color = ForeColor;
                    }
                }
            }
        }


        /// <summary>
        /// 根据绑定的变量绘制监视值
        /// </summary>
        /// <param name="leftOrRight">为真时，绘制左侧触点的监视值；为假时，绘制右侧触点的监视值</param>
        void DrawContactValue(bool leftOrRight)
        {
            if (mLadFrm.IsMonitor)
            {
				MonitorCommStruct mAddr;
                string StrValue = "";
                int operandIndex = leftOrRight ? 0 : 1;
                if (mLadFrm.LadNodes[mRowIndex, mColIndex].OperandCode[operandIndex].GetRegAddrAndCount(out mAddr, mLadFrm.LadNodes[mRowIndex, mColIndex].GetStrOperand(operandIndex)))
                {
                    //根据绑定的变量，获取变量内存记忆体的值
                    int value = thisPLC.XCRegMoni.GetValFromPLCMem(mAddr);

                    // A D register flagged as float in the ladder's per-address type table is
                    // shown as a float with a trailing "/"; everything else is formatted in
                    // MonitorHexStringRadix.
                    if (mAddr.RegType == InternalRegTypeEnum.D && mLadFrm.thisPLC.thisLadFrm.DRegShowDataType[mAddr.FirstAddr] == 1)
                    {
                        float value_float = BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
                        StrValue = value_float.ToString("f6") + ("/");
                    }
                    else
                        StrValue = Convert.ToString(value, MonitorHexStringRadix);
                    SizeF size = g.MeasureString(StrValue, nodeFont);

                    brushBlack.Color = Color.Green;
                    brushBlack.Color = Color.SteelBlue;
                    g.DrawString(StrValue, nodeFont, brushBlack, YSelf - size.Width / 2, YWordEnd + YWordStart - size.Height / 2);
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Creates the font and pen that every drawing routine uses; the pen's colour is
        /// overwritten per cell by DrawNodeColor.
        /// </summary>
        void Init()
        {
            //字体设置
            nodeFont = new Font("宋体", 8f, FontStyle.Regular);

            //定义一个直线的线绘制器
            penRed = new Pen(Color.Black);
            // Multiplies the current width by 1, so the pen keeps its default width.
            penRed.Width = 1f * penRed.Width;
        }
        /// <summary>
        /// 重新设置绘图对象
        /// </summary>
        /// <param name="initG"></param>
        public void ReSetGraphics(Graphics initG)
        {
            g = initG;
        }

    }
}
