// Stand-in for SevenZipSharp's SevenZip.SevenZipExtractor and SevenZip.ArchiveFileInfo (not served).
// The program only declares fields and lists of these types (the OLM source that would fill them is not part of it):
// it never opens an archive nor reads an entry, so they carry no members; an archive reader would sit on
// System.IO.Compression.
namespace SevenZip
{
    #region ArchiveFileInfo

    /// <summary>
    /// One entry of an archive.
    /// </summary>
    public struct ArchiveFileInfo
    {
    }

    #endregion

    #region SevenZipExtractor

    /// <summary>
    /// An archive opened for reading.
    /// </summary>
    public class SevenZipExtractor
    {
    }

    #endregion
}
