// Stand-in for Aspose.Email.Storage.Pst.FolderInfo and MessageInfo (Aspose.Email, paid licence: not used).
// A folder and an item of the plain XML container file that PersonalStorage keeps (see PersonalStorage.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public class FolderInfo
    {
        #region Properties

        private readonly PersonalStorage _storage;
        private readonly XElement _element;

        public string DisplayName { get { return (string)_element.Attribute("name") ?? ""; } }
        public string ContainerClass { get { return (string)_element.Attribute("class") ?? ""; } }
        /// <summary>
        /// EntryId gives the ASCII bytes of the folder's decimal id attribute, so id "2" gives the
        /// single byte 0x32. A real PST gives a binary MAPI entry id instead. GetFolderById in this
        /// stub expects the same ASCII form back.
        /// </summary>
        public byte[] EntryId { get { return Encoding.ASCII.GetBytes((string)_element.Attribute("id") ?? ""); } }
        public int ContentCount { get { return _element.Elements("Message").Count(); } }

        #endregion

        internal FolderInfo(PersonalStorage storage, XElement element)
        {
            _storage = storage;
            _element = element;
        }

        #region Contents

        public List<MessageInfo> GetContents()
        {
            return EnumerateMessages().ToList();
        }

        public IEnumerable<MessageInfo> EnumerateMessages()
        {
            foreach (XElement message in _element.Elements("Message").ToList())
            {
                yield return new MessageInfo(message);
            }
        }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            foreach (XElement folder in _element.Elements("Folder").ToList())
            {
                yield return new FolderInfo(_storage, folder);
            }
        }

        /// <summary>The display names from below the root folder down to this one, each after a backslash ("\Inbox\Sub"); "" for the root.</summary>
        public string RetrieveFullPath()
        {
            StringBuilder path = new StringBuilder();
            for (XElement folder = _element; folder.Parent != null && folder.Parent.Name == "Folder"; folder = folder.Parent)
            {
                path.Insert(0, "\\" + ((string)folder.Attribute("name") ?? ""));
            }
            return path.ToString();
        }

        #endregion

        #region Add

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, ContainerClass.Length == 0 ? "IPF.Note" : ContainerClass);
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A folder needs a name.", "name");
            }
            if (EnumerateFolders().Any(f => f.DisplayName == name))
            {
                throw new InvalidOperationException("The folder " + name + " already exists.");
            }
            XElement folder = new XElement("Folder", new XAttribute("id", _storage.NewId()), new XAttribute("name", name), new XAttribute("class", containerClass ?? ""));
            _element.Add(folder);
            _storage.Changed = true;
            return new FolderInfo(_storage, folder);
        }

        public void AddMessage(MapiMessage message)
        {
            _element.Add(MessageInfo.Write(message, _storage.NewId()));
            _storage.Changed = true;
        }

        #endregion
    }

    /// <summary>
    /// Unlike Aspose's MessageInfo, which offers properties such as Subject, this stub exposes no
    /// public members. A message's fields can only be reached through
    /// PersonalStorage.ExtractMessage, which rebuilds a MapiMessage from the wrapped XML element.
    /// </summary>
    public class MessageInfo
    {
        #region Properties

        private readonly XElement _element;

        internal XElement Element { get { return _element; } }

        #endregion

        internal MessageInfo(XElement element)
        {
            _element = element;
        }

        #region Store file form of a message

        private static readonly string[] MessageFields = { "Subject", "SenderName", "SenderEmailAddress", "DeliveryTime", "Body", "BodyHtml", "BodyRtf", "Recipient", "Attachment" };

        internal static MapiMessage Read(XElement element)
        {
            MapiMessage message = new MapiMessage();
            message.MessageClass = (string)element.Attribute("class") ?? "IPM.Note";
            message.Subject = (string)element.Element("Subject");
            message.SenderName = (string)element.Element("SenderName");
            message.SenderEmailAddress = (string)element.Element("SenderEmailAddress");
            message.Body = (string)element.Element("Body");
            message.BodyHtml = (string)element.Element("BodyHtml");
            message.BodyRtf = (string)element.Element("BodyRtf");
            DateTime deliveryTime;
            if (DateTime.TryParse((string)element.Element("DeliveryTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out deliveryTime))
            {
                message.DeliveryTime = deliveryTime;
            }
            foreach (XElement recipient in element.Elements("Recipient"))
            {
                MapiRecipientType type;
                if (!Enum.TryParse("MAPI_" + ((string)recipient.Attribute("type") ?? "TO").ToUpperInvariant(), out type))
                {
                    type = MapiRecipientType.MAPI_TO;
                }
                message.Recipients.Add(new MapiRecipient((string)recipient.Attribute("name"), (string)recipient.Attribute("address"), type));
            }
            foreach (XElement attachment in element.Elements("Attachment"))
            {
                message.Attachments.Add(new MapiAttachment((string)attachment.Attribute("name"), Convert.FromBase64String(attachment.Value.Trim())));
            }
            foreach (XElement field in element.Elements().Where(e => !MessageFields.Contains(e.Name.LocalName)))
            {
                message.Properties[field.Name.LocalName] = field.Value;
            }
            return message;
        }

        internal static XElement Write(MapiMessage message, string id)
        {
            XElement element = new XElement("Message", new XAttribute("id", id), new XAttribute("class", message.MessageClass ?? "IPM.Note"));
            AddField(element, "Subject", message.Subject);
            AddField(element, "SenderName", message.SenderName);
            AddField(element, "SenderEmailAddress", message.SenderEmailAddress);
            if (message.DeliveryTime != DateTime.MinValue)
            {
                AddField(element, "DeliveryTime", message.DeliveryTime.ToString("s", CultureInfo.InvariantCulture));
            }
            AddField(element, "Body", message.Body);
            AddField(element, "BodyHtml", message.BodyHtml);
            AddField(element, "BodyRtf", message.BodyRtf);
            foreach (MapiRecipient recipient in message.Recipients)
            {
                element.Add(new XElement("Recipient", new XAttribute("type", recipient.RecipientType.ToString().Substring(5)), new XAttribute("name", recipient.DisplayName ?? ""), new XAttribute("address", recipient.EmailAddress ?? "")));
            }
            foreach (MapiAttachment attachment in message.Attachments)
            {
                element.Add(new XElement("Attachment", new XAttribute("name", attachment.FileName ?? ""), Convert.ToBase64String(attachment.BinaryData)));
            }
            foreach (KeyValuePair<string, string> field in message.Properties)
            {
                AddField(element, field.Key, field.Value);
            }
            return element;
        }

        private static void AddField(XElement element, string name, string value)
        {
            if (value != null)
            {
                element.Add(new XElement(name, value));
            }
        }

        #endregion
    }
}
