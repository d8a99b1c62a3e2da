/*
 * Lets callers translate text by calling a method on the string itself, which forwards unchanged
 * to TranslateExtension.
 */
namespace TalvaLor.Helpers
{
    public static class StringTranslateExtension
    {
        /// <summary>
        /// "added".Translate() is TranslateExtension.Translate("added").
        /// </summary>
        public static string Translate(this string text)
        {
            return TranslateExtension.Translate(text);
        }
    }
}
