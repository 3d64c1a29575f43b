/*
 * A modal picker that shows the tree under _root and lets the user choose a destination for moving
 * or copying the nodes in _src, whose kinds are given by the parallel list _iKbn. On load, the
 * first source node is found in the shown tree by its chain of Hab_HierarchyId values, and its
 * ancestors are expanded. OK or a double-click closes the form with OK. FormClosing then runs
 * MoveOrCopy, and if a check fails the close is cancelled and the dialog stays open. The caller
 * then reads selectedNode, which is null after any close that is not OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrameVia
{
    public class HABMSelect : Form
    {
        private const int iMove = 1;
        private const int iCopy = 2;
        private const int iBoth = 3;

        private const int iDept = 1;
        private const int iGroup = 4;
        private const int iUser = 5;
        private const int iContact = 6;

        private const string sMove = "移動";
        private const string sCopy = "コピー";

        private const string sDept = "：部署";
        private const string sUser = "：アドレス";
        private const string sBoth = "：部署＋アドレス";

        private const string sNotSelectMove = "移動先を選択してください。";
        private const string sNotSelectCopy = "コピーを選択してください。";
        private const string sYouAreNotYourChild = "移動元の下には移動できません";
        private const string sYouCanNotMove = "部署を移動元と同じ場所には移動できません";
        private const string sYouCanNotMove2 = "アドレスを移動元と同じ場所には移動できません";
        private const string sYouCanNotCopy2 = "アドレスをコピー元と同じ場所にはコピーできません";
        private const string sYourCannotBecomeYourChildMove = "移動元の下部組織には移動できません。";

        private TreeNode _root;
        /// <summary>
        /// _src and _iKbn are read by the same index, so _iKbn needs at least as many entries as
        /// _src. _src needs at least one entry because Load reads _src[0].
        /// </summary>
        private List<TreeNode> _src;
        private List<int> _iKbn;
        private int _iMode;
        private TreeNode _selectedNode;

        private System.ComponentModel.IContainer components;
        private ImageList imageList2;
        private Button btnDmy;
        private TreeView HabTree;
        private Panel panel1;
        private Button btnCancel;
        private Button btnOK;

        public TreeNode selectedNode
        {
            get
            {
                return _selectedNode;
            }
        }

        public HABMSelect(TreeNode root, List<TreeNode> src, List<int> iKbn, int iMode)
        {
            InitializeComponent();
            _root = root;
            _src = src;
            _iKbn = iKbn;
            _iMode = iMode;
        }

        private void HABMSelect_Load(object sender, EventArgs e)
        {
            HabTree.AllowDrop = true;
            // Any mode other than iCopy gets the move title. A suffix is then chosen by which
            // kinds appear: a department plus any address kind gives the combined suffix.
            Text = (_iMode == iCopy ? sCopy : sMove);
            bool bDept = false;
            bool bUser = false;
            foreach (int iKbn in _iKbn)
            {
                if (iKbn == iDept)
                {
                    bDept = true;
                }
                if (iKbn == iUser || iKbn == iGroup || iKbn == iContact)
                {
                    bUser = true;
                }
            }
            if (bDept & bUser)
            {
                Text += sBoth;
            }
            else if (bDept)
            {
                Text += sDept;
            }
            else if (bUser)
            {
                Text += sUser;
            }

            // The dialog shows _root's own tree, so source nodes from the caller are located in it
            // by ID through seekNode rather than used directly.
            HabTree.Nodes.Add(_root);

            // ターゲットノードを取得し、ターゲットまで展開する。
            TreeNode ns = seekNode(_src[0]);
            // Only the ancestors of the found node are expanded, which makes that node visible.
            // When the result is the top node, it is expanded itself to show its children.
            if (ns.Parent == null)
            {
                ns.Expand();
            }
            else
            {
                while (ns.Parent != null)
                {
                    ns = ns.Parent;
                    ns.Expand();
                }
            }
            // No node starts selected, so pressing OK without clicking a node reaches the
            // not-selected warning in MoveOrCopy.
            HabTree.SelectedNode = null;
            btnDmy.Select();
        }

        private void HabTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _selectedNode = e.Node;
        }

        private void HabTree_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void HABMSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Each failing check shows its own warning, except the address-under-top-node
                // case. Cancelling the close keeps the dialog open for another choice.
                if (!MoveOrCopy())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                // Clearing the choice on Cancel or any other close makes selectedNode null for the
                // caller.
                _selectedNode = null;
                e.Cancel = false;
            }
        }

        private bool MoveOrCopy()
        {
            if (_selectedNode == null)
            {
                MessageBox.Show(_iMode == iMove ? sNotSelectMove : sNotSelectCopy, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool bRet = true;
            for (int i = 0; i < _src.Count; i++)
            {
                TreeNode ns = seekNode(_src[i]);
                if (ns == null) break;

                // Departments go through isValid, which only rejects in move mode. Copying a
                // department always passes here.
                if (_iKbn[i] == iDept)
                {
                    if (isValid(ns, _selectedNode))
                    {
                        continue;     // ジャンプ
                    }
                    bRet = false;     // このままFormClosingへ抜ける
                    break;
                }
                else if (_iKbn[i] == iGroup || _iKbn[i] == iUser || _iKbn[i] == iContact)
                {
                    // Address kinds cannot be placed directly under the top node. This rejection
                    // shows no message, so the dialog simply stays open.
                    if (_selectedNode.Parent == null)
                    {
                        bRet = false;      // 部署以外にはアドレスを移動できない
                        break;
                    }
                    if (ns == _selectedNode)
                    {  // このままFormClosingへ抜ける
                        System.Windows.Forms.MessageBox.Show(_iMode == iMove ? sYouCanNotMove2 : sYouCanNotCopy2, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        bRet = false;
                        break;
                    }
                }
            }
            return bRet;
        }

        private TreeNode seekNode(TreeNode node)
        {
            // The path of IDs is matched one level at a time. If no child matches at a level, ns
            // stays put and the next ID is tried from the same node, so the result is never null.
            // For source IDs [A, B, C], ns moves to the child with A, then its child with B, then
            // C.
            List<string> lParentTag = new List<string>();
            toParent(node, lParentTag);
            TreeNode ns = _root;
            for (int i = 0; i < lParentTag.Count; i++)
            {
                foreach (TreeNode vNode in ns.Nodes)
                {
                    if (((HAB_Data)vNode.Tag).Hab_HierarchyId.Equals(lParentTag[i]))
                    {
                        ns = vNode;
                        break;
                    }
                }
            }
            return ns;
        }

        /// <summary>
        /// The recursion reaches the topmost ancestor before adding anything, so the list is
        /// ordered from root to node.
        /// </summary>
        private void toParent(TreeNode node, List<string> lParentTag)
        {
            if (node.Parent != null)
            {
                toParent(node.Parent, lParentTag);
            }
            HAB_Data hd = (HAB_Data)node.Tag;
            lParentTag.Add(hd.Hab_HierarchyId);
        }

        private bool isValid(TreeNode source, TreeNode target)
        {
            if (_iMode == iMove)
            {
                if (target == source)
                {
                    MessageBox.Show(sYouAreNotYourChild, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Choosing the current parent would leave the department where it already is.
                if (target == source.Parent)
                {
                    MessageBox.Show(sYouCanNotMove, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // source(移動元)のノードの子ノードに移動先が存在するかどうかのチェック
                if (IsChildNode(source, target))
                {
                    MessageBox.Show(sYourCannotBecomeYourChildMove, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// child ノードが parentの子ノード(下部)にいるかどうかをチェックする　
        /// </summary>
        private static bool IsChildNode(System.Windows.Forms.TreeNode parent, System.Windows.Forms.TreeNode child)
        {
            // The search walks up from child through each ancestor. For a chain where child's
            // parent is X and X's parent is P, IsChildNode(P, child) returns true. A node is not
            // counted as its own child, which is why isValid tests equality separately.
            if (child.Parent == parent)
            {
                return true;
            }
            else if (child.Parent != null)
            {
                return IsChildNode(parent, child.Parent);
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel buttons carry DialogResult values, so clicking them sets the form's
        /// result and closes it, and FormClosing checks that result. Text starts as the move title
        /// until Load replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HABMSelect));
            imageList2 = new ImageList(components);
            btnDmy = new Button();
            HabTree = new TreeView();
            panel1 = new Panel();
            btnCancel = new Button();
            btnOK = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // imageList2
            // 
            imageList2.ImageStream = (ImageListStreamer)resources.GetObject("imageList2.ImageStream");
            imageList2.TransparentColor = System.Drawing.Color.Transparent;
            imageList2.Images.SetKeyName(0, "icon0.bmp");
            imageList2.Images.SetKeyName(1, "icon1.bmp");
            imageList2.Images.SetKeyName(2, "icon2.bmp");
            imageList2.Images.SetKeyName(3, "icon3.bmp");
            imageList2.Images.SetKeyName(4, "icon4.bmp");
            // 
            // btnDmy
            // 
            btnDmy.Location = new System.Drawing.Point(15, 244);
            btnDmy.Name = "btnDmy";
            btnDmy.Size = new System.Drawing.Size(1, 1);
            btnDmy.TabIndex = 0;
            btnDmy.UseVisualStyleBackColor = true;
            btnDmy.Visible = false;
            // 
            // HabTree
            // 
            HabTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            HabTree.HideSelection = false;
            HabTree.ImageIndex = 0;
            HabTree.ImageList = imageList2;
            HabTree.ItemHeight = 19;
            HabTree.Location = new System.Drawing.Point(0, 0);
            HabTree.Name = "HabTree";
            HabTree.SelectedImageIndex = 0;
            HabTree.Size = new System.Drawing.Size(369, 230);
            HabTree.TabIndex = 9;
            HabTree.AfterSelect += new TreeViewEventHandler(HabTree_AfterSelect);
            HabTree.DoubleClick += new EventHandler(HabTree_DoubleClick);
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOK);
            panel1.Location = new System.Drawing.Point(0, 230);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(369, 41);
            panel1.TabIndex = 4;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(282, 9);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(192, 9);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // HABMSelect
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(369, 271);
            Controls.Add(HabTree);
            Controls.Add(panel1);
            Controls.Add(btnDmy);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HABMSelect";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = sMove;
            FormClosing += new FormClosingEventHandler(HABMSelect_FormClosing);
            Load += new EventHandler(HABMSelect_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
