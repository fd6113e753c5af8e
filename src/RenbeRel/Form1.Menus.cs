/*
 * Handles the main form's menu and button clicks, its load step and its close confirmation. Link
 * items open addresses from the pd object in the shell. Action items build a modal dialog (save,
 * Office 365 import, Gmail migration, registration) and copy the form's shared state into it
 * before calling ShowDialog. That state includes the temp directory, tree view, license status,
 * folder lists, OLM info, archive and destination store name. Load prepares the temp folder and
 * icons, then checks activation.
 */
using System;
using System.Windows.Forms;
using static RenbeRel.ClsMBOXToPST;
using RenbeRel.Properties;
using Microsoft.Exchange.WebServices.Data;
using MRG.Controls.UI;
using SevenZip;

namespace RenbeRel
{
    public partial class Form1 : Form
    {
        void AboutMenuItemClicked(object sender, EventArgs e)
        {
            OpenInShell(pd.pd_about_url);
        }


        /// <summary>
        /// Builds the save dialog from the form's current fields and shows it modally, so this
        /// method returns only after the dialog closes.
        /// </summary>
        private void BitBtnPSTPathClicked(object sender, EventArgs e)
        {
            SaveData pts = new SaveData();
            pts.Owner = this;
            pts.tempPath = tempdirectory;
            pts.treeView = this.treeView1;
            pts.SoftwareAs = szLicenseStatus;
            pts.FolderList = FolderList;
            pts.pd = pd;
            pts.olmfolderInfo = olmfolderInfo;
            pts.olmfileInfo = olmfileInfo;
            pts.zipfile = archive;
            pts.sourceFileListData = this.sourceFileListData;
            pts.DestinationStoreName = this.destinationStoreName;
            pts.FormClosed += new FormClosedEventHandler((ss, ee) =>
            {

            });
            pts.StartPosition = FormStartPosition.CenterParent;
            pts.ShowDialog();
        }





        void BuyNowMenuItemClicked(object sender, EventArgs e)
        {
            OpenInShell(pd.pd_buyurl);
        }

        void SupportMeMenuItemClicked(object sender, EventArgs e)
        {
            OpenInShell(pd.pd_support_url);
        }



        /// <summary>
        /// Passes null for sender and event args, so the called handler gets no click context.
        /// </summary>
        private void selectSourceFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectSourceFileClicked(null, null);
        }

        private void saveDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the save button handler with null arguments; BitBtnPSTPathClicked reads
            // neither argument.
            BitBtnPSTPathClicked(null, null);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        // Header Menu, About, Upgrade, Help
        void AboutToolStripMenuItemClicked(object sender, EventArgs e)
        {
            OpenInShell(pd.pd_about_url);
        }

        void UpgradeProToolStripMenuItemClicked(object sender, EventArgs e)
        {
            OpenInShell(pd.pd_buyurl);
        }

        void HelpToolStripMenuItemClicked(object sender, EventArgs e)
        {
            OpenInShell(pd.pd_helpurl);
        }

        /// <summary>
        /// Shows the login dialog modally and centred on screen, with SERVER set from a resource
        /// value passed through WebCom.WebUtil.DCRYP.
        /// </summary>
        private void ConnectToOffice365()
        {
            LoginOffice365 l365 = new LoginOffice365();
            l365.Owner = this;
            l365.SERVER = WebCom.WebUtil.DCRYP(Resources.Office365Server);
            l365.StartPosition = FormStartPosition.CenterScreen;
            l365.FormClosed += new FormClosedEventHandler((ss, ee) =>
            {



            });
            l365.ShowDialog();
        }

