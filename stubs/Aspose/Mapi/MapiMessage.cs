// Stand-in for Aspose.Email.Mapi.MapiMessage (Aspose.Email, paid licence: not used).
// An Outlook item as the program reads it: subject, sender, delivery time, message class, bodies,
// recipients, attachments and the item's own fields (contact, appointment, task) in a property bag.
// Saving hands on to MsgKit (.msg) and MimeKit (EML, EMLX, HTML, MHTML) through MapiFileWriter.
using System;
using System.Collections.Generic;
using Aspose.Email;

namespace Aspose.Email.Mapi
{
    public enum BodyContentType
    {
        PlainText,
        Html,
        Rtf
    }

    public enum MapiRecipientType
    {
        MAPI_ORIG = 0,
        MAPI_TO = 1,
        MAPI_CC = 2,
        MAPI_BCC = 3
    }

    public class MapiRecipient
    {
        #region Properties

        private string _displayName;
        private string _emailAddress;
        private MapiRecipientType _recipientType;

        public string DisplayName { get { return _displayName; } set { _displayName = value; } }
        public string EmailAddress { get { return _emailAddress; } set { _emailAddress = value; } }
        public MapiRecipientType RecipientType { get { return _recipientType; } set { _recipientType = value; } }

        #endregion

        public MapiRecipient(string displayName, string emailAddress, MapiRecipientType recipientType)
        {
            _displayName = displayName;
            _emailAddress = emailAddress;
            _recipientType = recipientType;
        }
    }

    public class MapiAttachment
    {
        #region Properties

        private string _fileName;
        private byte[] _binaryData;

        public string FileName { get { return _fileName; } set { _fileName = value; } }
        public byte[] BinaryData { get { return _binaryData; } set { _binaryData = value; } }

        #endregion

        public MapiAttachment(string fileName, byte[] binaryData)
        {
            _fileName = fileName;
            _binaryData = binaryData ?? new byte[0];
        }

        public void Save(string fileName)
        {
            System.IO.File.WriteAllBytes(fileName, _binaryData);
        }
    }

    /// <summary>Fields the items (mail, contact, appointment, task) share; item-specific fields live in the property bag.</summary>
    public abstract class MapiMessageItemBase
    {
        #region Properties

        private string _subject;
        private string _body;
        private string _bodyHtml;
        private string _bodyRtf;
        private List<MapiRecipient> _recipients = new List<MapiRecipient>();
        private List<MapiAttachment> _attachments = new List<MapiAttachment>();
        private MapiPropertyBag _properties = new MapiPropertyBag();
        private MapiMessage _source;

        public string Subject { get { return _subject; } set { _subject = value; } }
        public string Body { get { return _body; } set { _body = value; } }
        public string BodyHtml { get { return _bodyHtml; } set { _bodyHtml = value; } }
        public string BodyRtf { get { return _bodyRtf; } set { _bodyRtf = value; } }
        public List<MapiRecipient> Recipients { get { return _recipients; } }
        public List<MapiAttachment> Attachments { get { return _attachments; } }
        /// <summary>
        /// In this stub an item's own fields sit in an internal bag keyed by field names such as
        /// "GivenName" or "HomeAddress.City", unlike Aspose.Email, where MapiMessage.Properties is
        /// a public MapiPropertyCollection keyed by numeric MAPI property tags.
        /// </summary>
        internal MapiPropertyBag Properties { get { return _properties; } }
        /// <summary>The message a contact, appointment or task was read from (sender, delivery time, class for saving).</summary>
        internal MapiMessage Source { get { return _source; } set { _source = value; } }

        /// <summary>The body the item was written with: HTML if it has one, RTF if it has only that, else plain text.</summary>
        public BodyContentType BodyType
        {
            get
            {
                if (!string.IsNullOrEmpty(_bodyHtml))
                {
                    return BodyContentType.Html;
                }
                if (!string.IsNullOrEmpty(_bodyRtf) && string.IsNullOrEmpty(_body))
                {
                    return BodyContentType.Rtf;
                }
                return BodyContentType.PlainText;
            }
        }

        #endregion

        internal void CopyFrom(MapiMessageItemBase source)
        {
            _subject = source._subject;
            _body = source._body;
            _bodyHtml = source._bodyHtml;
            _bodyRtf = source._bodyRtf;
            _recipients = source._recipients;
            _attachments = source._attachments;
            _properties = source._properties;
        }
    }

    public class MapiMessage : MapiMessageItemBase
    {
        #region Properties

        private string _senderName;
        private string _senderEmailAddress;
        private DateTime _deliveryTime;
        private string _messageClass = "IPM.Note";

        public string SenderName { get { return _senderName; } set { _senderName = value; } }
        public string SenderEmailAddress { get { return _senderEmailAddress; } set { _senderEmailAddress = value; } }
        public DateTime DeliveryTime { get { return _deliveryTime; } set { _deliveryTime = value; } }
        public string MessageClass { get { return _messageClass; } set { _messageClass = value; } }

        #endregion

        #region Items

        /// <summary>The contact, appointment or task this item is, by its message class; any other item is the message itself.</summary>
        public MapiMessageItemBase ToMapiMessageItem()
        {
            string messageClass = (_messageClass ?? "").ToUpperInvariant();
            MapiMessageItemBase item;
            if (messageClass.StartsWith("IPM.CONTACT"))
            {
                item = new MapiContact();
            }
            else if (messageClass.StartsWith("IPM.APPOINTMENT") || messageClass.StartsWith("IPM.SCHEDULE.MEETING"))
            {
                item = new MapiCalendar();
            }
            else if (messageClass.StartsWith("IPM.TASK"))
            {
                item = new MapiTask();
            }
            else
            {
                return this;
            }
            item.CopyFrom(this);
            item.Source = this;
            return item;
        }

        #endregion

        #region Save

        /// <summary>Writes an Outlook .msg file.</summary>
        public void Save(string fileName)
        {
            MapiFileWriter.WriteMsg(this, fileName);
        }

        public void Save(string fileName, SaveOptions options)
        {
            switch (options.SaveType)
            {
                case MailMessageSaveType.EmlxFormat:
                    MapiFileWriter.WriteEmlx(this, fileName);
                    break;
                case MailMessageSaveType.HtmlFormat:
                    MapiFileWriter.WriteHtml(this, fileName);
                    break;
                case MailMessageSaveType.MHtmlFormat:
                    MapiFileWriter.WriteMhtml(this, fileName);
                    break;
                default:
                    MapiFileWriter.WriteEml(this, fileName);
                    break;
            }
        }

        #endregion
    }

    /// <summary>Item fields by name (as written in the store file), e.g. "GivenName", "HomeAddress.City", "StartDate".</summary>
    internal class MapiPropertyBag : Dictionary<string, string>
    {
        public string Get(string name)
        {
            string value;
            return TryGetValue(name, out value) ? value : null;
        }

        public DateTime GetDate(string name)
        {
            DateTime value;
            string text = Get(name);
            if (text != null && DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out value))
            {
                return value;
            }
            return DateTime.MinValue;
        }
    }
}
