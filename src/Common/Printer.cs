/*
 * Prints or previews a TextBox's lines, a DataGridView's rows, or any object through a
 * caller-supplied page delegate, using one lazily created shared Printer and its PrintDocument. An
 * Init overload stores the item and picks the page delegate, SetupThePrinting can show the print
 * dialog, and Print or Priveiw then starts the job. For each page the PrintDocument raises
 * DrawPage, which draws the title and calls the delegate with the persistent PrintEventArgs so it
 * can draw rows and move FstRowIndex forward. DrawPage then skips pages before the chosen range,
 * draws the footer and decides whether another page follows. DrawString places all text with one
 * shared font and keeps the last measured size in CurStrSize, which PrintTxt uses as its line
 * height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using App.Logging;

namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// 打印控制类
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// 打印控制类
        /// </summary>
        public Printer()
        {

        }
        /// <summary>
        /// 打印配置数据结构
        /// </summary>
        public struct PrintConfigData
        {
            /// <summary>
            /// 打印机页标题
            /// </summary>
            public string PageTitle;
            /// <summary>
            /// 打印机页边距
            /// </summary>
            public int MarginsLeft;
            /// <summary>
            /// 打印机页边距
            /// </summary>
            public int MarginsRight;
            /// <summary>
            /// 打印机页边距
            /// </summary>
            public int MarginsTop;
            /// <summary>
            /// 打印机页边距
            /// </summary>
            public int MarginsBottom;
            /// <summary>
            /// 打印机页标题
            /// </summary>
            /// <param name="Title"></param>
            public PrintConfigData(string Title)
            {
                // The title is drawn in the top band of every page by DrawPage.
                PageTitle = Title;
                // PrintDocument margins are in hundredths of an inch, so 40 is 0.4 inch on each
                // side.
                MarginsLeft = 40;
                MarginsRight = 40;
                MarginsTop = 40;
                MarginsBottom = 40;
            }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public enum AlignmentEnum : int
        {
            /// <summary>
            /// DrawString uses these values for both axes: for the vertical axis Left means top and
            /// Right means bottom.
            /// </summary>
            Left = 0,
            Middle = 1,
            Right = 2,
        }

        /// <summary>
        /// Created once together with the singleton; its PrintPage event is bound to DrawPage.
        /// </summary>
        private PrintDocument PrintDoc;
        //记录页码的
        private int PrintingPageIndex = 0;

        /// <summary>
        /// 正在打印的东西，可以是数据表，可以是文字
        /// </summary>
        private object PrintItem;
        /// <summary>
        /// 打印机configdata，pagetitles
        /// </summary>
        public static PrintConfigData ConfigData;
        /// <summary>
        /// 当前字符串尺寸
        /// </summary>
        public static SizeF CurStrSize;
        /// <summary>
        /// Kept across PrintPage calls, so the row index a delegate leaves at the end of one page
        /// is where the next page starts; SetupPrinting resets it.
        /// </summary>
        private PrintEventArgs CurPrintEvtArgs;


        /// <summary>
        /// 打印事件参数结构
        /// </summary>
        public struct PrintEventArgs
        {
            /// <summary>
            /// 图层
            /// </summary>
            public Graphics Graphics;
            /// <summary>
            /// 第一个Printing rows
            /// </summary>
            public int FstRowIndex;
            /// <summary>
            /// The las Printing rows
            /// </summary>
            public int EndRowIndex;
            /// <summary>
            /// 矩形对象范围
            /// </summary>
            public Rectangle Rect;
            /// <summary>
            /// 打印的“范围”
            /// </summary>
            public PrintRange PrintRange;
            /// <summary>
            /// 打印的“页数”
            /// </summary>
            public int PageCount;
        }

        /// <summary>
        /// 打印事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public delegate bool PrintEventHandler(object sender, ref PrintEventArgs e);
        /// <summary>
        /// Draws one page into e.Rect, sets e.PageCount on its first call (PageCount 0) and returns
        /// true while rows remain.
        /// </summary>
        private PrintEventHandler CurPrintEvtHdrler;
        /// <summary>
        /// Shared by every DrawString call, so all text, including the title and footer, is
        /// measured and drawn in this one font and brush.
        /// </summary>
        private static Font StringFont;
        private static SolidBrush StringFontBrush;

        /// <summary>
        /// 打印"资源"需求。
        /// </summary>
        /// <param name="Event">发出打印事件</param>
        /// <param name="o">具体的打印委托</param>
        public static void Init(PrintEventHandler Event, object o)
        {
            // The first call creates the singleton and subscribes DrawPage once; later Init calls
            // only swap the item and delegate, so the event is never bound twice.
            if (PrinterObj == null)
            {
                PrinterObj = new Printer();
                PrinterObj.PrintDoc = new PrintDocument();
                PrinterObj.PrintDoc.PrintPage += new PrintPageEventHandler(PrinterObj.DrawPage);
            }
            // A custom delegate receives this object as its first argument on every page.
            PrinterObj.PrintItem = o;
            PrinterObj.CurPrintEvtHdrler = Event;
        }

        /// <summary>
        /// 打印"资源"需求。
        /// </summary>
        /// <param name="txt">这个TextBox的数据内容需要打印</param>
        /// <param name="mNeedRowHeader">需要添加打印的时候，顺便加上自己的"页头"吗？页头的内容当然就是"行号"。</param>
        public static void Init(TextBox txt, bool mNeedRowHeader)
        {
            if (PrinterObj == null)
            {
                PrinterObj = new Printer();
                PrinterObj.PrintDoc = new PrintDocument();
                PrinterObj.PrintDoc.PrintPage += new PrintPageEventHandler(PrinterObj.DrawPage);
            }
            PrinterObj.PrintItem = txt;
            // PrintTxt reads the lines from the stored TextBox.
            PrinterObj.CurPrintEvtHdrler = new PrintEventHandler(PrinterObj.PrintTxt);
            // Only PrintTxt reads this flag; it stays set until the next TextBox Init changes it.
            PrinterObj.NeedRowHeader = mNeedRowHeader;
        }
        /// <summary>
        /// 函数重载
        /// </summary>
        /// <param name="DG"></param>
        public static void Init(DataGridView DG)
        {
            if (PrinterObj == null)
            {
                PrinterObj = new Printer();
                PrinterObj.PrintDoc = new PrintDocument();
                PrinterObj.PrintDoc.PrintPage += new PrintPageEventHandler(PrinterObj.DrawPage);
            }
            PrinterObj.PrintItem = DG;
            // PrintDataGridView reads the stored grid's rows and columns.
            PrinterObj.CurPrintEvtHdrler = new PrintEventHandler(PrinterObj.PrintDataGridView);
        }

        /// <summary>
        /// 打印"执行"。
        /// </summary>
        public static void Priveiw()
        {
            // PrinterObj is only created by Init or SetupThePrinting, so one of them has to run
            // before this.
            PrinterObj.PrintPreview();
        }

       /// <summary>
        /// 打印"执行"。
       /// </summary>
        public static void Print()
        {
            // Requires an earlier Init; PrintPaper resets the page state without a dialog and then
            // prints.
            PrinterObj.PrintPaper();
        }

        /// <summary>
        /// 打印"执行"。
        /// </summary>
        /// <returns>是否执行成功</returns>
        public static bool SetupThePrinting()
        {
            if (PrinterObj == null)
            {
                PrinterObj = new Printer();
                PrinterObj.PrintDoc = new PrintDocument();
                PrinterObj.PrintDoc.PrintPage += new PrintPageEventHandler(PrinterObj.DrawPage);
            }

            // Shows the print dialog and returns false when the user cancels it, leaving the
            // earlier settings in place.
            return PrinterObj.SetupPrinting(true);
        }

        /*
          * 下面是属性和字段定义部分
          * */
        private bool NeedRowHeader = false;

        #region  打印过程函数




        #region 外壳代码
        /// <summary>
        /// PrintPage handler, called once per physical page; it sets e.HasMorePages to ask for
        /// another call.
        /// </summary>
        private void DrawPage(object sender, PrintPageEventArgs e)
        {
            //Mono (libgdiplus) 的打印机图层按点(pt)放置文字, 线条按 1/100 英寸: 都按点画, 再缩放为 1/100 英寸, 与 .NET 的纸面相同
            if (!PrintDoc.PrintController.IsPreview && Type.GetType("Mono.Runtime") != null) { e.Graphics.PageUnit = GraphicsUnit.Point; e.Graphics.ResetTransform(); e.Graphics.ScaleTransform(0.72f, 0.72f); }
            //设置绘图范围
            CurPrintEvtArgs.Graphics = e.Graphics;
            // The usable area is the margin box with its height reduced by twice the bottom
            // margin, leaving room for the footer drawn below the rows.
            CurPrintEvtArgs.Rect = e.MarginBounds;
            CurPrintEvtArgs.Rect.Height -= ConfigData.MarginsBottom * 2;
            // The title is centred across the margin width and bottom-aligned in a band as high as
            // the top margin.
            DrawString(ConfigData.PageTitle, new Rectangle(0, 0, e.MarginBounds.Width, ConfigData.MarginsTop), e.Graphics, AlignmentEnum.Middle, AlignmentEnum.Right);

            // The delegate draws this page's rows and advances CurPrintEvtArgs.FstRowIndex for the
            // next call.
            bool flgPrint = CurPrintEvtHdrler(PrintItem, ref CurPrintEvtArgs);//调用委托
            // For a page range, pages before FromPage are drawn and then wiped, reusing this same
            // sheet. With FromPage 3: index 0 and 1 each pass the test and are cleared, and at
            // index 2 the test 2+1<3 fails, so the footer becomes page 3.
            while (flgPrint && CurPrintEvtArgs.PrintRange == PrintRange.SomePages && PrintingPageIndex + 1 < PrintDoc.PrinterSettings.FromPage)
            {   //所选页之前的页不打印：画过即擦掉
                e.Graphics.Clear(Color.White);
                PrintingPageIndex++;
                DrawString(ConfigData.PageTitle, new Rectangle(0, 0, e.MarginBounds.Width, ConfigData.MarginsTop), e.Graphics, AlignmentEnum.Middle, AlignmentEnum.Right);
                flgPrint = CurPrintEvtHdrler(PrintItem, ref CurPrintEvtArgs);
            }


            // DocumentName doubles as the total page count shown after the slash in the footer; it
            // holds the PageCount set by the delegate on its first call.
            PrintDoc.DocumentName = CurPrintEvtArgs.PageCount.ToString();
            // Increments the page index before drawing, so the first printed page reads 1 of the
            // total, centred in a band as high as the bottom margin.
            DrawString(++PrintingPageIndex + "页/" + PrintDoc.DocumentName, new Rectangle(0, e.MarginBounds.Bottom - ConfigData.MarginsBottom, e.MarginBounds.Width, ConfigData.MarginsBottom), e.Graphics, AlignmentEnum.Middle, AlignmentEnum.Middle);

            // Continues while the delegate reports rows left and, for a page range, until ToPage
            // is reached; with ToPage 3 printing stops once the index is 3. On the last page
            // SetupPrinting(false) resets the index, rows and count for the next run.
            if (flgPrint && (CurPrintEvtArgs.PrintRange != PrintRange.SomePages || PrintingPageIndex < PrintDoc.PrinterSettings.ToPage))
                e.HasMorePages = true;
            else//最后一页，打印结束
                SetupPrinting(false);
        }

        private void PrintPreview()
        {
            try
            {
                PrintPreviewDialog printpreview = new PrintPreviewDialog();
                // The preview dialog installs its own controller on the document, so the original
                // is saved here and put back after the dialog closes.
                PrintController printController = PrintDoc.PrintController;
                printpreview.Document = PrintDoc;

                // A zoom of 1 shows the preview at full size.
                printpreview.PrintPreviewControl.Zoom = 1;
                printpreview.WindowState = FormWindowState.Maximized;
                printpreview.ShowDialog();
                PrintDoc.PrintController = printController;
            }
            catch (Exception ee)
            {
                // Any error is passed to AppHelper.ShowError instead of being thrown to the
                // caller.
                AppHelper.ShowError(ee.Message);
            }
        }
        private void PrintPaper()
        {
            try
            {
                // Without the dialog SetupPrinting only resets the page state and returns true, so
                // every print starts from row 0 and page 1.
                if (SetupPrinting(false))
                {
                    PrintDoc.Print();
                }
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex.Message);
            }
        }
        private bool SetupPrinting(bool NeedShowSetupDialog)
        {
            if (NeedShowSetupDialog)
            {
                // The dialog allows a page range but not the current page, a selection or printing
                // to a file.
                PrintDialog printdialog = new PrintDialog();
                printdialog.AllowCurrentPage = false;
                printdialog.AllowPrintToFile = false;
                printdialog.AllowSelection = false;
                printdialog.AllowSomePages = true;
                printdialog.PrintToFile = false;
                printdialog.ShowHelp = false;
                printdialog.ShowNetwork = true;
                printdialog.PrinterSettings = PrintDoc.PrinterSettings;
                if (printdialog.ShowDialog() != DialogResult.OK)
                    return false;
                // Both the settings and their default page settings are copied back, so a change
                // of printer or paper takes effect.
                PrintDoc.PrinterSettings = printdialog.PrinterSettings;
                PrintDoc.DefaultPageSettings = printdialog.PrinterSettings.DefaultPageSettings;
            }

            // Runs on every path that reaches this line, so margins and the page range are always
            // taken from ConfigData and the current printer settings.
            PrintingPageIndex = 0;
            PrintDoc.DocumentName = "";
            PrintDoc.DefaultPageSettings.Margins = new Margins(ConfigData.MarginsLeft, ConfigData.MarginsRight, ConfigData.MarginsTop, ConfigData.MarginsBottom);
            CurPrintEvtArgs.PrintRange = PrintDoc.PrinterSettings.PrintRange;
            CurPrintEvtArgs.FstRowIndex = 0;    //所选页码由 DrawPage 按页挑出
            // int.MaxValue means "to the end"; the page delegates clamp it to the last row on
            // their first call.
            CurPrintEvtArgs.EndRowIndex = int.MaxValue;
            // A zero page count tells the delegate to compute its start, end and total on its next
            // call.
            CurPrintEvtArgs.PageCount = 0;
            return true;
        }
        #endregion

        /// <summary>
        /// 在指定范围内按对齐方式绘制文本
        /// </summary>
        /// <param name="str">打印的字符串内容</param>
        /// <param name="Rect">有限范围</param>
        /// <param name="g">打印图层</param>
        /// <param name="alg1">X轴对齐方式</param>
        /// <param name="alg2">Y轴对齐方式</param>
        public static void DrawString(string str, Rectangle Rect, Graphics g, AlignmentEnum alg1, AlignmentEnum alg2)
        {
            // The measured size is kept in CurStrSize; PrintTxt later reads its height as the line
            // height.
            CurStrSize = g.MeasureString(str, StringFont);

            float x;
            switch (alg1)
            {
                case AlignmentEnum.Left: x = Rect.X; break;
                // Centres horizontally; Rect.Width / 2 is integer division. With X 0, width 101
                // and text 20 wide, x = 50 - 10 = 40.
                case AlignmentEnum.Middle: x = Rect.X + Rect.Width / 2 - CurStrSize.Width / 2; break;
                // With a zero-width rectangle the text ends at Rect.X, so it is drawn to the left
                // of that point.
                case AlignmentEnum.Right: x = Rect.Right - CurStrSize.Width; break;
                default: x = Rect.X; break;
            }
            float y;
            switch (alg2)
            {
                case AlignmentEnum.Left: y = Rect.Top; break;
                case AlignmentEnum.Middle: y = Rect.Top + Rect.Height / 2 - CurStrSize.Height / 2; break;
                case AlignmentEnum.Right: y = Rect.Bottom - CurStrSize.Height; break;
                // Any other value centres vertically, the same as Middle.
                default: y = Rect.Top + Rect.Height / 2 - CurStrSize.Height / 2; break;
            }
            g.DrawString(str, StringFont, StringFontBrush, x, y);
        }
        /// <summary>
        /// Prints the TextBox one line per row of height CurStrSize.Height, starting at
        /// FstRowIndex; returns true when lines remain for another page.
        /// </summary>
        private bool PrintTxt(object a, ref PrintEventArgs e)
        {
            Rectangle CurRect = new Rectangle();
            TextBox txt = (TextBox)a;

            int XCoordinate = e.Rect.Left;
            int YCoordinate = e.Rect.Top;
            CurRect.Y = YCoordinate;

            // Only on the first page: clamps the end to the last line and picks the start by
            // range; Selection and SomePages print every line, and DrawPage skips the unwanted
            // pages.
            if (e.PageCount == 0)
            {
                if (e.EndRowIndex > txt.Lines.Length - 1)
                    e.EndRowIndex = txt.Lines.Length - 1;
                switch (e.PrintRange)
                {
                    case PrintRange.AllPages:
                        e.FstRowIndex = 0;
                        e.EndRowIndex = txt.Lines.Length - 1;
                        break;
                    case PrintRange.CurrentPage:
                        // For CurrentPage, printing starts at the caret's line.
                        e.FstRowIndex = AppHelper.GetCaretPosition(txt).Y;
                        e.EndRowIndex = txt.Lines.Length - 1;
                        break;
                    case PrintRange.Selection:
                        break;
                    case PrintRange.SomePages:
                        break;
                    default:
                        break;
                }
                // Estimated page count: 100 lines of height 12 in a 600-high area give 1200 / 600
                // = 2, plus 1, so 3.
                e.PageCount = (int)((e.EndRowIndex - e.FstRowIndex + 1) * CurStrSize.Height / e.Rect.Height) + 1;
            }

            // CurRect keeps width 0, so the right-aligned number lands just left of the margin and
            // the text starts at the margin: at X 40 a 10-wide number is drawn at x 30.
            CurRect.Height = (int)CurStrSize.Height;
            for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)
            {
                CurRect.X = XCoordinate;

                if (NeedRowHeader)
                    DrawString((i - e.FstRowIndex).ToString(), CurRect, e.Graphics, AlignmentEnum.Right, AlignmentEnum.Middle);
                DrawString(": " + txt.Lines[i], CurRect, e.Graphics, AlignmentEnum.Left, AlignmentEnum.Middle);
                // The next line's top is computed from the page top, not by adding to the current
                // position.
                CurRect.Y = YCoordinate + (int)CurStrSize.Height * (i - e.FstRowIndex + 1);
                // The check comes after drawing, so the line that crosses the bottom is still
                // printed on this page.
                if (CurRect.Y > e.Rect.Bottom)
                {
                    if (e.PrintRange == PrintRange.CurrentPage)
                    {
                        // CurrentPage prints a single page, so overflow ends the job.
                        return false;
                    }
                    else
                    {
                        e.FstRowIndex = i + 1;
                        //还是有剩余的..................
                        if (e.FstRowIndex <= e.EndRowIndex)
                            return true;
                        else
                            return false;
                    }
                }
            }
            // Reached when every line up to EndRowIndex fits on this page.
            return false;
        }
        /// <summary>
        /// Prints grid rows starting at FstRowIndex, with row headers in a left column and cells
        /// placed column by column; returns true when rows remain.
        /// </summary>
        private bool PrintDataGridView(object a, ref PrintEventArgs e)
        {
            Rectangle CurRect = new Rectangle();
            DataGridView DG = (DataGridView)a;

            int XCoordinate = e.Rect.Left;
            int YCoordinate = e.Rect.Top;
            CurRect.Y = YCoordinate;

            if (e.PageCount == 0)
            {
                if (e.EndRowIndex > DG.RowCount - 1)
                    e.EndRowIndex = DG.RowCount - 1;
                switch (e.PrintRange)
                {
                    case PrintRange.AllPages:
                        e.FstRowIndex = 0;
                        e.EndRowIndex = DG.RowCount - 1;
                        break;
                    case PrintRange.CurrentPage:
                        // For CurrentPage, printing starts at the grid's current row.
                        e.FstRowIndex = DG.CurrentRow.Index;
                        e.EndRowIndex = DG.RowCount - 1;
                        break;
                    case PrintRange.Selection:
                        break;
                    case PrintRange.SomePages:
                        break;
                    default:
                        break;
                }
                // Counts pages by adding visible row heights from the page top. With top 40,
                // bottom 100 and three 25-high rows the sum reaches 65, 90, then 115, which passes
                // the bottom, so the count is 1.
                int height = YCoordinate;
                e.PageCount = 0;
                for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)
                {
                    if (DG.Rows[i].Visible)
                    {
                        height += DG.Rows[i].Height;
                        if (height > e.Rect.Bottom)
                        {
                            height = YCoordinate;
                            e.PageCount += 1;
                        }
                        else if (i == e.EndRowIndex)
                            e.PageCount += 1;
                    }
                }
            }

            for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)
            {
                // Cells start to the right of the row-header column.
                CurRect.X = XCoordinate + DG.RowHeadersWidth;
                CurRect.Height = DG.Rows[i].Height;

                // The header column is drawn only when the header cell has a value, centred in
                // RowHeadersWidth.
                if (DG.Rows[i].HeaderCell.Value != null)
                {
                    Rectangle r = CurRect;
                    r.X = XCoordinate;
                    r.Width = DG.RowHeadersWidth;
                    DrawString(DG.Rows[i].HeaderCell.Value.ToString(), r, e.Graphics, AlignmentEnum.Middle, AlignmentEnum.Middle);
                }
                for (int j = 0; j < DG.ColumnCount; j++)
                {
                    CurRect.Width = DG.Columns[j].Width;
                    // Empty cells are skipped but their column width is still added to X below.
                    if (DG[j, i].Value != null)
                        //在固定区域在精确的打印区域
                        DrawString(DG[j, i].Value.ToString(), CurRect, e.Graphics, AlignmentEnum.Left, AlignmentEnum.Middle);
                    CurRect.X += DG.Columns[j].Width;
                }
                // The next row's top is the current top plus this row's height.
                CurRect.Y += DG.Rows[i].Height;
                if (CurRect.Y > e.Rect.Bottom)
                {
                    if (e.PrintRange == PrintRange.CurrentPage)
                    {
                        return false;
                    }
                    else
                    {
                        e.FstRowIndex = i + 1;
                        //还是有剩余的..................
                        if (e.FstRowIndex <= e.EndRowIndex)
                            return true;
                        else
                            return false;
                    }
                }
            }//for
            // Reached when every row up to EndRowIndex fits on this page.
            return false;
        }
        #endregion

        #region 单子实现部分
        /// <summary>
        /// Runs before any static member is used, so ConfigData, the font and the brush exist
        /// before DrawString or Init.
        /// </summary>
        static Printer()
        {
            ConfigData = new PrintConfigData("");
            // Text is drawn at 8 points.
            StringFont = new Font("宋体", 8f, FontStyle.Regular);
            StringFontBrush = new SolidBrush(Color.Black);
        }
        /// <summary>
        /// The one shared instance behind every static method; it is null until Init or
        /// SetupThePrinting creates it.
        /// </summary>
        private static Printer PrinterObj;
        #endregion
    }
}
