/*
 * Exports mail folders from one or more source stores, opened with Aspose PersonalStorage, into a
 * destination folder, using the format chosen in a Windows Forms dialog. On load the dialog fills
 * an option list and builds a checkbox folder tree from sourceFileListData. The user then picks a
 * destination, and a timestamped subfolder is created for it at once. The export button runs
 * LoadData on a BackgroundWorker. LoadData walks the checked folders of each source file, extracts
 * each message and can filter it by delivery date. Depending on ExportType it writes to a new
 * PersonalStorage file, ExportNSFLib, CSV files, one file per item, a compressed archive or mbox
 * files. Worker-side UI updates go through Invoke, and the cancelProc field is the shared stop
 * flag that the close handlers set and the message loops poll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Microsoft.Win32;
using BrightIdeasSoftware;

namespace RenbeRel
{
	/// <summary>
	/// Holds the export state in fields that LoadData and its helpers share, so helper calls depend
	/// on what LoadData assigned just before. One example is DestinationStoreName, which getPSTPath
	/// reads.
	/// </summary>
	public class SaveData : Form
	{
		/// <summary>
		/// Lowercased option string compared against string-table values to pick the LoadData
		/// branch. The constructor, the Load handler, the radio-button handlers and the option list
		/// selection all overwrite it.
		/// </summary>
		private string ExportType;
		private string DestinationFolderPath;
		/// <summary>
		/// Only read by the cancel and closing handlers, which try to suspend it when its state
		/// reads as Running.
		/// </summary>
		private Thread workerThread;
		private ThreadStart workerObject;
		/// <summary>
		/// Source store of the file currently being exported. LoadData assigns it inside a using
		/// block, so it is disposed after each source file.
		/// </summary>
		private PersonalStorage sourcePst;
		/// <summary>
		/// Destination store opened by CreatePST. AddFolder and SearchFolders walk it, and
		/// ReleaseStore disposes it.
		/// </summary>
		private PersonalStorage curPstFile;
		/// <summary>
		/// Destination folder that the store-copy branch adds messages to. SearchFolders sets it
		/// and also returns it.
		/// </summary>
		private FolderInfo rootFolderInfo;
		private string selectedFolderPath;
		/// <summary>
		/// Counter that getPSTPath appends to split file names. It is only ever incremented, so
		/// numbering continues across source files within one dialog session.
		/// </summary>
		private int CreatePstCnts;
		/// <summary>
		/// Name computed by getPSTPath. CreatePST always takes its display name from here rather
		/// than from its own argument, so getPSTPath must run first.
		/// </summary>
		private string PSTstrName;
		private string exportFileName;
		/// <summary>
		/// Path of the destination file currently being written. The split check reads this file's
		/// size on disk.
		/// </summary>
		private string DestinationFilePath;
		/// <summary>
		/// Stop flag: 1 makes every message loop break at its next check. The export button resets
		/// it to 0, and the cancel and closing handlers set it to 1.
		/// </summary>
		private int cancelProc;
		/// <summary>
		/// Split threshold in bytes, computed from the selected size. For example, 2 in the size
		/// box gives 2 * 1024 * 1024 * 1024 = 2147483648.
		/// </summary>
		private long glfilesize;
		private string currentFileName;
		private StreamWriter logWriter;
		/// <summary>
		/// True between MouseDown and MouseUp. While it is set, MouseMove drags the form.
		/// </summary>
		private bool formDragging;
		private Point lastLocation;
		/// <summary>
		/// Cursor offset within the form at the moment MouseDown occurred.
		/// </summary>
		private Point oldStartPosition;
		/// <summary>
		/// Flat list of every folder node that LoadFolderTree created, across all source files.
		/// IsNodeChecked searches it by FullPath to decide whether a folder is exported.
		/// </summary>
		private List<TreeNode> tempTreeView;
		/// <summary>
		/// Export options shown as rows in optionListView. The Load handler fills it.
		/// </summary>
		private List<ExportDataOption> llstCategories;
		/// <summary>
		/// Created anew for each source file in the per-item branch. It is used only by the two
		/// document-conversion options.
		/// </summary>
		private DocumentConverter documentConverter;

		private IContainer components;
		private TextBox DestinationFolderTxtBox1;
		private GroupBox DataExpGrpbx;
		private GroupBox destGrpbx;
		private LinkLabel destLinkLabel;
		private Button Bt_DestBrowseFolder;
		private Button btn_ExportNow;
		private Button checkFrm;
		private ProgressBar progressBar1;
		private Label lblMessageExport;
		private FolderBrowserDialog folderBrowserDialog1;
		private LinkLabel progressLbl;
		private TreeView FolderTree;
		private StatusStrip statusStrip1;
		private Panel separatorPanel;
		private ImageList imageList1;
		private RadioButton rbPSTFiles;
		private RadioButton rbMBOX;
		private RadioButton rbHTML;
		private RadioButton rbLDF;
		private RadioButton rbMBOXRD;
		private RadioButton contDataRB;
		private LinkLabel optionsLinkLabel;
		private RadioButton rbEML;
		private RadioButton rbMSG;
		private CheckBox checkSplit;
		private Label lblGB;
		private GroupBox pstDestOptionsGrpbx;
		private Label lblMaxSize;
		private ComboBox maxSize;
		private CheckBox CreateMange;
		private GroupBox progressGrpbx;
		private RadioButton rbOST;
		private Panel loadingPNL;
		private MRG.Controls.UI.LoadingCircle loadingCircle1;
		private Label lblLoading;
		private GroupBox dateGrpbx;
		private CheckBox chkDates;
		private Label lblTo;
		private Label lblFrom;
		private DateTimePicker dateTo;
		private DateTimePicker dateFrom;
		private FastObjectListView optionListView;
		private OLVColumn colExportOption;
		private OLVColumn colExportDesc;
		private Panel headerPanel;
		private PictureBox logoPictureBox;
		private PictureBox bannerPictureBox;

		public TreeView treeView { get; set; }

		/// <summary>
		/// Compared against string-table values in LoadData. When it does not match, each folder is
		/// cut off after 30 messages and an information message is shown before the export starts.
		/// </summary>
		public string SoftwareAs { get; set; }

		public string DestinationStoreName { get; set; }

		/// <summary>
		/// Set per source file by LoadData. PersonalStorage.FromFile opens it.
		/// </summary>
		public string SourceFilePath { get; set; }

		/// <summary>
		/// Folder entries of the current source file. LoadFolderTree and LoadData both reassign it
		/// from sourceFileListData.
		/// </summary>
		public List<clsFolderList> FolderList { get; set; }

		public Product pd { get; set; }

		public List<OLMFolderInfo> olmfolderInfo { get; set; }

		public List<OLMFileInfo> olmfileInfo { get; set; }

		public SevenZip.SevenZipExtractor zipfile { get; set; }

		/// <summary>
		/// List of source files with their folder lists. LoadData does nothing when it is null.
		/// </summary>
		public List<sourceFileList> sourceFileListData { get; set; }

		/// <summary>
		/// Scratch folder for intermediate files: temporary EML files in the mbox branch, temporary
		/// message files for document conversion, and the archive staging folder.
		/// </summary>
		public string tempPath { get; set; }

		/// <summary>
		/// Sets ExportType to the same default as the Load handler. That default is the value that
		/// selects the mbox branch of LoadData.
		/// </summary>
		public SaveData()
		{
			this.ExportType = SaveData.LoadString(29776);
			this.selectedFolderPath = "";
			this.oldStartPosition = new Point(0, 0);
			this.tempTreeView = new List<TreeNode>();
			this.llstCategories = new List<ExportDataOption>();
			this.InitializeComponent();
		}

		/// <summary>
		/// Every UI text, comparison value, file extension and search pattern comes from
		/// SaveDataStrings by numeric id. The ids are opaque keys, so equal ids always mean the
		/// same string.
		/// </summary>
		private static string LoadString(int id)
		{
			return SaveDataStrings.GetString(id);
		}

		/// <summary>
		/// Records where inside the form the button went down, so the drag keeps that point under
		/// the cursor.
		/// </summary>
		private void SaveData_MouseDown(object o, MouseEventArgs e)
		{
			this.formDragging = true;
			this.oldStartPosition = new Point(e.X, e.Y);
		}

		private void SaveData_MouseUp(object o, MouseEventArgs e)
		{
			this.formDragging = false;
		}

		/// <summary>
		/// Converts the cursor to screen coordinates and subtracts the grab offset. For example, a
		/// grab at (10, 5) and a cursor at screen (300, 200) put the form at (290, 195).
		/// </summary>
		private void SaveData_MouseMove(object o, MouseEventArgs e)
		{
			if (this.formDragging)
			{
				Point point = base.PointToScreen(e.Location);
				this.Location = new Point(point.X - this.oldStartPosition.X, point.Y - this.oldStartPosition.Y);
			}
		}

		/// <summary>
		/// Returns true when a COM type can be resolved. It first tries a fixed ProgID, then falls
		/// back to a version-suffixed ProgID built from the highest numeric subkey under a
		/// current-user registry key. Any exception yields false.
		/// </summary>
		private bool CheckOutlook()
		{
			Type typeFromProgID = null;
			try
			{
				typeFromProgID = Type.GetTypeFromProgID(SaveData.LoadString(29788), false);
				if (typeFromProgID == null)
				{
					RegistryKey registryKey = null;
					try
					{
						registryKey = Registry.CurrentUser.OpenSubKey(SaveData.LoadString(29830), false);
						if (registryKey != null)
						{
							double highestVersion = 0.0;
							double version = 0.0;
							string[] subKeyNames = registryKey.GetSubKeyNames();
							for (int i = 0; i < subKeyNames.Length; i++)
							{
								// TryParse leaves version at 0 for names that are not numbers, so
								// those subkeys never win. For example, subkeys "3.0", "x" and
								// "5.5" give a highest value of 5.5.
								double.TryParse(subKeyNames[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out version);
								if (version > highestVersion)
								{
									highestVersion = version;
								}
							}
							registryKey.Close();
							if (highestVersion != 0.0)
							{
								// The version is printed with the current culture, then one string
								// is replaced by another to form the ProgID suffix. The suffix
								// therefore depends on how the double formats, for example whether
								// 5.0 prints as "5".
								typeFromProgID = Type.GetTypeFromProgID(SaveData.LoadString(29884) + highestVersion.ToString().Replace(SaveData.LoadString(2108), SaveData.LoadString(11402)), false);
							}
						}
					}
					catch
					{
						// Closes the key only on the failure path; the success path closes it
						// after the scan.
						if (registryKey != null)
						{
							registryKey.Close();
						}
					}
				}
			}
			catch
			{
			}
			return typeFromProgID != null;
		}

		/// <summary>
		/// Reset cancelProc first, so that a stop flag left over from an earlier run does not end
		/// the new run at its first message.
		/// </summary>
		private void btn_ExportNow_Click(object sender, EventArgs e)
		{
			try
			{
				this.cancelProc = 0;
				if (this.DestinationFolderPath == "" || this.DestinationFolderPath == null)
				{
					MessageBox.Show(SaveData.LoadString(29928), this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if (this.btn_ExportNow.Text == SaveData.LoadString(30002))
				{
					// The message is informational only; the export still starts and LoadData
					// applies the 30-message limit.
					if (this.SoftwareAs != SaveData.LoadString(30028))
					{
						MessageBox.Show(SaveData.LoadString(30040), this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					try
					{
						// No RunWorkerCompleted handler is attached. LoadData re-enables the UI
						// itself, and an exception escaping DoWork would be lost silently.
						BackgroundWorker backgroundWorker = new BackgroundWorker();
						backgroundWorker.DoWork += this.LoadData;
						backgroundWorker.RunWorkerAsync();
					}
					catch (Exception)
					{
					}
				}
				else
				{
					base.Close();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Both bounds are exclusive. A message delivered exactly at the From picker's value is
		/// skipped, and the picker values include their time of day.
		/// </summary>
		private bool checkDate(DateTime checkDate, DateTime startDate, DateTime ednDate)
		{
			return startDate < checkDate && checkDate < ednDate;
		}

		/// <summary>
		/// Returns the Checked state of the first node in tempTreeView with the same FullPath. It
		/// returns false when no node matches, so folders missing from the tree are never exported.
		/// </summary>
		private bool IsNodeChecked(string nodePath)
		{
			bool result = false;
			foreach (TreeNode treeNode in this.tempTreeView)
			{
				if (treeNode.FullPath == nodePath)
				{
					if (treeNode.Checked)
					{
						result = true;
						break;
					}
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Sets Checked on every descendant, depth first; a node with no children ends the
		/// recursion. Each assignment also raises AfterCheck again, so subtrees get re-walked from
		/// the event handler.
		/// </summary>
		private bool UpdateCheckedStatus(TreeNode treeNode, bool isChecked)
		{
			if (treeNode.Nodes.Count == 0)
			{
				return false;
			}
			foreach (TreeNode childNode in treeNode.Nodes)
			{
				childNode.Checked = isChecked;
				if (this.UpdateCheckedStatus(childNode, isChecked))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// BeginUpdate and EndUpdate go through Invoke. On the UI thread this runs synchronously
		/// and suppresses redraws while the check state cascades to the children.
		/// </summary>
		private void FolderTree_AfterCheck(object o, TreeViewEventArgs e)
		{
			this.FolderTree.Invoke(new MethodInvoker(this.FolderTree_BeginUpdate));
			if (e.Node.Checked)
			{
				this.UpdateCheckedStatus(e.Node, true);
			}
			else
			{
				this.UpdateCheckedStatus(e.Node, false);
			}
			this.FolderTree.Invoke(new MethodInvoker(this.FolderTree_EndUpdate));
		}

		/// <summary>
		/// Gathers the archive entries of olmfileInfo whose FolderPath equals the argument exactly
		/// and whose lowercased FileName contains a fixed string. It returns an empty list when
		/// nothing matches.
		/// </summary>
		private List<SevenZip.ArchiveFileInfo> GetFilesinFolder(string FolderPath)
		{
			List<SevenZip.ArchiveFileInfo> list = new List<SevenZip.ArchiveFileInfo>();
			using (List<OLMFileInfo>.Enumerator enumerator = this.olmfileInfo.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					OLMFileInfo olmfileInfo = enumerator.Current;
					if (FolderPath == olmfileInfo.FolderPath && olmfileInfo.FileName.ToLower().Contains(SaveData.LoadString(11408)))
					{
						list.Add(olmfileInfo.entry);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// True only when some FolderList entry's tree node has the same FullPath and is checked.
		/// It returns false when FolderList is null.
		/// </summary>
		private bool CheckNodePath(TreeNode node)
		{
			bool result = false;
			if (this.FolderList != null)
			{
				using (List<clsFolderList>.Enumerator enumerator = this.FolderList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						clsFolderList clsFolderList = enumerator.Current;
						if (node.FullPath == clsFolderList.TreeNode.FullPath && clsFolderList.TreeNode.Checked)
						{
							result = true;
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Best-effort removal: files first, then subfolders when recursive is set, then the folder
		/// itself. Each failure is swallowed, so it can return true while content remains. It
		/// returns false only when the folder is missing or an unexpected error escapes.
		/// </summary>
		public static bool EraseDirectory(string folderPath, bool recursive)
		{
			try
			{
				if (!Directory.Exists(folderPath))
				{
					return false;
				}
				try
				{
					foreach (string path in Directory.GetFiles(folderPath))
					{
						try
						{
							File.Delete(path);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				if (recursive)
				{
					try
					{
						foreach (string subFolder in Directory.GetDirectories(folderPath))
						{
							try
							{
								SaveData.EraseDirectory(subFolder, recursive);
							}
							catch
							{
							}
						}
					}
					catch
					{
					}
				}
				try
				{
					// Directory.Delete is not recursive here, so it fails quietly if anything
					// survived the steps above.
					Directory.Delete(folderPath);
				}
				catch
				{
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Appends each usable segment of pathToAdd to basePath. It splits on both slash kinds and
		/// drops empty, space-or-dot-only and rooted segments. For example, CombinePath(@"C:\out",
		/// @"\Top\..\Inbox") keeps only Top and Inbox and gives C:\out\Top\Inbox. Because ".." and
		/// drive segments are dropped, the result never leaves basePath.
		/// </summary>
		private string CombinePath(string basePath, string pathToAdd)
		{
			string combinedPath = basePath;
			char[] separator = new char[]
			{
				'\\',
				'/'
			};
			using (IEnumerator<string> enumerator = pathToAdd.Split(separator).Where(segment => !string.IsNullOrEmpty(segment) && segment.Trim(new char[] { ' ', '.' }).Length != 0 && !Path.IsPathRooted(segment)).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string path = enumerator.Current;
					combinedPath = Path.Combine(combinedPath, path);
				}
			}
			return combinedPath;
		}

		/// <summary>
		/// Runs on the BackgroundWorker thread. For each source file it opens the store and sends
		/// the checked folders through one export branch chosen by ExportType. It then restores the
		/// UI and opens the destination, unless cancelProc stopped the run.
		/// </summary>
		public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			if (this.sourceFileListData != null)
			{
				try
				{
					// Stays 1 only if reading the size box is skipped. The delegate's assignment
					// is visible afterward because Invoke waits for it to finish.
					int maxSizeGB = 1;
					// Disables every input so that nothing changes while the worker reads the tree
					// and options. The else branch covers a direct call on the UI thread.
					if (this.btn_ExportNow.InvokeRequired)
					{
						this.btn_ExportNow.Invoke(new MethodInvoker(delegate()
						{
							this.btn_ExportNow.Enabled = false;
							this.FolderTree.Enabled = false;
							this.DataExpGrpbx.Enabled = false;
							this.pstDestOptionsGrpbx.Enabled = false;
							this.optionListView.Enabled = false;
							// Read from the drop-down's text. In the UI thread branch a
							// non-numeric value throws and is reported by the outer catch.
							maxSizeGB = Convert.ToInt32(this.maxSize.Text);
							this.loadingPNL.Visible = true;
							this.loadingCircle1.Active = true;
						}));
					}
					else
					{
						this.btn_ExportNow.Enabled = false;
						this.DataExpGrpbx.Enabled = false;
						this.pstDestOptionsGrpbx.Enabled = false;
						this.FolderTree.Enabled = false;
						this.optionListView.Enabled = false;
						maxSizeGB = Convert.ToInt32(this.maxSize.Text);
						this.loadingPNL.Visible = true;
						this.loadingCircle1.Active = true;
					}
					foreach (sourceFileList sourceFileList in this.sourceFileListData)
					{
						// These shared fields are read later by getPSTPath, CreatePST and the
						// file-name builders for this source file.
						this.SourceFilePath = sourceFileList.FilePath;
						this.DestinationStoreName = sourceFileList.FileName;
						this.FolderList = sourceFileList.FolderList;
						if (this.FolderList != null)
						{
							// The store is disposed at the end of each file. The first two
							// ExportType tests below are separate if statements, while the CSV,
							// per-item and mbox tests form one else-if chain.
							using (PersonalStorage personalStorage = this.sourcePst = PersonalStorage.FromFile(this.SourceFilePath))
							{
								// Store-copy branch: builds a new PersonalStorage file per source
								// file, recreates each checked folder path in it and copies the
								// messages across.
								if (this.ExportType == SaveData.LoadString(24382))
								{
									// getPSTPath must run before CreatePST, because it sets
									// PSTstrName and DestinationFilePath, which CreatePST and the
									// split check read.
									this.CreatePST(this.getPSTPath(this.DestinationFolderPath), this.DestinationStoreName);
									foreach (clsFolderList chkfolder in this.FolderList)
									{
										if (!this.IsNodeChecked(chkfolder.FullPath))
										{
											continue;
										}
										try
										{
											FolderInfo folderx = this.sourcePst.GetFolderById(chkfolder.folderInfo.EntryId);
											if (folderx == null)
											{
												continue;
											}
											string chkthisfolderpath = folderx.RetrieveFullPath();
											// The folder path is created in the destination before
											// the empty-folder check, so empty source folders
											// still appear there. SearchFolders then walks the
											// same path to get the FolderInfo that receives
											// messages.
											this.AddFolder(chkthisfolderpath, folderx.ContainerClass);
											this.rootFolderInfo = this.SearchFolders(chkthisfolderpath);
											if (folderx.ContentCount <= 0)
											{
												continue;
											}
											try
											{
												if (this.progressLbl.InvokeRequired)
												{
													this.progressLbl.Invoke(new MethodInvoker(delegate()
													{
														this.progressLbl.Text = SaveData.LoadString(11450);
													}));
												}
												else
												{
													this.progressLbl.Text = SaveData.LoadString(11450);
												}
												int cnt = 0;
												if (this.progressBar1.InvokeRequired)
												{
													this.progressBar1.Invoke(new MethodInvoker(delegate()
													{
														// Setting the maximum to ContentCount + 2 keeps
														// progressBar1.Value = cnt in range, since cnt never
														// exceeds the folder's message count.
														this.progressBar1.Maximum = folderx.ContentCount + 2;
														this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
													}));
												}
												else
												{
													this.progressBar1.Maximum = folderx.ContentCount + 2;
													this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
												}
												IEnumerable<MessageInfo> enumerable = folderx.EnumerateMessages();
												int contentCount = folderx.ContentCount;
												int chkpstcount = 0;
												foreach (MessageInfo messageInfo in enumerable)
												{
													if (this.cancelProc == 1)
													{
														break;
													}
													// Checks the output size only once every 51 messages
													// per folder, and not at all when the size is 0. The
													// file can therefore grow past the limit by up to
													// that many messages before a new one is started.
													if (this.checkSplit.Checked)
													{
														chkpstcount++;
														if (maxSizeGB != 0 && chkpstcount > 50)
														{
															this.glfilesize = maxSizeGB * 1024L * 1024L * 1024L;
															// When the current file has reached the threshold,
															// the store is closed and the next numbered file is
															// created. The same folder path is rebuilt in it so
															// that copying continues into the matching folder.
															if (this.glfilesize > 0 && new FileInfo(this.DestinationFilePath).Length >= this.glfilesize)
															{
																this.ReleaseStore();
																this.CreatePST(this.getPSTPath(this.selectedFolderPath), this.DestinationStoreName);
																this.AddFolder(chkthisfolderpath, folderx.ContainerClass);
																this.rootFolderInfo = this.SearchFolders(chkthisfolderpath);
															}
															chkpstcount = 0;
														}
													}
													// When SoftwareAs differs from this value, the loop
													// stops once cnt reaches 30. Because cnt also counts
													// date-filtered messages, fewer than 30 may actually
													// be copied.
													if (this.SoftwareAs != SaveData.LoadString(30028) && cnt > 29)
													{
														break;
													}
													try
													{
														// A message that fails to extract or add is skipped
														// without incrementing cnt, so progress can stay
														// below ContentCount.
														MapiMessage mapiMessage = this.sourcePst.ExtractMessage(messageInfo);
														bool skipMessage = false;
														if (this.chkDates.Checked)
														{
															if (this.checkDate(mapiMessage.DeliveryTime, this.dateFrom.Value, this.dateTo.Value))
															{
																skipMessage = false;
															}
															else
															{
																skipMessage = true;
															}
														}
														if (!skipMessage)
														{
															// Messages outside the date range are counted but
															// not added.
															this.rootFolderInfo.AddMessage(mapiMessage);
														}
														cnt++;
														if (this.lblMessageExport.InvokeRequired)
														{
															this.lblMessageExport.Invoke(new MethodInvoker(delegate()
															{
																this.progressBar1.Value = cnt;
																if (mapiMessage.Subject != null)
																{
																	this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11384) + contentCount.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
																}
															}));
														}
														else if (mapiMessage.Subject != null)
														{
															this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11384) + contentCount.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
														}
													}
													catch
													{
													}
												}
											}
											catch
											{
											}
										}
										catch
										{
										}
									}
									// Closes this source file's destination store before the using
									// block disposes the source.
									this.ReleaseStore();
								}
								// Library branch: ExportNSFLib opens a session and initializes
								// output named after the store. Each checked folder must be
								// accepted by set_notes_folder, otherwise it is skipped.
								// disconnect runs only when initSession succeeded.
								if (this.ExportType == SaveData.LoadString(30226))
								{
									try
									{
										ExportNSFLib exportNSFLib = new ExportNSFLib();
										if (exportNSFLib.initSession(""))
										{
											exportNSFLib.destonationPath = this.DestinationFolderPath;
											if (exportNSFLib.BasicFirstTimeInit(this.DestinationStoreName))
											{
												foreach (clsFolderList chkfolder in this.FolderList)
												{
													if (!this.IsNodeChecked(chkfolder.FullPath))
													{
														continue;
													}
													try
													{
														FolderInfo folderx = this.sourcePst.GetFolderById(chkfolder.folderInfo.EntryId);
														if (folderx == null)
														{
															continue;
														}
														string chkthisfolderpath = folderx.RetrieveFullPath();
														if (!exportNSFLib.set_notes_folder(chkthisfolderpath))
														{
															continue;
														}
														try
														{
															if (this.progressLbl.InvokeRequired)
															{
																this.progressLbl.Invoke(new MethodInvoker(delegate()
																{
																	this.progressLbl.Text = SaveData.LoadString(11450);
																}));
															}
															else
															{
																this.progressLbl.Text = SaveData.LoadString(11450);
															}
															int cnt = 0;
															if (this.progressBar1.InvokeRequired)
															{
																this.progressBar1.Invoke(new MethodInvoker(delegate()
																{
																	this.progressBar1.Maximum = folderx.ContentCount + 2;
																	this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
																}));
															}
															else
															{
																this.progressBar1.Maximum = folderx.ContentCount + 2;
																this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
															}
															IEnumerable<MessageInfo> enumerable = folderx.EnumerateMessages();
															foreach (MessageInfo messageInfo in enumerable)
															{
																if (this.cancelProc == 1)
																{
																	break;
																}
																// Here the limit applies when the lowercased
																// SoftwareAs differs from string 26124; the
																// store-copy branch compares against a different
																// value. Past that point, 30 messages per folder is
																// the cap.
																if (this.SoftwareAs.ToLower() != SaveData.LoadString(26124) && cnt > 29)
																{
																	break;
																}
																try
																{
																	MapiMessage mapiMessage = this.sourcePst.ExtractMessage(messageInfo);
																	if (mapiMessage != null)
																	{
																		bool skipMessage = false;
																		if (this.chkDates.Checked)
																		{
																			if (this.checkDate(mapiMessage.DeliveryTime, this.dateFrom.Value, this.dateTo.Value))
																			{
																				skipMessage = false;
																			}
																			else
																			{
																				skipMessage = true;
																			}
																		}
																		if (!skipMessage)
																		{
																			// Routes by a lowercase substring of the message
																			// class, and the first match wins. The two tested
																			// values go to contact and calendar handling, and
																			// everything else is sent as mail.
																			if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10316)))
																			{
																				MapiContact mapiContact = (MapiContact)mapiMessage.ToMapiMessageItem();
																				if (mapiContact != null)
																				{
																					exportNSFLib._set_contact(mapiContact);
																				}
																			}
																			else if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10354)))
																			{
																				MapiCalendar mapiCalendar = (MapiCalendar)mapiMessage.ToMapiMessageItem();
																				if (mapiCalendar != null)
																				{
																					exportNSFLib._set_calendar(mapiCalendar, "");
																				}
																			}
																			else
																			{
																				exportNSFLib._set_mail(mapiMessage);
																			}
																		}
																		// Counted even when the date filter skipped the
																		// message, matching the progress behaviour of the
																		// other branches.
																		cnt++;
																		if (this.lblMessageExport.InvokeRequired)
																		{
																			this.lblMessageExport.Invoke(new MethodInvoker(delegate()
																			{
																				this.progressBar1.Value = cnt;
																				if (mapiMessage.Subject != null)
																				{
																					this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
																				}
																			}));
																		}
																		else if (mapiMessage.Subject != null)
																		{
																			this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
																		}
																	}
																}
																catch
																{
																}
															}
														}
														catch
														{
														}
													}
													catch
													{
													}
												}
											}
											// Reached even when BasicFirstTimeInit fails, so the
											// session is still closed.
											exportNSFLib.disconnect();
										}
									}
									catch (Exception)
									{
									}
								}
								// CSV branch: each checked, non-empty folder gets its own
								// directory, mirrored under the destination, and a CSV file named
								// after the last segment of that path.
								if (this.ExportType == SaveData.LoadString(30236))
								{
									foreach (clsFolderList chkfolder in this.FolderList)
									{
										if (!this.IsNodeChecked(chkfolder.FullPath))
										{
											continue;
										}
										try
										{
											FolderInfo folderx = this.sourcePst.GetFolderById(chkfolder.folderInfo.EntryId);
											if (folderx == null)
											{
												continue;
											}
											string chkthisfolderpath = folderx.RetrieveFullPath();
											if (folderx.ContentCount <= 0)
											{
												continue;
											}
											try
											{
												if (this.progressLbl.InvokeRequired)
												{
													this.progressLbl.Invoke(new MethodInvoker(delegate()
													{
														this.progressLbl.Text = SaveData.LoadString(11450);
													}));
												}
												else
												{
													this.progressLbl.Text = SaveData.LoadString(11450);
												}
												int cnt = 0;
												if (this.progressBar1.InvokeRequired)
												{
													this.progressBar1.Invoke(new MethodInvoker(delegate()
													{
														this.progressBar1.Maximum = folderx.ContentCount + 2;
														this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
													}));
												}
												else
												{
													this.progressBar1.Maximum = folderx.ContentCount + 2;
													this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
												}
												IEnumerable<MessageInfo> enumerable = folderx.EnumerateMessages();
												// CombinePath drops rooted and dot-only segments of
												// the source folder path, so the CSV directory
												// always stays under DestinationFolderPath.
												chkthisfolderpath = this.CombinePath(this.DestinationFolderPath, chkthisfolderpath);
												if (!Directory.Exists(chkthisfolderpath))
												{
													Directory.CreateDirectory(chkthisfolderpath);
												}
												ExportCSVLib createCSV = new ExportCSVLib();
												createCSV.destonationPath = this.DestinationFolderPath;
												createCSV.folderPath = chkthisfolderpath;
												string lastPathSegment = this.GetLastPathSegment(chkthisfolderpath);
												// The header and records are written only if the
												// file opened. CSVClose runs whenever the open
												// succeeded, even after a cancel or a break for the
												// limit.
												if (createCSV.CSVOpen(lastPathSegment))
												{
													if (createCSV.WriteCSVHeader())
													{
														foreach (MessageInfo messageInfo in enumerable)
														{
															if (this.cancelProc == 1)
															{
																break;
															}
															if (this.SoftwareAs.ToLower() != SaveData.LoadString(26124) && cnt > 29)
															{
																break;
															}
															try
															{
																MapiMessage mapiMessage = this.sourcePst.ExtractMessage(messageInfo);
																if (mapiMessage != null)
																{
																	bool skipMessage = false;
																	if (this.chkDates.Checked)
																	{
																		if (this.checkDate(mapiMessage.DeliveryTime, this.dateFrom.Value, this.dateTo.Value))
																		{
																			skipMessage = false;
																		}
																		else
																		{
																			skipMessage = true;
																		}
																	}
																	if (!skipMessage)
																	{
																		// Records are routed by message-class substring:
																		// contacts, calendars and tasks get their own
																		// writers, and anything else is written as mail. cnt
																		// is passed as the record index.
																		if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10316)))
																		{
																			MapiContact mapiContact = (MapiContact)mapiMessage.ToMapiMessageItem();
																			if (mapiContact != null)
																			{
																				createCSV.WriteContactRecord(mapiContact, cnt);
																			}
																		}
																		else if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10354)))
																		{
																			MapiCalendar mapiCalendar = (MapiCalendar)mapiMessage.ToMapiMessageItem();
																			if (mapiCalendar != null)
																			{
																				createCSV.WriteCalendarRecord(mapiCalendar, cnt);
																			}
																		}
																		else if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10418)))
																		{
																			MapiTask mapiTask = (MapiTask)mapiMessage.ToMapiMessageItem();
																			if (mapiTask != null)
																			{
																				createCSV.WriteTaskRecord(mapiTask, cnt);
																			}
																		}
																		else
																		{
																			createCSV.WriteMailRecord(mapiMessage, cnt);
																		}
																	}
																	cnt++;
																	if (this.lblMessageExport.InvokeRequired)
																	{
																		this.lblMessageExport.Invoke(new MethodInvoker(delegate()
																		{
																			this.progressBar1.Value = cnt;
																			if (mapiMessage.Subject != null)
																			{
																				this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
																			}
																		}));
																	}
																	else if (mapiMessage.Subject != null)
																	{
																		this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
																	}
																}
															}
															catch
															{
															}
														}
													}
													createCSV.CSVClose();
												}
											}
											catch
											{
											}
										}
										catch
										{
										}
									}
								}
								else if (this.ExportType == SaveData.LoadString(30246) || this.ExportType == SaveData.LoadString(30256) || this.ExportType == SaveData.LoadString(30266) || this.ExportType == SaveData.LoadString(30276) || this.ExportType == SaveData.LoadString(30286) || this.ExportType == SaveData.LoadString(7152) || this.ExportType == SaveData.LoadString(30298) || this.ExportType == SaveData.LoadString(7164) || this.ExportType == SaveData.LoadString(7194) || this.ExportType == SaveData.LoadString(30308) || this.ExportType == SaveData.LoadString(30318))
								{
									// Per-item branch for the eleven option values above. Each
									// message becomes one file named by its position counter
									// within the folder, and the file format depends on both the
									// item type and the option.
									PDFCreator pdfcreator = new PDFCreator();
									pdfcreator.tempPath = this.tempPath;
									try
									{
										// documentConverter is assigned before Initialize runs, so
										// it is non-null even when Initialize throws and the catch
										// swallows the error.
										this.documentConverter = new DocumentConverter();
										this.documentConverter.Initialize();
									}
									catch
									{
									}
									string archiveFolder = "";
									// For this option items go to a staging folder under tempPath,
									// which is compressed and deleted after all folders are done.
									// For every other option they go straight under the
									// destination.
									if (this.ExportType == SaveData.LoadString(30308))
									{
										archiveFolder = this.CombinePath(this.tempPath, SaveData.LoadString(30332));
									}
									foreach (clsFolderList chkfolder in this.FolderList)
									{
										if (!this.IsNodeChecked(chkfolder.FullPath))
										{
											continue;
										}
										try
										{
											FolderInfo folderx = this.sourcePst.GetFolderById(chkfolder.folderInfo.EntryId);
											if (folderx == null)
											{
												continue;
											}
											string chkthisfolderpath = folderx.RetrieveFullPath();
											string itemFolder = "";
											if (this.ExportType == SaveData.LoadString(30308))
											{
												// CleanFolderPath removes a set of strings from the
												// source path before CombinePath appends what
												// remains, so the folder layout on disk follows the
												// cleaned names.
												itemFolder = this.CombinePath(archiveFolder, this.CleanFolderPath(chkthisfolderpath));
											}
											else
											{
												itemFolder = this.CombinePath(this.DestinationFolderPath, this.CleanFolderPath(chkthisfolderpath));
											}
											// CreateDirectory creates any missing parent folders
											// and does nothing when the folder exists.
											Directory.CreateDirectory(itemFolder);
											try
											{
												if (this.progressLbl.InvokeRequired)
												{
													this.progressLbl.Invoke(new MethodInvoker(delegate()
													{
														this.progressLbl.Text = SaveData.LoadString(11450);
													}));
												}
												else
												{
													this.progressLbl.Text = SaveData.LoadString(11450);
												}
												int cnt = 0;
												if (this.progressBar1.InvokeRequired)
												{
													this.progressBar1.Invoke(new MethodInvoker(delegate()
													{
														this.progressBar1.Maximum = folderx.ContentCount + 2;
														this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
													}));
												}
												else
												{
													this.progressBar1.Maximum = folderx.ContentCount + 2;
													this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
												}
												IEnumerable<MessageInfo> enumerable = folderx.EnumerateMessages();
												foreach (MessageInfo messageInfo in enumerable)
												{
													if (this.cancelProc == 1)
													{
														break;
													}
													try
													{
														if (this.SoftwareAs.ToLower() != SaveData.LoadString(26124) && cnt > 29)
														{
															break;
														}
														MapiMessage mapiMessage = this.sourcePst.ExtractMessage(messageInfo);
														if (mapiMessage != null)
														{
															bool skipMessage = false;
															if (this.chkDates.Checked)
															{
																if (this.checkDate(mapiMessage.DeliveryTime, this.dateFrom.Value, this.dateTo.Value))
																{
																	skipMessage = false;
																}
																else
																{
																	skipMessage = true;
																}
															}
															if (!skipMessage)
															{
																string itemFile = "";
																try
																{
																	// Contacts are written as Msg for one option and as
																	// vCard for two others, including the archive
																	// option. For any other option a contact produces no
																	// file, but it is still counted.
																	if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10316)))
																	{
																		MapiContact mapiContact = (MapiContact)mapiMessage.ToMapiMessageItem();
																		if (mapiContact != null)
																		{
																			if (this.ExportType == SaveData.LoadString(30246))
																			{
																				itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30356));
																				mapiContact.Save(itemFile, ContactSaveFormat.Msg);
																			}
																			else if (this.ExportType == SaveData.LoadString(30256) || this.ExportType == SaveData.LoadString(30308))
																			{
																				itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30368));
																				mapiContact.Save(itemFile, ContactSaveFormat.VCard);
																			}
																		}
																	}
																	else if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10354)))
																	{
																		// Calendar items are written as Msg or as ICS, and
																		// the ICS option set includes the archive option.
																		MapiCalendar mapiCalendar = (MapiCalendar)mapiMessage.ToMapiMessageItem();
																		if (mapiCalendar != null)
																		{
																			if (this.ExportType == SaveData.LoadString(30246))
																			{
																				itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30356));
																				mapiCalendar.Save(itemFile, Aspose.Email.Calendar.AppointmentSaveFormat.Msg);
																			}
																			else if (this.ExportType == SaveData.LoadString(30266) || this.ExportType == SaveData.LoadString(30308))
																			{
																				itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30380));
																				mapiCalendar.Save(itemFile, Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
																			}
																		}
																	}
																	else if (mapiMessage.MessageClass.ToLower().Contains(SaveData.LoadString(10418)))
																	{
																		// Task items are always written as Msg, whatever
																		// option is selected.
																		MapiTask mapiTask = (MapiTask)mapiMessage.ToMapiMessageItem();
																		if (mapiTask != null)
																		{
																			itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30356));
																			mapiTask.Save(itemFile, TaskSaveFormat.Msg);
																		}
																	}
																	else if (this.ExportType == SaveData.LoadString(30246))
																	{
																		itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30356));
																		mapiMessage.Save(itemFile);
																	}
																	else if (this.ExportType == SaveData.LoadString(30276) || this.ExportType == SaveData.LoadString(30308))
																	{
																		itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(11366));
																		mapiMessage.Save(itemFile, Aspose.Email.SaveOptions.DefaultEml);
																	}
																	else if (this.ExportType == SaveData.LoadString(30286))
																	{
																		itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30392));
																		mapiMessage.Save(itemFile, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
																	}
																	else if (this.ExportType == SaveData.LoadString(7152))
																	{
																		itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(26822));
																		mapiMessage.Save(itemFile, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
																	}
																	else if (this.ExportType == SaveData.LoadString(30318))
																	{
																		itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30406));
																		mapiMessage.Save(itemFile, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.MHtmlFormat));
																	}
																	else if (this.ExportType == SaveData.LoadString(30298))
																	{
																		try
																		{
																			itemFile = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30422));
																			pdfcreator.CreatePDFFromHTMLFile(mapiMessage, itemFile);
																		}
																		catch
																		{
																		}
																	}
																	else if (this.ExportType == SaveData.LoadString(7164))
																	{
																		try
																		{
																			if (this.documentConverter != null)
																			{
																				try
																				{
																					// The intermediate message file goes into tempPath
																					// under the same counter-based name, so a later item
																					// with the same counter overwrites it.
																					string msgFile = Path.Combine(this.tempPath, cnt.ToString() + SaveData.LoadString(30356));
																					string toDoc = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30434));
																					mapiMessage.Save(msgFile);
																					if (File.Exists(msgFile))
																					{
																						this.documentConverter.ConvertMessage(msgFile, this.ExportType, toDoc);
																					}
																				}
																				catch
																				{
																				}
																			}
																		}
																		catch
																		{
																		}
																	}
																	else if (this.ExportType == SaveData.LoadString(7194))
																	{
																		try
																		{
																			if (this.documentConverter != null)
																			{
																				try
																				{
																					string msgFile = Path.Combine(this.tempPath, cnt.ToString() + SaveData.LoadString(30356));
																					string toDoc = this.CombinePath(itemFolder, cnt.ToString() + SaveData.LoadString(30446));
																					mapiMessage.Save(msgFile);
																					if (File.Exists(msgFile))
																					{
																						this.documentConverter.ConvertMessage(msgFile, this.ExportType, toDoc);
																					}
																				}
																				catch
																				{
																				}
																			}
																		}
																		catch
																		{
																		}
																	}
																}
																catch
																{
																}
															}
															// Incremented for every extracted message, including
															// date-skipped ones and ones whose save failed
															// inside the inner catch, so file names can have
															// gaps.
															cnt++;
															if (this.lblMessageExport.InvokeRequired)
															{
																this.lblMessageExport.Invoke(new MethodInvoker(delegate()
																{
																	this.progressBar1.Value = cnt;
																	if (mapiMessage.Subject != null)
																	{
																		this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
																	}
																}));
															}
															else if (mapiMessage.Subject != null)
															{
																this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
															}
														}
													}
													catch
													{
													}
												}
											}
											catch
											{
											}
											try
											{
												// Outside the archive option, the folder is removed
												// when its subtree has no files matching the search
												// pattern string. Directory.Delete is not recursive,
												// so it fails quietly, and the folder stays, if
												// subfolders exist.
												if (this.ExportType != SaveData.LoadString(30308) && Directory.GetFiles(itemFolder, SaveData.LoadString(30458), SearchOption.AllDirectories).Length == 0 && Directory.Exists(itemFolder))
												{
													Directory.Delete(itemFolder);
												}
											}
											catch
											{
											}
										}
										catch
										{
										}
									}
									// Archive step: runs the executable at sevenZipPath from the
									// application folder to compress the staging folder into one
									// output file. That output is then compressed again under a
									// second name and deleted. WaitForExit keeps the steps in
									// order; each failure is swallowed and the next step still
									// runs.
									if (this.ExportType == SaveData.LoadString(30308))
									{
										if (this.lblMessageExport.InvokeRequired)
										{
											this.lblMessageExport.Invoke(new MethodInvoker(delegate()
											{
												this.lblMessageExport.Text = SaveData.LoadString(30464);
											}));
										}
										else
										{
											this.lblMessageExport.Text = SaveData.LoadString(30464);
										}
										string archiveInput = archiveFolder;
										string archiveOutput = this.CombinePath(this.DestinationFolderPath, this.DestinationStoreName + SaveData.LoadString(30558));
										string sevenZipPath = this.CombinePath(Application.StartupPath, SaveData.LoadString(30570));
										try
										{
											ProcessStartInfo processStartInfo = new ProcessStartInfo();
											processStartInfo.FileName = sevenZipPath;
											processStartInfo.Arguments = SaveData.LoadString(30588) + archiveOutput + SaveData.LoadString(27462) + archiveInput + SaveData.LoadString(30610);
											processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
											Process.Start(processStartInfo).WaitForExit();
										}
										catch
										{
										}
										if (this.lblMessageExport.InvokeRequired)
										{
											this.lblMessageExport.Invoke(new MethodInvoker(delegate()
											{
												this.lblMessageExport.Text = SaveData.LoadString(30628);
											}));
										}
										else
										{
											this.lblMessageExport.Text = SaveData.LoadString(30628);
										}
										try
										{
											archiveInput = archiveOutput;
											// The second pass runs only if the first produced its
											// file, so a failed first pass leaves nothing to
											// re-compress.
											if (File.Exists(archiveInput))
											{
												archiveOutput = this.CombinePath(this.DestinationFolderPath, this.DestinationStoreName + SaveData.LoadString(30722));
												ProcessStartInfo processStartInfo = new ProcessStartInfo();
												processStartInfo.FileName = sevenZipPath;
												processStartInfo.Arguments = SaveData.LoadString(30588) + archiveOutput + SaveData.LoadString(27462) + archiveInput + SaveData.LoadString(30610);
												processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
												Process.Start(processStartInfo).WaitForExit();
												File.Delete(archiveInput);
											}
										}
										catch
										{
										}
										if (this.lblMessageExport.InvokeRequired)
										{
											this.lblMessageExport.Invoke(new MethodInvoker(delegate()
											{
												this.lblMessageExport.Text = SaveData.LoadString(30734);
											}));
										}
										else
										{
											this.lblMessageExport.Text = SaveData.LoadString(30734);
										}
										try
										{
											// Removes the staging folder even when compression
											// failed, so a failed archive leaves no exported items
											// behind.
											SaveData.RecursiveDelete(new DirectoryInfo(archiveFolder));
										}
										catch
										{
										}
									}
								}
								else if (this.ExportType == SaveData.LoadString(29776))
								{
									// Mbox branch. With CreateMange checked, one writer collects
									// every checked folder of this source file into a single file
									// named after the store. Otherwise each folder gets its own
									// file in a mirrored directory, named after that directory.
									string mboxFile = this.CombinePath(this.DestinationFolderPath, this.DestinationStoreName + SaveData.LoadString(30790));
									Aspose.Email.Storage.Mbox.MboxStorageWriter mboxrdStorageWriter = null;
									if (this.CreateMange.Checked)
									{
										mboxrdStorageWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(mboxFile, false);
									}
									foreach (clsFolderList chkfolder in this.FolderList)
									{
										if (!this.IsNodeChecked(chkfolder.FullPath))
										{
											continue;
										}
										try
										{
											FolderInfo folderx = this.sourcePst.GetFolderById(chkfolder.folderInfo.EntryId);
											if (folderx == null)
											{
												continue;
											}
											string chkthisfolderpath = folderx.RetrieveFullPath();
											string mboxFolder = this.CombinePath(this.DestinationFolderPath, chkthisfolderpath);
											// A new writer is made for each folder in per-folder
											// mode and disposed after that folder.
											if (!this.CreateMange.Checked)
											{
												Directory.CreateDirectory(mboxFolder);
												string name = new DirectoryInfo(mboxFolder).Name;
												mboxFile = this.CombinePath(mboxFolder, name + SaveData.LoadString(30838));
												mboxrdStorageWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(mboxFile, false);
											}
											try
											{
												if (this.progressLbl.InvokeRequired)
												{
													this.progressLbl.Invoke(new MethodInvoker(delegate()
													{
														this.progressLbl.Text = SaveData.LoadString(11450);
													}));
												}
												else
												{
													this.progressLbl.Text = SaveData.LoadString(11450);
												}
												int cnt = 0;
												if (this.progressBar1.InvokeRequired)
												{
													this.progressBar1.Invoke(new MethodInvoker(delegate()
													{
														this.progressBar1.Maximum = folderx.ContentCount + 2;
														this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
													}));
												}
												else
												{
													this.progressBar1.Maximum = folderx.ContentCount + 2;
													this.progressLbl.Text = SaveData.LoadString(11502) + chkthisfolderpath;
												}
												IEnumerable<MessageInfo> enumerable = folderx.EnumerateMessages();
												foreach (MessageInfo messageInfo in enumerable)
												{
													if (this.cancelProc == 1)
													{
														break;
													}
													if (this.SoftwareAs.ToLower() != SaveData.LoadString(26124) && cnt > 29)
													{
														break;
													}
													try
													{
														MapiMessage mapiMessage = this.sourcePst.ExtractMessage(messageInfo);
														bool skipMessage = false;
														if (this.chkDates.Checked)
														{
															if (this.checkDate(mapiMessage.DeliveryTime, this.dateFrom.Value, this.dateTo.Value))
															{
																skipMessage = false;
															}
															else
															{
																skipMessage = true;
															}
														}
														if (!skipMessage)
														{
															// Each message goes through a temporary EML file in
															// tempPath: the message is saved, reloaded as a
															// MailMessage, handed to the writer, and the file is
															// deleted.
															string emlFile = this.tempPath + SaveData.LoadString(11396) + cnt.ToString() + SaveData.LoadString(11366);
															mapiMessage.Save(emlFile, Aspose.Email.SaveOptions.DefaultEml);
															mboxrdStorageWriter.WriteMessage(Aspose.Email.MailMessage.Load(emlFile));
															File.Delete(emlFile);
														}
														cnt++;
														if (this.lblMessageExport.InvokeRequired)
														{
															this.lblMessageExport.Invoke(new MethodInvoker(delegate()
															{
																this.progressBar1.Value = cnt;
																if (mapiMessage.Subject != null && mapiMessage != null && mapiMessage.Subject != null)
																{
																	this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
																}
															}));
														}
														else if (mapiMessage.Subject != null && mapiMessage != null && mapiMessage.Subject != null)
														{
															this.lblMessageExport.Text = SaveData.LoadString(11546) + cnt.ToString() + SaveData.LoadString(11580) + mapiMessage.Subject + SaveData.LoadString(11592);
														}
													}
													catch
													{
													}
												}
											}
											catch
											{
											}
											// Disposes the per-folder writer and deletes its file
											// when it is 0 bytes long, so a folder with no written
											// messages leaves only an empty directory.
											if (!this.CreateMange.Checked)
											{
												mboxrdStorageWriter.Dispose();
												try
												{
													FileInfo fileInfo = new FileInfo(mboxFile);
													if (fileInfo.Length == 0L)
													{
														File.Delete(mboxFile);
													}
												}
												catch
												{
												}
											}
										}
										catch
										{
										}
									}
									// In single-file mode the shared writer is disposed once,
									// after all folders of this source file.
									if (this.CreateMange.Checked)
									{
										mboxrdStorageWriter.Dispose();
									}
								}
							}
						}
					}
					// A cancel returns without restoring the UI, since cancelProc is set only by
					// the handlers that close the form. The folder loops keep iterating, but each
					// message loop breaks at once. The store-copy branch therefore still creates
					// the remaining empty folders.
					if (this.cancelProc == 1)
					{
						return;
					}
					// Normal end: re-enables the inputs, resets progress, shows the completion
					// message and opens the destination folder in the shell.
					if (this.btn_ExportNow.InvokeRequired)
					{
						this.btn_ExportNow.Invoke(new MethodInvoker(delegate()
						{
							this.btn_ExportNow.Enabled = true;
							this.FolderTree.Enabled = true;
							this.DataExpGrpbx.Enabled = true;
							this.pstDestOptionsGrpbx.Enabled = true;
							this.optionListView.Enabled = true;
							this.progressBar1.Value = 0;
							this.progressLbl.Text = "";
							this.loadingPNL.Visible = false;
							this.loadingCircle1.Active = false;
							this.lblMessageExport.Text = SaveData.LoadString(11600);
							MessageBox.Show(SaveData.LoadString(11600), this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							ClsMBOXToPST.OpenInShell(this.DestinationFolderPath);
						}));
					}
					else
					{
						this.btn_ExportNow.Enabled = true;
						this.FolderTree.Enabled = true;
						this.DataExpGrpbx.Enabled = true;
						this.pstDestOptionsGrpbx.Enabled = true;
						this.optionListView.Enabled = true;
						this.progressBar1.Value = 0;
						this.progressLbl.Text = "";
						this.loadingPNL.Visible = false;
						this.loadingCircle1.Active = false;
						this.lblMessageExport.Text = SaveData.LoadString(11600);
						MessageBox.Show(SaveData.LoadString(11600), this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						ClsMBOXToPST.OpenInShell(this.DestinationFolderPath);
					}
				}
				catch (Exception ex)
				{
					// On an unexpected error the inputs are re-enabled through Invoke and the
					// message is shown. If the form is already gone, Invoke fails and the catch
					// ignores it.
					try
					{
						this.btn_ExportNow.Invoke(new MethodInvoker(delegate()
						{
							this.btn_ExportNow.Enabled = true;
							this.FolderTree.Enabled = true;
							this.DataExpGrpbx.Enabled = true;
							this.pstDestOptionsGrpbx.Enabled = true;
							this.optionListView.Enabled = true;
							this.loadingPNL.Visible = false;
							this.loadingCircle1.Active = false;
							MessageBox.Show(ex.Message, this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}));
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Resets the attributes of the directory itself (files keep their own), deletes its files,
		/// recurses into subfolders, then removes the directory. Exceptions reach the caller;
		/// LoadData wraps this call in a catch.
		/// </summary>
		public static void RecursiveDelete(DirectoryInfo baseDir)
		{
			baseDir.Attributes = FileAttributes.Normal;
			foreach (FileInfo fileInfo in baseDir.GetFiles())
			{
				fileInfo.Delete();
			}
			foreach (DirectoryInfo subDir in baseDir.GetDirectories())
			{
				SaveData.RecursiveDelete(subDir);
			}
			baseDir.Delete(true);
		}

		/// <summary>
		/// Returns the string's length, or 0 when the string is null, because the exception is
		/// caught.
		/// </summary>
		private int checklongpath(string file)
		{
			int result = 0;
			try
			{
				result = file.Length;
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Removes each of a fixed set of strings from the folder path, one after another, and the
		/// last replacement also deletes a string. The result is used only as a relative path
		/// handed to CombinePath.
		/// </summary>
		private string CleanFolderPath(string folderpath)
		{
			folderpath = folderpath.Replace(SaveData.LoadString(6830), "");
			folderpath = folderpath.Replace(SaveData.LoadString(2024), "");
			folderpath = folderpath.Replace(SaveData.LoadString(7204), "");
			folderpath = folderpath.Replace(SaveData.LoadString(6830), "");
			folderpath = folderpath.Replace(SaveData.LoadString(20692), "");
			folderpath = folderpath.Replace(SaveData.LoadString(11384), "");
			folderpath = folderpath.Replace(SaveData.LoadString(30852), "");
			folderpath = folderpath.Replace(SaveData.LoadString(30858), "");
			folderpath = folderpath.Replace(SaveData.LoadString(30458), "");
			return folderpath.Replace(SaveData.LoadString(11390), string.Empty);
		}

		/// <summary>
		/// Splits on two separator strings, dropping empty pieces, so a trailing separator does not
		/// yield an empty name. It returns null for an empty or separator-only path.
		/// </summary>
		public string GetLastPathSegment(string path)
		{
			return path.Split(new string[]
			{
				SaveData.LoadString(11396),
				SaveData.LoadString(11384)
			}, StringSplitOptions.RemoveEmptyEntries).LastOrDefault<string>();
		}

		/// <summary>
		/// FileMode.Create overwrites an existing file. Any failure, including a null array, is
		/// written to the console and returns false.
		/// </summary>
		public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
		{
			try
			{
				using (FileStream fileStream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
				{
					fileStream.Write(_ByteArray, 0, _ByteArray.Length);
				}
				return true;
			}
			catch (Exception arg)
			{
				Console.WriteLine(SaveData.LoadString(7404), arg.ToString());
			}
			return false;
		}

		/// <summary>
		/// Walks curPstFile from its root, one backslash-separated segment at a time, and creates
		/// missing subfolders without a container class. If several children share a name, the last
		/// one wins. Per-segment errors are swallowed and the walk stays at the current level. The
		/// result is stored in rootFolderInfo; if curPstFile is null, the previous rootFolderInfo
		/// is returned unchanged.
		/// </summary>
		private FolderInfo SearchFolders(string folderlbl)
		{
			try
			{
				string[] segments = folderlbl.Split(new char[]
				{
					'\\'
				});
				FolderInfo folderInfo = this.curPstFile.RootFolder;
				foreach (string displayName in segments)
				{
					if (this.curPstFile != null)
					{
						try
						{
							IEnumerable<FolderInfo> enumerable = folderInfo.EnumerateFolders();
							bool found = false;
							foreach (FolderInfo subFolder in enumerable)
							{
								if (subFolder.DisplayName == displayName)
								{
									found = true;
									folderInfo = subFolder;
								}
							}
							if (!found)
							{
								folderInfo = folderInfo.AddSubFolder(displayName);
							}
						}
						catch
						{
						}
					}
				}
				this.rootFolderInfo = folderInfo;
			}
			catch
			{
			}
			return this.rootFolderInfo;
		}

		/// <summary>
		/// Opens the destination file if it exists, otherwise creates a Unicode-format store. The
		/// display name always comes from PSTstrName, whatever is passed in. When that name is
		/// non-empty, a fixed set of predefined folders is created, and failures are swallowed.
		/// </summary>
		public void CreatePST(string Path, string PSTStoreName)
		{
			if (this.checkSplit.Checked)
			{
				PSTStoreName = this.PSTstrName;
			}
			else
			{
				PSTStoreName = this.PSTstrName;
			}
			if (!File.Exists(Path))
			{
				this.curPstFile = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
			}
			else
			{
				this.curPstFile = PersonalStorage.FromFile(Path, true);
			}
			if (PSTStoreName != "")
			{
				this.curPstFile.Store.ChangeDisplayName(PSTStoreName);
				try
				{
					this.curPstFile.CreatePredefinedFolder(SaveData.LoadString(9942), StandardIpmFolder.Appointments);
					this.curPstFile.CreatePredefinedFolder(SaveData.LoadString(9870), StandardIpmFolder.Contacts);
					this.curPstFile.CreatePredefinedFolder(SaveData.LoadString(10094), StandardIpmFolder.Journal);
					this.curPstFile.CreatePredefinedFolder(SaveData.LoadString(9664), StandardIpmFolder.Inbox);
					this.curPstFile.CreatePredefinedFolder(SaveData.LoadString(30864), StandardIpmFolder.Drafts);
					this.curPstFile.CreatePredefinedFolder(SaveData.LoadString(9744), StandardIpmFolder.DeletedItems);
					this.curPstFile.CreatePredefinedFolder(SaveData.LoadString(9854), StandardIpmFolder.Notes);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Disposes the store but keeps the reference. A second call disposes it again, and any
		/// exception is swallowed.
		/// </summary>
		public void ReleaseStore()
		{
			try
			{
				if (this.curPstFile != null)
				{
					this.curPstFile.Dispose();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Creates the folder path in curPstFile, mapping container-class values into one of five
		/// canonical classes first. When FolderType is empty, the class is picked from the first
		/// missing segment's name. The variable keeps that value, so every deeper segment created
		/// afterwards gets the same class. For example, for A\B\C with nothing present, the class
		/// chosen for A also applies to B and C.
		/// </summary>
		public string AddFolder(string folderPath, string FolderType)
		{
			string[] segments = folderPath.Split(new char[]
			{
				'\\'
			});
			if (FolderType == SaveData.LoadString(6836) || FolderType == SaveData.LoadString(10334) || FolderType == SaveData.LoadString(10354))
			{
				FolderType = SaveData.LoadString(9962);
			}
			else if (FolderType == SaveData.LoadString(26014) || FolderType == SaveData.LoadString(10430))
			{
				FolderType = SaveData.LoadString(26034);
			}
			else if (FolderType == SaveData.LoadString(10198) || FolderType == SaveData.LoadString(10418))
			{
				FolderType = SaveData.LoadString(10210);
			}
			else if (FolderType == SaveData.LoadString(5322) || FolderType == SaveData.LoadString(26062))
			{
				FolderType = SaveData.LoadString(10030);
			}
			else if (FolderType == SaveData.LoadString(26074) || FolderType == SaveData.LoadString(10316))
			{
				FolderType = SaveData.LoadString(9890);
			}
			FolderInfo folderInfo = this.curPstFile.RootFolder;
			using (IEnumerator<string> enumerator = ((IEnumerable<string>)segments).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string displayName = enumerator.Current;
					if (this.curPstFile != null)
					{
						try
						{
							IEnumerable<FolderInfo> enumerable = folderInfo.EnumerateFolders();
							bool found = false;
							foreach (FolderInfo subFolder in enumerable)
							{
								if (subFolder.DisplayName == displayName)
								{
									found = true;
									folderInfo = subFolder;
								}
							}
							if (!found)
							{
								if (FolderType == "")
								{
									if (displayName == SaveData.LoadString(9664))
									{
										FolderType = SaveData.LoadString(11312);
									}
									else if (displayName == SaveData.LoadString(9870))
									{
										FolderType = SaveData.LoadString(9890);
									}
									else if (displayName == SaveData.LoadString(30880))
									{
										FolderType = SaveData.LoadString(9890);
									}
									else if (displayName == SaveData.LoadString(9942))
									{
										FolderType = SaveData.LoadString(9962);
									}
									else if (displayName == SaveData.LoadString(10094))
									{
										FolderType = SaveData.LoadString(26034);
									}
									else if (displayName == SaveData.LoadString(5322))
									{
										FolderType = SaveData.LoadString(10030);
									}
									else if (displayName == SaveData.LoadString(26092))
									{
										FolderType = SaveData.LoadString(10210);
									}
									else
									{
										FolderType = SaveData.LoadString(11312);
									}
								}
								folderInfo = folderInfo.AddSubFolder(displayName, FolderType);
							}
						}
						catch
						{
						}
					}
				}
			}
			// Returns the destination root's full path, not the path of the folder just created;
			// LoadData ignores this value.
			return this.curPstFile.RootFolder.RetrieveFullPath();
		}

		/// <summary>
		/// Reads the file one character at a time with UTF-8 and byte-order-mark detection until
		/// EndOfStream, dropping NUL characters and concatenating the rest.
		/// </summary>
		private static string checkSigntature(string file)
		{
			string text = "";
			int num = 0;
			StreamReader streamReader = new StreamReader(file, Encoding.UTF8, true);
			char c;
			for (;;)
			{
				c = (char)streamReader.Read();
				if (Convert.ToInt32(c) != 0)
				{
					text += c.ToString();
				}
				num++;
				if (streamReader.EndOfStream)
				{
					break;
				}
			}
			streamReader.Close();
			streamReader.Dispose();
			return text;
		}

		/// <summary>
		/// Applies two literal replacements, one removal and then a long fixed sequence of
		/// case-insensitive regex replacements. Each pattern sees the output of the ones before it,
		/// so reordering changes the result.
		/// </summary>
		public static string ConvertHtmlToText(string source)
		{
			string text = source.Replace(SaveData.LoadString(17394), SaveData.LoadString(11390));
			text = text.Replace(SaveData.LoadString(17400), SaveData.LoadString(11390));
			text = text.Replace(SaveData.LoadString(17406), string.Empty);
			text = Regex.Replace(text, SaveData.LoadString(17412), SaveData.LoadString(11390));
			text = Regex.Replace(text, SaveData.LoadString(17424), SaveData.LoadString(17462), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17478), SaveData.LoadString(17528), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17546), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17588), SaveData.LoadString(17630), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17650), SaveData.LoadString(17704), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17726), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17776), SaveData.LoadString(17816), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17834), SaveData.LoadString(17886), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17906), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17952), SaveData.LoadString(17406), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(17986), SaveData.LoadString(18014), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18022), SaveData.LoadString(18014), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18050), SaveData.LoadString(18086), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18098), SaveData.LoadString(18086), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18132), SaveData.LoadString(18164), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18172), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18190), SaveData.LoadString(11390), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18206), SaveData.LoadString(18222), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18232), SaveData.LoadString(2024), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18252), SaveData.LoadString(7204), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18272), SaveData.LoadString(18290), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18302), SaveData.LoadString(11384), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(2024), SaveData.LoadString(2024), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(7204), SaveData.LoadString(7204), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18320), SaveData.LoadString(18336), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18346), SaveData.LoadString(18360), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18370), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18394), SaveData.LoadString(18164), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18418), SaveData.LoadString(18442), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18450), SaveData.LoadString(18474), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18482), SaveData.LoadString(18506), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18514), SaveData.LoadString(18164), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, SaveData.LoadString(18538), SaveData.LoadString(18506), RegexOptions.IgnoreCase);
			string text2 = SaveData.LoadString(18556);
			string value = SaveData.LoadString(18566);
			// text.Length is re-read each iteration because text shrinks. Each pass replaces the
			// current pair of growing strings, then extends them, so longer and longer runs are
			// collapsed.
			for (int i = 0; i < text.Length; i++)
			{
				text = text.Replace(text2, SaveData.LoadString(18164));
				text = text.Replace(value, SaveData.LoadString(18580));
				text2 += SaveData.LoadString(17394);
				value += SaveData.LoadString(17406);
			}
			return text;
		}

		/// <summary>
		/// A single compiled regex replacement whose pattern and replacement come from the string
		/// table.
		/// </summary>
		public string RemoveSpecialCharacters(string str)
		{
			return Regex.Replace(str, SaveData.LoadString(30908), SaveData.LoadString(11390), RegexOptions.Compiled);
		}

		/// <summary>
		/// Throws FormatException for invalid Base64 and decodes the bytes as UTF-8.
		/// </summary>
		private string DecodeBase64(string Value)
		{
			byte[] bytes = Convert.FromBase64String(Value);
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Returns a default string for null. Otherwise it treats the value as an object array and
		/// returns its first element's text; a non-array throws InvalidCastException and an empty
		/// array throws IndexOutOfRangeException.
		/// </summary>
		private static string ReadApplicationId(object regObj)
		{
			if (regObj == null)
			{
				return SaveData.LoadString(30942);
			}
			regObj.GetType();
			return ((object[])regObj)[0].ToString();
		}

		/// <summary>
		/// Depth-first, pre-order search that returns the first node whose FullPath equals path, or
		/// null. A parent is tested before its children.
		/// </summary>
		public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
		{
			TreeNode result = null;
			foreach (TreeNode treeNode in nodes)
			{
				if (treeNode.FullPath == path)
				{
					return treeNode;
				}
				if (treeNode.Nodes.Count > 0)
				{
					result = this.GetNodeFromPath(treeNode.Nodes, path);
				}
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Appends a timestamped subfolder to the chosen folder and creates it at once, so every
		/// successful browse makes a new folder even if no export follows.
		/// </summary>
		private void Bt_DestBrowseFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				this.DestinationFolderPath = folderBrowserDialog.SelectedPath;
				// The timestamp uses the current culture's DateTime format with some characters
				// removed or replaced, so the folder name changes with regional settings.
				string timeStamp = DateTime.Now.ToString();
				timeStamp = timeStamp.Replace(SaveData.LoadString(6830), "");
				timeStamp = timeStamp.Replace(SaveData.LoadString(2108), "");
				timeStamp = timeStamp.Replace(SaveData.LoadString(11396), "");
				timeStamp = timeStamp.Replace(SaveData.LoadString(11384), SaveData.LoadString(20680));
				timeStamp = timeStamp.Replace(SaveData.LoadString(11402), SaveData.LoadString(20680));
				this.DestinationFolderPath = this.DestinationFolderPath + SaveData.LoadString(30954) + timeStamp + SaveData.LoadString(11396);
				Directory.CreateDirectory(this.DestinationFolderPath);
				this.DestinationFolderTxtBox1.Text = this.DestinationFolderPath;
			}
		}

		/// <summary>
		/// Builds the output path for the next destination file from DestinationFolderPath and
		/// DestinationStoreName, and also sets PSTstrName and DestinationFilePath. With splitting
		/// on, two substrings are stripped from the name and the counter is appended between fixed
		/// strings, giving a numbered series such as counter 0, then 1, then 2.
		/// </summary>
		public string getPSTPath(string SelectedFolder)
		{
			if (this.checkSplit.Checked)
			{
				this.PSTstrName = this.DestinationStoreName;
				this.PSTstrName = this.PSTstrName.Replace(SaveData.LoadString(190), "");
				this.PSTstrName = this.PSTstrName.Replace(SaveData.LoadString(30974), "");
				this.PSTstrName = this.PSTstrName + SaveData.LoadString(30986) + this.CreatePstCnts.ToString() + SaveData.LoadString(30992);
				this.CreatePstCnts++;
			}
			else
			{
				this.PSTstrName = this.DestinationStoreName;
			}
			string pstPath = this.DestinationFolderPath + SaveData.LoadString(11396) + this.PSTstrName + SaveData.LoadString(202);
			// If the file already exists, a culture-formatted timestamp, with some characters
			// removed, is inserted before the extension so the existing file is not reused.
			if (File.Exists(pstPath))
			{
				string timeStamp = DateTime.Now.ToString();
				timeStamp = timeStamp.Replace(SaveData.LoadString(6830), "");
				timeStamp = timeStamp.Replace(SaveData.LoadString(11396), "");
				timeStamp = timeStamp.Replace(SaveData.LoadString(11384), "");
				timeStamp = timeStamp.Replace(SaveData.LoadString(30858), "");
				pstPath = this.DestinationFolderPath + SaveData.LoadString(11396) + this.PSTstrName + timeStamp + SaveData.LoadString(202);
			}
			this.DestinationFilePath = pstPath;
			return pstPath;
		}

		/// <summary>
		/// After confirmation, sets cancelProc so the worker stops at its next message check, tries
		/// to suspend workerThread, and closes the form.
		/// </summary>
		private void checkFrm_Click_1(object sender, EventArgs e)
		{
			if (MessageBox.Show(SaveData.LoadString(30998), this.pd.pd_title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.cancelProc = 1;
				try
				{
					// ThreadState is a flags value and Running is 0, so the string comparison only
					// matches when no other flag is set.
					if (this.workerThread != null && this.workerThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && this.workerThread != null)
					{
						this.workerThread.Suspend();
						this.workerObject = null;
					}
				}
				catch
				{
				}
				base.Close();
			}
		}

		/// <summary>
		/// Every close path sets the stop flag, so closing from the title bar also stops the
		/// worker's message loops.
		/// </summary>
		private void SaveData_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.cancelProc = 1;
			try
			{
				if (this.workerThread != null && this.workerThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && this.workerThread != null)
				{
					this.workerThread.Suspend();
					this.workerObject = null;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Maps a folder to an icon index in imageList1, which holds images 0 to 10. Name tests
		/// come before container-class tests and the first match wins, with 10 as the default. For
		/// example, an unrecognized name whose class contains the string tested in the contacts
		/// branch gets 2.
		/// </summary>
		private int GetFolderImageIndex(string folderName, string containerClass)
		{
			int result = 0;
			if (folderName == this.ProductName)
			{
				result = 0;
			}
			else if (folderName == SaveData.LoadString(9688) || folderName == SaveData.LoadString(9702))
			{
				result = 3;
			}
			else if (folderName == SaveData.LoadString(9732) || folderName == SaveData.LoadString(9744))
			{
				result = 10;
			}
			else if (folderName == SaveData.LoadString(9768))
			{
				result = 9;
			}
			else if (folderName == SaveData.LoadString(9812))
			{
				result = 7;
			}
			else if (folderName == SaveData.LoadString(9664))
			{
				result = 5;
			}
			else if (folderName == SaveData.LoadString(9832))
			{
				result = 10;
			}
			else if (folderName == SaveData.LoadString(9854))
			{
				result = 4;
			}
			else if (folderName == SaveData.LoadString(9870) || containerClass.Contains(SaveData.LoadString(9890)) || containerClass.Contains(SaveData.LoadString(9916)))
			{
				result = 2;
			}
			else if (folderName == SaveData.LoadString(9942) || containerClass.Contains(SaveData.LoadString(9962)) || containerClass.Contains(SaveData.LoadString(9996)))
			{
				result = 1;
			}
			else if (folderName == SaveData.LoadString(5322) || containerClass.Contains(SaveData.LoadString(10030)) || containerClass.Contains(SaveData.LoadString(10062)))
			{
				result = 8;
			}
			else if (folderName == SaveData.LoadString(10094) || containerClass.Contains(SaveData.LoadString(10112)) || containerClass.Contains(SaveData.LoadString(10138)))
			{
				result = 6;
			}
			else if (folderName == SaveData.LoadString(9678))
			{
				result = 10;
			}
			else if (folderName == SaveData.LoadString(10164) || folderName == SaveData.LoadString(10182) || folderName == SaveData.LoadString(10198) || containerClass.Contains(SaveData.LoadString(10210)) || containerClass.Contains(SaveData.LoadString(10230)))
			{
				result = 9;
			}
			else if (folderName == SaveData.LoadString(10250))
			{
				result = 10;
			}
			else if (folderName == SaveData.LoadString(10270))
			{
				result = 10;
			}
			else if (folderName == SaveData.LoadString(10294))
			{
				result = 10;
			}
			else
			{
				result = 10;
			}
			return result;
		}

		/// <summary>
		/// Adds one checked root node per source file, keyed and labelled with its path, then
		/// builds child nodes from each folder's FullPath. Text equal to the root's text is removed
		/// from the path before it is split.
		/// </summary>
		private void LoadFolderTree(string dataFolder)
		{
			using (List<sourceFileList>.Enumerator enumerator = this.sourceFileListData.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					sourceFileList sourceFileList = enumerator.Current;
					int imageIndex = 10;
					TreeNode treeNode = this.FolderTree.Nodes.Add(sourceFileList.FilePath, sourceFileList.FilePath, imageIndex, imageIndex);
					treeNode.Checked = true;
					this.FolderList = sourceFileList.FolderList;
					char separator = '\\';
					if (this.FolderList != null)
					{
						foreach (clsFolderList clsFolderList in this.FolderList)
						{
							// With this filter value every folder is added and marked checked. The
							// other filters keep only folders whose lowercased ContainerClass
							// contains a given string, and only the last filter also checks its
							// nodes. Folders left unchecked are not exported, because
							// IsNodeChecked reads Checked.
							if (dataFolder == SaveData.LoadString(9678))
							{
								string nodeKey = "";
								TreeNode folderNode = null;
								string folderPath = clsFolderList.FullPath;
								if (folderPath != null)
								{
									folderPath = folderPath.Replace(treeNode.Text, "");
									string[] segments = folderPath.Split(new char[]
									{
										separator
									});
									if (segments.Length != 0)
									{
										foreach (string folderName in segments)
										{
											if (!(folderName == ""))
											{
												// Keys build up segment by segment. For example, a
												// stripped path of \Top\Inbox gives the keys "Top\"
												// and "Top\Inbox\", so existing nodes are reused and
												// missing ones hang under the last node found.
												nodeKey = nodeKey + folderName + separator.ToString();
												imageIndex = this.GetFolderImageIndex(folderName, clsFolderList.folderInfo.ContainerClass);
												// The search covers every descendant of this file's
												// root node, so the same key under another source
												// file is not matched.
												TreeNode[] foundNodes = treeNode.Nodes.Find(nodeKey, true);
												if (foundNodes.Length == 0)
												{
													if (folderNode == null)
													{
														folderNode = treeNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
														folderNode.Checked = true;
													}
													else
													{
														folderNode = folderNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
														folderNode.Checked = true;
													}
												}
												else
												{
													folderNode = foundNodes[0];
												}
												folderNode.Expand();
											}
										}
									}
								}
							}
							else if (dataFolder == SaveData.LoadString(10316))
							{
								string nodeKey = "";
								TreeNode folderNode = null;
								string folderPath = clsFolderList.FullPath;
								if (folderPath != null && clsFolderList.folderInfo.ContainerClass.ToLower().Contains(SaveData.LoadString(10316)))
								{
									folderPath = folderPath.Replace(treeNode.Text, "");
									string[] segments = folderPath.Split(new char[]
									{
										separator
									});
									if (segments.Length != 0)
									{
										foreach (string folderName in segments)
										{
											if (!(folderName == ""))
											{
												nodeKey = nodeKey + folderName + separator.ToString();
												imageIndex = this.GetFolderImageIndex(folderName, clsFolderList.folderInfo.ContainerClass);
												TreeNode[] foundNodes = treeNode.Nodes.Find(nodeKey, true);
												if (foundNodes.Length == 0)
												{
													if (folderNode == null)
													{
														folderNode = treeNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
													else
													{
														folderNode = folderNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
												}
												else
												{
													folderNode = foundNodes[0];
												}
												folderNode.Expand();
											}
										}
									}
								}
							}
							else if (dataFolder == SaveData.LoadString(10334))
							{
								string nodeKey = "";
								TreeNode folderNode = null;
								string folderPath = clsFolderList.FullPath;
								if (folderPath != null && clsFolderList.folderInfo.ContainerClass.ToLower().Contains(SaveData.LoadString(10354)))
								{
									folderPath = folderPath.Replace(treeNode.Text, "");
									string[] segments = folderPath.Split(new char[]
									{
										separator
									});
									if (segments.Length != 0)
									{
										foreach (string folderName in segments)
										{
											if (!(folderName == ""))
											{
												nodeKey = nodeKey + folderName + separator.ToString();
												imageIndex = this.GetFolderImageIndex(folderName, clsFolderList.folderInfo.ContainerClass);
												TreeNode[] foundNodes = treeNode.Nodes.Find(nodeKey, true);
												if (foundNodes.Length == 0)
												{
													if (folderNode == null)
													{
														folderNode = treeNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
													else
													{
														folderNode = folderNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
												}
												else
												{
													folderNode = foundNodes[0];
												}
												folderNode.Expand();
											}
										}
									}
								}
							}
							else if (dataFolder == SaveData.LoadString(10380))
							{
								string nodeKey = "";
								TreeNode folderNode = null;
								string folderPath = clsFolderList.FullPath;
								if (folderPath != null && clsFolderList.folderInfo.ContainerClass.ToLower().Contains(SaveData.LoadString(10394)))
								{
									folderPath = folderPath.Replace(treeNode.Text, "");
									string[] segments = folderPath.Split(new char[]
									{
										separator
									});
									if (segments.Length != 0)
									{
										foreach (string folderName in segments)
										{
											if (!(folderName == ""))
											{
												nodeKey = nodeKey + folderName + separator.ToString();
												imageIndex = this.GetFolderImageIndex(folderName, clsFolderList.folderInfo.ContainerClass);
												TreeNode[] foundNodes = treeNode.Nodes.Find(nodeKey, true);
												if (foundNodes.Length == 0)
												{
													if (folderNode == null)
													{
														folderNode = treeNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
													else
													{
														folderNode = folderNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
												}
												else
												{
													folderNode = foundNodes[0];
												}
												folderNode.Expand();
											}
										}
									}
								}
							}
							else if (dataFolder == SaveData.LoadString(10418))
							{
								string nodeKey = "";
								TreeNode folderNode = null;
								string folderPath = clsFolderList.FullPath;
								if (folderPath != null && clsFolderList.folderInfo.ContainerClass.ToLower().Contains(SaveData.LoadString(10418)))
								{
									folderPath = folderPath.Replace(treeNode.Text, "");
									string[] segments = folderPath.Split(new char[]
									{
										separator
									});
									if (segments.Length != 0)
									{
										foreach (string folderName in segments)
										{
											if (!(folderName == ""))
											{
												nodeKey = nodeKey + folderName + separator.ToString();
												imageIndex = this.GetFolderImageIndex(folderName, clsFolderList.folderInfo.ContainerClass);
												TreeNode[] foundNodes = treeNode.Nodes.Find(nodeKey, true);
												if (foundNodes.Length == 0)
												{
													if (folderNode == null)
													{
														folderNode = treeNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
													else
													{
														folderNode = folderNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														this.tempTreeView.Add(folderNode);
													}
												}
												else
												{
													folderNode = foundNodes[0];
												}
												folderNode.Expand();
											}
										}
									}
								}
							}
							else if (dataFolder == SaveData.LoadString(10430))
							{
								string nodeKey = "";
								TreeNode folderNode = null;
								string folderPath = clsFolderList.FullPath;
								if (folderPath != null && clsFolderList.folderInfo.ContainerClass.ToLower().Contains(SaveData.LoadString(10430)))
								{
									folderPath = folderPath.Replace(treeNode.Text, "");
									string[] segments = folderPath.Split(new char[]
									{
										separator
									});
									if (segments.Length != 0)
									{
										foreach (string folderName in segments)
										{
											if (!(folderName == ""))
											{
												nodeKey = nodeKey + folderName + separator.ToString();
												imageIndex = this.GetFolderImageIndex(folderName, clsFolderList.folderInfo.ContainerClass);
												TreeNode[] foundNodes = treeNode.Nodes.Find(nodeKey, true);
												if (foundNodes.Length == 0)
												{
													if (folderNode == null)
													{
														folderNode = treeNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														folderNode.Checked = true;
														this.tempTreeView.Add(folderNode);
													}
													else
													{
														folderNode = folderNode.Nodes.Add(nodeKey, folderName, imageIndex, imageIndex);
														folderNode.Checked = true;
														this.tempTreeView.Add(folderNode);
													}
												}
												else
												{
													folderNode = foundNodes[0];
												}
												folderNode.Expand();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Resets ExportType, selects the default size and builds the 15 export options from pairs
		/// of string ids, the first being the name and the second the description. It then loads
		/// the full folder tree; any error is swallowed so the dialog still opens.
		/// </summary>
		private void ApplicationForm_Load(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(29776);
			this.CreateMange.Enabled = false;
			// FindString returns -1 when the item is missing, which leaves nothing selected and
			// makes the worker's integer conversion of the size throw.
			int selectedIndex = this.maxSize.FindString(SaveData.LoadString(6932));
			this.maxSize.SelectedIndex = selectedIndex;
			int[,] optionStrings = new int[,]
			{
				{ 31046, 31058 },
				{ 31104, 31114 },
				{ 31160, 31170 },
				{ 31234, 31246 },
				{ 31302, 31312 },
				{ 31366, 31378 },
				{ 30318, 30406 },
				{ 31426, 31436 },
				{ 31482, 31492 },
				{ 31548, 31558 },
				{ 31588, 31598 },
				{ 31648, 31658 },
				{ 31706, 31716 },
				{ 31762, 31772 },
				{ 31818, 31828 }
			};
			for (int i = 0; i < optionStrings.GetLength(0); i++)
			{
				ExportDataOption exportDataOption = new ExportDataOption();
				if (i == 0)
				{
					exportDataOption.exportcheck = true;
				}
				exportDataOption.ExportOption = SaveData.LoadString(optionStrings[i, 0]);
				exportDataOption.ExportDesc = SaveData.LoadString(optionStrings[i, 1]);
				this.llstCategories.Add(exportDataOption);
			}
			try
			{
				this.optionListView.AddObjects(this.llstCategories);
				// Selecting index 0 raises SelectedIndexChanged, which sets ExportType from the
				// first option and checks its row.
				this.optionListView.SelectedIndex = 0;
				this.LoadFolderTree(SaveData.LoadString(9678));
				if (this.FolderTree.Nodes != null && this.FolderTree.Nodes.Count > 0)
				{
					this.FolderTree.ExpandAll();
					this.FolderTree.SelectedNode = this.FolderTree.Nodes[0];
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The radio buttons live in DataExpGrpbx, which InitializeComponent hides. Each handler
		/// sets ExportType unconditionally, since CheckedChanged also fires when a button is
		/// unchecked.
		/// </summary>
		private void contDataRB_CheckedChanged(object sender, EventArgs e)
		{
			// This is the only radio handler that enables the split-size options.
			this.ExportType = SaveData.LoadString(24382);
			this.pstDestOptionsGrpbx.Enabled = true;
		}

		private void rbMBOXRD_CheckedChanged(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(30276);
			this.pstDestOptionsGrpbx.Enabled = false;
		}

		private void rbMBOX_CheckedChanged(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(30286);
			this.pstDestOptionsGrpbx.Enabled = false;
		}

		private void rbLDF_CheckedChanged(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(30246);
			this.pstDestOptionsGrpbx.Enabled = false;
		}

		private void rbHTML_CheckedChanged(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(7152);
			this.pstDestOptionsGrpbx.Enabled = false;
		}

		private void rbPSTFiles_CheckedChanged(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(29776);
			this.pstDestOptionsGrpbx.Enabled = false;
			// CreateMange stays usable only while this button is checked.
			if (this.rbPSTFiles.Checked)
			{
				this.CreateMange.Enabled = true;
				return;
			}
			this.CreateMange.Enabled = false;
		}

		private void DataExpGrpbx_Enter(object sender, EventArgs e)
		{
		}

		private void rbMSG_CheckedChanged(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(30256);
			this.pstDestOptionsGrpbx.Enabled = false;
		}

		private void rbEML_CheckedChanged(object sender, EventArgs e)
		{
			this.ExportType = SaveData.LoadString(30266);
			this.pstDestOptionsGrpbx.Enabled = false;
		}

		/// <summary>
		/// A negative value or text that is not a number shows a message and resets the box.
		/// Assigning Text raises TextChanged again, which then passes.
		/// </summary>
		private void maxSize_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.maxSize.Text != "" && Convert.ToInt32(this.maxSize.Text) < 0)
				{
					MessageBox.Show(SaveData.LoadString(31864), SaveData.LoadString(31924), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.maxSize.Text = SaveData.LoadString(24724);
					this.maxSize.Focus();
				}
			}
			catch
			{
				MessageBox.Show(SaveData.LoadString(31950), SaveData.LoadString(31924), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.maxSize.Text = SaveData.LoadString(24724);
				this.maxSize.Focus();
			}
		}

		private void OptionsGrpbx_Enter(object sender, EventArgs e)
		{
		}

		private void lblMessageExport_Click(object sender, EventArgs e)
		{
		}

		private void rbOST_CheckedChanged(object sender, EventArgs e)
		{
			// Sets the same ExportType value as rbLDF.
			this.ExportType = SaveData.LoadString(30246);
			this.pstDestOptionsGrpbx.Enabled = false;
		}

		/// <summary>
		/// Makes the checkbox column single-choice: checking a row selects it and unchecks every
		/// other row. Changing the selection then updates ExportType through SelectedIndexChanged.
		/// </summary>
		private void optionListView_ItemChecked(object o, ItemCheckedEventArgs e)
		{
			OLVListItem listViewItem = e.Item as OLVListItem;
			if (listViewItem != null && e.Item.Checked)
			{
				this.optionListView.SelectedItem = listViewItem;
				ArrayList arrayList = ObjectListView.EnumerableToArray(this.optionListView.Objects, true);
				arrayList.Remove(listViewItem.RowObject);
				this.optionListView.UncheckObjects(arrayList);
			}
		}

		/// <summary>
		/// Checks the selected row, unchecks the others, then stores the row's lowercased option
		/// name in ExportType. The split options are enabled only for the store-copy value, and
		/// CreateMange is shown only for the mbox value.
		/// </summary>
		private void optionListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			OLVListItem selectedItem = this.optionListView.SelectedItem;
			if (selectedItem != null)
			{
				selectedItem.Checked = true;
				ArrayList arrayList = ObjectListView.EnumerableToArray(this.optionListView.Objects, true);
				arrayList.Remove(selectedItem.RowObject);
				this.optionListView.UncheckObjects(arrayList);
			}
			object selectedObject = this.optionListView.SelectedObject;
			if (selectedObject == null)
			{
				return;
			}
			ExportDataOption exportDataOption = (ExportDataOption)selectedObject;
			this.ExportType = exportDataOption.ExportOption.ToLower();
			if (this.ExportType == SaveData.LoadString(24382))
			{
				this.pstDestOptionsGrpbx.Enabled = true;
				this.CreateMange.Visible = false;
				this.CreateMange.Enabled = false;
				return;
			}
			if (this.ExportType == SaveData.LoadString(29776))
			{
				this.pstDestOptionsGrpbx.Enabled = false;
				this.CreateMange.Enabled = true;
				this.CreateMange.Visible = true;
				return;
			}
			this.pstDestOptionsGrpbx.Enabled = false;
			this.CreateMange.Visible = false;
			this.CreateMange.Enabled = false;
		}

		/// <summary>
		/// Disposes the designer container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style layout. Notable settings: DataExpGrpbx is hidden, imageList1 holds the 11
		/// icons indexed by GetFolderImageIndex, the size box is a fixed drop-down list, and
		/// optionListView is a virtual list whose checkboxes are bound to a property of
		/// ExportDataOption.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SaveData));
			this.DestinationFolderTxtBox1 = new TextBox();
			this.DataExpGrpbx = new GroupBox();
			this.rbOST = new RadioButton();
			this.rbEML = new RadioButton();
			this.rbMSG = new RadioButton();
			this.rbPSTFiles = new RadioButton();
			this.rbMBOX = new RadioButton();
			this.rbHTML = new RadioButton();
			this.rbLDF = new RadioButton();
			this.rbMBOXRD = new RadioButton();
			this.contDataRB = new RadioButton();
			this.destGrpbx = new GroupBox();
			this.Bt_DestBrowseFolder = new Button();
			this.destLinkLabel = new LinkLabel();
			this.btn_ExportNow = new Button();
			this.checkFrm = new Button();
			this.progressBar1 = new ProgressBar();
			this.lblMessageExport = new Label();
			this.folderBrowserDialog1 = new FolderBrowserDialog();
			this.progressLbl = new LinkLabel();
			this.FolderTree = new TreeView();
			this.imageList1 = new ImageList(this.components);
			this.statusStrip1 = new StatusStrip();
			this.separatorPanel = new Panel();
			this.optionsLinkLabel = new LinkLabel();
			this.checkSplit = new CheckBox();
			this.lblGB = new Label();
			this.pstDestOptionsGrpbx = new GroupBox();
			this.maxSize = new ComboBox();
			this.lblMaxSize = new Label();
			this.CreateMange = new CheckBox();
			this.progressGrpbx = new GroupBox();
			this.loadingPNL = new Panel();
			this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
			this.lblLoading = new Label();
			this.dateGrpbx = new GroupBox();
			this.chkDates = new CheckBox();
			this.lblTo = new Label();
			this.lblFrom = new Label();
			this.dateTo = new DateTimePicker();
			this.dateFrom = new DateTimePicker();
			this.optionListView = new FastObjectListView();
			this.colExportOption = new OLVColumn();
			this.colExportDesc = new OLVColumn();
			this.headerPanel = new Panel();
			this.bannerPictureBox = new PictureBox();
			this.logoPictureBox = new PictureBox();
			this.DataExpGrpbx.SuspendLayout();
			this.destGrpbx.SuspendLayout();
			this.pstDestOptionsGrpbx.SuspendLayout();
			this.progressGrpbx.SuspendLayout();
			this.loadingPNL.SuspendLayout();
			this.dateGrpbx.SuspendLayout();
			((ISupportInitialize)this.optionListView).BeginInit();
			this.headerPanel.SuspendLayout();
			((ISupportInitialize)this.bannerPictureBox).BeginInit();
			((ISupportInitialize)this.logoPictureBox).BeginInit();
			this.SuspendLayout();
			this.DestinationFolderTxtBox1.BorderStyle = BorderStyle.FixedSingle;
			this.DestinationFolderTxtBox1.Enabled = false;
			this.DestinationFolderTxtBox1.Location = new Point(11, 17);
			this.DestinationFolderTxtBox1.Name = SaveData.LoadString(25606);
			this.DestinationFolderTxtBox1.Size = new Size(383, 20);
			this.DestinationFolderTxtBox1.TabIndex = 5;
			this.DataExpGrpbx.Controls.Add(this.rbOST);
			this.DataExpGrpbx.Controls.Add(this.rbEML);
			this.DataExpGrpbx.Controls.Add(this.rbMSG);
			this.DataExpGrpbx.Controls.Add(this.rbPSTFiles);
			this.DataExpGrpbx.Controls.Add(this.rbMBOX);
			this.DataExpGrpbx.Controls.Add(this.rbHTML);
			this.DataExpGrpbx.Controls.Add(this.rbLDF);
			this.DataExpGrpbx.Controls.Add(this.rbMBOXRD);
			this.DataExpGrpbx.Controls.Add(this.contDataRB);
			this.DataExpGrpbx.Location = new Point(367, 79);
			this.DataExpGrpbx.Name = SaveData.LoadString(11696);
			this.DataExpGrpbx.Size = new Size(51, 10);
			this.DataExpGrpbx.TabIndex = 7;
			this.DataExpGrpbx.TabStop = false;
			this.DataExpGrpbx.Visible = false;
			this.DataExpGrpbx.Enter += this.DataExpGrpbx_Enter;
			this.rbOST.AutoSize = true;
			this.rbOST.Location = new Point(373, 50);
			this.rbOST.Name = SaveData.LoadString(32006);
			this.rbOST.Size = new Size(86, 17);
			this.rbOST.TabIndex = 9;
			this.rbOST.TabStop = true;
			this.rbOST.Text = SaveData.LoadString(32034);
			this.rbOST.UseVisualStyleBackColor = true;
			this.rbOST.CheckedChanged += this.rbOST_CheckedChanged;
			this.rbEML.AutoSize = true;
			this.rbEML.Location = new Point(186, 81);
			this.rbEML.Name = SaveData.LoadString(32060);
			this.rbEML.Size = new Size(86, 17);
			this.rbEML.TabIndex = 8;
			this.rbEML.TabStop = true;
			this.rbEML.Text = SaveData.LoadString(32088);
			this.rbEML.UseVisualStyleBackColor = true;
			this.rbEML.CheckedChanged += this.rbEML_CheckedChanged;
			this.rbMSG.AutoSize = true;
			this.rbMSG.Location = new Point(11, 82);
			this.rbMSG.Name = SaveData.LoadString(32116);
			this.rbMSG.Size = new Size(93, 17);
			this.rbMSG.TabIndex = 7;
			this.rbMSG.TabStop = true;
			this.rbMSG.Text = SaveData.LoadString(32144);
			this.rbMSG.UseVisualStyleBackColor = true;
			this.rbMSG.CheckedChanged += this.rbMSG_CheckedChanged;
			this.rbPSTFiles.AutoSize = true;
			this.rbPSTFiles.Location = new Point(373, 81);
			this.rbPSTFiles.Name = SaveData.LoadString(32174);
			this.rbPSTFiles.Size = new Size(96, 17);
			this.rbPSTFiles.TabIndex = 6;
			this.rbPSTFiles.TabStop = true;
			this.rbPSTFiles.Text = SaveData.LoadString(32202);
			this.rbPSTFiles.UseVisualStyleBackColor = true;
			this.rbPSTFiles.CheckedChanged += this.rbPSTFiles_CheckedChanged;
			this.rbMBOX.AutoSize = true;
			this.rbMBOX.Location = new Point(373, 22);
			this.rbMBOX.Name = SaveData.LoadString(32230);
			this.rbMBOX.Size = new Size(94, 17);
			this.rbMBOX.TabIndex = 5;
			this.rbMBOX.TabStop = true;
			this.rbMBOX.Text = SaveData.LoadString(32258);
			this.rbMBOX.UseVisualStyleBackColor = true;
			this.rbMBOX.CheckedChanged += this.rbMBOX_CheckedChanged;
			this.rbHTML.AutoSize = true;
			this.rbHTML.Location = new Point(184, 50);
			this.rbHTML.Name = SaveData.LoadString(32286);
			this.rbHTML.Size = new Size(95, 17);
			this.rbHTML.TabIndex = 4;
			this.rbHTML.TabStop = true;
			this.rbHTML.Text = SaveData.LoadString(32314);
			this.rbHTML.UseVisualStyleBackColor = true;
			this.rbHTML.CheckedChanged += this.rbHTML_CheckedChanged;
			this.rbLDF.AutoSize = true;
			this.rbLDF.Location = new Point(11, 50);
			this.rbLDF.Name = SaveData.LoadString(32342);
			this.rbLDF.Size = new Size(89, 17);
			this.rbLDF.TabIndex = 3;
			this.rbLDF.TabStop = true;
			this.rbLDF.Text = SaveData.LoadString(32370);
			this.rbLDF.UseVisualStyleBackColor = true;
			this.rbLDF.CheckedChanged += this.rbLDF_CheckedChanged;
			this.rbMBOXRD.AutoSize = true;
			this.rbMBOXRD.Location = new Point(184, 20);
			this.rbMBOXRD.Name = SaveData.LoadString(32396);
			this.rbMBOXRD.Size = new Size(87, 17);
			this.rbMBOXRD.TabIndex = 2;
			this.rbMBOXRD.TabStop = true;
			this.rbMBOXRD.Text = SaveData.LoadString(32424);
			this.rbMBOXRD.UseVisualStyleBackColor = true;
			this.rbMBOXRD.CheckedChanged += this.rbMBOXRD_CheckedChanged;
			this.contDataRB.AutoSize = true;
			this.contDataRB.Checked = true;
			this.contDataRB.Location = new Point(10, 19);
			this.contDataRB.Name = SaveData.LoadString(32450);
			this.contDataRB.Size = new Size(86, 17);
			this.contDataRB.TabIndex = 1;
			this.contDataRB.TabStop = true;
			this.contDataRB.Text = SaveData.LoadString(32478);
			this.contDataRB.UseVisualStyleBackColor = true;
			this.contDataRB.CheckedChanged += this.contDataRB_CheckedChanged;
			this.destGrpbx.Controls.Add(this.Bt_DestBrowseFolder);
			this.destGrpbx.Controls.Add(this.DestinationFolderTxtBox1);
			this.destGrpbx.Location = new Point(211, 98);
			this.destGrpbx.Name = SaveData.LoadString(13192);
			this.destGrpbx.Size = new Size(481, 52);
			this.destGrpbx.TabIndex = 12;
			this.destGrpbx.TabStop = false;
			this.Bt_DestBrowseFolder.FlatStyle = FlatStyle.Flat;
			this.Bt_DestBrowseFolder.Location = new Point(400, 16);
			this.Bt_DestBrowseFolder.Name = SaveData.LoadString(836);
			this.Bt_DestBrowseFolder.Size = new Size(75, 23);
			this.Bt_DestBrowseFolder.TabIndex = 6;
			this.Bt_DestBrowseFolder.Text = SaveData.LoadString(526);
			this.Bt_DestBrowseFolder.UseVisualStyleBackColor = true;
			this.Bt_DestBrowseFolder.Click += this.Bt_DestBrowseFolder_Click;
			this.destLinkLabel.AutoSize = true;
			this.destLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
			this.destLinkLabel.Location = new Point(211, 79);
			this.destLinkLabel.Name = SaveData.LoadString(32504);
			this.destLinkLabel.Size = new Size(119, 13);
			this.destLinkLabel.TabIndex = 13;
			this.destLinkLabel.TabStop = true;
			this.destLinkLabel.Text = SaveData.LoadString(32528);
			this.btn_ExportNow.BackColor = Color.White;
			this.btn_ExportNow.FlatAppearance.BorderColor = Color.Black;
			this.btn_ExportNow.FlatStyle = FlatStyle.Flat;
			this.btn_ExportNow.Font = new Font(SaveData.LoadString(0), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btn_ExportNow.ForeColor = Color.Black;
			this.btn_ExportNow.Location = new Point(255, 564);
			this.btn_ExportNow.Name = SaveData.LoadString(908);
			this.btn_ExportNow.Size = new Size(120, 32);
			this.btn_ExportNow.TabIndex = 14;
			this.btn_ExportNow.Text = SaveData.LoadString(30002);
			this.btn_ExportNow.UseVisualStyleBackColor = false;
			this.btn_ExportNow.Click += this.btn_ExportNow_Click;
			this.checkFrm.BackColor = Color.White;
			this.checkFrm.FlatAppearance.BorderColor = Color.Black;
			this.checkFrm.FlatStyle = FlatStyle.Flat;
			this.checkFrm.Font = new Font(SaveData.LoadString(0), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.checkFrm.ForeColor = Color.Black;
			this.checkFrm.Location = new Point(381, 564);
			this.checkFrm.Name = SaveData.LoadString(1776);
			this.checkFrm.Size = new Size(90, 32);
			this.checkFrm.TabIndex = 15;
			this.checkFrm.Text = SaveData.LoadString(13472);
			this.checkFrm.UseVisualStyleBackColor = false;
			this.checkFrm.Click += this.checkFrm_Click_1;
			this.progressBar1.Location = new Point(211, 533);
			this.progressBar1.Name = SaveData.LoadString(13560);
			this.progressBar1.Size = new Size(484, 9);
			this.progressBar1.TabIndex = 17;
			this.lblMessageExport.AutoSize = true;
			this.lblMessageExport.Font = new Font(SaveData.LoadString(0), 9.25f);
			this.lblMessageExport.Location = new Point(7, 51);
			this.lblMessageExport.Name = SaveData.LoadString(32578);
			this.lblMessageExport.Size = new Size(128, 16);
			this.lblMessageExport.TabIndex = 18;
			this.lblMessageExport.Text = SaveData.LoadString(26654);
			this.lblMessageExport.Click += this.lblMessageExport_Click;
			this.progressLbl.AutoSize = true;
			this.progressLbl.Font = new Font(SaveData.LoadString(0), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.progressLbl.LinkBehavior = LinkBehavior.NeverUnderline;
			this.progressLbl.Location = new Point(7, 22);
			this.progressLbl.Name = SaveData.LoadString(16866);
			this.progressLbl.Size = new Size(128, 16);
			this.progressLbl.TabIndex = 19;
			this.progressLbl.TabStop = true;
			this.progressLbl.Text = SaveData.LoadString(26654);
			this.FolderTree.CheckBoxes = true;
			this.FolderTree.FullRowSelect = true;
			this.FolderTree.HideSelection = false;
			this.FolderTree.ImageIndex = 0;
			this.FolderTree.ImageList = this.imageList1;
			this.FolderTree.Location = new Point(3, 73);
			this.FolderTree.Name = SaveData.LoadString(12788);
			this.FolderTree.SelectedImageIndex = 0;
			this.FolderTree.Size = new Size(198, 527);
			this.FolderTree.TabIndex = 20;
			this.FolderTree.AfterCheck += this.FolderTree_AfterCheck;
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject(SaveData.LoadString(12810));
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, SaveData.LoadString(12858));
			this.imageList1.Images.SetKeyName(1, SaveData.LoadString(12878));
			this.imageList1.Images.SetKeyName(2, SaveData.LoadString(12906));
			this.imageList1.Images.SetKeyName(3, SaveData.LoadString(12934));
			this.imageList1.Images.SetKeyName(4, SaveData.LoadString(12960));
			this.imageList1.Images.SetKeyName(5, SaveData.LoadString(12982));
			this.imageList1.Images.SetKeyName(6, SaveData.LoadString(13004));
			this.imageList1.Images.SetKeyName(7, SaveData.LoadString(13030));
			this.imageList1.Images.SetKeyName(8, SaveData.LoadString(13058));
			this.imageList1.Images.SetKeyName(9, SaveData.LoadString(13080));
			this.imageList1.Images.SetKeyName(10, SaveData.LoadString(13100));
			this.statusStrip1.ImageScalingSize = new Size(20, 20);
			this.statusStrip1.Location = new Point(0, 605);
			this.statusStrip1.Name = SaveData.LoadString(32598);
			this.statusStrip1.Size = new Size(701, 22);
			this.statusStrip1.TabIndex = 21;
			this.statusStrip1.Text = SaveData.LoadString(32598);
			this.separatorPanel.BorderStyle = BorderStyle.FixedSingle;
			this.separatorPanel.ForeColor = SystemColors.ActiveCaption;
			this.separatorPanel.Location = new Point(204, 73);
			this.separatorPanel.Name = SaveData.LoadString(1230);
			this.separatorPanel.Size = new Size(1, 529);
			this.separatorPanel.TabIndex = 22;
			this.optionsLinkLabel.AutoSize = true;
			this.optionsLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
			this.optionsLinkLabel.Location = new Point(211, 157);
			this.optionsLinkLabel.Name = SaveData.LoadString(16534);
			this.optionsLinkLabel.Size = new Size(82, 13);
			this.optionsLinkLabel.TabIndex = 23;
			this.optionsLinkLabel.TabStop = true;
			this.optionsLinkLabel.Text = SaveData.LoadString(32626);
			this.checkSplit.AutoSize = true;
			this.checkSplit.Location = new Point(6, 0);
			this.checkSplit.Name = SaveData.LoadString(32662);
			this.checkSplit.Size = new Size(70, 17);
			this.checkSplit.TabIndex = 24;
			this.checkSplit.Text = SaveData.LoadString(32676);
			this.checkSplit.UseVisualStyleBackColor = true;
			this.lblGB.AutoSize = true;
			this.lblGB.Location = new Point(206, 27);
			this.lblGB.Name = SaveData.LoadString(12104);
			this.lblGB.Size = new Size(22, 13);
			this.lblGB.TabIndex = 26;
			this.lblGB.Text = SaveData.LoadString(32698);
			this.pstDestOptionsGrpbx.Controls.Add(this.maxSize);
			this.pstDestOptionsGrpbx.Controls.Add(this.lblMaxSize);
			this.pstDestOptionsGrpbx.Controls.Add(this.checkSplit);
			this.pstDestOptionsGrpbx.Controls.Add(this.lblGB);
			this.pstDestOptionsGrpbx.Location = new Point(211, 320);
			this.pstDestOptionsGrpbx.Name = SaveData.LoadString(12230);
			this.pstDestOptionsGrpbx.Size = new Size(252, 55);
			this.pstDestOptionsGrpbx.TabIndex = 27;
			this.pstDestOptionsGrpbx.TabStop = false;
			this.maxSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.maxSize.FormattingEnabled = true;
			this.maxSize.Items.AddRange(new object[]
			{
				SaveData.LoadString(6932),
				SaveData.LoadString(32706),
				SaveData.LoadString(6896),
				SaveData.LoadString(32712),
				SaveData.LoadString(32718),
				SaveData.LoadString(32724),
				SaveData.LoadString(32730),
				SaveData.LoadString(32736),
				SaveData.LoadString(32742),
				SaveData.LoadString(24602),
				SaveData.LoadString(32748),
				SaveData.LoadString(24730),
				SaveData.LoadString(32756)
			});
			this.maxSize.Location = new Point(138, 23);
			this.maxSize.Name = SaveData.LoadString(32764);
			this.maxSize.Size = new Size(60, 21);
			this.maxSize.TabIndex = 28;
			this.lblMaxSize.AutoSize = true;
			this.lblMaxSize.Location = new Point(60, 27);
			this.lblMaxSize.Name = SaveData.LoadString(648);
			this.lblMaxSize.Size = new Size(76, 13);
			this.lblMaxSize.TabIndex = 27;
			this.lblMaxSize.Text = SaveData.LoadString(32792);
			this.CreateMange.AutoSize = true;
			this.CreateMange.Location = new Point(483, 343);
			this.CreateMange.Name = SaveData.LoadString(32826);
			this.CreateMange.Size = new Size(182, 17);
			this.CreateMange.TabIndex = 4;
			this.CreateMange.Text = SaveData.LoadString(32848);
			this.CreateMange.UseVisualStyleBackColor = true;
			this.progressGrpbx.Controls.Add(this.progressLbl);
			this.progressGrpbx.Controls.Add(this.lblMessageExport);
			this.progressGrpbx.Location = new Point(212, 445);
			this.progressGrpbx.Name = SaveData.LoadString(12398);
			this.progressGrpbx.Size = new Size(484, 83);
			this.progressGrpbx.TabIndex = 29;
			this.progressGrpbx.TabStop = false;
			this.progressGrpbx.Text = SaveData.LoadString(32916);
			this.loadingPNL.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.loadingPNL.BorderStyle = BorderStyle.FixedSingle;
			this.loadingPNL.Controls.Add(this.loadingCircle1);
			this.loadingPNL.Controls.Add(this.lblLoading);
			this.loadingPNL.Location = new Point(482, 565);
			this.loadingPNL.Name = SaveData.LoadString(13294);
			this.loadingPNL.Size = new Size(214, 31);
			this.loadingPNL.TabIndex = 20;
			this.loadingPNL.Visible = false;
			this.loadingCircle1.Active = false;
			this.loadingCircle1.BackColor = Color.Transparent;
			this.loadingCircle1.Color = Color.DarkGray;
			this.loadingCircle1.ForeColor = SystemColors.HotTrack;
			this.loadingCircle1.InnerCircleRadius = 5;
			this.loadingCircle1.Location = new Point(0, 3);
			this.loadingCircle1.Name = SaveData.LoadString(13326);
			this.loadingCircle1.NumberSpoke = 12;
			this.loadingCircle1.OuterCircleRadius = 11;
			this.loadingCircle1.RotationSpeed = 80;
			this.loadingCircle1.Size = new Size(37, 24);
			this.loadingCircle1.SpokeThickness = 2;
			this.loadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
			this.loadingCircle1.TabIndex = 15;
			this.loadingCircle1.Text = SaveData.LoadString(13326);
			this.lblLoading.AutoSize = true;
			this.lblLoading.Location = new Point(40, 8);
			this.lblLoading.Name = SaveData.LoadString(13356);
			this.lblLoading.Size = new Size(157, 13);
			this.lblLoading.TabIndex = 0;
			this.lblLoading.Text = SaveData.LoadString(13386);
			this.dateGrpbx.Controls.Add(this.chkDates);
			this.dateGrpbx.Controls.Add(this.lblTo);
			this.dateGrpbx.Controls.Add(this.lblFrom);
			this.dateGrpbx.Controls.Add(this.dateTo);
			this.dateGrpbx.Controls.Add(this.dateFrom);
			this.dateGrpbx.FlatStyle = FlatStyle.Flat;
			this.dateGrpbx.Location = new Point(210, 381);
			this.dateGrpbx.Name = SaveData.LoadString(12702);
			this.dateGrpbx.Size = new Size(483, 60);
			this.dateGrpbx.TabIndex = 30;
			this.dateGrpbx.TabStop = false;
			this.chkDates.AutoSize = true;
			this.chkDates.Location = new Point(7, 0);
			this.chkDates.Name = SaveData.LoadString(12420);
			this.chkDates.Size = new Size(108, 17);
			this.chkDates.TabIndex = 4;
			this.chkDates.Text = SaveData.LoadString(12442);
			this.chkDates.UseVisualStyleBackColor = true;
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new Point(238, 29);
			this.lblTo.Name = SaveData.LoadString(12480);
			this.lblTo.Size = new Size(52, 13);
			this.lblTo.TabIndex = 3;
			this.lblTo.Text = SaveData.LoadString(12496);
			this.lblFrom.AutoSize = true;
			this.lblFrom.Location = new Point(1, 29);
			this.lblFrom.Name = SaveData.LoadString(11978);
			this.lblFrom.Size = new Size(55, 13);
			this.lblFrom.TabIndex = 2;
			this.lblFrom.Text = SaveData.LoadString(12532);
			this.dateTo.Location = new Point(292, 26);
			this.dateTo.Name = SaveData.LoadString(12556);
			this.dateTo.Size = new Size(185, 20);
			this.dateTo.TabIndex = 1;
			this.dateFrom.Location = new Point(55, 26);
			this.dateFrom.Name = SaveData.LoadString(12590);
			this.dateFrom.Size = new Size(183, 20);
			this.dateFrom.TabIndex = 0;
			this.optionListView.AllColumns.Add(this.colExportOption);
			this.optionListView.AllColumns.Add(this.colExportDesc);
			this.optionListView.AllowColumnReorder = true;
			this.optionListView.AllowDrop = true;
			this.optionListView.CellEditUseWholeCell = false;
			this.optionListView.CheckBoxes = true;
			this.optionListView.CheckedAspectName = SaveData.LoadString(32946);
			this.optionListView.Columns.AddRange(new ColumnHeader[]
			{
				this.colExportOption,
				this.colExportDesc
			});
			this.optionListView.Cursor = Cursors.Default;
			this.optionListView.FullRowSelect = true;
			this.optionListView.GridLines = true;
			this.optionListView.HeaderUsesThemes = true;
			this.optionListView.HeaderWordWrap = true;
			this.optionListView.HideSelection = false;
			this.optionListView.HighlightBackgroundColor = Color.Empty;
			this.optionListView.HighlightForegroundColor = Color.Empty;
			this.optionListView.IncludeColumnHeadersInCopy = true;
			this.optionListView.Location = new Point(212, 176);
			this.optionListView.Name = SaveData.LoadString(952);
			this.optionListView.ShowGroups = false;
			this.optionListView.ShowImagesOnSubItems = true;
			this.optionListView.Size = new Size(481, 137);
			this.optionListView.TabIndex = 31;
			this.optionListView.UseCompatibleStateImageBehavior = false;
			this.optionListView.UseSubItemCheckBoxes = true;
			this.optionListView.View = View.Details;
			this.optionListView.VirtualMode = true;
			this.optionListView.ItemChecked += this.optionListView_ItemChecked;
			this.optionListView.SelectedIndexChanged += this.optionListView_SelectedIndexChanged;
			this.colExportOption.AspectName = SaveData.LoadString(32972);
			this.colExportOption.ButtonMaxWidth = 222;
			this.colExportOption.Groupable = false;
			this.colExportOption.HeaderCheckBoxUpdatesRowCheckBoxes = false;
			this.colExportOption.HeaderForeColor = Color.FromArgb(192, 192, 255);
			this.colExportOption.Text = SaveData.LoadString(33000);
			this.colExportOption.Width = 100;
			this.colExportDesc.AspectName = SaveData.LoadString(33030);
			this.colExportDesc.FillsFreeSpace = true;
			this.colExportDesc.Text = SaveData.LoadString(33054);
			this.colExportDesc.Width = 160;
			this.headerPanel.BackColor = Color.FromArgb(240, 240, 240);
			this.headerPanel.Controls.Add(this.bannerPictureBox);
			this.headerPanel.Controls.Add(this.logoPictureBox);
			this.headerPanel.Dock = DockStyle.Top;
			this.headerPanel.Location = new Point(0, 0);
			this.headerPanel.Name = SaveData.LoadString(1070);
			this.headerPanel.Size = new Size(701, 72);
			this.headerPanel.TabIndex = 32;
			this.bannerPictureBox.Image = (Image)resources.GetObject(SaveData.LoadString(33080));
			this.bannerPictureBox.Location = new Point(423, 9);
			this.bannerPictureBox.Name = SaveData.LoadString(33118);
			this.bannerPictureBox.Size = new Size(272, 53);
			this.bannerPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			this.bannerPictureBox.TabIndex = 1;
			this.bannerPictureBox.TabStop = false;
			this.logoPictureBox.Image = (Image)resources.GetObject(SaveData.LoadString(1864));
			this.logoPictureBox.Location = new Point(8, 2);
			this.logoPictureBox.Name = SaveData.LoadString(1902);
			this.logoPictureBox.Size = new Size(204, 67);
			this.logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			this.logoPictureBox.TabIndex = 0;
			this.logoPictureBox.TabStop = false;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.ClientSize = new Size(701, 627);
			this.Controls.Add(this.CreateMange);
			this.Controls.Add(this.headerPanel);
			this.Controls.Add(this.optionListView);
			this.Controls.Add(this.dateGrpbx);
			this.Controls.Add(this.loadingPNL);
			this.Controls.Add(this.progressGrpbx);
			this.Controls.Add(this.pstDestOptionsGrpbx);
			this.Controls.Add(this.optionsLinkLabel);
			this.Controls.Add(this.separatorPanel);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.FolderTree);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.checkFrm);
			this.Controls.Add(this.btn_ExportNow);
			this.Controls.Add(this.destLinkLabel);
			this.Controls.Add(this.destGrpbx);
			this.Controls.Add(this.DataExpGrpbx);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (Icon)resources.GetObject(SaveData.LoadString(1246));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = SaveData.LoadString(33144);
			this.SizeGripStyle = SizeGripStyle.Show;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = SaveData.LoadString(33164);
			this.FormClosing += this.SaveData_FormClosing;
			this.Load += this.ApplicationForm_Load;
			this.DataExpGrpbx.ResumeLayout(false);
			this.DataExpGrpbx.PerformLayout();
			this.destGrpbx.ResumeLayout(false);
			this.destGrpbx.PerformLayout();
			this.pstDestOptionsGrpbx.ResumeLayout(false);
			this.pstDestOptionsGrpbx.PerformLayout();
			this.progressGrpbx.ResumeLayout(false);
			this.progressGrpbx.PerformLayout();
			this.loadingPNL.ResumeLayout(false);
			this.loadingPNL.PerformLayout();
			this.dateGrpbx.ResumeLayout(false);
			this.dateGrpbx.PerformLayout();
			((ISupportInitialize)this.optionListView).EndInit();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			((ISupportInitialize)this.bannerPictureBox).EndInit();
			((ISupportInitialize)this.logoPictureBox).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Wrapper whose signature matches MethodInvoker, so it can be passed to FolderTree.Invoke.
		/// </summary>
		private void FolderTree_BeginUpdate()
		{
			this.FolderTree.BeginUpdate();
		}

		private void FolderTree_EndUpdate()
		{
			this.FolderTree.EndUpdate();
		}
	}
}
