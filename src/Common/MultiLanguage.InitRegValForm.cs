/*
 * Provides the initial-register-value form's captions. Each one is read on first access from the
 * NameSpace.InivRegValForm section and kept in a private cache field, so later gets skip the
 * reader.
 */
namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        /// <summary>
        /// Each getter looks up the key "_" plus its property name. A null cache means the key has
        /// not been loaded yet, so a null result from the reader brings another lookup on the next
        /// get.
        /// </summary>
        public struct LangInitRegValFormStruct
        {
            private string commentCache;
            private string pointCache;
            private string beginCache;
            private string endCache;
            private string inivRegValueCache;
            public string Comment { get { if (commentCache == null) commentCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.InivRegValForm, "_Comment");return commentCache; } }
            public string Point { get { if (pointCache == null) pointCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.InivRegValForm, "_Point");return pointCache; } }
            public string Begin { get { if (beginCache == null) beginCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.InivRegValForm, "_Begin");return beginCache; } }
            public string End { get { if (endCache == null) endCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.InivRegValForm, "_End");return endCache; } }
            public string InivRegValue { get { if (inivRegValueCache == null) inivRegValueCache = MultiLanguage.iniReader.ReadLangStrValue(NameSpace.InivRegValForm, "_InivRegValue");return inivRegValueCache; } }
        }
    }
}
