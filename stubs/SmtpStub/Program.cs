// SMTP stand-in for development and tests: NOT the company's mail server. It listens on
// 127.0.0.1 at the port of WebApi/appsettings.json "EmailSettings", with TLS from the first byte
// (as EmailEngine connects) using the certificate that scripts/smtp-stub.sh makes and trusts,
// accepts only the login EmailSettings:Mail / EmailSettings:Password, and keeps each message it
// receives as one .eml file. The SMTP work is done by the NuGet package SmtpServer.
// Arguments (all optional, paths from the repository root):
//   [settings=WebApi/appsettings.json] [cert=stubs/SmtpStub/certs/smtp.crt]
//   [key=stubs/SmtpStub/certs/smtp.key] [mail folder=stubs/SmtpStub/received]
using System.Buffers;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Protocol;
using SmtpServer.Storage;

string Arg(int i, string fallback) => args.Length > i ? args[i] : fallback;

JsonElement settings = JsonDocument.Parse(File.ReadAllText(Arg(0, "WebApi/appsettings.json")))
    .RootElement.GetProperty("EmailSettings");
var certificate = X509Certificate2.CreateFromPemFile(Arg(1, "stubs/SmtpStub/certs/smtp.crt"), Arg(2, "stubs/SmtpStub/certs/smtp.key"));
string mailFolder = Directory.CreateDirectory(Arg(3, "stubs/SmtpStub/received")).FullName;
int port = settings.GetProperty("Port").GetInt32();

var options = new SmtpServerOptionsBuilder()
    .ServerName("localhost")
    .Endpoint(e => e.Endpoint(new IPEndPoint(IPAddress.Loopback, port)).IsSecure(true)
        .Certificate(certificate).AuthenticationRequired(true))
    .Build();

var services = new SmtpServer.ComponentModel.ServiceProvider();
services.Add(new Login(settings.GetProperty("Mail").GetString()!, settings.GetProperty("Password").GetString()!));
services.Add(new FileStore(mailFolder));

Console.WriteLine($"SMTP stand-in on 127.0.0.1:{port}, messages in {mailFolder}");
await new SmtpServer.SmtpServer(options, services).StartAsync(CancellationToken.None);

class Login(string user, string password) : IUserAuthenticator
{
    public Task<bool> AuthenticateAsync(ISessionContext context, string user1, string password1, CancellationToken cancellationToken)
        => Task.FromResult(user1 == user && password1 == password);
}

class FileStore(string folder) : MessageStore
{
    public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction,
        ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
    {
        string path = Path.Combine(folder, $"{DateTime.UtcNow:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}.eml");
        await File.WriteAllBytesAsync(path, buffer.ToArray(), cancellationToken);
        Console.WriteLine($"Received {path}");
        return SmtpResponse.Ok;
    }
}
