// Stands in for the EWS Managed API (Microsoft.Exchange.WebServices.Data) items: Item with its body,
// attachments and extended properties; EmailMessage (MIME content), Appointment and Task. Save writes
// one readable XML file per item into the folder's directory of the local mailbox store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    #region Body, MIME, extended properties
    public enum BodyType
    {
        HTML,
        Text
    }

    public sealed class MessageBody
    {
        private BodyType _bodyType;
        private string _text;

        public MessageBody(BodyType bodyType, string text)
        {
            _bodyType = bodyType;
            _text = text;
        }

        public BodyType BodyType
        {
            get { return _bodyType; }
        }

        public string Text
        {
            get { return _text; }
        }

        public static implicit operator MessageBody(string textBody)
        {
            return new MessageBody(BodyType.Text, textBody);
        }

        public override string ToString()
        {
            return _text ?? "";
        }
    }

    public sealed class MimeContent
    {
        private string _characterSet;
        private byte[] _content;

        public MimeContent(string characterSet, byte[] content)
        {
            _characterSet = characterSet;
            _content = content;
        }

        public string CharacterSet
        {
            get { return _characterSet; }
        }

        public byte[] Content
        {
            get { return _content; }
        }
    }

    public enum MapiPropertyType
    {
        Integer,
        SystemTime
    }

    public sealed class ExtendedPropertyDefinition
    {
        private int _tag;
        private MapiPropertyType _mapiType;

        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            _tag = tag;
            _mapiType = mapiType;
        }

        public int Tag
        {
            get { return _tag; }
        }

        public MapiPropertyType MapiType
        {
            get { return _mapiType; }
        }
    }
    #endregion

    #region Attachments
    public sealed class FileAttachment
    {
        private string _name;
        private byte[] _content;

        internal FileAttachment(string name, byte[] content)
        {
            _name = name;
            _content = content;
        }

        public string Name
        {
            get { return _name; }
        }

        public byte[] Content
        {
            get { return _content; }
        }
    }

    public sealed class AttachmentCollection : List<FileAttachment>
    {
        public FileAttachment AddFileAttachment(string name, byte[] content)
        {
            FileAttachment attachment = new FileAttachment(name, content);
            Add(attachment);
            return attachment;
        }
    }
    #endregion

    #region Item
    public abstract class Item
    {
        private ExchangeService _service;
        private string _itemClass;
        private string _subject;
        private MessageBody _body;
        private AttachmentCollection _attachments = new AttachmentCollection();
        private Dictionary<ExtendedPropertyDefinition, object> _extendedProperties = new Dictionary<ExtendedPropertyDefinition, object>();
        private string _savedFile;

        protected Item(ExchangeService service, string itemClass)
        {
            _service = service;
            _itemClass = itemClass;
        }

        public ExchangeService Service
        {
            get { return _service; }
        }

        public string ItemClass
        {
            get { return _itemClass; }
            set { _itemClass = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public MessageBody Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public AttachmentCollection Attachments
        {
            get { return _attachments; }
        }

        public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
        {
            foreach (ExtendedPropertyDefinition key in new List<ExtendedPropertyDefinition>(_extendedProperties.Keys))
            {
                if (key.Tag == extendedPropertyDefinition.Tag)
                {
                    _extendedProperties.Remove(key);
                }
            }
            _extendedProperties[extendedPropertyDefinition] = value;
        }

        protected object GetExtendedProperty(int tag)
        {
            foreach (KeyValuePair<ExtendedPropertyDefinition, object> pair in _extendedProperties)
            {
                if (pair.Key.Tag == tag)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        /// <summary>Saves the item as a new item of the given folder (one XML file in its directory).</summary>
        public void Save(FolderId parentFolderId)
        {
            if (_savedFile != null)
            {
                throw new InvalidOperationException("This operation can't be performed because this service object already has an ID. To update this service object, use the Update() method instead.");
            }
            string folderPath = MailboxStore.FolderPath(_service, parentFolderId);
            XElement item = new XElement("Item", new XAttribute("ItemClass", _itemClass ?? ""));
            WriteProperties(item);
            _savedFile = MailboxStore.SaveItem(folderPath, item);
        }

        protected virtual void WriteProperties(XElement item)
        {
            Add(item, "Subject", _subject);
            if (_body != null)
            {
                item.Add(new XElement("Body", new XAttribute("BodyType", _body.BodyType), _body.Text ?? ""));
            }
            foreach (KeyValuePair<ExtendedPropertyDefinition, object> pair in _extendedProperties)
            {
                item.Add(new XElement("ExtendedProperty",
                    new XAttribute("Tag", "0x" + pair.Key.Tag.ToString("X4")),
                    new XAttribute("Type", pair.Key.MapiType),
                    FormatValue(pair.Value)));
            }
            foreach (FileAttachment attachment in _attachments)
            {
                byte[] content = attachment.Content ?? new byte[0];
                item.Add(new XElement("Attachment",
                    new XAttribute("Name", attachment.Name ?? ""),
                    new XAttribute("Size", content.Length),
                    Convert.ToBase64String(content)));
            }
        }

        protected static void Add(XElement item, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                item.Add(new XElement(name, value));
            }
        }

        protected static void Add(XElement item, string name, DateTime? value)
        {
            if (value.HasValue)
            {
                item.Add(new XElement(name, FormatValue(value.Value)));
            }
        }

        protected static string FormatValue(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
    #endregion

    #region EmailMessage
    public class EmailMessage : Item
    {
        private const int PidTagMessageDeliveryTime = 0x0E06;
        private const int PidTagMessageFlags = 0x0E07;
        private MimeContent _mimeContent;

        public EmailMessage(ExchangeService service)
            : base(service, "IPM.Note")
        {
        }

        public MimeContent MimeContent
        {
            get { return _mimeContent; }
            set { _mimeContent = value; }
        }

        protected override void WriteProperties(XElement item)
        {
            MimeKit.MimeMessage message = null;
            if (_mimeContent != null && _mimeContent.Content != null)
            {
                // the server takes the message's properties from its MIME content
                using (MemoryStream stream = new MemoryStream(_mimeContent.Content))
                {
                    message = MimeKit.MimeMessage.Load(stream);
                }
                if (string.IsNullOrEmpty(Subject))
                {
                    Subject = message.Subject;
                }
                if (Body == null)
                {
                    if (message.HtmlBody != null)
                    {
                        Body = new MessageBody(BodyType.HTML, message.HtmlBody);
                    }
                    else if (message.TextBody != null)
                    {
                        Body = new MessageBody(BodyType.Text, message.TextBody);
                    }
                }
            }
            base.WriteProperties(item);
            if (message != null)
            {
                Add(item, "From", message.From.ToString());
                Add(item, "ToRecipients", message.To.ToString());
                Add(item, "CcRecipients", message.Cc.ToString());
                Add(item, "DateTimeSent", message.Date == DateTimeOffset.MinValue ? (DateTime?)null : message.Date.LocalDateTime);
                foreach (MimeKit.MimeEntity attachment in message.Attachments)
                {
                    MimeKit.MimePart part = attachment as MimeKit.MimePart;
                    item.Add(new XElement("MimeAttachment", part != null ? part.FileName : attachment.ContentType.MimeType));
                }
            }
            object delivery = GetExtendedProperty(PidTagMessageDeliveryTime);
            Add(item, "DateTimeReceived", delivery is DateTime ? (DateTime?)delivery : DateTime.Now);
            object flags = GetExtendedProperty(PidTagMessageFlags);
            Add(item, "IsRead", flags == null ? null : ((Convert.ToInt32(flags, CultureInfo.InvariantCulture) & 1) == 1 ? "true" : "false"));
            if (message != null)
            {
                Encoding encoding;
                try
                {
                    encoding = Encoding.GetEncoding(_mimeContent.CharacterSet ?? "UTF-8");
                }
                catch (ArgumentException)
                {
                    encoding = Encoding.UTF8;
                }
                item.Add(new XElement("MimeContent", new XAttribute("CharacterSet", encoding.WebName), encoding.GetString(_mimeContent.Content)));
            }
        }
    }
    #endregion

    #region Appointment, Task
    public class Appointment : Item
    {
        private DateTime _start;
        private DateTime _end;
        private string _location;

        public Appointment(ExchangeService service)
            : base(service, "IPM.Appointment")
        {
        }

        public DateTime Start
        {
            get { return _start; }
            set { _start = value; }
        }

        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        protected override void WriteProperties(XElement item)
        {
            base.WriteProperties(item);
            Add(item, "Start", _start);
            Add(item, "End", _end);
            Add(item, "Location", _location);
        }
    }

    public class Task : Item
    {
        private DateTime? _startDate;
        private DateTime? _dueDate;

        public Task(ExchangeService service)
            : base(service, "IPM.Task")
        {
        }

        public DateTime? StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public DateTime? DueDate
        {
            get { return _dueDate; }
            set { _dueDate = value; }
        }

        protected override void WriteProperties(XElement item)
        {
            base.WriteProperties(item);
            Add(item, "StartDate", _startDate);
            Add(item, "DueDate", _dueDate);
        }
    }
    #endregion
}
