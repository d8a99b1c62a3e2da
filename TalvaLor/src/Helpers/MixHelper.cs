/*
 * Shifts the hour of an "HH:MM" time string by a whole-hour offset, wrapping within 0–23 and
 * keeping the minutes. Text of any other shape, or with a non-numeric hour, gives an empty string.
 */
using Acr.UserDialogs;
using System;
using Xamarin.Forms;

namespace TalvaLor.Helpers
{
    public class MixHelper
    {
        public static string change_timeformat(string text,int timedifference)
        {
            string _returntext = "";

            if (text.IndexOf(":") ==2 && text.Length==5)
            {
                string _hourtext = text.Substring(0,2);
                int _hour = 0;

                if (int.TryParse(_hourtext,out _hour))
                {
                    int _newsaat = _hour + timedifference;
                    // Adding 24 before the second modulo keeps negative sums in range. "01:15"
                    // with -3 gives -2, then 22, so "22:15"; "23:30" with +2 gives 25, so "01:30".
                    _newsaat = ((_newsaat % 24) + 24) % 24;
                    if (_newsaat<10)
                    {
                        _returntext = "0" + _newsaat.ToString() + text.Substring(2);
                    }
                    else
                    {
                        _returntext = _newsaat.ToString() + text.Substring(2);
                    }
                }
                else
                {
                    return "";
                }
            }

          
           

            return _returntext;
        }
    }
}
