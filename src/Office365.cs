/*
 * Migrates the items of Outlook PST files into Exchange or Office 365 mailboxes through the EWS
 * managed API, driven by a WinForms screen. LoadFiles assigns each source file a target mailbox
 * and fills a checked tree of its folders. The Mapping dialog can reassign a file's mailbox.
 * btnLogin starts a BackgroundWorker whose InsertProgress_DoWork opens each PST with Aspose.Email
 * and resolves or creates a matching destination folder through CreateOFolder and CreatePSTFolder.
 * It then routes every message by its message class to one of the Create*Entry methods. These
 * helpers take no folder or mailbox arguments; they read state the worker sets first: userfolderid
 * before any folder is resolved, and currentUserFolder and storestream before any item is
 * migrated.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;
using System.IO;
using SevenZip;
using System.Globalization;
using System.Linq;

namespace RenbeRel
{
    public partial class Office365 : Form
    {
        #region Deffination
        /// <summary>
        /// currentUserFolder is the destination for the source folder being migrated:
        /// InsertProgress_DoWork sets it, and MigrateItemToDestination and CreateContactEntryToPST
        /// read it and do nothing while it is null. contactfolder, calendarfolder and taskfolder
        /// are rebound on every CreatePSTFolder call.
        /// </summary>
        Microsoft.Exchange.WebServices.Data.Folder currentUserFolder, contactfolder, calendarfolder, taskfolder, journalfolder;
        /// <summary>
        /// The open column-mapping dialog, or null. ColumnMapping opens a new one only while this
        /// is null, and Mapping_FormClosed clears it so the dialog can be opened again.
        /// </summary>
        Mapping Map;
        public System.Windows.Forms.TreeView treeView { get; set; }
        string _softwareAs;
        /// <summary>
        /// Compared case-insensitively with the GG resource in InsertProgress_DoWork. Any other
        /// value caps each source folder at 30 migrated items. A null value makes ToLower throw,
        /// which ends the folder loop of the file being migrated.
        /// </summary>
        public string SoftwareAs
        {
            get
            {
                return _softwareAs;
            }
            set
            {
                _softwareAs = value;
            }
        }

        string _destinationStorename;
        /// <summary>
        /// Overwritten with the current file's FileName at the start of each file in
        /// InsertProgress_DoWork.
        /// </summary>
        public string DestinationStoreName
        {
            get
            {
                return _destinationStorename;
            }
            set
            {
                _destinationStorename = value;
            }
        }

        string _sourceOLMPath;
        public string SourceOLMPath
        {
            get
            {
                return _sourceOLMPath;
            }
            set
            {
                _sourceOLMPath = value;
            }
        }

        /// <summary>
        /// Holds the folder list of the source file being handled. BindFolderList and
        /// InsertProgress_DoWork both overwrite it per file, so after either loop it refers to the
        /// last file's list.
        /// </summary>
        public List<clsFolderList> FolderList
        {
            get;
            set;
        }

        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        /// <summary>
        /// The archive entry list that GetOLMFolderFiles filters. It must be set before that method
        /// runs, because enumerating a null list throws.
        /// </summary>
        public List<OLMFileInfo> olmfileInfo { get; set; }

        public SevenZipExtractor zipfile { get; set; }

        /// <summary>
        /// The source files listed in ObjectListView1. For each entry, FilePath keys the tree root
        /// and the mapping lookups, Mailbox is the migration target, FolderList drives both the
        /// tree and the migration, and Status is shown while the worker runs.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }

        /// <summary>
        /// Only pd_title is used, as the caption of the message shown when the worker finishes
        /// without cancelProgress set.
        /// </summary>
        public Product pd { get; set; }

        string _Plan;
        public string Plan
        {
            get
            {
                return _Plan;
            }
            set
            {
                _Plan = value;
            }
        }

        /// <summary>
        /// Every folder node BindFolderList creates, across all roots. ChildNodes scans this list,
        /// not the tree, to learn whether a folder was chosen for migration.
        /// </summary>
        List<TreeNode> nodelist = new List<TreeNode>();

        /// <summary>
        /// The Mailbox of the file being migrated. When it is non-empty, CreatePSTFolder addresses
        /// well-known folders in that mailbox by FolderId(name, mailbox). When it is empty,
        /// CreatePSTFolder binds the folders of the account the service authenticated as.
        /// </summary>
        string userfolderid = string.Empty;
        string formname = string.Empty;
        string siteurl = string.Empty;

        string _tempPath;
        public string tempPath
        {
            get
            {
                return _tempPath;
            }
            set
            {
                _tempPath = value;
            }
        }

        string _username;
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        string _usertype;
        public string usertype
        {
            get
            {
                return _usertype;
            }
            set
            {
                _usertype = value;
            }
        }

        List<string> _MailBoxList;
        public List<string> MailBoxList
        {
            get
            {
                return _MailBoxList;
            }
            set
            {
                _MailBoxList = value;
            }
        }

        string title = "";
        string storecontainerclass = "";
        string foldername = string.Empty;
        bool _connecting_thread;
        /// <summary>
        /// Chooses the status text LoadFiles shows: NotconfiguredString when true,
        /// LoadingFileStatus otherwise.
        /// </summary>
        public bool connecting_thread
        {
            get
            {
                return _connecting_thread;
            }
            set
            {
                _connecting_thread = value;
            }
        }
        /// <summary>
        /// The PST currently open in InsertProgress_DoWork. It is the same object as that method's
        /// local InputPST, so messages are extracted through it and it is disposed at the end of
        /// each file.
        /// </summary>
        Aspose.Email.Storage.Pst.PersonalStorage storestream;
        Microsoft.Exchange.WebServices.Data.Folder pstInboxDestFolder;
        string funcName = string.Empty;
        /// <summary>
        /// Read once when the worker finishes: true closes the form, false shows the AlreadyConvert
        /// message.
        /// </summary>
        bool cancelProgress = false;

        /// <summary>
        /// The EWS connection used for every bind, find and save. btnLogin_Click starts nothing
        /// while it is null, and the Mapping dialog receives it as exchange_client.
        /// </summary>
        public Microsoft.Exchange.WebServices.Data.ExchangeService exservices
        {
            get;
            set;
        }
        #endregion
        #region Basic Events

        /// <summary>
        /// Resets the working fields to empty values so later string comparisons and Replace calls
        /// never see null in them.
        /// </summary>
        public Office365()
        {
            InitializeComponent();
            nodelist = new List<TreeNode>();
            userfolderid = "";
            formname = "Office365";
            siteurl = "";
            title = "";
            storecontainerclass = "";
            foldername = "";
            funcName = "";
        }

        /// <summary>
        /// Runs in two phases. First, each source file without a mailbox gets one by comparing the
        /// part of its FileName before the first '@' with the same part of each entry in
        /// MailBoxList, ignoring case. Then the folder tree and the file list are filled.
        /// Exceptions raised while matching are swallowed per file and per mailbox, so one bad
        /// entry leaves the others matched.
        /// </summary>
        private void LoadFiles(System.Object sender, System.EventArgs e)
        {
            try
            {
                foreach (sourceFileList n in sourceFileListData)
                {
                    // A Mailbox that is already set is never overwritten here; only
                    // ChangeMappingField changes it afterwards.
                    if (string.IsNullOrEmpty(n.Mailbox))
                    {
                        try
                        {
                            bool filematched = false;
                            string filename = n.FileName;
                            // A name without '@' is compared whole. For example, a FileName of
                            // "abc.pst" keeps the ".pst" and cannot equal the "abc" taken from a
                            // mailbox, so that file falls back to username.
                            string[] arr = filename.Split('@');
                            if (arr.Count() > 1)
                            {
                                filename = arr[0];
                            }
                            foreach (string mailbox in MailBoxList)
                            {
                                try
                                {
                                    string mailboxname = "";
                                    // A mailbox entry without '@' leaves mailboxname empty, so it
                                    // can match only a file whose name part is also empty.
                                    string[] marr = mailbox.Split('@');
                                    if (marr.Count() > 1)
                                    {
                                        mailboxname = marr[0];
                                    }
                                    // The first matching mailbox in list order wins. If two
                                    // mailboxes share the part before '@', for example "abc" on
                                    // two domains, the earlier one is always chosen.
                                    if (filename.ToLower() == mailboxname.ToLower())
                                    {
                                        filematched = true;
                                        n.Mailbox = mailbox;
                                        break;
                                    }
                                }
                                catch { }
                            }
                            // Files with no match go to the signed-in user's own mailbox.
                            if (!filematched)
                            {
                                n.Mailbox = username;
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }

            // The LoadingFolderList mode adds every folder of every file and marks each new node
            // checked, so by default every folder is migrated.
            BindFolderList(Properties.Resources.LoadingFolderList);

            if (treemailbox.Nodes != null && treemailbox.Nodes.Count > 0)
            {
                treemailbox.ExpandAll();
                // Selects and checks the first root, which is the first source file, so the tree
                // opens with it highlighted.
                treemailbox.SelectedNode = treemailbox.Nodes[0];
                treemailbox.SelectedNode.Checked = true;
            }
            if (connecting_thread)
            {
                lblstatus.Text = Properties.Resources.NotconfiguredString;
            }
            else
            {
                lblstatus.Text = Properties.Resources.LoadingFileStatus;
            }
            
            // The rows now show the mailbox each file was matched to above.
            ObjectListView1.AddObjects(sourceFileListData);
        }

        void Button_btncancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion
        #region Basic Functions
        /// <summary>
        /// Points every source file whose FilePath equals source at the mailbox destination and
        /// redraws its row. Nothing changes when MailBoxList is empty or no FilePath matches
        /// exactly.
        /// </summary>
        public void ChangeMappingField(string source, string destination)
        {
            if (MailBoxList.Count > 0)
            {
                foreach (sourceFileList n in sourceFileListData)
                {
                    if (n.FilePath == source)
                    {
                        n.Mailbox = destination;
                        ObjectListView1.RefreshObject(n);
                    }
                }
            }
        }
        /// <summary>
        /// Maps a folder-name segment and its container class to an image index for the tree. The
        /// tests run in order and the first hit wins. Names are compared exactly, while class tests
        /// use Contains, so a segment with an unrecognised name still gets a class-based image. For
        /// example, an unknown name whose class contains the Calendar1 text gets 1, and anything
        /// that matches nothing gets 10. classname must not be null once the name tests before the
        /// Contacts test have failed, because calling Contains on null throws.
        /// </summary>
        private int getFolderImageKey(string filepath, string classname)
        {
            int temp = 0;
            // A segment equal to the application's ProductName gets image 0.
            if (filepath == this.ProductName)
            {
                temp = 0;
            }
            else if (filepath == Properties.Resources.RSSFeeds || filepath == Properties.Resources.RSSFeeds1)
            {
                temp = 3;
            }
            else if (filepath == Properties.Resources.SearchFolder || filepath == Properties.Resources.SearchFolder1)
            {
                temp = 10;
            }
            else if (filepath == Properties.Resources.Favorites)
            {
                temp = 9;
            }
            else if (filepath == Properties.Resources.CONFLICTS)
            {
                temp = 7;
            }
            else if (filepath == Properties.Resources.LocalFailure)
            {
                temp = 5;
            }
            else if (filepath == Properties.Resources.ServerFailures)
            {
                temp = 10;
            }
            else if (filepath == Properties.Resources.SyncIssue)
            {
                temp = 4;
            }
            else if (filepath == Properties.Resources.Contacts || classname.Contains(Properties.Resources.Contacts1) || classname.Contains(Properties.Resources.Contacts2))
            {
                temp = 2;
            }
            else if (filepath == Properties.Resources.Calendar || classname.Contains(Properties.Resources.Calendar1) || classname.Contains(Properties.Resources.Calendar2))
            {
                temp = 1;
            }
            else if (filepath == Properties.Resources.Journal || classname.Contains(Properties.Resources.Journal1) || classname.Contains(Properties.Resources.Journal2))
            {
                temp = 8;
            }
            else if (filepath == Properties.Resources.Notes || classname.Contains(Properties.Resources.Notes1) || classname.Contains(Properties.Resources.Notes2))
            {
                temp = 6;
            }
            else if (filepath == Properties.Resources.LoadingFolderList)
            {
                temp = 10;
            }
            else if (filepath == Properties.Resources.Tasks || filepath == Properties.Resources.Tasks1 || filepath == Properties.Resources.Tasks2 || classname.Contains(Properties.Resources.IPM_Task) || classname.Contains(Properties.Resources.IPM_Task1))
            {
                temp = 9;
            }
            else if (filepath == Properties.Resources.SentItems)
            {
                temp = 10;
            }
            else if (filepath == Properties.Resources.Deleted)
            {
                temp = 10;
            }
            else if (filepath == Properties.Resources.MigrationCompletedStatus)
            {
                temp = 10;
            }
            else
            {
                temp = 10;
            }
            return temp;
        }

        /// <summary>
        /// Adds one checked root per source file, keyed and labelled by its FilePath, and then one
        /// nested node per path segment of each folder in that file's FolderList. Loading selects
        /// which folders appear: LoadingFolderList adds all of them, while the other modes keep
        /// only folders whose lower-cased ContainerClass contains the matching resource text. Only
        /// the LoadingFolderList and MailFolder modes mark their new nodes checked. In the other
        /// modes the new nodes stay unchecked, so ChildNodes treats those folders as not chosen
        /// until the user checks them.
        /// </summary>
        private void BindFolderList(string Loading)
        {
            foreach (sourceFileList sourceFile in sourceFileListData)
            {
                int imgkey = 10;

                // The root's key and text are both the file path. ChildNodes therefore sees that
                // path as the first part of every TreeNode.FullPath beneath it.
                TreeNode treenode = treemailbox.Nodes.Add(sourceFile.FilePath, sourceFile.FilePath, imgkey, imgkey);
                treenode.Checked = true;
                FolderList = sourceFile.FolderList;

                char chkSpliter = '\\';
                if (FolderList != null)
                {
                    foreach (clsFolderList n in FolderList)
                    {
                        if (Loading == Properties.Resources.LoadingFolderList)
                        {
                            string folderpath = "";
                            TreeNode folderNode = null;
                            string chkPath = n.FullPath;
                            if (chkPath != null)
                            {
                                // Removes every occurrence of the root's text from the folder
                                // path, not only a leading one. What remains is split into
                                // segments, and the empty segments that separators leave behind
                                // are skipped.
                                chkPath = chkPath.Replace(treenode.Text, "");
                                foreach (string str in chkPath.Split(chkSpliter))
                                {
                                    if (str != "")
                                    {
                                        // Node keys are cumulative paths that end in a backslash.
                                        // For the remaining path "Top\Inbox\Projects", the keys
                                        // are "Top\", then "Top\Inbox\", then
                                        // "Top\Inbox\Projects\". Each key names one position in
                                        // the hierarchy, so Find locates a node already made for
                                        // an earlier folder that shares the prefix.
                                        folderpath = folderpath + str + chkSpliter;
                                        imgkey = getFolderImageKey(str, n.folderInfo.ContainerClass);
                                        // Searches every level under this root only. The same
                                        // relative path under another file's root is never reused.
                                        TreeNode[] searchnode = treenode.Nodes.Find(folderpath, true);
                                        if (searchnode.Length == 0)
                                        {
                                            // folderNode is null only for the first segment, so
                                            // that node goes directly under the file root. Each
                                            // later segment is added beneath the node reached or
                                            // created for the previous segment.
                                            if (folderNode == null)
                                            {
                                                folderNode = treenode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                                folderNode.Checked = true;
                                            }
                                            else
                                            {
                                                folderNode = folderNode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                                folderNode.Checked = true;
                                            }
                                        }
                                        else
                                        {
                                            // An existing node is reused and becomes the parent
                                            // for the next segment. This keeps sibling folders
                                            // with a common prefix under one branch.
                                            folderNode = searchnode[0];
                                        }
                                        folderNode.Expand();
                                    }
                                }
                            }
                        }
                        else if (Loading == Properties.Resources.ContactFolder)
                        {
                            string folderpath = "";
                            TreeNode folderNode = null;
                            string chkPath = n.FullPath;
                            // The container-class filter runs before ToLower, so a folder whose
                            // folderInfo or ContainerClass is null throws here. That exception is
                            // not caught inside this method.
                            if (chkPath != null && n.folderInfo.ContainerClass.ToLower().Contains(Properties.Resources.ContactFolder))
                            {
                                chkPath = chkPath.Replace(treenode.Text, "");
                                foreach (string str in chkPath.Split(chkSpliter))
                                {
                                    if (str != "")
                                    {
                                        folderpath = folderpath + str + chkSpliter;
                                        imgkey = getFolderImageKey(str, n.folderInfo.ContainerClass);
                                        TreeNode[] searchnode = treenode.Nodes.Find(folderpath, true);
                                        if (searchnode.Length == 0)
                                        {
                                            if (folderNode == null)
                                            {
                                                folderNode = treenode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                            else
                                            {
                                                folderNode = folderNode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                        }
                                        else
                                        {
                                            folderNode = searchnode[0];
                                        }
                                        folderNode.Expand();
                                    }
                                }
                            }
                        }
                        else if (Loading == Properties.Resources.CalendarFolder)
                        {
                            string folderpath = "";
                            TreeNode folderNode = null;
                            string chkPath = n.FullPath;
                            if (chkPath != null && n.folderInfo.ContainerClass.ToLower().Contains(Properties.Resources.IPM_Appointment))
                            {
                                chkPath = chkPath.Replace(treenode.Text, "");
                                foreach (string str in chkPath.Split(chkSpliter))
                                {
                                    if (str != "")
                                    {
                                        folderpath = folderpath + str + chkSpliter;
                                        imgkey = getFolderImageKey(str, n.folderInfo.ContainerClass);
                                        TreeNode[] searchnode = treenode.Nodes.Find(folderpath, true);
                                        if (searchnode.Length == 0)
                                        {
                                            if (folderNode == null)
                                            {
                                                folderNode = treenode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                            else
                                            {
                                                folderNode = folderNode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                        }
                                        else
                                        {
                                            folderNode = searchnode[0];
                                        }
                                        folderNode.Expand();
                                    }
                                }
                            }
                        }
                        else if (Loading == Properties.Resources.NotesFolder)
                        {
                            string folderpath = "";
                            TreeNode folderNode = null;
                            string chkPath = n.FullPath;
                            if (chkPath != null && n.folderInfo.ContainerClass.ToLower().Contains(Properties.Resources.IPF_Note1))
                            {
                                chkPath = chkPath.Replace(treenode.Text, "");
                                foreach (string str in chkPath.Split(chkSpliter))
                                {
                                    if (str != "")
                                    {
                                        folderpath = folderpath + str + chkSpliter;
                                        imgkey = getFolderImageKey(str, n.folderInfo.ContainerClass);
                                        TreeNode[] searchnode = treenode.Nodes.Find(folderpath, true);
                                        if (searchnode.Length == 0)
                                        {
                                            if (folderNode == null)
                                            {
                                                folderNode = treenode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                            else
                                            {
                                                folderNode = folderNode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                        }
                                        else
                                        {
                                            folderNode = searchnode[0];
                                        }
                                        folderNode.Expand();
                                    }
                                }
                            }
                        }
                        else if (Loading == Properties.Resources.TaskFolder)
                        {
                            string folderpath = "";
                            TreeNode folderNode = null;
                            string chkPath = n.FullPath;
                            if (chkPath != null && n.folderInfo.ContainerClass.ToLower().Contains(Properties.Resources.TaskFolder))
                            {
                                chkPath = chkPath.Replace(treenode.Text, "");
                                foreach (string str in chkPath.Split(chkSpliter))
                                {
                                    if (str != "")
                                    {
                                        folderpath = folderpath + str + chkSpliter;
                                        imgkey = getFolderImageKey(str, n.folderInfo.ContainerClass);
                                        TreeNode[] searchnode = treenode.Nodes.Find(folderpath, true);
                                        if (searchnode.Length == 0)
                                        {
                                            if (folderNode == null)
                                            {
                                                folderNode = treenode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                            else
                                            {
                                                folderNode = folderNode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                nodelist.Add(folderNode);
                                            }
                                        }
                                        else
                                        {
                                            folderNode = searchnode[0];
                                        }
                                        folderNode.Expand();
                                    }
                                }
                            }
                        }
                        else if (Loading == Properties.Resources.MailFolder)
                        {
                            string folderpath = "";
                            TreeNode folderNode = null;
                            string chkPath = n.FullPath;
                            if (chkPath != null && n.folderInfo.ContainerClass.ToLower().Contains(Properties.Resources.MailFolder))
                            {
                                chkPath = chkPath.Replace(treenode.Text, "");
                                foreach (string str in chkPath.Split(chkSpliter))
                                {
                                    if (str != "")
                                    {
                                        folderpath = folderpath + str + chkSpliter;
                                        imgkey = getFolderImageKey(str, n.folderInfo.ContainerClass);
                                        TreeNode[] searchnode = treenode.Nodes.Find(folderpath, true);
                                        if (searchnode.Length == 0)
                                        {
                                            if (folderNode == null)
                                            {
                                                folderNode = treenode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                folderNode.Checked = true;
                                                nodelist.Add(folderNode);
                                            }
                                            else
                                            {
                                                folderNode = folderNode.Nodes.Add(folderpath, str, imgkey, imgkey);
                                                folderNode.Checked = true;
                                                nodelist.Add(folderNode);
                                            }
                                        }
                                        else
                                        {
                                            folderNode = searchnode[0];
                                        }
                                        folderNode.Expand();
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion
        #region Bottem Strip Button Event
        /// <summary>
        /// Runs the migration on a BackgroundWorker so the form keeps painting. Nothing starts
        /// while exservices is null. Each click creates a new worker, but the worker disables this
        /// button as its first UI step.
        /// </summary>
        private void btnLogin_Click(System.Object sender, System.EventArgs e)
        {
            if (exservices != null)
            {
                try
                {
                    System.ComponentModel.BackgroundWorker InsertProgress = new System.ComponentModel.BackgroundWorker();
                    InsertProgress.DoWork += new System.ComponentModel.DoWorkEventHandler(InsertProgress_DoWork);
                    InsertProgress.RunWorkerAsync();
                }
                catch (Exception)
                {
                }
            }
        }

        private void btnExit_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reports whether the folder with this path was chosen. The first node in nodelist whose
        /// FullPath equals folderPath decides the result, and a path with no node gives false.
        /// TreeNode.FullPath joins the Text of the node and of every ancestor, including the root's
        /// file path, with the tree's PathSeparator. The folder's FullPath must be written in
        /// exactly that form to match.
        /// </summary>
        private bool ChildNodes(string folderPath)
        {
            bool blnCheck = false;
            foreach (TreeNode n in nodelist)
            {
                if (n.FullPath == folderPath)
                {
                    if (n.Checked)
                    {
                        blnCheck = true;
                        break;
                    }
                    else
                    {
                        blnCheck = false;
                        break;
                    }
                }
            }
            return blnCheck;
        }

        /// <summary>
        /// Sets every descendant of treeNode to nodeChecked, depth first. A leaf returns false, and
        /// every branch only passes up what its children return, so the result is always false and
        /// the whole subtree is always visited.
        /// </summary>
        private bool CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            if (treeNode.Nodes.Count == 0)
            {
                return false;
            }

            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (CheckAllChildNodes(node, nodeChecked) == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stores a message in Exchange through its MIME form. The MapiMessage is written as an EML
        /// file under tempPath with a random number in its name, read back whole into MimeContent,
        /// given two extended properties, and saved into DestFolderId. The temporary file is
        /// deleted after the save attempt whether or not the save succeeded. Errors before that
        /// point are swallowed silently.
        /// </summary>
        private void CreateConversationTrackEntry(Microsoft.Exchange.WebServices.Data.FolderId DestFolderId, Aspose.Email.Mapi.MapiMessage microsoftmessage)
        {
            try
            {
                string tempTaskFileName = tempPath + @"\NewItem" + GetFormNumber() + ".eml";
                microsoftmessage.Save(tempTaskFileName, Aspose.Email.SaveOptions.DefaultEml);
                EmailMessage email = new EmailMessage(exservices);
                using (System.IO.FileStream fileStream = new System.IO.FileStream(tempTaskFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Stream.Read can return fewer bytes than requested, so the loop keeps reading
                    // at the advancing offset until the whole length is in the buffer or Read
                    // returns 0 at the end of the stream.
                    byte[] mimeContent = new byte[fileStream.Length];
                    int numBytesToRead = (int)fileStream.Length;
                    int numBytesRead = 0;
                    while (numBytesToRead > 0)
                    {
                        int n = fileStream.Read(mimeContent, numBytesRead, numBytesToRead);
                        if (n == 0)
                            break;
                        numBytesRead += n;
                        numBytesToRead -= n;
                    }
                    email.MimeContent = new MimeContent("UTF-8", mimeContent);
                    fileStream.Close();
                }
                // 0x0E06 and 0x0E07 are the MAPI message delivery time and message flags tags.
                // Copying the delivery time keeps the original received date. Setting the flags to
                // 1 marks the item read and leaves the unsent flag clear, so the item is stored as
                // a received message rather than a draft.
                ExtendedPropertyDefinition propMessageFlags = new ExtendedPropertyDefinition(0x0E07, MapiPropertyType.Integer);
                email.SetExtendedProperty(new ExtendedPropertyDefinition(0x0E06, MapiPropertyType.SystemTime), microsoftmessage.DeliveryTime);
                email.SetExtendedProperty(propMessageFlags, 1);
                try
                {
                    email.Save(DestFolderId);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    System.IO.File.Delete(tempTaskFileName);
                }
                email = null;
            }
            catch (Exception)
            {

            }

        }
        #region Office365 Migration


        /// <summary>
        /// Builds a short random token for temporary file names. The four 32-bit words of a new
        /// GUID are combined by XOR and formatted with the FormNumberFormat resource. For example,
        /// words 0x1, 0x2, 0x4 and 0x8 combine to 0xF, which is 15. Different GUIDs can produce the
        /// same value, so the token is not guaranteed unique.
        /// </summary>
        public string GetFormNumber()
        {
            byte[] buf = System.Guid.NewGuid().ToByteArray();
            uint iRoot = System.BitConverter.ToUInt32(buf, 0) ^ System.BitConverter.ToUInt32(buf, 4) ^ System.BitConverter.ToUInt32(buf, 8) ^ System.BitConverter.ToUInt32(buf, 12);
            return iRoot.ToString(Properties.Resources.FormNumberFormat);
        }

        /// <summary>
        /// Routes one extracted message to a creator by exact, case-sensitive comparison of its
        /// message class with the resource names. Every route writes into currentUserFolder, so the
        /// destination depends on the source folder, not the item type. Any class with no explicit
        /// branch falls through to the MIME path. Nothing happens while currentUserFolder is null,
        /// and every exception is swallowed.
        /// </summary>
        private void MigrateItemToDestination(string messageclass, Aspose.Email.Mapi.MapiMessage microsoftmessage)
        {
            try
            {
                if (currentUserFolder != null)
                {
                    try
                    {
                        if (messageclass == Properties.Resources.IPF_Note || messageclass == Properties.Resources.IPM_Note)
                        {
                            CreateConversationTrackEntry(currentUserFolder.Id, microsoftmessage);
                        }
                        else if (messageclass == Properties.Resources.Contacts1 || messageclass == Properties.Resources.Contacts2)
                        {
                            // An explicit cast throws InvalidCastException instead of returning
                            // null when the converted item is not a contact. The null check
                            // therefore only guards a null result from ToMapiMessageItem.
                            Aspose.Email.Mapi.MapiContact contactx = (Aspose.Email.Mapi.MapiContact)microsoftmessage.ToMapiMessageItem();
                            if (contactx != null)
                            {
                                CreateContactEntry(currentUserFolder.Id, contactx);
                            }
                        }
                        else if (messageclass == Properties.Resources.Calendar1 || messageclass == Properties.Resources.Calendar2)
                        {
                            CreateAppointmentEntry(currentUserFolder.Id, microsoftmessage);
                        }
                        else if (messageclass == Properties.Resources.IPM_Task || messageclass == Properties.Resources.IPM_Task1)
                        {
                            CreateTaskEntry(currentUserFolder.Id, microsoftmessage);
                        }
                        else if (messageclass == Properties.Resources.Journal1 || messageclass == Properties.Resources.Journal2)
                        {
                            CreateaJournalEntry(currentUserFolder.Id, microsoftmessage);
                        }
                        else
                        {
                            CreateConversationTrackEntry(currentUserFolder.Id, microsoftmessage);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies a MapiContact field by field onto a new EWS Contact and saves it in DestFolderId.
        /// The copying is split into four separate try blocks: names, professional data and
        /// addresses, e-mail addresses, and phones with the remaining fields. An exception ends
        /// only the rest of its own block, so everything set earlier is kept and the contact is
        /// still saved. Most fields are copied only when non-empty, which leaves the EWS defaults
        /// in place for blank source values.
        /// </summary>
        private void CreateContactEntry(Microsoft.Exchange.WebServices.Data.FolderId DestFolderId, Aspose.Email.Mapi.MapiContact microsoftcontact)
        {
            try
            {
                Contact office365Contact = new Contact(exservices);
                Aspose.Email.Mapi.MapiContact external365contact = microsoftcontact;

                PhysicalAddressEntry phyofficeaddress = new PhysicalAddressEntry();
                PhysicalAddressEntry phyhomeaddress = new PhysicalAddressEntry();
                PhysicalAddressEntry phyotheraddress = new PhysicalAddressEntry();

                EmailAddress E365Email = new EmailAddress();
                EmailAddress E365OtherEmail = new EmailAddress();
                EmailAddress E365Othermail2 = new EmailAddress();

                string DisplayName = external365contact.NameInfo.DisplayName;
                if (!string.IsNullOrEmpty(DisplayName))
                {
                    try
                    {
                        office365Contact.DisplayName = DisplayName;
                    }
                    catch
                    {

                    }
                }

                try
                {
                    office365Contact.GivenName = external365contact.NameInfo.GivenName;
                    office365Contact.MiddleName = external365contact.NameInfo.MiddleName;
                    office365Contact.Surname = external365contact.NameInfo.Surname;
                    // Sets the contact's file-as order to last name, comma, first name instead of
                    // copying a value from the source.
                    office365Contact.FileAsMapping = FileAsMapping.LastCommaFirst;
                }
                catch
                {

                }

                try
                {
                    string CompanyName = external365contact.ProfessionalInfo.CompanyName;
                    if (!string.IsNullOrEmpty(CompanyName))
                    {
                        office365Contact.CompanyName = CompanyName;
                    }

                    string Department = external365contact.ProfessionalInfo.DepartmentName;
                    if (!string.IsNullOrEmpty(Department))
                    {
                        office365Contact.Department = Department;
                    }


                    string Manager = external365contact.ProfessionalInfo.ManagerName;
                    if (!string.IsNullOrEmpty(Manager))
                    {
                        office365Contact.Manager = Manager;
                    }

                    string officelocation = external365contact.ProfessionalInfo.OfficeLocation;
                    if (!string.IsNullOrEmpty(officelocation))
                    {
                        office365Contact.OfficeLocation = officelocation;
                    }

                    string profession = external365contact.ProfessionalInfo.Profession;
                    if (!string.IsNullOrEmpty(profession))
                    {
                        office365Contact.Profession = profession;
                    }

                    string title = external365contact.ProfessionalInfo.Title;
                    if (!string.IsNullOrEmpty(title))
                    {
                        office365Contact.JobTitle = title;
                    }

                    string Assistant = external365contact.ProfessionalInfo.Assistant;
                    if (!string.IsNullOrEmpty(Assistant))
                    {
                        office365Contact.AssistantName = Assistant;
                    }
                    string personalhomepage = external365contact.PersonalInfo.PersonalHomePage;
                    string businesshomepage = external365contact.PersonalInfo.BusinessHomePage;
                    if (!string.IsNullOrEmpty(businesshomepage))
                    {
                        office365Contact.BusinessHomePage = businesshomepage;
                    }
                    string spousename = external365contact.PersonalInfo.SpouseName;
                    if (!string.IsNullOrEmpty(spousename))
                    {
                        office365Contact.SpouseName = spousename;
                    }

                    // Street is written twice: first from the combined Address, then from the
                    // Street field. When both are present the Street field wins; when only Address
                    // exists it fills Street. The same order applies to the work and other
                    // addresses below.
                    string homeaddress = external365contact.PhysicalAddresses.HomeAddress.Address;
                    if (!string.IsNullOrEmpty(homeaddress))
                    {
                        phyhomeaddress.Street = homeaddress;
                    }

                    string homecity = external365contact.PhysicalAddresses.HomeAddress.City;
                    if (!string.IsNullOrEmpty(homecity))
                    {
                        phyhomeaddress.City = homecity;
                    }

                    string homecountry = external365contact.PhysicalAddresses.HomeAddress.Country;
                    if (!string.IsNullOrEmpty(homecountry))
                    {
                        phyhomeaddress.CountryOrRegion = homecountry;
                    }

                    string homecountrycode = external365contact.PhysicalAddresses.HomeAddress.CountryCode;
                    // The home country code is used only as a fallback. For example, a Country of
                    // "" with a CountryCode of "DE" stores "DE", while a non-empty Country always
                    // wins.
                    if (!string.IsNullOrEmpty(homecountrycode) && string.IsNullOrEmpty(phyhomeaddress.CountryOrRegion))
                    {
                        phyhomeaddress.CountryOrRegion = homecountrycode;
                    }

                    string homepostalcode = external365contact.PhysicalAddresses.HomeAddress.PostalCode;
                    if (!string.IsNullOrEmpty(homepostalcode))
                    {
                        phyhomeaddress.PostalCode = homepostalcode;
                    }

                    string homepoxo = external365contact.PhysicalAddresses.HomeAddress.PostOfficeBox;

                    string homestateorprovince = external365contact.PhysicalAddresses.HomeAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(homestateorprovince))
                    {
                        phyhomeaddress.State = homestateorprovince;
                    }

                    string homestreet = external365contact.PhysicalAddresses.HomeAddress.Street;
                    if (!string.IsNullOrEmpty(homestreet))
                    {
                        phyhomeaddress.Street = homestreet;
                    }

                    string offaddress = external365contact.PhysicalAddresses.WorkAddress.Address;
                    if (!string.IsNullOrEmpty(offaddress))
                    {
                        phyofficeaddress.Street = offaddress;
                    }

                    string offcity = external365contact.PhysicalAddresses.WorkAddress.City;
                    if (!string.IsNullOrEmpty(offcity))
                    {
                        phyofficeaddress.City = offcity;
                    }

                    string offcountry = external365contact.PhysicalAddresses.WorkAddress.Country;
                    if (!string.IsNullOrEmpty(offcountry))
                    {
                        phyofficeaddress.CountryOrRegion = offcountry;
                    }

                    string offcountrycode = external365contact.PhysicalAddresses.WorkAddress.CountryCode;

                    string offpostcode = external365contact.PhysicalAddresses.WorkAddress.PostalCode;
                    if (!string.IsNullOrEmpty(offpostcode))
                    {
                        phyofficeaddress.PostalCode = offpostcode;
                    }

                    string offpoxo = external365contact.PhysicalAddresses.WorkAddress.PostOfficeBox;

                    string offstro = external365contact.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(offstro))
                    {
                        phyofficeaddress.State = offstro;
                    }

                    string offstreet = external365contact.PhysicalAddresses.WorkAddress.Street;
                    if (!string.IsNullOrEmpty(offstreet))
                    {
                        phyofficeaddress.Street = offstreet;
                    }

                    string otheraddress = external365contact.PhysicalAddresses.OtherAddress.Address;
                    if (!string.IsNullOrEmpty(otheraddress))
                    {
                        phyotheraddress.Street = otheraddress;
                    }

                    string othercity = external365contact.PhysicalAddresses.OtherAddress.City;
                    if (!string.IsNullOrEmpty(othercity))
                    {
                        phyotheraddress.City = othercity;
                    }

                    string othercountry = external365contact.PhysicalAddresses.OtherAddress.Country;
                    if (!string.IsNullOrEmpty(othercountry))
                    {
                        phyotheraddress.CountryOrRegion = othercountry;
                    }

                    string othercountrycode = external365contact.PhysicalAddresses.OtherAddress.CountryCode;

                    string otherpostcode = external365contact.PhysicalAddresses.OtherAddress.PostalCode;
                    if (!string.IsNullOrEmpty(otherpostcode))
                    {
                        phyotheraddress.PostalCode = otherpostcode;
                    }

                    string otherpoxo = external365contact.PhysicalAddresses.OtherAddress.PostOfficeBox;

                    string otherstro = external365contact.PhysicalAddresses.OtherAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(otherstro))
                    {
                        phyotheraddress.State = otherstro;
                    }

                    string otherstreet = external365contact.PhysicalAddresses.OtherAddress.Street;
                    if (!string.IsNullOrEmpty(otherstreet))
                    {
                        phyotheraddress.Street = otherstreet;
                    }

                    // All three address slots are assigned even when they hold no data, so the
                    // saved contact always has home, business and other entries.
                    office365Contact.PhysicalAddresses[PhysicalAddressKey.Home] = phyhomeaddress;
                    office365Contact.PhysicalAddresses[PhysicalAddressKey.Business] = phyofficeaddress;
                    office365Contact.PhysicalAddresses[PhysicalAddressKey.Other] = phyotheraddress;
                }
                catch
                {

                }
                try
                {

                    // Each of the three e-mail slots is assigned only when its display name or its
                    // address is present. An entry with just an address is saved with an empty
                    // Name.
                    bool boemail = false;
                    string email1 = external365contact.ElectronicAddresses.Email1.DisplayName;
                    if (!string.IsNullOrEmpty(email1))
                    {
                        E365Email.Name = email1;
                        boemail = true;
                    }

                    string email2 = external365contact.ElectronicAddresses.Email1.EmailAddress;
                    if (!string.IsNullOrEmpty(email2))
                    {
                        E365Email.Address = email2;
                        boemail = true;
                    }

                    bool boemailother = false;
                    string email3 = external365contact.ElectronicAddresses.Email2.DisplayName;
                    if (!string.IsNullOrEmpty(email3))
                    {
                        E365OtherEmail.Name = email3;
                        boemailother = true;
                    }

                    string email4 = external365contact.ElectronicAddresses.Email2.EmailAddress;
                    if (!string.IsNullOrEmpty(email4))
                    {
                        E365OtherEmail.Address = email4;
                        boemailother = true;
                    }

                    bool boemailother2 = false;
                    string email5 = external365contact.ElectronicAddresses.Email3.DisplayName;
                    if (!string.IsNullOrEmpty(email5))
                    {
                        E365Othermail2.Name = email5;
                        boemailother2 = true;
                    }

                    string email6 = external365contact.ElectronicAddresses.Email3.EmailAddress;
                    if (!string.IsNullOrEmpty(email6))
                    {
                        E365Othermail2.Address = email6;
                        boemailother2 = true;
                    }

                    if (boemail)
                    {
                        office365Contact.EmailAddresses[EmailAddressKey.EmailAddress1] = E365Email;
                    }
                    if (boemailother)
                    {
                        office365Contact.EmailAddresses[EmailAddressKey.EmailAddress2] = E365OtherEmail;
                    }
                    if (boemailother2)
                    {
                        office365Contact.EmailAddresses[EmailAddressKey.EmailAddress3] = E365Othermail2;
                    }


                }
                catch
                {

                }

                try
                {
                    string telephone1 = external365contact.Telephones.AssistantTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone1))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.AssistantPhone] = telephone1;
                    }
                    string telephone2 = external365contact.Telephones.Business2TelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone2))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = telephone2;
                    }
                    string telephone3 = external365contact.Telephones.BusinessTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone3))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = telephone3;
                    }
                    string telephone4 = external365contact.Telephones.CallbackTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone4))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.Callback] = telephone4;
                    }


                    // The fax numbers come from ElectronicAddresses rather than Telephones, but
                    // they are stored among the EWS phone numbers.
                    string telephone5 = external365contact.ElectronicAddresses.HomeFax.FaxNumber;
                    if (!string.IsNullOrEmpty(telephone5))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.HomeFax] = telephone5;
                    }
                    string telephone6 = external365contact.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (!string.IsNullOrEmpty(telephone6))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = telephone6;
                    }


                    string telephone7 = external365contact.Telephones.CarTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone7))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.CarPhone] = telephone7;
                    }
                    string telephone8 = external365contact.Telephones.CompanyMainTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone8))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = telephone8;
                    }
                    string telephone9 = external365contact.Telephones.Home2TelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone9))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.HomePhone2] = telephone9;
                    }

                    string telephone10 = external365contact.Telephones.HomeTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone10))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.HomePhone] = telephone10;
                    }
                    string telephone11 = external365contact.Telephones.IsdnNumber;
                    if (!string.IsNullOrEmpty(telephone11))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.Isdn] = telephone11;
                    }
                    string telephone12 = external365contact.Telephones.MobileTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone12))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = telephone12;
                    }
                    string telephone13 = external365contact.Telephones.OtherTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone13))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.OtherTelephone] = telephone13;
                    }
                    string telephone14 = external365contact.Telephones.PagerTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone14))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.Pager] = telephone14;
                    }
                    string telephone15 = external365contact.Telephones.PrimaryTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone15))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = telephone15;
                    }
                    string telephone16 = external365contact.Telephones.RadioTelephoneNumber;
                    if (!string.IsNullOrEmpty(telephone16))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.RadioPhone] = telephone16;
                    }
                    string telephone17 = external365contact.Telephones.TelexNumber;
                    if (!string.IsNullOrEmpty(telephone17))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.Telex] = telephone17;
                    }
                    string telephone18 = external365contact.Telephones.TtyTddPhoneNumber;
                    if (!string.IsNullOrEmpty(telephone18))
                    {
                        office365Contact.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = telephone18;
                    }

                    string initial = external365contact.NameInfo.Initials;
                    if (!string.IsNullOrEmpty(initial))
                    {
                        office365Contact.Initials = initial;
                    }
                    string nickname = external365contact.NameInfo.Nickname;
                    if (!string.IsNullOrEmpty(nickname))
                    {
                        office365Contact.NickName = nickname;
                    }

                    // Body is plain text here and is assigned as a string, which EWS converts to a
                    // message body.
                    string body = external365contact.Body;
                    if (!string.IsNullOrEmpty(body))
                    {
                        office365Contact.Body = body;
                    }



                }
                catch
                {

                }

                try
                {
                    // A failed save is reported in a message box and the contact is skipped, with
                    // no retry.
                    office365Contact.Save(DestFolderId);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Converts the message to a MapiCalendar and copies its body, attachments, start, subject,
        /// location and end onto a new Appointment. Unlike the contact path, a failure during
        /// conversion or copying shows the error and returns without saving. A single attachment
        /// that fails to add is skipped and the others are kept.
        /// </summary>
        private void CreateAppointmentEntry(Microsoft.Exchange.WebServices.Data.FolderId DestFolderId, Aspose.Email.Mapi.MapiMessage microsoftmessage)
        {
            try
            {
                Appointment mailItem = new Appointment(exservices);
                try
                {
                    Aspose.Email.Mapi.MapiCalendar calendar = (Aspose.Email.Mapi.MapiCalendar)microsoftmessage.ToMapiMessageItem();
                    mailItem.Body = calendar.Body;
                    if (calendar.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment attach in calendar.Attachments)
                        {
                            try
                            {
                                mailItem.Attachments.AddFileAttachment(attach.FileName, attach.BinaryData);
                            }
                            catch
                            {
                            }
                        }
                    }
                    mailItem.Start = calendar.StartDate;
                    mailItem.Subject = calendar.Subject;
                    mailItem.Location = calendar.Location;
                    mailItem.End = calendar.EndDate;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    mailItem.Save(DestFolderId);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Stores a journal item as an EWS EmailMessage whose ItemClass is set to the Journal2
        /// resource, with the original body as plain text and the original subject. If copying
        /// fails, the message is still saved with whatever was set before the failure.
        /// </summary>
        private void CreateaJournalEntry(Microsoft.Exchange.WebServices.Data.FolderId DestFolderId, Aspose.Email.Mapi.MapiMessage microsoftmessage)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.EmailMessage mailItem = new Microsoft.Exchange.WebServices.Data.EmailMessage(exservices);
                try
                {
                    mailItem.Body = new MessageBody(BodyType.Text, microsoftmessage.Body);
                    mailItem.ItemClass = Properties.Resources.Journal2;
                    mailItem.Subject = microsoftmessage.Subject;
                }
                catch
                {

                }

                try
                {
                    mailItem.Save(DestFolderId);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {

            }

        }



        /// <summary>
        /// Static twin of CreateTaskEntry that takes the service as a parameter instead of reading
        /// exservices. The cast to MapiTask sits outside the inner try, so a non-task item ends in
        /// the silent outer catch and nothing is saved.
        /// </summary>
        private static void CreateNoteEntry(Microsoft.Exchange.WebServices.Data.ExchangeService exservice, Microsoft.Exchange.WebServices.Data.FolderId DestFolderId, Aspose.Email.Mapi.MapiMessage microsoftmessage)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task mailItem = new Microsoft.Exchange.WebServices.Data.Task(exservice);
                Aspose.Email.Mapi.MapiTask task = (Aspose.Email.Mapi.MapiTask)microsoftmessage.ToMapiMessageItem();
                try
                {
                    mailItem.Body = task.Body;
                    if (task.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment attach in task.Attachments)
                        {
                            try
                            {
                                mailItem.Attachments.AddFileAttachment(attach.FileName, attach.BinaryData);
                            }
                            catch
                            {
                            }
                        }
                    }
                    mailItem.StartDate = task.StartDate;
                    mailItem.Subject = task.Subject;
                    mailItem.DueDate = task.DueDate;
                }
                catch
                {

                }

                try
                {
                    mailItem.Save(DestFolderId);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Copies a MapiTask's body, attachments, start date, subject and due date onto a new EWS
        /// Task and saves it. The cast runs before the inner try, so a message that does not
        /// convert to a task is dropped silently with no error shown. A failure while copying still
        /// lets the partly filled task be saved.
        /// </summary>
        private void CreateTaskEntry(Microsoft.Exchange.WebServices.Data.FolderId DestFolderId, Aspose.Email.Mapi.MapiMessage microsoftmessage)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task mailItem = new Microsoft.Exchange.WebServices.Data.Task(exservices);

                Aspose.Email.Mapi.MapiTask task = (Aspose.Email.Mapi.MapiTask)microsoftmessage.ToMapiMessageItem();
                try
                {
                    mailItem.Body = task.Body;
                    if (task.Attachments.Count > 0)
                    {
                        foreach (Aspose.Email.Mapi.MapiAttachment attach in task.Attachments)
                        {
                            try
                            {
                                mailItem.Attachments.AddFileAttachment(attach.FileName, attach.BinaryData);
                            }
                            catch
                            {
                            }
                        }
                    }
                    mailItem.StartDate = task.StartDate;
                    mailItem.Subject = task.Subject;
                    mailItem.DueDate = task.DueDate;
                }
                catch
                {

                }

                try
                {
                    mailItem.Save(DestFolderId);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Resolves the Exchange folder for a PST folder path. The container class is first
        /// normalised through the resource names. Contacts, calendar and tasks paths then map
        /// straight onto the mailbox's well-known folders. Any other path is walked segment by
        /// segment from the message-folder root, and each segment is found or created. Errors are
        /// written to the console and rethrown for CreateOFolder to handle.
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder CreatePSTFolder(string path, string contClass)
        {
            try
            {
                bool isContact = false;
                bool isCalendar = false;
                // Both backslash and forward slash split the path, and empty segments are kept
                // here but skipped in the walk below. For example, "\Top\Inbox" yields "", "Top"
                // and "Inbox".
                string[] foldernames = path.Split(new string[] { @"\", @"/" }, StringSplitOptions.None);
                if (contClass == Properties.Resources.CalendarExchange || contClass == Properties.Resources.CalendarFolder)
                {
                    contClass = Properties.Resources.Calendar1;
                }
                else if (contClass == Properties.Resources.StickyNotes1 || contClass == Properties.Resources.MailFolder)
                {
                    contClass = Properties.Resources.StickyNotes;
                }
                else if (contClass == Properties.Resources.Tasks2 || contClass == Properties.Resources.TaskFolder)
                {
                    contClass = Properties.Resources.IPM_Task;
                }
                else if (contClass == Properties.Resources.Journal || contClass == Properties.Resources.JournalEntries)
                {
                    contClass = Properties.Resources.Journal1;
                }
                else if (contClass == Properties.Resources.ContactsFolder || contClass == Properties.Resources.ContactFolder)
                {
                    contClass = Properties.Resources.Contacts1;
                }

                if (path.ToLower().Contains(Properties.Resources.ContactFolder))
                {
                    isContact = true;
                }
                else if (path.ToLower().Contains(Properties.Resources.CalendarFolder))
                {
                    isCalendar = true;
                }

                Microsoft.Exchange.WebServices.Data.Folder folder = null;
                Microsoft.Exchange.WebServices.Data.FolderId folderid = null;
                if (!string.IsNullOrEmpty(userfolderid))
                {
                    // With a target mailbox the root is only addressed by id, never bound, so
                    // folder stays null until a segment is found or created.
                    folderid = new Microsoft.Exchange.WebServices.Data.FolderId(WellKnownFolderName.MsgFolderRoot, userfolderid);
                }
                else
                {
                    folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.MsgFolderRoot);
                    folderid = folder.Id;
                }

                // Three binds run on every call, one server round trip each, whether or not the
                // path needs them. If any of them fails, the whole call fails.
                if (!string.IsNullOrEmpty(userfolderid))
                {
                    contactfolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, new Microsoft.Exchange.WebServices.Data.FolderId(WellKnownFolderName.Contacts, userfolderid));
                    calendarfolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, new Microsoft.Exchange.WebServices.Data.FolderId(WellKnownFolderName.Calendar, userfolderid));
                    taskfolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, new Microsoft.Exchange.WebServices.Data.FolderId(WellKnownFolderName.Tasks, userfolderid));
                }
                else
                {
                    contactfolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Contacts);
                    calendarfolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Calendar);
                    taskfolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Tasks);
                }
                // Contacts, calendar and tasks are tested in that order against the lower-cased
                // path. The first hit returns the well-known folder and creates no subfolder, so
                // every folder of that kind in the PST lands in the same single destination
                // folder.
                if (path.ToLower().Contains(Properties.Resources.ContactFolder))
                {
                    if (!string.IsNullOrEmpty(userfolderid))
                    {
                        folderid = new Microsoft.Exchange.WebServices.Data.FolderId(WellKnownFolderName.Contacts, userfolderid);
                        folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, folderid);
                        return folder;
                    }
                    folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Contacts);
                    return folder;
                }
                if (path.ToLower().Contains(Properties.Resources.CalendarFolder))
                {
                    if (!string.IsNullOrEmpty(userfolderid))
                    {
                        folderid = new Microsoft.Exchange.WebServices.Data.FolderId(WellKnownFolderName.Calendar, userfolderid);
                        folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, folderid);
                        return folder;
                    }
                    folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Calendar);
                    return folder;
                }

                if (path.ToLower().Contains(Properties.Resources.TaskFolder))
                {
                    if (!string.IsNullOrEmpty(userfolderid))
                    {
                        folderid = new Microsoft.Exchange.WebServices.Data.FolderId(WellKnownFolderName.Tasks, userfolderid);
                        folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, folderid);
                        return folder;
                    }
                    folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Tasks);
                    return folder;
                }

                // A path with no non-empty segment returns the bound root without a target
                // mailbox, or null with one. A null result leaves currentUserFolder null, and its
                // items are then skipped.
                foreach (string subPath in foldernames)
                {
                    if (!string.IsNullOrEmpty(subPath) && exservices != null)
                    {
                        try
                        {
                            // Lists only the direct children of the current folder, with a page
                            // size of Int32.MaxValue so that every child comes back in one
                            // request.
                            Microsoft.Exchange.WebServices.Data.FindFoldersResults findFolderResults = exservices.FindFolders(folderid, new FolderView(Int32.MaxValue));
                            bool blnfound = false;
                            foreach (Microsoft.Exchange.WebServices.Data.Folder f in findFolderResults)
                            {
                                if (isContact)
                                {
                                    if (f.FolderClass == Properties.Resources.Contacts1)
                                    {
                                        contactfolder = f;
                                    }
                                }
                                else if (isCalendar)
                                {
                                    if (f.FolderClass == Properties.Resources.Calendar1)
                                    {
                                        calendarfolder = f;
                                    }
                                }
                                // Display names are compared exactly and case-sensitively. If
                                // several children match, the last one listed wins, and the walk
                                // continues beneath it.
                                if (f.DisplayName == subPath)
                                {
                                    blnfound = true;
                                    folder = f;
                                    folderid = f.Id;
                                }
                            }
                            if (!blnfound)
                            {
                                // An empty class is derived from the first missing segment's name,
                                // and IPF_Note is the default. The class is not cleared
                                // afterwards. For example, if the segments "A" and "B" are both
                                // missing, "A" chooses the class and "B" is created with that same
                                // class.
                                if (contClass == "")
                                {
                                    if (subPath == Properties.Resources.LocalFailure)
                                    {
                                        contClass = Properties.Resources.IPF_Note;
                                    }
                                    else if (subPath == Properties.Resources.Contacts)
                                    {
                                        contClass = Properties.Resources.Contacts1;
                                    }
                                    else if (subPath == Properties.Resources.Calendar)
                                    {
                                        contClass = Properties.Resources.Calendar1;
                                    }
                                    else if (subPath == Properties.Resources.Notes)
                                    {
                                        contClass = Properties.Resources.StickyNotes;
                                    }
                                    else if (subPath == Properties.Resources.Journal)
                                    {
                                        contClass = Properties.Resources.Journal1;
                                    }
                                    else if (subPath == Properties.Resources.Tasks_Folder)
                                    {
                                        contClass = Properties.Resources.IPM_Task;
                                    }
                                    else
                                    {
                                        contClass = Properties.Resources.IPF_Note;
                                    }

                                }
                                Microsoft.Exchange.WebServices.Data.Folder newFolder = new Microsoft.Exchange.WebServices.Data.Folder(exservices);
                                newFolder.DisplayName = subPath;
                                newFolder.FolderClass = contClass;
                                // The new folder is saved under the current parent, and its Id
                                // becomes the parent for the next segment, which builds the
                                // missing branch level by level.
                                newFolder.Save(folderid);
                                folder = newFolder;
                                folderid = newFolder.Id;
                            }
                        }
                        catch (Exception fope)
                        {
                            Console.WriteLine(fope.Message);
                            throw;
                        }
                    }
                }
                return folder;
            }
            catch (Exception oErr)
            {
                Console.WriteLine(oErr.Message);
                throw;
            }
        }

        /// <summary>
        /// Wraps CreatePSTFolder for the worker. On any failure it shows the error and falls back
        /// to the Inbox of the account the service authenticated as. That is not the mailbox named
        /// by userfolderid, so those items go to the fallback Inbox.
        /// </summary>
        private Microsoft.Exchange.WebServices.Data.Folder CreateOFolder(string path, string folderclass)
        {
            try
            {
                return CreatePSTFolder(path, folderclass);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Inbox);
            }
        }

        /// <summary>
        /// Returns true only when MailAddress both parses the string and gives back an address
        /// equal to it. For example, "Name &lt;a@b&gt;" parses, but its Address "a@b" differs from
        /// the input, so the result is false.
        /// </summary>
        private bool IsValidEmail(string strIn)
        {
            // Validate on the e-mail string using the .NET 4.0 MailAddress class.
            try
            {
                System.Net.Mail.MailAddress mail = new System.Net.Mail.MailAddress(strIn);
                return (mail.Address == strIn);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Both bounds are exclusive: an inputDate equal to date1 or date2 returns false.
        /// </summary>
        private bool IsBetween(DateTime inputDate, DateTime date1, DateTime date2)
        {
            return (inputDate > date1) && (inputDate < date2);
        }

        /// <summary>
        /// Saves a contact into currentUserFolder only when the message class is one of the two
        /// contact resource names. Any other class, or a null currentUserFolder, does nothing.
        /// </summary>
        private void CreateContactEntryToPST(string messageclass, Aspose.Email.Mapi.MapiContact microsoftmessage)
        {
            try
            {
                if (currentUserFolder != null)
                {
                    try
                    {
                        if (messageclass == Properties.Resources.Contacts1 || messageclass == Properties.Resources.Contacts2)
                        {
                            CreateContactEntry(currentUserFolder.Id, microsoftmessage);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the archive entries whose recorded FolderPath equals folderPath exactly and
        /// whose lower-cased file name contains the OLMMessageExt text. The list is empty, not
        /// null, when nothing matches.
        /// </summary>
        private List<SevenZip.ArchiveFileInfo> GetOLMFolderFiles(string folderPath)
        {
            List<SevenZip.ArchiveFileInfo> files = new List<SevenZip.ArchiveFileInfo>();
            foreach (OLMFileInfo file in olmfileInfo)
            {
                if (folderPath == file.FolderPath && file.FileName.ToLower().Contains(Properties.Resources.OLMMessageExt))
                {
                    files.Add(file.entry);
                }
            }
            return files;
        }
        #endregion
        #endregion
        #region TreeView Events

        /// <summary>
        /// Runs on the worker thread, so every control change is marshalled through Invoke; Invoke
        /// waits for the UI thread, so the closures see the counter's current value. For each
        /// source file it sets the file's state fields, opens the PST, and migrates each checked,
        /// non-empty folder message by message. Afterwards it marks the file completed and
        /// refreshes its row. When all files are done it re-enables the controls and either closes
        /// the form or shows the AlreadyConvert message.
        /// </summary>
        private void InsertProgress_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            if (sourceFileListData != null)
            {
                if (btnLogin.InvokeRequired)
                {
                    btnLogin.Invoke(new MethodInvoker(delegate ()
                    {
                        btnLogin.Enabled = false;
                        ObjectListView1.Enabled = false;
                    }));
                }
                else
                {
                    btnLogin.Enabled = false;
                    ObjectListView1.Enabled = false;
                }
                foreach (sourceFileList srcFile in sourceFileListData)
                {
                    string SrcFile = srcFile.FilePath;
                    DestinationStoreName = srcFile.FileName;
                    FolderList = srcFile.FolderList;
                    // The mailbox must be set before CreateOFolder runs for this file, because
                    // CreatePSTFolder reads it to address the target mailbox's folders.
                    userfolderid = srcFile.Mailbox;
                    srcFile.Status = Properties.Resources.MigrationStartedStatus;
                    if (FolderList != null)
                    {
                        Aspose.Email.Storage.Pst.PersonalStorage InputPST;
                        try
                        {
                            // If the PST cannot be opened, the error is shown and the file is
                            // skipped before the completed status is set. Its Status stays at
                            // MigrationStartedStatus, although its row is not redrawn.
                            InputPST = storestream = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(SrcFile);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, Properties.Resources.ExceptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        try
                        {
                            if (progressBar1.InvokeRequired)
                            {
                                progressBar1.Invoke(new MethodInvoker(delegate () { ObjectListView1.RefreshObject(srcFile); }));
                            }
                            else
                            {
                                ObjectListView1.RefreshObject(srcFile);
                            }
                            foreach (clsFolderList folderPath in FolderList)
                            {
                                // Folders whose tree node is unchecked, or that have no node in
                                // nodelist, are skipped.
                                if (ChildNodes(folderPath.FullPath))
                                {
                                    try
                                    {
                                        // The PST folder is looked up by EntryId rather than by
                                        // path, so a path that differs from the tree text still
                                        // reaches the right folder.
                                        Aspose.Email.Storage.Pst.FolderInfo sourceFolder = InputPST.GetFolderById(folderPath.folderInfo.EntryId);
                                        if (sourceFolder != null)
                                        {
                                            string sourceFolderPath = sourceFolder.RetrieveFullPath();
                                            // Empty folders are skipped, so no destination folder
                                            // is created for them. Their subfolders are separate
                                            // FolderList entries and are handled on their own.
                                            if (sourceFolder.ContentCount > 0)
                                            {
                                                //Get destination folder
                                                currentUserFolder = CreateOFolder(sourceFolderPath, sourceFolder.ContainerClass);
                                                try
                                                {
                                                    int chkNextStep = 0;
                                                    if (lblconversationpath.InvokeRequired)
                                                    {
                                                        lblconversationpath.Invoke(new MethodInvoker(delegate () { lblconversationpath.Text = Properties.Resources.StepProcessedString; }));
                                                    }
                                                    else
                                                    {
                                                        lblconversationpath.Text = Properties.Resources.StepProcessedString;
                                                    }
                                                    if (this.progressBar1.InvokeRequired)
                                                    {
                                                        progressBar1.Invoke(new MethodInvoker(delegate ()
                                                        {
                                                            // Maximum is the item count plus 2, so Value, which
                                                            // counts up to ContentCount, stays in range. For
                                                            // example, a folder of 5 items gets a Maximum of 7,
                                                            // and Value runs from 1 to 5.
                                                            progressBar1.Maximum = sourceFolder.ContentCount + 2;
                                                            lblLocalfile.Text = Properties.Resources.SFolderPath + sourceFolderPath;
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressBar1.Maximum = sourceFolder.ContentCount + 2;
                                                        lblLocalfile.Text = Properties.Resources.SFolderPath + sourceFolderPath;
                                                    }
                                                    // Retrieved the messages in folder
                                                    IEnumerable<Aspose.Email.Storage.Pst.MessageInfo> messageEnum = sourceFolder.EnumerateMessages();
                                                    int chkTotalStep = sourceFolder.ContentCount;
                                                    foreach (Aspose.Email.Storage.Pst.MessageInfo mapiMsg in messageEnum)
                                                    {
                                                        // Unless SoftwareAs equals the GG resource, the loop
                                                        // stops once 30 items have been counted. The count
                                                        // rises only after an extraction and migration call
                                                        // that did not throw, so failed items do not use up
                                                        // the 30.
                                                        if (SoftwareAs.ToLower() != Properties.Resources.GG && chkNextStep > 29) { break; }
                                                        try
                                                        {
                                                            // Extracts through storestream, which is the same
                                                            // PST object as InputPST.
                                                            Aspose.Email.Mapi.MapiMessage microsoftmessage = storestream.ExtractMessage(mapiMsg);

                                                            MigrateItemToDestination(microsoftmessage.MessageClass, microsoftmessage);
                                                            chkNextStep++;
                                                            if (this.lblconversationpath.InvokeRequired)
                                                            {
                                                                lblconversationpath.Invoke(new MethodInvoker(delegate ()
                                                                {
                                                                    progressBar1.Value = chkNextStep;
                                                                    if (microsoftmessage.Subject != null)
                                                                    {
                                                                        lblconversationpath.Text = Properties.Resources.Milestone + chkNextStep.ToString() + Properties.Resources.MilestoneSlash + chkTotalStep.ToString() + Properties.Resources.MilestoneMigrtion + microsoftmessage.Subject + Properties.Resources.MilestoneSegment;
                                                                        lblconversationpath.Refresh();
                                                                    }
                                                                }));
                                                            }
                                                            else if (microsoftmessage.Subject != null)
                                                            {
                                                                lblconversationpath.Text = Properties.Resources.Milestone + chkNextStep.ToString() + Properties.Resources.MilestoneSlash + chkTotalStep.ToString() + Properties.Resources.MilestoneMigrtion + microsoftmessage.Subject + Properties.Resources.MilestoneSegment;
                                                                lblconversationpath.Refresh();
                                                            }

                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch (Exception)
                                                {

                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                        }
                        finally
                        {
                            // Disposing here also disposes the object storestream still refers to,
                            // so it must not be used again until the next file reopens it.
                            if (InputPST != null)
                            {
                                InputPST.Dispose();
                            }
                        }
                    }

                    // Completed is set even if folders or items failed, since those errors are
                    // swallowed above.
                    srcFile.Status = Properties.Resources.MigrationCompletedStatus;
                    if (this.progressBar1.InvokeRequired)
                    {
                        this.progressBar1.Invoke(new MethodInvoker(delegate () { ObjectListView1.RefreshObject(srcFile); }));
                    }
                    else
                    {
                        ObjectListView1.RefreshObject(srcFile);
                    }
                }

                if (btnLogin.InvokeRequired)
                {
                    btnLogin.Invoke(new MethodInvoker(delegate ()
                    {

                        ObjectListView1.Enabled = true;
                        btnLogin.Enabled = true;
                        // Resets the progress bar and shows the completion texts on the UI thread
                        // after the last file.
                        progressBar1.Value = 0;
                        this.cancellogin.Text = Properties.Resources.MigrationCompletedStatus;
                        this.lblconversationpath.Text = Properties.Resources.FileConvertedStatus;
                    }));
                }
                else
                {
                    ObjectListView1.Enabled = true;
                    btnLogin.Enabled = true;
                    progressBar1.Value = 0;
                    this.cancellogin.Text = Properties.Resources.MigrationCompletedStatus;
                    lblconversationpath.Text = Properties.Resources.FileConvertedStatus;
                }

            }
            // Runs even when sourceFileListData is null, so the closing message still appears when
            // there was nothing to migrate.
            if (cancelProgress)
            {
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke(new MethodInvoker(delegate ()
                    {
                        Close();
                    }));
                }
                else
                {
                    Close();
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.AlreadyConvert, pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Gives the whole subtree the new check state of the node that changed, so a folder and
        /// all its subfolders are chosen or skipped together.
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                CheckAllChildNodes(e.Node, true);
            }
            else
            {
                CheckAllChildNodes(e.Node, false);
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Columnwise Mapping Event
        /// <summary>
        /// Applies the dialog's choice only when its changeAction is true, by passing its file path
        /// and mailbox text to ChangeMappingField. In every case it clears Map so the dialog can
        /// open again and re-enables this form.
        /// </summary>
        void Mapping_FormClosed(object sender, FormClosedEventArgs arg)
        {
            if (Map != null)
            {
                if (Map.changeAction == true)
                {
                    string currpstfile = Map.CurrentPSTFile;
                    string otmapping = Map.OutlookMappingText;
                    ChangeMappingField(currpstfile, otmapping);
                }
            }
            Map = null;
            this.Enabled = true;
        }

        /// <summary>
        /// Returns the entry whose FilePath equals filepath, or a new empty sourceFileList when
        /// none does, so callers never receive null.
        /// </summary>
        public sourceFileList getSourceFileNode(string filepath)
        {
            sourceFileList SourceFileData = new sourceFileList();
            foreach (sourceFileList n in sourceFileListData)
            {
                try
                {
                    if (n.FilePath == filepath)
                    {
                        SourceFileData = n;
                        break;
                    }
                }
                catch { }
            }
            return SourceFileData;
        }

        /// <summary>
        /// Opens the Mapping dialog for the selected row, selecting the first row when none is
        /// selected. The row's text is matched against FilePath, and its second cell is the current
        /// mailbox, so the row needs at least two cells. Nothing opens without a non-empty path, a
        /// non-empty MailBoxList and no dialog already open. ShowDialog blocks, and
        /// Mapping_FormClosed runs before it returns.
        /// </summary>
        public void ColumnMapping()
        {
            if (ObjectListView1.Items.Count > 0)
            {
                if (ObjectListView1.SelectedItem == null)
                {
                    ObjectListView1.Items[0].Selected = true;
                    ObjectListView1.Select();
                }
                if (ObjectListView1.SelectedItem != null)
                {
                    string pstnamelist = ObjectListView1.SelectedItem.Text;
                    string subitem = ObjectListView1.SelectedItem.SubItems[1].Text;
                    if (pstnamelist != "" && MailBoxList.Count > 0 && Map == null)
                    {
                        sourceFileList SourceFileData = getSourceFileNode(pstnamelist);
                        Map = new Mapping();
                        Map.Owner = this;
                        Map.CurrentPSTFile = pstnamelist;
                        Map.OutlookMappingText = subitem;
                        Map.MailBoxList = MailBoxList;
                        Map.NodeData = SourceFileData;
                        Map.exchange_client = exservices;
                        Map.StartPosition = FormStartPosition.CenterParent;
                        Map.FormClosed += new FormClosedEventHandler(Mapping_FormClosed);
                        Map.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Selecting an entry opens the mapping dialog for the selected row.
        /// </summary>
        private void treeView_AfterSelect(object sender, EventArgs e)
        {
            ColumnMapping();
        }

        private void treeView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Return converts to the carriage-return character, so only the Enter key opens
            // the mapping dialog.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                ColumnMapping();
            }
        }
        #endregion

    }
}
