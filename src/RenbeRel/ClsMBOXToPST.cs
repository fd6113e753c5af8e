namespace RenbeRel
{
    /// <summary>
    /// The constants and helpers that Form1 reads through <c>using static RenbeRel.ClsMBOXToPST;</c>.
    /// </summary>
    public static partial class ClsMBOXToPST
    {
        #region Licence text
        // The licence text is stored (registry value, licence server answer) as Base64 of the packed licence XML
        // (GZip of its UTF-8 bytes), each byte XOR-ed with LicenseTextMask. DecryptLicenseText undoes the Base64 and
        // the mask and gives the packed text (one char per byte); UnpackLicenseText undoes the GZip packing.
        private const string LicenseTextMask = "RenbeRel.Licence";

        public static string DecryptLicenseText(string text)
        {
            byte[] data = System.Convert.FromBase64String(text.Trim());
            byte[] mask = System.Text.Encoding.ASCII.GetBytes(LicenseTextMask);
            char[] packed = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                packed[i] = (char)(data[i] ^ mask[i % mask.Length]);
            }
            return new string(packed);
        }

        public static string UnpackLicenseText(string packedText)
        {
            byte[] packed = new byte[packedText.Length];
            for (int i = 0; i < packedText.Length; i++)
            {
                packed[i] = (byte)packedText[i];
            }
            using (System.IO.MemoryStream input = new System.IO.MemoryStream(packed))
            using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(input, System.IO.Compression.CompressionMode.Decompress))
            using (System.IO.StreamReader reader = new System.IO.StreamReader(gzip, System.Text.Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
        #endregion Licence text
    }
}
