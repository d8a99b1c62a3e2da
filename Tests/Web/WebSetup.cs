using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using TalvaLor.Database;
using WebStandIn;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// Starts the server stand-in in this process on the port test.sh names in HTTP_PROXY/HTTPS_PROXY
    /// (its CA in SSL_CERT_FILE), and gives the app a fresh database folder (TALVALOR_DATA).
    /// </summary>
    internal sealed class WebSetup : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "talvalor-web-" + Guid.NewGuid().ToString("N"));

        public WebSetup()
        {
            var proxy = Environment.GetEnvironmentVariable("HTTPS_PROXY") ?? "";
            Assert.True(proxy.Length > 0 && Environment.GetEnvironmentVariable("SSL_CERT_FILE") != null && Environment.GetEnvironmentVariable("TZ") != null,
                "Run the tests with ./test.sh: it sets HTTP_PROXY, HTTPS_PROXY and SSL_CERT_FILE for the server stand-in, and TZ for the phone's clock.");
            StandInServer.EnsureStarted(new Uri(proxy).Port);
            Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, folder);
        }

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

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(SQLiteDB.DataFolderVariable, null);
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
