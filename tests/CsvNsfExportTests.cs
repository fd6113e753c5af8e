/*
 * Drives the Save Data dialog end to end for a CSV and an NSF export, then checks what is written
 * to disk. Each test writes a fixed source store into its own temporary folder and opens it
 * through the main window. It then sets up a SaveData dialog with the main window's tree, folder
 * list, product and loaded files, picks one option in its list and runs LoadData on the test
 * thread. The CSV test reads each per-folder file back with CsvHelper and requires its header to
 * match a record class's properties in order. The NSF test reads the text documents under the
 * database folder and under a second folder for contacts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using CsvHelper;
using Xunit;

namespace RenbeRel.Tests
{
    // Save Data to CSV and to Lotus Notes NSF (issue 8): the dialog built and set as Form1 builds it, the option
    // picked in its list, a destination set, and LoadData run as the export button's worker runs it.
    public class CsvNsfExportTests : IDisposable
    {
        /// <summary>
        /// Root folder for one test, removed in Dispose; its "out" subfolder is the export
        /// destination and "temp" is the dialog's working path.
        /// </summary>
        private readonly string _dir;

        public CsvNsfExportTests()
        {
            // xUnit makes a new instance for each test method, and the GUID keeps each instance's
            // folder apart from any other run.
            _dir = Path.Combine(Path.GetTempPath(), "CsvNsfExportTests-" + Guid.NewGuid().ToString("N"));
            // Both subfolders exist before Export runs, so the destination is present and Files
            // later lists only what the export put into it.
            Directory.CreateDirectory(Path.Combine(_dir, "out"));
            Directory.CreateDirectory(Path.Combine(_dir, "temp"));
        }

        public void Dispose()
        {
            try
            {
                // Recursive delete of everything the test wrote; any failure, such as a file still
                // held open, is swallowed so cleanup cannot replace the test's own result.
                Directory.Delete(_dir, true);
            }
            catch
            {
            }
        }

        [Fact]
        public void CsvWritesOneFilePerFolderWithARowPerItemUnderItsKindsColumns()
        {
            // "CSV" must equal exactly one listed ExportDataOption.ExportOption; Export also
            // checks that ExportType becomes "csv".
            string dest = Export("CSV");

            // Files gives sorted paths relative to the destination, so this expects one CSV per
            // source folder, named after it and placed in a subfolder of the same name, and no
            // other files.
            Assert.Equal(new[] { "Calendar/Calendar.csv", "Contacts/Contacts.csv", "Inbox/Inbox.csv", "Tasks/Tasks.csv" }, Files(dest));

            // ReadCsv also fails unless the header equals the property names of _mapiMailItems in
            // the order GetProperties returns them.
            List<Dictionary<string, string>> mails = ReadCsv(Path.Combine(dest, "Inbox", "Inbox.csv"), typeof(_mapiMailItems));
            Assert.Equal(2, mails.Count);
            // The first row is the first message of Inbox, numbered from 1.
            Assert.Equal("1", mails[0]["SrNo"]);
            // The subject contains a comma, so it reads back whole only if the field was quoted
            // when written.
            Assert.Equal("Quarter, figures", mails[0]["Subject"]);
            Assert.Equal("Carol", mails[0]["From"]);
            Assert.Equal("carol@fabrikam.example", mails[0]["FromAddres"]);
            // Recipients appear as name<address> followed by a semicolon; the store's one TO and
            // one CC recipient give one entry each.
            Assert.Equal("Alice<alice@contoso.example>;", mails[0]["To"]);
            Assert.Equal("Bob<bob@contoso.example>;", mails[0]["Cc"]);
            // The expected text comes from DateTime.ToString under the current culture, so it
            // follows the culture of the test run rather than a fixed layout.
            Assert.Equal(new DateTime(2021, 3, 4, 9, 0, 0).ToString(), mails[0]["Date"]);
            // The body holds a comma, embedded double quotes and a newline; the Replace lets
            // either line ending pass the comparison.
            Assert.Equal("Line one, \"quoted\"\nline two", mails[0]["TXTBody"].Replace("\r\n", "\n"));
            // Only the second mail has a BodyHtml element, and its markup must appear unchanged in
            // HTMLBody.
            Assert.Equal("<p>Hello</p>", mails[1]["HTMLBody"]);

            // Single also requires the Contacts file to have exactly one data row.
            Dictionary<string, string> contact = ReadCsv(Path.Combine(dest, "Contacts", "Contacts.csv"), typeof(_mapiContactItems)).Single();
            Assert.Equal("Dan", contact["GivenName"]);
            Assert.Equal("Jones", contact["Surname"]);
            Assert.Equal("Fabrikam", contact["CompanyName"]);
            // The store names this value "WorkAddress.City" while the column is
            // "WorkAddress_City", so this checks the mapping from the dotted store property to the
            // record property.
            Assert.Equal("Leeds", contact["WorkAddress_City"]);
            // DefaultEmailAddress is expected to carry the store's Email1.EmailAddress value.
            Assert.Equal("dan@fabrikam.example", contact["DefaultEmailAddress"]);

            Dictionary<string, string> appointment = ReadCsv(Path.Combine(dest, "Calendar", "Calendar.csv"), typeof(_mapiCalendarItems)).Single();
            Assert.Equal("Planning", appointment["Subject"]);
            Assert.Equal("Room 1", appointment["Location"]);
            Assert.Equal(new DateTime(2021, 5, 6, 9, 0, 0).ToString(), appointment["StartDate"]);

            Dictionary<string, string> task = ReadCsv(Path.Combine(dest, "Tasks", "Tasks.csv"), typeof(_mapiTaskItems)).Single();
            Assert.Equal("Send invoice", task["Subject"]);
            // A due date at midnight is compared through ToString too, so the time part is part of
            // the expected text.
            Assert.Equal(new DateTime(2021, 5, 7).ToString(), task["DueDate"]);
        }

        [Fact]
        public void NsfKeepsADocumentPerItemInTheNotesFolderOfItsSourceFolder()
        {
            // The NSF export uses the same "out" destination, which belongs to this test's own
            // root folder.
            string dest = Export("NSF");

            // The database is a directory named after the store's displayName plus ".nsf", with a
            // database.txt header and one subfolder per source folder.
            string db = Path.Combine(dest, "Sample.nsf");
            Assert.Contains("Title: Sample", File.ReadAllText(Path.Combine(db, "database.txt")));
            // GetFiles searches only the top level here, so exactly two documents means one per
            // mail and the saved attachment lies in a deeper folder.
            string[] inbox = Directory.GetFiles(Path.Combine(db, "Inbox"), "*.txt").Select(File.ReadAllText).ToArray();
            Assert.Equal(2, inbox.Length);
            // Documents are found by their Subject line, so the test does not depend on file names
            // or on the order GetFiles returns them.
            string first = inbox.Single(d => d.Contains("Subject: Quarter, figures"));
            Assert.Contains("Form: Memo", first);
            // The From line joins SenderName and SenderEmailAddress as name<address>.
            Assert.Contains("From: Carol<carol@fabrikam.example>", first);
            Assert.Contains("To: Alice<alice@contoso.example>;", first);
            // A mail with only Body is expected as text/plain; the one that also has BodyHtml is
            // expected as text/html.
            Assert.Contains("Content-Type: text/plain", first);
            Assert.Contains("line two", first);
            string second = inbox.Single(d => d.Contains("Subject: Report"));
            Assert.Contains("Content-Type: text/html", second);
            // The size is the decoded payload: "numbers" in ASCII is 7 bytes.
            Assert.Contains("Attachment: report.txt (7 bytes)", second);
            // The search covers every folder under Inbox, and the saved file must hold the decoded
            // base64 content.
            Assert.Equal("numbers", File.ReadAllText(Directory.GetFiles(Path.Combine(db, "Inbox"), "report.txt", SearchOption.AllDirectories).Single()));

            string appointment = File.ReadAllText(Directory.GetFiles(Path.Combine(db, "Calendar"), "*.txt").Single());
            Assert.Contains("Form: Appointment", appointment);
            Assert.Contains("Location: Room 1", appointment);
            // The NSF text uses a fixed yyyy-MM-dd HH:mm:ss layout, unlike the culture-dependent
            // CSV dates.
            Assert.Contains("StartDateTime: 2021-05-06 09:00:00", appointment);
            // The appointment's TO recipient becomes its SendTo line, in the same name<address>;
            // form used for mail recipients.
            Assert.Contains("SendTo: Alice<alice@contoso.example>;", appointment);

            // contacts go to the address book created beside the mail database
            string person = File.ReadAllText(Directory.GetFiles(Path.Combine(dest, "Sample.nsf.nsf", "Contacts"), "*.txt").Single());
            Assert.Contains("Form: Person", person);
            Assert.Contains("FullName: Dan Jones", person);
            Assert.Contains("InternetAddress: dan@fabrikam.example", person);
        }

        #region Helpers

        /// <summary>Writes the test store, opens it in the main window and runs the Save Data job with one option; returns the destination.</summary>
        private string Export(string option)
        {
            // The store is rewritten on every call, so each export starts from the same content.
            string store = Path.Combine(_dir, "Sample.pst");
            WriteStore(store);
            string dest = Path.Combine(_dir, "out");
            // The main window is never shown; reflection calls its file-opening method with the
            // store path, as the file menu would.
            using (Form1 main = new Form1())
            {
                // The string array is wrapped in an object array so it reaches the method as its
                // one parameter instead of being taken as the argument list itself.
                FormHelper.Call(main, "OpenSourceFiles", new object[] { new[] { store } });
                using (SaveData pts = new SaveData())
                {
                    // The dialog gets the main window as owner and the same tree, folder list,
                    // product and loaded-file list the main window holds.
                    pts.Owner = main;
                    pts.tempPath = Path.Combine(_dir, "temp");
                    pts.treeView = FormHelper.Get<TreeView>(main, "treeView1");
                    // This dialog is set up with FullStatusText, while the IMAP tests pass the
                    // trial status text.
                    pts.SoftwareAs = ClsMBOXToPST.FullStatusText;
                    pts.FolderList = FormHelper.Get<List<clsFolderList>>(main, "FolderList");
                    pts.pd = main.pd;
                    pts.sourceFileListData = main.sourceFileListData;
                    // Show raises the form's Load event, so any setup done there has run before
                    // the option list is read.
                    pts.Show();

                    BrightIdeasSoftware.FastObjectListView list = FormHelper.Get<BrightIdeasSoftware.FastObjectListView>(pts, "optionListView");
                    // Single throws unless exactly one listed option has this ExportOption.
                    list.SelectedObject = list.Objects.Cast<ExportDataOption>().Single(o => o.ExportOption == option);
                    // The selection handler is called directly. ExportType must then hold the
                    // lower-cased option, for example "NSF" gives "nsf".
                    FormHelper.Call(pts, "optionListView_SelectedIndexChanged", list, EventArgs.Empty);
                    Assert.Equal(option.ToLower(), FormHelper.Get<string>(pts, "ExportType"));
                    // The destination is written straight into the private field; no folder
                    // browser is involved.
                    FormHelper.Set(pts, "DestinationFolderPath", dest);

                    // LoadData runs synchronously with null event args. Message boxes it raises
                    // are closed and their texts collected, and the run must end with only the
                    // success message.
                    List<string> messages = FormHelper.CloseMessageBoxes(() => pts.LoadData(pts, null));
                    Assert.Equal(new[] { "Done. All e-mails saved successfully. Thanks" }, messages);
                }
            }
            return dest;
        }

        /// <summary>Inbox with a plain mail and an HTML mail with an attachment, Contacts, Calendar (its appointment with an attendee) and Tasks with one item each.</summary>
        private static void WriteStore(string path)
        {
            // The unnamed outer Folder with an empty class is the root; each named folder's IPF
            // class pairs with the IPM class of its messages.
            XElement root = new XElement("Folder", new XAttribute("name", ""), new XAttribute("class", ""),
                new XElement("Folder", new XAttribute("name", "Inbox"), new XAttribute("class", "IPF.Note"),
                    new XElement("Message", new XAttribute("class", "IPM.Note"),
                        new XElement("Subject", "Quarter, figures"),
                        new XElement("SenderName", "Carol"),
                        new XElement("SenderEmailAddress", "carol@fabrikam.example"),
                        new XElement("DeliveryTime", "2021-03-04T09:00:00"),
                        new XElement("Body", "Line one, \"quoted\"\nline two"),
                        new XElement("Recipient", new XAttribute("type", "TO"), new XAttribute("name", "Alice"), new XAttribute("address", "alice@contoso.example")),
                        new XElement("Recipient", new XAttribute("type", "CC"), new XAttribute("name", "Bob"), new XAttribute("address", "bob@contoso.example"))),
                    new XElement("Message", new XAttribute("class", "IPM.Note"),
                        new XElement("Subject", "Report"),
                        new XElement("SenderName", "Carol"),
                        new XElement("DeliveryTime", "2021-03-05T09:00:00"),
                        new XElement("Body", "Hello"),
                        new XElement("BodyHtml", "<p>Hello</p>"),
                        new XElement("Recipient", new XAttribute("type", "TO"), new XAttribute("name", "Alice"), new XAttribute("address", "alice@contoso.example")),
                        new XElement("Attachment", new XAttribute("name", "report.txt"), Convert.ToBase64String(Encoding.ASCII.GetBytes("numbers"))))),
                new XElement("Folder", new XAttribute("name", "Contacts"), new XAttribute("class", "IPF.Contact"),
                    new XElement("Message", new XAttribute("class", "IPM.Contact"), new XElement("Subject", "Dan Jones"),
                        new XElement("DisplayName", "Dan Jones"), new XElement("GivenName", "Dan"), new XElement("Surname", "Jones"),
                        new XElement("CompanyName", "Fabrikam"), new XElement("WorkAddress.City", "Leeds"),
                        new XElement("Email1.EmailAddress", "dan@fabrikam.example"))),
                new XElement("Folder", new XAttribute("name", "Calendar"), new XAttribute("class", "IPF.Appointment"),
                    new XElement("Message", new XAttribute("class", "IPM.Appointment"), new XElement("Subject", "Planning"),
                        new XElement("Location", "Room 1"), new XElement("StartDate", "2021-05-06T09:00:00"), new XElement("EndDate", "2021-05-06T10:00:00"),
                        new XElement("Recipient", new XAttribute("type", "TO"), new XAttribute("name", "Alice"), new XAttribute("address", "alice@contoso.example")))),
                new XElement("Folder", new XAttribute("name", "Tasks"), new XAttribute("class", "IPF.Task"),
                    new XElement("Message", new XAttribute("class", "IPM.Task"), new XElement("Subject", "Send invoice"),
                        new XElement("DueDate", "2021-05-07T00:00:00"))));
            // The displayName "Sample" is what names the NSF database folder and gives its Title
            // line.
            new XDocument(new XElement("PersonalStorage", new XAttribute("displayName", "Sample"), root)).Save(path);
        }

        /// <summary>Reads a CSV file whose header must be the record class's properties, in order.</summary>
        private static List<Dictionary<string, string>> ReadCsv(string path, Type recordType)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            using (StreamReader reader = new StreamReader(path))
            using (CsvReader csv = new CsvReader(reader))
            {
                // The first Read loads the header row and ReadHeader stores it. The assert
                // compares whole sequences, so names and order must both match.
                csv.Read();
                csv.ReadHeader();
                Assert.Equal(recordType.GetProperties().Select(p => p.Name), csv.Context.HeaderRecord);
                while (csv.Read())
                {
                    // Each data row becomes a column-to-value dictionary; ToDictionary would throw
                    // on repeated column names, which the header assert already rules out.
                    rows.Add(csv.Context.HeaderRecord.ToDictionary(h => h, h => csv.GetField(h)));
                }
            }
            return rows;
        }

        private static IEnumerable<string> Files(string dir)
        {
            // Lists every file below dir, removes dir plus its separator, turns backslashes into
            // slashes and sorts the result; for example dir/Inbox/Inbox.csv gives
            // "Inbox/Inbox.csv".
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToList();
        }

        #endregion
    }
}
