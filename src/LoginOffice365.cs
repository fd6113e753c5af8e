/*
 * A modal sign-in dialog that checks the entered user name and password against the Exchange Web
 * Services endpoint held in SERVER. On success it hands the connected service, and the list of
 * mailboxes the account can open, to the owning Form1. The login button first checks that both
 * fields are filled, then calls ConnectOffice365 on the UI thread, then closes with
 * DialogResult.OK or shows the error text kept in _errorMessage. SERVER must be set before the
 * button is pressed, because ConnectOffice365 builds a Uri from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace RenbeRel
{
    public partial class LoginOffice365 : Form
    {
        #region Deffination
        string _server;
        /// <summary>
        /// Endpoint URL for the service; nothing checks it here. A null or malformed value makes
        /// new Uri throw inside ConnectOffice365, which then reports a failed login with that
        /// exception's message.
        /// </summary>
        public string SERVER
        {
            get
            {
                return _server;
            }
            set
            {
                _server = value;
            }
        }

        /// <summary>
        /// Message of the exception that ended the last attempt. ConnectOffice365 clears it at each
        /// call, and btnLogin_Click shows it when the attempt fails.
        /// </summary>
        string _errorMessage = string.Empty;
        #endregion

        #region Basic Events
        public LoginOffice365()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The user name is trimmed both for this check and for the sign-in. The password is
            // used exactly as typed, so a password of spaces only passes the check.
            if (string.IsNullOrEmpty(txtUserName.Text.Trim()))
            {
                MessageBox.Show("Please enter the user name.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtUserName.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("Please enter the password.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtPassword.Focus();
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            lblLoginStatus.Text = "Connecting...";
            // Refresh paints the label at once, since the connection below blocks the UI thread
            // and no paint messages run until it returns.
            lblLoginStatus.Refresh();
            bool connected = ConnectOffice365(txtUserName.Text.Trim(), txtPassword.Text);
            this.Cursor = Cursors.Default;

            if (connected)
            {
                lblLoginStatus.Text = "Connected";
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            lblLoginStatus.Text = "Not Connected";
            MessageBox.Show("Unable to login to Office 365. Error is - " + _errorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Basic Functions
        /// <summary>
        /// Returns true only when every step succeeds: binding the user's root folder, enumerating
        /// the directory and, when the owner is a Form1, handing over the results. Any exception
        /// other than a per-mailbox refusal ends the attempt with false and its message in
        /// _errorMessage.
        /// </summary>
        private bool ConnectOffice365(string username, string password)
        {
            _errorMessage = string.Empty;
            try
            {
                ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                service.Credentials = new WebCredentials(username, password);
                service.Url = new Uri(SERVER);

                // the first call signs in; a wrong user name or password is refused here
                Folder.Bind(service, WellKnownFolderName.MsgFolderRoot);

                List<string> mailBoxList = new List<string>();
                // Each directory entry is kept only if its root folder binds with this account's
                // credentials. A ServiceResponseException skips just that entry, while any other
                // exception falls to the outer catch and fails the whole login.
                foreach (NameResolution resolution in service.ResolveName("SMTP:", ResolveNameSearchLocation.DirectoryOnly, false))
                {
                    try
                    {
                        // the directory lists every mailbox of the tenant: only those this account can open are offered
                        Folder.Bind(service, new FolderId(WellKnownFolderName.MsgFolderRoot, resolution.Mailbox.Address));
                    }
                    catch (ServiceResponseException)
                    {
                        continue;
                    }
                    // Contains compares case-sensitively, so two addresses differing only in case
                    // are both listed.
                    if (!mailBoxList.Contains(resolution.Mailbox.Address))
                    {
                        mailBoxList.Add(resolution.Mailbox.Address);
                    }
                }
                // Puts the signed-in user first unless the list already holds that address,
                // compared ignoring case. So if "a@x" was found and the user typed "A@x", nothing
                // is inserted, and the list is never empty after this point.
                if (!mailBoxList.Exists(m => string.Equals(m, username, StringComparison.OrdinalIgnoreCase)))
                {
                    mailBoxList.Insert(0, username);
                }

                // When the owner is not a Form1, the method still returns true but hands nothing
                // over.
                Form1 frm = Owner as Form1;
                if (frm != null)
                {
                    frm.exchange_client = service;
                    frm.defaultusername = username;
                    // More than one mailbox makes the account "admin". For example, a user who can
                    // open only their own mailbox gives Count 1 and "user".
                    frm.usertype = mailBoxList.Count > 1 ? "admin" : "user";
                    frm.MailBoxList = mailBoxList;
                    frm.connecting_thread = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
                return false;
            }
        }
        #endregion
    }
}
