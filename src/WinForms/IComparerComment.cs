/*
 * Orders RegCommentStruct values ascending by InternalRegType, then by StartAddr; an instance can
 * be passed to a generic sort or sorted collection.
 */
using System.Collections;
using System.Collections.Generic;
using ELSAREL.LorsaTix.PLCforms;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.WinForms {
    public class IComparerComment : IComparer<RegCommentStruct> {

        /// <summary>
        /// Explicit interface implementation, so Compare is reachable only through an
        /// IComparer&lt;RegCommentStruct&gt; reference.
        /// </summary>
        int IComparer<RegCommentStruct>.Compare(RegCommentStruct t1, RegCommentStruct t2) {
            if (t1.InternalRegType < t2.InternalRegType) return -1;

            else if (t1.InternalRegType > t2.InternalRegType) return 1;

            else {
                // Reached only when the types match; for example StartAddr 5 against 9 returns -1,
                // and matching addresses return 0.
                if (t1.StartAddr < t2.StartAddr) return -1;

                else if (t1.StartAddr > t2.StartAddr) return 1;

                else return 0;
            }
        }
    }
}
