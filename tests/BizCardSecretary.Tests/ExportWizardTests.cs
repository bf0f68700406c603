/*
 * Drives the export wizard end to end against the shared BcsData.Instance. ListWithSelection
 * builds a shown grid bound to that table and selects rows by ID. StartWizard passes those
 * selected rows to ExportWizardForm, picks a format and turns off ExportAll. ExportAndWait then
 * clicks on until the next button reads 閉じる. Each test checks the written file or the server's
 * Google data, and the exported flag on each row. Cards must exist before ListWithSelection,
 * because it marks the selection only once.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using BizCardSecretary.ExportWizard;
using BizCardSecretary.Properties;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class ExportWizardTests
    {
        /// <summary>一覧（ID列だけ）を表示し、指定した名刺を選択する</summary>
        static DataGridView ListWithSelection(params string[] ids)
        {
            // The grid is put on a form that is shown, which gives it a binding context; without
            // one, a bound DataGridView has no rows to select.
            Form host = new Form();
            DataGridView grid = new DataGridView();
            // Only the single ID column is created, named ColumnId so the selection loop can read
            // each row's ID by name.
            grid.AutoGenerateColumns = false;
            // SelectedRows, which the wizard receives, holds rows only in full-row or row-header
            // selection modes.
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColumnId", DataPropertyName = "ID" });
            grid.DataSource = BcsData.Instance;
            host.Controls.Add(grid);
            host.Show();
            // Showing the grid can leave a first cell selected, so the selection is cleared before
            // the requested IDs are marked.
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Array.IndexOf compares each cell value with the IDs by Equals. Rows not listed
                // are deselected, and an ID missing from the table selects nothing.
                row.Selected = System.Array.IndexOf(ids, row.Cells["ColumnId"].Value) >= 0;
            }
            return grid;
        }

        /// <summary>形式を選び、「選択データのみ」で次へ進む</summary>
        static ExportWizardForm StartWizard(DataGridView grid, string ext)
        {
            // The wizard receives the grid's SelectedRows collection, so the selection must
            // already be set when it is constructed.
            ExportWizardForm wizard = new ExportWizardForm(grid.SelectedRows);
            wizard.Show();
            Ui.Find<ListBox>(wizard, "listBoxFormat").SelectedValue = ext;
            Ui.Click(wizard, "buttonNext");
            // With ExportAll false, only the rows handed to the constructor are candidates for
            // export.
            Ui.Find<ConditionPane>(wizard, "conditionPane").ExportAll = false;
            Ui.Click(wizard, "buttonNext");
            return wizard;
        }

        /// <summary>
        /// Two more presses of buttonNext run the export from the page StartWizard leaves open. The
        /// test then keeps pumping UI events until the same button's caption changes to 閉じる, which
        /// is taken as the end of the export.
        /// </summary>
        static void ExportAndWait(ExportWizardForm wizard)
        {
            Ui.Click(wizard, "buttonNext");
            Ui.Click(wizard, "buttonNext");
            Ui.PumpUntil(() => Ui.Find<Button>(wizard, "buttonNext").Text == "閉じる");
        }

        static BcsData.Status StatusOf(string id)
        {
            // STATUS is unboxed as uint first; unboxing the object straight to the Status enum
            // would throw unless the stored type were exactly that enum.
            return (BcsData.Status)(uint)BcsData.Instance.GetRowById(id)[BcsData.STATUS];
        }

        [Fact]
        public void WizardExportsSelectedCardsToVcfAndSkipsExportedOnes()
        {
            Ui.Run(() =>
            {
                TestData.OpenInstances();
                // With IgnoreExportedItem on, a selected card that already has VcfExported is
                // skipped and counted rather than written, as the second card is.
                Settings.Default.IgnoreExportedItem = true;
                string a = BcsData.Instance.CreateData(TestData.Card("山田太郎", "", ""), BcsData.Status.Downloaded);
                string b = BcsData.Instance.CreateData(TestData.Card("佐藤花子", "", ""), BcsData.Status.Downloaded | BcsData.Status.VcfExported);
                // This third card is never selected, so its absence from the file shows that
                // unselected rows are not written.
                BcsData.Instance.CreateData(TestData.Card("鈴木一郎", "", ""), BcsData.Status.Downloaded);
                DataGridView grid = ListWithSelection(a, b);
                string file = TestData.NewFile(".vcf");

                ExportWizardForm wizard = StartWizard(grid, SupportedExts.VCF);
                Ui.Find<TextBox>(wizard, "textBoxFileName").Text = file;
                ExportAndWait(wizard);

                // The file is decoded as Shift_JIS, the charset ExporterTests finds in the vCard
                // lines.
                string text = File.ReadAllText(file, Encoding.GetEncoding("shift_jis"));
                Assert.Contains("山田太郎", text);
                Assert.DoesNotContain("佐藤花子", text);
                Assert.DoesNotContain("鈴木一郎", text);
                // Masking with VcfExported checks only that bit, since Downloaded stays set
                // alongside it.
                Assert.Equal(BcsData.Status.VcfExported, StatusOf(a) & BcsData.Status.VcfExported);
                // The skipped count is 1 because, of the two selected cards, only the second was
                // already exported.
                Assert.Contains("スキップしたエクスポート済みの件数：1件", Ui.Find<Label>(wizard, "labelDone").Text);
                wizard.Close();
                // 閉じた一覧が名刺データの変更を受け取り続けないように外す
                grid.DataSource = null;
                // FindForm returns the host form that ListWithSelection created for the grid.
                grid.FindForm().Close();
            });
        }

        [Fact]
        public void WizardSendsSelectedCardsToGoogleContactsAndMarksThem()
        {
            Ui.Run(() =>
            {
                TestData.OpenInstances();
                DieselServer.Server server = StandIn.Server;
                StandIn.SignInToGoogle();
                string a = BcsData.Instance.CreateData(TestData.Card("高橋次郎", "テルサ商事", ""), BcsData.Status.Downloaded);
                DataGridView grid = ListWithSelection(a);

                ExportWizardForm wizard = StartWizard(grid, SupportedExts.GMAIL);
                // For the GMAIL format the test fills textBoxGroupName instead of a file name, and
                // that group name must then appear among the server's Google groups.
                Ui.Find<TextBox>(wizard, "textBoxGroupName").Text = "取引先";
                ExportAndWait(wizard);

                Assert.Contains("取引先", server.Google.Groups.Values);
                // Contacts are matched by substring, so any stored contact text that contains the
                // card's name passes.
                Assert.Contains(server.Google.Contacts, contact => contact.Contains("高橋次郎"));
                Assert.Equal(BcsData.Status.GmailExported, StatusOf(a) & BcsData.Status.GmailExported);
                wizard.Close();
                grid.DataSource = null;
                grid.FindForm().Close();
            });
        }
    }
}
