/*
 * A dialog picks the destination mailbox for one source file. The caller sets CurrentPSTFile,
 * NodeData, MailBoxList, exchange_client and optionally OutlookMappingText, then shows it, and
 * Mapping_Load fills the list and preselects the current mapping. OK or a double-click checks that
 * the account can open the chosen mailbox before storing it in OutlookMappingText and setting
 * changeAction. Neither button sets DialogResult, so the caller reads changeAction, not the dialog
 * result, to learn whether a mailbox was chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace RenbeRel
{
    public partial class Mapping : Form
    {
        #region Deffination
        /// <summary>
        /// Shown alone, or in parentheses after NodeData.FileName when that name is not empty.
        /// </summary>
        string _currentPSTFile;
        public string CurrentPSTFile
        {
            get
            {
                return _currentPSTFile;
            }
            set
            {
                _currentPSTFile = value;
            }
        }

        /// <summary>
        /// Holds the current mapping to preselect on load, and the chosen mailbox after a
        /// successful OK.
        /// </summary>
        string _outlookMappingText;
        public string OutlookMappingText
        {
            get
            {
                return _outlookMappingText;
            }
            set
            {
                _outlookMappingText = value;
            }
        }

        /// <summary>
        /// Addresses offered in the list; a null list leaves the list box empty.
        /// </summary>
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

        sourceFileList _nodeData;
        public sourceFileList NodeData
        {
            get
            {
                return _nodeData;
            }
            set
            {
                _nodeData = value;
            }
        }

        /// <summary>
        /// When null, OK accepts the selection without the mailbox access check.
        /// </summary>
        ExchangeService _exchange_client;
        public ExchangeService exchange_client
        {
            get
            {
                return _exchange_client;
            }
            set
            {
                _exchange_client = value;
            }
        }

        /// <summary>
        /// Becomes true only after a successful OK, and Cancel sets it back to false.
        /// </summary>
        bool _changeAction = false;
        public bool changeAction
        {
            get
            {
                return _changeAction;
            }
            set
            {
                _changeAction = value;
            }
        }
        #endregion

        #region Basic Events
        public Mapping()
        {
            InitializeComponent();
        }

        private void Mapping_Load(object sender, EventArgs e)
        {
            lblSourceFile.Text = _currentPSTFile;
            if (_nodeData != null && !string.IsNullOrEmpty(_nodeData.FileName))
            {
                // For example, FileName "Inbox" with file "archive.pst" shows "Inbox
                // (archive.pst)".
                lblSourceFile.Text = _nodeData.FileName + " (" + _currentPSTFile + ")";
            }
            lstMailbox.Items.Clear();
            if (_MailBoxList != null)
            {
                foreach (string mailbox in _MailBoxList)
                {
                    lstMailbox.Items.Add(mailbox);
                }
            }
            // The match is an exact, case-sensitive string comparison, and a null mapping matches
            // nothing. The fallback selects the first entry; an empty list leaves nothing
            // selected, so OK then asks for a choice.
            int index = lstMailbox.Items.IndexOf(_outlookMappingText ?? "");
            if (index >= 0)
            {
                lstMailbox.SelectedIndex = index;
            }
            else if (lstMailbox.Items.Count > 0)
            {
                lstMailbox.SelectedIndex = 0;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lstMailbox.SelectedItem == null)
            {
                MessageBox.Show("Please select the destination mailbox.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            string mailbox = lstMailbox.SelectedItem.ToString();
            // A failed bind shows its error and returns early, so the previous mapping and
            // changeAction stay unchanged.
            if (_exchange_client != null)
            {
                try
                {
                    // the account must be able to open the chosen mailbox
                    Folder.Bind(_exchange_client, new FolderId(WellKnownFolderName.MsgFolderRoot, mailbox));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to open the mailbox " + mailbox + ". Error is - " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            // The mapping and flag are written only after the selection passed the checks above.
            _outlookMappingText = mailbox;
            _changeAction = true;
            Close();
        }

        private void lstMailbox_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the same checks as OK, including the prompt when nothing
            // is selected.
            btnOk_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _changeAction = false;
            Close();
        }
        #endregion
    }
}
