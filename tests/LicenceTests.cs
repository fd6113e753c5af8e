/*
 * Checks licence handling two ways. First, the Registration dialog talks to a local licence server
 * process started from a Python script; it must refuse the serial and leave the stored licence in
 * the registry unchanged. Second, Form1's software_activation runs against a private registry
 * subkey holding a product document and a packed licence text, and must reject it. PackLicenceText
 * builds that text as the reverse of the program's unpacking steps, using a mask read by
 * reflection. MessageBoxAnswerer, which closes message boxes for these and the IMAP tests, is also
 * defined here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace RenbeRel.Tests
{
    /// <summary>
    /// Issue 11: the activation that the licence server (the stand-in of stubs/licence-server) refuses, and
    /// software_activation refusing stored licences whose signature, status or product does not match.
    /// </summary>
    public class LicenceTests
    {
        #region Refused activation
        [Fact]
        public void RegistrationIsRefusedByTheLicenceServerAndChangesNothing()
        {
            // A snapshot of the stored licence, compared at the end to prove the refusal changed
            // nothing.
            object storedBefore = ReadStoredLicence();
            using (Process server = LicenceServer.Start(out string url))
            using (Registration registration = new Registration())
            {
                // The previous value is restored in the finally block so later code sees the
                // original setting.
                string previous = Environment.GetEnvironmentVariable(Registration.LicenceServerVariable);
                Environment.SetEnvironmentVariable(Registration.LicenceServerVariable, url);
                try
                {
                    registration.pd = new Product() { pd_title = "MSG Converters (Bundle)" };
                    registration.lc = new Lisense();
                    registration.StartPosition = FormStartPosition.CenterParent;
                    registration.Show();
                    FormHelper.Get<TextBox>(registration, "txtEmail").Text = "buyer@example.com";

                    // Empty serial: refused before asking the server.
                    List<string> messages = MessageBoxAnswerer.Collect(() => FormHelper.Call(registration, "btnActivate_Click", registration, EventArgs.Empty));
                    // With an empty serial the dialog refuses before contacting the server.
                    Assert.Equal(new[] { "Please enter the serial number." }, messages);

                    FormHelper.Get<TextBox>(registration, "txtSerial").Text = "ABCD-1234-EFGH-5678";
                    messages = MessageBoxAnswerer.Collect(() => FormHelper.Call(registration, "btnActivate_Click", registration, EventArgs.Empty));

                    Assert.Single(messages);
                    // The refusal prefix is followed by the server's own message, which names the
                    // serial.
                    Assert.StartsWith("Activation failed. The licence server refused the serial number", messages[0]);
                    Assert.Contains("ABCD-1234-EFGH-5678 is not a valid licence", messages[0]);
                    // After the refusal no revalidation is flagged, no status is set and the
                    // stored value matches the snapshot. The snapshot is null when the key or the
                    // value does not exist.
                    Assert.False(registration.license_revalidate);
                    Assert.Null(registration.lc.STATUS);
                    Assert.Equal(storedBefore, ReadStoredLicence());
                }
                finally
                {
                    Environment.SetEnvironmentVariable(Registration.LicenceServerVariable, previous);
                    server.Kill();
                }
            }
        }
        #endregion

        #region Stored licence checks
        /// <summary>
        /// Each case breaks one condition: the made-up signature only, an EXPIRED status, or a
        /// product code that differs. The serial records which case is being run.
        /// </summary>
        [Theory]
        [InlineData("signature", ClsMBOXToPST.StatusActive, ClsMBOXToPST.ProductCodeText)]
        [InlineData("status", "EXPIRED", ClsMBOXToPST.ProductCodeText)]
        [InlineData("product", ClsMBOXToPST.StatusActive, "11111111")]
        public void SoftwareActivationRefusesAStoredLicenceThatDoesNotMatch(string wrong, string status, string product)
        {
            // No valid signature is ever made here: every stored licence carries a made-up one.
            string licence = "<UNLOCKKEY><LICENSE>"
                + "<PRODUCT>" + product + "</PRODUCT><PLAN>Yearly</PLAN><EMAIL>buyer@example.com</EMAIL>"
                + "<MACHINE_ID>" + Environment.MachineName + "</MACHINE_ID><SERIAL_NO>SERIAL-" + wrong + "</SERIAL_NO>"
                + "<START_DATE>2024-01-01</START_DATE><EXPIRE_DATE>2099-12-31</EXPIRE_DATE>"
                + "<STATUS>" + status + "</STATUS><SIGNATURE>0123456789ABCDEF0123456789ABCDEF</SIGNATURE>"
                + "</LICENSE></UNLOCKKEY>";

            // The licence XML is packed the way the program stores it, so unpacking succeeds and
            // the rejection has to come from the checks.
            Form1 form = RunLicenceCheck(PackLicenceText(licence), out bool valid);

            Assert.False(valid);
            // serial_no being filled shows the licence was parsed; STATUS set to StatusInvalid
            // shows it was then refused.
            Assert.Equal("SERIAL-" + wrong, form.lc.serial_no);
            Assert.Equal(ClsMBOXToPST.StatusInvalid, form.lc.STATUS);
        }

        [Fact]
        public void SoftwareActivationRefusesStoredTextThatIsNoLicence()
        {
            Form1 form = RunLicenceCheck(Convert.ToBase64String(Encoding.UTF8.GetBytes("not a licence")), out bool valid);

            Assert.False(valid);
            // Text that does not unpack to a licence leaves STATUS null, unlike a licence that is
            // parsed and then rejected.
            Assert.Null(form.lc.STATUS);
        }

        // The program's Form1 (made without its window, which the check does not use), pointed at a registry
        // key of its own holding the product document and the given licence text, then software_activation.
        private static Form1 RunLicenceCheck(string storedLicence, out bool valid)
        {
            // A subkey of the program's own key, so the real stored licence is not touched; it is
            // deleted in the finally block.
            string keyPath = ClsMBOXToPST.RegistryKeyPath + @"\LicenceTests";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                key.SetValue(ClsMBOXToPST.ProductInfoValueName, ProductDocument);
                key.SetValue(ClsMBOXToPST.LicenseValueName, storedLicence);
            }
            // GetUninitializedObject skips the constructor, so no window or controls are made and
            // the fields the check reads are set by hand. SuppressFinalize keeps the finalizer
            // from running on this half-built form.
            Form1 form = (Form1)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Form1));
            GC.SuppressFinalize(form);
            form.lc = new Lisense();
            form.pd = new Product();
            FormHelper.Set(form, "mySecret", ClsMBOXToPST.ProductCodeText);
            FormHelper.Set(form, "myKey", keyPath);
            // Empty strings rather than null for the fields software_activation reads.
            FormHelper.Set(form, "szLicenseData", "");
            FormHelper.Set(form, "JsonResult", "");
            try
            {
                valid = (bool)FormHelper.Call(form, "software_activation");
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            }
            // The product title must have been read from the product document in the subkey.
            Assert.Equal("MSG Converters (Bundle)", form.pd.pd_title);
            return form;
        }

        private const string ProductDocument = "<UNLOCKKEY><PRODUCT_CODE>47443247</PRODUCT_CODE>"
            + "<PRODUCT_NAME>MSG Converters (Bundle)</PRODUCT_NAME><PRODUCT_VERSION>1.0</PRODUCT_VERSION>"
            + "<PRODUCT_BUYNOW_URL>https://vendor.example/buy/</PRODUCT_BUYNOW_URL><PRODUCT_SALES_EMAIL>sales@publisher.example</PRODUCT_SALES_EMAIL>"
            + "<PRODUCT_SUPPORT_EMAIL>support@publisher.example</PRODUCT_SUPPORT_EMAIL><PRODUCT_HELP_URL>https://vendor.example/help/</PRODUCT_HELP_URL>"
            + "<PRODUCT_SUPPORT_URL>https://vendor.example/support/</PRODUCT_SUPPORT_URL><PRODUCT_ABOUT_URL>https://publisher.example/</PRODUCT_ABOUT_URL>"
            + "<PRODUCT_CONTACT_URL>https://vendor.example/contact/</PRODUCT_CONTACT_URL><PRODUCT_DEMO_URL>https://vendor.example/demo/</PRODUCT_DEMO_URL>"
            + "</UNLOCKKEY>";

        // The stored form that DecryptLicenseText and UnpackLicenseText undo: GZip, the mask, Base64.
        private static string PackLicenceText(string xml)
        {
            // The GZip stream is disposed before ToArray so its footer is written into the buffer.
            MemoryStream packed = new MemoryStream();
            using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress))
            {
                byte[] text = Encoding.UTF8.GetBytes(xml);
                gzip.Write(text, 0, text.Length);
            }
            byte[] data = packed.ToArray();
            // The mask comes from a private static field. Byte i is XORed with mask[i %
            // mask.Length], so with a 4-byte mask, byte 5 uses mask[1].
            string maskText = (string)typeof(ClsMBOXToPST).GetField("LicenseTextMask", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] mask = Encoding.ASCII.GetBytes(maskText);
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (byte)(data[i] ^ mask[i % mask.Length]);
            }
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Returns null when the key or the value is missing, so "nothing stored" compares equal
        /// before and after.
        /// </summary>
        private static object ReadStoredLicence()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ClsMBOXToPST.RegistryKeyPath))
            {
                return key == null ? null : key.GetValue(ClsMBOXToPST.LicenseValueName);
            }
        }
        #endregion

        #region Licence server stand-in
        private static class LicenceServer
        {
            /// <summary>
            /// Port 0 lets the script pick a port, and the first stdout line announces the URL.
            /// Standard error is drained asynchronously so a full error pipe cannot block the
            /// script.
            /// </summary>
            public static Process Start(out string url)
            {
                string script = Path.Combine(RepositoryRoot(), "stubs", "licence-server", "licence_server.py");
                ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + script + "\" 0");
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.RedirectStandardError = true;
                Process process = Process.Start(info);
                process.ErrorDataReceived += (sender, e) => { };
                process.BeginErrorReadLine();
                // ?? "" turns a process that exits without output into an assertion failure rather
                // than a null reference.
                string line = process.StandardOutput.ReadLine() ?? "";
                Assert.StartsWith("listening on ", line);
                url = line.Substring("listening on ".Length);
                return process;
            }
        }

        /// <summary>
        /// Walks up from the test binaries' folder until it finds stubs/licence-server, and fails
        /// the test if no ancestor has it.
        /// </summary>
        internal static string RepositoryRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "licence-server")))
            {
                dir = dir.Parent;
            }
            Assert.NotNull(dir);
            return dir.FullName;
        }
        #endregion
    }

    /// <summary>Answers the message boxes that the code under test shows on this thread, collecting their texts.</summary>
    internal static class MessageBoxAnswerer
    {
        public static List<string> Collect(Action action)
        {
            List<string> texts = new List<string>();
            // The box's form type is found by its full nested-type name, with "+" separating the
            // outer and inner class.
            Type boxType = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
            FieldInfo textField = boxType.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    // Open forms are copied first because Close changes the collection.
                    List<Form> open = new List<Form>();
                    foreach (Form form in Application.OpenForms)
                    {
                        open.Add(form);
                    }
                    foreach (Form form in open)
                    {
                        // Only visible boxes are read and closed, so a box that is already closing
                        // is not counted twice.
                        if (form.GetType() == boxType && form.Visible)
                        {
                            texts.Add((string)textField.GetValue(form));
                            form.Close();
                        }
                    }
                };
                timer.Start();
                action();
                // The timer is stopped as soon as the action returns, so no later tick can close
                // forms.
                timer.Stop();
            }
            return texts;
        }
    }
}
