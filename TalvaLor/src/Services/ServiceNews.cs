/*
 * Fetches team news lists over HTTP and keeps the latest one in a static collection. It also
 * offers static lookups that map league names to picker languages and language names to short
 * codes. Every fetch path ends in one of three request methods: each gets an HttpClient from
 * Connection, deserializes a successful JSON body into NewsTeam items, and returns an empty
 * collection on a failed status or any exception. The public getNews* wrappers store that result
 * in news_list, which getNewsByID and getNewsList then read, so a fetch must run first.
 */
using TalvaLor.CloudData;
using TalvaLor.Helpers;
using TalvaLor.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace TalvaLor.Services
{
    public class ServiceNews
    {
        /// <summary>
        /// Shared by all instances and overwritten by each getNews* wrapper; it stays null until
        /// the first fetch completes, so calling getNewsByID before then throws.
        /// </summary>
        public static ObservableCollection<NewsTeam> news_list;
        /// <summary>
        /// Per-instance cache for getnewsTeamTopTeamLanguagePack; it starts empty and is filled
        /// from ServiceNewsTopTeamsLangPack on the first lookup.
        /// </summary>
        public List<NewsTeamTopTeamLanguagePack> _newsTeamTopTeamLanguagePack;
        public ServiceNews()
        {
            _newsTeamTopTeamLanguagePack = new List<NewsTeamTopTeamLanguagePack>();

        }
        public async Task<ObservableCollection<NewsTeam>> getNews(string teamid)
        {
            // Overwrites the shared list, so later getNewsByID calls search this team's results.
            news_list = await getNewsFromServer(teamid);
            NewsTeam nm = new NewsTeam("This is ad", "Telegraph", "https://e00-marca.uecdn.es/assets/multimedia/imagenes/2019/06/14/15605018633014.jpg", "14-06-2019", "this is short text", "url", 5, true, "1");
            int newsCount = news_list.Count;

            return news_list;
        }
        public static string getNewsDefaultLamguageByAppLanguage(string applang)
        {
            string lng = "en";
            // Both paths leave "en", so any non-null applang yields "en"; a null applang throws at
            // ToLower.
            if (applang.ToLower() == "tr")
               lng = "en";
            return lng;
        }

        public static List<string> getPickerLanguageToSet(string leaguname)
        {
            List<string> result = new List<string>();
            // Matches are exact and case-sensitive; any other league name, or null, returns an
            // empty list.
            if (leaguname == "England Premier League")
            {
                result.Add("English");
                result.Add("German");
                result.Add("French");
                result.Add("Spanish");

            }
            else if (leaguname == "Spain La Liga")
            {
                result.Add("English");
                result.Add("German");
                result.Add("French");
                result.Add("Spanish");
            }
            else if (leaguname == "Germany Bundesliga")
            {
                result.Add("English");
                result.Add("German");
                result.Add("Spanish");
            }
            else if (leaguname == "Italy Serie A")
            {
                result.Add("English");
                result.Add("German");
                result.Add("French");
                result.Add("Italian");
                result.Add("Spanish");
            }
            else if (leaguname == "France Ligue 1")
            {
                result.Add("English");
                result.Add("French");
            }
            else if (leaguname == "USA MLS")
            {
                result.Add("English");
                result.Add("Spanish");
            }
            return result;
        }

        public NewsTeamTopTeamLanguagePack getnewsTeamTopTeamLanguagePack(string teamidtosearch)
        {
            NewsTeamTopTeamLanguagePack result = new NewsTeamTopTeamLanguagePack();
            // An empty cache counts as unloaded, so if the pack source yields nothing, the source
            // is queried again on every call.
            if (this._newsTeamTopTeamLanguagePack != null && this._newsTeamTopTeamLanguagePack.Count > 0)
            {
                // FirstOrDefault returns null when no pack has this Teamid, replacing the default
                // object created above.
                result = _newsTeamTopTeamLanguagePack.FirstOrDefault(x => x.Teamid == teamidtosearch);
                return result;
            }
            else
            {
                this._newsTeamTopTeamLanguagePack = ServiceNewsTopTeamsLangPack.setnewsTeamTopTeamLanguagePack();
                result = _newsTeamTopTeamLanguagePack.FirstOrDefault(x => x.Teamid == teamidtosearch);
                return result;
            }
        }
        public static string getShortLanguageNameForSendingServer(string language)
        {
            // Unknown names, including null, fall back to "en"; for example "Italian" gives "it".
            string result = "en";
            if (language == "English")
                return "en";
            else if (language == "French")
                return "fr";
            else if (language == "German")
                return "de";
            else if (language == "Italian")
                return "it";
            else if (language == "Spanish")
                return "es";
            else if (language == "Turkish")
                return "tr";
            else
                return result;
        }
        public async Task<ObservableCollection<NewsTeam>> getNewsForLeagueTabs(string teamid,string lang,string leaguename)
        {
            news_list = await getNewsFromAzureServer(teamid, lang, leaguename);
            return news_list;
        }
        public async Task<ObservableCollection<NewsTeam>> getNewsForGameDetails(string teamid)
        {
            
            news_list = await getNewsFromServerForGameDetails(teamid);
            return news_list;
        }
        public async Task<ObservableCollection<NewsTeam>> getNewsForGameDetailsAzure(string teamid)
        {
            // Goes through the remote endpoint with the language fixed to "en" and the category
            // set to "All", and stores the result in the shared list.
            news_list = await getNewsForLeagueTabs(teamid, "en", "All");
            return news_list;
        }
        public async Task<ObservableCollection<NewsTeam>> getNewsFromServerForGameDetails(string teamid)
        {
            ObservableCollection<NewsTeam> result = new ObservableCollection<NewsTeam>();
            HttpClient client = new HttpClient();
            try
            {
                Connection con = new Connection();
                client = con.getConnection();
                string request_url = "";
                // An empty teamid drops the team filter; a null teamid throws here, and the catch
                // returns the empty result.
                if (teamid.Length > 0)
                {
                    request_url = "news/getnews.php?page=1&team=" + teamid;
                }
                else
                {
                    request_url = "news/getnews.php?page=1";
                }
                // The path is relative, so it resolves only against a base address on the client
                // from Connection; without one, GetAsync throws and the empty result is returned.
                using (var response = await client.GetAsync(request_url))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // A non-success status skips this return and falls through to the empty
                        // result; a literal "null" body would deserialize to null.
                        return JsonConvert.DeserializeObject<ObservableCollection<NewsTeam>>(response.Content.ReadAsStringAsync().Result);
                    }

                }



            }
            catch (Exception ex3)
            {
            }
            finally
            {
                // Disposes the client obtained from Connection, so each call needs its own client
                // from getConnection.
                client.Dispose();
            }
            return result;
        }
        public async Task<ObservableCollection<NewsTeam>> getNewsFromServer(string teamid)
        {
            // Same request, query building and failure handling as
            // getNewsFromServerForGameDetails.
            ObservableCollection<NewsTeam> result = new ObservableCollection<NewsTeam>();
            HttpClient client = new HttpClient();
            try
            {
                Connection con = new Connection();
                client = con.getConnection();
                string request_url = "";
                if (teamid.Length > 0)
                {
                    request_url = "news/getnews.php?page=1&team=" + teamid;
                }
                else
                {
                    request_url = "news/getnews.php?page=1";
                }
                using (var response = await client.GetAsync(request_url))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<ObservableCollection<NewsTeam>>(response.Content.ReadAsStringAsync().Result);
                    }

                }



            }
            catch (Exception ex3)
            {
            }
            finally
            {
                client.Dispose();
            }
            return result;

        }
        public async Task<ObservableCollection<NewsTeam>> getNewsFromAzureServer(string teamid,string lang,string leaguename)
        {
            string controller = "api/NewsTeamsParams/0";
            // Placeholders are swapped for real values below; a null lang or leaguename makes
            // Replace remove its placeholder, leaving an empty value.
            string paramsall = "?teamid=tmid_replace&lang=lang_replace&subcat1=subcate_replace";
            // A null or empty teamid becomes "0". For example, teamid "42", lang "en" and
            // leaguename "All" give ?teamid=42&lang=en&subcat1=All.
            if (!string.IsNullOrEmpty(teamid))
                paramsall = paramsall.Replace("tmid_replace", teamid);
            else
                paramsall = paramsall.Replace("tmid_replace", "0");
            paramsall = paramsall.Replace("lang_replace", lang);//lang
            paramsall = paramsall.Replace("subcate_replace", leaguename);//subcat1
            
            string request_url = "https://newsapi.example/" + controller + paramsall;
            ObservableCollection<NewsTeam> result = new ObservableCollection<NewsTeam>();
            HttpClient client = new HttpClient();
            try
            {
                Connection con = new Connection();
                client = con.getConnection();
                using (var response = await client.GetAsync(request_url))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // The response body is passed through SymtericEncrypt.DecryptString before
                        // it is deserialized; if that throws, the catch returns the empty
                        // collection.
                        return JsonConvert.DeserializeObject<ObservableCollection<NewsTeam>>(
                            SymtericEncrypt.DecryptString(response.Content.ReadAsStringAsync().Result.ToString())
                            );
                    }

                }
            }
            catch (Exception ex3)
            {
            }
            finally
            {
                client.Dispose();
            }
            return result;
        }
        public static NewsTeam getNewsByID(string selected_id)
        {
            // Compares each item's ID as text, so selected_id must match ID.ToString() exactly.
            // Null entries fail the ?. check, and First throws when nothing matches.
            return news_list.Where(c => c?.ID.ToString() == selected_id).First();
        }

        public ObservableCollection<NewsTeam> getNewsList()
        {
            // Returns the shared static list, which is null before any fetch and reflects
            // whichever fetch ran last.
            return news_list;
        }
    }
}
