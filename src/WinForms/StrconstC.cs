/*
 * Holds static name arrays. Before first use, the static constructor fills index 14 of each array
 * and index 18 of strM, so every other element stays null.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 断电保持区清除列表（ClearNoElecStoreForm）里各区的名字：取strM[14]（D）、strM[18]（M）、strT/strC/strS[14]
    /// </summary>
    public static class StrconstC
    {
        public static string[] strM = new string[19];
        public static string[] strT = new string[15];
        public static string[] strC = new string[15];
        public static string[] strS = new string[15];

        static StrconstC()
        {
            strM[14] = "D";
            strM[18] = "M";
            strT[14] = "T";
            strC[14] = "C";
            strS[14] = "S";
        }
    }
}