        private void importToolStripMenuItem_Click_2(object sender, EventArgs e)
        {
            // With no nodes in the tree view there is nothing to import, so no login or import
            // window opens.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }
            #region Office365


            // The login dialog is offered only when connecting_thread is false.
            if (!connecting_thread)
            {
                ConnectToOffice365();
            }


            // The flag is checked again after the modal login returns, so the import window opens
            // only if connecting_thread is true by then.
            if (!connecting_thread)
            {
                return;
            }

            Office365 of = new Office365();
            of.Owner = this;
            of.tempPath = tempdirectory;
            of.treeView = treeView1;
            of.SoftwareAs = szLicenseStatus;
            of.SourceOLMPath = sourceFilePath;
            of.FolderList = FolderList;
            // Along with the shared state, the Office 365 dialog gets the Exchange client,
            // connection flag, mailbox list, user name, user type and license plan.
            of.exservices = this.exchange_client;
            of.connecting_thread = this.connecting_thread;
            of.MailBoxList = MailBoxList;
            of.username = this.defaultusername;
            of.usertype = this.usertype;
            of.pd = pd;
            of.Plan = lc.Plan;
            of.olmfolderInfo = olmfolderInfo;
            of.olmfileInfo = olmfileInfo;
            of.zipfile = archive;
            of.sourceFileListData = this.sourceFileListData;
            of.DestinationStoreName = this.destinationStoreName;
            of.FormClosed += new FormClosedEventHandler((ss, ee) =>
            {

            });
            of.StartPosition = FormStartPosition.CenterParent;
            of.ShowDialog();
            #endregion
        }

        /// <summary>
        /// Sets stopListing each time the form raises its Enter event.
        /// </summary>
        private void Form1_Enter(object sender, EventArgs e)
        {
            stopListing = true;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No cancels the close; Yes lets it go ahead.
            if (MessageBox.Show(Resources.crmsg_exit, pd.pd_title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // For example, with a temp path of C:\Temp\ this gives C:\Temp\RenbeRel.
            // CreateDirectory does nothing if the folder already exists.
            tempdirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RenbeRel");
            System.IO.Directory.CreateDirectory(tempdirectory);
            _iconListManager = new IconListManager(imagelist16, IconReader.IconSize.Small);
            // The image list is created first so that SetupColumnImages runs after
            // _iconListManager exists.
            SetupColumnImages();
            CheckActivation();
            // This test reads szLicenseStatus only after CheckActivation has run; any status other
            // than FullStatusText shows the evaluation dialog.
            if (szLicenseStatus != FullStatusText)
            {
                EvaluationsDlg evaluationsDlg = new EvaluationsDlg();
                evaluationsDlg.pd = pd;
                evaluationsDlg.lc = lc;
                evaluationsDlg.StartPosition = FormStartPosition.CenterScreen;
                evaluationsDlg.ShowDialog();
                // Activation is checked again only when the evaluation dialog reports that the
                // license needs to be revalidated.
                if (evaluationsDlg.license_revalidate)
                {
                    CheckActivation();
                }
            }
        }

        private void gMailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As with the Office 365 import, nothing opens while the tree view is empty.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }



            // Unlike the Office 365 import, there is no login step here, and no Exchange client or
            // connection flag is passed.
            GMailMigration imp = new GMailMigration();
            imp.Owner = this;
            imp.tempPath = tempdirectory;
            imp.treeView = treeView1;
            imp.SoftwareAs = szLicenseStatus;
            imp.SourceOLMPath = sourceFilePath;
            imp.FolderList = FolderList;
            imp.pd = pd;
            imp.Plan = lc.Plan;
            imp.olmfolderInfo = olmfolderInfo;
            imp.olmfileInfo = olmfileInfo;
            imp.zipfile = archive;
            imp.sourceFileListData = this.sourceFileListData;
            imp.DestinationStoreName = this.destinationStoreName;
            imp.FormClosed += new FormClosedEventHandler((ss, ee) =>
            {

            });
            imp.StartPosition = FormStartPosition.CenterParent;
            imp.ShowDialog();
        }

        private void tscbSeelctLanguage_SelectedIndexChanged(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void btRegister_Click(object sender, EventArgs e)
        {
            // The registration dialog gets pd and lc but no Owner.
            Registration reg = new Registration();
            reg.StartPosition = FormStartPosition.CenterParent;
            reg.pd = pd;
            reg.lc = lc;
            reg.FormClosed += new FormClosedEventHandler((ss, ee) =>
            {


            });
            reg.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only during an explicit Dispose, and the base form
            // is disposed after them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
