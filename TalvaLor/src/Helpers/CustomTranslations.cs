/*
 * Maps English match-status codes, notification phrases and side-menu labels to Danish, Turkish
 * or, for some texts, Russian, based on the language code that TranslateExtension.getLanguage
 * returns. Each method reads that code on every call. The text-returning methods hand back their
 * input unchanged for en-US, and otherwise look the text up in per-language switches. Unrecognised
 * texts pass through as given, except in translateMenuItems, which returns an empty string.
 * TranslationsForMatchTimeinColor works from the same status codes but yields a colour name, so
 * timed or paused states can be drawn in red.
 */
using System;

namespace TalvaLor.Helpers
{
    public static class CustomTranslations
    {
        /// <summary>
        /// Returns the status label shown on match details. Null and empty input give "", and "-"
        /// is returned before the language is read, so a placeholder never reaches the switches.
        /// </summary>
        public static string TranslationsForMatchTimeGameDetails(string text)
        {
            if (text == null || text == "")
            {
                return "";
            }

            if (text == "-") {
                return text;
            }


            string _st = TranslateExtension.getLanguage();

            // Any language other than en-US, da-DK and tr-TR matches neither branch below and
            // reaches the final return with the text unchanged.
            if (_st == "en-US")
            {
                return text;
            }

            if (_st == "da-DK")
            {
                // This switch compares the raw text, so matching is case-sensitive here: "ht"
                // becomes "HT", while "HT" or "Finished" match no case and are returned as given.
                switch (text)
                {
                    case "ht":
                        text = "HT";
                        break;
                    case "halftime":
                        text = "Halvleg";
                        break;

                    case "half time":
                        text = "Halvleg";
                        break;

                    case "ft":
                        text = "FT";
                        break;

                    case "finished":
                        text = "Færdig";
                        break;

                    case "cancelled":
                        text = "Annulleret";
                        break;

                    case "postponed":
                        text = "Udskudt";
                        break;
                        // The codes "ot", "aet" and "ap" all collapse into the single label
                        // "Ekstra", both here and in the Turkish switch.
                        case "ot":
                            text = "Ekstra";
                            break;
                        case "aet":
                            text = "Ekstra";
                            break;
                        case "ap":
                            text = "Ekstra";
                            break;
                }
            }

            if (_st == "tr-TR")
            {
                // Here the text is lower-cased before matching, so "FT" and "ft" both give "MS",
                // and "Half Time" gives "Devre Arası".
                switch (text.ToLower())
                {
                    case "ht":
                        text = "DA";
                        break;
                    case "halftime":
                        text = "Devre Arası";
                        break;

                    case "half time":
                        text = "Devre Arası";
                        break;

                    case "ft":
                        text = "MS";
                        break;

                    case "finished":
                        text = "Maç Sonucu";
                        break;

                    case "cancelled":
                        text = "İptal";
                        break;

                    case "postponed":
                        text = "Ertelendi";
                        break;
                    case "ot":
                        text = "Ekstra";
                        break;
                    case "aet":
                        text = "Ekstra";
                        break;
                    case "ap":
                        text = "Ekstra";
                        break;

                }
            }

            // Text that matched no case, or whose language has no switch, arrives here unchanged.
            return text;
        }


        /// <summary>
        /// Returns the label for the match-list time column. Apart from null, empty and "-", any
        /// text containing an apostrophe or a plus sign, such as "67'" or "90+3", is returned
        /// untouched before the language is read.
        /// </summary>
        public static string TranslationsForMatchTime(string _text)
        {
            if (_text == null || _text == "")
            {
                return "";
            }

            if (_text == "-")
            {
                return _text;
            }

            if (_text.Contains("'") || _text.Contains("+") )
            {
                return _text;
            }

            string _st = TranslateExtension.getLanguage();

            if (_st == "en-US")
            {
                return _text;
            }

            if (_st == "da-DK")
            {
                // Both switches in this method lower-case first, so "HT" and "ht" map alike.
                switch (_text.ToLower())
                {
                    case "ht":
                        _text = "HT";
                        break;
                    case "halftime":
                        _text = "Halvleg";
                        break;

                    case "half time":
                        _text = "Halvleg";
                        break;

                    case "ft":
                        _text = "FT";
                        break;

                    case "finished":
                        _text = "Færdig";
                        break;

                    case "cancelled":
                    // "canceled" falls through to the "cancelled" case, so either spelling gives
                    // the same label. The same pairing appears in the Turkish switch.
                    case "canceled":
                        _text = "Annulleret";
                        break;

                    case "postponed":
                        _text = "Udskudt";
                        break;

                        case "ot":
                            _text = "Ekstra";
                            break;
                        case "aet":
                            _text = "Ekstra";
                            break;
                        case "ap":
                            _text = "Ekstra";
                            break;
                }
            }

            if (_st == "tr-TR")
            {
                // For example, "HT" becomes "DA" and "ft" becomes "MS", while an unknown code such
                // as "live" stays as it is.
                switch (_text.ToLower())
                {
                    case "ht":
                        _text = "DA";
                        break;
                    case "halftime":
                        _text = "Devre Arası";
                        break;

                    case "half time":
                        _text = "Devre Arası";
                        break;

                    case "ft":
                        _text = "MS";
                        break;

                    case "finished":
                        _text = "Maç Sonucu";
                        break;

                    case "cancelled":
                    case "canceled":
                        _text = "İptal";
                        break;

                    case "postponed":
                        _text = "Ertelendi";
                        break;
                        case "ot":
                            _text = "Ekstra";
                            break;
                        case "aet":
                            _text = "Ekstra";
                            break;
                        case "ap":
                            _text = "Ekstra";
                            break;

                }
            }

            return _text;
        }


