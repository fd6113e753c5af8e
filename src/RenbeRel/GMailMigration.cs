/*
 * Copies messages from Outlook personal storage (PST) files into an IMAP mailbox, with Gmail as
 * the default server, through a Windows Forms dialog. On load it builds a checkbox tree of each
 * source file's folders from sourceFileListData. The Login button tests the credentials on a
 * separate thread while the UI thread polls shared flags. Start Migration then runs LoadData on a
 * BackgroundWorker: for each checked folder that has content, it finds or creates the matching
 * IMAP folder, selects it, and appends each message through a temporary EML file, with an optional
 * date filter and a trial cap. The steps share imapClient1, imapFolderCollection, imapFolderInfo,
 * defaultFolderName and treeNodes, so the form's properties must be set before it is shown and
 * login must succeed before migration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using SevenZip;

namespace RenbeRel
{
    public class GMailMigration : Form
    {
        /// <summary>
        /// Every server call goes through this IMAP connection. checkLogin replaces it with a
        /// fresh, configured client on each login, so the instance made in the constructor serves
        /// only until the first login attempt.
        /// </summary>
        private Aspose.Email.Clients.Imap.ImapClient imapClient1;

        public TreeView treeView { get; set; }
        /// <summary>
        /// SoftwareAs and Plan together set the trial cap in LoadData: a value of Trial Version or
        /// TrialPlan limits each folder to 30 examined messages.
        /// </summary>
        public String SoftwareAs { get; set; }
        public String DestinationStoreName { get; set; }
        public String SourceOLMPath { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        public List<OLMFileInfo> olmfileInfo { get; set; }
        public SevenZipExtractor zipfile { get; set; }
        /// <summary>
        /// Must be set before the form loads. BindFolderList builds the tree from it and LoadData
        /// iterates it, and each entry supplies a storage file path, a name and a folder list.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }

        public Product pd { get; set; }
        public String Plan { get; set; }
        /// <summary>
        /// Directory for the temporary EML files that UploadMapiMessagesToGmailAccount writes; it
        /// has to be assigned before a migration starts.
        /// </summary>
        public String tempPath { get; set; }

        /// <summary>
        /// Holds every folder node BindFolderList adds below a source-file root, in creation order.
        /// isFolderChecked searches only this list, so the root nodes themselves are never matched.
        /// </summary>
        private List<TreeNode> treeNodes = new List<TreeNode>();
        private String mailAddress = "";
        private String mailPassword = "";

        /// <summary>
        /// Connection settings that loginProcess copies from the login controls, replacing these
        /// initial values on every attempt. serverType also decides how CreateNewFolderOnImap
        /// shapes folder paths.
        /// </summary>
        private String serverType = "imap.gmail.com";
        private String serverPort = "993";
        private String serverSecurity = "SSL";


        /// <summary>
        /// The login thread sets this flag and loginProcess polls it on the UI thread;
        /// btnMigrate_Click refuses to start a migration until it is true.
        /// </summary>
        private bool boolLoginStatus = false;
        private PersonalStorage pstFiles = null;
        /// <summary>
        /// Last login exception message. A non-empty value ends the polling loop in loginProcess
        /// and is shown in the failure message box.
        /// </summary>
        private String loginError = "";

        /// <summary>
        /// The server's own spelling of the inbox name. checkLogin overwrites it, and non-Gmail
        /// folder paths are created beneath it.
        /// </summary>
        String defaultFolderName = "Inbox";

        /// <summary>
        /// Folder list captured at login, used by getImapFolderInfo as its Inbox fallback.
        /// imapFolderInfo is the target folder for the storage folder being migrated; when it is
        /// null, Add_Data_To_IMAP_Account skips messages.
        /// </summary>
        ImapFolderInfoCollection imapFolderCollection = null;
        ImapFolderInfo imapFolderInfo = null;

        private IContainer components;
        private GroupBox FilesGroup;
        private GroupBox DateRangeFilterGroup;
        private GroupBox ExportSettingsGroup;
        private Button btnLogin;
        private Label lblPassword;
        private Label lblEmail;
        private TextBox txtPassword;
        private TextBox txtEmail;
        private Label lblLoginText;
        private Label lblLoginStatus;
        private Label lblServer;
        private Button btnMigrate;
        private TreeView tvFolders;
        private GroupBox grpProgress;
        private Label lblCon;
        private ProgressBar pBar1;
        private ImageList imageList1;
        private Button btnClose;
        private GroupBox grpDateFilter;
        private CheckBox chkDateFilteration;
        private Label lblTo;
        private Label lblFrom;
        private DateTimePicker dateTPSelTo;
        private DateTimePicker dateTPSelFrom;
        private TextBox txtServer;
        private Label lblSecurity;
        private ComboBox cmbServerSecurity;
        private Panel pnlLoadingCircle;
        private MRG.Controls.UI.LoadingCircle LoadingCircle1;
        private Label lblLoading;
        private Label lblPort;
        private TextBox txtPort;
        private PictureBox pictureBox1;
        private Panel pnlLeft;

        /// <summary>
        /// loginNProcess discards the client created here, so checkLogin's client takes over from
        /// the first login onwards.
        /// </summary>
        public GMailMigration()
        {
            InitializeComponent();
            imapClient1 = new Aspose.Email.Clients.Imap.ImapClient();
            treeNodes = new List<TreeNode>();
        }

        ///+++++++++ Form Events ++++++++++///
        private void GMailMigration_Load(object sender, EventArgs e)
        {

            // Requires sourceFileListData to be set before the form loads. Only the By Folders
            // layout is built here, and every node it creates starts checked.
            BindFolderList("By Folders");
            tvFolders.ExpandAll();

            // FindString returns the index of the first item starting with SSL, which is the first
            // entry of cmbServerSecurity. Login therefore defaults to the choice that checkLogin
            // maps to SecurityOptions.Auto.
            int indexofCB = cmbServerSecurity.FindString("SSL");
            cmbServerSecurity.SelectedIndex = indexofCB;

            // Selecting first selected node and Expading whole tree.
            if (tvFolders.Nodes != null && tvFolders.Nodes.Count > 0)
            {
                tvFolders.ExpandAll();
                tvFolders.SelectedNode = tvFolders.Nodes[0];
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns an index into imageList1 (0 root, 1 document, 2 contact group, 3 calendar, 4
        /// task, 5 inbox, 6 mail, 7 notes, 8 post, 9 journal, 10 folder); the first matching test
        /// wins and anything unmatched gets 10. BindFolderList passes the folder's display name as
        /// folderclass and its container class as foldername. Exact tests such as Inbox or Sent
        /// Items therefore hit folder names, while the Contains tests look inside the container
        /// class. For example, a folder named Work with class IPF.Note falls through to the
        /// IPF.Note test and gets 6.
        /// </summary>
        private Int32 GetImageKey(String folderclass, String foldername)
        {
            Int32 intImageKey = 0;
            // ProductName is the form's inherited Control.ProductName, so a folder whose name
            // equals the application's product name gets the root icon.
            if (folderclass == ProductName)
            {
                intImageKey = 0;
            }
            else if (folderclass == "IPF" || folderclass == "IPF.Appointment")
            {
                intImageKey = 3;
            }
            else if (folderclass == "IPM.Contact" || folderclass == "IPF.Contact")
            {
                intImageKey = 10;
            }
            else if (folderclass == "IPF.Journal")
            {
                intImageKey = 9;
            }
            else if (folderclass == "IPM.Notes")
            {
                intImageKey = 7;
            }
            else if (folderclass == "Inbox")
            {
                intImageKey = 5;
            }
            else if (folderclass == "IPM.StickyNote")
            {
                intImageKey = 10;
            }
            else if (folderclass == "IPF.Task")
            {
                intImageKey = 4;
            }
            else if (folderclass == "IPM.DistList" || foldername.Contains("DistList") || foldername.Contains("Group"))
            {
                intImageKey = 2;
            }
            else if (folderclass == "IPM.Document" || foldername.Contains("IPM.Document") || foldername.Contains("Document"))
            {
                intImageKey = 1;
            }
            else if (folderclass == "IPM.Post" || foldername.Contains("IPM.Post") || foldername.Contains("IPF.Post"))
            {
                intImageKey = 8;
            }
            else if (folderclass == "IPM.Note" || foldername.Contains("IPF.Note") || foldername.Contains("IPM.Note"))
            {
                intImageKey = 6;
            }
            else if (folderclass == "By Folders")
            {
                intImageKey = 10;
            }
            else if (folderclass == "Deleted Items" || folderclass == "Sent Items" || folderclass == "Drafts" || foldername.Contains("IPF.Outbox") || foldername.Contains("IPF.Sent"))
            {
                intImageKey = 9;
            }
            else if (folderclass == "TrialPlan")
            {
                intImageKey = 10;
            }
            else if (folderclass == "Outbox")
            {
                intImageKey = 10;
            }
            else if (folderclass == "Close")
            {
                intImageKey = 10;
            }
            else
            {
                intImageKey = 10;
            }

            return intImageKey;
        }


        /// <summary>
        /// Both bounds are excluded, and DateTimePicker values carry a time of day. With from 10:00
        /// and to 18:00 on the same day, a message delivered at exactly 10:00 is left out and one
        /// delivered at 10:01 is kept.
        /// </summary>
        private Boolean findDate(DateTime date, DateTime fromDate, DateTime toDate)
        {
            return fromDate < date && date < toDate;
        }

        /// <summary>
        /// Collects the archive entries in olmfileInfo whose FolderPath equals folderPath exactly
        /// and whose file name contains message in any letter case. olmfileInfo must be assigned
        /// before this is called, and an empty result means no entry matched.
        /// </summary>
        private List<ArchiveFileInfo> GetOLMFolderFiles(String folderPath)
        {
            List<SevenZip.ArchiveFileInfo> files = new List<ArchiveFileInfo>();
            foreach (OLMFileInfo fileinfo in olmfileInfo)
            {
                if (folderPath == fileinfo.FolderPath && fileinfo.FileName.ToLower().Contains("message"))
                {
                    files.Add(fileinfo.entry);
                }
            }
            return files;
        }

        /// <summary>
        /// Deletes all files, then each subdirectory through a recursive call when recursive is
        /// true, then the folder itself. Every delete failure is swallowed, so true only means the
        /// folder existed when checked and no exception escaped; the directory may still be on disk
        /// afterwards. A folder that does not exist gives false.
        /// </summary>
        public static bool EraseDirectory(string folderPath, bool recursive)
        {
            //  Function Erases a directory recursively.
            try
            {
                //check to see if the folder exists
                if (!System.IO.Directory.Exists(folderPath))
                {
                    return false;
                }

                try
                {
                    String[] files = System.IO.Directory.GetFiles(folderPath);
                    foreach (String file in files)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch
                        {
                        }
                        
                    }
                }
                catch { }

                if (recursive)
                {
                    try
                    {
                        String[] subDirs = System.IO.Directory.GetDirectories(folderPath);
                        foreach (String subDir in subDirs)
                        {
                            try
                            {
                                EraseDirectory(subDir, recursive);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch { }
                }

                //without the recursive flag this fails if the folder is not empty
                try
                {
                    // Directory.Delete without the recursive flag throws when anything is left
                    // inside, for example a file that could not be deleted above; that exception
                    // is swallowed here.
                    System.IO.Directory.Delete(folderPath);
                }
                catch{  }
            }
            catch
            {
                return false;
            }

            return true;
        }

        ///+++++++++++++++++++++++++++ Move E-Mails to Gmail +++++++++++++++++++++///
        public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // This runs as the DoWork handler started by btnMigrate_Click, so it is on a worker
            // thread and reaches controls through Invoke when InvokeRequired is true. With
            // sourceFileListData null it does nothing. Otherwise it locks the inputs, migrates
            // each source file in turn and finishes with the completion message. An exception
            // escaping to the outer catch also skips restoring the controls.
            if (sourceFileListData != null)
            {
                try
                {
                    if (btnLogin.InvokeRequired)
                    {
                        // loadProcessing makes the same control changes as the else branch below,
                        // but marshals them to the UI thread.
                        btnLogin.Invoke(new MethodInvoker(delegate { loadProcessing(); }));
                        
                    }
                    else
                    {
                        FilesGroup.Enabled = false;
                        DateRangeFilterGroup.Enabled = false;
                        ExportSettingsGroup.Enabled = false;
                        tvFolders.Enabled = false;
                        pnlLoadingCircle.Visible = true;
                        LoadingCircle1.Active = true;
                    }

                    foreach (sourceFileList sfl in sourceFileListData)
                    {
                        String fileName = sfl.FilePath;
                        // DestinationStoreName and FolderList are overwritten for each source
                        // file, so after the loop they hold the last file's values.
                        this.DestinationStoreName = sfl.FileName;
                        this.FolderList = sfl.FolderList;
                        if (this.FolderList != null)
                        {
                            try
                            {
                                // A file that cannot be opened is reported and skipped, and the
                                // remaining source files are still migrated.
                                pstFiles = PersonalStorage.FromFile(fileName);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }
                            // The using block disposes the opened storage once this file's folders
                            // are done; inside the block, pstFiles refers to the same object.
                            using (var pst = pstFiles)
                            {
                                foreach (clsFolderList fl in this.FolderList)
                                {


                                    if (lblCon.InvokeRequired)
                                    {
                                        lblCon.Invoke(new MethodInvoker(delegate { lblCon.Text = "Please Wait Migration in Process ... " + fl.TreeNode.FullPath; }));

                                    }
                                    else
                                    {
                                        lblCon.Text = "Please Wait Migration in Process ... " + fl.TreeNode.FullPath;
                                    }


                                    
                                    // A folder is migrated only when a checked node in treeNodes
                                    // has a FullPath equal to fl.FullPath. A folder with no
                                    // matching node is skipped just like an unchecked one.
                                    if (isFolderChecked(fl.FullPath))
                                    {
                                        try
                                        {

                                            // The folder is looked up again by its entry id in the
                                            // storage just opened. Folders with a ContentCount of
                                            // 0 get no IMAP folder and nothing is sent for them.
                                            FolderInfo info = pstFiles.GetFolderById(fl.folderInfo.EntryId);
                                            if (info != null)
                                            {
                                                int count = info.ContentCount;
                                                if (count > 0)
                                                {
                                                    String mailbox = info.RetrieveFullPath();
                                                    // getImapFolderInfo creates the matching folder path
                                                    // on the server or falls back to the login-time
                                                    // Inbox. Selecting that folder makes it
                                                    // imapClient1.CurrentFolder, which is where
                                                    // UploadMapiMessagesToGmailAccount appends, so this
                                                    // selection must come before the message loop.
                                                    imapFolderInfo = getImapFolderInfo(mailbox, "");
                                                    try
                                                    {
                                                        imapClient1.SelectFolder(imapFolderInfo.Name);
                                                        imapClient1.SubscribeFolder(imapClient1.CurrentFolder.Name);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Also reached when getImapFolderInfo returned null,
                                                        // because reading Name then throws. With
                                                        // imapFolderInfo null, every message of this folder
                                                        // is skipped, although the loop below still walks
                                                        // through them and counts them.
                                                        imapFolderInfo = null;
                                                        MessageBox.Show(ex.Message, this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    }

                                                    try
                                                    {
                                                        int index = 0;

                                                        if (lblCon.InvokeRequired)
                                                        {
                                                            lblCon.Invoke(new MethodInvoker(delegate { lblCon.Text = "Please Wait Creating folder structure "; }));

                                                        }
                                                        else
                                                        {
                                                            lblCon.Text = "Please Wait Creating folder structure ";
                                                        }

                                                        if (pBar1.InvokeRequired)
                                                        {
                                                            // Maximum is ContentCount plus 2, while index climbs
                                                            // only to ContentCount, so each Value assignment
                                                            // stays in range and the bar stops short of full.
                                                            // For 10 messages the maximum is 12 and the last
                                                            // value set is 10.
                                                            pBar1.Invoke(new MethodInvoker(delegate { pBar1.Maximum = info.ContentCount + 2; lblCon.Text = "Please Wait Moving E-Mails into " + mailbox; }));

                                                        }
                                                        else
                                                        {
                                                            pBar1.Maximum = info.ContentCount + 2;
                                                            lblCon.Text = "Please Wait Moving E-Mails into " + mailbox;
                                                        }

                                                        var messageInfo = info.EnumerateMessages();

                                                        if (count > 0)
                                                            foreach (MessageInfo minfo in messageInfo)
                                                            {

                                                                // The check runs before each message, and index
                                                                // counts from 0, so a trial run handles at most 30
                                                                // messages per folder (index 0 to 29). Messages
                                                                // dropped by the date filter count toward those 30.
                                                                if ((SoftwareAs == "Trial Version" || Plan == "TrialPlan") && index > 29)
                                                                    break;

                                                                try
                                                                {

                                                                    // Each message is extracted and uploaded inside its
                                                                    // own try, so a message that fails is passed over
                                                                    // and the loop continues with the next one.
                                                                    MapiMessage message = pstFiles.ExtractMessage(minfo);


                                                                    Boolean isRemovedFromList = false;
                                                                    // With the filter on, only messages whose
                                                                    // DeliveryTime lies strictly between the two pickers
                                                                    // are uploaded; with it off, every message is
                                                                    // uploaded.
                                                                    if (this.chkDateFilteration.Checked)
                                                                    {
                                                                        if (findDate(message.DeliveryTime, this.dateTPSelFrom.Value, this.dateTPSelTo.Value))
                                                                        {
                                                                            isRemovedFromList = false;
                                                                        }
                                                                        else
                                                                        {
                                                                            isRemovedFromList = true;
                                                                        }
                                                                    }

                                                                    //if files is not removed, then Append the list.
                                                                    if (!isRemovedFromList)
                                                                    {



                                                                        // The switch has only a default case, so every
                                                                        // message class takes the same path into
                                                                        // Add_Data_To_IMAP_Account.
                                                                        switch (message.MessageClass)
                                                                        {
                                                                            default:
                                                                                Add_Data_To_IMAP_Account(message.MessageClass, message);
                                                                                break;
                                                                        }
                                                                    }


                                                                    // index counts every message examined, whether
                                                                    // uploaded or not, and drives both the progress bar
                                                                    // and the trial cap.
                                                                    index++;

                                                                    if (lblCon.InvokeRequired)
                                                                    {
                                                                        lblCon.Invoke(new MethodInvoker(delegate { pBar1.Value = index; }));
                                                                        // The status line changes only when the message has
                                                                        // a subject. For the third of 40 messages with
                                                                        // subject Report, it reads Please Wait. 3/40
                                                                        // Subject:Report ...
                                                                        lblCon.Invoke(new MethodInvoker(delegate { if (message.Subject != null) lblCon.Text = "Please Wait. " + index.ToString() + "/" + info.ContentCount.ToString() + " Subject:" + message.Subject + " ..."; }));


                                                                    }
                                                                    else
                                                                    {
                                                                        if (message.Subject != null)
                                                                            lblCon.Text = "Please Wait. " + index.ToString() + "/" + info.ContentCount.ToString() + " Subject:" + message.Subject + " ...";
                                                                        
                                                                    }




                                                                }
                                                                catch { }


                                                            }

                                                    }
                                                    catch { }


                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                    // loadingDone runs once all source files are processed, whatever happened to
                    // individual messages.
                    if (btnLogin.InvokeRequired)
                    {
                        btnLogin.Invoke(new MethodInvoker(delegate { loadingDone(); }));
                    }
                    else
                    {
                        tvFolders.Enabled = true;
                        FilesGroup.Enabled = true;
                        DateRangeFilterGroup.Enabled = true;
                        ExportSettingsGroup.Enabled = true;
                        pBar1.Value = 0;
                        btnClose.Text = "Close";
                        pnlLoadingCircle.Visible = false;
                        LoadingCircle1.Active = false;


                        lblCon.Text = "Done. All e-mails moved successfully. Thanks";
                        MessageBox.Show("Done. All e-mails moved successfully. Thanks", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       
                    }
                }
                catch { }


            }
        }

        /// <summary>
        /// UI-thread half of LoadData's start. It disables the folder tree and the three input
        /// groups and shows the spinning indicator for the length of the migration.
        /// </summary>
        private void loadProcessing()
        {
            tvFolders.Enabled = false;
            FilesGroup.Enabled = false;
            DateRangeFilterGroup.Enabled = false;
            ExportSettingsGroup.Enabled = false;
            pnlLoadingCircle.Visible = true;
            LoadingCircle1.Active = true;
        }

        /// <summary>
        /// Reverses loadProcessing when LoadData ends, resets the progress bar and changes
        /// btnClose's caption from Cancel to Close. Its Click handler, btnCancel_Click, closes the
        /// form either way.
        /// </summary>
        private void loadingDone()
        {
            tvFolders.Enabled = true;
            FilesGroup.Enabled = true;
            DateRangeFilterGroup.Enabled = true;
            ExportSettingsGroup.Enabled = true;
            pBar1.Value = 0;
            btnClose.Text = "Close";
            pnlLoadingCircle.Visible = false;
            LoadingCircle1.Active = false;

            lblCon.Text = "Done. All e-mails moved successfully. Thanks";
            MessageBox.Show("Done. All e-mails moved successfully. Thanks", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        /// <summary>
        /// Copies a node's new checked state to all of its descendants; parents are never updated
        /// from their children. This handler also fires for the Checked assignments BindFolderList
        /// makes while building the tree.
        /// </summary>
        private void TreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!e.Node.Checked)
            {
                checkTree(e.Node, false);
                
            }
            else {
                checkTree(e.Node, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks, in order, the email, the password, the email format, the security choice and the
        /// port, focusing the first box that fails; the server box is not checked here. It then
        /// blocks in loginProcess until the login thread reports. On success it disables the login
        /// group, so the credentials cannot change before migration.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtEmail.Text))
            {
                MessageBox.Show("Please enter the e-mail address.", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtEmail.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("Please enter the password.", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtPassword.Focus();
                return;
            }

            if (!isValidEmailAddress(txtEmail.Text))
            {
                MessageBox.Show("Please enter a valid e-mail address.", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtEmail.Focus();
                return;
            }

            if (string.IsNullOrEmpty(cmbServerSecurity.Text))
            {
                MessageBox.Show("Please fill in the server settings.", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cmbServerSecurity.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtPort.Text))
            {
                MessageBox.Show("Please fill in the server settings.", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtPort.Focus();
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            lblLoginStatus.Visible = true;
            lblLoginStatus.Text = "Connecting";
            // loginProcess returns only after the login thread sets boolLoginStatus or loginError,
            // and it keeps the window responsive through DoEvents in the meantime.
            loginProcess(txtEmail.Text, txtPassword.Text, cmbServerSecurity.Text, txtServer.Text, txtPort.Text);
            this.Cursor = Cursors.Default;

            if (boolLoginStatus)
            {
                lblLoginStatus.Text = "Connected";
                FilesGroup.Enabled = false;
                return;
            }

            lblLoginStatus.Text = "Not Connected";
            MessageBox.Show("Unable to login to the account. Error is - " + loginError + ".", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// A successful login is required first. The worker has no completion handler, so LoadData
        /// restores the form itself. While it runs, btnMigrate sits inside the disabled
        /// DateRangeFilterGroup, so a second migration cannot be started from it.
        /// </summary>
        private void btnMigrate_Click(object sender, EventArgs e)
        {
            if (boolLoginStatus)
            {
                try
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(LoadData);
                    worker.RunWorkerAsync();
                }
                catch (Exception) { }
            }
            else
            {
                MessageBox.Show("Please login to the account first.", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        ///+++++++++++++++++ Movie E-Mail to Gmail ++++++++++++++++++++++++++++++//
        private void loginProcess(String email, String password, String security, String mailserverType, String port)
        {

            // Stores the settings in fields for loginNProcess, clears both result flags, starts
            // the login thread, then pumps messages every 100 ms. Application.DoEvents is what
            // lets the thread's btnLogin.Invoke calls run while this loop holds the click handler,
            // including the call that sets loginError.
            mailAddress = email;
            mailPassword = password;
            serverType = mailserverType;
            serverSecurity = security;
            serverPort = port;

            // Both results must be reset before the thread starts; otherwise a true status or an
            // old error from a previous attempt would end the loop at once.
            boolLoginStatus = false;
            loginError = "";
            System.Threading.Thread testConnection
                     = new System.Threading.Thread(new System.Threading.ThreadStart(loginNProcess));
            testConnection.Start();

            while (!boolLoginStatus)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);

                if (!string.IsNullOrEmpty(loginError))
                {
                    break;
                }


            }
        }


        /// <summary>
        /// Thread entry for the login. It drops the previous client, lets checkLogin build and test
        /// a new one, and publishes the result in boolLoginStatus.
        /// </summary>
        private void loginNProcess()
        {
            try
            {
                imapClient1 = null;
                boolLoginStatus = checkLogin(mailAddress, mailPassword, serverType, serverSecurity, serverPort);
            }
            catch { }

           
        }


        /// <summary>
        /// Configures a new ImapClient from the arguments and tests it by listing folders, the
        /// first call that reaches the server. On success it keeps the folder list and the inbox
        /// name for migration and returns true. On any failure, including a non-numeric port
        /// rejected by Int32.Parse, it records the exception message in loginError through the UI
        /// thread and returns false.
        /// </summary>
        private Boolean checkLogin(String email, String password, String mailserverType, String mailserverSecurity, String port)
        {
            boolLoginStatus = false;
            try
            {

                imapClient1 = new Aspose.Email.Clients.Imap.ImapClient();
                imapClient1.Host = mailserverType;
                imapClient1.Username = email;
                imapClient1.Password = password;
                imapClient1.Port = Int32.Parse(port);
                
                // Maps the combo box text to Aspose security options. SSL and any unlisted text
                // give Auto, STARTLS(TLS) and TLS give SSLExplicit, STARTLS(TLS) Auto gives
                // SSLAuto, and TLS1.1 + gives SSLImplicit. These strings must match the
                // cmbServerSecurity items exactly.
                if (mailserverSecurity == "SSL")
                    imapClient1.SecurityOptions = SecurityOptions.Auto;
                else if (mailserverSecurity == "STARTLS(TLS)")
                    imapClient1.SecurityOptions = SecurityOptions.SSLExplicit;
                else if (mailserverSecurity == "STARTLS(TLS) Auto")
                    imapClient1.SecurityOptions = SecurityOptions.SSLAuto;
                else if (mailserverSecurity == "TLS")
                    imapClient1.SecurityOptions = SecurityOptions.SSLExplicit;
                else if (mailserverSecurity == "TLS1.1 +")
                    imapClient1.SecurityOptions = SecurityOptions.SSLImplicit;
                else
                    imapClient1.SecurityOptions = SecurityOptions.Auto;


                try
                {
                    if (btnLogin.InvokeRequired)
                    {
                        btnLogin.Invoke(new MethodInvoker(delegate { lblCon.Text = "Please Wait, we are processing this request ..."; }));

                    }
                    else
                    {
                        lblCon.Text = "Please Wait, we are processing this request ...";
                    }

                    // The collection is kept in imapFolderCollection for getImapFolderInfo's Inbox
                    // fallback.
                    imapFolderCollection = imapClient1.ListFolders();

                    // Looks for a folder named inbox in any letter case and keeps the server's
                    // spelling in defaultFolderName. With several matches the last one wins; with
                    // none, the initial Inbox stays.
                    if (mailserverType != "imap.gmail.com" || mailserverType != "smtp.gmail.com")
                    {
                        if (imapFolderCollection.Count > 0)
                        {

                            foreach (ImapFolderInfo folderInfo in imapFolderCollection)
                            {
                                if (folderInfo.Name.ToLower() == "inbox")
                                    defaultFolderName = folderInfo.Name;
                            }
                        }
                    }

                    if (btnLogin.InvokeRequired)
                    {
                        btnLogin.Invoke(new MethodInvoker(delegate { lblCon.Text = "Login completed. Thank you for your patience ..."; }));

                    }
                    else
                    {
                        lblCon.Text = "Login completed. Thank you for your patience ...";
                    }



                    // Setting the flag here, after the status text, is what releases the polling
                    // loop in loginProcess.
                    boolLoginStatus = true;

                }
                catch (Exception ex)
                {
                    if (btnLogin.InvokeRequired)
                    {
                        // loginError is assigned inside the delegate, so loginProcess sees it only
                        // after the UI thread pumps this call through DoEvents.
                        btnLogin.Invoke(new MethodInvoker(delegate { loginError = ex.Message; lblCon.Text = "Failed to connect with server. Error is - " + ex.Message; }));

                    }
                    else
                    {
                        loginError = ex.Message;
                        lblCon.Text = "Failed to connect with server. Error is - " + ex.Message;
                    }
                    
                    boolLoginStatus = false;
                    
                }
            }
            catch (Exception ex)
            {
                if (btnLogin.InvokeRequired)
                {
                    btnLogin.Invoke(new MethodInvoker(delegate { loginError = ex.Message; lblCon.Text = "Failed to connect with server. Error is - " + ex.Message; }));

                }
                else
                {
                    loginError = ex.Message;
                    lblCon.Text = "Failed to connect with server. Error is - " + ex.Message;
                }

                boolLoginStatus = false;
                
            }

            return boolLoginStatus;
        }


        /// <summary>
        /// Uploads the message into the currently selected IMAP folder unless imapFolderInfo is
        /// null. Contacts, distribution lists and every other class go through the same upload, and
        /// errors are swallowed so the caller's loop continues.
        /// </summary>
        private void Add_Data_To_IMAP_Account(String messageClass, MapiMessage message)
        {
            try
            {
                if (imapFolderInfo != null)
                {
                    try
                    {

                        if (messageClass == "IPM.Contact" || messageClass == "IPM.DistList")
                        {
                            UploadMapiMessagesToGmailAccount(message);
                        }
                        else
                        {
                            UploadMapiMessagesToGmailAccount(message);
                        }

                    }
                    catch (Exception) { }
                }
            }
            catch { }

        }


        /// <summary>
        /// Writes the message as an EML file in tempPath under a random name, appends that file to
        /// imapClient1.CurrentFolder, then deletes it in finally whether or not the append worked.
        /// With tempPath C:\Temp and suffix 1A2B3C4D, the file is C:\Temp\~TempData1A2B3C4D.eml. An
        /// append error is shown in a message box, while a save error is swallowed silently.
        /// </summary>
        private void UploadMapiMessagesToGmailAccount(MapiMessage msg)
        {
            try
            {
                string tempFilePath = tempPath + @"\~TempData" + GetFormNumber() + ".eml";

                msg.Save(tempFilePath, SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlFormat));
                try
                {
                    imapClient1.AppendMessage(imapClient1.CurrentFolder.Name, tempFilePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    File.Delete(tempFilePath);
                }

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Folds the 16 bytes of a new GUID into one 32-bit value by XOR-ing its four 4-byte words.
        /// The result is returned as uppercase hex without leading zeros, so it is 1 to 8
        /// characters long; a folded value of 0x00A1, for example, gives A1.
        /// </summary>
        public string GetFormNumber()
        {
            byte[] guidBytes = System.Guid.NewGuid().ToByteArray();
            uint result = BitConverter.ToUInt32(guidBytes, 0) ^ BitConverter.ToUInt32(guidBytes, 4) ^ BitConverter.ToUInt32(guidBytes, 8) ^ BitConverter.ToUInt32(guidBytes, 12);
            return result.ToString("X");
        }


        /// <summary>
        /// Splits the path on Path.DirectorySeparatorChar, skips empty pieces, and walks the
        /// prefixes joined with /. Each prefix the server lacks is created, and an error at any
        /// level is ignored so the walk continues. For INBOX\A\B it checks INBOX, INBOX/A and
        /// INBOX/A/B. A Gmail path already turned into A/B is a single piece and is handled in one
        /// call.
        /// </summary>
        private void CreateFolderPath(String path)
        {
            #region Create Public folder
            var folderPaths = path.Split(Path.DirectorySeparatorChar);

            // This local variable shadows the form's tempPath property, which holds the
            // temporary-file directory used for uploads.
            string tempPath = "";
            foreach (string folderPath in folderPaths)
            {
                if (!string.IsNullOrEmpty(folderPath))
                {
                    tempPath = tempPath + folderPath;

                    try
                    {
                        if (!imapClient1.ExistFolder(tempPath))
                            imapClient1.CreateFolder(tempPath);
                    }
                    catch { }
                    
                    tempPath = tempPath + "/";
                }
            }

            #endregion
        }


        /// <summary>
        /// Turns a storage folder path into an IMAP folder path, makes sure the folder and its
        /// parents exist, and returns its ImapFolderInfo, or null on any exception. Slashes become
        /// backslashes and one leading backslash is dropped. For Gmail hosts every backslash then
        /// becomes a slash, so \A\B becomes A/B. For other hosts the path goes under
        /// defaultFolderName, so \A\B becomes INBOX\A\B when that name is INBOX.
        /// </summary>
        private ImapFolderInfo CreateNewFolderOnImap(String publicFolderPath, String parentFolderName)
        {
            try
            {

                ImapFolderInfo imifi = null;
                publicFolderPath = publicFolderPath.Replace("/", "\\");

                // The length test leaves very short paths untouched, so \A keeps its leading
                // backslash while \AB loses it.
                if (publicFolderPath.Length > 2 && publicFolderPath.Substring(0, 1) == "\\")
                {
                    publicFolderPath = publicFolderPath.Substring(1);
                }

                if (serverType == "imap.gmail.com")
                {
                    publicFolderPath = publicFolderPath.Replace("\\", "/");
                }
                else if (serverType == "smtp.gmail.com")
                {
                    publicFolderPath = publicFolderPath.Replace("\\", "/");
                }
                else
                {

                    publicFolderPath = defaultFolderName + "\\" + publicFolderPath.Replace("\\", "\\");
                }
                CreateFolderPath(publicFolderPath);

                // If ExistFolder still reports the path missing after CreateFolderPath, the folder
                // is created directly here before its info is read back.
                if (imapClient1.ExistFolder(publicFolderPath))
                    imifi = imapClient1.GetFolderInfo(publicFolderPath);
                else
                {
                    imapClient1.CreateFolder(publicFolderPath);
                    imifi = imapClient1.GetFolderInfo(publicFolderPath);
                }
                    

               

                return imifi;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Tries CreateNewFolderOnImap first. When that returns null or throws, it falls back to
        /// the folder named exactly Inbox, case-sensitive, in the login-time list. It returns null
        /// when neither is found or no list was taken.
        /// </summary>
        private ImapFolderInfo getImapFolderInfo(String publicFolderPath, String parentFolderName)
        {

            ImapFolderInfo imifi = null;

            try
            {

                    imifi=  CreateNewFolderOnImap(publicFolderPath, parentFolderName);
                    if(imifi==null)
                        if (imapFolderCollection != null)
                        {
                            foreach (ImapFolderInfo folderInfo in imapFolderCollection)
                            {

                                if (folderInfo.Name == "Inbox")
                                {
                                    imifi = folderInfo;
                                    break;
                                }

                            }
                        }
              


            }
            catch (Exception)
            {
                

                
                if (imapFolderCollection != null)
                {
                    foreach (ImapFolderInfo folderInfo in imapFolderCollection)
                    {

                        if (folderInfo.Name == "Inbox")
                        {
                            imifi = folderInfo;
                            break;
                        }

                    }
                }


            }
            return imifi;

        }


        /// <summary>
        /// Accepts the text only if MailAddress parses it and the parsed Address equals the whole
        /// input. Input with a display name and angle brackets, or with surrounding spaces, is
        /// therefore rejected.
        /// </summary>
        private Boolean isValidEmailAddress(String email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds one checked root node per source file, keyed and labelled with its file path, then
        /// one node per folder level below it. The root text is removed from each folder's
        /// FullPath, the rest is split on backslashes, and each level's key is the running prefix
        /// ending in a backslash. For the file path followed by \Inbox\Work, the keys are Inbox\
        /// and Inbox\Work\. The flag picks either all folders or only those whose lowercased
        /// container class contains a given class name.
        /// </summary>
        private void BindFolderList(String flag)
        {
            //Binding OLM files to TreeView
            if (this.sourceFileListData != null)
            {
                foreach (sourceFileList sfl in this.sourceFileListData)
                {
                    int index = 10;

                    TreeNode node = this.tvFolders.Nodes.Add(sfl.FilePath, sfl.FilePath, index, index);
                    node.Checked = true;
                    // FolderList ends up holding the last file's list; LoadData reassigns it for
                    // each file anyway.
                    this.FolderList = sfl.FolderList;

                    char split = '\\';

                    if (this.FolderList != null)
                    {
                        {
                            foreach (clsFolderList clsfl in this.FolderList)
                            {

                                if (flag == "By Folders")
                                {
                                    String createPathNode = "";
                                    TreeNode child = null;
                                    String str = clsfl.FullPath;

                                    if (str != null)
                                    {
                                        // Replace removes every occurrence of the root path, not
                                        // just the leading one. The leftover leading backslash
                                        // yields an empty first piece, which the check below
                                        // skips.
                                        str = str.Replace(node.Text, "");
                                        foreach (String folderName in str.Split(split))
                                        {

                                            if (folderName != "")
                                            {
                                                createPathNode = createPathNode + folderName + split;
                                                // The folder name goes in first and the container
                                                // class second, matching how GetImageKey tests its
                                                // two arguments.
                                                index = GetImageKey(folderName, clsfl.folderInfo.ContainerClass);
                                                // Find with searchAllChildren true searches this
                                                // root's whole subtree. Because keys are full
                                                // prefixes, a hit is the node for this exact level,
                                                // shared by folders with a common parent.
                                                TreeNode[] nodes = node.Nodes.Find(createPathNode, true);
                                                if (nodes.Length == 0)
                                                {
                                                    // The first missing level hangs off the root and
                                                    // deeper levels off the previous one. Setting
                                                    // Checked raises AfterCheck, which has no children
                                                    // to pass the state to yet.
                                                    if (child == null)
                                                    {
                                                        child = node.Nodes.Add(createPathNode, folderName, index, index);
                                                        // Registering the node in treeNodes is what lets
                                                        // isFolderChecked find it during migration.
                                                        treeNodes.Add(child);
                                                        child.Checked = true;

                                                    }
                                                    else
                                                    {

                                                        child = child.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                        child.Checked = true;

                                                    }
                                                }
                                                else
                                                {
                                                    child = nodes[0];
                                                }
                                                child.Expand();
                                            }
                                        }
                                    }
                                }
                                else if (flag == "ipm.note")
                                {
                                    // Same walk as By Folders, limited to container classes
                                    // containing ipm.note. Nodes created here start unchecked, so
                                    // isFolderChecked reports them as false until the user ticks
                                    // them.
                                    String createPathNode = "";
                                    TreeNode child = null;
                                    String str = clsfl.FullPath;

                                    if (str != null && clsfl.folderInfo.ContainerClass.ToLower().Contains("ipm.note"))
                                    {

                                        str = str.Replace(node.Text, "");
                                        foreach (String folderName in str.Split(split))
                                        {

                                            if (folderName != "")
                                            {
                                                createPathNode = createPathNode + folderName + split;
                                                index = GetImageKey(folderName, clsfl.folderInfo.ContainerClass);
                                                TreeNode[] nodes = node.Nodes.Find(createPathNode, true);
                                                if (nodes.Length == 0)
                                                {
                                                    if (child == null)
                                                    {
                                                        child = node.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                    else
                                                    {
                                                        child = child.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                }
                                                else
                                                {
                                                    child = nodes[0];
                                                }
                                                child.Expand();
                                            }
                                        }
                                    }
                                }
                                else if (flag == "Only Appointments")
                                {
                                    // Same walk for container classes containing ipm.appointment;
                                    // new nodes start unchecked.
                                    String createPathNode = "";
                                    TreeNode child = null;
                                    String str = clsfl.FullPath;
                                    if (str != null && clsfl.folderInfo.ContainerClass.ToLower().Contains("ipm.appointment"))
                                    {

                                        str = str.Replace(node.Text, "");
                                        foreach (String folderName in str.Split(split))
                                        {

                                            if (folderName != "")
                                            {
                                                createPathNode = createPathNode + folderName + split;
                                                index = GetImageKey(folderName, clsfl.folderInfo.ContainerClass);
                                                TreeNode[] nodes = node.Nodes.Find(createPathNode, true);
                                                if (nodes.Length == 0)
                                                {
                                                    if (child == null)
                                                    {
                                                        child = node.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                    else
                                                    {
                                                        child = child.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                }
                                                else
                                                {
                                                    child = nodes[0];
                                                }
                                                child.Expand();
                                            }
                                        }
                                    }
                                }
                                else if (flag == "Only Contacts")
                                {
                                    // Same walk for container classes containing ipm.contact; new
                                    // nodes start unchecked.
                                    String createPathNode = "";
                                    TreeNode child = null;
                                    String str = clsfl.FullPath;
                                    if (str != null && clsfl.folderInfo.ContainerClass.ToLower().Contains("ipm.contact"))
                                    {
                                        str = str.Replace(node.Text, "");
                                        foreach (String folderName in str.Split(split))
                                        {

                                            if (folderName != "")
                                            {
                                                createPathNode = createPathNode + folderName + split;
                                                index = GetImageKey(folderName, clsfl.folderInfo.ContainerClass);
                                                TreeNode[] nodes = node.Nodes.Find(createPathNode, true);
                                                if (nodes.Length == 0)
                                                {
                                                    if (child == null)
                                                    {
                                                        child = node.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                    else
                                                    {
                                                        child = child.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                }
                                                else
                                                {
                                                    child = nodes[0];
                                                }
                                                child.Expand();
                                            }
                                        }
                                    }
                                }
                                else if (flag == "ipm.stickynote")
                                {
                                    // Same walk for container classes containing ipm.stickynote;
                                    // new nodes start unchecked.
                                    String createPathNode = "";
                                    TreeNode child = null;
                                    String str = clsfl.FullPath;
                                    if (str != null && clsfl.folderInfo.ContainerClass.ToLower().Contains("ipm.stickynote"))
                                    {
                                        str = str.Replace(node.Text, "");
                                        foreach (String folderName in str.Split(split))
                                        {

                                            if (folderName != "")
                                            {
                                                createPathNode = createPathNode + folderName + split;
                                                index = GetImageKey(folderName, clsfl.folderInfo.ContainerClass);
                                                TreeNode[] nodes = node.Nodes.Find(createPathNode, true);
                                                if (nodes.Length == 0)
                                                {
                                                    if (child == null)
                                                    {
                                                        child = node.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                    else
                                                    {
                                                        child = child.Nodes.Add(createPathNode, folderName, index, index);
                                                        treeNodes.Add(child);
                                                    }
                                                }
                                                else
                                                {
                                                    child = nodes[0];
                                                }
                                                child.Expand();
                                            }
                                        }
                                    }
                                }
                                else if (flag == "ipm.task")
                                {
                                    // Same walk for container classes containing ipm.task; as with
                                    // By Folders, new nodes start checked.
                                    String createPathNode = "";
                                    TreeNode child = null;
                                    String str = clsfl.FullPath;
                                    if (str != null && clsfl.folderInfo.ContainerClass.ToLower().Contains("ipm.task"))
                                    {
                                        str = str.Replace(node.Text, "");
                                        foreach (String folderName in str.Split(split))
                                        {

                                            if (folderName != "")
                                            {
                                                createPathNode = createPathNode + folderName + split;
                                                index = GetImageKey(folderName, clsfl.folderInfo.ContainerClass);
                                                TreeNode[] nodes = node.Nodes.Find(createPathNode, true);
                                                if (nodes.Length == 0)
                                                {
                                                    if (child == null)
                                                    {
                                                        child = node.Nodes.Add(createPathNode, folderName, index, index);
                                                        child.Checked = true;
                                                        treeNodes.Add(child);
                                                    }
                                                    else
                                                    {
                                                        child = child.Nodes.Add(createPathNode, folderName, index, index);
                                                        child.Checked = true;
                                                        treeNodes.Add(child);
                                                    }
                                                }
                                                else
                                                {
                                                    child = nodes[0];
                                                }
                                                child.Expand();
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }




        ///++++++++++++++++ Check and Uncheck treeview nodes

        private Boolean isFolderChecked(String path)
        {
            // Returns the checked state of the first node in treeNodes whose FullPath equals path,
            // or false when none matches. FullPath joins node texts with the tree's separator, a
            // backslash by default, starting from the root's file-path text.
            Boolean b = false;

            foreach (TreeNode node in treeNodes)
            {
                if (node.FullPath == path)
                {
                    if (node.Checked)
                    {
                        b = true;
                        break;
                    }
                    else
                    {
                        b = false;
                        break;
                    }
                }
            }

            return b;
        }
        /// <summary>
        /// Sets Checked on every child of root and, through recursion, on every deeper descendant.
        /// Every path returns false, so the early return inside the loop is never taken and all
        /// children are visited.
        /// </summary>
        private Boolean checkTree(TreeNode root, Boolean nodeChecked)
        {
            if (root.Nodes.Count == 0) return false;
            foreach (TreeNode node in root.Nodes)
            {
                node.Checked = nodeChecked;
                if (checkTree(node, nodeChecked))
                    return true;
            }
            return false;

        }

        /// <summary>
        /// Disposes the components container, which owns imageList1, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: login fields defaulting to imap.gmail.com and 993, the date filter
        /// and Start Migration button, the checkbox folder tree with its icon list, and the
        /// progress area. The order of the imageList1 entries must stay in step with GetImageKey,
        /// and the cmbServerSecurity item texts with the mapping in checkLogin. It also wires the
        /// Load, AfterCheck, Login, Start Migration and Cancel handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GMailMigration));
            this.FilesGroup = new GroupBox();
            this.lblPort = new Label();
            this.txtPort = new TextBox();
            this.lblSecurity = new Label();
            this.cmbServerSecurity = new ComboBox();
            this.txtServer = new TextBox();
            this.lblServer = new Label();
            this.txtPassword = new TextBox();
            this.txtEmail = new TextBox();
            this.lblPassword = new Label();
            this.lblEmail = new Label();
            this.btnLogin = new Button();
            this.DateRangeFilterGroup = new GroupBox();
            this.grpDateFilter = new GroupBox();
            this.chkDateFilteration = new CheckBox();
            this.lblTo = new Label();
            this.lblFrom = new Label();
            this.dateTPSelTo = new DateTimePicker();
            this.dateTPSelFrom = new DateTimePicker();
            this.btnMigrate = new Button();
            this.ExportSettingsGroup = new GroupBox();
            this.tvFolders = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.lblLoginText = new Label();
            this.lblLoginStatus = new Label();
            this.grpProgress = new GroupBox();
            this.pnlLoadingCircle = new Panel();
            this.LoadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.lblLoading = new Label();
            this.btnClose = new Button();
            this.lblCon = new Label();
            this.pBar1 = new ProgressBar();
            this.pictureBox1 = new PictureBox();
            this.pnlLeft = new Panel();
            this.FilesGroup.SuspendLayout();
            this.DateRangeFilterGroup.SuspendLayout();
            this.grpDateFilter.SuspendLayout();
            this.ExportSettingsGroup.SuspendLayout();
            this.grpProgress.SuspendLayout();
            this.pnlLoadingCircle.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // FilesGroup
            // 
            this.FilesGroup.Controls.Add(this.lblPort);
            this.FilesGroup.Controls.Add(this.txtPort);
            this.FilesGroup.Controls.Add(this.lblSecurity);
            this.FilesGroup.Controls.Add(this.cmbServerSecurity);
            this.FilesGroup.Controls.Add(this.txtServer);
            this.FilesGroup.Controls.Add(this.lblServer);
            this.FilesGroup.Controls.Add(this.txtPassword);
            this.FilesGroup.Controls.Add(this.txtEmail);
            this.FilesGroup.Controls.Add(this.lblPassword);
            this.FilesGroup.Controls.Add(this.lblEmail);
            this.FilesGroup.Controls.Add(this.btnLogin);
            this.FilesGroup.Location = new Point(245, 121);
            this.FilesGroup.Name = "FilesGroup";
            this.FilesGroup.Size = new Size(491, 227);
            this.FilesGroup.TabIndex = 0;
            this.FilesGroup.TabStop = false;
            this.FilesGroup.Text = "Account Login";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(21, 138);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(35, 13);
            this.lblPort.TabIndex = 14;
            this.lblPort.Text = "Port :";
            // 
            // txtPort
            // 
            this.txtPort.Location = new Point(151, 131);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new Size(314, 20);
            this.txtPort.TabIndex = 13;
            this.txtPort.Text = "993";
            // 
            // lblSecurity
            // 
            this.lblSecurity.AutoSize = true;
            this.lblSecurity.Location = new Point(20, 168);
            this.lblSecurity.Name = "lblSecurity";
            this.lblSecurity.Size = new Size(85, 13);
            this.lblSecurity.TabIndex = 12;
            this.lblSecurity.Text = "Server Security :";
            // 
            // cmbServerSecurity
            // 
            this.cmbServerSecurity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbServerSecurity.FormattingEnabled = true;
            this.cmbServerSecurity.Items.AddRange(new object[] {
            "SSL",
            "STARTLS(TLS)",
            "STARTLS(TLS) Auto",
            "TLS",
            "TLS1.1 +"});
            this.cmbServerSecurity.Location = new Point(151, 160);
            this.cmbServerSecurity.Name = "cmbServerSecurity";
            this.cmbServerSecurity.Size = new Size(314, 21);
            this.cmbServerSecurity.TabIndex = 11;
            // 
            // txtServer
            // 
            this.txtServer.Location = new Point(151, 29);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(314, 20);
            this.txtServer.TabIndex = 10;
            this.txtServer.Text = "imap.gmail.com";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new Point(21, 32);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new Size(70, 13);
            this.lblServer.TabIndex = 9;
            this.lblServer.Text = "IMAP Server :";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(151, 98);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(314, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(151, 65);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(314, 20);
            this.txtEmail.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(21, 101);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(62, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password :";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(21, 68);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(108, 13);
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "E-Mail Address :";
            // 
            // btnLogin
            // 
            this.btnLogin.FlatAppearance.BorderColor = Color.FromArgb(64, 64, 64);
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Location = new Point(151, 187);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(151, 32);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // DateRangeFilterGroup
            // 
            this.DateRangeFilterGroup.Controls.Add(this.grpDateFilter);
            this.DateRangeFilterGroup.Controls.Add(this.btnMigrate);
            this.DateRangeFilterGroup.Location = new Point(245, 354);
            this.DateRangeFilterGroup.Name = "DateRangeFilterGroup";
            this.DateRangeFilterGroup.Size = new Size(491, 162);
            this.DateRangeFilterGroup.TabIndex = 1;
            this.DateRangeFilterGroup.TabStop = false;
            this.DateRangeFilterGroup.Text = "Migration Settings";
            // 
            // grpDateFilter
            // 
            this.grpDateFilter.Controls.Add(this.chkDateFilteration);
            this.grpDateFilter.Controls.Add(this.lblTo);
            this.grpDateFilter.Controls.Add(this.lblFrom);
            this.grpDateFilter.Controls.Add(this.dateTPSelTo);
            this.grpDateFilter.Controls.Add(this.dateTPSelFrom);
            this.grpDateFilter.FlatStyle = FlatStyle.Flat;
            this.grpDateFilter.Location = new Point(12, 31);
            this.grpDateFilter.Name = "grpDateFilter";
            this.grpDateFilter.Size = new Size(468, 86);
            this.grpDateFilter.TabIndex = 30;
            this.grpDateFilter.TabStop = false;
            // 
            // chkDateFilteration
            // 
            this.chkDateFilteration.AutoSize = true;
            this.chkDateFilteration.Location = new Point(7, 0);
            this.chkDateFilteration.Name = "chkDateFilteration";
            this.chkDateFilteration.Size = new Size(108, 17);
            this.chkDateFilteration.TabIndex = 4;
            this.chkDateFilteration.Text = "Date Range Filter";
            this.chkDateFilteration.UseVisualStyleBackColor = true;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new Point(18, 60);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(52, 13);
            this.lblTo.TabIndex = 3;
            this.lblTo.Text = "To Date :";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new Point(19, 33);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new Size(55, 13);
            this.lblFrom.TabIndex = 2;
            this.lblFrom.Text = "From Date :";
            // 
            // dateTPSelTo
            // 
            this.dateTPSelTo.Location = new Point(76, 56);
            this.dateTPSelTo.Name = "dateTPSelTo";
            this.dateTPSelTo.Size = new Size(379, 20);
            this.dateTPSelTo.TabIndex = 1;
            // 
            // dateTPSelFrom
            // 
            this.dateTPSelFrom.Location = new Point(76, 29);
            this.dateTPSelFrom.Name = "dateTPSelFrom";
            this.dateTPSelFrom.Size = new Size(379, 20);
            this.dateTPSelFrom.TabIndex = 0;
            // 
            // btnMigrate
            // 
            this.btnMigrate.BackColor = Color.Gray;
            this.btnMigrate.FlatStyle = FlatStyle.Flat;
            this.btnMigrate.ForeColor = Color.White;
            this.btnMigrate.Location = new Point(88, 124);
            this.btnMigrate.Name = "btnMigrate";
            this.btnMigrate.Size = new Size(173, 32);
            this.btnMigrate.TabIndex = 2;
            this.btnMigrate.Text = "Start Migration";
            this.btnMigrate.UseVisualStyleBackColor = false;
            this.btnMigrate.Click += new EventHandler(this.btnMigrate_Click);
            // 
            // ExportSettingsGroup
            // 
            this.ExportSettingsGroup.Controls.Add(this.tvFolders);
            this.ExportSettingsGroup.Dock = DockStyle.Fill;
            this.ExportSettingsGroup.Location = new Point(6, 10);
            this.ExportSettingsGroup.Name = "ExportSettingsGroup";
            this.ExportSettingsGroup.Size = new Size(226, 564);
            this.ExportSettingsGroup.TabIndex = 2;
            this.ExportSettingsGroup.TabStop = false;
            this.ExportSettingsGroup.Text = "Select Folders";
            // 
            // tvFolders
            // 
            this.tvFolders.CheckBoxes = true;
            this.tvFolders.Dock = DockStyle.Fill;
            this.tvFolders.FullRowSelect = true;
            this.tvFolders.HideSelection = false;
            this.tvFolders.ImageIndex = 0;
            this.tvFolders.ImageList = this.imageList1;
            this.tvFolders.Location = new Point(3, 16);
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.SelectedImageIndex = 0;
            this.tvFolders.Size = new Size(220, 545);
            this.tvFolders.TabIndex = 21;
            this.tvFolders.AfterCheck += new TreeViewEventHandler(this.TreeView_AfterCheck);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "root.png");
            this.imageList1.Images.SetKeyName(1, "document.png");
            this.imageList1.Images.SetKeyName(2, "contactgroup.png");
            this.imageList1.Images.SetKeyName(3, "calendar.png");
            this.imageList1.Images.SetKeyName(4, "task.png");
            this.imageList1.Images.SetKeyName(5, "inbox.png");
            this.imageList1.Images.SetKeyName(6, "mail.png");
            this.imageList1.Images.SetKeyName(7, "notes.png");
            this.imageList1.Images.SetKeyName(8, "post.png");
            this.imageList1.Images.SetKeyName(9, "journal.png");
            this.imageList1.Images.SetKeyName(10, "folder.png");
            // 
            // lblLoginText
            // 
            this.lblLoginText.AutoSize = true;
            this.lblLoginText.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblLoginText.ForeColor = SystemColors.ActiveCaptionText;
            this.lblLoginText.Location = new Point(490, 94);
            this.lblLoginText.Name = "lblLoginText";
            this.lblLoginText.Size = new Size(90, 13);
            this.lblLoginText.TabIndex = 3;
            this.lblLoginText.Text = "Login Status :";
            // 
            // lblLoginStatus
            // 
            this.lblLoginStatus.AutoSize = true;
            this.lblLoginStatus.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblLoginStatus.ForeColor = Color.Green;
            this.lblLoginStatus.Location = new Point(586, 94);
            this.lblLoginStatus.Name = "lblLoginStatus";
            this.lblLoginStatus.Size = new Size(92, 13);
            this.lblLoginStatus.TabIndex = 4;
            this.lblLoginStatus.Text = "Not Connected";
            // 
            // grpProgress
            // 
            this.grpProgress.Controls.Add(this.pnlLoadingCircle);
            this.grpProgress.Controls.Add(this.btnClose);
            this.grpProgress.Controls.Add(this.lblCon);
            this.grpProgress.Controls.Add(this.pBar1);
            this.grpProgress.Location = new Point(245, 527);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new Size(490, 119);
            this.grpProgress.TabIndex = 5;
            this.grpProgress.TabStop = false;
            this.grpProgress.Text = "Progress";
            // 
            // pnlLoadingCircle
            // 
            this.pnlLoadingCircle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlLoadingCircle.BorderStyle = BorderStyle.FixedSingle;
            this.pnlLoadingCircle.Controls.Add(this.LoadingCircle1);
            this.pnlLoadingCircle.Controls.Add(this.lblLoading);
            this.pnlLoadingCircle.Location = new Point(232, 78);
            this.pnlLoadingCircle.Name = "pnlLoadingCircle";
            this.pnlLoadingCircle.Size = new Size(246, 31);
            this.pnlLoadingCircle.TabIndex = 23;
            this.pnlLoadingCircle.Visible = false;
            // 
            // LoadingCircle1
            // 
            this.LoadingCircle1.Active = false;
            this.LoadingCircle1.BackColor = Color.Transparent;
            this.LoadingCircle1.Color = Color.DarkGray;
            this.LoadingCircle1.ForeColor = SystemColors.HotTrack;
            this.LoadingCircle1.InnerCircleRadius = 5;
            this.LoadingCircle1.Location = new Point(0, 3);
            this.LoadingCircle1.Name = "LoadingCircle1";
            this.LoadingCircle1.NumberSpoke = 12;
            this.LoadingCircle1.OuterCircleRadius = 11;
            this.LoadingCircle1.RotationSpeed = 80;
            this.LoadingCircle1.Size = new Size(37, 24);
            this.LoadingCircle1.SpokeThickness = 2;
            this.LoadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.LoadingCircle1.TabIndex = 15;
            this.LoadingCircle1.Text = "LoadingCircle1";
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.Location = new Point(43, 8);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(157, 13);
            this.lblLoading.TabIndex = 0;
            this.lblLoading.Text = "Please wait, processing ...";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.DarkGray;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(101, 78);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(112, 31);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblCon
            // 
            this.lblCon.AutoSize = true;
            this.lblCon.Location = new Point(16, 33);
            this.lblCon.Name = "lblCon";
            this.lblCon.Size = new Size(52, 13);
            this.lblCon.TabIndex = 1;
            this.lblCon.Text = "Status ...";
            // 
            // pBar1
            // 
            this.pBar1.Location = new Point(19, 61);
            this.pBar1.Name = "pBar1";
            this.pBar1.Size = new Size(461, 10);
            this.pBar1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.FromArgb(240, 240, 240);
            this.pictureBox1.Dock = DockStyle.Top;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(757, 73);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = SystemColors.Control;
            this.pnlLeft.Controls.Add(this.ExportSettingsGroup);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 73);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new Padding(6, 10, 6, 10);
            this.pnlLeft.Size = new Size(238, 584);
            this.pnlLeft.TabIndex = 7;
            // 
            // GMailMigration
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(757, 657);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.grpProgress);
            this.Controls.Add(this.lblLoginStatus);
            this.Controls.Add(this.lblLoginText);
            this.Controls.Add(this.DateRangeFilterGroup);
            this.Controls.Add(this.FilesGroup);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GMailMigration";
            this.Text = "Migrate to Gmail";
            this.Load += new EventHandler(this.GMailMigration_Load);
            this.FilesGroup.ResumeLayout(false);
            this.FilesGroup.PerformLayout();
            this.DateRangeFilterGroup.ResumeLayout(false);
            this.grpDateFilter.ResumeLayout(false);
            this.grpDateFilter.PerformLayout();
            this.ExportSettingsGroup.ResumeLayout(false);
            this.grpProgress.ResumeLayout(false);
            this.grpProgress.PerformLayout();
            this.pnlLoadingCircle.ResumeLayout(false);
            this.pnlLoadingCircle.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
