/*
 * Gathers the state for one opened source file: its path, name and temp path, a SevenZip
 * extractor, a mailbox name, status text, and lists of folders and of archive files and folders.
 * Every list and the extractor start null. The class only stores references, so creating, filling
 * and releasing them is left to its callers.
 */
using System.Collections.Generic;
namespace RenbeRel
{
    public class sourceFileList
    {
        private string _filePath; public string FilePath { get { return _filePath; } set { _filePath = value; } }
        private string _fileName; public string FileName { get { return _fileName; } set { _fileName = value; } }
        private string _tempPath; public string tempPath { get { return _tempPath; } set { _tempPath = value; } }
        private SevenZip.SevenZipExtractor _zipfile; public SevenZip.SevenZipExtractor zipfile { get { return _zipfile; } set { _zipfile = value; } }
        private List<clsFolderList> _folderList; public List<clsFolderList> FolderList { get { return _folderList; } set { _folderList = value; } }
        private List<OLMFileInfo> _olmfileInfo; public List<OLMFileInfo> olmfileInfo { get { return _olmfileInfo; } set { _olmfileInfo = value; } }
        private List<OLMFolderInfo> _olmfolderInfo; public List<OLMFolderInfo> olmfolderInfo { get { return _olmfolderInfo; } set { _olmfolderInfo = value; } }
        private string _mailbox; public string Mailbox { get { return _mailbox; } set { _mailbox = value; } }
        private string _status; public string Status { get { return _status; } set { _status = value; } }
    }
}// class
