/*
 * Fetches a team's match lists from the server and prepares them for display: getGames calls
 * getGamesFromServer, stores the result in the static games_list and inserts a divider entry into
 * the first list's games. A failed request or parse yields an empty list, not an exception.
 */
using TalvaLor.CloudData;
using TalvaLor.Model;
using System;
using Acr.UserDialogs;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace TalvaLor.Services {
    public class ServiceFVTTeamGameList {

        public static IList<FavoriteTeamGamesList> games_list;
        public ServiceFVTTeamGameList() {
        }
        public async Task<IList<FavoriteTeamGamesList>> getGames(string teamid)
        {
            games_list = await getGamesFromServer(teamid);
            var divider = new Games(0, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", true);
            // Only when the first list has more than three games; with five, the divider lands at
            // index 3, after three entries.
            if (games_list?.Count > 0 && games_list[0]?.Games?.Count > 3)
            {
                games_list?[0]?.Games.Reverse();
                games_list[0].Games.Insert(3, divider);
            }
            return games_list;
        }
        public async Task<IList<FavoriteTeamGamesList>> getGamesFromServer(string teamid) {
            UserDialogs.Instance.ShowLoading();
            IList<FavoriteTeamGamesList> success = new List<FavoriteTeamGamesList>();
            HttpClient client = new HttpClient();
            try { 
            Connection connection = new Connection();
            client = connection.getConnection();
            client.Timeout = TimeSpan.FromSeconds(5000);
            string url = "days/mb-date-team-matches.php?teamid="+ teamid;

            using (HttpResponseMessage response = await client.GetAsync(url))

            {
                if (response.IsSuccessStatusCode)
                {
                    string data = response.Content.ReadAsStringAsync().Result;
                    // Brackets make the body a JSON array, so one object becomes a one-element
                    // list that getGames reads at index 0.
                    return JsonConvert.DeserializeObject<IList<FavoriteTeamGamesList>>("["+data+"]");

                }
            }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every exit, including the return above, so the loading dialog closes.
                UserDialogs.Instance.HideLoading();
                client.Dispose();
            }

            return success;
        }


    }
}
