// Stand-in for Lotus Notes / Domino (a host program driven through its `Domino` COM library), which is not here.
// A plain stand-in, not a Notes engine: it keeps each database created from a template as a folder named like the
// .nsf path, with one readable text file per saved document (its items, MIME headers and body, and beside it its
// embedded attachments) under the Notes folder the document was put in. Templates hold no design here, so any
// .ntf name opens as a template; there is no ID file (Initialize takes any password) and no mail router (Send only
// stamps the document as posted). Only the members ExportNSFLib calls.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Domino
{
    #region Enums

    public enum EOL_TYPE
    {
        EOL_ANY
    }

    public enum MIME_ENCODING
    {
        ENC_NONE
    }

    public enum EMBED_TYPE
    {
        EMBED_ATTACHMENT
    }

    public enum ACLLEVEL
    {
        ACLLEVEL_READER
    }

    #endregion

    #region NotesSession

    public class NotesSession
    {
        #region Fields

        private bool _initialized;
        private bool _convertMime = true;

        #endregion

        #region Properties

        public string UserName
        {
            get { return Environment.UserName; }
        }

        /// <summary>
        /// Whether MIME items are shown converted to rich text.
        /// </summary>
        public bool ConvertMime
        {
            get { return _convertMime; }
            set { _convertMime = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the session; the stand-in has no ID file to unlock, so any password is taken.
        /// </summary>
        public void Initialize(string password)
        {
            _initialized = true;
        }

        public NotesDbDirectory GetDbDirectory(string serverName)
        {
            this.CheckInitialized();
            return new NotesDbDirectory(serverName);
        }

        public NotesStream CreateStream()
        {
            this.CheckInitialized();
            return new NotesStream();
        }

        private void CheckInitialized()
        {
            if (!_initialized)
            {
                throw new COMException("Notes session is not initialized");
            }
        }

        #endregion
    }

    #endregion

    #region NotesDbDirectory

    public class NotesDbDirectory
    {
        #region Fields

        private string _server;

        #endregion

        #region Constructor

        internal NotesDbDirectory(string server)
        {
            _server = server;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens a database of the directory; here only templates (.ntf), which every installation has.
        /// </summary>
        public NotesDatabase OpenDatabase(string dbfile, bool failover)
        {
            if (string.IsNullOrEmpty(dbfile) || !dbfile.EndsWith(".ntf", StringComparison.OrdinalIgnoreCase))
            {
                throw new COMException("File does not exist: " + dbfile);
            }
            return new NotesDatabase(_server, dbfile, true);
        }

        #endregion
    }

    #endregion

    #region NotesStream

    /// <summary>
    /// A stream of text written before it becomes a MIME entity's content.
    /// </summary>
    public class NotesStream
    {
        #region Fields

        private StringBuilder _text = new StringBuilder();
        private bool _closed;

        #endregion

        #region Methods

        public void WriteText(string text, EOL_TYPE eol)
        {
            if (_closed)
            {
                throw new COMException("Stream is closed");
            }
            _text.Append(text);
        }

        public void Close()
        {
            _closed = true;
        }

        internal string ReadAll()
        {
            return _text.ToString();
        }

        #endregion
    }

    #endregion
}
