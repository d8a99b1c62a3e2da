/*
 * Fetches tweet content for two teams from a fixed web endpoint and returns it as a list of
 * strings. Both fetch methods send a GET and read the whole body. They pass bodies longer than 200
 * characters to splitWebRequestTweetforGame. A short body or any failure gives an empty list
 * instead of an exception.
 */
using System;
using System.Collections.Generic;

using TalvaLor.Model;
using System.Net.Http;
using System.Threading.Tasks;

namespace TalvaLor.Services
{
    public class ServiceTweeter
    {

        public async Task<List<String>> setSocial_Tweets(String team1id, String team2id)
        {
            // The team ids are joined with a comma as the tid value; for example, 12 and 34 give
            // tid=12,34.
            string url = "http://www.sportsfeed.example/sfscr/getTweetsforGame.php?tid=" + team1id+","+team2id;

            string tweetshtml = "";
            List<String> eventline = new List<string>();
            HttpClient socialClient = new HttpClient();
            try
            {
                using (HttpResponseMessage response = socialClient.GetAsync(url).Result)
                using (HttpContent content = response.Content)
                {
                    tweetshtml = content.ReadAsStringAsync().Result;
                }

                // A 150-character body gives an empty list, while a 500-character body gives a
                // list holding that one string.
                if (tweetshtml != "" && tweetshtml.Length > 200)
                {
                    eventline = splitWebRequestTweetforGame(tweetshtml);

                }

            }
            catch (Exception e)
            {
            }
            finally
            {
                socialClient.Dispose();

            }
            return eventline;
        }

        /// <summary>
        /// Takes the same steps and returns the same result as setSocial_Tweets, but gives the list
        /// back directly rather than through a Task.
        /// </summary>
        public List<String> setSocial_TweetsNonAsync(String team1id, String team2id)
        {
            string url = "http://www.sportsfeed.example/sfscr/getTweetsforGame.php?tid=" + team1id + "," + team2id;

            string tweetshtml = "";
            List<String> eventline = new List<string>();
            HttpClient socialClient = new HttpClient();
            try
            {
                using (HttpResponseMessage response = socialClient.GetAsync(url).Result)
                using (HttpContent content = response.Content)
                {
                    tweetshtml = content.ReadAsStringAsync().Result;
                }

                if (tweetshtml != "" && tweetshtml.Length > 200)
                {
                    eventline = splitWebRequestTweetforGame(tweetshtml);

                }

            }
            catch (Exception e)
            {
            }
            finally
            {
                socialClient.Dispose();

            }
            return eventline;
        }
       

     
       

        /// <summary>
        /// Does no splitting: the whole source becomes the list's only element.
        /// </summary>
        public List<string> splitWebRequestTweetforGame(string source)
        {
            List<string> tweets = new List<string>();
            tweets.Add(source);
            return tweets;
         
        }

       


    }
}
