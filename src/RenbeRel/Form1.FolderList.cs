/*
 * Builds and manages the main form's folder tree for Outlook data files. OpenSourceFiles opens
 * each chosen .pst/.ost with Aspose.Email and walks its folders recursively. For each folder it
 * adds a tree node and a clsFolderList record, and it keeps each file's records in
 * sourceFileListData. The outlook bar buttons call loadFolderList, which rebuilds the tree from
 * those stored records, in full or filtered by container class, without reopening any file.
 * Selecting a node finds the record with the same tree path; a BackgroundWorker reopens the file
 * and lists its messages unless an earlier selection already cached them on that record. Form
 * fields such as FolderList, selfolder, InstanceHeader and InstanceOutlookHeaders carry state
 * between these steps, so the select handler sets them before the worker starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SevenZip;
using Aspose.Email;
using System.IO;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using BrightIdeasSoftware;

namespace RenbeRel
{
    public partial class Form1 : Form
    {
        #region Folder List

        /// <summary>
        /// Lets the user pick one or more .pst/.ost files at once; cancelling the dialog does
        /// nothing, otherwise every chosen path is passed to OpenSourceFiles in the order the
        /// dialog returns them.
        /// </summary>
        private void SelectSourceFileClicked(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Outlook Data Files (*.pst;*.ost)|*.pst;*.ost";
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                OpenSourceFiles(openFileDialog.FileNames);
            }
        }

        /// <summary>
        /// Loads each path as its own top-level tree node. A file that fails to open or walk shows
        /// a message box and the loop moves on to the next path, so in a mixed batch the good files
        /// still load. The start and end calls run once around the whole loop, and the closing pair
        /// still runs when every file fails, because each exception is caught inside the loop.
        /// </summary>
        private void OpenSourceFiles(string[] fileNames)
        {
            loadingStart();
            BeginTreeUpdate();
            foreach (string fileName in fileNames)
            {
                try
                {
                    sourceFileList fileItem = new sourceFileList();
                    fileItem.FilePath = fileName;
                    fileItem.FileName = Path.GetFileNameWithoutExtension(fileName);
                    // Every file record gets the same shared tempdirectory value.
                    fileItem.tempPath = tempdirectory;
                    fileItem.FolderList = new List<clsFolderList>();
                    // The storage is assigned to the pstx field and disposed at the end of this
                    // block, so it is open only for the folder walk; header loading later reopens
                    // the file by path in ExportMessageHeaders.
                    using (pstx = PersonalStorage.FromFile(fileName))
                    {
                        // Key and text are both the full file path, with image 10. Every folder
                        // node's FullPath therefore begins with this text, and loadFolderList and
                        // treeView1_Select depend on that prefix.
                        TreeNode fNode = treeView1.Nodes.Add(fileName, fileName, 10, 10);
                        AddSourceFolders(fileItem, pstx.RootFolder, fNode, "");
                        fNode.Expand();
                    }
                    // The record is added only after the walk completes. If the walk throws, the
                    // file node already added to the tree stays, but no record for that file is
                    // kept.
                    sourceFileListData.Add(fileItem);
                    // After the loop, FolderList points at the list of the last file that loaded
                    // without error.
                    FolderList = fileItem.FolderList;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(fileName + "\n" + ex.Message, pd.pd_title);
                }
            }
            EndTreeUpdate();
            loadingStop();
        }

        /// <summary>
        /// Depth-first walk that adds each subfolder under its parent node and records it. A
        /// folder's record is added before its children's, so FolderList is in pre-order, parents
        /// first.
        /// </summary>
        private void AddSourceFolders(sourceFileList fileItem, FolderInfo parentFolder, TreeNode parentNode, string parentKey)
        {
            foreach (FolderInfo folderInfo in parentFolder.EnumerateFolders())
            {
                // The key is the chain of display names, each followed by a backslash. For
                // example, parent key "Inbox\" plus folder "Work" gives "Inbox\Work\".
                // loadFolderList rebuilds keys in this same form, so Find can match them.
                string key = parentKey + folderInfo.DisplayName + "\\";
                // The icon is chosen from the display name first, then from the container class.
                int i = GetImageIndex(folderInfo.DisplayName, folderInfo.ContainerClass);
                TreeNode node = parentNode.Nodes.Add(key, folderInfo.DisplayName, i, i);

                clsFolderList fl = new clsFolderList();
                fl.folderInfo = folderInfo;
                fl.TreeNode = node;
                // FullPath is captured once here, and it is the only link back from a tree node to
                // this record. treeView1_Select compares it for equality, and loadFolderList
                // splits it to rebuild the nodes.
                fl.FullPath = node.FullPath;
                fl.currentFilePath = fileItem.FilePath;
                fl.messageCount = folderInfo.ContentCount;
                fileItem.FolderList.Add(fl);

                // Recursing after the add keeps the parent's key as the prefix for every
                // descendant key.
                AddSourceFolders(fileItem, folderInfo, node, key);
            }
        }

        // The same mapping as Office365.getFolderImageKey, so the main tree and the Office 365 dialog agree.
        private int GetImageIndex(string name, string containerClass)
        {
            // A null container class becomes empty, so the Contains calls below cannot throw and
            // simply never match.
            if (containerClass == null)
            {
                containerClass = "";
            }
            // The first matching rule wins, and the name-only rules come before any
            // container-class rule. A folder named like the Favorites resource therefore gets 9
            // whatever its class. A folder named "Work" whose class contains the Calendar1
            // resource falls through to the calendar rule and gets 1.
            if (name == this.ProductName)
            {
                return 0;
            }
            if (name == Properties.Resources.RSSFeeds || name == Properties.Resources.RSSFeeds1)
            {
                return 3;
            }
            if (name == Properties.Resources.Favorites)
            {
                return 9;
            }
            if (name == Properties.Resources.CONFLICTS)
            {
                return 7;
            }
            if (name == Properties.Resources.LocalFailure)
            {
                return 5;
            }
            if (name == Properties.Resources.SyncIssue)
            {
                return 4;
            }
            // Search and server-failure folders share image 10 with file nodes and with the
            // fallback at the end.
            if (name == Properties.Resources.SearchFolder || name == Properties.Resources.SearchFolder1 || name == Properties.Resources.ServerFailures)
            {
                return 10;
            }
            // From here on, a folder matches either on its exact display name or on a
            // case-sensitive substring of its container class.
            if (name == Properties.Resources.Contacts || containerClass.Contains(Properties.Resources.Contacts1) || containerClass.Contains(Properties.Resources.Contacts2))
            {
                return 2;
            }
            if (name == Properties.Resources.Calendar || containerClass.Contains(Properties.Resources.Calendar1) || containerClass.Contains(Properties.Resources.Calendar2))
            {
                return 1;
            }
            if (name == Properties.Resources.Journal || containerClass.Contains(Properties.Resources.Journal1) || containerClass.Contains(Properties.Resources.Journal2))
            {
                return 8;
            }
            if (name == Properties.Resources.Notes || containerClass.Contains(Properties.Resources.Notes1) || containerClass.Contains(Properties.Resources.Notes2))
            {
                return 6;
            }
            // Tasks share image 9 with Favorites.
            if (name == Properties.Resources.Tasks || name == Properties.Resources.Tasks1 || name == Properties.Resources.Tasks2 || containerClass.Contains(Properties.Resources.IPM_Task) || containerClass.Contains(Properties.Resources.IPM_Task1))
            {
                return 9;
            }
            // Anything unmatched, including a folder whose class was null, gets the generic image
            // 10.
            return 10;
        }

        /// <summary>
        /// Clears the tree and rebuilds it from the stored records, without reopening any file.
        /// "PST" restores every folder; the other Type values keep only folders whose lower-cased
        /// container class contains the matching "ipf." prefix. Type is compared exactly as
        /// BAR1_ButtonClick passes it, so any other value leaves just the file nodes.
        /// </summary>
        private void loadFolderList(string Type)
        {
            // An empty tree means no file has been loaded yet, so there is nothing to rebuild.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }

            treeView1.Nodes.Clear();
            char c = '\\';

            foreach (sourceFileList l in sourceFileListData)
            {
                // FolderList is reassigned for each file, so after the loop it refers to the last
                // file's list.
                FolderList = l.FolderList;
                // The file node is recreated with the same key and text as in OpenSourceFiles, so
                // rebuilt folder nodes get the same FullPath values that treeView1_Select compares
                // against the stored ones.
                TreeNode fNode = treeView1.Nodes.Add(l.FilePath, l.FilePath, 10, 10);

                foreach (clsFolderList fl in FolderList)
                {
                    //PST
                    if (Type == "PST")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        if (fullpath != null)
                        {
                            // Removes the file path prefix. "C:\m\a.pst\Inbox\Work" becomes
                            // "\Inbox\Work".
                            fullpath = fullpath.Replace(fNode.Text, "");

                            // Splitting "\Inbox\Work" on backslash gives "", "Inbox" and "Work";
                            // the empty segment is skipped. _fn then grows to "Inbox\" and then
                            // "Inbox\Work\", the same key form AddSourceFolders used.
                            foreach (var t in fullpath.Split(c))
                            {
                                if (t != "")
                                {
                                    _fn = _fn + t + c;
                                    int i = GetImageIndex(t, fl.folderInfo.ContainerClass);
                                    // Find searches the whole subtree by key, so a node already
                                    // created for an earlier record (usually the parent) is reused
                                    // instead of duplicated. Sibling folders with the same display
                                    // name produce the same key and end up sharing one node.
                                    TreeNode[] node = fNode.Nodes.Find(_fn, true);

                                    if (node.Length == 0)
                                    {
                                        // The first segment goes directly under the file node;
                                        // each later segment goes under the node for the segment
                                        // before it.
                                        if (tnd == null)
                                        {
                                            tnd = fNode.Nodes.Add(_fn, t, i, i);
                                        }
                                        else
                                        {
                                            tnd = tnd.Nodes.Add(_fn, t, i, i);
                                        }
                                    }
                                    else
                                    {
                                        tnd = node[0];
                                    }

                                    // Each node along the path is expanded, so the rebuilt tree
                                    // opens fully.
                                    tnd.Expand();
                                }
                            }
                        }
                    }

                    //Tasks
                    if (Type == "ipm.task")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        // Only task folders pass this check, and a null class becomes "" and never
                        // matches. Ancestors of a matching folder are still created from its path,
                        // so it keeps its place in the hierarchy even when the ancestors are not
                        // task folders.
                        if (fullpath != null && (fl.folderInfo.ContainerClass ?? "").ToLower().Contains("ipf.task"))
                        {
                            fullpath = fullpath.Replace(fNode.Text, "");
                            foreach (var t in fullpath.Split(c))
                            {
                                if (t != "")
                                {
                                    _fn = _fn + t + c;
                                    int i = GetImageIndex(t, fl.folderInfo.ContainerClass);
                                    TreeNode[] node = fNode.Nodes.Find(_fn, true);

                                    if (node.Length == 0)
                                    {
                                        if (tnd == null)
                                        {
                                            tnd = fNode.Nodes.Add(_fn, t, i, i);
                                        }
                                        else
                                        {
                                            tnd = tnd.Nodes.Add(_fn, t, i, i);
                                        }
                                    }
                                    else
                                    {
                                        tnd = node[0];
                                    }

                                    tnd.Expand();
                                }
                            }
                        }
                    }

                    //Journal
                    if (Type == "JOURNAL")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        // Matches journal folders only, using the same path rebuild as the other
                        // branches.
                        if (fullpath != null && (fl.folderInfo.ContainerClass ?? "").ToLower().Contains("ipf.journal"))
                        {
                            fullpath = fullpath.Replace(fNode.Text, "");
                            foreach (var t in fullpath.Split(c))
                            {
                                if (t != "")
                                {
                                    _fn = _fn + t + c;
                                    int i = GetImageIndex(t, fl.folderInfo.ContainerClass);
                                    TreeNode[] node = fNode.Nodes.Find(_fn, true);

                                    if (node.Length == 0)
                                    {
                                        if (tnd == null)
                                        {
                                            tnd = fNode.Nodes.Add(_fn, t, i, i);
                                        }
                                        else
                                        {
                                            tnd = tnd.Nodes.Add(_fn, t, i, i);
                                        }
                                    }
                                    else
                                    {
                                        tnd = node[0];
                                    }

                                    tnd.Expand();
                                }
                            }
                        }
                    }

                    //Notes
                    if (Type == "ipm.stickynote")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        // The sticky-note class prefix selects Notes folders.
                        if (fullpath != null && (fl.folderInfo.ContainerClass ?? "").ToLower().Contains("ipf.stickynote"))
                        {
                            fullpath = fullpath.Replace(fNode.Text, "");
                            foreach (var t in fullpath.Split(c))
                            {
                                if (t != "")
                                {
                                    _fn = _fn + t + c;
                                    int i = GetImageIndex(t, fl.folderInfo.ContainerClass);
                                    TreeNode[] node = fNode.Nodes.Find(_fn, true);

                                    if (node.Length == 0)
                                    {
                                        if (tnd == null)
                                        {
                                            tnd = fNode.Nodes.Add(_fn, t, i, i);
                                        }
                                        else
                                        {
                                            tnd = tnd.Nodes.Add(_fn, t, i, i);
                                        }
                                    }
                                    else
                                    {
                                        tnd = node[0];
                                    }

                                    tnd.Expand();
                                }
                            }
                        }
                    }

                    //Contacts
                    if (Type == "CONTACTS")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        // Contact folders match on the "ipf.contact" prefix, so any class that
                        // extends that prefix is shown as well.
                        if (fullpath != null && (fl.folderInfo.ContainerClass ?? "").ToLower().Contains("ipf.contact"))
                        {
                            fullpath = fullpath.Replace(fNode.Text, "");
                            foreach (var t in fullpath.Split(c))
                            {
                                if (t != "")
                                {
                                    _fn = _fn + t + c;
                                    int i = GetImageIndex(t, fl.folderInfo.ContainerClass);
                                    TreeNode[] node = fNode.Nodes.Find(_fn, true);

                                    if (node.Length == 0)
                                    {
                                        if (tnd == null)
                                        {
                                            tnd = fNode.Nodes.Add(_fn, t, i, i);
                                        }
                                        else
                                        {
                                            tnd = tnd.Nodes.Add(_fn, t, i, i);
                                        }
                                    }
                                    else
                                    {
                                        tnd = node[0];
                                    }

                                    tnd.Expand();
                                }
                            }
                        }
                    }

                    //Calendar
                    if (Type == "ipm.appointment")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        // Calendar folders match on the appointment class prefix.
                        if (fullpath != null && (fl.folderInfo.ContainerClass ?? "").ToLower().Contains("ipf.appointment"))
                        {
                            fullpath = fullpath.Replace(fNode.Text, "");
                            foreach (var t in fullpath.Split(c))
                            {
                                if (t != "")
                                {
                                    _fn = _fn + t + c;
                                    int i = GetImageIndex(t, fl.folderInfo.ContainerClass);
                                    TreeNode[] node = fNode.Nodes.Find(_fn, true);

                                    if (node.Length == 0)
                                    {
                                        if (tnd == null)
                                        {
                                            tnd = fNode.Nodes.Add(_fn, t, i, i);
                                        }
                                        else
                                        {
                                            tnd = tnd.Nodes.Add(_fn, t, i, i);
                                        }
                                    }
                                    else
                                    {
                                        tnd = node[0];
                                    }

                                    tnd.Expand();
                                }
                            }
                        }
                    }
                }

            }
        }

        #endregion Folder List


        #region ButtonClick

        /// <summary>
        /// Maps the clicked button's position in outlookBar1.Buttons to a view: 0 mail (full tree),
        /// 1 tasks, 2 contacts, 3 notes, 4 journal, 5 calendar. Any other position, including -1
        /// when IndexOf does not find the button, falls back to the full tree. Each case also sets
        /// a bilingual status prompt.
        /// </summary>
        private void BAR1_ButtonClick(object sender, OutlookStyleControls.OutlookBar.ButtonClickEventArgs e)
        {
            int index = outlookBar1.Buttons.IndexOf(e.SelectedButton);

            switch (index)
            {
                case 0:
                    loadFolderList("PST");
                    lblIndexStatus.Text = "Select Folder to Export Emails / ईमेल निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 1:
                    loadFolderList("ipm.task");
                    lblIndexStatus.Text = "Select Folder to Export Task / कार्य निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 2:
                    loadFolderList("CONTACTS");
                    lblIndexStatus.Text = "Select Folder to Export Contacts / सम्पर्क निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 3:
                    loadFolderList("ipm.stickynote");
                    lblIndexStatus.Text = "Select Folder to Export Notes / नोट्स निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 4:
                    loadFolderList("JOURNAL");
                    lblIndexStatus.Text = "Select Folder to Export Journal / जर्नल निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 5:
                    loadFolderList("ipm.appointment");
                    lblIndexStatus.Text = "Select Folder to Export Calendar / कैलेंडर निर्यात करने हेतु फोल्डर चनयन करें";
                    break;
                default:
                    loadFolderList("PST");
                    lblIndexStatus.Text = "Select Folder to Export Data / डेटा निर्यात करने हेतु फ़ोल्डर चनयन करें";
                    break;
            }
        }

        #endregion ButtonClick

        #region Directory

        /// <summary>
        /// Returns the archive entries in olmfileInfo whose FolderPath equals strFolderPath exactly
        /// and whose lower-cased file name contains "message_". They keep their order in
        /// olmfileInfo, and the list is empty when nothing matches.
        /// </summary>
        private List<SevenZip.ArchiveFileInfo> olmfileInfo_Filtered(string strFolderPath)
        {
            List<SevenZip.ArchiveFileInfo> arch = new List<SevenZip.ArchiveFileInfo>();

            foreach (OLMFileInfo f in olmfileInfo)
            {
                if (strFolderPath == f.FolderPath)
                {
                    if (f.FileName.ToLower().Contains("message_"))
                    {
                        arch.Add(f.entry);
                    }
                }
            }
            return arch;
        }

        #endregion Directory

        #region GetMessageHeader

        /// <summary>
        /// DoWork handler started by treeView1_Select. It reads selfolder, which the handler sets
        /// before RunWorkerAsync. The tree stays disabled for the whole load, so another selection
        /// cannot start a second worker over the same shared fields.
        /// </summary>
        private void GetMessageHeader(object sender, DoWorkEventArgs e)
        {
            // On the worker thread InvokeRequired is true, so control changes are marshalled
            // through Invoke, which blocks until the UI thread has applied them.
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke(new MethodInvoker(() =>
                {
                    treeView1.Enabled = false;
                    panel6.Visible = true;
                    circularBarplane.Active = true;
                    SetupPrecentage.Text = "Please Wait ...";
                }));
            }
            else
            {
                treeView1.Enabled = false;
                panel6.Visible = true;
                circularBarplane.Active = true;
                SetupPrecentage.Text = "Please Wait ...";
            }

            // Runs on the worker thread, between the two UI blocks.
            ExportMessageHeaders(selfolder);

            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke(new MethodInvoker(() =>
                {
                    treeView1.Enabled = true;
                    panel6.Visible = false;
                    circularBarplane.Active = false;
                    toolStripProgressBar1.Visible = false;
                    SetupPrecentage.Text = "Please Wait ...";
                }));
                // Returns so the direct-update block below runs only when this method is called on
                // the UI thread.
                return;
            }

            treeView1.Enabled = true;
            panel6.Visible = false;
            circularBarplane.Active = false;
            toolStripProgressBar1.Visible = false;
            SetupPrecentage.Text = "Please Wait ...";
        }

        /// <summary>
        /// Reopens the source file by path and looks the folder up by its stored EntryId. It
        /// extracts each message in turn, shows a header row for it in lvwMailLst, and finally
        /// stores both collected lists on the record. A folder that is not found adds nothing, but
        /// the record still receives the (empty) lists the select handler created.
        /// </summary>
        private void ExportMessageHeaders(clsFolderList CFLIST)
        {
            try
            {
                using (pstx = PersonalStorage.FromFile(CFLIST.currentFilePath))
                {
                    FolderInfo folderInfo = pstx.GetFolderById(CFLIST.folderInfo.EntryId);

                    if (folderInfo != null)
                    {
                        List<MessageInfo> messageInfoCollection = folderInfo.GetContents();
                        if (treeView1.InvokeRequired)
                        {
                            treeView1.Invoke(new MethodInvoker(() =>
                            {
                                toolStripProgressBar1.Visible = true;
                                // The maximum is count + 1, so the value written later (0 up to
                                // count - 1) always stays in range, and an empty folder still gets
                                // a valid maximum of 1.
                                toolStripProgressBar1.Maximum = messageInfoCollection.Count + 1;
                                toolStripStatusLabel1.Text = "List of mails in " + folderInfo.RetrieveFullPath() + " ...";
                            }));
                        }
                        else
                        {
                            toolStripProgressBar1.Visible = true;
                            toolStripProgressBar1.Maximum = messageInfoCollection.Count + 1;
                            toolStripStatusLabel1.Text = "List of mails in " + folderInfo.RetrieveFullPath() + " ...";
                        }

                        if (messageInfoCollection.Count > 0)
                        {
                            int k = 0;
                            int Total = messageInfoCollection.Count;

                            foreach (MessageInfo item in messageInfoCollection)
                            {
                                // stopListing is checked before each message. When it is set the
                                // loop ends early, and the rows collected so far are still stored
                                // on the record below, so later selections reuse that partial
                                // list.
                                if (stopListing == true)
                                {
                                    break;
                                }

                                try
                                {
                                    // The full message is extracted for each item and kept in
                                    // InstanceHeader, not only its header fields.
                                    MapiMessage ms = pstx.ExtractMessage(item);
                                    InstanceHeader.Add(ms);

                                    clsMessageHeader _mst = new clsMessageHeader();

                                    // Att records only whether the message has at least one
                                    // attachment.
                                    if (ms.Attachments.Count > 0) { _mst.Att = true; } else { _mst.Att = false; }

                                    // no is the zero-based position among messages read without
                                    // error. A message that throws is skipped by the empty catch
                                    // and k is not advanced, so the numbers stay contiguous.
                                    _mst.no = k;
                                    _mst.Date = ms.DeliveryTime.ToString();
                                    _mst.From = ms.SenderName;
                                    _mst.szTYPE = ms.MessageClass;

                                    // From becomes "Name <address>" only when the address is
                                    // neither null nor empty; otherwise it is just the sender
                                    // name.
                                    if (ms.SenderEmailAddress != "" && ms.SenderEmailAddress != null)
                                    {
                                        _mst.From = _mst.From + " <" + ms.SenderEmailAddress + ">";
                                    }

                                    _mst.Subject = ms.Subject;

                                    if (lvwMailLst.InvokeRequired)
                                    {
                                        // Invoke is synchronous, so the lambda reads k before the
                                        // increment below; the first row sets the progress value
                                        // to 0.
                                        lvwMailLst.Invoke(new MethodInvoker(() =>
                                    {
                                        toolStripProgressBar1.Value = k;
                                        lvwMailLst.AddObject(_mst);
                                    }));
                                    }
                                    else
                                    {
                                        toolStripProgressBar1.Value = k;
                                        lvwMailLst.AddObject(_mst);
                                    }

                                    InstanceOutlookHeaders.Add(_mst);
                                    k = k + 1;

                                    // This runs after the increment, so the text is one-based. The
                                    // third of ten messages shows "Loading [3] of [10] Emails :
                                    // subject ...". The status update is skipped for messages with
                                    // a null subject.
                                    if (treeView1.InvokeRequired)
                                    {
                                        treeView1.Invoke(new MethodInvoker(() =>
                                    {
                                        if (ms.Subject != null)
                                        {
                                            SetupPrecentage.Text = "Loading [" + k.ToString() + "] Emails";
                                            SetupPrecentage.Refresh();
                                            circularBarplane.Refresh();

                                            toolStripStatusLabel1.Text = "Loading [" + k.ToString() + "] of [" + Total.ToString() + "] Emails : " + ms.Subject.ToString() + " ...";
                                        }
                                    }));
                                    }
                                    else if (ms.Subject != null)
                                    {
                                        SetupPrecentage.Text = "Loading [" + k.ToString() + "] Emails";
                                        SetupPrecentage.Refresh();
                                        circularBarplane.Refresh();

                                        toolStripStatusLabel1.Text = "Loading [" + k.ToString() + "] of [" + Total.ToString() + "] Emails : " + ms.Subject.ToString() + " ...";
                                    }
                                }
                                catch { }
                            }
                        }
                    }

                    // The record takes the current lists. treeView1_Select creates new lists
                    // before each load, so one folder's cached lists never receive another
                    // folder's rows.
                    CFLIST.MessageList = InstanceHeader;
                    CFLIST.MessageHeaderList = InstanceOutlookHeaders;
                }
            }
            catch (Exception aEx)
            {
                // When the file cannot be opened the record is left unchanged, so its
                // MessageHeaderList stays null and the next selection tries again.
                MessageBox.Show(aEx.Message, pd.pd_title);
            }
        }

        /// <summary>
        /// Best-effort delete. Errors on single files or subfolders are ignored, and the result
        /// depends only on whether the folder itself is finally removed. Returns false if the
        /// folder does not exist or Directory.Delete fails, for example because an undeletable file
        /// remains, or because recursive is false and subfolders exist, since a non-recursive
        /// delete refuses a non-empty directory.
        /// </summary>
        public static bool EraseDirectory(string folderPath, bool recursive)
        {
            try
            {
                // check if folder exists
                if (!Directory.Exists(folderPath))
                    return false;
                try
                {
                    // delete all files within folder
                    foreach (string file in Directory.GetFiles(folderPath))
                        try { File.Delete(file); } catch { }
                }
                catch { }

                // Each subfolder is emptied and removed by the same method, and its result is
                // ignored; a subfolder that survives makes the final delete here fail.
                if (recursive == true)
                {
                    try
                    {
                        // recursively delete all subfolders
                        foreach (string subfolderPath in Directory.GetDirectories(folderPath))
                            try { EraseDirectory(subfolderPath, recursive); } catch { }
                    }
                    catch { }
                }

                try
                {
                    // delete folder
                    Directory.Delete(folderPath);
                }
                catch
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion GetMessageHeader

        #region FolderView Select Event

        /// <summary>
        /// Matches the selected tree node to an entry in the current file's olmfolderInfo and
        /// stores that entry's FolderPath in selectedOLMFolderPath. Files are tried in order, and
        /// oFileItem, FolderList and sourceFilePath are set to each file as it is examined. After a
        /// match they refer to the matching file; with no match they refer to the last file, and
        /// selectedOLMFolderPath stays "".
        /// </summary>
        private void ExtractOLMFolder()
        {
            bool found = false;
            foreach (sourceFileList GFLIST in sourceFileListData)
            {
                if (found == true) { break; }

                oFileItem = GFLIST;
                FolderList = GFLIST.FolderList;
                sourceFilePath = oFileItem.FilePath;
                a3TRaS69pT = false;


                TreeNode sNode = treeView1.SelectedNode;
                string selectedFolder = "";
                selectedOLMFolderPath = "";

                selectedFolder = sNode.FullPath;
                // Strips the file node prefix. "C:\m\a.olm\Inbox\Work" becomes "Inbox\Work".
                selectedFolder = selectedFolder.Replace(oFileItem.FilePath + "\\", "");

                // A file-node selection leaves "" here, and files without OLM folder data are
                // skipped.
                if (selectedFolder != "" && oFileItem.olmfolderInfo != null)
                {
                    foreach (OLMFolderInfo item in oFileItem.olmfolderInfo)
                    {
                        string PURE_FolderTreePath = item.FolderTreePath;

                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"* Top of Personal Folders\", "");
                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"* Top of Personal Folders", "");
                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"ROOT_FOLDER_IDENTIFIER", "");
                        // Both sides are compared with every backslash removed, so "Inbox\Work" is
                        // compared as "InboxWork".
                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"\", "");

                        // The selected path is normalised inside the loop; after the first pass
                        // the replacements change nothing further.
                        selectedFolder = selectedFolder.Replace(@"\", "");
                        selectedFolder = selectedFolder.Replace(@"* Top of Personal Folders\", "");
                        selectedFolder = selectedFolder.Replace(@"* Top of Personal Folders", "");
                        selectedFolder = selectedFolder.Replace(@"ROOT_FOLDER_IDENTIFIER", "");

                        if (selectedFolder == PURE_FolderTreePath)
                        {
                            // An entry whose FolderPath contains "post" still counts as a match
                            // and ends the search, but leaves selectedOLMFolderPath empty.
                            if (!item.FolderPath.Contains("post"))
                            {
                                selectedOLMFolderPath = item.FolderPath;
                            }

                            found = true;
                            break;
                        }
                    }
                }

                if (found == true)
                {
                    break;
                }
            }

        }
        /// <summary>
        /// /******************************************************************************************
        /// TreeView Select
        /// </summary>
        private void treeView1_Select(object sender, TreeViewEventArgs e)
        {
            // Selection handler for the tree. It finds the clsFolderList whose stored FullPath
            // equals the selected node's path, then either shows that folder's cached header rows
            // or starts a background load. Errors are reported in a message box.
            try
            {
                // Clearing stopListing lets a new load run through all messages after an earlier
                // one was stopped.
                stopListing = false;
                TreeNode sNode = treeView1.SelectedNode;
                string selectedFolder = "";
                selectedOLMFolderPath = "";

                selectedFolder = sNode.FullPath;
                // Stays null when a file node or an unmatched node is selected; in that case
                // nothing below runs and the list view keeps its current rows.
                selfolder = null;

                // Files are searched in order and the first record with an equal path wins.
                // selfolder is reset for each file so a miss in one file leaves it null.
                foreach (sourceFileList GFLIST in sourceFileListData)
                {
                    szfile = GFLIST.FilePath;
                    FolderList = GFLIST.FolderList;
                    szfname = selectedFolder.Replace(szfile, "");

                    selfolder = null;

                    // A selected file node never matches a folder record, so its folder list is
                    // not scanned.
                    if (selectedFolder != szfile)
                    {
                        if (FolderList != null)
                        {
                            foreach (clsFolderList cFDL in FolderList)
                            {
                                // Exact string equality; it works because loadFolderList rebuilds
                                // nodes with the same texts, so FullPath values stay unchanged
                                // across rebuilds.
                                if (cFDL.FullPath == sNode.FullPath)
                                {
                                    selfolder = cFDL;
                                    break;
                                }
                            }
                        }
                    }

                    if (selfolder != null)
                    {
                        break;
                    }
                }

                if (selfolder != null)
                {
                    // Clears the view and gives the worker new lists to fill, so cached lists
                    // already stored on other records are not appended to.
                    lvwMailLst.ClearObjects();
                    szPSTType = selfolder.folderInfo.ContainerClass;
                    InstanceOutlookHeaders = new List<clsMessageHeader>();
                    InstanceHeader = new List<MapiMessage>();

                    // A null MessageHeaderList means this folder has not been loaded yet. Only
                    // DoWork is attached, and GetMessageHeader restores the UI itself when it
                    // finishes.
                    if (selfolder.MessageHeaderList == null)
                    {
                        BackgroundWorker bgw = new BackgroundWorker();
                        bgw.DoWork += GetMessageHeader;
                        bgw.RunWorkerAsync();
                    }
                    else
                    {
                        // Cached rows are added synchronously, with the tree briefly disabled
                        // while the list view is filled.
                        treeView1.Enabled = false;
                        lvwMailLst.AddObjects(selfolder.MessageHeaderList);
                        treeView1.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), pd.pd_title);
                return;
            }
        }
        #endregion FolderView Select Event

        #region Extract one by one Messages

        #region File and text helpers

        /// <summary>
        /// Writes the whole array to fileName; FileMode.Create replaces any existing file. Returns
        /// true after a successful write. Any exception, including a null array, is logged to the
        /// console and returns false.
        /// </summary>
        private bool WriteToFile(string fileName, Byte[] B)
        {
            try
            {
                // Create file.
                FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                fs.Write(B, 0, B.Length);
                fs.Close();

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception caught in process {0}", e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Parses RTF by loading it into a temporary RichTextBox and reading back its plain Text.
        /// Input the control rejects makes the setter throw, and the empty catch then leaves the
        /// result as "".
        /// </summary>
        private string ConvertRtfToText(string candidate)
        {
            string strOutput = "";
            try
            {
                using (System.Windows.Forms.RichTextBox rich = new System.Windows.Forms.RichTextBox())
                {
                    rich.Rtf = candidate;
                    strOutput = rich.Text;
                }
            }
            catch { }

            return strOutput;
        }

        #endregion File and text helpers

        #endregion Extract one by one Messages
    }
}
