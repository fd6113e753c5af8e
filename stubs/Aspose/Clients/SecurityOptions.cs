// Stand-in for Aspose.Email's Aspose.Email.Clients.SecurityOptions (Aspose.Email is a paid library, not used here):
// the connection security choices GMailMigration offers, each mapped onto MailKit's SecureSocketOptions by ImapClient.
namespace Aspose.Email.Clients
{
    public enum SecurityOptions
    {
        /// <summary>No encryption.</summary>
        None,
        /// <summary>STARTTLS after connecting; the server must offer it.</summary>
        SSLExplicit,
        /// <summary>TLS from the first byte (e.g. port 993).</summary>
        SSLImplicit,
        /// <summary>STARTTLS when the server offers it, plain otherwise.</summary>
        SSLAuto,
        /// <summary>Chosen by the port: TLS on 993, otherwise STARTTLS when offered.</summary>
        Auto
    }
}
