// Stand-in for Aspose.Email.MailMessage, MailAddress, MailAddressCollection and Attachment
// (Aspose.Email, paid licence: not used). A MIME message loaded from an .eml file; hands on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    public class MailAddress
    {
        #region Properties

        private readonly string _displayName;
        private readonly string _address;

        public string DisplayName { get { return _displayName; } }
        public string Address { get { return _address; } }

        #endregion

        public MailAddress(string address, string displayName)
        {
            _address = address;
            _displayName = displayName;
        }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        internal MailAddressCollection(InternetAddressList list)
        {
            foreach (MailboxAddress mailbox in list.Mailboxes)
            {
                Add(new MailAddress(mailbox.Address, mailbox.Name));
            }
        }
    }

    public class Attachment
    {
        #region Properties

        private readonly string _name;
        private readonly byte[] _content;

        public string Name { get { return _name; } }

        #endregion

        internal Attachment(string name, byte[] content)
        {
            _name = name;
            _content = content;
        }

        public void Save(string fileName)
        {
            File.WriteAllBytes(fileName, _content);
        }
    }

    public class MailMessage
    {
        #region Properties

        private readonly MimeMessage _mime;
        private readonly List<Attachment> _attachments = new List<Attachment>();

        public string Subject { get { return _mime.Subject; } }
        public DateTime Date { get { return _mime.Date.LocalDateTime; } }
        public MailAddress From
        {
            get
            {
                foreach (MailboxAddress mailbox in _mime.From.Mailboxes)
                {
                    return new MailAddress(mailbox.Address, mailbox.Name);
                }
                return new MailAddress("", "");
            }
        }
        /// <summary>
        /// Each read builds a new list from the MIME headers, so adding to the returned list leaves
        /// the message unchanged, unlike Aspose.Email, where message.To.Add adds a recipient.
        /// </summary>
        public MailAddressCollection To { get { return new MailAddressCollection(_mime.To); } }
        public MailAddressCollection CC { get { return new MailAddressCollection(_mime.Cc); } }
        public MailAddressCollection Bcc { get { return new MailAddressCollection(_mime.Bcc); } }
        public List<Attachment> Attachments { get { return _attachments; } }
        internal MimeMessage Mime { get { return _mime; } }

        #endregion

        private MailMessage(MimeMessage mime)
        {
            _mime = mime;
            foreach (MimeEntity entity in mime.Attachments)
            {
                MimePart part = entity as MimePart;
                if (part == null || part.Content == null)
                {
                    continue;
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    part.Content.DecodeTo(stream);
                    _attachments.Add(new Attachment(part.FileName ?? "attachment", stream.ToArray()));
                }
            }
        }

        public static MailMessage Load(string fileName)
        {
            // Only MIME content is parsed here, through MimeKit; Aspose.Email's MailMessage.Load
            // also reads other formats such as Outlook MSG files.
            return new MailMessage(MimeMessage.Load(fileName));
        }

        public void Save(string fileName, SaveOptions options)
        {
            MapiFileWriter.WriteMime(_mime, fileName, options.SaveType);
        }
    }
}
