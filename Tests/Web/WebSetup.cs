using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using TalvaLor.Database;
using Tests.Database;
using WebStandIn;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// Starts the server stand-in in this process on the port test.sh names in HTTP_PROXY/HTTPS_PROXY
    /// (its CA in SSL_CERT_FILE), and gives the app a fresh database folder.
    /// </summary>
    internal sealed class WebSetup : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "talvalor-web-" + Guid.NewGuid().ToString("N"));

        public WebSetup()
        {
            var proxy = Environment.GetEnvironmentVariable("HTTPS_PROXY") ?? "";
            Assert.True(proxy.Length > 0 && Environment.GetEnvironmentVariable("SSL_CERT_FILE") != null,
                "Run the tests with ./test.sh: it sets HTTP_PROXY, HTTPS_PROXY and SSL_CERT_FILE for the server stand-in.");
            Server = StandInServer.EnsureStarted(new Uri(proxy).Port);
            FormsPlatform.Ensure();
            SQLiteDB.DataFolder = folder;
        }

        public StandInServer Server { get; }

        public static string Day(int offset)
        {
            return DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");
        }

        /// <summary>Writes a value into the stand-in's Firebase over REST, as a run changes a live score.</summary>
        public static async Task Put(string url, string json)
        {
            using (var client = new HttpClient())
            {
                var answer = await client.PutAsync(url, new StringContent(json, Encoding.UTF8, "application/json"));
                Assert.True(answer.IsSuccessStatusCode, url + " answered " + answer.StatusCode);
            }
        }

        public static async Task WaitUntil(Func<bool> condition, string what)
        {
            // The app changes its lists on the stream's thread, so a look may meet one mid-change.
            bool Holds()
            {
                try
                {
                    return condition();
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }
            for (int i = 0; i < 100 && !Holds(); i++)
            {
                await Task.Delay(100);
            }
            Assert.True(Holds(), "Timed out waiting until " + what);
        }

        public void Dispose()
        {
            SQLiteDB.DataFolder = null;
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
