/*
 * Tests sign-in and migration to Office 365 against a mailbox store kept as folders on disk, whose
 * location goes through the EWS_MAILBOX_STORE environment variable. The constructor creates two
 * mailboxes, each a folder holding a password file, and gives the first full access to the second.
 * Tests sign in through LoginOffice365 owned by Form1, build the Office365 dialog from Form1's
 * state and call its worker method directly. Results are read back as XML item files under each
 * mailbox's folders. Belonging to the named collection keeps these tests from running at the same
 * time as others in it, since the environment variable is shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace RenbeRel.Tests
{
    /// <summary>
    /// Office 365 import (issue 9): LoginOffice365 signs in to the EWS stand-in, whose "server" is a local
    /// mailbox store under the folder EWS_MAILBOX_STORE names; Office365 migrates the checked folders.
    /// </summary>
    [Collection("EWS mailbox store")]
    public class Office365Tests : IDisposable
    {
        /// <summary>
        /// _dir holds the source files and serves as the dialog's temp path; _store inside it is
        /// the mailbox root.
        /// </summary>
        private readonly string _dir;
        private readonly string _store;

        public Office365Tests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "renberel-o365-" + Guid.NewGuid().ToString("N"));
            _store = Path.Combine(_dir, "store");
            // Each mailbox is a folder named by its address, with its password in a plain file.
            AddMailbox("alice@contoso.example", "alice-pw");
            AddMailbox("bob@contoso.example", "bob-pw");
            // alice may open bob's mailbox (full access); bob may open only his own
            File.WriteAllText(Path.Combine(_store, "bob@contoso.example", "fullaccess"), "alice@contoso.example");
            // The variable is set only after the store exists; Dispose clears it to null.
            Environment.SetEnvironmentVariable("EWS_MAILBOX_STORE", _store);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("EWS_MAILBOX_STORE", null);
            try
            {
                Directory.Delete(_dir, true);
            }
            catch
            {
            }
        }

        [Fact]
        public void LoginWithAWrongPasswordIsRefusedAndLeavesForm1NotConnected()
        {
            // No owner is given, because a refused login has no main window state to update.
            using (LoginOffice365 login = NewLogin(null))
            {
                // Text entry and the click happen inside CloseMessageBoxes, so the handler's error
                // box is closed and recorded.
                List<string> messages = FormHelper.CloseMessageBoxes(() =>
                {
                    SetText(login, "txtUserName", "alice@contoso.example");
                    SetText(login, "txtPassword", "wrong");
                    FormHelper.Call(login, "btnLogin_Click", login, EventArgs.Empty);
                });

                Assert.Single(messages);
                // Exactly one box is expected, carrying the HTTP 401 text, and the dialog must not
                // end with OK.
                Assert.Contains("(401) Unauthorized", messages[0]);
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
            }
        }

        [Fact]
        public void ConvertMigratesEachFileIntoItsMappedMailbox()
        {
            // The first source holds mail and a contact; the second holds calendar, tasks and a
            // journal and is later mapped to the second mailbox.
            string alicePst = WriteSource("alice.pst",
                "<Folder name='Inbox' class='IPF.Note'><Message class='IPM.Note'><Subject>Quarterly report</Subject><SenderName>Carol</SenderName>" +
                "<SenderEmailAddress>carol@fabrikam.example</SenderEmailAddress><DeliveryTime>2021-03-04T05:06:07</DeliveryTime><Body>See the numbers.</Body>" +
                "<Recipient type='TO' name='Alice' address='alice@contoso.example'/></Message></Folder>" +
                "<Folder name='Contacts' class='IPF.Contact'><Message class='IPM.Contact'><GivenName>Dan</GivenName><Surname>Jones</Surname>" +
                "<CompanyName>Fabrikam</CompanyName><MobileTelephoneNumber>+1 555 0100</MobileTelephoneNumber></Message></Folder>");
            string archivePst = WriteSource("archive.pst",
                "<Folder name='Calendar' class='IPF.Appointment'><Message class='IPM.Appointment'><Subject>Planning</Subject><Location>Room 1</Location>" +
                "<StartDate>2021-05-06T09:00:00</StartDate><EndDate>2021-05-06T10:00:00</EndDate><Body>Agenda</Body></Message></Folder>" +
                "<Folder name='Tasks' class='IPF.Task'><Message class='IPM.Task'><Subject>Send invoice</Subject><DueDate>2021-05-07T00:00:00</DueDate></Message></Folder>" +
                "<Folder name='Journal' class='IPF.Journal'><Message class='IPM.Activity'><Subject>Phone call</Subject><Body>Talked.</Body></Message></Folder>");

            using (Form1 form = new Form1())
            {
                // File > Select Source File, then Office 365: not connected yet, so LoginOffice365 signs in
                FormHelper.Call(form, "OpenSourceFiles", new object[] { new string[] { alicePst, archivePst } });
                LogIn(form, "alice@contoso.example", "alice-pw");
                // After a successful sign-in, connecting_thread is true and MailBoxList lists both
                // mailboxes, the second through the full-access grant.
                Assert.True(form.connecting_thread);
                Assert.Equal(new[] { "alice@contoso.example", "bob@contoso.example" }, form.MailBoxList);

                using (Office365 of = NewOffice365(form))
                {
                    // alice.pst matched alice's mailbox by name; archive.pst went to the signed-in user: map it to bob
                    Assert.Equal("alice@contoso.example", of.sourceFileListData[1].Mailbox);
                    // The mapping dialog is set up as the Office365 dialog's Map field. It gets
                    // the file, its current mailbox, the mailboxes to choose from and the Exchange
                    // client. Load, selection, OK and Office365's FormClosed handler then run in
                    // that order, and the chosen mailbox is copied onto the file entry.
                    Mapping map = new Mapping();
                    FormHelper.Set(of, "Map", map);
                    map.CurrentPSTFile = archivePst;
                    map.OutlookMappingText = of.sourceFileListData[1].Mailbox;
                    map.MailBoxList = of.MailBoxList;
                    map.exchange_client = of.exservices;
                    FormHelper.Call(map, "Mapping_Load", map, EventArgs.Empty);
                    FormHelper.Get<ListBox>(map, "lstMailbox").SelectedItem = "bob@contoso.example";
                    FormHelper.Call(map, "btnOk_Click", map, EventArgs.Empty);
                    FormHelper.Call(of, "Mapping_FormClosed", map, null);
                    Assert.Equal("bob@contoso.example", of.sourceFileListData[1].Mailbox);

                    // The worker runs synchronously with a null argument; the only box must be the
                    // completion text, and every file must end with the completed status.
                    List<string> messages = FormHelper.CloseMessageBoxes(() => FormHelper.Call(of, "InsertProgress_DoWork", of, null));

                    Assert.Equal(new[] { Resource("AlreadyConvert") }, messages);
                    Assert.All(of.sourceFileListData, f => Assert.Equal(Resource("MigrationCompletedStatus"), f.Status));
                }
            }

            // Item loads each XML file in the mailbox folder except folder.xml, and Single
            // requires exactly one item.
            XElement mail = Item("alice@contoso.example", "Inbox").Single();
            Assert.Equal("Quarterly report", (string)mail.Element("Subject"));
            Assert.Contains("See the numbers.", (string)mail.Element("Body"));
            // DeliveryTime is kept unchanged as DateTimeReceived.
            Assert.Equal("2021-03-04T05:06:07", (string)mail.Element("DateTimeReceived"));
            Assert.Contains("carol@fabrikam.example", (string)mail.Element("From"));
            XElement contact = Item("alice@contoso.example", "Contacts").Single();
            Assert.Equal("IPM.Contact", (string)contact.Attribute("ItemClass"));
            // FileAs is expected in the form "Surname, GivenName".
            Assert.Equal("Jones, Dan", (string)contact.Element("FileAs"));
            Assert.Equal("Fabrikam", (string)contact.Element("CompanyName"));
            // Phone numbers are PhoneNumber elements told apart by their Key attribute; the mobile
            // number is stored under "MobilePhone".
            Assert.Equal("+1 555 0100", (string)contact.Elements("PhoneNumber").Single(p => (string)p.Attribute("Key") == "MobilePhone"));

            XElement appointment = Item("bob@contoso.example", "Calendar").Single();
            Assert.Equal("Planning", (string)appointment.Element("Subject"));
            Assert.Equal("2021-05-06T09:00:00", (string)appointment.Element("Start"));
            Assert.Equal("Room 1", (string)appointment.Element("Location"));
            Assert.Equal("2021-05-07T00:00:00", (string)Item("bob@contoso.example", "Tasks").Single().Element("DueDate"));
            // The journal folder and its activity item keep their classes, and the folder's class
            // is recorded in its folder.xml.
            XElement journal = Item("bob@contoso.example", "Journal").Single();
            Assert.Equal("IPM.Activity", (string)journal.Attribute("ItemClass"));
            Assert.Equal("IPF.Journal", (string)XElement.Load(Path.Combine(_store, "bob@contoso.example", "Journal", "folder.xml")).Element("FolderClass"));
            // The second source has no mail folder, so that mailbox gets no Inbox, and Item
            // returns an empty sequence for a missing folder.
            Assert.Empty(Item("bob@contoso.example", "Inbox"));
        }

        [Fact]
        public void APlainUserIsOfferedOnlyTheirOwnMailbox()
        {
            using (Form1 form = new Form1())
            {
                // A mailbox with no full-access grant sees only itself, and the user type is
                // "user".
                LogIn(form, "bob@contoso.example", "bob-pw");

                Assert.Equal(new[] { "bob@contoso.example" }, form.MailBoxList);
                Assert.Equal("user", form.usertype);
            }
        }

        [Fact]
        public void ConvertReportsAnUnreadableFileAndAMailboxGoneSinceLoginAndGoesOnWithTheRest()
        {
            // Three sources: the first is damaged after loading, the second's mailbox is deleted
            // after login, and the third must still migrate.
            string brokenPst = WriteSource("broken.pst", "<Folder name='Notes' class='IPF.Note'><Message class='IPM.Note'><Subject>Lost</Subject></Message></Folder>");
            string bobPst = WriteSource("bob.pst", "<Folder name='Inbox' class='IPF.Note'><Message class='IPM.Note'><Subject>For Bob</Subject></Message></Folder>");
            string alicePst = WriteSource("alice.pst", "<Folder name='Sent Items' class='IPF.Note'><Message class='IPM.Note'><Subject>From Alice</Subject></Message></Folder>");
            using (Form1 form = new Form1())
            {
                FormHelper.Call(form, "OpenSourceFiles", new object[] { new string[] { brokenPst, bobPst, alicePst } });
                LogIn(form, "alice@contoso.example", "alice-pw");
                using (Office365 of = NewOffice365(form))
                {
                    // The second file is matched by its name to the second mailbox.
                    Assert.Equal("bob@contoso.example", of.sourceFileListData[1].Mailbox);
                    // since the login, the first file was damaged and bob's mailbox was removed
                    File.WriteAllText(brokenPst, "not a store");
                    Directory.Delete(Path.Combine(_store, "bob@contoso.example"), true);

                    List<string> messages = FormHelper.CloseMessageBoxes(() => FormHelper.Call(of, "InsertProgress_DoWork", of, null));

                    // Three boxes in order: a read error naming the damaged file, the service
                    // error for the missing mailbox, then completion; only the third file's status
                    // is checked.
                    Assert.Equal(3, messages.Count);
                    Assert.Contains("broken.pst", messages[0]);
                    Assert.Equal("The SMTP address has no mailbox associated with it.", messages[1]);
                    Assert.Equal(Resource("AlreadyConvert"), messages[2]);
                    Assert.Equal(Resource("MigrationCompletedStatus"), of.sourceFileListData[2].Status);
                    // The login button is enabled again once the run is over.
                    Assert.True(FormHelper.Get<Button>(of, "btnLogin").Enabled);
                }
            }
            // The third file's mail lands in the signed-in mailbox under its own folder name.
            Assert.Equal("From Alice", (string)Item("alice@contoso.example", "Sent Items").Single().Element("Subject"));
        }

        #region Helpers
        /// <summary>The Office 365 dialog as Form1's menu item sets it up, its files loaded.</summary>
        private Office365 NewOffice365(Form1 form)
        {
            // The dialog gets Form1's client, connection flag, mailbox list, user name, user type,
            // product and file list, with a literal trial status text.
            Office365 of = new Office365();
            of.tempPath = _dir;
            of.SoftwareAs = "Trial Version";
            of.exservices = form.exchange_client;
            of.connecting_thread = form.connecting_thread;
            of.MailBoxList = form.MailBoxList;
            of.username = form.defaultusername;
            of.usertype = form.usertype;
            of.pd = form.pd;
            of.sourceFileListData = form.sourceFileListData;
            // LoadFiles runs through reflection with the dialog as sender; the tests then expect
            // each entry's Mailbox to be set, either matched by name or set to the signed-in user.
            FormHelper.Call(of, "LoadFiles", of, EventArgs.Empty);
            return of;
        }

        private static void LogIn(Form1 form, string user, string password)
        {
            // Form1 is the owner, and the tests then read the connection state and mailbox list
            // from it; the login dialog is disposed after the click.
            using (LoginOffice365 login = NewLogin(form))
            {
                SetText(login, "txtUserName", user);
                SetText(login, "txtPassword", password);
                FormHelper.Call(login, "btnLogin_Click", login, EventArgs.Empty);
            }
        }

        private void AddMailbox(string address, string password)
        {
            Directory.CreateDirectory(Path.Combine(_store, address));
            File.WriteAllText(Path.Combine(_store, address, "password"), password);
        }

        /// <summary>A source file in the PersonalStorage stand-in's plain XML container format.</summary>
        private string WriteSource(string name, string folders)
        {
            string path = Path.Combine(_dir, name);
            // An unnamed root folder wraps the given folders; single-quoted attributes are valid
            // XML.
            File.WriteAllText(path, "<PersonalStorage><Folder name='' class=''>" + folders + "</Folder></PersonalStorage>");
            return path;
        }

        private IEnumerable<XElement> Item(string mailbox, string folder)
        {
            string path = Path.Combine(_store, mailbox, folder);
            if (!Directory.Exists(path))
            {
                // A missing folder yields an empty array, so callers can assert Empty instead of
                // handling an exception.
                return new XElement[0];
            }
            return Directory.GetFiles(path, "*.xml").Where(f => Path.GetFileName(f) != "folder.xml").Select(f => XElement.Load(f)).ToList();
        }

        private static LoginOffice365 NewLogin(Form1 owner)
        {
            LoginOffice365 login = new LoginOffice365();
            login.Owner = owner;
            // The server setting is the Office365Server resource passed through
            // WebCom.WebUtil.DCRYP.
            login.SERVER = WebCom.WebUtil.DCRYP(Resource("Office365Server"));
            return login;
        }

        private static string Resource(string name)
        {
            // Finds the resources class by name in Form1's assembly and reads a static property
            // whether public or not, so expectations use the program's own texts; an unknown name
            // makes GetValue fail on null.
            Type resources = typeof(Form1).Assembly.GetType("RenbeRel.Properties.Resources");
            return (string)resources.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        private static void SetText(Form form, string field, string text)
        {
            FormHelper.Get<TextBox>(form, field).Text = text;
        }

        #endregion
    }
}
