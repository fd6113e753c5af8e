// Stand-in for Aspose.Email's Aspose.Email.Clients.Imap.ImapFolderInfo (Aspose.Email is a paid library, not used here):
// one folder of an IMAP account as ImapClient reports it (its full name on the server).
namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        #region Fields
        private string name;
        #endregion

        #region Constructor
        public ImapFolderInfo(string name)
        {
            this.name = name;
        }
        #endregion

        #region Properties
        /// <summary>The full name of the folder on the server, with the server's hierarchy delimiter.</summary>
        public string Name
        {
            get { return name; }
        }
        #endregion
    }
}
