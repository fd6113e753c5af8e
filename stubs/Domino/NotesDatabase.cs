// Stand-in for Lotus Notes / Domino databases and documents (see NotesSession.cs): a database created from a
// template is a folder named like its .nsf path, with database.txt (title, template, access list) and one text
// file per saved document under the folder of the Notes folder the document was put in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Domino
{
    #region NotesDatabase

    public class NotesDatabase
    {
        #region Fields

        private string _server;
        private string _filePath;
        private bool _isTemplate;
        private string _templateName;
        private string _title;
        private List<string> _acl = new List<string>();
        private int _lastNoteId;

        #endregion

        #region Constructor

        internal NotesDatabase(string server, string filePath, bool isTemplate)
        {
            _server = server;
            _filePath = filePath;
            _isTemplate = isTemplate;
            _title = Path.GetFileNameWithoutExtension(filePath);
        }

        #endregion

        #region Properties

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                this.WriteDatabaseInfo();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new database at path from this template.
        /// </summary>
        public NotesDatabase CreateFromTemplate(string server, string dbfile, bool inherit, object maxsize)
        {
            if (string.IsNullOrEmpty(dbfile))
            {
                throw new COMException("Database file name is missing");
            }
            if (Directory.Exists(dbfile) || File.Exists(dbfile))
            {
                throw new COMException("Database already exists: " + dbfile);
            }
            Directory.CreateDirectory(dbfile);
            NotesDatabase db = new NotesDatabase(server, dbfile, false);
            db._templateName = inherit ? _filePath : "";
            db.WriteDatabaseInfo();
            return db;
        }

        public void GrantAccess(string name, ACLLEVEL level)
        {
            this.CheckOpenDatabase();
            _acl.RemoveAll(entry => entry.StartsWith(name + " = ", StringComparison.OrdinalIgnoreCase));
            _acl.Add(name + " = " + level);
            this.WriteDatabaseInfo();
        }

        public NotesDocument CreateDocument()
        {
            this.CheckOpenDatabase();
            return new NotesDocument(this);
        }

        /// <summary>
        /// Makes sure a folder exists in the database (nested folders are separated by backslashes).
        /// </summary>
        public void EnableFolder(string folderName)
        {
            this.CheckOpenDatabase();
            Directory.CreateDirectory(this.FolderDirectory(folderName));
        }

        internal bool HasFolder(string folderName)
        {
            return Directory.Exists(this.FolderDirectory(folderName));
        }

        internal int NextNoteId()
        {
            _lastNoteId++;
            return _lastNoteId;
        }

        /// <summary>
        /// The directory that keeps a Notes folder's documents; the database's own directory for none.
        /// </summary>
        internal string FolderDirectory(string folderName)
        {
            string directory = _filePath;
            if (!string.IsNullOrEmpty(folderName))
            {
                foreach (string segment in folderName.Split('\\', '/'))
                {
                    if (segment.Trim().Length == 0)
                    {
                        continue;
                    }
                    directory = Path.Combine(directory, SafeName(segment.Trim()));
                }
            }
            return directory;
        }

        internal static string SafeName(string name)
        {
            StringBuilder safe = new StringBuilder(name);
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                safe.Replace(c, '_');
            }
            return safe.ToString();
        }

        /// <summary>
        /// In this stub, a database marked as a template refuses documents, folders and ACL changes
        /// by throwing; in Domino a template is an ordinary database that can hold all of these.
        /// </summary>
        private void CheckOpenDatabase()
        {
            if (_isTemplate)
            {
                throw new COMException("Templates hold no documents here: " + _filePath);
            }
        }

        private void WriteDatabaseInfo()
        {
            if (_isTemplate)
            {
                return;
            }
            StringBuilder info = new StringBuilder();
            info.AppendLine("Title: " + _title);
            info.AppendLine("Server: " + (string.IsNullOrEmpty(_server) ? "(local)" : _server));
            info.AppendLine("Template: " + _templateName);
            foreach (string entry in _acl)
            {
                info.AppendLine("ACL: " + entry);
            }
            File.WriteAllText(Path.Combine(_filePath, "database.txt"), info.ToString(), new UTF8Encoding(false));
        }

        #endregion
    }

    #endregion

    #region NotesDocument

    public class NotesDocument
    {
        #region Fields

        private NotesDatabase _db;
        private int _noteId;
        private List<KeyValuePair<string, object[]>> _items = new List<KeyValuePair<string, object[]>>();
        private List<NotesMIMEEntity> _mimeEntities = new List<NotesMIMEEntity>();
        private List<NotesRichTextItem> _richTextItems = new List<NotesRichTextItem>();
        private string _folder = "";
        private string _savedFile;

        #endregion

        #region Constructor

        internal NotesDocument(NotesDatabase db)
        {
            _db = db;
        }

        #endregion

        #region Item Methods

        public void ReplaceItemValue(string itemName, object value)
        {
            _items.RemoveAll(item => string.Equals(item.Key, itemName, StringComparison.OrdinalIgnoreCase));
            _items.Add(new KeyValuePair<string, object[]>(itemName, ToValues(value)));
        }

        public void AppendItemValue(string itemName, object value)
        {
            _items.Add(new KeyValuePair<string, object[]>(itemName, ToValues(value)));
        }

        /// <summary>
        /// The values of the first item of that name (an empty array when there is none).
        /// </summary>
        public object GetItemValue(string itemName)
        {
            foreach (KeyValuePair<string, object[]> item in _items)
            {
                if (string.Equals(item.Key, itemName, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Value.Clone();
                }
            }
            return new object[0];
        }

        public NotesMIMEEntity CreateMIMEEntity(string itemName)
        {
            NotesMIMEEntity entity = new NotesMIMEEntity(itemName);
            _mimeEntities.Add(entity);
            return entity;
        }

        public NotesRichTextItem CreateRichTextItem(string itemName)
        {
            NotesRichTextItem item = new NotesRichTextItem(itemName);
            _richTextItems.Add(item);
            return item;
        }

        #endregion

        #region Document Methods

        /// <summary>
        /// Runs the form's formulas on the document; templates carry no forms here, so it always validates.
        /// </summary>
        public bool ComputeWithForm(bool doDataTypes, bool raiseError)
        {
            return true;
        }

        /// <summary>
        /// force, createResponse and markRead are ignored and the result is always true; the Domino
        /// method uses force to settle save conflicts and returns false when the save does not
        /// happen.
        /// </summary>
        public bool Save(bool force, bool createResponse, bool markRead)
        {
            if (_noteId == 0)
            {
                _noteId = _db.NextNoteId();
            }
            string directory = _db.FolderDirectory(_folder);
            Directory.CreateDirectory(directory);
            string fileName = Path.Combine(directory, _noteId.ToString("X8") + ".txt");
            string attachmentDirectory = Path.Combine(directory, _noteId.ToString("X8") + "_files");
            if (_savedFile != null && _savedFile != fileName)
            {
                File.Delete(_savedFile);
                string oldAttachments = Path.Combine(Path.GetDirectoryName(_savedFile), _noteId.ToString("X8") + "_files");
                if (Directory.Exists(oldAttachments))
                {
                    Directory.Delete(oldAttachments, true);
                }
            }
            File.WriteAllText(fileName, this.Render(attachmentDirectory), new UTF8Encoding(false));
            _savedFile = fileName;
            return true;
        }

        /// <summary>
        /// Files the document in a folder (created when missing if createOnFail); a saved document moves there.
        /// </summary>
        public void PutInFolder(string folderName, bool createOnFail)
        {
            if (!_db.HasFolder(folderName))
            {
                if (!createOnFail)
                {
                    throw new COMException("Folder does not exist: " + folderName);
                }
                _db.EnableFolder(folderName);
            }
            _folder = folderName;
            if (_savedFile != null)
            {
                this.Save(true, false, false);
            }
        }

        #endregion

        #region Private Methods

        private string Render(string attachmentDirectory)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("NoteID: " + _noteId.ToString("X8"));
            text.AppendLine("Folder: " + _folder);
            text.AppendLine();
            text.AppendLine("[Items]");
            foreach (KeyValuePair<string, object[]> item in _items)
            {
                text.AppendLine(item.Key + ": " + FormatValues(item.Value));
            }
            foreach (NotesMIMEEntity entity in _mimeEntities)
            {
                text.AppendLine();
                text.AppendLine("[MIME " + entity.ItemName + "]");
                entity.Render(text);
            }
            foreach (NotesRichTextItem richText in _richTextItems)
            {
                text.AppendLine();
                text.AppendLine("[Rich text " + richText.ItemName + "]");
                richText.Render(text, attachmentDirectory);
            }
            return text.ToString();
        }

        private static object[] ToValues(object value)
        {
            if (value == null)
            {
                return new object[] { "" };
            }
            if (value is string)
            {
                return new object[] { value };
            }
            Array array = value as Array;
            if (array != null)
            {
                object[] values = new object[array.Length];
                array.CopyTo(values, 0);
                return values;
            }
            return new object[] { value };
        }

        private static string FormatValues(object[] values)
        {
            List<string> texts = new List<string>();
            foreach (object value in values)
            {
                if (value is DateTime)
                {
                    texts.Add(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
                else
                {
                    texts.Add(Convert.ToString(value, CultureInfo.InvariantCulture).Replace("\r", "").Replace("\n", "\n    "));
                }
            }
            return string.Join("; ", texts.ToArray());
        }

        #endregion
    }

    #endregion

    #region NotesMIMEEntity

    public class NotesMIMEEntity
    {
        #region Fields

        private string _itemName;
        private List<NotesMIMEHeader> _headers = new List<NotesMIMEHeader>();
        private string _contentType = "text/plain";
        private MIME_ENCODING _encoding = MIME_ENCODING.ENC_NONE;
        private string _content = "";

        #endregion

        #region Constructor

        internal NotesMIMEEntity(string itemName)
        {
            _itemName = itemName;
        }

        #endregion

        #region Properties

        internal string ItemName
        {
            get { return _itemName; }
        }

        #endregion

        #region Methods

        public NotesMIMEHeader CreateHeader(string headerName)
        {
            NotesMIMEHeader header = new NotesMIMEHeader(headerName);
            _headers.Add(header);
            return header;
        }

        /// <summary>
        /// Takes the text written to the stream as this entity's content.
        /// </summary>
        public void SetContentFromText(NotesStream stream, string contentType, MIME_ENCODING encoding)
        {
            _content = stream.ReadAll();
            _contentType = contentType;
            _encoding = encoding;
        }

        internal void Render(StringBuilder text)
        {
            foreach (NotesMIMEHeader header in _headers)
            {
                text.AppendLine(header.HeaderName + ": " + header.HeaderVal);
            }
            text.AppendLine("Content-Type: " + _contentType + "; charset=utf-8");
            text.AppendLine();
            text.AppendLine(_content);
        }

        #endregion
    }

    #endregion

    #region NotesMIMEHeader

    public class NotesMIMEHeader
    {
        #region Fields

        private string _headerName;
        private string _headerVal = "";

        #endregion

        #region Constructor

        internal NotesMIMEHeader(string headerName)
        {
            _headerName = headerName;
        }

        #endregion

        #region Properties

        internal string HeaderName
        {
            get { return _headerName; }
        }

        internal string HeaderVal
        {
            get { return _headerVal; }
        }

        #endregion

        #region Methods

        public bool SetHeaderVal(string headerValue)
        {
            _headerVal = (headerValue ?? "").Replace("\r", "").Replace("\n", " ");
            return true;
        }

        #endregion
    }

    #endregion

    #region NotesRichTextItem

    public class NotesRichTextItem
    {
        #region Fields

        private string _itemName;
        private List<KeyValuePair<string, byte[]>> _attachments = new List<KeyValuePair<string, byte[]>>();

        #endregion

        #region Constructor

        internal NotesRichTextItem(string itemName)
        {
            _itemName = itemName;
        }

        #endregion

        #region Properties

        internal string ItemName
        {
            get { return _itemName; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Embeds a copy of a file in the item (the file is read now).
        /// </summary>
        public object EmbedObject(EMBED_TYPE type, string className, string source, string name)
        {
            if (!File.Exists(source))
            {
                throw new COMException("File not found: " + source);
            }
            _attachments.Add(new KeyValuePair<string, byte[]>(Path.GetFileName(source), File.ReadAllBytes(source)));
            return source;
        }

        internal void Render(StringBuilder text, string attachmentDirectory)
        {
            if (_attachments.Count > 0)
            {
                Directory.CreateDirectory(attachmentDirectory);
            }
            List<string> used = new List<string>();
            foreach (KeyValuePair<string, byte[]> attachment in _attachments)
            {
                string fileName = NotesDatabase.SafeName(attachment.Key);
                int copy = 1;
                while (used.Contains(fileName.ToLowerInvariant()))
                {
                    copy++;
                    fileName = Path.GetFileNameWithoutExtension(attachment.Key) + " (" + copy + ")" + Path.GetExtension(attachment.Key);
                    fileName = NotesDatabase.SafeName(fileName);
                }
                used.Add(fileName.ToLowerInvariant());
                File.WriteAllBytes(Path.Combine(attachmentDirectory, fileName), attachment.Value);
                text.AppendLine("Attachment: " + fileName + " (" + attachment.Value.Length + " bytes) in " + Path.GetFileName(attachmentDirectory));
            }
        }

        #endregion
    }

    #endregion
}
