using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections;

namespace RenbeRel
{
    #region Icon Reader
    public class IconReader
    {
        /// <summary>
        /// Options to specify the size of icons to return.
        /// </summary>
        public enum IconSize
        {
            /// <summary>
            /// Specify large icon - 32 pixels by 32 pixels.
            /// </summary>
            Large = 0,
            /// <summary>
            /// Specify small icon - 16 pixels by 16 pixels.
            /// </summary>
            Small = 1
        }

        /// <summary>
        /// Options to specify whether folders should be in the open or closed state.
        /// </summary>
        public enum FolderType
        {
            /// <summary>
            /// Specify open folder.
            /// </summary>
            Open = 0,
            /// <summary>
            /// Specify closed folder.
            /// </summary>
            Closed = 1
        }

        /// <summary>
        /// Returns an icon for a given file - indicated by the name parameter.
        /// </summary>
        /// <param name="name">Pathname for file.</param>
        /// <param name="size">Large or small</param>
        /// <param name="linkOverlay">Whether to include the link icon</param>
        /// <returns>System.Drawing.Icon</returns>
        public static System.Drawing.Icon GetFileIcon(string name, IconSize size, bool linkOverlay)
        {
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            if (true == linkOverlay) flags += Shell32.SHGFI_LINKOVERLAY;

            /* Check the size specified for return. */
            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON;
            }
            else
            {
                flags = flags;
            }

            Shell32.SHGetFileInfo(name,
                Shell32.FILE_ATTRIBUTE_NORMAL,
                ref shfi,
                (uint)Marshal.SizeOf(shfi),
                flags);

            // Copy (clone) the returned icon to a new object, thus allowing us to clean-up properly
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
            User32.DestroyIcon(shfi.hIcon);     // Cleanup
            return icon;
        }

        /// <summary>
        /// Used to access system folder icons.
        /// </summary>
        /// <param name="size">Specify large or small icons.</param>
        /// <param name="folderType">Specify open or closed folder.</param>
        /// <returns>System.Drawing.Icon</returns>
        public static System.Drawing.Icon GetFolderIcon(IconSize size, FolderType folderType)
        {
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

            if (FolderType.Open == folderType)
            {
                flags += Shell32.SHGFI_OPENICON;
            }

            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON;
            }
            else
            {
                flags = flags;
            }

            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            Shell32.SHGetFileInfo(null,
                Shell32.FILE_ATTRIBUTE_DIRECTORY,
                ref shfi,
                (uint)Marshal.SizeOf(shfi),
                flags);

            // Now clone the returned icon, so that it can be cleaned up
            Icon _icon = System.Drawing.Icon.FromHandle(shfi.hIcon);
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
            User32.DestroyIcon(shfi.hIcon);     // Now destroy the original icon
            return icon;
        }
    }
    #endregion

    #region User 32
    public class User32
    {
        /// <summary>
        /// Provides access to function required to delete handle. This method is used internally
        /// and is not required to be called separately.
        /// </summary>
        /// <param name="hIcon">Pointer to icon handle.</param>
        /// <returns>N/A</returns>
        [DllImport("user32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }
    #endregion

    #region Icon List Manager
    public class IconListManager
    {
        private Hashtable FileIndexList;
        private ArrayList ImageList;
        private bool LargeSmallIconMode;
        private IconReader.IconSize IconSize;

        public IconListManager(System.Windows.Forms.ImageList imageList, IconReader.IconSize iconSize)
        {
            FileIndexList = new Hashtable();
            ImageList = new ArrayList();
            ImageList.Add(imageList);
            IconSize = iconSize;
        }

        public IconListManager(System.Windows.Forms.ImageList smallImageList, System.Windows.Forms.ImageList largeImageList)
        {
            FileIndexList = new Hashtable();
            ImageList = new ArrayList();
            ImageList.Add(smallImageList);
            ImageList.Add(largeImageList);
            LargeSmallIconMode = true;
        }

        private void AddToList(string fileExtension, int imageListIndex)
        {
            FileIndexList.Add(fileExtension, imageListIndex);
        }

        public int AddFileIcon(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
                throw new System.IO.FileNotFoundException("File not found.");

            string[] sections = filePath.Split('.');
            string extension = (string)sections.GetValue(sections.GetUpperBound(0));

            if (FileIndexList.ContainsKey(extension.ToUpper()))
                return (int)FileIndexList[extension.ToUpper()];

            int imageIndex = ((System.Windows.Forms.ImageList)ImageList[0]).Images.Count;

            // The image list keeps its own copy of each icon: the read icon is disposed once added.
            if (!LargeSmallIconMode)
            {
                using (System.Drawing.Icon icon = IconReader.GetFileIcon(filePath, IconSize, false))
                {
                    ((System.Windows.Forms.ImageList)ImageList[0]).Images.Add(icon);
                }
            }
            else
            {
                using (System.Drawing.Icon small = IconReader.GetFileIcon(filePath, IconReader.IconSize.Small, false))
                {
                    ((System.Windows.Forms.ImageList)ImageList[0]).Images.Add(small);
                }
                using (System.Drawing.Icon large = IconReader.GetFileIcon(filePath, IconReader.IconSize.Large, false))
                {
                    ((System.Windows.Forms.ImageList)ImageList[1]).Images.Add(large);
                }
            }

            AddToList(extension.ToUpper(), imageIndex);

            return imageIndex;
        }

        public void ClearLists()
        {
            foreach (System.Windows.Forms.ImageList imageList in ImageList)
            {
                imageList.Images.Clear();
            }
            FileIndexList.Clear();
        }
    }
    #endregion
}
