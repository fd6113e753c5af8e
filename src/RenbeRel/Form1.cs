/*
 * Holds the main window's startup, message-list icons and licensing logic. The constructor shows
 * the splash screen, builds the controls, sets the TLS protocols and registers the certificate
 * prompt. CheckActivation runs software_activation on a BackgroundWorker. That method reads
 * license and product data from a current-user registry key, and downloads product data when it is
 * absent. It fills pd from the product XML, then decrypts and checks the license into lc. The
 * worker then puts the product title and license status in the window caption. The fields
 * JsonResult, szLicenseData, lc, pd and szLicenseStatus carry state between these steps.
 */
#region file_src_code
using Aspose.Email.Storage.Pst;
using RenbeRel.Properties;
using CsvHelper.Configuration;
using Microsoft.Exchange.WebServices.Data;
using OfficeOpenXml;
using BrightIdeasSoftware;
using MRG.Controls.UI;
using SevenZip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using static RenbeRel.ClsMBOXToPST;

namespace RenbeRel
{
    public partial class Form1 : Form
    {
        private string szDate2Date = "";
        private string szpsts = "";
        private string szLicenseStatus;
        private string szSecs;
        private string szWaitCDate = "";

        private string szNSF = "";

        /// <summary>
        /// Encrypted license text read from the registry value named LicenseValueName;
        /// software_activation decrypts it only when it is non-empty.
        /// </summary>
        private string szLicenseData = "";
        private PersonalStorage pstx;
        private bool bopenedPST;

        private string szfile = "";
        private string szfname = "";

        private string szPSTType = "";

        private ImageList imagelist32 = new ImageList();

        private ImageList imagelist16 = new ImageList();

        private IconListManager _iconListManager;

        private string szUU = "";
        private sourceFileList oFileItem = new sourceFileList();
        public List<sourceFileList> sourceFileListData = new List<sourceFileList>();
        private List<ArchiveFileInfo> files;
        private List<clsFolderList> FolderList = new List<clsFolderList>();

        private List<Aspose.Email.Mapi.MapiMessage> InstanceHeader = new List<Aspose.Email.Mapi.MapiMessage>();

        private List<clsMessageHeader> CheckedList = new List<clsMessageHeader>();
        private clsFolderList selfolder;

        private bool gIsSearch;
        private Point clickPoint;

        private Point cpoint = new Point(0, 0);
        private FormWindowState WindowState = FormWindowState.Minimized;

        /// <summary>
        /// Product code set in the constructor; it is appended to the product info URL and must
        /// equal the license's Product field, or the license is marked invalid.
        /// </summary>
        private string mySecret;
        /// <summary>
        /// Registry subkey path under HKEY_CURRENT_USER where both the license value and the
        /// product info value are read and written.
        /// </summary>
        private string myKey;

        /// <summary>
        /// Static product title, copied from pd.pd_title by the activation worker and used as the
        /// first part of the window caption.
        /// </summary>
        public static string PdName;


        /// <summary>
        /// Filled field by field from the decrypted license XML; its STATUS decides whether
        /// software_activation returns true.
        /// </summary>
        public Lisense lc = new Lisense();
        /// <summary>
        /// Product details parsed from the product info XML in software_activation.
        /// </summary>
        public Product pd = new Product();

        private bool appRegistered;

        private string dsn;

        private bool deleteTempFile;

        private bool archiveOpened;

        private SevenZipExtractor archive;
        public List<OLMFolderInfo> olmfolderInfo = new List<OLMFolderInfo>();
        public List<OLMFileInfo> olmfileInfo = new List<OLMFileInfo>();
        private List<clsMessageHeader> InstanceOutlookHeaders;
        /// <summary>
        /// Despite the name, holds the product info XML text, from the registry, the download or
        /// the built-in default.
        /// </summary>
        private string JsonResult = "";
        private ExchangeService _exchange_client;
        public List<string> MailBoxList = new List<string>();
        public string usertype;
        public bool connecting_thread;

