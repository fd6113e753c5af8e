/*
 * Describes one mailbox folder from an Aspose.Email PST store, together with the WinForms TreeNode
 * that shows it, its full path, its loaded messages and their header rows.
 */
using System.Collections.Generic;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using System.Windows.Forms;

namespace RenbeRel
{
    public class clsFolderList
    {
        public string currentFilePath;

        private FolderInfo _folderInfo; public FolderInfo folderInfo { get { return _folderInfo; } set { _folderInfo = value; } }
        private TreeNode _treeNode; public TreeNode TreeNode { get { return _treeNode; } set { _treeNode = value; } }

        private string _fullPath; public string FullPath { get { return _fullPath; } set { _fullPath = value; } }
        private List<MapiMessage> _messageList; public List<MapiMessage> MessageList { get { return _messageList; } set { _messageList = value; } }
        private List<clsMessageHeader> _messageHeaderList; public List<clsMessageHeader> MessageHeaderList { get { return _messageHeaderList; } set { _messageHeaderList = value; } }
        /// <summary>
        /// Set by callers rather than counted from either list, so it can differ from the size of
        /// MessageList or MessageHeaderList.
        /// </summary>
        private int _messageCount; public int messageCount { get { return _messageCount; } set { _messageCount = value; } }

    }

}// class
