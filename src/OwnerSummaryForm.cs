/*
 * Lists owners from the shared OwnerData instance in a grid and edits them through OwnerForm
 * dialogs. While the form is open, the shared default view hides rows with an empty id, and
 * closing the form clears that filter. Add and edit pass the dialog's name to OwnerData. Delete
 * first clears OwnerId on every BcsData row that points at a removed owner, then removes the
 * owners. Which buttons are enabled follows the grid selection.
 */
using System;
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// ユーザー一覧画面を表示する
    /// </summary>
    public partial class OwnerSummaryForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OwnerSummaryForm()
        {
            InitializeComponent();

            // Columns are not generated from the data; only the two designer columns show, bound
            // by these property names.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.DataSource = OwnerData.Instance;
            this.ColumnID.DataPropertyName = "id";
            this.ColumnName.DataPropertyName = "name";
        }

        #region フォームイベント

        /// <summary>
        /// The filter reads id &lt;&gt; '' and is set on the shared instance's default view, so it
        /// also applies to anything else bound to that view until FormClosing resets it. The
        /// selection handler is then called once to set the buttons for the starting selection.
        /// </summary>
        private void OwnerSummaryForm_Load(object sender, EventArgs e)
        {
            // 初期状態では、IDが空の行は表示しないようにフィルターをセットする
            OwnerData.Instance.DefaultView.RowFilter = 
                    string.Format("{0} <> '{1}'", "id", "");

            // ボタン状態を設定
            dataGridView_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Clearing the filter restores the shared view for the rest of the program.
        /// </summary>
        private void OwnerSummaryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 後片付け
            OwnerData.Instance.DefaultView.RowFilter = "";
        }

        #endregion

        #region ボタンイベント

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            OwnerForm form = new OwnerForm();
            form.Text = Resource.MSG_OWNERFORMTITLE_ADD;
            // Cancelling the dialog adds nothing.
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            OwnerData.Instance.Add(form.OwnerName);
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // １行だけ選択されていなければreturn
            if (dataGridView.SelectedRows.Count != 1)
            {
                return;
            }

            OwnerForm form = new OwnerForm();
            form.Text = Resource.MSG_OWNERFORMTITLE_EDIT;
            // The current name is passed in so the dialog opens already filled in, and the id from
            // the same row picks which owner changes.
            form.OwnerName = (string)dataGridView.SelectedRows[0].Cells["ColumnName"].Value;

            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            OwnerData.Instance.Edit(
                (string)dataGridView.SelectedRows[0].Cells["ColumnId"].Value, 
                form.OwnerName);
        }

        /// <summary>
        /// 削除ボタンがクリックされたら
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Button2 makes the second button the default, so pressing Enter does not delete.
            if (MsgBox.ShowYesNo(this, Resource.MSG_OWNER_DELETE_WARNING, 
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // Ids are copied out first, so later changes to the bound data cannot change the
            // selection being read.
            var selectedId = new System.Collections.Generic.List<string>();
            for(var index = 0; index < this.dataGridView.SelectedRows.Count; index++)
            {
                selectedId.Add(
                        (string)this.dataGridView.SelectedRows[index].Cells[this.ColumnID.Name].Value);
            }

            // Every card row whose OwnerId matches a removed id gets an empty string instead, so
            // no card points at a removed owner; rows with a null OwnerId are skipped.
            foreach (System.Data.DataRow rowData in BcsData.Instance.Rows)
            {
                if (!rowData.IsNull("OwnerId"))
                {
                    var owner = (string)rowData["OwnerId"];
                    foreach (var selected in selectedId)
                    {
                        if (owner.Equals(selected))
                        {
                            rowData["OwnerId"] = "";
                            break;
                        }
                    }
                }
            }

            // Owners are removed only after the cards have been cleared.
            foreach(var selected in selectedId)
            {
                OwnerData.Instance.Delete(selected);
            }
        }

        #endregion

        #region データグリッドビューイベント

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Edit needs exactly one selected row; delete needs at least one.
            this.buttonEdit.Enabled =  this.dataGridView.SelectedRows.Count == 1;
            this.buttonDelete.Enabled = this.dataGridView.SelectedRows.Count > 0;
        }
        #endregion
    }
}
