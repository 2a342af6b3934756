/*
 * Checks the language resources: "Menu_Lang" resolves for Japanese but for none of the other
 * listed cultures, the Japanese set has a non-empty text for every neutral key, and setting
 * Resources.Culture switches the generated properties.
 */
using System.Collections;
using System.Globalization;
using System.Resources;
using SDManager3.Properties;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>
    /// The texts the language combos switch between: RibbonInIt offers a language when "Menu_Lang"
    /// resolves for its culture, and the switch sets Resources.Culture.
    /// </summary>
    public class LanguageTests
    {
        [Fact]
        public void OnlyJapaneseIsOfferedBesideEnglishAndItHasEveryText()
        {
            ResourceManager manager = Resources.ResourceManager;
            Assert.Equal("日本語", manager.GetString("Menu_Lang", CultureInfo.GetCultureInfo("ja-JP")));
            foreach (string culture in new[] { "en-US", "de-DE", "it-IT", "zh-CN", "zh-TW" })
            {
                // GetString falls back to the neutral resources, so null here means neither a
                // satellite for this culture nor the neutral set defines the key.
                Assert.Null(manager.GetString("Menu_Lang", CultureInfo.GetCultureInfo(culture)));
            }

            // tryParents is false, so a key missing from the Japanese satellite yields null
            // instead of the neutral text.
            ResourceSet japanese = manager.GetResourceSet(CultureInfo.GetCultureInfo("ja"), true, false);
            foreach (DictionaryEntry entry in manager.GetResourceSet(CultureInfo.InvariantCulture, true, false))
            {
                Assert.False(string.IsNullOrEmpty(japanese.GetString((string)entry.Key)), (string)entry.Key);
            }

            CultureInfo previous = Resources.Culture;
            try
            {
                Resources.Culture = CultureInfo.GetCultureInfo("ja-JP");
                Assert.Equal("トップページ", Resources.TopPage);
                Resources.Culture = CultureInfo.GetCultureInfo("en-US");
                Assert.Equal("Top page", Resources.TopPage);
            }
            finally
            {
                // Resources.Culture is static, so it is put back for the tests that run after this
                // one.
                Resources.Culture = previous;
            }
        }
    }
}
