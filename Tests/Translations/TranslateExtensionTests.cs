/*
 * Checks translations two ways. The theory resolves keys in each app language through both the
 * static Translate and the markup ProvideValue. The fact scans the app's XAML for Translate keys
 * and requires each one to have a non-empty text in every shipped culture's resource set.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using TalvaLor.Helpers;
using Xunit;

namespace Tests.Translations
{
    /// <summary>
    /// The shipped AppResources texts through TranslateExtension. Tests that set the app's language
    /// share the "AppLanguage" collection, so they never run at once.
    /// </summary>
    [Collection("AppLanguage")]
    public class TranslateExtensionTests
    {
        [Theory]
        [InlineData("EN", "Settings", "Cancel")]
        [InlineData("DK", "Indstillinger", "Annuller")]
        [InlineData("TR", "Ayarlar", "İptal")]
        [InlineData("RU", "Настройки", "Отмена")]
        public void KeysResolveInTheChosenLanguage(string language, string settings, string cancel)
        {
            TranslateExtension.setLanguage(language);
            Assert.Equal(settings, TranslateExtension.Translate("settings"));
            Assert.Equal(cancel, new TranslateExtension { Text = "cancel" }.ProvideValue(null));
            // An unknown key comes back unchanged rather than empty.
            Assert.Equal("no_such_key", TranslateExtension.Translate("no_such_key"));
        }

        [Fact]
        public void EveryKeyTheXamlNamesIsInEveryLanguage()
        {
            string src = Path.Combine(RepoRoot(), "TalvaLor", "src");
            var keys = Directory.GetFiles(src, "*.xaml", SearchOption.AllDirectories)
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"\{trslt:Translate (?:Text=)?(\w+)\}").Select(m => m.Groups[1].Value))
                .Distinct().ToList();
            // Fails if the regex matches nothing, since the per-culture check would then pass with
            // no keys.
            Assert.NotEmpty(keys);
            var resources = new ResourceManager("TalvaLor.Resources.AppResources", typeof(TranslateExtension).Assembly);
            // The empty name is the neutral culture. tryParents is false, so a key missing from
            // da, tr or ru is not filled from the neutral texts and is reported as culture:key.
            foreach (string culture in new[] { "", "da", "tr", "ru" })
            {
                ResourceSet set = resources.GetResourceSet(new CultureInfo(culture), true, false);
                Assert.Empty(keys.Where(k => string.IsNullOrEmpty(set.GetString(k))).Select(k => culture + ":" + k));
            }
        }

        /// <summary>
        /// Walks up from the test output directory to the folder that holds TalvaLor.sln. At the
        /// filesystem root GetDirectoryName returns null and Path.Combine throws.
        /// </summary>
        private static string RepoRoot()
        {
            string dir = System.AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "TalvaLor.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }
}
