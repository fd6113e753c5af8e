// Stand-in for Aspose.Email.Storage.Mbox.MboxStorageWriter and MboxrdStorageWriter (Aspose.Email, paid licence: not used).
// Appends messages to an mbox file in mboxrd form: a "From " separator line before each message, every body line
// that starts with ">*From " gets one more ">", a blank line after each message. The message is written by MimeKit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    public abstract class MboxStorageWriter : IDisposable
    {
        #region Properties

        private Stream _stream;

        #endregion

        protected MboxStorageWriter(string fileName, bool append)
        {
            _stream = new FileStream(fileName, append ? FileMode.Append : FileMode.Create, FileAccess.Write);
        }

        public void WriteMessage(MailMessage message)
        {
            byte[] text;
            using (MemoryStream stream = new MemoryStream())
            {
                FormatOptions options = FormatOptions.Default.Clone();
                options.NewLineFormat = NewLineFormat.Unix;
                message.Mime.WriteTo(options, stream);
                text = stream.ToArray();
            }
            string sender = message.Mime.From.Mailboxes.Select(m => m.Address).FirstOrDefault(a => !string.IsNullOrEmpty(a)) ?? "MAILER-DAEMON";
            DateTime date = message.Mime.Date == DateTimeOffset.MinValue ? DateTime.UtcNow : message.Mime.Date.UtcDateTime;
            string separator = "From " + sender.Replace(' ', '_') + " " + string.Format(CultureInfo.InvariantCulture, "{0:ddd MMM} {1,2} {0:HH:mm:ss yyyy}", date, date.Day) + "\n";
            Write(Encoding.ASCII.GetBytes(separator));
            Write(Quote(text));
            if (text.Length > 0 && text[text.Length - 1] != (byte)'\n')
            {
                Write(new[] { (byte)'\n' });
            }
            Write(new[] { (byte)'\n' });
            _stream.Flush();
        }

        /// <summary>mboxrd quoting: a line of the form ">*From " gets one more leading ">".</summary>
        protected abstract byte[] Quote(byte[] message);

        private void Write(byte[] bytes)
        {
            _stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            if (_stream != null)
            {
                _stream.Dispose();
                _stream = null;
            }
        }
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        public MboxrdStorageWriter(string fileName, bool append) : base(fileName, append)
        {
        }

        protected override byte[] Quote(byte[] message)
        {
            MemoryStream quoted = new MemoryStream(message.Length + 64);
            int lineStart = 0;
            while (lineStart < message.Length)
            {
                int i = lineStart;
                while (i < message.Length && message[i] == (byte)'>')
                {
                    i++;
                }
                if (i + 5 <= message.Length && message[i] == (byte)'F' && message[i + 1] == (byte)'r' && message[i + 2] == (byte)'o' && message[i + 3] == (byte)'m' && message[i + 4] == (byte)' ')
                {
                    quoted.WriteByte((byte)'>');
                }
                int lineEnd = Array.IndexOf(message, (byte)'\n', lineStart);
                lineEnd = lineEnd < 0 ? message.Length : lineEnd + 1;
                quoted.Write(message, lineStart, lineEnd - lineStart);
                lineStart = lineEnd;
            }
            return quoted.ToArray();
        }
    }
}
