/*
 * Runs the IMAP migration dialog against a real IMAP server process and checks both the dialog's
 * messages and what the server holds afterwards. A class fixture starts the server once for all
 * tests in the class on a free loopback port through a bash script. It stops the server and
 * removes its data folder when those tests finish. Each test builds a GMailMigration dialog, fills
 * its server, port, account and password boxes and calls the login handler through reflection;
 * migrations then run LoadData directly while message-box texts are collected. The server's
 * contents are read back through a separate MailKit login without TLS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using MailKit;
using MailKit.Security;
using Xunit;

namespace RenbeRel.Tests
{
    /// <summary>
    /// Issue 10: IMAP / Gmail migration (GMailMigration) against a real IMAP server, Debian's Dovecot started on a
    /// free port of 127.0.0.1 by tests/imap-server.sh for these tests and stopped after them.
    /// </summary>
    public class ImapMigrationTests : IClassFixture<ImapMigrationTests.ImapServer>
    {
        /// <summary>
        /// The single fixture instance xUnit shares with every test of this class; each login reads
        /// its Port.
        /// </summary>
        private readonly ImapServer server;

        public ImapMigrationTests(ImapServer server)
        {
            this.server = server;
        }

        [Fact]
        public void LoginWithAWrongPasswordIsRefusedWithTheServersMessage()
        {
            // A login check needs no source files, so the dialog gets an empty file list and a
            // product built inline.
            using (GMailMigration imp = OpenDialog(new List<sourceFileList>(), new Product() { pd_title = "MSG Converters (Bundle)" }, ClsMBOXToPST.TrialStatusText, Path.GetTempPath()))
            {
                // A refused login must raise exactly one message box, built from the server's
                // authentication error, and leave the status label at "Not Connected".
                List<string> messages = LogIn(imp, "wrong password");

                Assert.Equal(new[] { "Unable to login to the account. Error is - Authentication failed.." }, messages);
                Assert.Equal("Not Connected", FormHelper.Get<Label>(imp, "lblLoginStatus").Text);
            }
        }

        [Fact]
        public void TheStartTlsOptionRefusesAServerWithoutStartTls()
        {
            using (GMailMigration imp = OpenDialog(new List<sourceFileList>(), new Product() { pd_title = "MSG Converters (Bundle)" }, ClsMBOXToPST.TrialStatusText, Path.GetTempPath()))
            {
                // Choosing this combo item makes the login require STARTTLS; the expected message
                // shows the server does not offer it, so even the right password is refused.
                FormHelper.Get<ComboBox>(imp, "cmbServerSecurity").SelectedItem = "STARTLS(TLS)";
                List<string> messages = LogIn(imp, ImapServer.Password);

                Assert.Equal(new[] { "Unable to login to the account. Error is - The IMAP server does not support the STARTTLS extension.." }, messages);
                Assert.Equal("Not Connected", FormHelper.Get<Label>(imp, "lblLoginStatus").Text);
            }
        }

        [Fact]
        public void AnUnreadableSourceFileIsReportedAndTheOtherFilesAreMigrated()
        {
            // A separate work folder per test holds its source files and working path and is
            // deleted in the finally block.
            string work = Path.Combine(Path.GetTempPath(), "RenbeRelImapTest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            string broken = Path.Combine(work, "Broken.pst");
            string pst = Path.Combine(work, "Mailbox.pst");
            // Both files are valid when opened; Broken.pst is overwritten only after loading, so
            // its failure shows up during migration instead of at open time.
            File.WriteAllText(broken, MakeStore(("Drafts", "IPF.Note", 1)));
            File.WriteAllText(pst, MakeStore(("Archive", "IPF.Note", 2)));
            try
            {
                using (Form1 form = new Form1())
                {
                    // The temp directory is set before CheckActivation and the file opening;
                    // form.pd and szLicenseStatus are read afterwards to set up the dialog.
                    FormHelper.Set(form, "tempdirectory", work);
                    FormHelper.Call(form, "CheckActivation");
                    // The (object) cast passes the array as the one argument instead of as the
                    // argument list.
                    FormHelper.Call(form, "OpenSourceFiles", (object)new[] { broken, pst });
                    File.WriteAllText(broken, "damaged since it was opened");
                    using (GMailMigration imp = OpenDialog(form.sourceFileListData, form.pd, FormHelper.Get<string>(form, "szLicenseStatus"), work))
                    {
                        // An empty list means the login raised no message box.
                        Assert.Empty(LogIn(imp, ImapServer.Password));

                        // LoadData runs on the test thread with a DoWorkEventArgs that carries no
                        // argument.
                        List<string> messages = MessageBoxAnswerer.Collect(() => imp.LoadData(imp, new DoWorkEventArgs(null)));

                        // Two boxes in order: an error naming the damaged file, then the success
                        // text, so the run goes on past the failure.
                        Assert.Equal(2, messages.Count);
                        Assert.Contains("Broken.pst", messages[0]);
                        Assert.Equal("Done. All e-mails moved successfully. Thanks", messages[1]);
                        // An enabled folder tree shows the dialog left its busy state even though
                        // one file failed.
                        Assert.True(FormHelper.Get<TreeView>(imp, "tvFolders").Enabled);
                    }
                }

                using (MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient())
                {
                    // The check connects with SecureSocketOptions.None and the fixture's account.
                    client.Connect("127.0.0.1", server.Port, SecureSocketOptions.None);
                    client.Authenticate(ImapServer.User, ImapServer.Password);
                    // Folders are created under INBOX with the source folder's name; Archive must
                    // hold both of Mailbox.pst's messages.
                    IMailFolder archive = client.GetFolder("INBOX/Archive");
                    archive.Open(FolderAccess.ReadOnly);
                    Assert.Equal(2, archive.Count);
                    client.Disconnect(true);
                }
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void MigrationCopiesEachCheckedFolderIntoAnImapFolderUpToTheTrialLimit()
        {
            string work = Path.Combine(Path.GetTempPath(), "RenbeRelImapTest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            string pst = Path.Combine(work, "Mailbox.pst");
            // Inbox has 31 mails, one more than the 30 that arrive on the server; Sent Items has
            // 2.
            File.WriteAllText(pst, MakeStore(("Inbox", "IPF.Note", 31), ("Sent Items", "IPF.Note", 2)));
            try
            {
                // Form1 as the program builds it, the file opened through its own code, then the dialog as
                // gMailToolStripMenuItem_Click sets it up.
                using (Form1 form = new Form1())
                {
                    FormHelper.Set(form, "tempdirectory", work);
                    FormHelper.Call(form, "CheckActivation");
                    FormHelper.Call(form, "OpenSourceFiles", (object)new[] { pst });
                    // Assert.Single requires that opening the file added exactly one entry.
                    Assert.Single(form.sourceFileListData);

                    using (GMailMigration imp = OpenDialog(form.sourceFileListData, form.pd, FormHelper.Get<string>(form, "szLicenseStatus"), work))
                    {
                        Assert.Empty(LogIn(imp, ImapServer.Password));
                        // A successful login sets the status label to "Connected".
                        Assert.Equal("Connected", FormHelper.Get<Label>(imp, "lblLoginStatus").Text);

                        List<string> messages = MessageBoxAnswerer.Collect(() => imp.LoadData(imp, new DoWorkEventArgs(null)));
                        Assert.Equal(new[] { "Done. All e-mails moved successfully. Thanks" }, messages);
                    }
                }

                // What the server holds now, read back through a second login.
                using (MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient())
                {
                    client.Connect("127.0.0.1", server.Port, SecureSocketOptions.None);
                    client.Authenticate(ImapServer.User, ImapServer.Password);
                    IMailFolder inbox = client.GetFolder("INBOX/Inbox");
                    inbox.Open(FolderAccess.ReadOnly);
                    // Only 30 of the 31 Inbox mails arrive, and index 0 is message 1, so copying
                    // starts at the beginning of the folder.
                    Assert.Equal(30, inbox.Count);
                    Assert.Equal("Inbox message 1", inbox.GetMessage(0).Subject);
                    IMailFolder sent = client.GetFolder("INBOX/Sent Items");
                    sent.Open(FolderAccess.ReadOnly);
                    Assert.Equal(2, sent.Count);
                    // Index 1 is "Sent Items message 2", so the messages keep their source order.
                    Assert.Equal("Sent Items message 2", sent.GetMessage(1).Subject);
                    // The sender address on the server is the source's SenderEmailAddress.
                    Assert.Equal("someone@example.com", ((MimeKit.MailboxAddress)sent.GetMessage(1).From[0]).Address);
                    client.Disconnect(true);
                }
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        #region Helpers
        /// <summary>
        /// Sets the dialog's public fields the way the tests require, then shows it so its Load
        /// event has run before any control is driven.
        /// </summary>
        private static GMailMigration OpenDialog(List<sourceFileList> files, Product pd, string softwareAs, string tempPath)
        {
            GMailMigration imp = new GMailMigration();
            imp.tempPath = tempPath;
            imp.SoftwareAs = softwareAs;
            imp.pd = pd;
            imp.sourceFileListData = files;
            imp.StartPosition = FormStartPosition.CenterScreen;
            imp.Show();
            return imp;
        }

        /// <summary>
        /// Fills the four login boxes, taking the port from the fixture, calls btnLogin_Click
        /// directly and returns the texts of any message boxes it raised.
        /// </summary>
        private List<string> LogIn(GMailMigration imp, string password)
        {
            FormHelper.Get<TextBox>(imp, "txtServer").Text = "127.0.0.1";
            FormHelper.Get<TextBox>(imp, "txtPort").Text = server.Port.ToString();
            FormHelper.Get<TextBox>(imp, "txtEmail").Text = ImapServer.User;
            FormHelper.Get<TextBox>(imp, "txtPassword").Text = password;
            return MessageBoxAnswerer.Collect(() => FormHelper.Call(imp, "btnLogin_Click", imp, EventArgs.Empty));
        }

        // A source file in the PersonalStorage stand-in's format: the given folders, each with numbered mails.
        private static string MakeStore(params (string Name, string ContainerClass, int Count)[] folders)
        {
            // The XML is built by concatenation without escaping, so folder names must not contain
            // quotes, angle brackets or ampersands.
            StringBuilder xml = new StringBuilder("<PersonalStorage displayName=\"Mailbox\" format=\"Unicode\"><Folder name=\"\" class=\"\">");
            foreach ((string Name, string ContainerClass, int Count) folder in folders)
            {
                xml.Append("<Folder name=\"" + folder.Name + "\" class=\"" + folder.ContainerClass + "\">");
                for (int i = 1; i <= folder.Count; i++)
                {
                    // Messages are numbered from 1, and the delivery day is 1 + i % 28: i = 1
                    // gives 02, i = 27 gives 28 and i = 28 gives 01.
                    xml.Append("<Message class=\"IPM.Note\"><Subject>" + folder.Name + " message " + i + "</Subject>"
                        + "<SenderName>Someone</SenderName><SenderEmailAddress>someone@example.com</SenderEmailAddress>"
                        + "<DeliveryTime>2024-03-" + (1 + i % 28).ToString("00") + "T10:00:00</DeliveryTime>"
                        + "<Body>Text of message " + i + ".</Body>"
                        + "<Recipient type=\"TO\" name=\"Tester\" address=\"tester@example.com\"/></Message>");
                }
                xml.Append("</Folder>");
            }
            xml.Append("</Folder></PersonalStorage>");
            return xml.ToString();
        }
        #endregion

        #region Dovecot
        /// <summary>
        /// Class fixture for the server: the constructor picks a port, starts the server and checks
        /// its startup line; Dispose stops it and deletes its data.
        /// </summary>
        public class ImapServer : IDisposable
        {
            public const string User = "tester@example.com";
            public const string Password = "secret";

            private readonly string directory;
            private readonly string script;

            public int Port { get; }

            public ImapServer()
            {
                // Port 0 lets the system choose a free loopback port; the listener stops at once
                // so the server can bind that port.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // The data folder is named after the chosen port.
                directory = Path.Combine(Path.GetTempPath(), "RenbeRelImap-" + Port);
                script = Path.Combine(LicenceTests.RepositoryRoot(), "tests", "imap-server.sh");
                string output = Run("start", Port.ToString());
                // Without this exact listening line the fixture fails, and with it every test in
                // the class.
                Assert.Contains("IMAP server on 127.0.0.1:" + Port, output);
            }

            public void Dispose()
            {
                // The stop action passes an empty port argument.
                Run("stop", "");
                try
                {
                    Directory.Delete(directory, true);
                }
                catch
                {
                }
            }

            private string Run(string action, string port)
            {
                // The script path and data folder are double-quoted so paths with spaces stay
                // single arguments; arguments are action, folder and port.
                ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + script + "\" " + action + " \"" + directory + "\" " + port);
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.RedirectStandardError = true;
                // The account the server accepts reaches the script through environment variables
                // instead of the command line.
                info.EnvironmentVariables["IMAP_USER"] = User;
                info.EnvironmentVariables["IMAP_PASSWORD"] = Password;
                using (Process process = Process.Start(info))
                {
                    // Both streams are read to the end and joined, so the startup check finds the
                    // listening line on either stream.
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    return output;
                }
            }
        }
        #endregion
    }
}
