// Server stand-in for every web host the app names: the listings PHP server, the news API, the tweet
// and social-feed pages and the Firebase databases. One loopback listener: an HTTP proxy for http
// (absolute-form requests), CONNECT + TLS with a certificate for the requested host signed by its CA
// for https, and plain origin-form requests too. It routes by path whatever the host (Router.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WebStandIn
{
    public sealed class StandInServer : IDisposable
    {
        public const int DefaultPort = 18480;

        private static readonly object SharedLock = new object();
        private static StandInServer shared;

        private readonly CertificateAuthority authority = new CertificateAuthority();
        private readonly CancellationTokenSource stopping = new CancellationTokenSource();
        private TcpListener listener;

        /// <summary>Its data (data.json), Firebase tree and registrations.</summary>
        public StandInServer()
        {
            // The data's times are at UTC+1, as the app's games list takes them.
            Data = new Catalog(CertificateAuthority.Resource("data.json"), DateTime.UtcNow.AddHours(1));
            Store = new FirebaseStore(Data.BuildFirebaseTree());
            Router = new Router(Data, Store);
        }

        public Catalog Data { get; }

        public FirebaseStore Store { get; }

        public Router Router { get; }

        public int Port { get; private set; }

        /// <summary>The one stand-in of this process on the given port, started on first use.</summary>
        public static StandInServer EnsureStarted(int port = DefaultPort)
        {
            lock (SharedLock)
            {
                if (shared == null)
                {
                    var server = new StandInServer();
                    server.Start(port);
                    shared = server;
                }
                return shared;
            }
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            _ = Task.Run(AcceptLoop);
        }

        public void Dispose()
        {
            stopping.Cancel();
            listener?.Stop();
        }

        private async Task AcceptLoop()
        {
            while (!stopping.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync(stopping.Token).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                string tlsHost = null;
                try
                {
                    while (!stopping.IsCancellationRequested)
                    {
                        var reader = new HttpReader(stream);
                        var request = await reader.ReadRequest(tlsHost).ConfigureAwait(false);
                        if (request == null)
                        {
                            return;
                        }
                        if (request.Method == "CONNECT")
                        {
                            tlsHost = request.Target.Split(':')[0];
                            await Write(stream, "HTTP/1.1 200 Connection Established\r\n\r\n").ConfigureAwait(false);
                            var ssl = new SslStream(stream, false);
                            await ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
                            {
                                ServerCertificate = authority.For(tlsHost),
                                EnabledSslProtocols = SslProtocols.Tls12 | SslProtocols.Tls13,
                                ApplicationProtocols = new List<SslApplicationProtocol> { SslApplicationProtocol.Http11 },
                            }, stopping.Token).ConfigureAwait(false);
                            stream = ssl;
                            continue;
                        }
                        var keepOpen = await Router.Answer(request, stream, stopping.Token).ConfigureAwait(false);
                        if (!keepOpen)
                        {
                            return;
                        }
                    }
                }
                catch (Exception ex) when (Environment.GetEnvironmentVariable("WEBSTANDIN_DEBUG") != null && Log(ex))
                {
                }
                catch (Exception ex) when (ex is IOException || ex is SocketException || ex is AuthenticationException || ex is OperationCanceledException || ex is ObjectDisposedException)
                {
                    // The client went away.
                }
                finally
                {
                    stream.Dispose();
                }
            }
        }

        private static bool Log(Exception ex)
        {
            Console.Error.WriteLine(ex);
            return false;
        }

        internal static Task Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            return stream.WriteAsync(bytes, 0, bytes.Length);
        }
    }
}
