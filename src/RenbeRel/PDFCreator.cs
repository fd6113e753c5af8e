/*
 * Turns an email, given either as a MailMessage or as a MapiMessage, into a PDF by way of a
 * temporary HTML file and an external wkhtmltopdf.exe. Each CreatePDFFromHTMLFile overload builds
 * an HTML header of sender, date, recipients, subject and attachment names. It uses a GetReciepent
 * overload to join the addresses and saves each attachment into tempPath. It then saves the
 * message body as HTML under a random ten-digit name from GetFormNumber, puts the header bytes in
 * front of that file through prepend and Combine, runs the converter on it and deletes it. The two
 * conversion methods, both GetReciepent overloads and prepend catch and drop every exception, so
 * their callers get no sign of failure.
 */
using Aspose.Email;
using System;
using System.IO;
using Aspose.Email.Mapi;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenbeRel
{
    public class PDFCreator
    {
        /// <summary>
        /// Folder for the temporary HTML file and the saved attachments. Either conversion method
        /// replaces a null or empty value with Path.GetTempPath(), and that value then stays for
        /// later calls on the same instance.
        /// </summary>
        public string tempPath { get; set; }

        public string GetFormNumber()
        {
            byte[] b = Guid.NewGuid().ToByteArray();
            // XORs the GUID's four 32-bit words into one unsigned value, so the result lies
            // between 0 and 4294967295.
            UInt32 i = BitConverter.ToUInt32(b, 0) ^ BitConverter.ToUInt32(b, 4) ^ BitConverter.ToUInt32(b, 8) ^ BitConverter.ToUInt32(b, 12);
            // The ten-zero format pads to ten digits, the width of the largest UInt32, so 12345
            // becomes 0000012345 and every name has the same length.
            return i.ToString("0000000000");
        }
        /// <summary>
        /// Joins the recipients of one MAPI type into a comma-separated line, writing Name
        /// &amp;lt;address&amp;gt; with the angle brackets HTML-escaped so the address shows as
        /// text in the header. For example, a recipient named A with a@x and an unnamed b@y give A
        /// &amp;lt;a@x&amp;gt;, b@y.
        /// </summary>
        public string GetReciepent(MapiMessage message, MapiRecipientType type)
        {

            string strResult = "";
            try
            {
                foreach (MapiRecipient item in message.Recipients)
                {
                    if (item.RecipientType == type)
                    {
                        if (!string.IsNullOrEmpty(item.DisplayName) && !string.IsNullOrEmpty(item.EmailAddress))
                        {
                            strResult += item.DisplayName + " &lt;" + item.EmailAddress + "&gt;";
                        }
                        else if (!string.IsNullOrEmpty(item.DisplayName))
                        {
                            strResult += item.DisplayName;
                        }
                        else if (!string.IsNullOrEmpty(item.EmailAddress))
                        {
                            strResult += item.EmailAddress;
                        }
                        // The separator is added even for a recipient with neither name nor
                        // address, which then shows as an empty entry.
                        strResult += ", ";
                    }
                }
                // Strips the final ", ". With no matching recipient the string stays empty and is
                // returned as is, and if an exception stops the loop, the text built so far is
                // returned.
                if (strResult.Length > 1)
                {
                    strResult = strResult.Substring(0, strResult.Length - 2);
                }
            }
            catch { }
            return strResult;
        }
        /// <summary>
        /// Same joining rule as the MAPI overload, applied to every address in the collection with
        /// no type filter.
        /// </summary>
        public string GetReciepent(MailAddressCollection address)
        {

            string strResult = "";
            try
            {
                foreach (MailAddress item in address)
                {
                    if (!string.IsNullOrEmpty(item.DisplayName) && !string.IsNullOrEmpty(item.Address))
                    {
                        strResult += item.DisplayName + " &lt;" + item.Address + "&gt;";
                    }
                    else if (!string.IsNullOrEmpty(item.DisplayName))
                    {
                        strResult += item.DisplayName;
                    }
                    else if (!string.IsNullOrEmpty(item.Address))
                    {
                        strResult += item.Address;
                    }
                    strResult += ", ";
                }
                if (strResult.Length > 1)
                {
                    strResult = strResult.Substring(0, strResult.Length - 2);
                }
            }
            catch { }
            return strResult;
        }
        /// <summary>
        /// The header is built inside nested try blocks, so a failure partway through keeps what
        /// was built so far and processing goes on with the body.
        /// </summary>
        public void CreatePDFFromHTMLFile(MailMessage message, string FileName)
        {
            try
            {
                if (string.IsNullOrEmpty(tempPath))
                {
                    tempPath = Path.GetTempPath();
                }
                // The random ten-digit name lets calls that share tempPath use different HTML
                // files unless two numbers happen to match.
                string strTempFile = Path.Combine(tempPath, GetFormNumber() + ".html");
                // The header opens html, head and body itself; the body HTML saved from the
                // message ends up after it in the same file.
                string strHtmlText = "<html><head><meta charset=utf-8><meta name=viewport content=\"width=device-width, initial-scale=1, shrink-to-fit=no\"></head><body>";
                try
                {
                    strHtmlText += "<b>From:</b>" + message.From.DisplayName;

                    if (!string.IsNullOrEmpty(message.From.Address))
                    {
                        strHtmlText += " &lt;" + message.From.Address + "&gt;<br>" + System.Environment.NewLine; ;
                    }
                    else
                    {
                        strHtmlText += "<br>" + System.Environment.NewLine;
                    }
                    strHtmlText += "<b>Sent:</b>" + message.Date.ToString() + "<br>" + System.Environment.NewLine;
                    strHtmlText += "<b>To:</b>" + GetReciepent(message.To) + "<br>" + System.Environment.NewLine;
                    // GetReciepent runs once to test for CC or BCC addresses and again to write
                    // them, so those lines are left out when the list is empty.
                    if (!string.IsNullOrEmpty(GetReciepent(message.CC)))
                    {
                        strHtmlText += "<b>CC:</b>" + GetReciepent(message.CC) + "<br>" + System.Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(GetReciepent(message.Bcc)))
                    {
                        strHtmlText += "<b>BCC:</b>" + GetReciepent(message.Bcc) + "<br>" + System.Environment.NewLine;
                    }
                    strHtmlText += "<b>Subject:</b>" + message.Subject + "<br>" + System.Environment.NewLine;
                   
                    try
                    {
                        if (message.Attachments != null && message.Attachments.Count > 0)
                        {
                            strHtmlText += "<b>Attachments:</b>";
                            // Each attachment is written into tempPath under its bare file name,
                            // since Path.GetFileName drops any directory part. An exception here
                            // ends the loop and skips the closing line break, but keeps the names
                            // already added.
                            foreach (var item in message.Attachments)
                            {
                                // Every name is followed by a comma, the last one included.
                                strHtmlText += item.Name + ",";
                                string strFilePath = Path.Combine(tempPath, Path.GetFileName(item.Name));
                                item.Save(strFilePath);
                            }

                            strHtmlText += "<br>" + System.Environment.NewLine;

                        }
                    }
                    catch { }

                }
                catch { }
                // Added even when the header code above threw.
                strHtmlText += "<b>Content:</b>" + System.Environment.NewLine;
                try
                {
                    try
                    {
                        // Saves the message body as HTML, then puts the header in front of it only
                        // when the file was created.
                        message.Save(strTempFile, SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
                        if (File.Exists(strTempFile))
                        {
                            this.prepend(strHtmlText, strTempFile);
                        }
                    }
                    catch { }
                    // The converter is looked for beside the running executable. Its arguments are
                    // the input HTML path and the output PDF path, each quoted so paths with
                    // spaces stay whole.
                    string binPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "wkhtmltopdf.exe");
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = binPath;
                    startInfo.UseShellExecute = false;
                    startInfo.CreateNoWindow = true;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.Arguments = "\"" + strTempFile + "\" \"" + FileName + "\"";
                    // WaitForExit blocks until the converter ends, so the HTML file is not deleted
                    // while it may still be read.
                    using (Process exeProcess = Process.Start(startInfo))
                    {
                        exeProcess.WaitForExit();
                    }
                    // Reached only if starting the converter did not throw; attachment files saved
                    // into tempPath are not removed here.
                    File.Delete(strTempFile);
                }
                catch (Exception ex) { }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Returns a new array holding first followed by second, so {1,2} and {3} give {1,2,3};
        /// neither input is changed.
        /// </summary>
        public static byte[] Combine(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            System.Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            System.Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }
        /// <summary>
        /// Rewrites the file with the UTF-8 bytes of text in front of its current content. An empty
        /// file is left as it is, and any read or write error is dropped.
        /// </summary>
        public void prepend(string text, string file)
        {
            try
            {
                byte[] stuffs = System.Text.Encoding.UTF8.GetBytes(text);
                byte[] bFile = File.ReadAllBytes(file);
                if (bFile.Count() > 0)
                {
                    File.WriteAllBytes(file, PDFCreator.Combine(stuffs, bFile));
                }
            }
            catch { }
        }
        /// <summary>
        /// Same steps as the MailMessage overload, reading SenderName, SenderEmailAddress,
        /// DeliveryTime, MAPI recipient types and each attachment's FileName instead.
        /// </summary>
        public void CreatePDFFromHTMLFile(MapiMessage message, string FileName)
        {
            try
            {
                if (string.IsNullOrEmpty(tempPath))
                {
                    tempPath = Path.GetTempPath();
                }
                string strTempFile = Path.Combine(tempPath, GetFormNumber() + ".html");
                string strHtmlText = "<html><head><meta charset=utf-8><meta name=viewport content=\"width=device-width, initial-scale=1, shrink-to-fit=no\"></head><body>";
                try
                {
                    strHtmlText += "<b>From:</b>" + message.SenderName;

                    if (!string.IsNullOrEmpty(message.SenderEmailAddress))
                    {
                        strHtmlText += " &lt;" + message.SenderEmailAddress + "&gt;<br>" + System.Environment.NewLine; ;
                    }
                    else
                    {
                        strHtmlText += "<br>" + System.Environment.NewLine;
                    }
                    strHtmlText += "<b>Sent:</b>" + message.DeliveryTime.ToString() + "<br>" + System.Environment.NewLine;
                    // To, CC and BCC all come from the one Recipients list, filtered by
                    // MapiRecipientType.
                    strHtmlText += "<b>To:</b>" + GetReciepent(message, MapiRecipientType.MAPI_TO) + "<br>" + System.Environment.NewLine;
                    if (!string.IsNullOrEmpty(GetReciepent(message, MapiRecipientType.MAPI_CC)))
                    {
                        strHtmlText += "<b>CC:</b>" + GetReciepent(message, MapiRecipientType.MAPI_CC) + "<br>" + System.Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(GetReciepent(message, MapiRecipientType.MAPI_BCC)))
                    {
                        strHtmlText += "<b>BCC:</b>" + GetReciepent(message, MapiRecipientType.MAPI_BCC) + "<br>" + System.Environment.NewLine;
                    }
                    strHtmlText += "<b>Subject:</b>" + message.Subject + "<br>" + System.Environment.NewLine;
                    
                    try
                    {
                        if (message.Attachments != null && message.Attachments.Count > 0)
                        {
                            strHtmlText += "<b>Attachments:</b>";
                            foreach (var item in message.Attachments)
                            {
                                strHtmlText += item.FileName + ",";
                                string strFilePath = Path.Combine(tempPath, Path.GetFileName(item.FileName));
                                item.Save(strFilePath);
                            }

                            strHtmlText += "<br>" + System.Environment.NewLine;

                        }
                    }
                    catch { }

                }
                catch { }
                strHtmlText += "<b>Content:</b>" + System.Environment.NewLine;
                try
                {
                    try
                    {
                        message.Save(strTempFile, SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
                        if (File.Exists(strTempFile))
                        {
                            this.prepend(strHtmlText, strTempFile);
                        }
                    }
                    catch { }
                    string binPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "wkhtmltopdf.exe");
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = binPath;
                    startInfo.UseShellExecute = false;
                    startInfo.CreateNoWindow = true;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.Arguments = "\"" + strTempFile + "\" \"" + FileName + "\"";
                    using (Process exeProcess = Process.Start(startInfo))
                    {
                        exeProcess.WaitForExit();
                    }
                    File.Delete(strTempFile);
                }
                catch (Exception ex) { }
            }
            catch (Exception ex) { }
        }
    }
}
