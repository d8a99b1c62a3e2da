// Console entry of the server stand-in (stands in for the app's web hosts; see StandInServer.cs).
// dotnet run --project stubs/WebStandIn -- [--port 18480]
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace WebStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = StandInServer.DefaultPort;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
            }
            using (var server = new StandInServer())
            {
                server.Start(port);
                Console.WriteLine("WebStandIn on 127.0.0.1:" + port + "; set HTTP_PROXY/HTTPS_PROXY=http://127.0.0.1:" + port
                    + " and SSL_CERT_FILE to its ca.crt. Ctrl+C or SIGTERM stops it.");
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
                {
                    stop.Wait();
                }
            }
            return 0;
        }
    }
}
