// Part of the server stand-in for the app's web hosts: the HTTP/1.1 requests it reads and the answers
// it writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace WebStandIn
{
    public sealed class HttpRequest
    {
        public string Method { get; set; }

        /// <summary>The request target as sent: absolute URL, path, or host:port for CONNECT.</summary>
        public string Target { get; set; }

        public string Host { get; set; }

        /// <summary>The path without query, unescaped, always starting with '/'.</summary>
        public string Path { get; set; }

        public Dictionary<string, string> Query { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Body { get; set; } = "";

        public string Header(string name)
        {
            return Headers.TryGetValue(name, out var v) ? v : "";
        }

        public string Arg(string name)
        {
            return Query.TryGetValue(name, out var v) ? v : "";
        }

        internal void SetTarget(string target, string tlsHost)
        {
            Target = target;
            string pathAndQuery = target;
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var uri = new Uri(target);
                Host = uri.Host;
                pathAndQuery = uri.PathAndQuery;
            }
            else
            {
                Host = tlsHost ?? Header("Host").Split(':')[0];
            }
            var q = pathAndQuery.IndexOf('?');
            // WebUtility.UrlDecode also turns '+' into a space, so a path sent as /a+b arrives as
            // "/a b", whereas in a URL path '+' is an ordinary character.
            Path = WebUtility.UrlDecode(q < 0 ? pathAndQuery : pathAndQuery.Substring(0, q));
            if (q >= 0)
            {
                foreach (var pair in pathAndQuery.Substring(q + 1).Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    var eq = pair.IndexOf('=');
                    var key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                    Query[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                }
            }
        }
    }

    /// <summary>Reads requests off a stream without reading past the end of each one.</summary>
    internal sealed class HttpReader
    {
        private readonly Stream stream;
        private readonly byte[] one = new byte[1];

        public HttpReader(Stream stream)
        {
            this.stream = stream;
        }

        public async Task<HttpRequest> ReadRequest(string tlsHost)
        {
            var requestLine = await ReadLine().ConfigureAwait(false);
            while (requestLine != null && requestLine.Length == 0)
            {
                requestLine = await ReadLine().ConfigureAwait(false);
            }
            if (requestLine == null)
            {
                return null;
            }
            var parts = requestLine.Split(' ');
            if (parts.Length < 3)
            {
                throw new IOException("Bad request line: " + requestLine);
            }
            var request = new HttpRequest { Method = parts[0].ToUpperInvariant() };
            string line;
            while (!string.IsNullOrEmpty(line = await ReadLine().ConfigureAwait(false)))
            {
                var colon = line.IndexOf(':');
                if (colon > 0)
                {
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            request.SetTarget(parts[1], tlsHost);
            if (request.Header("Transfer-Encoding").Equals("chunked", StringComparison.OrdinalIgnoreCase))
            {
                var body = new MemoryStream();
                int size;
                while ((size = Convert.ToInt32((await ReadLine().ConfigureAwait(false) ?? "0").Split(';')[0].Trim(), 16)) > 0)
                {
                    body.Write(await ReadBytes(size).ConfigureAwait(false));
                    await ReadLine().ConfigureAwait(false);
                }
                // Trailer header lines after the last chunk are read only to skip them; none of
                // them reaches Headers.
                while (!string.IsNullOrEmpty(await ReadLine().ConfigureAwait(false)))
                {
                }
                request.Body = Encoding.UTF8.GetString(body.ToArray());
            }
            else if (int.TryParse(request.Header("Content-Length"), out var length) && length > 0)
            {
                request.Body = Encoding.UTF8.GetString(await ReadBytes(length).ConfigureAwait(false));
            }
            return request;
        }

        private async Task<byte[]> ReadBytes(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = await stream.ReadAsync(buffer, read, count - read).ConfigureAwait(false);
                if (n == 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return buffer;
        }

        private async Task<string> ReadLine()
        {
            var bytes = new List<byte>();
            while (true)
            {
                int n = await stream.ReadAsync(one, 0, 1).ConfigureAwait(false);
                if (n == 0)
                {
                    return bytes.Count == 0 ? null : Encoding.UTF8.GetString(bytes.ToArray());
                }
                if (one[0] == '\n')
                {
                    if (bytes.Count > 0 && bytes[bytes.Count - 1] == '\r')
                    {
                        bytes.RemoveAt(bytes.Count - 1);
                    }
                    return Encoding.UTF8.GetString(bytes.ToArray());
                }
                bytes.Add(one[0]);
            }
        }
    }

    public sealed class HttpAnswer
    {
        public HttpAnswer(int status, string body, string contentType = "text/plain; charset=utf-8")
        {
            Status = status;
            Body = body ?? "";
            ContentType = contentType;
        }

        public int Status { get; }

        public string Body { get; }

        public string ContentType { get; }

        public static HttpAnswer Json(string json)
        {
            return new HttpAnswer(200, json, "application/json; charset=utf-8");
        }

        internal async Task WriteTo(Stream stream)
        {
            var body = Encoding.UTF8.GetBytes(Body);
            // Only 200, 404 and 400 get their standard reason phrases; any other status, such as
            // 500, goes out as "HTTP/1.1 500 Error".
            var head = "HTTP/1.1 " + Status + " " + (Status == 200 ? "OK" : Status == 404 ? "Not Found" : Status == 400 ? "Bad Request" : "Error") + "\r\n"
                + "Content-Type: " + ContentType + "\r\nContent-Length: " + body.Length + "\r\nConnection: keep-alive\r\n\r\n";
            await StandInServer.Write(stream, head).ConfigureAwait(false);
            await stream.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
            await stream.FlushAsync().ConfigureAwait(false);
        }
    }
}
