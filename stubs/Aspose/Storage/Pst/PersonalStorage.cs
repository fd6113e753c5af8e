// Stand-in for Aspose.Email.Storage.Pst.PersonalStorage (Aspose.Email, paid licence: not used).
// NOT an Outlook PST reader/writer: no served package reads or writes PST, and a PST engine would outgrow its
// callers. This store keeps its own plain, readable XML container file (any extension, e.g. .pst):
//   <PersonalStorage displayName="..." format="Unicode">
//     <Folder id="1" name="" class="">                                   the root folder
//       <Folder id="2" name="Inbox" class="IPF.Note">                    nested folders: display name, container class
//         <Message id="3" class="IPM.Note">                              items: message class
//           <Subject/> <SenderName/> <SenderEmailAddress/> <DeliveryTime/> <Body/> <BodyHtml/> <BodyRtf/>
//           <Recipient type="TO|CC|BCC" name="..." address="..."/>
//           <Attachment name="file.txt">base64</Attachment>
//           <GivenName/> <HomeAddress.City/> <StartDate/> ...             any other element: an item field
// Ids are optional when writing a file by hand: missing ones are numbered in document order, so a folder's
// EntryId stays the same every time the same file is opened. Dispose writes the file when anything was added.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Ansi,
        Unicode
    }

    public enum StandardIpmFolder
    {
        Inbox,
        Outbox,
        SentItems,
        DeletedItems,
        Drafts,
        Contacts,
        Appointments,
        Tasks,
        Notes,
        Journal
    }

    public class MessageStore
    {
        private readonly PersonalStorage _storage;

        internal MessageStore(PersonalStorage storage)
        {
            _storage = storage;
        }

        public void ChangeDisplayName(string displayName)
        {
            _storage.Document.Root.SetAttributeValue("displayName", displayName);
            _storage.Changed = true;
        }
    }

    public class PersonalStorage : IDisposable
    {
        #region Properties

        private readonly string _path;
        private readonly XDocument _document;
        private readonly bool _writable;
        private bool _changed;
        private int _nextId;

        public FolderInfo RootFolder { get { return new FolderInfo(this, _document.Root.Element("Folder")); } }
        public MessageStore Store { get { return new MessageStore(this); } }
        internal XDocument Document { get { return _document; } }
        internal bool Changed { get { return _changed; } set { _changed = value; } }

        #endregion

        #region Open / Create

        private PersonalStorage(string path, XDocument document, bool writable)
        {
            _path = path;
            _document = document;
            _writable = writable;
            if (_document.Root == null || _document.Root.Name != "PersonalStorage")
            {
                throw new InvalidDataException("Not a personal storage file of this stand-in (an Outlook PST file cannot be read here): " + path);
            }
            if (_document.Root.Element("Folder") == null)
            {
                _document.Root.Add(new XElement("Folder", new XAttribute("name", ""), new XAttribute("class", "")));
            }
            NumberElements();
        }

        public static PersonalStorage FromFile(string path)
        {
            return FromFile(path, false);
        }

        public static PersonalStorage FromFile(string path, bool writable)
        {
            XDocument document;
            try
            {
                document = XDocument.Load(path);
            }
            catch (System.Xml.XmlException)
            {
                throw new InvalidDataException("Not a personal storage file of this stand-in (an Outlook PST file cannot be read here): " + path);
            }
            return new PersonalStorage(path, document, writable);
        }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            XDocument document = new XDocument(
                new XComment(" RenbeRel stand-in personal store (plain XML, not an Outlook PST file) "),
                new XElement("PersonalStorage", new XAttribute("displayName", Path.GetFileNameWithoutExtension(path)), new XAttribute("format", version.ToString()),
                    new XElement("Folder", new XAttribute("id", "1"), new XAttribute("name", ""), new XAttribute("class", ""))));
            PersonalStorage storage = new PersonalStorage(path, document, true);
            storage._changed = true;
            storage.Write();
            return storage;
        }

        /// <summary>Gives every folder and message without an id the next free number, in document order.</summary>
        private void NumberElements()
        {
            int max = 0;
            foreach (XElement element in _document.Root.Descendants().Where(e => e.Name == "Folder" || e.Name == "Message"))
            {
                int id;
                if (int.TryParse((string)element.Attribute("id"), out id) && id > max)
                {
                    max = id;
                }
            }
            _nextId = max + 1;
            foreach (XElement element in _document.Root.Descendants().Where(e => (e.Name == "Folder" || e.Name == "Message") && e.Attribute("id") == null))
            {
                element.SetAttributeValue("id", NewId());
            }
        }

        internal string NewId()
        {
            return (_nextId++).ToString();
        }

        #endregion

        #region Folders and messages

        public FolderInfo GetFolderById(byte[] entryId)
        {
            string id = Encoding.ASCII.GetString(entryId ?? new byte[0]);
            XElement element = _document.Root.Descendants("Folder").FirstOrDefault(e => (string)e.Attribute("id") == id);
            return element == null ? null : new FolderInfo(this, element);
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folderType)
        {
            FolderInfo root = RootFolder;
            FolderInfo existing = root.EnumerateFolders().FirstOrDefault(f => f.DisplayName == name);
            if (existing != null)
            {
                return existing;
            }
            return root.AddSubFolder(name, ContainerClassOf(folderType));
        }

        private static string ContainerClassOf(StandardIpmFolder folderType)
        {
            switch (folderType)
            {
                case StandardIpmFolder.Contacts:
                    return "IPF.Contact";
                case StandardIpmFolder.Appointments:
                    return "IPF.Appointment";
                case StandardIpmFolder.Tasks:
                    return "IPF.Task";
                case StandardIpmFolder.Notes:
                    return "IPF.StickyNote";
                case StandardIpmFolder.Journal:
                    return "IPF.Journal";
                default:
                    return "IPF.Note";
            }
        }

        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            return MessageInfo.Read(messageInfo.Element);
        }

        #endregion

        #region Dispose

        private void Write()
        {
            if (_writable && _changed)
            {
                _document.Save(_path);
                _changed = false;
            }
        }

        public void Dispose()
        {
            Write();
        }

        #endregion
    }
}
