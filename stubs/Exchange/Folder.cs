// Stands in for the EWS Managed API (Microsoft.Exchange.WebServices.Data) folders: Folder, FolderId,
// WellKnownFolderName, FolderView and FindFoldersResults, kept as directories of the local mailbox store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Exchange.WebServices.Data
{
    #region Folder ids
    public enum WellKnownFolderName
    {
        MsgFolderRoot,
        Inbox,
        Contacts,
        Calendar,
        Tasks
    }

    public sealed class FolderId
    {
        private WellKnownFolderName _folderName;
        private string _mailbox;
        private string _uniqueId;

        public FolderId(WellKnownFolderName folderName)
        {
            _folderName = folderName;
        }

        public FolderId(WellKnownFolderName folderName, string mailbox)
        {
            _folderName = folderName;
            _mailbox = mailbox;
        }

        public FolderId(string uniqueId)
        {
            _uniqueId = uniqueId;
        }

        public WellKnownFolderName FolderName
        {
            get { return _folderName; }
        }

        public string Mailbox
        {
            get { return _mailbox; }
        }

        public string UniqueId
        {
            get { return _uniqueId; }
        }

        public override string ToString()
        {
            return _uniqueId ?? (_folderName + (string.IsNullOrEmpty(_mailbox) ? "" : " (" + _mailbox + ")"));
        }
    }
    #endregion

    #region Folder
    public class Folder
    {
        private ExchangeService _service;
        private FolderId _id;
        private string _displayName;
        private string _folderClass;

        public Folder(ExchangeService service)
        {
            _service = service;
        }

        public ExchangeService Service
        {
            get { return _service; }
        }

        public FolderId Id
        {
            get { return _id; }
            internal set { _id = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string FolderClass
        {
            get { return _folderClass; }
            set { _folderClass = value; }
        }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Bind(service, new FolderId(name));
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            return MailboxStore.ReadFolder(service, MailboxStore.FolderPath(service, id));
        }

        /// <summary>Creates the folder under the given parent folder.</summary>
        public void Save(FolderId parentFolderId)
        {
            if (_id != null)
            {
                throw new InvalidOperationException("This operation can't be performed because this service object already has an ID. To update this service object, use the Update() method instead.");
            }
            string parentPath = MailboxStore.FolderPath(_service, parentFolderId);
            foreach (string dir in Directory.GetDirectories(parentPath))
            {
                if (File.Exists(Path.Combine(dir, "folder.xml")) && MailboxStore.ReadFolder(_service, dir).DisplayName == _displayName)
                {
                    throw new ServiceResponseException("A folder with the specified name already exists.");
                }
            }
            string path = MailboxStore.NewChildPath(parentPath, _displayName);
            Directory.CreateDirectory(path);
            MailboxStore.WriteFolder(path, _displayName, _folderClass);
            _id = new FolderId(MailboxStore.UniqueId(path));
        }
    }

    public class FolderView
    {
        private int _pageSize;
        private int _offset;

        public FolderView(int pageSize)
        {
            _pageSize = pageSize;
        }

        public int PageSize
        {
            get { return _pageSize; }
        }

        public int Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
    }

    public sealed class FindFoldersResults : IEnumerable<Folder>
    {
        private List<Folder> _folders;
        private bool _moreAvailable;

        internal FindFoldersResults(List<Folder> folders, bool moreAvailable)
        {
            _folders = folders;
            _moreAvailable = moreAvailable;
        }

        public List<Folder> Folders
        {
            get { return _folders; }
        }

        public bool MoreAvailable
        {
            get { return _moreAvailable; }
        }

        public IEnumerator<Folder> GetEnumerator()
        {
            return _folders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _folders.GetEnumerator();
        }
    }
    #endregion
}
