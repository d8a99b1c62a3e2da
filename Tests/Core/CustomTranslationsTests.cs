/*
 * Checks the status, colour, menu and notification texts that CustomTranslations produces in each
 * app language, after TranslateExtension.setLanguage switches the global language.
 */
using TalvaLor.Helpers;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// Feed texts (match status, its colour, menu captions, push messages) in the app's language.
    /// </summary>
    [Collection("AppLanguage")]
    public class CustomTranslationsTests
    {
        /// <summary>
        /// Minute strings such as 67' pass through unchanged, and 90+3 stays Red in every language.
        /// RU leaves Finished untranslated, colours HT Black and drops the word from the
        /// notification, which leaves two spaces.
        /// </summary>
        [Theory]
        [InlineData("EN", "Finished", "Red", "Football", "Arsenal - Chelsea Finished 2-1")]
        [InlineData("DK", "Færdig", "Red", "Fodbold", "Arsenal - Chelsea Afslut tid 2-1")]
        [InlineData("TR", "Maç Sonucu", "Red", "Futbol", "Arsenal - Chelsea Maç sonucu 2-1")]
        [InlineData("RU", "Finished", "Black", "Футбол", "Arsenal - Chelsea  2-1")]
        public void FeedTextsFollowTheAppLanguage(string language, string finished, string halfTimeColor, string football, string notification)
        {
            // Each row switches the global language first, so every call below reads that row's
            // language.
            TranslateExtension.setLanguage(language);
            Assert.Equal(finished, CustomTranslations.TranslationsForMatchTime("Finished"));
            Assert.Equal("67'", CustomTranslations.TranslationsForMatchTime("67'"));
            Assert.Equal(halfTimeColor, CustomTranslations.TranslationsForMatchTimeinColor("HT"));
            Assert.Equal("Red", CustomTranslations.TranslationsForMatchTimeinColor("90+3"));
            Assert.Equal(football, CustomTranslations.translateMenuItems("Football"));
            Assert.Equal(notification, CustomTranslations.translateTextNotification("Arsenal - Chelsea Finished 2-1"));
        }
    }
}
