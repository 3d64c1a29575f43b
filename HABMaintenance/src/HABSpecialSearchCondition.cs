/*
 * A dialog that edits a SearchCondition object through reflection, matching each text box to the
 * property whose name is stored beside it. The constructor builds one list pairing a property name
 * with a label and a text box, fills the boxes from the object's properties, and shows only the
 * listed controls. OK checks that no more than ten fields are filled, then writes every trimmed
 * value back and sets IsEnableCondition. Clear empties the boxes only after confirmation, and
 * Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


namespace DrameVia
{
    public class HABSpecialSearchCondition : Form
    {
        /// <summary>
        /// OK writes the trimmed field values into the object held here; Cancel and Clear never
        /// touch it.
        /// </summary>
        public SearchCondition CurrentSearchCondition { get; set; }
        /// <summary>
        /// Pairs a SearchCondition property name with its label and text box; loading, saving and
        /// clearing all iterate this one list in the same order.
        /// </summary>
        private List<ConditionItems> ConditionItemList;

        public HABSpecialSearchCondition(SearchCondition condition)
        {
            InitializeComponent();
            CurrentSearchCondition = condition;

            // ConditionItems型リストに条件項目のTextBox等を格納する。
            ConditionItemList = new List<ConditionItems>();
            ConditionItemList.Add(new ConditionItems("DisplayName", lblDisplayName, txtDisplayName));
            ConditionItemList.Add(new ConditionItems("DisplayName_kana", lblDisplayKana, txtDisplayKana));
            ConditionItemList.Add(new ConditionItems("sn", lblLastName, txtLastName));
            ConditionItemList.Add(new ConditionItems("sn_kana", lblLastNameKana, txtLastNameKana));
            ConditionItemList.Add(new ConditionItems("givenName", lblFirstName, txtFirstName));
            ConditionItemList.Add(new ConditionItems("given_kana", lblFirstNameKana, txtFirstNameKana));
            ConditionItemList.Add(new ConditionItems("Title", lblTitle, txtTitle));
            ConditionItemList.Add(new ConditionItems("mailNickname", lblAlias, txtAlias));
            ConditionItemList.Add(new ConditionItems("Address", lblAddress, txtAddress));
            ConditionItemList.Add(new ConditionItems("company", lblCompany, txtCompany));
            ConditionItemList.Add(new ConditionItems("department", lblDepartment, txtDepartment));
            ConditionItemList.Add(new ConditionItems("telephoneNumber", lblTelephone, txtTelephone));
            ConditionItemList.Add(new ConditionItems("l", lblCity, txtCity));
            ConditionItemList.Add(new ConditionItems("physicalDeliveryOfficeName", lblOffice, txtOffice));

            // Counts display slots. Enabled user items fill consecutive slots, so if only
            // UserItem03 and UserItem07 are enabled they use slots 01 and 02, while ColumnName
            // still names UserItem03 and UserItem07.
            int UserItemNumber = 1;
            for (int i = 1; i <= 15; i++)
            {
                // With the {0:00} format, i = 7 gives "UserItem07Name", "UserItem07Enabled" and
                // "UserItem07", which must match SearchCondition property names exactly.
                string userItemNameKey = string.Format("UserItem{0:00}Name", i);
                string userItemEnabledKey = string.Format("UserItem{0:00}Enabled", i);
                string userItemKey = string.Format("UserItem{0:00}", i);

                // カスタム検索欄が有効の場合は
                if ((bool)typeof(SearchCondition).GetProperty(userItemEnabledKey).GetValue(CurrentSearchCondition, null))
                {
                    // Slots are found by the Name string set in InitializeComponent, not by the
                    // fields.
                    Label sourceLable = panelConditions.Controls[string.Format("lblUserItem{0:00}", UserItemNumber)] as Label;
                    TextBox sourceTextBox = panelConditions.Controls[string.Format("txtUserItem{0:00}", UserItemNumber)] as TextBox;
                    PropertyInfo userItemNameProperty = typeof(SearchCondition).GetProperty(userItemNameKey);
                    ConditionItems userConditionItem = new ConditionItems(userItemKey, sourceLable, sourceTextBox);
                    // A custom name from the condition replaces the label text later through
                    // SetLabelTextWithin.
                    userConditionItem.DisplayName = (string)userItemNameProperty.GetValue(CurrentSearchCondition, null);

                    ConditionItemList.Add(userConditionItem);

                    UserItemNumber++;
                }
            }

            // 検索条件欄の類を全て非表示にして
            foreach (Control ctrl in panelConditions.Controls)
            {
                // Hiding every control first keeps the unused user-item slots hidden, because only
                // the listed items are shown again below.
                ctrl.Visible = false;
            }

            // 各条件の値を設定する。
            foreach (ConditionItems item in ConditionItemList)
            {
                PropertyInfo pinfo = typeof(SearchCondition).GetProperty(item.ColumnName);
                // Fills each box from the property named by ColumnName, so a user item reads from
                // UserItemNN even when it sits in a lower-numbered slot.
                item.TargetTextBox.Text = (string)pinfo.GetValue(CurrentSearchCondition, null);

                // 項目名の上書きがあるものは表示し直し
                if (item.DisplayName != null)
                {
                    // 134 is the pixel width the label text is cut to fit.
                    SetLabelTextWithin(item.TargetLabel, item.DisplayName, 134);
                }
                item.TargetLabel.Visible = true;
                item.TargetTextBox.Visible = true;
            }

            // 表示条件欄のサイズに画面サイズを調整する。
            ClientSize = panelConditions.Size;

        }

        /// <summary>
        /// Validates, then writes the values back and closes with DialogResult.OK; if validation
        /// fails, nothing is written and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            int ValidCharacterLength = 0;
            int NotEmptyItemCount = 0;

            // 入力検索条件数確認
            foreach (var item in ConditionItemList)
            {
                // A value made only of whitespace counts as empty.
                if (item.TargetTextBox.Text.Trim() != "")
                {
                    NotEmptyItemCount += 1;
                }
            }

            // For example, 11 filled fields show a warning and return before any property is set.
            if (NotEmptyItemCount > 10)
            {
                MessageBox.Show(Properties.Resources.ToMatchConditions_Message,Properties.Resources.FormTitle_Default,MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }           

            // 各条件の値を設定する。
            foreach (ConditionItems item in ConditionItemList)
            {
                // Every item is written, including empty ones, so a cleared field overwrites the
                // earlier value with an empty string.
                typeof(SearchCondition).GetProperty(item.ColumnName).SetValue(CurrentSearchCondition, item.TargetTextBox.Text.Trim(), null);
                ValidCharacterLength = ValidCharacterLength + item.TargetTextBox.Text.Trim().Length;
            }
            
            // The sum of the trimmed lengths is 0 only when every field is empty, so the condition
            // is marked enabled exactly when at least one field holds text.
            CurrentSearchCondition.IsEnableCondition = (ValidCharacterLength <= 0) ? false : true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clearing changes only the text boxes; the condition object keeps its values until OK is
        /// pressed.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.ClearConfirm, Properties.Resources.Confirm, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // クリア
                foreach (ConditionItems item in ConditionItemList)
                {
                    item.TargetTextBox.Text = string.Empty;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves CurrentSearchCondition as it was, so the caller should check DialogResult
            // before using it.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        ///  名称 Label を指定の幅のなかに収まるように調整する
        /// </summary>
        /// <param name="ctrl">Label コントロール</param>
        /// <param name="text">Label に表示する名称</param>
        /// <param name="maxwidth">Label の幅（ピクセル単位）</param>
        private void SetLabelTextWithin(Label ctrl, string text, int maxwidth)
        {

            // AutoSize makes Width follow the text, so the checks below measure the rendered
            // width.
            ctrl.AutoSize = true;
            ctrl.Text = text;

            // Text that already fits is kept without an ellipsis.
            if (ctrl.Width <= maxwidth) return;

            // Label の幅におさまる長さになるまでループ
            for (int i = text.Length - 1; i > 0; i--)
            {
                // Drops one more character on each pass: a 20-character name tries 19 characters
                // plus "...", then 18, and so on. If even one character plus "..." is too wide,
                // the label keeps that last attempt.
                ctrl.Text = text.Substring(0, i) + "...";
                if (ctrl.Width <= maxwidth) return;

            }

        }

        /// <summary>
        /// Container for designer components; it is disposed along with the form.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies its layout and text from the form's resources under its
        /// control name, and puts all condition labels and boxes inside panelConditions, which the
        /// constructor searches by name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HABSpecialSearchCondition));
            this.txtTelephone = new TextBox();
            this.lblTelephone = new Label();
            this.txtFirstNameKana = new TextBox();
            this.txtLastNameKana = new TextBox();
            this.lblFirstNameKana = new Label();
            this.lblLastNameKana = new Label();
            this.txtDisplayKana = new TextBox();
            this.lblDisplayKana = new Label();
            this.txtDepartment = new TextBox();
            this.txtAlias = new TextBox();
            this.txtFirstName = new TextBox();
            this.txtDisplayName = new TextBox();
            this.txtCity = new TextBox();
            this.txtLastName = new TextBox();
            this.txtOffice = new TextBox();
            this.txtTitle = new TextBox();
            this.txtCompany = new TextBox();
            this.lblDepartment = new Label();
            this.lblAlias = new Label();
            this.lblFirstName = new Label();
            this.lblCity = new Label();
            this.lblOffice = new Label();
            this.lblCompany = new Label();
            this.lblTitle = new Label();
            this.lblLastName = new Label();
            this.lblDisplayName = new Label();
            this.txtUserItem02 = new TextBox();
            this.lblUserItem02 = new Label();
            this.txtUserItem01 = new TextBox();
            this.lblUserItem01 = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnClear = new Button();
            this.txtUserItem04 = new TextBox();
            this.lblUserItem04 = new Label();
            this.txtUserItem03 = new TextBox();
            this.lblUSerItem03 = new Label();
            this.txtUserItem06 = new TextBox();
            this.lblUserItem06 = new Label();
            this.txtUserItem05 = new TextBox();
            this.lblUserItem05 = new Label();
            this.txtUserItem08 = new TextBox();
            this.lblUserItem08 = new Label();
            this.txtUserItem07 = new TextBox();
            this.lblUserItem07 = new Label();
            this.txtUserItem10 = new TextBox();
            this.lblUserItem10 = new Label();
            this.txtUserItem09 = new TextBox();
            this.lblUserItem09 = new Label();
            this.txtUserItem12 = new TextBox();
            this.lblUserItem12 = new Label();
            this.txtUserItem11 = new TextBox();
            this.lblUserItem11 = new Label();
            this.txtUserItem14 = new TextBox();
            this.lblUserItem14 = new Label();
            this.txtUserItem13 = new TextBox();
            this.lblUserItem13 = new Label();
            this.txtUserItem15 = new TextBox();
            this.lblUserItem15 = new Label();
            this.panelConditions = new Panel();
            this.lblAddress = new Label();
            this.txtAddress = new TextBox();
            this.panelConditions.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTelephone
            // 
            resources.ApplyResources(this.txtTelephone, "txtTelephone");
            this.txtTelephone.Name = "txtTelephone";
            // 
            // lblTelephone
            // 
            resources.ApplyResources(this.lblTelephone, "lblTelephone");
            this.lblTelephone.Name = "lblTelephone";
            // 
            // txtFirstNameKana
            // 
            resources.ApplyResources(this.txtFirstNameKana, "txtFirstNameKana");
            this.txtFirstNameKana.Name = "txtFirstNameKana";
            // 
            // txtLastNameKana
            // 
            resources.ApplyResources(this.txtLastNameKana, "txtLastNameKana");
            this.txtLastNameKana.Name = "txtLastNameKana";
            // 
            // lblFirstNameKana
            // 
            resources.ApplyResources(this.lblFirstNameKana, "lblFirstNameKana");
            this.lblFirstNameKana.Name = "lblFirstNameKana";
            // 
            // lblLastNameKana
            // 
            resources.ApplyResources(this.lblLastNameKana, "lblLastNameKana");
            this.lblLastNameKana.Name = "lblLastNameKana";
            // 
            // txtDisplayKana
            // 
            resources.ApplyResources(this.txtDisplayKana, "txtDisplayKana");
            this.txtDisplayKana.Name = "txtDisplayKana";
            // 
            // lblDisplayKana
            // 
            resources.ApplyResources(this.lblDisplayKana, "lblDisplayKana");
            this.lblDisplayKana.Name = "lblDisplayKana";
            // 
            // txtDepartment
            // 
            resources.ApplyResources(this.txtDepartment, "txtDepartment");
            this.txtDepartment.Name = "txtDepartment";
            // 
            // txtAlias
            // 
            resources.ApplyResources(this.txtAlias, "txtAlias");
            this.txtAlias.Name = "txtAlias";
            // 
            // txtFirstName
            // 
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.Name = "txtFirstName";
            // 
            // txtDisplayName
            // 
            resources.ApplyResources(this.txtDisplayName, "txtDisplayName");
            this.txtDisplayName.Name = "txtDisplayName";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.Name = "txtLastName";
            // 
            // txtOffice
            // 
            resources.ApplyResources(this.txtOffice, "txtOffice");
            this.txtOffice.Name = "txtOffice";
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            // 
            // txtCompany
            // 
            resources.ApplyResources(this.txtCompany, "txtCompany");
            this.txtCompany.Name = "txtCompany";
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // lblAlias
            // 
            resources.ApplyResources(this.lblAlias, "lblAlias");
            this.lblAlias.Name = "lblAlias";
            // 
            // lblFirstName
            // 
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.Name = "lblFirstName";
            // 
            // lblCity
            // 
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.Name = "lblCity";
            // 
            // lblOffice
            // 
            resources.ApplyResources(this.lblOffice, "lblOffice");
            this.lblOffice.Name = "lblOffice";
            // 
            // lblCompany
            // 
            resources.ApplyResources(this.lblCompany, "lblCompany");
            this.lblCompany.Name = "lblCompany";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblLastName
            // 
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.Name = "lblLastName";
            // 
            // lblDisplayName
            // 
            resources.ApplyResources(this.lblDisplayName, "lblDisplayName");
            this.lblDisplayName.Name = "lblDisplayName";
            // 
            // txtUserItem02
            // 
            resources.ApplyResources(this.txtUserItem02, "txtUserItem02");
            this.txtUserItem02.Name = "txtUserItem02";
            // 
            // lblUserItem02
            // 
            resources.ApplyResources(this.lblUserItem02, "lblUserItem02");
            this.lblUserItem02.Name = "lblUserItem02";
            this.lblUserItem02.UseMnemonic = false;
            // 
            // txtUserItem01
            // 
            resources.ApplyResources(this.txtUserItem01, "txtUserItem01");
            this.txtUserItem01.Name = "txtUserItem01";
            // 
            // lblUserItem01
            // 
            resources.ApplyResources(this.lblUserItem01, "lblUserItem01");
            this.lblUserItem01.Name = "lblUserItem01";
            this.lblUserItem01.UseMnemonic = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // txtUserItem04
            // 
            resources.ApplyResources(this.txtUserItem04, "txtUserItem04");
            this.txtUserItem04.Name = "txtUserItem04";
            // 
            // lblUserItem04
            // 
            resources.ApplyResources(this.lblUserItem04, "lblUserItem04");
            this.lblUserItem04.Name = "lblUserItem04";
            this.lblUserItem04.UseMnemonic = false;
            // 
            // txtUserItem03
            // 
            resources.ApplyResources(this.txtUserItem03, "txtUserItem03");
            this.txtUserItem03.Name = "txtUserItem03";
            // 
            // lblUSerItem03
            // 
            resources.ApplyResources(this.lblUSerItem03, "lblUSerItem03");
            this.lblUSerItem03.Name = "lblUSerItem03";
            this.lblUSerItem03.UseMnemonic = false;
            // 
            // txtUserItem06
            // 
            resources.ApplyResources(this.txtUserItem06, "txtUserItem06");
            this.txtUserItem06.Name = "txtUserItem06";
            // 
            // lblUserItem06
            // 
            resources.ApplyResources(this.lblUserItem06, "lblUserItem06");
            this.lblUserItem06.Name = "lblUserItem06";
            this.lblUserItem06.UseMnemonic = false;
            // 
            // txtUserItem05
            // 
            resources.ApplyResources(this.txtUserItem05, "txtUserItem05");
            this.txtUserItem05.Name = "txtUserItem05";
            // 
            // lblUserItem05
            // 
            resources.ApplyResources(this.lblUserItem05, "lblUserItem05");
            this.lblUserItem05.Name = "lblUserItem05";
            this.lblUserItem05.UseMnemonic = false;
            // 
            // txtUserItem08
            // 
            resources.ApplyResources(this.txtUserItem08, "txtUserItem08");
            this.txtUserItem08.Name = "txtUserItem08";
            // 
            // lblUserItem08
            // 
            resources.ApplyResources(this.lblUserItem08, "lblUserItem08");
            this.lblUserItem08.Name = "lblUserItem08";
            this.lblUserItem08.UseMnemonic = false;
            // 
            // txtUserItem07
            // 
            resources.ApplyResources(this.txtUserItem07, "txtUserItem07");
            this.txtUserItem07.Name = "txtUserItem07";
            // 
            // lblUserItem07
            // 
            resources.ApplyResources(this.lblUserItem07, "lblUserItem07");
            this.lblUserItem07.Name = "lblUserItem07";
            this.lblUserItem07.UseMnemonic = false;
            // 
            // txtUserItem10
            // 
            resources.ApplyResources(this.txtUserItem10, "txtUserItem10");
            this.txtUserItem10.Name = "txtUserItem10";
            // 
            // lblUserItem10
            // 
            resources.ApplyResources(this.lblUserItem10, "lblUserItem10");
            this.lblUserItem10.Name = "lblUserItem10";
            this.lblUserItem10.UseMnemonic = false;
            // 
            // txtUserItem09
            // 
            resources.ApplyResources(this.txtUserItem09, "txtUserItem09");
            this.txtUserItem09.Name = "txtUserItem09";
            // 
            // lblUserItem09
            // 
            resources.ApplyResources(this.lblUserItem09, "lblUserItem09");
            this.lblUserItem09.Name = "lblUserItem09";
            this.lblUserItem09.UseMnemonic = false;
            // 
            // txtUserItem12
            // 
            resources.ApplyResources(this.txtUserItem12, "txtUserItem12");
            this.txtUserItem12.Name = "txtUserItem12";
            // 
            // lblUserItem12
            // 
            resources.ApplyResources(this.lblUserItem12, "lblUserItem12");
            this.lblUserItem12.Name = "lblUserItem12";
            this.lblUserItem12.UseMnemonic = false;
            // 
            // txtUserItem11
            // 
            resources.ApplyResources(this.txtUserItem11, "txtUserItem11");
            this.txtUserItem11.Name = "txtUserItem11";
            // 
            // lblUserItem11
            // 
            resources.ApplyResources(this.lblUserItem11, "lblUserItem11");
            this.lblUserItem11.Name = "lblUserItem11";
            this.lblUserItem11.UseMnemonic = false;
            // 
            // txtUserItem14
            // 
            resources.ApplyResources(this.txtUserItem14, "txtUserItem14");
            this.txtUserItem14.Name = "txtUserItem14";
            // 
            // lblUserItem14
            // 
            resources.ApplyResources(this.lblUserItem14, "lblUserItem14");
            this.lblUserItem14.Name = "lblUserItem14";
            this.lblUserItem14.UseMnemonic = false;
            // 
            // txtUserItem13
            // 
            resources.ApplyResources(this.txtUserItem13, "txtUserItem13");
            this.txtUserItem13.Name = "txtUserItem13";
            // 
            // lblUserItem13
            // 
            resources.ApplyResources(this.lblUserItem13, "lblUserItem13");
            this.lblUserItem13.Name = "lblUserItem13";
            this.lblUserItem13.UseMnemonic = false;
            // 
            // txtUserItem15
            // 
            resources.ApplyResources(this.txtUserItem15, "txtUserItem15");
            this.txtUserItem15.Name = "txtUserItem15";
            // 
            // lblUserItem15
            // 
            resources.ApplyResources(this.lblUserItem15, "lblUserItem15");
            this.lblUserItem15.Name = "lblUserItem15";
            this.lblUserItem15.UseMnemonic = false;
            // 
            // panelConditions
            // 
            resources.ApplyResources(this.panelConditions, "panelConditions");
            this.panelConditions.BackColor = SystemColors.Control;
            this.panelConditions.Controls.Add(this.lblAddress);
            this.panelConditions.Controls.Add(this.txtAddress);
            this.panelConditions.Controls.Add(this.lblDisplayName);
            this.panelConditions.Controls.Add(this.txtDisplayName);
            this.panelConditions.Controls.Add(this.lblDisplayKana);
            this.panelConditions.Controls.Add(this.txtDisplayKana);
            this.panelConditions.Controls.Add(this.lblLastName);
            this.panelConditions.Controls.Add(this.txtLastName);
            this.panelConditions.Controls.Add(this.lblFirstName);
            this.panelConditions.Controls.Add(this.txtFirstName);
            this.panelConditions.Controls.Add(this.lblLastNameKana);
            this.panelConditions.Controls.Add(this.txtLastNameKana);
            this.panelConditions.Controls.Add(this.lblFirstNameKana);
            this.panelConditions.Controls.Add(this.txtFirstNameKana);
            this.panelConditions.Controls.Add(this.lblTitle);
            this.panelConditions.Controls.Add(this.txtTitle);
            this.panelConditions.Controls.Add(this.lblAlias);
            this.panelConditions.Controls.Add(this.txtAlias);
            this.panelConditions.Controls.Add(this.lblCompany);
            this.panelConditions.Controls.Add(this.txtCompany);
            this.panelConditions.Controls.Add(this.lblDepartment);
            this.panelConditions.Controls.Add(this.txtDepartment);
            this.panelConditions.Controls.Add(this.lblOffice);
            this.panelConditions.Controls.Add(this.txtOffice);
            this.panelConditions.Controls.Add(this.lblTelephone);
            this.panelConditions.Controls.Add(this.txtTelephone);
            this.panelConditions.Controls.Add(this.lblCity);
            this.panelConditions.Controls.Add(this.txtCity);
            this.panelConditions.Controls.Add(this.lblUserItem01);
            this.panelConditions.Controls.Add(this.txtUserItem01);
            this.panelConditions.Controls.Add(this.lblUserItem02);
            this.panelConditions.Controls.Add(this.txtUserItem02);
            this.panelConditions.Controls.Add(this.lblUSerItem03);
            this.panelConditions.Controls.Add(this.txtUserItem03);
            this.panelConditions.Controls.Add(this.lblUserItem04);
            this.panelConditions.Controls.Add(this.txtUserItem04);
            this.panelConditions.Controls.Add(this.lblUserItem05);
            this.panelConditions.Controls.Add(this.txtUserItem05);
            this.panelConditions.Controls.Add(this.lblUserItem06);
            this.panelConditions.Controls.Add(this.txtUserItem06);
            this.panelConditions.Controls.Add(this.lblUserItem07);
            this.panelConditions.Controls.Add(this.txtUserItem07);
            this.panelConditions.Controls.Add(this.lblUserItem08);
            this.panelConditions.Controls.Add(this.txtUserItem08);
            this.panelConditions.Controls.Add(this.lblUserItem09);
            this.panelConditions.Controls.Add(this.txtUserItem09);
            this.panelConditions.Controls.Add(this.lblUserItem10);
            this.panelConditions.Controls.Add(this.txtUserItem10);
            this.panelConditions.Controls.Add(this.lblUserItem11);
            this.panelConditions.Controls.Add(this.txtUserItem11);
            this.panelConditions.Controls.Add(this.lblUserItem12);
            this.panelConditions.Controls.Add(this.txtUserItem12);
            this.panelConditions.Controls.Add(this.lblUserItem13);
            this.panelConditions.Controls.Add(this.txtUserItem13);
            this.panelConditions.Controls.Add(this.lblUserItem14);
            this.panelConditions.Controls.Add(this.txtUserItem14);
            this.panelConditions.Controls.Add(this.lblUserItem15);
            this.panelConditions.Controls.Add(this.txtUserItem15);
            this.panelConditions.Name = "panelConditions";
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.Name = "lblAddress";
            // 
            // txtAddress
            // 
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.Name = "txtAddress";
            // 
            // HABSpecialSearchCondition
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelConditions);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HABSpecialSearchCondition";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.panelConditions.ResumeLayout(false);
            this.panelConditions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox txtTelephone;
        private Label lblTelephone;
        private TextBox txtFirstNameKana;
        private TextBox txtLastNameKana;
        private Label lblFirstNameKana;
        private Label lblLastNameKana;
        private TextBox txtDisplayKana;
        private Label lblDisplayKana;
        private TextBox txtDepartment;
        private TextBox txtAlias;
        private TextBox txtFirstName;
        private TextBox txtDisplayName;
        private TextBox txtCity;
        private TextBox txtLastName;
        private TextBox txtOffice;
        private TextBox txtTitle;
        private TextBox txtCompany;
        private Label lblDepartment;
        private Label lblAlias;
        private Label lblFirstName;
        private Label lblCity;
        private Label lblOffice;
        private Label lblCompany;
        private Label lblTitle;
        private Label lblLastName;
        private Label lblDisplayName;
        private TextBox txtUserItem02;
        private Label lblUserItem02;
        private TextBox txtUserItem01;
        private Label lblUserItem01;
        private Button btnCancel;
        private Button btnOK;
        private Button btnClear;
        private TextBox txtUserItem04;
        private Label lblUserItem04;
        private TextBox txtUserItem03;
        private Label lblUSerItem03;
        private TextBox txtUserItem06;
        private Label lblUserItem06;
        private TextBox txtUserItem05;
        private Label lblUserItem05;
        private TextBox txtUserItem08;
        private Label lblUserItem08;
        private TextBox txtUserItem07;
        private Label lblUserItem07;
        private TextBox txtUserItem10;
        private Label lblUserItem10;
        private TextBox txtUserItem09;
        private Label lblUserItem09;
        private TextBox txtUserItem12;
        private Label lblUserItem12;
        private TextBox txtUserItem11;
        private Label lblUserItem11;
        private TextBox txtUserItem14;
        private Label lblUserItem14;
        private TextBox txtUserItem13;
        private Label lblUserItem13;
        private TextBox txtUserItem15;
        private Label lblUserItem15;
        private Panel panelConditions;
        private Label lblAddress;
        private TextBox txtAddress;


        #region コンディション保持クラス
        /// <summary>
        /// Links one SearchCondition property name to the label and text box that display it.
        /// </summary>
        class ConditionItems
        {
            public string ColumnName { get; set; }
            public string DisplayName { get; set; }
            public Label TargetLabel { get; set; }
            public TextBox TargetTextBox { get; set; }

            public ConditionItems(string itemName, Label targetLabel, TextBox targetText)
            {
                ColumnName = itemName;
                // A null DisplayName keeps the label text loaded from resources.
                DisplayName = null;
                TargetLabel = targetLabel;
                TargetTextBox = targetText;
            }
        }
        #endregion コンディション保持クラス
    }
}
