// Stand-in for Aspose.Email's Aspose.Email.Clients.Imap.ImapFolderInfoCollection (Aspose.Email is a paid library, not used here):
// the folders ImapClient.ListFolders finds on the server.
using System.Collections.Generic;

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfoCollection : List<ImapFolderInfo>
    {
    }
}
