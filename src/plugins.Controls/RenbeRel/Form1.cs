using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SevenZip;
using Aspose.Email;
using System.IO;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using Paravit;

namespace RenbeRel
{
    public partial class Form1 : Form
    {
        #region Folder List

        private void loadFolderList(string Type)
        {
            if (qCtR11cpbZ.Nodes.Count == 0)
            {
                return;
            }

            qCtR11cpbZ.Nodes.Clear();
            char c = '\\';

            foreach (sourceFileList l in sourceFileListData)
            {
                PvgEyC4H2W = l.FolderList;
                TreeNode fNode = qCtR11cpbZ.Nodes.Add(l.FilePath, l.FilePath, 10, 10);

                foreach (clsFolderList fl in PvgEyC4H2W)
                {
                    //PST
                    if (Type == "PST")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        if (fullpath != null)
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

                    //Tasks
                    if (Type == "ipm.task")
                    {
                        string _fn = "";
                        TreeNode tnd = null;
                        string fullpath = fl.FullPath;
                        if (fullpath != null && fl.folderInfo.ContainerClass.ToLower().Contains("ipm.task"))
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
                        if (fullpath != null && fl.folderInfo.ContainerClass.ToLower().Contains("ipm.activity"))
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
                        if (fullpath != null && fl.folderInfo.ContainerClass.ToLower().Contains("ipm.stickynote"))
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
                        if (fullpath != null && fl.folderInfo.ContainerClass.ToLower().Contains("ipm.contact"))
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
                        if (fullpath != null && fl.folderInfo.ContainerClass.ToLower().Contains("ipm.appointment"))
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

        private void BAR1_ButtonClick(object sender, OutlookStyleControls.OutlookBar.ButtonClickEventArgs e)
        {
            int index = Nr1RkB5rij.Buttons.IndexOf(e.SelectedButton);

            switch (index)
            {
                case 0:
                    loadFolderList("PST");
                    BAqRgKIUg3.Text = "Select Folder to Export Emails / ईमेल निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 1:
                    loadFolderList("ipm.task");
                    BAqRgKIUg3.Text = "Select Folder to Export Task / कार्य निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 2:
                    loadFolderList("CONTACTS");
                    BAqRgKIUg3.Text = "Select Folder to Export Contacts / सम्पर्क निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 3:
                    loadFolderList("ipm.stickynote");
                    BAqRgKIUg3.Text = "Select Folder to Export Notes / नोट्स निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 4:
                    loadFolderList("JOURNAL");
                    BAqRgKIUg3.Text = "Select Folder to Export Journal / जर्नल निर्यात करने हेतु फोल्डर चयन करें";
                    break;
                case 5:
                    loadFolderList("ipm.appointment");
                    BAqRgKIUg3.Text = "Select Folder to Export Calendar / कैलेंडर निर्यात करने हेतु फोल्डर चनयन करें";
                    break;
                default:
                    loadFolderList("PST");
                    BAqRgKIUg3.Text = "Select Folder to Export Data / डेटा निर्यात करने हेतु फ़ोल्डर चनयन करें";
                    break;
            }
        }

        #endregion ButtonClick

        #region Directory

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

        private void GetMessageHeader(object sender, DoWorkEventArgs e)
        {
            if (qCtR11cpbZ.InvokeRequired)
            {
                qCtR11cpbZ.Invoke(new MethodInvoker(() =>
                {
                    qCtR11cpbZ.Enabled = false;
                    vcgWEtEmFI.Visible = true;
                    wQfWWJKql1.Active = true;
                    nPjWKBfXn6.Text = "Please Wait ...";
                }));
            }
            else
            {
                qCtR11cpbZ.Enabled = false;
                vcgWEtEmFI.Visible = true;
                wQfWWJKql1.Active = true;
                nPjWKBfXn6.Text = "Please Wait ...";
            }

            ExportMessageHeaders(Db6Enppo5r);

            if (qCtR11cpbZ.InvokeRequired)
            {
                qCtR11cpbZ.Invoke(new MethodInvoker(() =>
                {
                    qCtR11cpbZ.Enabled = true;
                    vcgWEtEmFI.Visible = false;
                    wQfWWJKql1.Active = false;
                    Dn5WRWRL3H.Visible = false;
                    nPjWKBfXn6.Text = "Please Wait ...";
                }));
                return;
            }

            qCtR11cpbZ.Enabled = true;
            vcgWEtEmFI.Visible = false;
            wQfWWJKql1.Active = false;
            Dn5WRWRL3H.Visible = false;
            nPjWKBfXn6.Text = "Please Wait ...";
        }

        private void ExportMessageHeaders(clsFolderList CFLIST)
        {
            try
            {
                using (BAvEgCclgo = PersonalStorage.FromFile(CFLIST.currentFilePath))
                {
                    FolderInfo folderInfo = BAvEgCclgo.GetFolderById(CFLIST.folderInfo.EntryId);

                    if (folderInfo != null)
                    {
                        List<MessageInfo> messageInfoCollection = folderInfo.GetContents();
                        if (qCtR11cpbZ.InvokeRequired)
                        {
                            qCtR11cpbZ.Invoke(new MethodInvoker(() =>
                            {
                                Dn5WRWRL3H.Visible = true;
                                n0fRIPJELa.Maximum = messageInfoCollection.Count + 1;
                                LMvRz5swcx.Text = "List of mails in " + folderInfo.RetrieveFullPath().ToString() + " ...";
                            }));
                        }
                        else
                        {
                            Dn5WRWRL3H.Visible = true;
                            n0fRIPJELa.Maximum = messageInfoCollection.Count + 1;
                            LMvRz5swcx.Text = "List of mails in " + folderInfo.RetrieveFullPath().ToString() + " ...";
                        }

                        if (messageInfoCollection.Count > 0)
                        {
                            int k = 0;
                            int Total = messageInfoCollection.Count;

                            foreach (MessageInfo item in messageInfoCollection)
                            {
                                if (eQpRhFMSji == true)
                                {
                                    break;
                                }

                                try
                                {
                                    MapiMessage ms = BAvEgCclgo.ExtractMessage(item);
                                    tOvEsKFoIx.Add(ms);

                                    clsMessageHeader _mst = new clsMessageHeader();

                                    if (ms.Attachments.Count > 0) { _mst.Att = true; } else { _mst.Att = false; }

                                    _mst.no = k;
                                    _mst.Date = ms.DeliveryTime.ToString();
                                    _mst.From = ms.SenderName;
                                    _mst.szTYPE = ms.MessageClass;

                                    if (ms.SenderEmailAddress != "" && ms.SenderEmailAddress != null)
                                    {
                                        _mst.From = _mst.From + " <" + ms.SenderEmailAddress + ">";
                                    }

                                    _mst.Subject = ms.Subject;

                                    if (jA3RCpxADm.InvokeRequired)
                                    {
                                        jA3RCpxADm.Invoke(new MethodInvoker(() =>
                                    {
                                        n0fRIPJELa.Value = k;
                                        jA3RCpxADm.AddObject(_mst);
                                    }));
                                    }
                                    else
                                    {
                                        n0fRIPJELa.Value = k;
                                        jA3RCpxADm.AddObject(_mst);
                                    }

                                    SfyE4T1DOX.Add(_mst);
                                    k = k + 1;

                                    if (qCtR11cpbZ.InvokeRequired)
                                    {
                                        qCtR11cpbZ.Invoke(new MethodInvoker(() =>
                                    {
                                        if (ms.Subject != null)
                                        {
                                            nPjWKBfXn6.Text = "Loading [" + k.ToString() + "] Emails";
                                            nPjWKBfXn6.Refresh();
                                            wQfWWJKql1.Refresh();

                                            LMvRz5swcx.Text = "Loading [" + k.ToString() + "] of [" + Total.ToString() + "] Emails : " + ms.Subject.ToString() + " ...";
                                        }
                                    }));
                                    }
                                    else if (ms.Subject != null)
                                    {
                                        nPjWKBfXn6.Text = "Loading [" + k.ToString() + "] Emails";
                                        nPjWKBfXn6.Refresh();
                                        wQfWWJKql1.Refresh();

                                        LMvRz5swcx.Text = "Loading [" + k.ToString() + "] of [" + Total.ToString() + "] Emails : " + ms.Subject.ToString() + " ...";
                                    }
                                }
                                catch { }
                            }
                        }
                    }

                    CFLIST.MessageList = tOvEsKFoIx;
                    CFLIST.MessageHeaderList = SfyE4T1DOX;
                }
            }
            catch (Exception aEx)
            {
                MessageBox.Show(aEx.Message, pd.pd_title);
            }
        }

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
                catch { }
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion GetMessageHeader

        #region FolderView Select Event

        private void ExtractOLMFolder()
        {
            bool found = false;
            foreach (sourceFileList GFLIST in sourceFileListData)
            {
                if (found == true) { break; }

                gUmExNl4Rl = GFLIST;
                PvgEyC4H2W = GFLIST.FolderList;
                GZHRFjUXxU = gUmExNl4Rl.FilePath;
                a3TRaS69pT = false;


                TreeNode sNode = qCtR11cpbZ.SelectedNode;
                string selectedFolder = "";
                eNqEfsmyM1 = "";

                selectedFolder = sNode.FullPath;
                selectedFolder = selectedFolder.Replace(gUmExNl4Rl.FilePath + "\\", "");

                if (selectedFolder != "" && gUmExNl4Rl.olmfolderInfo != null)
                {
                    foreach (OLMFolderInfo item in gUmExNl4Rl.olmfolderInfo)
                    {
                        string PURE_FolderTreePath = item.FolderTreePath;

                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"* Top of Personal Folders\", "");
                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"* Top of Personal Folders", "");
                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"ROOT_FOLDER_IDENTIFIER", "");
                        PURE_FolderTreePath = PURE_FolderTreePath.Replace(@"\", "");

                        selectedFolder = selectedFolder.Replace(@"\", "");
                        selectedFolder = selectedFolder.Replace(@"* Top of Personal Folders\", "");
                        selectedFolder = selectedFolder.Replace(@"* Top of Personal Folders", "");
                        selectedFolder = selectedFolder.Replace(@"ROOT_FOLDER_IDENTIFIER", "");

                        if (selectedFolder == PURE_FolderTreePath)
                        {
                            if (!item.FolderPath.Contains("post"))
                            {
                                eNqEfsmyM1 = item.FolderPath;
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
            try
            {
                eQpRhFMSji = false;
                TreeNode sNode = qCtR11cpbZ.SelectedNode;
                string selectedFolder = "";
                eNqEfsmyM1 = "";

                selectedFolder = sNode.FullPath;
                Db6Enppo5r = null;

                foreach (sourceFileList GFLIST in sourceFileListData)
                {
                    sGKEd6Cgy1 = GFLIST.FilePath;
                    PvgEyC4H2W = GFLIST.FolderList;
                    rk2ECi7tUX = selectedFolder.Replace(sGKEd6Cgy1, "");

                    Db6Enppo5r = null;

                    if (selectedFolder != sGKEd6Cgy1)
                    {
                        if (PvgEyC4H2W != null)
                        {
                            foreach (clsFolderList cFDL in PvgEyC4H2W)
                            {
                                if (cFDL.FullPath == sNode.FullPath)
                                {
                                    Db6Enppo5r = cFDL;
                                    break;
                                }
                            }
                        }
                    }

                    if (Db6Enppo5r != null)
                    {
                        break;
                    }
                }

                if (Db6Enppo5r != null)
                {
                    jA3RCpxADm.ClearObjects();
                    OIYElfYCkk = Db6Enppo5r.folderInfo.ContainerClass;
                    SfyE4T1DOX = new List<clsMessageHeader>();
                    tOvEsKFoIx = new List<MapiMessage>();

                    if (Db6Enppo5r.MessageHeaderList == null)
                    {
                        BackgroundWorker bgw = new BackgroundWorker();
                        bgw.DoWork += GetMessageHeader;
                        bgw.RunWorkerAsync();
                    }
                    else
                    {
                        qCtR11cpbZ.Enabled = false;
                        jA3RCpxADm.AddObjects(Db6Enppo5r.MessageHeaderList);
                        qCtR11cpbZ.Enabled = true;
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

        #region CreateDATA_MARC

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

        private string ConvertRtfToText(string candidate)
        {
            string strOutput = "";
            try
            {
                System.Windows.Forms.RichTextBox rich = new System.Windows.Forms.RichTextBox();
                rich.Rtf = candidate;
                strOutput = rich.Text;
            }
            catch { }

            return strOutput;
        }

        #endregion CreateDATA_MARC

        #endregion Extract one by one Messages
    }
}
