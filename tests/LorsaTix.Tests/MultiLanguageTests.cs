using ELSAREL.LorsaTix.Common;
using Xunit;

namespace LorsaTix.Tests
{
    // The language chosen (SetLanguage) is read back at the next start (SetNationFromRegedit) and every text comes from
    // Nation\<language>\PLC.ini. The texts cache once read, so each language reads texts of its own.
    public class MultiLanguageTests
    {
        [Fact]
        public void EnglishChosenTextAndErrorCodeComeBackInEnglish()
        {
            MultiLanguage.SetLanguage("en-US");
            // Read back as a start would read it, so Nation comes from what was stored, not from
            // the call above.
            MultiLanguage.SetNationFromRegedit();

            Assert.Equal("en-US", MultiLanguage.Nation);
            Assert.Equal("The project has changed. Save it?", MultiLanguage.LangPLCProject.AskNeedSave);
            // Error codes take their texts from the same language file as the form texts.
            Assert.Equal("No such instruction.", MultiLanguage.ErrString(ErrCodeEnum.NoInst));
        }

        [Fact]
        public void ChineseChosenTextAndErrorCodeComeBackInChinese()
        {
            MultiLanguage.SetLanguage("zh-CN");
            MultiLanguage.SetNationFromRegedit();

            Assert.Equal("zh-CN", MultiLanguage.Nation);
            Assert.Equal("无法打开工程。", MultiLanguage.LangPLCProject.CantOpen);
            Assert.Equal("指令错误。", MultiLanguage.ErrString(ErrCodeEnum.InstErr));
        }
    }
}
