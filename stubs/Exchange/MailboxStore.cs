// Stands in for the Office 365 server behind the EWS Managed API (Microsoft.Exchange.WebServices.Data):
// a local mailbox store. The store folder is named by the environment variable EWS_MAILBOX_STORE
// (default: <LocalApplicationData>/EwsMailboxStore). Layout:
//   <store>/<mailbox address>/password        the mailbox's password (first line); sign-in checks it
//   <store>/<mailbox address>/fullaccess      the other users (one address a line) who may open this mailbox
//   <store>/<mailbox address>/folder.xml      the mailbox root (MsgFolderRoot)
//   <store>/<mailbox address>/<folder>/...    one directory per mail folder, folder.xml holds its
//                                             display name and folder class
//   <folder>/<item>.xml                       one readable XML file per saved item with its properties
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    internal static class MailboxStore
    {
        #region Setting
        public const string StoreSetting = "EWS_MAILBOX_STORE";

        public static string RootPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(StoreSetting);
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EwsMailboxStore");
                }
                return path;
            }
        }
        #endregion

        #region Sign-in
        /// <summary>
        /// Unlike Exchange, sign-in never contacts the Url: it only requires it to be set. Only
        /// WebCredentials are accepted, and any other credential type gets the 401 error. The
        /// password is compared with the first line of the mailbox's password file, and the mailbox
        /// directory name is returned as the signed-in user.
        /// </summary>
        public static string SignIn(ExchangeService service)
        {
            if (service.Url == null)
            {
                throw new ServiceLocalException("The Url property on the ExchangeService object must be set.");
            }
            WebCredentials credentials = service.Credentials as WebCredentials;
            if (credentials == null || string.IsNullOrEmpty(credentials.User))
            {
                throw new ServiceRequestException("The request failed. The remote server returned an error: (401) Unauthorized.");
            }
            string mailboxPath = MailboxPath(credentials.User);
            string passwordFile = Path.Combine(mailboxPath ?? "", "password");
            if (mailboxPath == null || !File.Exists(passwordFile))
            {
                throw new ServiceRequestException("The request failed. The remote server returned an error: (401) Unauthorized.");
            }
            string password = File.ReadAllLines(passwordFile).FirstOrDefault() ?? "";
            if (password != (credentials.Password ?? ""))
            {
                throw new ServiceRequestException("The request failed. The remote server returned an error: (401) Unauthorized.");
            }
            return Path.GetFileName(mailboxPath);
        }

        public static string MailboxPath(string address)
        {
            if (string.IsNullOrEmpty(address) || !Directory.Exists(RootPath))
            {
                return null;
            }
            foreach (string dir in Directory.GetDirectories(RootPath))
            {
                if (string.Equals(Path.GetFileName(dir), address.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return dir;
                }
            }
            return null;
        }

        public static List<string> Mailboxes()
        {
            List<string> list = new List<string>();
            if (Directory.Exists(RootPath))
            {
                foreach (string dir in Directory.GetDirectories(RootPath))
                {
                    if (File.Exists(Path.Combine(dir, "password")))
                    {
                        list.Add(Path.GetFileName(dir));
                    }
                }
            }
            list.Sort(StringComparer.OrdinalIgnoreCase);
            return list;
        }
        #endregion

        #region Folders
        /// <summary>
        /// Only these four well-known names map to their own folders. Any other well-known name
        /// gives null, and FolderPath then resolves it to the mailbox root, whereas Exchange keeps
        /// a separate folder for each well-known name.
        /// </summary>
        public static string WellKnownName(WellKnownFolderName name)
        {
            switch (name)
            {
                case WellKnownFolderName.Inbox: return "Inbox";
                case WellKnownFolderName.Contacts: return "Contacts";
                case WellKnownFolderName.Calendar: return "Calendar";
                case WellKnownFolderName.Tasks: return "Tasks";
                default: return null;
            }
        }

        public static string WellKnownClass(WellKnownFolderName name)
        {
            switch (name)
            {
                case WellKnownFolderName.Contacts: return "IPF.Contact";
                case WellKnownFolderName.Calendar: return "IPF.Appointment";
                case WellKnownFolderName.Tasks: return "IPF.Task";
                default: return "IPF.Note";
            }
        }

        /// <summary>Resolves a folder id to its directory, creating a well-known folder on first use.</summary>
        public static string FolderPath(ExchangeService service, FolderId id)
        {
            string user = SignIn(service);
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (id.UniqueId != null)
            {
                string path = Path.Combine(RootPath, id.UniqueId.Replace('/', Path.DirectorySeparatorChar));
                if (!File.Exists(Path.Combine(path, "folder.xml")))
                {
                    throw new ServiceResponseException("The specified object was not found in the store.");
                }
                return path;
            }
            string address = string.IsNullOrEmpty(id.Mailbox) ? user : id.Mailbox;
            string mailboxPath = MailboxPath(address);
            if (mailboxPath == null)
            {
                throw new ServiceResponseException("The SMTP address has no mailbox associated with it.");
            }
            string fullAccess = Path.Combine(mailboxPath, "fullaccess");
            if (!string.Equals(Path.GetFileName(mailboxPath), user, StringComparison.OrdinalIgnoreCase)
                && !(File.Exists(fullAccess) && File.ReadAllLines(fullAccess).Any(line => string.Equals(line.Trim(), user, StringComparison.OrdinalIgnoreCase))))
            {
                // another user's mailbox opens only with full access to it, else Exchange answers as for a missing folder
                throw new ServiceResponseException("The specified folder could not be found in the store.");
            }
            if (!File.Exists(Path.Combine(mailboxPath, "folder.xml")))
            {
                // a mailbox's first use: it gets its root and well-known folders, as a new mailbox has them
                WriteFolder(mailboxPath, "Top of Information Store", "IPF.Note");
                foreach (WellKnownFolderName wellKnown in Enum.GetValues(typeof(WellKnownFolderName)))
                {
                    string wellKnownName = WellKnownName(wellKnown);
                    if (wellKnownName != null && !File.Exists(Path.Combine(mailboxPath, wellKnownName, "folder.xml")))
                    {
                        Directory.CreateDirectory(Path.Combine(mailboxPath, wellKnownName));
                        WriteFolder(Path.Combine(mailboxPath, wellKnownName), wellKnownName, WellKnownClass(wellKnown));
                    }
                }
            }
            string name = WellKnownName(id.FolderName);
            if (name == null)
            {
                return mailboxPath;
            }
            string folderPath = Path.Combine(mailboxPath, name);
            if (!File.Exists(Path.Combine(folderPath, "folder.xml")))
            {
                throw new ServiceResponseException("The specified folder could not be found in the store.");
            }
            return folderPath;
        }

        /// <summary>
        /// Folder ids here are store-relative paths with forward slashes, such as a mailbox
        /// directory followed by /Inbox, not the opaque ids that Exchange returns.
        /// </summary>
        public static string UniqueId(string folderPath)
        {
            string root = Path.GetFullPath(RootPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(folderPath).Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
        }

        public static void WriteFolder(string folderPath, string displayName, string folderClass)
        {
            XElement folder = new XElement("Folder",
                new XElement("DisplayName", displayName ?? ""),
                new XElement("FolderClass", folderClass ?? ""));
            folder.Save(Path.Combine(folderPath, "folder.xml"));
        }

        public static Folder ReadFolder(ExchangeService service, string folderPath)
        {
            XElement folder = XElement.Load(Path.Combine(folderPath, "folder.xml"));
            Folder result = new Folder(service);
            result.DisplayName = (string)folder.Element("DisplayName");
            result.FolderClass = (string)folder.Element("FolderClass");
            result.Id = new FolderId(UniqueId(folderPath));
            return result;
        }

        public static string NewChildPath(string parentPath, string displayName)
        {
            string name = displayName ?? "";
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            name = name.Trim().TrimEnd('.');
            if (name.Length == 0)
            {
                name = "Folder";
            }
            string path = Path.Combine(parentPath, name);
            int n = 1;
            while (Directory.Exists(path))
            {
                n++;
                path = Path.Combine(parentPath, name + " (" + n + ")");
            }
            return path;
        }
        #endregion

        #region Items
        public static string SaveItem(string folderPath, XElement item)
        {
            string file = Path.Combine(folderPath, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml");
            item.Save(file);
            return file;
        }
        #endregion
    }
}
