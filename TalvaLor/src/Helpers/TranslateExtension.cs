/*
 * Looks up localized strings in the app's resource file for the language chosen with setLanguage.
 * It serves XAML markup, where ContentProperty lets Text be given positionally, and code through
 * Translate.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Helpers
{
	[ContentProperty ("Text")]
    public class TranslateExtension : IMarkupExtension
    {
       private const string ResourceId = "TalvaLor.Resources.AppResources";
		/// <summary>
		/// Lazy builds the ResourceManager once, on first lookup, and shares it across all
		/// instances.
		/// </summary>
		static readonly Lazy<ResourceManager> resmgr = new Lazy<ResourceManager>(() =>new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));
        public string Text { get; set; }
        /// <summary>
        /// Static and shared, so it must be set through setLanguage before any lookup: new
        /// CultureInfo(null) throws ArgumentNullException.
        /// </summary>
        public static string Language_for_Text { get; set; }
            
        public object ProvideValue(IServiceProvider serviceProvider)
        {           
            if (Text == null)
                return "";
            CultureInfo ci = new CultureInfo(Language_for_Text);
            // A missing key makes GetString return null, so the key itself is shown. The value is
            // fixed when the XAML loads, so later language changes don't update it.
            String ret = resmgr.Value.GetString(Text, ci);
            if (ret == null) ret = Text;
            return ret;
        }

        /// <summary>
        /// Only DK, EN, TR and RU are mapped, and any other code leaves the previous language in
        /// place. Example: "TR" sets tr-TR.
        /// </summary>
        public static void setLanguage(string language) {
            if (language == "DK")
            {
                Language_for_Text = "da-DK";
            }
            else if (language == "EN")
            {
                Language_for_Text = "en-US";
            }
            else if (language == "TR")
            {
                Language_for_Text = "tr-TR";
            }
            else if (language == "RU")
            {
                Language_for_Text = "ru-RU";
            }
        }

        public static String getLanguage() {
            return Language_for_Text;
        }

        public static string Translate(string text)
        {
            if (text != null)
            {
                CultureInfo ci = new CultureInfo(Language_for_Text);
                String ret = resmgr.Value.GetString(text, ci);
                if (ret == null) ret = text;
                return ret;
            }
            else {
                return null;
            }
        }

    }
}
