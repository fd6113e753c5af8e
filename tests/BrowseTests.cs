/*
 * Tests that open two copies of a sample PST file in the main form and drive its private fields
 * and handlers through FormHelper. They check the folder tree, the source list, the message list,
 * the shown fields and the files written to temp folders. The constructor makes a fresh folder
 * holding the two copies. Each test then calls Open, which builds the form and opens both copies
 * with a missing file between them. Dispose removes the form and the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;

namespace RenbeRel.Tests
{
    public class BrowseTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own folder; xunit builds a new instance for
        /// every test, so no two tests share copies or written files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "RenbeRelBrowse" + Guid.NewGuid().ToString("N"));
        private Form1 form;
        private readonly string first;
        private readonly string second;
        private List<string> messages;

        public BrowseTests()
        {
            Directory.CreateDirectory(folder);
            // Walks four folders up from the test binaries' base directory to reach stubs/sample.
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "sample", "Sample.pst");
            first = Path.Combine(folder, "first.pst");
            second = Path.Combine(folder, "second.pst");
            File.Copy(sample, first);
            File.Copy(sample, second);
        }

        // xunit may run a test's constructor and its body on different threads: the windows are made in the body.
        private void Open()
        {
            form = new Form1();
            // Mono's ListView keeps a selection only once its window exists.
            IntPtr handle = FormHelper.Get<FastObjectListView>(form, "lvwMailLst").Handle;
            // Set before the files are opened, so whatever the form writes into tempdirectory
            // while opening lands in this test's folder.
            FormHelper.Set(form, "tempdirectory", folder);
            // The missing path between the two real files should cost one message box and leave
            // both real files loaded; the tests below check both.
            messages = FormHelper.CloseMessageBoxes(() => FormHelper.Call(form, "OpenSourceFiles", (object)new string[] { first, Path.Combine(folder, "missing.pst"), second }));
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.Dispose();
            }
            // The recursive delete removes the copies and whatever the form wrote under the test
            // folder, such as the "my temp" subfolder.
            Directory.Delete(folder, true);
        }

        private TreeView Tree
        {
            get { return FormHelper.Get<TreeView>(form, "treeView1"); }
        }

        private FastObjectListView List
        {
            get { return FormHelper.Get<FastObjectListView>(form, "lvwMailLst"); }
        }

        private void SelectFolder(string name)
        {
            Tree.SelectedNode = Tree.Nodes[0].Nodes[name];
            FormHelper.Call(form, "treeView1_Select", null, null);
            // Pumps window messages for up to 30 seconds until the selected folder's
            // MessageHeaderList is filled, so loading that ends later than the handler call is
            // still awaited. On a timeout the loop just ends and the later asserts fail.
            DateTime until = DateTime.Now.AddSeconds(30);
            while (FormHelper.Get<clsFolderList>(form, "selfolder").MessageHeaderList == null && DateTime.Now < until)
            {
                Application.DoEvents();
            }
        }

        private void SelectItem(int index)
        {
            // Takes the row object at the given position from a copy of Objects and selects it.
            // The selection handler is then called directly, so the details are shown whether or
            // not the selection raised an event.
            List.SelectedObject = ObjectListView.EnumerableToArray(List.Objects, true)[index];
            FormHelper.Call(form, "DefaultMessageList_SelectedIndexChanged", null, EventArgs.Empty);
        }

        [Fact]
        public void OpeningTwoFilesLoadsTheirFoldersIntoTheTreeAndTheSourceList()
        {
            Open();
            // Only the missing file should be reported, and only once.
            Assert.Single(messages);
            Assert.Contains("missing.pst", messages[0]);
            // Three paths were given, but only the two existing files become source entries and
            // tree roots.
            Assert.Equal(2, form.sourceFileListData.Count);
            Assert.Equal(2, Tree.Nodes.Count);
            Assert.Equal(first, Tree.Nodes[0].Text);
            // Folder nodes are keyed by their path with a trailing backslash, and a nested
            // folder's key repeats its parent's path.
            Assert.NotNull(Tree.Nodes[1].Nodes["Contacts\\"]);
            Assert.NotNull(Tree.Nodes[0].Nodes["Inbox\\"].Nodes["Inbox\\Projects\\"]);
            foreach (clsFolderList folderList in form.sourceFileListData[1].FolderList)
            {
                // Each folder of the second file keeps its tree node, whose FullPath must equal
                // the folder's own path, and records the second copy as its file.
                Assert.Equal(folderList.TreeNode.FullPath, folderList.FullPath);
                Assert.Equal(second, folderList.currentFilePath);
            }
        }

        [Fact]
        public void SelectingAFolderListsItsItems()
        {
            Open();
            SelectFolder("Inbox\\");

            List<clsMessageHeader> headers = FormHelper.Get<clsFolderList>(form, "selfolder").MessageHeaderList;
            Assert.Equal(3, headers.Count);
            Assert.Equal(3, List.Items.Count);
            Assert.Equal("Anna Berger <anna.berger@example.com>", headers[0].From);
            Assert.Equal("Welcome to the team", headers[0].Subject);
            Assert.Equal("IPM.Note", headers[0].szTYPE);
            Assert.False(headers[0].Att);
            Assert.True(headers[1].Att);
        }

        [Fact]
        public void SelectingAMailShowsItsFieldsAttachmentsAndBody()
        {
            Open();
            SelectFolder("Inbox\\");
            SelectItem(1);

            Assert.Equal("Agenda for the quarterly review", FormHelper.Get<TextBox>(form, "txtSubject").Text);
            Assert.Contains("@example.com>;", FormHelper.Get<TextBox>(form, "txtTO").Text);
            Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), "agenda.txt")));
            Assert.Contains("agenda for Friday", File.ReadAllText(Path.Combine(Path.GetTempPath(), "doc.txt")));
        }

        [Fact]
        public void SelectingAnRtfMailShowsItsTextAndKeepsItsAttachmentInTheTempFolder()
        {
            string name = "RenbeRelBrowse" + Guid.NewGuid().ToString("N") + ".txt";
            // Inserts a new RTF message as the first child of Inbox, so SelectItem(0) picks it.
            // The &lt; is XML escaping for '<'. The attachment name starts with ..\ so the
            // assertion can check that the file still lands inside the temp folder.
            File.WriteAllText(first, File.ReadAllText(first).Replace("<Folder name=\"Inbox\" class=\"IPF.Note\">",
                "<Folder name=\"Inbox\" class=\"IPF.Note\"><Message class=\"IPM.Note\"><Subject>Rtf</Subject>"
                + "<BodyRtf>{\\rtf1\\ansi a&lt;b\\par second line\\par}</BodyRtf><Attachment name=\"..\\" + name + "\">aGk=</Attachment></Message>"));
            // Removes any doc.txt left by another test, so the assertion below can only pass on
            // the file written for this message.
            File.Delete(Path.Combine(Path.GetTempPath(), "doc.txt"));
            try
            {
                Open();
                SelectFolder("Inbox\\");
                SelectItem(0);

                Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), name)));
                // Each \par of the RTF body becomes a line break in doc.txt; Trim drops the break
                // after the last line.
                Assert.Equal("a<b\nsecond line", File.ReadAllText(Path.Combine(Path.GetTempPath(), "doc.txt")).Trim());
            }
            finally
            {
                File.Delete(Path.Combine(Path.GetTempPath(), name));
                // Also removes a file in the parent of the temp folder, where the name's leading
                // ..\ would point.
                File.Delete(Path.GetFullPath(Path.Combine(Path.GetTempPath(), "..", name)));
            }
        }

        [Fact]
        public void SelectingAContactShowsItsDetails()
        {
            Open();
            string temp = Path.Combine(folder, "my temp");
            Directory.CreateDirectory(temp);
            // A temp directory whose path contains a space, set after opening so only the
            // contact's files go there.
            FormHelper.Set(form, "tempdirectory", temp);
            SelectFolder("Contacts\\");
            SelectItem(1);

            string details = File.ReadAllText(Path.Combine(temp, "vcard.html"));
            Assert.Contains("<b>Display Name: </b>Ben Ortiz", details);
            Assert.Contains("<b>Home_Address_City: </b>Potsdam", details);
            Assert.Contains("<b>Email1_Address: </b>ben.ortiz@example.com", details);
            // The page shows the details file through an embed whose src holds the whole path, spaces too.
            Match src = Regex.Match(File.ReadAllText(Path.Combine(temp, "Doc1.html")), "src\\s*=\\s*(\"([^\"]*)\"|([^\\s>]*))");
            Assert.Equal(temp + "\\vcard.html", src.Groups[2].Value + src.Groups[3].Value);
        }

        [Fact]
        public void TheContactsButtonLeavesOnlyContactFolders()
        {
            Open();
            OutlookStyleControls.OutlookBar bar = FormHelper.Get<OutlookStyleControls.OutlookBar>(form, "outlookBar1");
            // Clicking the third bar button should prune each tree root down to its Contacts
            // folder.
            FormHelper.Call(form, "BAR1_ButtonClick", bar, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(bar.Buttons[2]));

            Assert.Equal(2, Tree.Nodes.Count);
            Assert.Single(Tree.Nodes[0].Nodes);
            Assert.Equal("Contacts", Tree.Nodes[0].Nodes[0].Text);
        }
    }
}
