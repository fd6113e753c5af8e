// Stand-in for Aspose.Email's Aspose.Email.Clients.Imap.ImapClient (Aspose.Email is a paid library, not used here):
// the members GMailMigration calls, handed on to MailKit's IMAP client. It connects and logs in on first use;
// connection and login errors reach the caller as MailKit's exceptions with their messages. Folder names may use
// '\' or '/' between levels; both are turned into the server's hierarchy delimiter.
using System;
using System.Collections.Generic;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email.Clients.Imap
{
    /// <summary>
    /// Each public operation first calls EnsureConnected, which builds a new MailKit client only
    /// when there is none or it has dropped, clearing the selected folder and CurrentFolder at that
    /// moment, and logs in whenever the session is not yet authenticated. Folder names go through
    /// SplitPath and GetDelimiter; a name with no parts, such as "" or "/", raises
    /// FolderNotFoundException, so ExistFolder answers false for it. GetMailFolder hands back the
    /// folder opened by SelectFolder when its full path matches, so appends made after selecting a
    /// folder reuse that open folder.
    /// </summary>
    public class ImapClient
    {
        #region Fields
        private string host;
        private int port = 143;
        private string username;
        private string password;
        private SecurityOptions securityOptions = SecurityOptions.Auto;
        private MailKit.Net.Imap.ImapClient client;
        private IMailFolder selectedFolder;
        private ImapFolderInfo currentFolder;
        #endregion

        #region Properties
        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public SecurityOptions SecurityOptions
        {
            get { return securityOptions; }
            set { securityOptions = value; }
        }

        /// <summary>The folder last opened by SelectFolder, or null.</summary>
        public ImapFolderInfo CurrentFolder
        {
            get { return currentFolder; }
        }
        #endregion

        #region Folders
        /// <summary>Every folder of the account's personal namespaces.</summary>
        public ImapFolderInfoCollection ListFolders()
        {
            EnsureConnected();
            ImapFolderInfoCollection folders = new ImapFolderInfoCollection();
            foreach (FolderNamespace folderNamespace in client.PersonalNamespaces)
            {
                foreach (IMailFolder folder in client.GetFolders(folderNamespace, false))
                {
                    if ((folder.Attributes & FolderAttributes.NonExistent) == 0)
                    {
                        folders.Add(new ImapFolderInfo(folder.FullName));
                    }
                }
            }
            return folders;
        }

        public bool ExistFolder(string folderName)
        {
            EnsureConnected();
            try
            {
                GetMailFolder(folderName);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        /// <summary>Creates the folder, and any missing folder above it.</summary>
        public void CreateFolder(string folderName)
        {
            EnsureConnected();
            IMailFolder parent = client.GetFolder(client.PersonalNamespaces[0]);
            foreach (string part in SplitPath(folderName))
            {
                IMailFolder child;
                try
                {
                    child = parent.GetSubfolder(part);
                }
                catch (FolderNotFoundException)
                {
                    child = parent.Create(part, true);
                }
                parent = child;
            }
        }

        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            EnsureConnected();
            IMailFolder folder = GetMailFolder(folderName);
            return new ImapFolderInfo(folder.FullName);
        }

        /// <summary>Opens the folder for reading and writing; it becomes the CurrentFolder.</summary>
        public void SelectFolder(string folderName)
        {
            EnsureConnected();
            IMailFolder folder = GetMailFolder(folderName);
            folder.Open(FolderAccess.ReadWrite);
            selectedFolder = folder;
            currentFolder = new ImapFolderInfo(folder.FullName);
        }

        public void SubscribeFolder(string folderName)
        {
            EnsureConnected();
            GetMailFolder(folderName).Subscribe();
        }
        #endregion

        #region Messages
        /// <summary>Appends the message stored in an .eml file to the folder; returns its UID on the server ("" when the server gives none).</summary>
        public string AppendMessage(string folderName, string fileName)
        {
            EnsureConnected();
            MimeMessage message = MimeMessage.Load(fileName);
            IMailFolder folder = GetMailFolder(folderName);
            AppendRequest request;
            if (message.Date != DateTimeOffset.MinValue)
            {
                request = new AppendRequest(message, MessageFlags.None, message.Date);
            }
            else
            {
                request = new AppendRequest(message, MessageFlags.None);
            }
            UniqueId? uid = folder.Append(request);
            return uid.HasValue ? uid.Value.ToString() : "";
        }
        #endregion

        #region Connection
        private void EnsureConnected()
        {
            if (client == null || !client.IsConnected)
            {
                if (string.IsNullOrEmpty(host))
                {
                    throw new InvalidOperationException("The IMAP server is not set.");
                }
                client = new MailKit.Net.Imap.ImapClient();
                selectedFolder = null;
                currentFolder = null;
                client.Connect(host, port, GetSocketOptions());
            }
            if (!client.IsAuthenticated)
            {
                client.Authenticate(username ?? "", password ?? "");
            }
        }

        private SecureSocketOptions GetSocketOptions()
        {
            switch (securityOptions)
            {
                case SecurityOptions.None:
                    return SecureSocketOptions.None;
                case SecurityOptions.SSLExplicit:
                    return SecureSocketOptions.StartTls;
                case SecurityOptions.SSLImplicit:
                    return SecureSocketOptions.SslOnConnect;
                case SecurityOptions.SSLAuto:
                    return SecureSocketOptions.StartTlsWhenAvailable;
                default:
                    return SecureSocketOptions.Auto;
            }
        }

        private IMailFolder GetMailFolder(string folderName)
        {
            string path = string.Join(GetDelimiter().ToString(), SplitPath(folderName));
            if (selectedFolder != null && string.Equals(selectedFolder.FullName, path, StringComparison.Ordinal))
            {
                return selectedFolder;
            }
            return client.GetFolder(path);
        }

        private char GetDelimiter()
        {
            if (client.PersonalNamespaces.Count > 0 && client.PersonalNamespaces[0].DirectorySeparator != '\0')
            {
                return client.PersonalNamespaces[0].DirectorySeparator;
            }
            return '/';
        }

        private List<string> SplitPath(string folderName)
        {
            char delimiter = GetDelimiter();
            List<string> parts = new List<string>();
            foreach (string part in (folderName ?? "").Split('\\', '/', delimiter))
            {
                if (part.Length > 0)
                {
                    parts.Add(part);
                }
            }
            if (parts.Count == 0)
            {
                throw new FolderNotFoundException(folderName ?? "");
            }
            return parts;
        }
        #endregion
    }
}