        private string _defaultusername;
        private bool stopListing;
        private bool a3TRaS69pT;
        private string selectedOLMFolderPath = "";
        private string sourceFilePath = "";
        private string destinationStoreName = "";
        private string tempdirectory = "";

        private string _source_defaultusername;
        private string _source_usertype;
        private bool _source_connecting_thread;
        private ExchangeService _source_exchange_client;
        private List<string> _source_MailBoxList;
        private IContainer components;

        private MenuStrip menuStrip1;

        private StatusStrip statusStrip1;

        private ToolStrip toolStrip1;

        private SplitContainer splitContainer1;

        private SplitContainer splitContainer2;

        private SplitContainer splitContainer3;

        private OutlookStyleControls.OutlookBar outlookBar1;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem indexSettingsToolStripMenuItem;

        private ToolStripMenuItem extraSoftwareToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem backupToolStripMenuItem;
        private ToolStripMenuItem newVerionAvailableToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;

        private ToolStripButton toolStripButton1;

        private ToolStripSeparator ckeckToolStripSeparator;

        private ToolStripButton deleteButton;

        private ToolStripSeparator deleteToolStripSeparator;

        private ToolStripButton searchBtn;

        private ToolStripSeparator searchToolStripSeparator;

        private ToolStripButton helpButton;

        private ToolStripSeparator helpToolStripSeparator;

        private ToolStripButton toolStripButton2;

        private Panel panel1;

        private Label lblIndexStatus;

        private Panel panel2;

        private FastObjectListView lvwMailLst;

        private OLVColumn DateCol;

        private OLVColumn AttCol;

        private OLVColumn TypeCol;

        private OLVColumn FromHCol;

        private OLVColumn SubjectCol;

        private OLVColumn ToHCol;

        private WebBrowser webBody;

        private Panel panel3;

        private ListView SubList;

        private Panel panel4;

        private Panel panel5;

        private ImageList imageIndex;

        private TreeView treeView1;

        private ToolStripProgressBar toolStripProgressBar1;

        private ToolStripStatusLabel toolStripStatusLabel1;

        private Label lblProduct;

        private Label lblLicense;

        private Label lblDemo;

        private Label lblPerpetual;

        private Label licenseExpiresOn;

        private Label expiresOn;

        private Label label4;

        private Label label2;

        private Label label3;

        private Label licenseAssignedTo;

        private PictureBox evaluationPageSignIcon;

        private ToolStripButton infoButton;
        private ToolStripSeparator infoToolStripSeparator;
        private Panel panel6;
        private Button CancelSetup;
        private LoadingCircle circularBarplane;
        private Label SetupPrecentage;
        private ImageList silkIconImages;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem restoreToolStripMenuItem;
        private PictureBox logoPictureBox;

        public ExchangeService exchange_client
        {
            get { return _exchange_client; }
            set { _exchange_client = value; }
        }
        public string defaultusername
        {
            get { return _defaultusername; }
            set { _defaultusername = value; }
        }
        public string source_defaultusername
        {
            get { return _source_defaultusername; }
            set { _source_defaultusername = value; }
        }
        public string source_usertype
        {
            get { return _source_usertype; }
            set { _source_usertype = value; }
        }
        public bool source_connecting_thread
        {
            get { return _source_connecting_thread; }
            set { _source_connecting_thread = value; }
        }
        public ExchangeService source_exchange_client
        {
            get { return _source_exchange_client; }
            set { _source_exchange_client = value; }
        }
        public List<string> source_MailBoxList
        {
            get { return _source_MailBoxList; }
            set { _source_MailBoxList = value; }
        }

