/*
 * Checks that the de-DE locale from the options file written by TestFolders drives UI language and
 * date text. The constructor makes that setup run before Locale is first read.
 */
using System;
using Xunit;

namespace weldaVo.Utilities.Tests
{
    public class LocaleTests
    {
        public LocaleTests()
        {
            TestFolders.Init();
        }

        [Fact]
        public void OptionsFileLocale_IsUsedForUIText()
        {
            Assert.Equal("de-DE", Locale.EffectiveLocale.Name);
            Assert.Equal("de", Locale.GetUserDefaultUITwoLetterISOLanguageName());
            Assert.Equal("01.02.2024", new DateTime(2024, 2, 1).ToShortDateUIString());
        }
    }
}
