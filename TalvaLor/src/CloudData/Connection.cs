/*
 * Holds one HttpClient whose base address is a fixed listings server, so callers pass relative
 * paths through getConnection.
 */
using System;
using System.Net.Http;

namespace TalvaLor.CloudData
{
    public class Connection
    {
        public HttpClient client;
        public Connection()
        {
            client = new HttpClient();
            client.BaseAddress = new Uri("http://www.listings-server.example/");
        }

        public HttpClient getConnection() {
            return client;
        }
    }
}