        /// <summary>
        /// The steps run in this order: splash status, a blocking five-second wait, control
        /// creation, a second status update and splash close. The TLS and certificate settings come
        /// last, so they apply to every later request.
        /// </summary>
        public Form1()
        {
            szLicenseStatus = TrialStatusText;
            szSecs = InitialSecsText;
            mySecret = ProductCodeText;
            myKey = RegistryKeyPath;
            usertype = DefaultUserType;

            Splasher.Status = SplashStatusText;
            Thread.Sleep(5000);
            InitializeComponent();
            Splasher.Status = SplashStatusText;
            Thread.Sleep(100);
            Splasher.Close();
            // ServicePointManager settings are process-wide, so every later HttpWebRequest
            // connection in the process uses these protocol versions.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            Run();
        }

        public void Run()
        {
            // The handler is added with +=, so each call to Run adds another copy. For a delegate
            // that returns a value, the result of the last handler invoked is the one used.
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
        }

        /// <summary>
        /// Accepts a certificate with no policy errors at once. For any other error it shows a
        /// modal Yes/No box, and only Yes accepts. It runs on the thread making the request, which
        /// can be the activation worker thread when product info is downloaded.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }
            if (MessageBox.Show(CertificatePromptText, CertificatePromptCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Win32 entry points. SetLastError lets Marshal.GetLastWin32Error report why a load or
        /// lookup returned IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string libraryName);
        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hwnd,
                                                   string procedureName);
        #region Columns aspect getters
        /// <summary>
        /// ImageKey sets the header image of each column. ImageGetter supplies a per-row callback
        /// that the list view calls for every visible row.
        /// </summary>
        private void SetupColumnImages()
        {
            AttCol.ImageKey = AttachmentImageKey;
            TypeCol.ImageKey = TypeHeaderImageKey;
            AttCol.ImageGetter = new ImageGetterDelegate(AttachmentImageGetter);
            TypeCol.ImageGetter = new ImageGetterDelegate(TypeImageGetter);
        }
        /// <summary>
        /// Each selected row is flipped on its own, so a selection with mixed check states stays
        /// mixed, only inverted.
        /// </summary>
        private void InvertSelectedChecks()
        {
            foreach (OLVListItem item in lvwMailLst.SelectedItems)
            {
                item.Checked = !item.Checked;
            }
        }
        /// <summary>
        /// Returns the attachment image key for rows whose header has Att set. Otherwise it returns
        /// -1, which means no image. Any exception while reading Att is swallowed and also gives
        /// -1, but the cast stays outside the try and throws for a row of another type.
        /// </summary>
        private object AttachmentImageGetter(object rowObject)
        {
            if (rowObject == null)
            {
                return -1;
            }
            clsMessageHeader header = (clsMessageHeader)rowObject;
            try
            {
                if (header.Att)
                {
                    return AttachmentImageKey;
                }
            }
            catch
            {
            }
            return -1;
        }
        /// <summary>
        /// Groups are tested in order and the first match wins. A type text containing both the
        /// group 1 and group 2 names gets the group 1 key. Groups 1 to 4 also match a lower-cased
        /// form; group 5 matches only the exact-case texts. A null row gets the default key.
        /// </summary>
        private object TypeImageGetter(object rowObject)
        {
            if (rowObject == null)
            {
                return DefaultTypeImageKey;
            }
            clsMessageHeader header = (clsMessageHeader)rowObject;
            string type = header.szTYPE;
            if (type.Contains(TypeGroup1Name) || type.Contains(TypeGroup1Class) || type.ToLower().Contains(TypeGroup1Lower))
            {
                return TypeGroup1ImageKey;
            }
            if (type.Contains(TypeGroup2Name) || type.Contains(TypeGroup2Class) || type.ToLower().Contains(TypeGroup2Lower))
            {
                return TypeGroup2ImageKey;
            }
            if (type.Contains(TypeGroup3Name) || type.Contains(TypeGroup3Class) || type.ToLower().Contains(TypeGroup3Lower))
            {
                return TypeGroup3Lower;
            }
            if (type.Contains(TypeGroup4Name) || type.Contains(TypeGroup4Class) || type.ToLower().Contains(TypeGroup4Lower))
            {
                return TypeGroup4ImageKey;
            }
            if (type.Contains(TypeGroup5Name) || type.Contains(TypeGroup5Class))
            {
                return TypeGroup5ImageKey;
            }
            return DefaultTypeImageKey;
        }
        /// <summary>
        /// Returns the response body only for HTTP 200. Any exception, including the WebException
        /// that GetResponse throws for most error statuses, gives null.
        /// </summary>
        private string GetWebContent(string url)
        {
            string content = null;
            try
            {
                // Plain assignment here replaces every handler added earlier with +=, leaving this
                // method as the only validation callback.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)
                    WebRequest.Create(url)).GetResponse();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Stream stream = response.GetResponseStream();
                    StreamReader reader = null;
                    // With no charset in the response, StreamReader uses its default UTF-8
                    // decoding with byte-order-mark detection. An unknown charset name makes
                    // GetEncoding throw, and the catch then returns null.
                    if (response.CharacterSet == null)
                    {
                        reader = new StreamReader(stream);
                    }
                    else
                    {
                        reader = new StreamReader(stream, Encoding.GetEncoding(response.CharacterSet));
                    }
                    content = reader.ReadToEnd();
                    response.Close();
                    reader.Close();
                }
            }
            catch
            {
            }
            return content;
        }
        /// <summary>
        /// Builds the URL from ProductInfoUrl plus the product code. A null or empty reply is
        /// replaced by built-in XML, so the result is non-empty unless an exception occurs before
        /// that assignment.
        /// </summary>
        private string DownloadProductInfo()
        {
            string url = ProductInfoUrl + mySecret;
            try
            {
                JsonResult = GetWebContent(url);
                if (string.IsNullOrEmpty(JsonResult))
                {

                    JsonResult =
                   @"<UNLOCKKEY>
	                <PRODUCT_CODE>47443247</PRODUCT_CODE>
	                <PRODUCT_NAME>MSG Converters (Bundle)</PRODUCT_NAME>
	                <PRODUCT_VERSION>1.0</PRODUCT_VERSION>
	                <PRODUCT_BUYNOW_URL>https://vendor.example/product/msgconverters-bundle/</PRODUCT_BUYNOW_URL>
	                <PRODUCT_SALES_EMAIL>sales@publisher.example</PRODUCT_SALES_EMAIL>
	                <PRODUCT_SUPPORT_EMAIL>support@publisher.example</PRODUCT_SUPPORT_EMAIL>
	                <PRODUCT_HELP_URL>https://vendor.example/msgbundle-automation-software/</PRODUCT_HELP_URL>
	                <PRODUCT_SUPPORT_URL>https://vendor.example/support/</PRODUCT_SUPPORT_URL>
	                <PRODUCT_ABOUT_URL>https://publisher.example/</PRODUCT_ABOUT_URL>
	                <PRODUCT_CONTACT_URL>https://vendor.example/contact/</PRODUCT_CONTACT_URL>
	                <PRODUCT_DEMO_URL>https://vendor.example/msgbundle-automation-software/</PRODUCT_DEMO_URL>
                    </UNLOCKKEY>";
                }
                // The text is stored in the registry, the built-in default included, so the next
                // software_activation reads it there and skips the download.
                SaveProductInfo(JsonResult);
            }
            catch
            {
            }
            return JsonResult;
        }
        #region Core software

