/*
 * Supplies the ladder form's captions as lazily loaded strings. Every property follows one
 * pattern. On its first get it asks MultiLanguage.iniReader for the key "_" plus the property name
 * in the NameSpace.LadForm section, stores the result in its matching cache field, and returns
 * that field from then on. The struct's fields are its only state, and nothing here clears them,
 * so a value once read stays for the life of that instance. No call order is needed, and any
 * property can be read first.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        /// <summary>
        /// The caches live in whichever copy of this struct the getter runs on. Reading a property
        /// through a copy, or through a readonly field holding the struct, loads the string into
        /// that copy only, and the next read goes to the reader again.
        /// </summary>
        public struct LangLadFormStruct
        {
            /// <summary>
            /// There is one private cache per property, in the same order as the getters below.
            /// Each starts null because string fields of a struct default to null, and null is what
            /// marks a string as not yet loaded.
            /// </summary>
            private string editRegCommentCache;
            private string ofValueCache;
            private string editDWordCache;
            private string editSWordCache;
            private string editDWordOfBitCache;
            private string editSWordOfBitCache;
            private string offCache;
            private string onCache;
            private string setBitOfWordCache;
            private string setBitRegCache;
            private string instEditCache;
            private string ladEditCache;
            private string showRegCommentCache;
            private string cutCache;
            private string copyCache;
            private string pasteCache;
            private string searchCache;
            private string replaceCache;
            private string expandCurrentCache;
            private string collapseCurrentCache;
            private string expandAllCache;
            private string collapseAllCache;
            private string insertCache;
            private string deleteCache;
            private string addDataMonCache;
            private string insertStatementCache;
            /// <summary>
            /// Example: the first EditRegComment get finds editRegCommentCache null, reads
            /// "_EditRegComment" from the LadForm section and stores it. A second get returns the
            /// stored string without a lookup.
            /// </summary>
            public string EditRegComment { get { if (editRegCommentCache == null) editRegCommentCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_EditRegComment");return editRegCommentCache; } }
            public string OfValue { get { if (ofValueCache == null) ofValueCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_OfValue");return ofValueCache; } }
            public string EditDWord { get { if (editDWordCache == null) editDWordCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_EditDWord");return editDWordCache; } }
            public string EditSWord { get { if (editSWordCache == null) editSWordCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_EditSWord");return editSWordCache; } }
            public string EditDWordOfBit { get { if (editDWordOfBitCache == null) editDWordOfBitCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_EditDWordOfBit");return editDWordOfBitCache; } }
            public string EditSWordOfBit { get { if (editSWordOfBitCache == null) editSWordOfBitCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_EditSWordOfBit");return editSWordOfBitCache; } }
            /// <summary>
            /// Off and ON use the keys "_Off" and "_ON" with exactly that casing. The key literal,
            /// not the property name, decides which entry is read, so renaming a property does not
            /// change its key.
            /// </summary>
            public string Off { get { if (offCache == null) offCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Off");return offCache; } }
            public string ON { get { if (onCache == null) onCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_ON");return onCache; } }
            public string SetBitOfWord { get { if (setBitOfWordCache == null) setBitOfWordCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_SetBitOfWord");return setBitOfWordCache; } }
            public string SetBitReg { get { if (setBitRegCache == null) setBitRegCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_SetBitReg");return setBitRegCache; } }
            public string InstEdit { get { if (instEditCache == null) instEditCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_InstEdit");return instEditCache; } }
            public string LadEdit { get { if (ladEditCache == null) ladEditCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_LadEdit");return ladEditCache; } }
            public string ShowRegComment { get { if (showRegCommentCache == null) showRegCommentCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_ShowRegComment");return showRegCommentCache; } }
            /// <summary>
            /// If the reader returns null for a key, the cache stays null and that key is looked up
            /// again on every get. An empty string, by contrast, is cached like any other value.
            /// </summary>
            public string Cut { get { if (cutCache == null) cutCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Cut");return cutCache; } }
            public string Copy { get { if (copyCache == null) copyCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Copy");return copyCache; } }
            public string Paste { get { if (pasteCache == null) pasteCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Paste");return pasteCache; } }
            public string Search { get { if (searchCache == null) searchCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Search");return searchCache; } }
            public string Replace { get { if (replaceCache == null) replaceCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Replace");return replaceCache; } }
            public string ExpandCurrent { get { if (expandCurrentCache == null) expandCurrentCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_ExpandCurrent");return expandCurrentCache; } }
            public string CollapseCurrent { get { if (collapseCurrentCache == null) collapseCurrentCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_CollapseCurrent");return collapseCurrentCache; } }
            public string ExpandAll { get { if (expandAllCache == null) expandAllCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_ExpandAll");return expandAllCache; } }
            public string CollapseAll { get { if (collapseAllCache == null) collapseAllCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_CollapseAll");return collapseAllCache; } }
            public string Insert { get { if (insertCache == null) insertCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Insert");return insertCache; } }
            public string Delete { get { if (deleteCache == null) deleteCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_Delete");return deleteCache; } }
            public string AddDataMon { get { if (addDataMonCache == null) addDataMonCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_AddDataMon");return addDataMonCache; } }
            /// <summary>
            /// To add a property, declare a new cache field above and a getter that tests, assigns
            /// and returns that same field. A getter paired with another property's field would
            /// return the wrong caption.
            /// </summary>
            public string InsertStatement { get { if (insertStatementCache == null) insertStatementCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.LadForm, "_InsertStatement");return insertStatementCache; } }
        }
    }
}