        /// <summary>
        /// Chooses a colour name for the time text. Null, empty or "-" give "Black", and any text
        /// with an apostrophe or plus gives "Red". Otherwise only "ht", "halftime", "half time",
        /// "ot", "aet" and "ap", compared in lower case, give "Red"; everything else stays "Black".
        /// </summary>
        public static string TranslationsForMatchTimeinColor(string _text)
        {
            // Default result when no case below matches, including for any language other than
            // en-US, da-DK and tr-TR.
            string _color = "Black";
            if (_text == null || _text == "" || _text=="-")
            {
                return "Black";
            }

            // For example, "45+2" and "12'" both give "Red" whatever the language.
            if (_text.Contains("'") || _text.Contains("+"))
            {
                _text = "Red";
                return _text;
            }

            string _st = TranslateExtension.getLanguage();

            // The en-US branch returns straight after its switch. The da-DK and tr-TR switches set
            // the same colours and fall through to the final return, so all three languages colour
            // the same codes.
            if (_st == "en-US")
            {
                switch (_text.ToLower())
                {
                    case "ht":
                        _color = "Red";
                        break;
                    case "halftime":
                        _color = "Red";
                        break;

                    case "half time":
                        _color = "Red";
                        break;
                        case "ot":
                            _color = "Red";
                            break;
                        case "aet":
                            _color = "Red";
                            break;
                        case "ap":
                            _color = "Red";
                            break;

                }

                return _color;
            }

            if (_st == "da-DK")
            {
                switch (_text.ToLower())
                {
                    case "ht":
                        _color = "Red";
                        break;
                    case "halftime":
                        _color = "Red";
                        break;

                    case "half time":
                        _color = "Red";
                        break;

                        case "ot":
                            _color = "Red";
                            break;
                        case "aet":
                            _color = "Red";
                            break;
                        case "ap":
                            _color = "Red";
                            break;
                }
            }

            if (_st == "tr-TR")
            {
                switch (_text.ToLower())
                {
                    case "ht":
                        _color = "Red";
                        break;
                    case "halftime":
                        _color = "Red";
                        break;

                    case "half time":
                        _color = "Red";
                        break;

                        case "ot":
                            _color = "Red";
                            break;
                        case "aet":
                            _color = "Red";
                            break;
                        case "ap":
                            _color = "Red";
                            break;
                }
            }

            return _color;
        }


