/*
 * Talks to the app's web server with HTTP GET requests. Each public method hands a request to a
 * private helper, which builds a query URL from a Constants endpoint and sends it with a
 * short-lived HttpClient. The helper returns the reply text, or "0" on any exception or over-long
 * reply. The public side converts that text to a number, with 0 meaning failure, and shows an
 * error alert on the main thread for a zero result. The two async methods await their helper; the
 * rest block the caller on Task.Result until the request ends.
 */
using TalvaLor.Helpers;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TalvaLor.Helpers
{
    public class ServerPhpHelper {
        /// <summary>
        /// Returns the server-assigned user id for FBKey, or 0. A null or empty key returns 0 at
        /// once, with no request and no alert.
        /// </summary>
        public async Task<int> getIDfromServer(string FBKey) {
            int NewUserID = 0;
            if (FBKey != null && FBKey != "") {
                // ConfigureAwait(false) lets the rest of this method run on a pool thread, which
                // is why the alert below is posted back with BeginInvokeOnMainThread.
                string answer = await Task.Run(() => GetID(FBKey)).ConfigureAwait(false);
                try {
                    String temp = answer.ToString();
                    // Convert.ToInt32 throws on non-numeric text, and the catch then leaves the id
                    // at 0, so the alert below still fires. Example: reply "1234" gives 1234,
                    // while a reply of 9 or more characters becomes "0" in GetID and gives 0.
                    NewUserID = Convert.ToInt32(temp);
                }
                catch (Exception ee)
                {

                }
                if (NewUserID == 0) {
                    Device.BeginInvokeOnMainThread(() => {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Error SRV447772");
                    });
                }
            }
            return NewUserID;
        }

        /// <summary>
        /// Sends FBKey with userid and returns the server's numeric reply, or 0 with an alert; the
        /// same empty-key rule as getIDfromServer applies. UpdateToken keeps replies of any length,
        /// so a long non-numeric reply fails conversion here and yields 0.
        /// </summary>
        public async Task<int> updateTokenAtServer(string FBKey,string userid) {
            int NewUserID = 0;
            if (FBKey != null && FBKey != "")  {                
                string answer = await Task.Run(() => UpdateToken(FBKey,userid));
                try {
                    String temp = answer.ToString();
                    NewUserID = Convert.ToInt32(temp);
                }
                catch (Exception ee)
                {

                }
                if (NewUserID == 0)
                {
                    Device.BeginInvokeOnMainThread(() => {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Error SRV43331");
                    });
                }
            }
            return NewUserID;
        }

        /// <summary>
        /// Blocks on Task.Result until TeamActionTOServer finishes, and FBKey is not checked for
        /// emptiness. The alert sits inside the try: a reply that parses to 0 alerts, but
        /// non-numeric text throws first and returns 0 with no alert.
        /// </summary>
        public int saveDeleteTeamfromServer(string FBKey,int userid,int teamid,String action)
        {
            int newuserid = 0;
            string answer = Task.Run(() => TeamActionTOServer(FBKey,userid,teamid,action)).Result.ToString();
            try
            {
                newuserid = Convert.ToInt32(answer);
                if (newuserid == 0)
                {
                    Device.BeginInvokeOnMainThread(() => {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Error SRV423906");
                    });
                }
            }
            catch (Exception e)
            {

            }
            return newuserid;
        }

        /// <summary>
        /// Replies under 9 characters, so at most 8 digits, are passed through as text. Longer
        /// replies and any exception, including network errors, yield "0". The finally block
        /// disposes the client on every path, including the early return.
        /// </summary>
        private async Task<string> GetID(string FBKey) {
            string newid = "0";
            HttpClient client = new HttpClient();
            try {
                String txtUrl = Constants.getServerSaveUserUrl() + "?device=android&FB=" + FBKey;
                string response = await client.GetStringAsync(txtUrl);
                if (response != null && response.ToString().Length < 9) {
                    newid = response.ToString(); 
                    return newid;
                }
            }
            catch (Exception ee) {
            }
            finally
            {
                client.Dispose();
            }
            return newid;
        }

        private async Task<string> UpdateToken(string FBKey,string userid)  {
            string newid = "0";
            HttpClient client = new HttpClient();
            try {
                String txtUrl = Constants.getServerUpdateUserTokenUrl() + "?device=android&FB=" + FBKey+"&usd="+userid;
                string response = await client.GetStringAsync(txtUrl);
                if (response != null) {
                    newid = response.ToString();
                    return newid;
                }
            }
            catch (Exception ee)  {
            }
            finally  {
                client.Dispose();
            }
            return newid;
        }

        private async Task<String> TeamActionTOServer(string FBKey, int userid, int teamid, String action)
        {
            string newid = "0";
            HttpClient client = new HttpClient();
            try
            {
                // userid, teamid and action go straight into the query string, and here only
                // replies under 5 characters are accepted.
                String txtUrl = Constants.getServerDeleteSaveUserTeamUrl() + "?device=android&FB=" + FBKey + "&rakkam=" + userid + "&Trakam=" + teamid+"&islem="+action;
                string response = await client.GetStringAsync(txtUrl);
                if (response != null && response.ToString().Length < 5)
                {
                    newid = response.ToString();
                    return newid;
                }
            }
            catch (Exception ee)
            {
            }
            finally
            {
                client.Dispose();
            }
            return newid;
        }

       /// <summary>
       /// Same blocking and alert rules as saveDeleteTeamfromServer, applied to the notification
       /// activation endpoint.
       /// </summary>
       public int activatedeactivateNotificationForUserAtServer(string FBKey, int userid, String action)
        {
            int newuserid = 0;
            string answer = Task.Run(() => activateDeactiveNTFAtServer(FBKey, userid, action)).Result.ToString();
            try
            {
                newuserid = Convert.ToInt32(answer);
                if (newuserid == 0)
                {
                    Device.BeginInvokeOnMainThread(() => {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Error SRV4228165");
                    });
                }
            }
            catch (Exception e)
            {

            }
            return newuserid;
        }

        private async Task<String> activateDeactiveNTFAtServer(string FBKey, int userid, String action)
        {
            string newid = "0";          
            try
            {
                // The Uri is built inside the try, so a malformed URL is caught like a network
                // error and yields "0"; the using block disposes the client.
                Uri txtUrl = new Uri (Constants.getactivatedeactivateUserNTFUrl() + "?FB=" + FBKey + "&rakkam=" + userid + "&islem=" + action);
                using (HttpClient client = new HttpClient())
                {
                    string response = await client.GetStringAsync(txtUrl);
                    if (response != null && response.ToString().Length < 9)
                    {
                        newid = response.ToString();
                        return newid;
                    }
                }
            }
            catch (Exception ee)
            {
            }            
            return newid;
        }

        /// <summary>
        /// Same pattern as activatedeactivateNotificationForUserAtServer, against the endpoint from
        /// getInnerNTFSettingsUrl.
        /// </summary>
        public int runChangesForNotificationAtServer(string FBKey, int userid, String action)
        {
            int newuserid = 0;
            string answer = Task.Run(() => runChangesNTFAtServer(FBKey, userid, action)).Result.ToString();
            try
            {
                newuserid = Convert.ToInt32(answer);
                if (newuserid == 0)
                {
                    Device.BeginInvokeOnMainThread(() => {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Error SRV4228341");
                    });
                }
            }
            catch (Exception e)
            {

            }
            return newuserid;
        }

        private async Task<String> runChangesNTFAtServer(string FBKey, int userid, String action)
        {
            string newid = "0";
            try
            {
                Uri txtUrl = new Uri( Constants.getInnerNTFSettingsUrl() + "?FB=" + FBKey + "&rakkam=" + userid + "&islem=" + action);
                using (HttpClient client = new HttpClient())
                {
                    string response = await client.GetStringAsync(txtUrl);
                    if (response != null && response.ToString().Length < 9)
                    {
                        newid = response.ToString();
                        return newid;
                    }
                }
            }
            catch (Exception ee)
            {
            }
            return newid;
        }

        /// <summary>
        /// Returns the minimum app version the server requires, or 0 when unknown. InvariantCulture
        /// makes "2.5" read as 2.5 even on devices whose culture uses a comma decimal separator. A
        /// parse failure is logged and leaves 0, and the helper's "0" fallback also gives 0.
        /// </summary>
        public double getMinimumRequiredVersionAndroidAtServer()
        {
            double newversion = 0;
            string answer = Task.Run(() => rungetMinimumRequiredVersionAndroidAtServer()).Result;
            try
            {
                newversion = Convert.ToDouble(answer.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());

            }
            return newversion;
        }

        private async Task<String> rungetMinimumRequiredVersionAndroidAtServer()
        {
            string newid = "0";
            try
            {
                Uri txtUrl = new Uri(Constants.getAndroidMinimumVersionCheckUrl());
                using (HttpClient client = new HttpClient())
                {
                    string response = await client.GetStringAsync(txtUrl);
                    if (response != null && response.ToString().Length < 9)
                    {
                        newid = response.ToString();
                        return newid;
                    }
                }
            }
            catch (Exception ee)
            {
            }
            return newid;
        }
    }
}