        /// <summary>
        /// Returns true only when the decrypted license passes all checks and its status stays
        /// StatusActive. Product details in pd are filled whether or not the license is valid.
        /// </summary>
        public bool software_activation()
        {
            string str = "";
            bool isvalid = false;
            string registryPath = myKey;
            // OpenSubKey opens read-only and returns null when the key does not exist, in which
            // case both values stay as they were.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath);

            if (rk != null)
            {
                string[] names = rk.GetValueNames();
                foreach (string name in names)
                {

                    object value = rk.GetValue(name);
                    // Value names are compared case-sensitively. Other values under the key are
                    // ignored.
                    if (name == LicenseValueName)
                    {
                        szLicenseData = value.ToString();
                    }
                    if (name == ProductInfoValueName)
                    {
                        JsonResult = value.ToString();
                    }
                }
            }
            // Reaches the network only when the registry had no product info.
            if (string.IsNullOrEmpty(JsonResult))
            {
                JsonResult = DownloadProductInfo();
            }

            if (!string.IsNullOrEmpty(JsonResult))
            {
                try
                {
                    XDocument doc = XDocument.Parse(JsonResult);
                    if (doc != null)
                    {
                        // Elements on the document matches the root element itself, so product
                        // fields are read only when the root is named ProductRootElement. A
                        // missing child makes Element return null and .Value throw. That exception
                        // is swallowed, and pd keeps the fields set before it.
                        foreach (var element in doc.Elements(ProductRootElement))
                        {
                            pd.pd_title = element.Element(ProductNameElement).Value.ToString();

                            pd.pd_version = element.Element(ProductVersionElement).Value.ToString();

                            pd.pd_buyurl = element.Element(ProductBuyUrlElement).Value.ToString();

                            pd.pd_sales = element.Element(ProductSalesElement).Value.ToString();

                            pd.pd_support = element.Element(ProductSupportElement).Value.ToString();

                            pd.pd_helpurl = element.Element(ProductHelpUrlElement).Value.ToString();

                            pd.pd_support_url = element.Element(ProductSupportUrlElement).Value.ToString();

                            pd.pd_about_url = element.Element(ProductAboutUrlElement).Value.ToString();

                            pd.pd_contact_url = element.Element(ProductContactUrlElement).Value.ToString();

                            pd.pd_demo_url = element.Element(ProductDemoUrlElement).Value.ToString();
                        }
                    }
                }
                catch
                {
                }
            }
            try
            {

                if (!string.IsNullOrEmpty(szLicenseData))
                {
                    str = szLicenseData;
                    // Decryption must come before unpacking. Any failure in either step is caught
                    // by the outer handler and the license stays unread.
                    string mydata = UnpackLicenseText(DecryptLicenseText(str));
                    try
                    {
                        XDocument xDoc = XDocument.Parse(mydata);
                        string str2 = "";
                        if (xDoc != null)
                        {
                            // Unlike the product XML, license records are children of the root.
                            // With several records, each pass overwrites lc, so the last record
                            // decides.
                            foreach (var element in xDoc.Root.Elements(LicenseElement))
                            {
                                lc.Product = element.Element(LicenseProductElement).Value.ToString();
                                lc.Plan = element.Element(LicensePlanElement).Value.ToString();
                                lc.email_id = element.Element(LicenseEmailElement).Value.ToString();
                                lc.machine_id = element.Element(LicenseMachineElement).Value.ToString();
                                lc.serial_no = element.Element(LicenseSerialElement).Value.ToString();
                                lc.start_date = element.Element(LicenseStartDateElement).Value.ToString();
                                lc.expire_date = element.Element(LicenseExpireDateElement).Value.ToString();
                                lc.STATUS = element.Element(LicenseStatusElement).Value.ToString();
                                lc.signature = element.Element(LicenseSignatureElement).Value.ToString();

                                // The expected signature is salt, product, serial, start date,
                                // expiry date and salt again, concatenated, lower-cased,
                                // MD5-hashed and upper-cased. With Product X and serial Ab, the
                                // hashed text holds xab right after the lower-cased salt.
                                str2 = SignatureSalt + lc.Product + lc.serial_no + lc.start_date + lc.expire_date + SignatureSalt;
                                str2 = str2.ToLower();
                                str2 = GetMd5Hash(str2);
                                str2 = str2.ToUpper();

                                DateTime dateTime1 = DateTime.Parse(lc.start_date);
                                DateTime dateTime2 = DateTime.Parse(lc.expire_date);
                                DateTime todaydate = System.DateTime.Now;
                                // Each of the following checks can only downgrade the status. A
                                // license stays StatusActive only if its status text, signature
                                // and product code all match.
                                if (lc.STATUS != StatusActive)
                                {
                                    lc.STATUS = StatusInvalid;
                                }
                                if (lc.signature != str2)
                                {
                                    lc.STATUS = StatusInvalid;
                                }

                                if (lc.Product != mySecret)
                                {
                                    lc.STATUS = StatusInvalid;
                                }


                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // A parse error in the license XML is written to the console only. lc
                        // keeps whatever values were set before the failure.
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // The caption status is raised to full only here. On failure szLicenseStatus is left
            // as it was, and the worker sets it to the trial text.
            if (lc != null)
            {
                if (lc.STATUS != null && lc.STATUS == StatusActive)
                {
                    isvalid = true;
                    szLicenseStatus = FullStatusText;
                }
            }

            return isvalid;
        }
        /// <summary>
        /// Keeps the caller waiting until activation finishes while still painting the window.
        /// Every 500 ms it pumps messages with DoEvents, so user input handled during the wait can
        /// re-enter other event handlers.
        /// </summary>
        private void CheckActivation()
        {
            BackgroundWorker backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(ActivationWorker_DoWork);
            backgroundWorker1.RunWorkerAsync();
            while (backgroundWorker1.IsBusy)
            {
                Thread.Sleep(500);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Runs on a worker thread. The caption must be set on the UI thread, so Invoke marshals
        /// the update and blocks until it runs. The direct path is taken only when the method is
        /// already on the UI thread.
        /// </summary>
        private void ActivationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.software_activation())
            {
                szLicenseStatus = FullStatusText;
            }
            else
            {
                szLicenseStatus = TrialStatusText;
            }
            if (this.InvokeRequired)
            {

                this.Invoke(new MethodInvoker(delegate
                {
                    PdName = pd.pd_title;
                    this.Text = PdName + TitleStatusPrefix + szLicenseStatus + TitleStatusSuffix;

                }));
                return;
            }
            PdName = pd.pd_title;
            this.Text = PdName + TitleStatusPrefix + szLicenseStatus + TitleStatusSuffix;
        }
        #endregion
        /// <summary>
        /// Hashes the input and returns the 16 hash bytes, each formatted with HashByteFormat and
        /// joined in order.
        /// </summary>
        private string GetMd5Hash(string input)
        {

            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Encoding.Default is the system ANSI code page on .NET Framework, so text with
            // non-ASCII characters can hash differently on machines with other locales.
            byte[] inputBytes = System.Text.Encoding.Default.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString(HashByteFormat));
            }
            return sb.ToString();
        }
        /// <summary>
        /// CreateSubKey opens the key for writing, or creates it, under HKEY_CURRENT_USER. The text
        /// is stored as a string value that software_activation reads back as product info.
        /// </summary>
        private void SaveProductInfo(string Content)
        {

            string registryPath = myKey;
            Microsoft.Win32.RegistryKey productKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryPath);
            productKey.SetValue(ProductInfoValueName, Content, Microsoft.Win32.RegistryValueKind.String);
        }
        /// <summary>
        /// Stores the encrypted license under LicenseValueName in the same key, where
        /// software_activation looks for it on the next check.
        /// </summary>
        private void SaveLicenseData(string Content)
        {

            string registryPath = myKey;
            Microsoft.Win32.RegistryKey licenseKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryPath);
            licenseKey.SetValue(LicenseValueName, (object)Content, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Both ends are inclusive. With today equal to the end date it returns true; one tick past
        /// the end returns false.
        /// </summary>
        private bool IsDateInRange(DateTime todaydate, DateTime start, DateTime end)
        {
            return start <= todaydate && todaydate <= end;
        }
        #endregion
    }
}
#endregion file_src_code
