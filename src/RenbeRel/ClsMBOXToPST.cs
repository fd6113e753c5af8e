/*
 * Shared string constants read by Form1, plus three helpers. The constants cover status text,
 * registry and licence XML names, and the image keys of the message list. DecryptLicenseText and
 * UnpackLicenseText are applied in that order to turn a stored licence text back into XML.
 * OpenInShell opens a URL or folder, falling back to the desktop opener when Process.Start cannot.
 */
namespace RenbeRel
{
    /// <summary>
    /// The constants and helpers that Form1 reads through <c>using static RenbeRel.ClsMBOXToPST;</c>.
    /// </summary>
    public static partial class ClsMBOXToPST
    {
        #region Status and start
        public const string TrialStatusText = "Trial Version";
        public const string FullStatusText = "Full";
        public const string InitialSecsText = "0";
        public const string ProductCodeText = "47443247";
        public const string RegistryKeyPath = @"SOFTWARE\RenbeRel";
        public const string DefaultUserType = "user";
        public const string SplashStatusText = "Loading, please wait...";
        public const string CertificatePromptText = "The server's certificate could not be verified. Do you want to continue?";
        public const string CertificatePromptCaption = "Certificate";
        public const string ProductInfoUrl = "https://vendor.example/productinfo/?code=";
        public const string TitleStatusPrefix = " [ ";
        public const string TitleStatusSuffix = " ]";
        #endregion Status and start

        #region Registry values and XML documents
        public const string LicenseValueName = "LicenseData";
        public const string ProductInfoValueName = "ProductInfo";
        public const string ProductRootElement = "UNLOCKKEY";
        public const string ProductNameElement = "PRODUCT_NAME";
        public const string ProductVersionElement = "PRODUCT_VERSION";
        public const string ProductBuyUrlElement = "PRODUCT_BUYNOW_URL";
        public const string ProductSalesElement = "PRODUCT_SALES_EMAIL";
        public const string ProductSupportElement = "PRODUCT_SUPPORT_EMAIL";
        public const string ProductHelpUrlElement = "PRODUCT_HELP_URL";
        public const string ProductSupportUrlElement = "PRODUCT_SUPPORT_URL";
        public const string ProductAboutUrlElement = "PRODUCT_ABOUT_URL";
        public const string ProductContactUrlElement = "PRODUCT_CONTACT_URL";
        public const string ProductDemoUrlElement = "PRODUCT_DEMO_URL";
        public const string LicenseElement = "LICENSE";
        public const string LicenseProductElement = "PRODUCT";
        public const string LicensePlanElement = "PLAN";
        public const string LicenseEmailElement = "EMAIL";
        public const string LicenseMachineElement = "MACHINE_ID";
        public const string LicenseSerialElement = "SERIAL_NO";
        public const string LicenseStartDateElement = "START_DATE";
        public const string LicenseExpireDateElement = "EXPIRE_DATE";
        public const string LicenseStatusElement = "STATUS";
        public const string LicenseSignatureElement = "SIGNATURE";
        public const string SignatureSalt = "RenbeRel";
        public const string StatusActive = "ACTIVE";
        public const string StatusInvalid = "INVALID";
        /// <summary>
        /// Standard .NET byte format giving two lower-case hexadecimal digits per byte, so 10
        /// becomes "0a" and 255 becomes "ff".
        /// </summary>
        public const string HashByteFormat = "x2";
        #endregion Registry values and XML documents

