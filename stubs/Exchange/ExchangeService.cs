// Stands in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): ExchangeService, its credentials,
// the exceptions it throws and name resolution. The "server" is the local mailbox store (MailboxStore.cs);
// any Url is accepted and mapped to that store; sign-in checks the mailbox's password there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    #region Service
    public enum ExchangeVersion
    {
        Exchange2007_SP1,
        Exchange2010,
        Exchange2010_SP1,
        Exchange2010_SP2,
        Exchange2013,
        Exchange2013_SP1
    }

    public class ExchangeService
    {
        private ExchangeVersion _requestedServerVersion;
        private ExchangeCredentials _credentials;
        private Uri _url;

        public ExchangeService()
            : this(ExchangeVersion.Exchange2013_SP1)
        {
        }

        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            _requestedServerVersion = requestedServerVersion;
        }

        public ExchangeVersion RequestedServerVersion
        {
            get { return _requestedServerVersion; }
        }

        public ExchangeCredentials Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        public Uri Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            string parentPath = MailboxStore.FolderPath(this, parentFolderId);
            List<Folder> folders = new List<Folder>();
            foreach (string dir in Directory.GetDirectories(parentPath).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                if (File.Exists(Path.Combine(dir, "folder.xml")))
                {
                    folders.Add(MailboxStore.ReadFolder(this, dir));
                }
            }
            int offset = Math.Min(view.Offset, folders.Count);
            int count = Math.Min(view.PageSize, folders.Count - offset);
            return new FindFoldersResults(folders.GetRange(offset, count), offset + count < folders.Count);
        }

        /// <summary>Looks up the directory (the mailboxes of the store); "SMTP:" alone lists them all.</summary>
        public NameResolutionCollection ResolveName(string nameToResolve, ResolveNameSearchLocation searchScope, bool returnContactDetails)
        {
            MailboxStore.SignIn(this);
            string name = nameToResolve ?? "";
            if (name.StartsWith("SMTP:", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(5);
            }
            List<NameResolution> found = new List<NameResolution>();
            foreach (string mailbox in MailboxStore.Mailboxes())
            {
                if (mailbox.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    EmailAddress address = new EmailAddress();
                    address.Name = mailbox.Split('@')[0];
                    address.Address = mailbox;
                    found.Add(new NameResolution(address));
                }
            }
            return new NameResolutionCollection(found);
        }
    }
    #endregion

    #region Credentials
    public abstract class ExchangeCredentials
    {
    }

    public class WebCredentials : ExchangeCredentials
    {
        private string _user;
        private string _password;
        private string _domain;

        public WebCredentials(string username, string password)
            : this(username, password, "")
        {
        }

        public WebCredentials(string username, string password, string domain)
        {
            _user = username;
            _password = password;
            _domain = domain;
        }

        public string User
        {
            get { return _user; }
        }

        public string Password
        {
            get { return _password; }
        }

        public string Domain
        {
            get { return _domain; }
        }
    }
    #endregion

    #region Name resolution
    public enum ResolveNameSearchLocation
    {
        DirectoryOnly,
        DirectoryThenContacts,
        ContactsOnly,
        ContactsThenDirectory
    }

    public sealed class NameResolution
    {
        private EmailAddress _mailbox;

        internal NameResolution(EmailAddress mailbox)
        {
            _mailbox = mailbox;
        }

        public EmailAddress Mailbox
        {
            get { return _mailbox; }
        }
    }

    public sealed class NameResolutionCollection : IEnumerable<NameResolution>
    {
        private List<NameResolution> _items;

        internal NameResolutionCollection(List<NameResolution> items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public NameResolution this[int index]
        {
            get { return _items[index]; }
        }

        public IEnumerator<NameResolution> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
    #endregion

    #region Exceptions
    public class ServiceLocalException : Exception
    {
        public ServiceLocalException(string message)
            : base(message)
        {
        }
    }

    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message)
            : base(message)
        {
        }
    }

    public class ServiceResponseException : Exception
    {
        public ServiceResponseException(string message)
            : base(message)
        {
        }
    }
    #endregion
}
