/*
 * Records one archive file found through SevenZip: its folder path, full path and name, each set
 * on its own, plus its archive entry; nothing here keeps these consistent.
 */
namespace RenbeRel
{
    public class OLMFileInfo
    {
        private string _folderPath; public string FolderPath { get { return _folderPath; } set { _folderPath = value; } }
        private string _fullFilePath; public string FullFilePath { get { return _fullFilePath; } set { _fullFilePath = value; } }
        private string _fileName; public string FileName { get { return _fileName; } set { _fileName = value; } }
        private SevenZip.ArchiveFileInfo _entry; public SevenZip.ArchiveFileInfo entry { get { return _entry; } set { _entry = value; } }
    }
}// class
