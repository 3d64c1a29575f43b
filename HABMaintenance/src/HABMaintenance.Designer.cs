namespace DrameVia
{
    partial class HABMaintenance
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード.

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HABMaintenance));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainte = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuCsvImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeHierarchies = new System.Windows.Forms.TreeView();
            this.listAddresses = new System.Windows.Forms.ListView();
            this.contextMenuHierarchy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuMoveHierarchy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyHierarchy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuAddress = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuMoveAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.panelAddressBook = new System.Windows.Forms.Panel();
            this.labelAddressBook = new System.Windows.Forms.Label();
            this.comboAddressBooks = new System.Windows.Forms.ComboBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.panelAddressBook.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.contextMenuHierarchy.SuspendLayout();
            this.contextMenuAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuMainte});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(784, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "終了(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuMainte
            // 
            this.menuMainte.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGroups,
            this.menuUsers,
            this.menuCsvSeparator,
            this.menuCsvImport,
            this.menuCsvExport,
            this.menuSearch});
            this.menuMainte.Enabled = false;
            this.menuMainte.Name = "menuMainte";
            this.menuMainte.Text = "メンテナンス(&M)";
            // 
            // menuGroups
            // 
            this.menuGroups.Name = "menuGroups";
            this.menuGroups.Text = "利用グループ(&G)...";
            this.menuGroups.Click += new System.EventHandler(this.menuGroups_Click);
            // 
            // menuUsers
            // 
            this.menuUsers.Name = "menuUsers";
            this.menuUsers.Text = "ユーザー(&U)...";
            this.menuUsers.Click += new System.EventHandler(this.menuUsers_Click);
            // 
            // menuCsvSeparator
            // 
            this.menuCsvSeparator.Name = "menuCsvSeparator";
            // 
            // menuCsvImport
            // 
            this.menuCsvImport.Name = "menuCsvImport";
            this.menuCsvImport.Text = "CSVインポート(&I)...";
            this.menuCsvImport.Click += new System.EventHandler(this.menuCsvImport_Click);
            // 
            // menuCsvExport
            // 
            this.menuCsvExport.Name = "menuCsvExport";
            this.menuCsvExport.Text = "CSVエクスポート(&E)...";
            this.menuCsvExport.Click += new System.EventHandler(this.menuCsvExport_Click);
            // 
            // menuSearch
            // 
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.Text = "高度な検索(&S)...";
            this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
            // 
            // panelAddressBook
            // 
            this.panelAddressBook.Controls.Add(this.labelAddressBook);
            this.panelAddressBook.Controls.Add(this.comboAddressBooks);
            this.panelAddressBook.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAddressBook.Location = new System.Drawing.Point(0, 24);
            this.panelAddressBook.Name = "panelAddressBook";
            this.panelAddressBook.Size = new System.Drawing.Size(784, 36);
            this.panelAddressBook.TabIndex = 1;
            // 
            // labelAddressBook
            // 
            this.labelAddressBook.AutoSize = true;
            this.labelAddressBook.Location = new System.Drawing.Point(12, 12);
            this.labelAddressBook.Name = "labelAddressBook";
            this.labelAddressBook.Size = new System.Drawing.Size(53, 12);
            this.labelAddressBook.TabIndex = 0;
            this.labelAddressBook.Text = "アドレス帳";
            // 
            // comboAddressBooks
            // 
            this.comboAddressBooks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAddressBooks.Location = new System.Drawing.Point(80, 8);
            this.comboAddressBooks.Name = "comboAddressBooks";
            this.comboAddressBooks.Size = new System.Drawing.Size(300, 20);
            this.comboAddressBooks.TabIndex = 1;
            this.comboAddressBooks.SelectedIndexChanged += new System.EventHandler(this.comboAddressBooks_SelectedIndexChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 60);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.treeHierarchies);
            this.splitContainer.Panel2.Controls.Add(this.listAddresses);
            this.splitContainer.Size = new System.Drawing.Size(784, 479);
            this.splitContainer.SplitterDistance = 240;
            this.splitContainer.TabIndex = 3;
            // 
            // treeHierarchies
            // 
            this.treeHierarchies.ContextMenuStrip = this.contextMenuHierarchy;
            this.treeHierarchies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeHierarchies.HideSelection = false;
            this.treeHierarchies.Name = "treeHierarchies";
            this.treeHierarchies.TabIndex = 0;
            this.treeHierarchies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeHierarchies_AfterSelect);
            this.treeHierarchies.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeHierarchies_NodeMouseClick);
            // 
            // listAddresses
            // 
            this.listAddresses.ContextMenuStrip = this.contextMenuAddress;
            this.listAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listAddresses.FullRowSelect = true;
            this.listAddresses.HideSelection = false;
            this.listAddresses.Name = "listAddresses";
            this.listAddresses.TabIndex = 0;
            this.listAddresses.View = System.Windows.Forms.View.Details;
            // 
            // contextMenuHierarchy
            // 
            this.contextMenuHierarchy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMoveHierarchy,
            this.menuCopyHierarchy});
            this.contextMenuHierarchy.Name = "contextMenuHierarchy";
            // 
            // menuMoveHierarchy
            // 
            this.menuMoveHierarchy.Name = "menuMoveHierarchy";
            this.menuMoveHierarchy.Text = "移動(&M)...";
            this.menuMoveHierarchy.Click += new System.EventHandler(this.menuMoveHierarchy_Click);
            // 
            // menuCopyHierarchy
            // 
            this.menuCopyHierarchy.Name = "menuCopyHierarchy";
            this.menuCopyHierarchy.Text = "コピー(&C)...";
            this.menuCopyHierarchy.Click += new System.EventHandler(this.menuCopyHierarchy_Click);
            // 
            // contextMenuAddress
            // 
            this.contextMenuAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMoveAddress,
            this.menuCopyAddress});
            this.contextMenuAddress.Name = "contextMenuAddress";
            // 
            // menuMoveAddress
            // 
            this.menuMoveAddress.Name = "menuMoveAddress";
            this.menuMoveAddress.Text = "移動(&M)...";
            this.menuMoveAddress.Click += new System.EventHandler(this.menuMoveAddress_Click);
            // 
            // menuCopyAddress
            // 
            this.menuCopyAddress.Name = "menuCopyAddress";
            this.menuCopyAddress.Text = "コピー(&C)...";
            this.menuCopyAddress.Click += new System.EventHandler(this.menuCopyAddress_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 539);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(784, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            // 
            // HABMaintenance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelAddressBook);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "HABMaintenance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "組織階層情報 メンテナンスツール";
            this.Shown += new System.EventHandler(this.HABMaintenance_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panelAddressBook.ResumeLayout(false);
            this.panelAddressBook.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.contextMenuHierarchy.ResumeLayout(false);
            this.contextMenuAddress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion //Windows フォーム デザイナーで生成されたコード.

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuMainte;
        private System.Windows.Forms.ToolStripMenuItem menuGroups;
        private System.Windows.Forms.ToolStripMenuItem menuUsers;
        private System.Windows.Forms.Panel panelAddressBook;
        private System.Windows.Forms.Label labelAddressBook;
        private System.Windows.Forms.ComboBox comboAddressBooks;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripSeparator menuCsvSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuCsvImport;
        private System.Windows.Forms.ToolStripMenuItem menuCsvExport;
        private System.Windows.Forms.ToolStripMenuItem menuSearch;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView treeHierarchies;
        private System.Windows.Forms.ListView listAddresses;
        private System.Windows.Forms.ContextMenuStrip contextMenuHierarchy;
        private System.Windows.Forms.ToolStripMenuItem menuMoveHierarchy;
        private System.Windows.Forms.ToolStripMenuItem menuCopyHierarchy;
        private System.Windows.Forms.ContextMenuStrip contextMenuAddress;
        private System.Windows.Forms.ToolStripMenuItem menuMoveAddress;
        private System.Windows.Forms.ToolStripMenuItem menuCopyAddress;
    }
}
