// Part of the server stand-in for the app's web hosts: its CA (ca.crt/ca.key, committed beside it),
// which signs a certificate for each host the app asks for through CONNECT.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace WebStandIn
{
    internal sealed class CertificateAuthority
    {
        private readonly X509Certificate2 ca;
        private readonly RSA leafKey = RSA.Create(2048);
        private readonly ConcurrentDictionary<string, X509Certificate2> issued = new ConcurrentDictionary<string, X509Certificate2>(StringComparer.OrdinalIgnoreCase);

        public CertificateAuthority()
        {
            ca = X509Certificate2.CreateFromPem(Resource("ca.crt"), Resource("ca.key"));
        }

        public X509Certificate2 For(string host)
        {
            return issued.GetOrAdd(host, Issue);
        }

        private X509Certificate2 Issue(string host)
        {
            var request = new CertificateRequest("CN=" + host, leafKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            if (System.Net.IPAddress.TryParse(host, out var ip))
            {
                names.AddIpAddress(ip);
            }
            else
            {
                names.AddDnsName(host);
            }
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            var serial = new BigInteger(RandomNumberGenerator.GetBytes(12), isUnsigned: true).ToByteArray();
            var now = DateTimeOffset.UtcNow;
            var from = now.AddDays(-1) > ca.NotBefore ? now.AddDays(-1) : new DateTimeOffset(ca.NotBefore);
            var to = now.AddDays(30) < ca.NotAfter ? now.AddDays(30) : new DateTimeOffset(ca.NotAfter);
            // Every certificate issued here chains only to the committed CA, so a client must be
            // given its ca.crt to trust it, unlike the real https hosts, whose certificates chain
            // to publicly trusted roots.
            using (var cert = request.Create(ca, from, to, serial))
            {
                return cert.CopyWithPrivateKey(leafKey);
            }
        }

        internal static string Resource(string name)
        {
            using (var stream = typeof(CertificateAuthority).Assembly.GetManifestResourceStream(name))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
