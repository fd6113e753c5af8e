/*
 * Tests the Save Data export from start to finish against the main window. Each case writes an XML
 * store file into a temporary folder of its own and opens it through Form1. It then fills a
 * SaveData dialog from Form1's state, picks an export option, applies an optional per-test tweak
 * and calls LoadData directly on the test thread. Export returns the destination folder, and the
 * tests compare its relative file list and file contents with what each option should produce.
 * Message box texts raised during the run are kept in _messages, and every case but the two
 * failure cases requires exactly the done message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace RenbeRel.Tests
{
    // Save Data (issue 6): the dialog built and set as Form1.BitBtnPSTPathClicked does, its options loaded, an option
    // picked in the list, a destination set, and LoadData run as the export button's worker runs it.
    public class SaveDataTests : IDisposable
    {
        // Form1's constructor waits 5 s for its splash: one main window serves every test here (they run one at a time)
        private static readonly Lazy<Form1> Main = new Lazy<Form1>(() => new Form1());
        /// <summary>
        /// Root folder unique to this test instance (xUnit builds one instance per test); it holds
        /// the store, the out destination and the temp folder.
        /// </summary>
        private readonly string _dir;
        /// <summary>
        /// Texts of the message boxes closed while LoadData ran; each Export call sets it, and the
        /// failure-case asserts read it.
        /// </summary>
        private List<string> _messages;

        public SaveDataTests()
        {
            // The "N" form of the GUID is 32 hex digits with no braces or dashes, so repeated or
            // parallel runs don't share a folder.
            _dir = Path.Combine(Path.GetTempPath(), "SaveDataTests-" + Guid.NewGuid().ToString("N"));
            // out is the export destination; Files lists it, so it must exist and start empty for
            // the asserts on file lists to hold.
            Directory.CreateDirectory(Path.Combine(_dir, "out"));
            Directory.CreateDirectory(Path.Combine(_dir, "temp"));
        }

        public void Dispose()
        {
            try
            {
                // Recursive delete; any failure here is swallowed so cleanup can't turn a passing
                // test into a failing one.
                Directory.Delete(_dir, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each row pairs an option with its expected files. Contacts and Calendar items show up
        /// only in the MSG, VCF and ICS rows, while the task is written as Tasks/0.msg in every
        /// row; EML, for example, yields the three Inbox mails plus Tasks/0.msg.
        /// </summary>
        [Theory]
        [InlineData("MSG", "Inbox/0.msg Inbox/1.msg Inbox/2.msg Contacts/0.msg Calendar/0.msg Tasks/0.msg")]
        [InlineData("EML", "Inbox/0.eml Inbox/1.eml Inbox/2.eml Tasks/0.msg")]
        [InlineData("EMLX", "Inbox/0.emlx Inbox/1.emlx Inbox/2.emlx Tasks/0.msg")]
        [InlineData("HTML", "Inbox/0.html Inbox/1.html Inbox/2.html Tasks/0.msg")]
        [InlineData("VCF", "Contacts/0.vcf Tasks/0.msg")]
        [InlineData("ICS", "Calendar/0.ics Tasks/0.msg")]
        [InlineData("mhtml", "Inbox/0.mhtml Inbox/1.mhtml Inbox/2.mhtml Tasks/0.msg")]
        public void EachItemFormatWritesOneFilePerItemInTheSourceFolderTree(string option, string expected)
        {
            string dest = Export(option, ClsMBOXToPST.FullStatusText, 3, null);

            // Expected names are sorted here because the MSG row lists them in folder order rather
            // than alphabetically, while Files returns a sorted list.
            Assert.Equal(expected.Split(' ').OrderBy(f => f), Files(dest));
            string first = File.ReadAllText(Path.Combine(dest, expected.Split(' ')[0]));
            switch (option)
            {
                case "EML":
                    Assert.Contains("Subject: Mail 0", first);
                    // Quotes are stripped so the check passes whether or not the filename
                    // parameter is quoted; mail 1 is the one WriteStore gives an attachment.
                    Assert.Contains("filename=report.txt", File.ReadAllText(Path.Combine(dest, "Inbox", "1.eml")).Replace("\"", ""));
                    break;
                case "EMLX":
                    // An EMLX file must open with a line holding only digits (the count), and its
                    // plist part must follow.
                    Assert.Matches("^[0-9]+\\s*\n", first);
                    Assert.Contains("<plist", first);
                    break;
                case "HTML":
                    Assert.Contains("<html", first.ToLower());
                    Assert.Contains("Mail 0", first);
                    break;
                case "mhtml":
                    Assert.Contains("multipart/related", first);
                    break;
                case "VCF":
                    Assert.Contains("BEGIN:VCARD", first);
                    Assert.Contains("Jones", first);
                    break;
                case "ICS":
                    Assert.Contains("BEGIN:VEVENT", first);
                    Assert.Contains("Planning", first);
                    break;
                default:
                    // MSG, the default case, is a binary file, so it is checked by its first four
                    // bytes instead of by text.
                    Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(Path.Combine(dest, "Inbox", "0.msg")).Take(4));
                    break;
            }
        }

        [Fact]
        public void PstWritesANewStoreWithThePredefinedFoldersAndTheCheckedFoldersItems()
        {
            string dest = Export("PST", ClsMBOXToPST.FullStatusText, 3, null);

            // PST writes one store file named after the source store's displayName, not one file
            // per item.
            Assert.Equal(new[] { "Sample.pst" }, Files(dest));
            using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(dest, "Sample.pst")))
            {
                Dictionary<string, FolderInfo> folders = pst.RootFolder.EnumerateFolders().ToDictionary(f => f.DisplayName);
                // Eight folders are expected though WriteStore makes only four, so the export adds
                // the others; the keys are sorted so folder order doesn't matter.
                Assert.Equal(new[] { "Calendar", "Contacts", "Drafts", "Inbox", "Journal", "Outbox", "Sent Items", "Tasks" }, folders.Keys.OrderBy(k => k));
                Assert.Equal("IPF.Task", folders["Tasks"].ContainerClass);
                // The Inbox subjects must come back in the order WriteStore added the mails.
                Assert.Equal(new[] { "Mail 0", "Mail 1", "Mail 2" }, folders["Inbox"].EnumerateMessages().Select(m => pst.ExtractMessage(m).Subject));
                Assert.Equal("report.txt", pst.ExtractMessage(folders["Inbox"].EnumerateMessages().ElementAt(1)).Attachments.Single().FileName);
                Assert.Equal("IPM.Contact", pst.ExtractMessage(folders["Contacts"].EnumerateMessages().Single()).MessageClass);
                Assert.Equal("IPM.Appointment", pst.ExtractMessage(folders["Calendar"].EnumerateMessages().Single()).MessageClass);
                Assert.Equal("Send invoice", pst.ExtractMessage(folders["Tasks"].EnumerateMessages().Single()).Subject);
            }
        }

        [Fact]
        public void PstSplitNamesTheStoreWithItsPartNumber()
        {
            // With checkSplit ticked the store name gets a "(0)" part suffix, even though the data
            // fits in one part.
            string dest = Export("PST", ClsMBOXToPST.FullStatusText, 3, sd => FormHelper.Get<CheckBox>(sd, "checkSplit").Checked = true);

            Assert.Equal(new[] { "Sample(0).pst" }, Files(dest));
        }

        [Theory]
        [InlineData(false, "Calendar/Calendar.mbox Contacts/Contacts.mbox Inbox/Inbox.mbox Tasks/Tasks.mbox")]
        [InlineData(true, "Sample_AllFolders.mbox")]
        public void MboxWritesOneMboxPerFolderOrOneForAllFolders(bool single, string expected)
        {
            // CreateMange sets the layout: unchecked gives one mbox per folder inside that
            // folder's subfolder, checked gives one file named after the store with "_AllFolders".
            string dest = Export("MBOX", ClsMBOXToPST.FullStatusText, 3, sd => FormHelper.Get<CheckBox>(sd, "CreateMange").Checked = single);

            Assert.Equal(expected.Split(' '), Files(dest));
            // Picks the only file in the single case, or Inbox/Inbox.mbox when there is one mbox
            // per folder.
            string mbox = File.ReadAllText(Path.Combine(dest, expected.Split(' ').Last(f => single || f.StartsWith("Inbox"))));
            // Each message starts with a line beginning "From ". The Inbox file holds the 3 mails;
            // the single file holds those 3 plus the contact, appointment and task, 6 in all.
            Assert.Equal(single ? 6 : 3, mbox.Split('\n').Count(l => l.StartsWith("From ")));
            Assert.Contains("Subject: Mail 2", mbox);
        }

        [Fact]
        public void DateRangeKeepsOnlyTheItemsDeliveredInIt()
        {
            // The range is all of 2021, so mail 0 (2019) is dropped and mails 1 and 2 (2021-03-04)
            // are kept. The 2021 contact and appointment still yield no file, because EML writes
            // none for them, and the task keeps its .msg as in the EML row above.
            string dest = Export("EML", ClsMBOXToPST.FullStatusText, 3, sd =>
            {
                FormHelper.Get<CheckBox>(sd, "chkDates").Checked = true;
                FormHelper.Get<DateTimePicker>(sd, "dateFrom").Value = new DateTime(2021, 1, 1);
                FormHelper.Get<DateTimePicker>(sd, "dateTo").Value = new DateTime(2021, 12, 31);
            });

            Assert.Equal(new[] { "Inbox/1.eml", "Inbox/2.eml", "Tasks/0.msg" }, Files(dest));
        }

        [Theory]
        [InlineData("EML")]
        [InlineData("PST")]
        public void TrialExportsAtMost30ItemsOfAFolder(string option)
        {
            // 35 mails with the trial status text: the Inbox must be cut to 30. That count is read
            // through ContentCount for PST and by counting files otherwise.
            string dest = Export(option, ClsMBOXToPST.TrialStatusText, 35, null);

            if (option == "PST")
            {
                using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(dest, "Sample.pst")))
                {
                    Assert.Equal(30, pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Inbox").ContentCount);
                }
            }
            else
            {
                Assert.Equal(30, Directory.GetFiles(Path.Combine(dest, "Inbox")).Length);
            }
        }

        [Fact]
        public void AnItemThatCannotBeReadIsSkippedAndTheRestOfItsFolderExported()
        {
            string store = Path.Combine(_dir, "Sample.pst");
            // The tweak runs after the store was opened and rewrites the file, replacing one
            // stored value with "#". The asserts then require mails 0 and 2 to still reach the
            // Inbox mbox.
            string dest = Export("MBOX", ClsMBOXToPST.FullStatusText, 3, sd => File.WriteAllText(store, File.ReadAllText(store).Replace("bnVtYmVycw==", "#")));

            string mbox = File.ReadAllText(Path.Combine(dest, "Inbox", "Inbox.mbox"));
            Assert.Contains("Subject: Mail 0", mbox);
            Assert.Contains("Subject: Mail 2", mbox);
        }

        [Fact]
        public void ClosingTheDialogStopsTheExportAndShowsNoDoneMessage()
        {
            // The close handler runs before LoadData, so the export starts on a dialog that is
            // already closing. done is false because no done message is expected, and both the
            // destination and _messages must stay empty.
            string dest = Export("EML", ClsMBOXToPST.FullStatusText, 3, sd => FormHelper.Call(sd, "SaveData_FormClosing", sd, new FormClosingEventArgs(CloseReason.UserClosing, false)), false);

            Assert.Empty(Files(dest));
            Assert.Empty(_messages);
        }

        [Fact]
        public void AStoreThatFailsToOpenIsReportedAndTheDialogEnabledAgain()
        {
            SaveData dialog = null;
            // The store is deleted after OpenSourceFiles read it but before LoadData, so opening
            // it fails. The single message must name the file, the export button must be enabled
            // again and the loading circle stopped.
            Export("EML", ClsMBOXToPST.FullStatusText, 3, sd => { dialog = sd; File.Delete(Path.Combine(_dir, "Sample.pst")); }, false);

            Assert.Contains("Sample.pst", _messages.Single());
            Assert.True(FormHelper.Get<Button>(dialog, "btn_ExportNow").Enabled);
            Assert.False(FormHelper.Get<MRG.Controls.UI.LoadingCircle>(dialog, "loadingCircle1").Active);
        }

        #region Helpers

        /// <summary>Writes the test store (the stand-in's container file) and runs the Save Data job on it; returns the destination.</summary>
        private string Export(string option, string softwareAs, int mails, Action<SaveData> setUp, bool done = true)
        {
            string store = Path.Combine(_dir, "Sample.pst");
            WriteStore(store, mails);
            string dest = Path.Combine(_dir, "out");
            Form1 main = Main.Value;
            // Main is shared across tests, so the previous test's source list and tree nodes are
            // cleared before this store is opened.
            main.sourceFileListData.Clear();
            FormHelper.Get<TreeView>(main, "treeView1").Nodes.Clear();
            // The string array is wrapped in an object[] so it reaches OpenSourceFiles as one
            // argument instead of being taken as the params array itself.
            FormHelper.Call(main, "OpenSourceFiles", new object[] { new[] { store } });
            // The dialog's fields are filled from Form1, several of them read from private Form1
            // fields through FormHelper.
            using (SaveData pts = new SaveData())
            {
                pts.Owner = main;
                pts.tempPath = Path.Combine(_dir, "temp");
                pts.treeView = FormHelper.Get<TreeView>(main, "treeView1");
                pts.SoftwareAs = softwareAs;
                pts.FolderList = FormHelper.Get<List<clsFolderList>>(main, "FolderList");
                pts.pd = main.pd;
                pts.olmfolderInfo = main.olmfolderInfo;
                pts.olmfileInfo = main.olmfileInfo;
                pts.zipfile = FormHelper.Get<SevenZip.SevenZipExtractor>(main, "archive");
                pts.sourceFileListData = main.sourceFileListData;
                pts.DestinationStoreName = FormHelper.Get<string>(main, "destinationStoreName");
                pts.Show();

                BrightIdeasSoftware.FastObjectListView list = FormHelper.Get<BrightIdeasSoftware.FastObjectListView>(pts, "optionListView");
                list.SelectedObject = list.Objects.Cast<ExportDataOption>().Single(o => o.ExportOption == option);
                // The selection handler is called directly after SelectedObject is set, and it
                // must set ExportType to the option in lower case, e.g. "PST" becomes "pst".
                FormHelper.Call(pts, "optionListView_SelectedIndexChanged", list, EventArgs.Empty);
                Assert.Equal(option.ToLower(), FormHelper.Get<string>(pts, "ExportType"));
                FormHelper.Set(pts, "DestinationFolderPath", dest);
                if (setUp != null)
                {
                    // setUp runs last, after every default is in place, so it can override
                    // checkboxes or alter the store file.
                    setUp(pts);
                }
                // LoadData runs synchronously with the dialog as sender; the message boxes it
                // raises are closed and their texts returned, so the test doesn't block on them.
                _messages = FormHelper.CloseMessageBoxes(() => pts.LoadData(pts, null));
                if (done)
                {
                    Assert.Equal(new[] { "Done. All e-mails saved successfully. Thanks" }, _messages);
                }
            }
            return dest;
        }

        /// <summary>Inbox with mails (the first delivered in 2019, the others in 2021, the second with an attachment), Contacts, Calendar, Tasks.</summary>
        private static void WriteStore(string path, int mails)
        {
            XElement inbox = new XElement("Folder", new XAttribute("name", "Inbox"), new XAttribute("class", "IPF.Note"));
            for (int i = 0; i < mails; i++)
            {
                XElement mail = new XElement("Message", new XAttribute("class", "IPM.Note"),
                    new XElement("Subject", "Mail " + i),
                    new XElement("SenderName", "Carol"),
                    new XElement("SenderEmailAddress", "carol@fabrikam.example"),
                    new XElement("DeliveryTime", (i == 0 ? new DateTime(2019, 5, 1) : new DateTime(2021, 3, 4).AddHours(i)).ToString("s")),
                    new XElement("Body", "Body of mail " + i),
                    new XElement("Recipient", new XAttribute("type", "TO"), new XAttribute("name", "Alice"), new XAttribute("address", "alice@contoso.example")));
                if (i == 1)
                {
                    mail.Add(new XElement("Attachment", new XAttribute("name", "report.txt"), Convert.ToBase64String(Encoding.ASCII.GetBytes("numbers"))));
                }
                inbox.Add(mail);
            }
            // The root folder has an empty name and class, and the store's four folders sit under
            // it.
            XElement root = new XElement("Folder", new XAttribute("name", ""), new XAttribute("class", ""), inbox,
                new XElement("Folder", new XAttribute("name", "Contacts"), new XAttribute("class", "IPF.Contact"),
                    new XElement("Message", new XAttribute("class", "IPM.Contact"), new XElement("Subject", "Dan Jones"), new XElement("DeliveryTime", "2021-02-01T10:00:00"),
                        new XElement("GivenName", "Dan"), new XElement("Surname", "Jones"), new XElement("Email1EmailAddress", "dan@fabrikam.example"))),
                new XElement("Folder", new XAttribute("name", "Calendar"), new XAttribute("class", "IPF.Appointment"),
                    new XElement("Message", new XAttribute("class", "IPM.Appointment"), new XElement("Subject", "Planning"), new XElement("DeliveryTime", "2021-05-01T10:00:00"),
                        new XElement("Location", "Room 1"), new XElement("StartDate", "2021-05-06T09:00:00"), new XElement("EndDate", "2021-05-06T10:00:00"))),
                new XElement("Folder", new XAttribute("name", "Tasks"), new XAttribute("class", "IPF.Task"),
                    new XElement("Message", new XAttribute("class", "IPM.Task"), new XElement("Subject", "Send invoice"), new XElement("DeliveryTime", "2021-05-02T10:00:00"),
                        new XElement("DueDate", "2021-05-07T00:00:00"))));
            // The XML is saved under the .pst path given, with displayName "Sample", the name the
            // PST and single-MBOX file names reuse.
            new XDocument(new XElement("PersonalStorage", new XAttribute("displayName", "Sample"), root)).Save(path);
        }

        private static IEnumerable<string> Files(string dir)
        {
            // Paths are made relative by cutting the folder and one separator, then use '/' and
            // are sorted, e.g. "<dir>\Inbox\0.eml" becomes "Inbox/0.eml".
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToList();
        }


        #endregion
    }
}
