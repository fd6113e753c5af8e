/*
 * Collects an e-mail address and serial number, posts them with ProductCodeText and the machine
 * name to the licence server's activate page, and reads the XML answer. An answer whose STATUS is
 * ACTIVATED and whose LICENSE is not empty is stored by SaveLicenseText as a string value under
 * RegistryKeyPath in the current user's registry hive; license_revalidate is then set true and the
 * form closes. Any other answer sets license_revalidate false and shows the server's MESSAGE,
 * leaving the form open for another try.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using static RenbeRel.ClsMBOXToPST;

namespace RenbeRel
{
    public partial class Registration : Form
    {
        #region Fields
        private Product product;
        /// <summary>
        /// Product whose pd_title captions every message box here; when it is null the form's own
        /// caption is used instead.
        /// </summary>
        public Product pd { get { return product; } set { product = value; } }
        public Lisense lc;
        private bool licenseRevalidate;
        /// <summary>
        /// True only after a successful activation and false after a refusal; empty input or an
        /// unreachable server returns before either assignment, so the earlier value stays.
        /// </summary>
        public bool license_revalidate { get { return licenseRevalidate; } set { licenseRevalidate = value; } }
        #endregion

        #region Licence server
        // The environment variable that names the licence server's address; on this machine it is the
        // stand-in of stubs/licence-server (which refuses every serial), listening on 127.0.0.1.
        public const string LicenceServerVariable = "RENBEREL_LICENCE_SERVER";
        public const string DefaultLicenceServerUrl = "http://127.0.0.1:8765/";
        private const string ActivatePage = "activate";
        private const string ActivatedStatus = "ACTIVATED";

        /// <summary>
        /// Read again on every access, so a change to the environment variable takes effect on the
        /// next activation attempt.
        /// </summary>
        public static string LicenceServerUrl
        {
            get
            {
                string url = Environment.GetEnvironmentVariable(LicenceServerVariable);
                if (string.IsNullOrEmpty(url))
                {
                    url = DefaultLicenceServerUrl;
                }
                // A slash is appended when missing so that LicenceServerUrl + ActivatePage puts
                // activate after the server's own path instead of gluing it onto its last segment.
                if (!url.EndsWith("/"))
                {
                    url = url + "/";
                }
                return url;
            }
        }
        #endregion

        public Registration()
        {
            InitializeComponent();
        }

        #region Form events
        private void btnActivate_Click(object sender, EventArgs e)
        {
            string title = (this.pd != null) ? this.pd.pd_title : this.Text;

            // Both fields are trimmed first, so whitespace-only input counts as empty, and focus
            // goes back to the empty box.
            if (string.IsNullOrEmpty(txtEmail.Text.Trim()))
            {
                MessageBox.Show("Please enter the e-mail address.", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtEmail.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtSerial.Text.Trim()))
            {
                MessageBox.Show("Please enter the serial number.", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtSerial.Focus();
                return;
            }

            string answer = "";
            // The request runs on the UI thread and can block up to the request timeout; the
            // cursor is reset on both the failure and the success path.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                answer = RequestActivation(txtEmail.Text.Trim(), txtSerial.Text.Trim());
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Unable to reach the licence server. Error is - " + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            this.Cursor = Cursors.Default;

            string status = "";
            string message = "";
            string licenseText = "";
            try
            {
                // A missing element casts to null and becomes empty text; input that is not XML or
                // has no root throws and is caught, leaving status empty so the refusal branch
                // shows the fixed message.
                XDocument doc = XDocument.Parse(answer);
                status = (string)doc.Root.Element("STATUS") ?? "";
                message = (string)doc.Root.Element("MESSAGE") ?? "";
                licenseText = (string)doc.Root.Element("LICENSE") ?? "";
            }
            catch
            {
                message = "The licence server gave an answer that could not be read.";
            }

            // The status match is case-sensitive, and ACTIVATED with empty licence text still
            // counts as a refusal.
            if (status == ActivatedStatus && !string.IsNullOrEmpty(licenseText))
            {
                // The licence text is checked by software_activation when the licence check runs again.
                SaveLicenseText(licenseText);
                license_revalidate = true;
                MessageBox.Show("The licence server activated the serial number.", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
                return;
            }

            license_revalidate = false;
            MessageBox.Show("Activation failed. The licence server refused the serial number: " + message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Activation
        private string RequestActivation(string email, string serial)
        {
            // Each value is escaped so that an & or = inside a serial or address cannot split the
            // form fields.
            string body = "product=" + Uri.EscapeDataString(ProductCodeText)
                + "&email=" + Uri.EscapeDataString(email)
                + "&serial=" + Uri.EscapeDataString(serial)
                + "&machine=" + Uri.EscapeDataString(Environment.MachineName);
            byte[] data = Encoding.UTF8.GetBytes(body);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(LicenceServerUrl + ActivatePage);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = data.Length;
            // 15000 ms, so fifteen seconds, bounds GetRequestStream and GetResponse.
            request.Timeout = 15000;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            // GetResponse throws a WebException for a non-success HTTP status, which the click
            // handler then reports as the server being unreachable.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private void SaveLicenseText(string licenseText)
        {
            // CreateSubKey opens the key or creates it under HKEY_CURRENT_USER, so the licence is
            // per user and each activation overwrites the previous value.
            Microsoft.Win32.RegistryKey licenseKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryKeyPath);
            licenseKey.SetValue(LicenseValueName, (object)licenseText, Microsoft.Win32.RegistryValueKind.String);
            licenseKey.Close();
        }
        #endregion
    }
}