        /// <summary>
        /// Rewrites one known English phrase inside a notification text. The checks run in a fixed
        /// order (match started, half time, second half, finished, announced line ups), and only
        /// the first phrase found is replaced. Detection is case-insensitive, but Replace looks for
        /// the capitalised form, so a lower-case "half time" is detected yet left unchanged. For
        /// ru-RU the phrase is replaced with an empty string, which removes it.
        /// </summary>
        public static string translateTextNotification(string text)
        {
            string OriginalString = text;

            string _ap = TranslateExtension.getLanguage();
            
            if (_ap == "en-US")
            {
               return OriginalString;
            }

            // For example, "Match started: A - B" becomes "Maç başladı: A - B" under tr-TR, and
            // "Kampen startede: A - B" under da-DK.
            if (text.ToLower().Contains("match started"))
            {
                if (_ap == "da-DK")
                {
                    OriginalString = OriginalString.Replace("Match started", "Kampen startede");
                }
                else if (_ap == "tr-TR")
                {
                    OriginalString = OriginalString.Replace("Match started", "Maç başladı");
                }
                else if (_ap == "ru-RU")
                {
                    OriginalString = OriginalString.Replace("Match started", "");
                }


            }

            else if (text.ToLower().Contains("half time"))
            {
                if (_ap == "da-DK")
                {
                    OriginalString = OriginalString.Replace("Half time","Halvleg");
                }
                else if (_ap == "tr-TR")
                {
                    OriginalString = OriginalString.Replace("Half time", "İlk Yarı sonucu");
                }
                else if (_ap == "ru-RU")
                {
                    OriginalString = OriginalString.Replace("Half time", "");
                }


            }


            else if (text.ToLower().Contains("second half"))
            {
                if (_ap == "da-DK")
                {
                    OriginalString = OriginalString.Replace("Second half", "Anden halvdel");
                }
                else if (_ap == "tr-TR")
                {
                    OriginalString = OriginalString.Replace("Second half", "İkinci yarı");
                }
                else if (_ap == "ru-RU")
                {
                    OriginalString = OriginalString.Replace("Second half", "");
                }


            }


            else if (text.ToLower().Contains("finished"))
            {
                if (_ap == "da-DK")
                {
                    OriginalString = OriginalString.Replace("Finished", "Afslut tid");
                }
                else if (_ap == "tr-TR")
                {
                    OriginalString = OriginalString.Replace("Finished", "Maç sonucu");
                }
                else if (_ap == "ru-RU")
                {
                    OriginalString = OriginalString.Replace("Finished", "");
                }


            }

            else if (text.ToLower().Contains("announced line ups"))
            {
                if (_ap == "da-DK")
                {
                    OriginalString = OriginalString.Replace("Announced line ups", "Liste over spillere");
                }
                else if (_ap == "tr-TR")
                {
                    OriginalString = OriginalString.Replace("Announced line ups", "Kadrolar açıklandı");
                }
                else if (_ap == "ru-RU")
                {
                    OriginalString = OriginalString.Replace("Announced line ups", "");
                }


            }



            // Languages other than da-DK, tr-TR and ru-RU, and texts with none of the phrases,
            // come back unchanged.
            return OriginalString;
        }



        /// <summary>
        /// Translates a side-menu label for da-DK, tr-TR or ru-RU. en-US returns the label itself.
        /// An unknown label, or a known label under any other language, leaves _st at its initial
        /// empty string. Some entries keep English wording, such as "My Teams Wizard" for ru-RU and
        /// "Live score" for da-DK.
        /// </summary>
        public static string translateMenuItems(string text) {
            string _st = "";
            string _ap = TranslateExtension.getLanguage();

            if (_ap == "en-US")
            {
                return text;
            }
            // The cases are exact English labels compared case-sensitively, so "football" or "Live
            // Score" match nothing and produce "".
            switch (text) {

                case "Football":
                    if (_ap == "da-DK")
                    {
                        _st = "Fodbold";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Futbol";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "Футбол";
                    }
         
                    break;

                case "Live score":
                    if (_ap == "da-DK")
                    {
                        _st = "Live score";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Canlı skor";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "Живая оценка";
                    }
                    break;

                case "News":
                    if (_ap == "da-DK")
                    {
                        _st = "Nyheder";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Haberler";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "Новости";
                    }
                    break;

                case "My Teams Wizard":
                    if (_ap == "da-DK")
                    {
                        _st = "Mine Yndlingshold";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Favori Takımlarım";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "My Teams Wizard";
                    }
                    break;

                case "My Channels Wizard":
                    if (_ap == "da-DK")
                    {
                        _st = "Min kanalsguide";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Favori TV Ülke Listesi";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "My Channels Wizard";
                    }
                    break;

                case "Settings":
                    if (_ap == "da-DK")
                    {
                        _st = "Indstillinger";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Ayarlar";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "настройки";
                    }
                    break;

                case "Rate Us":
                    if (_ap == "da-DK")
                    {
                        _st = "Bedøm os";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Bizi değerlendirin";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "Оцените нас";
                    }
                    break;

                case "About Us":
                    if (_ap == "da-DK")
                    {
                        _st = "Om os";
                    }
                    else if (_ap == "tr-TR")
                    {
                        _st = "Hakkımızda";
                    }
                    else if (_ap == "ru-RU")
                    {
                        _st = "О нас";
                    }
                    break;

            }
            return _st;
        }
    }
}
