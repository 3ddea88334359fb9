// Stand-in (S7) for the SMTP server at mailhost.example: the NuGet package SmtpServer on 127.0.0.1, with STARTTLS
// under a self-signed certificate for mailhost.example made at start, and AUTH required and offered only after
// STARTTLS. Each mail is appended to --out as a JSON line (user, secure, to, subject, body). The TLS versions are the
// system's (SslProtocols.None); Mono's SmtpClient offers only TLS 1.0, which OpenSSL 3 takes with openssl.cnf here:
// OPENSSL_CONF=stubs/smtp/openssl.cnf dotnet SmtpStandIn.dll [--port 110] [--out mail.jsonl] [--cert mailhost.cer]
// (--cert: where the certificate is written, for the client to trust).
using System;
using System.Buffers;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;

string Arg(string name, string fallback) =>
    Array.IndexOf(args, name) is var i && i >= 0 && i + 1 < args.Length ? args[i + 1] : fallback;

using var rsa = RSA.Create(2048);
var request = new CertificateRequest("CN=mailhost.example", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
using var made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
var cert = X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
File.WriteAllBytes(Arg("--cert", "mailhost.cer"), cert.Export(X509ContentType.Cert));

var options = new SmtpServerOptionsBuilder().ServerName("mailhost.example")
    .Endpoint(e => e.Endpoint(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, int.Parse(Arg("--port", "110"))))
        .Certificate(cert).SupportedSslProtocols(SslProtocols.None).AuthenticationRequired().AllowUnsecureAuthentication(false))
    .Build();
var services = new ServiceProvider();
services.Add(new DelegatingUserAuthenticator((user, password) => user != "" && password != ""));
services.Add(new MailStore(Arg("--out", "mail.jsonl")));
Console.WriteLine("S7 listening");
await new SmtpServer.SmtpServer(options, services).StartAsync(CancellationToken.None);

class MailStore(string path) : MessageStore
{
    public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction,
        ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
    {
        var mail = MimeMessage.Load(new MemoryStream(buffer.ToArray()));
        var record = JsonSerializer.Serialize(new
        {
            user = context.Authentication.User, secure = context.Pipe.IsSecure,
            to = string.Join(",", mail.To.Mailboxes.Select(m => m.Address)), subject = mail.Subject, body = mail.HtmlBody ?? mail.TextBody
        });
        lock (this) File.AppendAllText(path, record + "\n");
        Console.WriteLine(record);
        return Task.FromResult(SmtpResponse.Ok);
    }
}
