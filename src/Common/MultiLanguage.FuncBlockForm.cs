/*
 * Lazily loads the function-block form's captions from the FuncBlockForm section of the language
 * reader, caching each string on the struct after its first read.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangFuncBlockFormStruct
        {
            /// <summary>
            /// Null until HeadFile is first read. It stays null if the reader returns null, so the
            /// next get reads the key again.
            /// </summary>
            private string headFileCache;
            public string HeadFile { get { if (headFileCache == null) headFileCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.FuncBlockForm, "_HeadFile"); return headFileCache; } }
            private string hFileCache;
            public string cFile { get { if (cFileCache == null) cFileCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.FuncBlockForm, "_cFile");return cFileCache; } }
            public string hFile { get { if (hFileCache == null) hFileCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.FuncBlockForm, "_hFile");return hFileCache; } }
        }
    }
}
