namespace DrameVia
{
    partial class UserMainteFormOnpre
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Test Admin0",
            "管理者",
            "TypeA",
            "2000/01/01",
            "○",
            "2000/01/01 23:59",
            "2000/01/01 23:59"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Test User0",
            "一般",
            "TypeB",
            "2000/01/01",
            "×",
            "2000/01/01 23:59",
            "2000/01/01 23:59"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMainteFormOnpre));
            this.ToolOperate = new System.Windows.Forms.ToolStrip();
            this.BtnAdd = new System.Windows.Forms.ToolStripButton();
            this.BtnModify = new System.Windows.Forms.ToolStripButton();
            this.BtnRemove = new System.Windows.Forms.ToolStripButton();
            this.ListUsers = new System.Windows.Forms.ListView();
            this.ClhUserId = new System.Windows.Forms.ColumnHeader();
            this.ClhIsAdmin = new System.Windows.Forms.ColumnHeader();
            this.ClhCreatedDate = new System.Windows.Forms.ColumnHeader();
            this.ClhLastModified = new System.Windows.Forms.ColumnHeader();
            this.CtmOperate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CtmAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.CtmModify = new System.Windows.Forms.ToolStripMenuItem();
            this.CtmRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOperate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuModify = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.TscOperate = new System.Windows.Forms.ToolStripContainer();
            this.TscFindUserId = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.TxtFindUserId = new System.Windows.Forms.ToolStripTextBox();
            this.BtnFindUserId = new System.Windows.Forms.ToolStripButton();
            this.TscMenubar = new System.Windows.Forms.ToolStripContainer();
            this.ToolOperate.SuspendLayout();
            this.CtmOperate.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.TscOperate.ContentPanel.SuspendLayout();
            this.TscOperate.TopToolStripPanel.SuspendLayout();
            this.TscOperate.SuspendLayout();
            this.TscFindUserId.ContentPanel.SuspendLayout();
            this.TscFindUserId.TopToolStripPanel.SuspendLayout();
            this.TscFindUserId.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.TscMenubar.ContentPanel.SuspendLayout();
            this.TscMenubar.TopToolStripPanel.SuspendLayout();
            this.TscMenubar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolOperate
            // 
            this.ToolOperate.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolOperate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnAdd,
            this.BtnModify,
            this.BtnRemove});
            this.ToolOperate.Location = new System.Drawing.Point(3, 0);
            this.ToolOperate.Name = "ToolOperate";
            this.ToolOperate.Size = new System.Drawing.Size(225, 25);
            this.ToolOperate.TabIndex = 0;
            this.ToolOperate.Text = "toolStrip1";
            // 
            // BtnAdd
            // 
            this.BtnAdd.Image = global::DrameVia.Properties.Resources.Users;
            this.BtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(71, 22);
            this.BtnAdd.Text = "登録(&N)";
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // BtnModify
            // 
            this.BtnModify.Image = global::DrameVia.Properties.Resources.TableProperties_32x32;
            this.BtnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnModify.Name = "BtnModify";
            this.BtnModify.Size = new System.Drawing.Size(72, 22);
            this.BtnModify.Text = "修正(&M)";
            this.BtnModify.Click += new System.EventHandler(this.BtnModify_Click);
            // 
            // BtnRemove
            // 
            this.BtnRemove.Image = global::DrameVia.Properties.Resources.delete;
            this.BtnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnRemove.Name = "BtnRemove";
            this.BtnRemove.Size = new System.Drawing.Size(70, 22);
            this.BtnRemove.Text = "削除(&R)";
            this.BtnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // ListUsers
            // 
            this.ListUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ClhUserId,
            this.ClhIsAdmin,
            this.ClhCreatedDate,
            this.ClhLastModified});
            this.ListUsers.ContextMenuStrip = this.CtmOperate;
            this.ListUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListUsers.FullRowSelect = true;
            this.ListUsers.HideSelection = false;
            this.ListUsers.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.ListUsers.Location = new System.Drawing.Point(0, 0);
            this.ListUsers.Name = "ListUsers";
            this.ListUsers.Size = new System.Drawing.Size(433, 336);
            this.ListUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ListUsers.TabIndex = 1;
            this.ListUsers.UseCompatibleStateImageBehavior = false;
            this.ListUsers.View = System.Windows.Forms.View.Details;
            this.ListUsers.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListUsers_ItemSelectionChanged);
            this.ListUsers.DoubleClick += new System.EventHandler(this.ListUsers_DoubleClick);
            // 
            // ClhUserId
            // 
            this.ClhUserId.Text = "ユーザーID";
            this.ClhUserId.Width = 150;
            // 
            // ClhIsAdmin
            // 
            this.ClhIsAdmin.Text = "権限";
            this.ClhIsAdmin.Width = 50;
            // 
            // ClhCreatedDate
            // 
            this.ClhCreatedDate.Text = "登録日";
            this.ClhCreatedDate.Width = 110;
            // 
            // ClhLastModified
            // 
            this.ClhLastModified.Text = "更新日";
            this.ClhLastModified.Width = 110;
            // 
            // CtmOperate
            // 
            this.CtmOperate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CtmAdd,
            this.CtmModify,
            this.CtmRemove});
            this.CtmOperate.Name = "contextMenuStrip1";
            this.CtmOperate.Size = new System.Drawing.Size(121, 70);
            // 
            // CtmAdd
            // 
            this.CtmAdd.Image = global::DrameVia.Properties.Resources.Users;
            this.CtmAdd.Name = "CtmAdd";
            this.CtmAdd.Size = new System.Drawing.Size(120, 22);
            this.CtmAdd.Text = "登録(&I)";
            this.CtmAdd.Click += new System.EventHandler(this.CtmAdd_Click);
            // 
            // CtmModify
            // 
            this.CtmModify.Image = global::DrameVia.Properties.Resources.TableProperties_32x32;
            this.CtmModify.Name = "CtmModify";
            this.CtmModify.Size = new System.Drawing.Size(120, 22);
            this.CtmModify.Text = "修正(&M)";
            this.CtmModify.Click += new System.EventHandler(this.CtmModify_Click);
            // 
            // CtmRemove
            // 
            this.CtmRemove.Image = global::DrameVia.Properties.Resources.delete;
            this.CtmRemove.Name = "CtmRemove";
            this.CtmRemove.Size = new System.Drawing.Size(120, 22);
            this.CtmRemove.Text = "削除(&R)";
            this.CtmRemove.Click += new System.EventHandler(this.CtmRemove_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuOperate});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(433, 26);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuFile
            // 
            this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuExit});
            this.MenuFile.Name = "MenuFile";
            this.MenuFile.Size = new System.Drawing.Size(85, 22);
            this.MenuFile.Text = "ファイル(&F)";
            // 
            // MenuExit
            // 
            this.MenuExit.Name = "MenuExit";
            this.MenuExit.ShortcutKeyDisplayString = "Alt + F4";
            this.MenuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.MenuExit.Size = new System.Drawing.Size(174, 22);
            this.MenuExit.Text = "終了(&X)";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // MenuOperate
            // 
            this.MenuOperate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuAdd,
            this.MenuModify,
            this.MenuRemove});
            this.MenuOperate.Name = "MenuOperate";
            this.MenuOperate.Size = new System.Drawing.Size(44, 22);
            this.MenuOperate.Text = "操作";
            // 
            // MenuAdd
            // 
            this.MenuAdd.Image = global::DrameVia.Properties.Resources.Users;
            this.MenuAdd.Name = "MenuAdd";
            this.MenuAdd.Size = new System.Drawing.Size(120, 22);
            this.MenuAdd.Text = "登録(&N)";
            this.MenuAdd.Click += new System.EventHandler(this.MenuAdd_Click);
            // 
            // MenuModify
            // 
            this.MenuModify.Image = global::DrameVia.Properties.Resources.TableProperties_32x32;
            this.MenuModify.Name = "MenuModify";
            this.MenuModify.Size = new System.Drawing.Size(120, 22);
            this.MenuModify.Text = "修正(&M)";
            this.MenuModify.Click += new System.EventHandler(this.MenuModify_Click);
            // 
            // MenuRemove
            // 
            this.MenuRemove.Image = global::DrameVia.Properties.Resources.delete;
            this.MenuRemove.Name = "MenuRemove";
            this.MenuRemove.Size = new System.Drawing.Size(120, 22);
            this.MenuRemove.Text = "削除(&R)";
            this.MenuRemove.Click += new System.EventHandler(this.MenuRemove_Click);
            // 
            // TscOperate
            // 
            // 
            // TscOperate.ContentPanel
            // 
            this.TscOperate.ContentPanel.Controls.Add(this.TscFindUserId);
            this.TscOperate.ContentPanel.Size = new System.Drawing.Size(433, 361);
            this.TscOperate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TscOperate.Location = new System.Drawing.Point(0, 0);
            this.TscOperate.Name = "TscOperate";
            this.TscOperate.Size = new System.Drawing.Size(433, 386);
            this.TscOperate.TabIndex = 4;
            this.TscOperate.Text = "toolStripContainer1";
            // 
            // TscOperate.TopToolStripPanel
            // 
            this.TscOperate.TopToolStripPanel.Controls.Add(this.ToolOperate);
            // 
            // TscFindUserId
            // 
            // 
            // TscFindUserId.ContentPanel
            // 
            this.TscFindUserId.ContentPanel.Controls.Add(this.ListUsers);
            this.TscFindUserId.ContentPanel.Size = new System.Drawing.Size(433, 336);
            this.TscFindUserId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TscFindUserId.Location = new System.Drawing.Point(0, 0);
            this.TscFindUserId.Name = "TscFindUserId";
            this.TscFindUserId.Size = new System.Drawing.Size(433, 361);
            this.TscFindUserId.TabIndex = 0;
            // 
            // TscFindUserId.TopToolStripPanel
            // 
            this.TscFindUserId.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TxtFindUserId,
            this.BtnFindUserId});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(266, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // TxtFindUserId
            // 
            this.TxtFindUserId.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.TxtFindUserId.Name = "TxtFindUserId";
            this.TxtFindUserId.Size = new System.Drawing.Size(200, 25);
            this.TxtFindUserId.Text = "ユーザーID検索";
            this.TxtFindUserId.Enter += new System.EventHandler(this.TxtFindUserId_Enter);
            this.TxtFindUserId.Leave += new System.EventHandler(this.TxtFindUserId_Leave);
            this.TxtFindUserId.TextChanged += new System.EventHandler(this.TxtFindUserId_TextChanged);
            // 
            // BtnFindUserId
            // 
            this.BtnFindUserId.Image = global::DrameVia.Properties.Resources.Filter;
            this.BtnFindUserId.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnFindUserId.Name = "BtnFindUserId";
            this.BtnFindUserId.Size = new System.Drawing.Size(52, 22);
            this.BtnFindUserId.Text = "検索";
            this.BtnFindUserId.Click += new System.EventHandler(this.BtnFindUserId_Click);
            // 
            // TscMenubar
            // 
            // 
            // TscMenubar.ContentPanel
            // 
            this.TscMenubar.ContentPanel.Controls.Add(this.TscOperate);
            this.TscMenubar.ContentPanel.Size = new System.Drawing.Size(433, 386);
            this.TscMenubar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TscMenubar.Location = new System.Drawing.Point(0, 0);
            this.TscMenubar.Name = "TscMenubar";
            this.TscMenubar.Size = new System.Drawing.Size(433, 412);
            this.TscMenubar.TabIndex = 6;
            this.TscMenubar.Text = "toolStripContainer3";
            // 
            // TscMenubar.TopToolStripPanel
            // 
            this.TscMenubar.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // UserMainteFormOnpre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 412);
            this.Controls.Add(this.TscMenubar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "UserMainteFormOnpre";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "組織階層情報 ユーザーメンテナンス";
            this.ToolOperate.ResumeLayout(false);
            this.ToolOperate.PerformLayout();
            this.CtmOperate.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.TscOperate.ContentPanel.ResumeLayout(false);
            this.TscOperate.TopToolStripPanel.ResumeLayout(false);
            this.TscOperate.TopToolStripPanel.PerformLayout();
            this.TscOperate.ResumeLayout(false);
            this.TscOperate.PerformLayout();
            this.TscFindUserId.ContentPanel.ResumeLayout(false);
            this.TscFindUserId.TopToolStripPanel.ResumeLayout(false);
            this.TscFindUserId.TopToolStripPanel.PerformLayout();
            this.TscFindUserId.ResumeLayout(false);
            this.TscFindUserId.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.TscMenubar.ContentPanel.ResumeLayout(false);
            this.TscMenubar.TopToolStripPanel.ResumeLayout(false);
            this.TscMenubar.TopToolStripPanel.PerformLayout();
            this.TscMenubar.ResumeLayout(false);
            this.TscMenubar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip ToolOperate;
        private System.Windows.Forms.ToolStripButton BtnAdd;
        private System.Windows.Forms.ToolStripButton BtnModify;
        private System.Windows.Forms.ToolStripButton BtnRemove;
        private System.Windows.Forms.ListView ListUsers;
        private System.Windows.Forms.ColumnHeader ClhUserId;
        private System.Windows.Forms.ColumnHeader ClhIsAdmin;
        private System.Windows.Forms.ColumnHeader ClhCreatedDate;
        private System.Windows.Forms.ColumnHeader ClhLastModified;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuFile;
        private System.Windows.Forms.ToolStripMenuItem MenuExit;
        private System.Windows.Forms.ToolStripMenuItem MenuOperate;
        private System.Windows.Forms.ToolStripMenuItem MenuAdd;
        private System.Windows.Forms.ToolStripMenuItem MenuModify;
        private System.Windows.Forms.ToolStripMenuItem MenuRemove;
        private System.Windows.Forms.ContextMenuStrip CtmOperate;
        private System.Windows.Forms.ToolStripMenuItem CtmAdd;
        private System.Windows.Forms.ToolStripMenuItem CtmModify;
        private System.Windows.Forms.ToolStripMenuItem CtmRemove;
        private System.Windows.Forms.ToolStripContainer TscOperate;
        private System.Windows.Forms.ToolStripContainer TscFindUserId;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripTextBox TxtFindUserId;
        private System.Windows.Forms.ToolStripButton BtnFindUserId;
        private System.Windows.Forms.ToolStripContainer TscMenubar;
    }
}
