/*
 * Builds an RTF document from a saved .msg file. ConvertMessage reads the headers, attachment
 * names and body through MsgReader. WriteRtf writes them as bold-labelled header lines, one empty
 * paragraph and then the body lines. Initialize must run first: otherwise fontName is null, which
 * escapes to an empty font name, and fontSize is 0, giving \fs0. RtfEscape keeps the written text
 * within ASCII, and HtmlToText supplies a plain body when the message has only HTML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MsgReader.Outlook;

namespace RenbeRel
{
    // The project's own converter that SaveData keeps as documentConverter: turns the .msg of an item that SaveData
    // has just written into a Word document of the item's headers and body: an RTF document, under the .doc or .rtf
    // name the export type gives (Word and LibreOffice open both).
    public class DocumentConverter
    {
        #region Fields

        private string fontName;
        private int fontSize;

        #endregion

        #region Members called by SaveData

        public void Initialize()
        {
            this.fontName = "Calibri";
            // The size is in points; WriteRtf doubles it because \fs takes half-points, so 11
            // becomes \fs22.
            this.fontSize = 11;
        }

        public void ConvertMessage(string msgFile, string exportType, string targetFile)
        {
            List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
            string body = "";
            using (Storage.Message message = new Storage.Message(msgFile))
            {
                // From is the display name, followed by the address in angle brackets when one
                // exists. It is empty when the message has no sender.
                string from = message.Sender != null ? message.Sender.DisplayName : "";
                if (message.Sender != null && !string.IsNullOrEmpty(message.Sender.Email))
                {
                    from += " <" + message.Sender.Email + ">";
                }
                headers.Add(new KeyValuePair<string, string>("From:", from));
                // Falls back to the received time when no sent time is stored, and leaves the
                // value empty when neither exists. The local time is formatted with the current
                // culture.
                DateTimeOffset? sent = message.SentOn ?? message.ReceivedOn;
                headers.Add(new KeyValuePair<string, string>("Sent:", sent.HasValue ? sent.Value.LocalDateTime.ToString() : ""));
                // To is always listed, even when empty, while CC and BCC appear only when they
                // have recipients.
                headers.Add(new KeyValuePair<string, string>("To:", message.GetEmailRecipients(RecipientType.To, false, false)));
                string cc = message.GetEmailRecipients(RecipientType.Cc, false, false);
                if (!string.IsNullOrEmpty(cc))
                {
                    headers.Add(new KeyValuePair<string, string>("CC:", cc));
                }
                string bcc = message.GetEmailRecipients(RecipientType.Bcc, false, false);
                if (!string.IsNullOrEmpty(bcc))
                {
                    headers.Add(new KeyValuePair<string, string>("BCC:", bcc));
                }
                headers.Add(new KeyValuePair<string, string>("Subject:", message.Subject));
                List<string> names = new List<string>();
                // Embedded messages are listed by subject and file attachments by file name; any
                // other attachment kind is left out.
                foreach (object attachment in message.Attachments)
                {
                    if (attachment is Storage.Attachment)
                    {
                        names.Add(((Storage.Attachment)attachment).FileName);
                    }
                    else if (attachment is Storage.Message)
                    {
                        names.Add(((Storage.Message)attachment).Subject);
                    }
                }
                if (names.Count > 0)
                {
                    headers.Add(new KeyValuePair<string, string>("Attachments:", string.Join(", ", names)));
                }
                body = message.BodyText;
                // HTML is converted only when the plain-text body is empty.
                if (string.IsNullOrEmpty(body) && !string.IsNullOrEmpty(message.BodyHtml))
                {
                    body = this.HtmlToText(message.BodyHtml);
                }
            }
            // CRLF and lone CR become LF, and trailing newlines are removed so no empty paragraphs
            // close the document. For example, "a\r\nb\r\n" gives ["a", "b"], and a null body
            // gives one empty line.
            string[] lines = (body ?? "").Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n').Split('\n');
            this.WriteRtf(headers, lines, targetFile);
        }

        #endregion

        #region Writers

        private void WriteRtf(List<KeyValuePair<string, string>> headers, string[] lines, string targetFile)
        {
            StringBuilder rtf = new StringBuilder();
            rtf.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1{\\fonttbl{\\f0\\fswiss " + this.RtfEscape(this.fontName) + ";}}\r\n");
            rtf.Append("\\f0\\fs" + (this.fontSize * 2).ToString() + "\r\n");
            foreach (KeyValuePair<string, string> header in headers)
            {
                rtf.Append("{\\b " + this.RtfEscape(header.Key) + "} " + this.RtfEscape(header.Value) + "\\par\r\n");
            }
            rtf.Append("\\par\r\n");
            foreach (string line in lines)
            {
                rtf.Append(this.RtfEscape(line) + "\\par\r\n");
            }
            rtf.Append("}");
            // ASCII is enough because RtfEscape emits only chars from 32 to 127 and escape
            // sequences.
            File.WriteAllText(targetFile, rtf.ToString(), Encoding.ASCII);
        }

        private string RtfEscape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text ?? "")
            {
                // Control characters below 32 other than tab are dropped, so no stray line break
                // can enter a paragraph.
                if (c == '\\' || c == '{' || c == '}')
                {
                    escaped.Append('\\').Append(c);
                }
                else if (c == '\t')
                {
                    escaped.Append("\\tab ");
                }
                else if (c > 127)
                {
                    escaped.Append("\\u" + ((short)c).ToString() + "?");
                }
                else if (c >= 32)
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        private string HtmlToText(string html)
        {
            // Removes head, style and script elements together with their content. The
            // backreference makes each match end at the closing tag of the same name.
            string text = Regex.Replace(html, "<(head|style|script)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Whitespace is collapsed before tags are turned into breaks. Line breaks in the
            // source therefore vanish, and only the tags in the next step start new lines.
            text = Regex.Replace(text, "\\s+", " ");
            text = Regex.Replace(text, "<(br|/p|/div|/tr|/h[1-6])[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", "");
            // Entities are decoded only after all tags are removed, so a decoded "&lt;" is kept as
            // text rather than stripped as markup.
            return WebUtility.HtmlDecode(text).Trim();
        }

        #endregion
    }
}
