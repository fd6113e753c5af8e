namespace RenbeRel
{
    partial class Form1
    {
        #region Preview fields
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblCc;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtTO;
        private System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectSourceFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gMailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buyNowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectSourceFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extraSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newVerionAvailableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.buyNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.ckeckToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.searchBtn = new System.Windows.Forms.ToolStripButton();
            this.searchToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.infoToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.infoButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageIndex = new System.Windows.Forms.ImageList(this.components);
            this.lblIndexStatus = new System.Windows.Forms.Label();
            this.outlookBar1 = new OutlookStyleControls.OutlookBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.evaluationPageSignIcon = new System.Windows.Forms.PictureBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblDemo = new System.Windows.Forms.Label();
            this.lblPerpetual = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.licenseAssignedTo = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.licenseExpiresOn = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.expiresOn = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel6 = new System.Windows.Forms.Panel();
            this.circularBarplane = new MRG.Controls.UI.LoadingCircle();
            this.SetupPrecentage = new System.Windows.Forms.Label();
            this.CancelSetup = new System.Windows.Forms.Button();
            this.lvwMailLst = new BrightIdeasSoftware.FastObjectListView();
            this.DateCol = new BrightIdeasSoftware.OLVColumn();
            this.AttCol = new BrightIdeasSoftware.OLVColumn();
            this.TypeCol = new BrightIdeasSoftware.OLVColumn();
            this.FromHCol = new BrightIdeasSoftware.OLVColumn();
            this.SubjectCol = new BrightIdeasSoftware.OLVColumn();
            this.ToHCol = new BrightIdeasSoftware.OLVColumn();
            this.silkIconImages = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblFrom = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTO = new System.Windows.Forms.TextBox();
            this.lblCc = new System.Windows.Forms.Label();
            this.txtCC = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.SubList = new System.Windows.Forms.ListView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.webBody = new System.Windows.Forms.WebBrowser();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.extraSoftwareToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1084, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tscbSeelctLanguage_SelectedIndexChanged);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectSourceFileToolStripMenuItem,
            this.saveDataToolStripMenuItem,
            this.importToolStripMenuItem,
            this.gMailToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.selectSourceFileToolStripMenuItem.Name = "selectSourceFileToolStripMenuItem";
            this.selectSourceFileToolStripMenuItem.Text = "Select Source File";
            this.selectSourceFileToolStripMenuItem.Click += new System.EventHandler(this.selectSourceFileToolStripMenuItem_Click);
            this.saveDataToolStripMenuItem.Name = "saveDataToolStripMenuItem";
            this.saveDataToolStripMenuItem.Text = "Save Data";
            this.saveDataToolStripMenuItem.Click += new System.EventHandler(this.saveDataToolStripMenuItem_Click);
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Text = "Import to Office 365";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click_2);
            this.gMailToolStripMenuItem.Name = "gMailToolStripMenuItem";
            this.gMailToolStripMenuItem.Text = "Migrate to Gmail / IMAP";
            this.gMailToolStripMenuItem.Click += new System.EventHandler(this.gMailToolStripMenuItem_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Register";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.btRegister_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indexSettingsToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.restoreToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options";
            this.indexSettingsToolStripMenuItem.Name = "indexSettingsToolStripMenuItem";
            this.indexSettingsToolStripMenuItem.Text = "Select Source File";
            this.indexSettingsToolStripMenuItem.Click += new System.EventHandler(this.selectSourceFileToolStripMenuItem_Click);
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Text = "Save Data";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.BitBtnPSTPathClicked);
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Text = "Import to Office 365";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click_2);
            // 
            // extraSoftwareToolStripMenuItem
            // 
            this.extraSoftwareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newVerionAvailableToolStripMenuItem});
            this.extraSoftwareToolStripMenuItem.Name = "extraSoftwareToolStripMenuItem";
            this.extraSoftwareToolStripMenuItem.Text = "&Upgrade";
            this.newVerionAvailableToolStripMenuItem.Name = "newVerionAvailableToolStripMenuItem";
            this.newVerionAvailableToolStripMenuItem.Text = "Upgrade to Pro";
            this.newVerionAvailableToolStripMenuItem.Click += new System.EventHandler(this.UpgradeProToolStripMenuItemClicked);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.toolStripMenuItem2,
            this.buyNowToolStripMenuItem,
            this.upgradeToolStripMenuItem,
            this.registerToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Text = "Help";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItemClicked);
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.SupportMeMenuItemClicked);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "About Us";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.AboutMenuItemClicked);
            this.buyNowToolStripMenuItem.Name = "buyNowToolStripMenuItem";
            this.buyNowToolStripMenuItem.Text = "Buy Now";
            this.buyNowToolStripMenuItem.Click += new System.EventHandler(this.BuyNowMenuItemClicked);
            this.upgradeToolStripMenuItem.Name = "upgradeToolStripMenuItem";
            this.upgradeToolStripMenuItem.Text = "Upgrade";
            this.upgradeToolStripMenuItem.Click += new System.EventHandler(this.UpgradeProToolStripMenuItemClicked);
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Text = "Register";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.btRegister_Click);
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClicked);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.ckeckToolStripSeparator,
            this.toolStripButton2,
            this.deleteToolStripSeparator,
            this.toolStripButton3,
            this.toolStripSeparator1,
            this.searchBtn,
            this.searchToolStripSeparator,
            this.deleteButton,
            this.helpToolStripSeparator,
            this.helpButton,
            this.infoToolStripSeparator,
            this.infoButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1084, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Select Source File";
            this.toolStripButton1.Click += new System.EventHandler(this.selectSourceFileToolStripMenuItem_Click);
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "Save Data";
            this.toolStripButton2.Click += new System.EventHandler(this.BitBtnPSTPathClicked);
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Office 365";
            this.toolStripButton3.Click += new System.EventHandler(this.importToolStripMenuItem_Click_2);
            this.searchBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Text = "Gmail / IMAP";
            this.searchBtn.Click += new System.EventHandler(this.gMailToolStripMenuItem_Click);
            this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Text = "Buy Now";
            this.deleteButton.Click += new System.EventHandler(this.BuyNowMenuItemClicked);
            this.helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpButton.Name = "helpButton";
            this.helpButton.Text = "Help";
            this.helpButton.Click += new System.EventHandler(this.HelpToolStripMenuItemClicked);
            this.infoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.infoButton.Name = "infoButton";
            this.infoButton.Text = "About";
            this.infoButton.Click += new System.EventHandler(this.AboutToolStripMenuItemClicked);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1084, 22);
            this.statusStrip1.TabIndex = 3;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Visible = false;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.outlookBar1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1084, 590);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.treeView1);
            this.panel2.Controls.Add(this.lblIndexStatus);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageIndex;
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_Select);
            // 
            // imageIndex
            // 
            this.imageIndex.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageIndex.ImageSize = new System.Drawing.Size(16, 16);
            this.imageIndex.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblIndexStatus
            // 
            this.lblIndexStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIndexStatus.Name = "lblIndexStatus";
            this.lblIndexStatus.Size = new System.Drawing.Size(260, 36);
            this.lblIndexStatus.Text = "Select Folder to Export Data";
            // 
            // outlookBar1
            // 
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Mail", null));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Tasks", null));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Contacts", null));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Notes", null));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Journal", null));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Calendar", null));
            this.outlookBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.outlookBar1.Name = "outlookBar1";
            this.outlookBar1.Size = new System.Drawing.Size(260, 180);
            this.outlookBar1.ButtonClick += new OutlookStyleControls.OutlookBar.ButtonClickEventHandler(this.BAR1_ButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.logoPictureBox);
            this.panel1.Controls.Add(this.evaluationPageSignIcon);
            this.panel1.Controls.Add(this.lblProduct);
            this.panel1.Controls.Add(this.lblLicense);
            this.panel1.Controls.Add(this.lblDemo);
            this.panel1.Controls.Add(this.lblPerpetual);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.licenseAssignedTo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.licenseExpiresOn);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.expiresOn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 90);
            this.panel1.Visible = false;
            this.logoPictureBox.Location = new System.Drawing.Point(4, 4);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(32, 32);
            this.evaluationPageSignIcon.Location = new System.Drawing.Point(4, 40);
            this.evaluationPageSignIcon.Name = "evaluationPageSignIcon";
            this.evaluationPageSignIcon.Size = new System.Drawing.Size(32, 32);
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(40, 4);
            this.lblProduct.Name = "lblProduct";
            this.lblLicense.AutoSize = true;
            this.lblLicense.Location = new System.Drawing.Point(40, 20);
            this.lblLicense.Name = "lblLicense";
            this.lblDemo.AutoSize = true;
            this.lblDemo.Location = new System.Drawing.Point(40, 36);
            this.lblDemo.Name = "lblDemo";
            this.lblPerpetual.AutoSize = true;
            this.lblPerpetual.Location = new System.Drawing.Point(140, 36);
            this.lblPerpetual.Name = "lblPerpetual";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 52);
            this.label2.Name = "label2";
            this.label2.Text = "Assigned to:";
            this.licenseAssignedTo.AutoSize = true;
            this.licenseAssignedTo.Location = new System.Drawing.Point(140, 52);
            this.licenseAssignedTo.Name = "licenseAssignedTo";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 68);
            this.label3.Name = "label3";
            this.label3.Text = "Expires on:";
            this.licenseExpiresOn.AutoSize = true;
            this.licenseExpiresOn.Location = new System.Drawing.Point(140, 68);
            this.licenseExpiresOn.Name = "licenseExpiresOn";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(200, 4);
            this.label4.Name = "label4";
            this.expiresOn.AutoSize = true;
            this.expiresOn.Location = new System.Drawing.Point(200, 20);
            this.expiresOn.Name = "expiresOn";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panel6);
            this.splitContainer2.Panel1.Controls.Add(this.lvwMailLst);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(820, 590);
            this.splitContainer2.SplitterDistance = 230;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.circularBarplane);
            this.panel6.Controls.Add(this.SetupPrecentage);
            this.panel6.Controls.Add(this.CancelSetup);
            this.panel6.Location = new System.Drawing.Point(290, 70);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(240, 90);
            this.panel6.Visible = false;
            this.circularBarplane.Active = false;
            this.circularBarplane.Color = System.Drawing.Color.DarkGray;
            this.circularBarplane.InnerCircleRadius = 5;
            this.circularBarplane.Location = new System.Drawing.Point(8, 8);
            this.circularBarplane.Name = "circularBarplane";
            this.circularBarplane.NumberSpoke = 12;
            this.circularBarplane.OuterCircleRadius = 11;
            this.circularBarplane.RotationSpeed = 80;
            this.circularBarplane.Size = new System.Drawing.Size(40, 40);
            this.circularBarplane.SpokeThickness = 2;
            this.circularBarplane.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.SetupPrecentage.Location = new System.Drawing.Point(56, 18);
            this.SetupPrecentage.Name = "SetupPrecentage";
            this.SetupPrecentage.Size = new System.Drawing.Size(176, 20);
            this.SetupPrecentage.Text = "Loading...";
            this.CancelSetup.Location = new System.Drawing.Point(80, 56);
            this.CancelSetup.Name = "CancelSetup";
            this.CancelSetup.Size = new System.Drawing.Size(80, 24);
            this.CancelSetup.Text = "Cancel";
            this.CancelSetup.Click += new System.EventHandler(this.Form1_Enter);
            // 
            // lvwMailLst
            // 
            this.lvwMailLst.AllColumns.Add(this.AttCol);
            this.lvwMailLst.AllColumns.Add(this.TypeCol);
            this.lvwMailLst.AllColumns.Add(this.FromHCol);
            this.lvwMailLst.AllColumns.Add(this.SubjectCol);
            this.lvwMailLst.AllColumns.Add(this.DateCol);
            this.lvwMailLst.AllColumns.Add(this.ToHCol);
            this.lvwMailLst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.AttCol,
            this.TypeCol,
            this.FromHCol,
            this.SubjectCol,
            this.DateCol});
            this.lvwMailLst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwMailLst.FullRowSelect = true;
            this.lvwMailLst.HideSelection = false;
            this.lvwMailLst.MultiSelect = false;
            this.lvwMailLst.Name = "lvwMailLst";
            this.lvwMailLst.ShowGroups = false;
            this.lvwMailLst.SmallImageList = this.silkIconImages;
            this.lvwMailLst.TabIndex = 0;
            this.lvwMailLst.View = System.Windows.Forms.View.Details;
            this.lvwMailLst.SelectedIndexChanged += new System.EventHandler(this.DefaultMessageList_SelectedIndexChanged);
            this.AttCol.Text = "";
            this.AttCol.Width = 24;
            this.TypeCol.AspectName = "szTYPE";
            this.TypeCol.Text = "Type";
            this.TypeCol.Width = 110;
            this.FromHCol.AspectName = "From";
            this.FromHCol.Text = "From";
            this.FromHCol.Width = 220;
            this.SubjectCol.AspectName = "Subject";
            this.SubjectCol.Text = "Subject";
            this.SubjectCol.Width = 300;
            this.DateCol.AspectName = "Date";
            this.DateCol.Text = "Date";
            this.DateCol.Width = 150;
            this.ToHCol.AspectName = "no";
            this.ToHCol.Text = "No";
            this.ToHCol.Width = 40;
            this.silkIconImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.silkIconImages.ImageSize = new System.Drawing.Size(16, 16);
            this.silkIconImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.panel4);
            this.splitContainer3.Panel1.Controls.Add(this.panel3);
            this.splitContainer3.Panel2.Controls.Add(this.panel5);
            this.splitContainer3.Size = new System.Drawing.Size(820, 356);
            this.splitContainer3.SplitterDistance = 150;
            this.splitContainer3.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblFrom);
            this.panel3.Controls.Add(this.txtFrom);
            this.panel3.Controls.Add(this.lblSubject);
            this.panel3.Controls.Add(this.txtSubject);
            this.panel3.Controls.Add(this.lblDate);
            this.panel3.Controls.Add(this.txtDate);
            this.panel3.Controls.Add(this.lblTo);
            this.panel3.Controls.Add(this.txtTO);
            this.panel3.Controls.Add(this.lblCc);
            this.panel3.Controls.Add(this.txtCC);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.lblFrom.Location = new System.Drawing.Point(6, 8);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(60, 18);
            this.lblFrom.Text = "From:";
            this.txtFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFrom.Location = new System.Drawing.Point(70, 5);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.ReadOnly = true;
            this.txtFrom.Size = new System.Drawing.Size(440, 20);
            this.lblSubject.Location = new System.Drawing.Point(6, 34);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(60, 18);
            this.lblSubject.Text = "Subject:";
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(70, 31);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.ReadOnly = true;
            this.txtSubject.Size = new System.Drawing.Size(440, 20);
            this.lblDate.Location = new System.Drawing.Point(6, 60);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(60, 18);
            this.lblDate.Text = "Date:";
            this.txtDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDate.Location = new System.Drawing.Point(70, 57);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(440, 20);
            this.lblTo.Location = new System.Drawing.Point(6, 86);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(60, 18);
            this.lblTo.Text = "To:";
            this.txtTO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTO.Location = new System.Drawing.Point(70, 83);
            this.txtTO.Name = "txtTO";
            this.txtTO.ReadOnly = true;
            this.txtTO.Size = new System.Drawing.Size(440, 20);
            this.lblCc.Location = new System.Drawing.Point(6, 112);
            this.lblCc.Name = "lblCc";
            this.lblCc.Size = new System.Drawing.Size(60, 18);
            this.lblCc.Text = "CC:";
            this.txtCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCC.Location = new System.Drawing.Point(70, 109);
            this.txtCC.Name = "txtCC";
            this.txtCC.ReadOnly = true;
            this.txtCC.Size = new System.Drawing.Size(440, 20);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.SubList);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(280, 150);
            this.SubList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SubList.Name = "SubList";
            this.SubList.SmallImageList = this.imagelist16;
            this.SubList.View = System.Windows.Forms.View.List;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.webBody);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.webBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBody.Name = "webBody";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 661);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pst Converter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Enter += new System.EventHandler(this.Form1_Enter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
