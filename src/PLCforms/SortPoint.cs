/*
 * Orders points row by row: smaller Y first, and for equal Y smaller X, e.g. (5,2) before (1,3).
 */
using System.Collections.Generic;
using System.Drawing;
namespace ELSAREL.LorsaTix.PLCforms
{
    public class SortPoint : IComparer<Point>
    {
        int IComparer<Point>.Compare(Point x, Point y)
        {
            int temp = x.Y - y.Y;
            if (temp == 0)
                return x.X - y.X;
            else
                return temp;
        }
    }
}
