/*
 * Pairs one archive folder, given by its path and SevenZip entry, with a WinForms TreeNode and a
 * tree path string; the two paths are stored apart, and neither is derived from the other.
 */
namespace RenbeRel
{
    public class OLMFolderInfo
    {
        private string _folderPath; public string FolderPath { get { return _folderPath; } set { _folderPath = value; } }
        private SevenZip.ArchiveFileInfo _entry; public SevenZip.ArchiveFileInfo entry { get { return _entry; } set { _entry = value; } }
        private string _folderTreePath; public string FolderTreePath { get { return _folderTreePath; } set { _folderTreePath = value; } }
        private System.Windows.Forms.TreeNode _treeNode; public System.Windows.Forms.TreeNode TreeNode { get { return _treeNode; } set { _treeNode = value; } }
    }
}// class