        #region Message list images
        public const string AttachmentImageKey = "attachment";
        public const string TypeHeaderImageKey = "type";
        public const string DefaultTypeImageKey = "mail";
        public const string TypeGroup1Name = "Note";
        /// <summary>
        /// These values are MAPI message class names. Each group pairs such a class with the
        /// display name, lower-case name and image key the message list uses for it.
        /// </summary>
        public const string TypeGroup1Class = "IPM.Note";
        public const string TypeGroup1Lower = "mail";
        public const string TypeGroup1ImageKey = "mail";
        public const string TypeGroup2Name = "Contact";
        public const string TypeGroup2Class = "IPM.Contact";
        public const string TypeGroup2Lower = "contact";
        public const string TypeGroup2ImageKey = "contact";
        public const string TypeGroup3Name = "Appointment";
        public const string TypeGroup3Class = "IPM.Appointment";
        public const string TypeGroup3Lower = "calendar";
        public const string TypeGroup4Name = "Task";
        public const string TypeGroup4Class = "IPM.Task";
        public const string TypeGroup4Lower = "task";
        public const string TypeGroup4ImageKey = "task";
        public const string TypeGroup5Name = "StickyNote";
        public const string TypeGroup5Class = "IPM.StickyNote";
        public const string TypeGroup5ImageKey = "note";
        #endregion Message list images

        #region Licence text
        // The licence text is stored (registry value, licence server answer) as Base64 of the packed licence XML
        // (GZip of its UTF-8 bytes), each byte XOR-ed with LicenseTextMask. DecryptLicenseText undoes the Base64 and
        // the mask and gives the packed text (one char per byte); UnpackLicenseText undoes the GZip packing.
        private const string LicenseTextMask = "RenbeRel.Licence";

        /// <summary>
        /// Trim drops surrounding whitespace before decoding; text that is not valid Base64 throws
        /// FormatException. Each byte is XOR-ed with the mask byte at i modulo the mask length, so
        /// the mask repeats: with an n-byte mask, byte n uses mask[0] again.
        /// </summary>
        public static string DecryptLicenseText(string text)
        {
            byte[] data = System.Convert.FromBase64String(text.Trim());
            byte[] mask = System.Text.Encoding.ASCII.GetBytes(LicenseTextMask);
            char[] packed = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                // Each result is a value from 0 to 255 stored as a char, so the string carries the
                // bytes one to one for UnpackLicenseText.
                packed[i] = (char)(data[i] ^ mask[i % mask.Length]);
            }
            return new string(packed);
        }

        /// <summary>
        /// The caller must pass the output of DecryptLicenseText. Data that is not a GZip stream
        /// makes the GZipStream read throw InvalidDataException.
        /// </summary>
        public static string UnpackLicenseText(string packedText)
        {
            byte[] packed = new byte[packedText.Length];
            for (int i = 0; i < packedText.Length; i++)
            {
                // Casting to byte keeps only the low 8 bits. That loses nothing here, because
                // every char made by DecryptLicenseText is below 256.
                packed[i] = (byte)packedText[i];
            }
            using (System.IO.MemoryStream input = new System.IO.MemoryStream(packed))
            using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(input, System.IO.Compression.CompressionMode.Decompress))
            using (System.IO.StreamReader reader = new System.IO.StreamReader(gzip, System.Text.Encoding.UTF8))
            {
                // The unpacked bytes are read as UTF-8 to give the licence XML text.
                return reader.ReadToEnd();
            }
        }
        #endregion Licence text

        #region Opening links and folders
        // Under Mono, Process.Start of a URL or a folder throws Win32Exception: the target goes to the desktop
        // opener, as one quoted argument with Windows '\' separators turned into '/'.
        public static void OpenInShell(string target)
        {
            try
            {
                // On .NET Framework this start goes through the Windows shell, which opens a URL
                // in the browser and a folder in the file manager.
                System.Diagnostics.Process.Start(target);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // The quotes keep a target with spaces as one argument to xdg-open. If xdg-open
                // cannot be started, this second Win32Exception reaches the caller.
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + target.Replace('\\', '/') + "\"");
                // Shell execution is switched off so that xdg-open is launched directly as a
                // program with the given argument.
                startInfo.UseShellExecute = false;
                System.Diagnostics.Process.Start(startInfo);
            }
        }
        #endregion Opening links and folders
    }
}
