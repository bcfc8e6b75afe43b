/*
 * Drives the book search page of the main form and checks what it leaves behind. A handler built
 * by Search fills in the search dialog and clicks its button, and RecordIds then reads the result
 * table back in display order. The first test checks author sorting, a 20-row first page out of
 * 23, the next page, and saving and deleting record 1 through its detail form. The second test
 * checks the empty-result warning, and that a failed detail lookup is logged in the Errors table
 * and shown in the error list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MyOPAC.Data;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class SearchBookTests
    {
        /// <summary>
        /// Fills the search form as a reader would and presses its search button.
        /// </summary>
        public static Action<Form> Search(string title, string author, string subject, string sort, List<string> groups = null)
        {
            return f =>
            {
                // Record groups are read before any field changes. Each combo item is a
                // DataRowView with a RecordGroupName column. When groups is null, nothing is
                // collected.
                if (groups != null)
                    foreach (DataRowView r in ((ComboBox)Dialogs.Field(f, "cbo_RecordGroups")).Items) groups.Add(r["RecordGroupName"].ToString());
                ((Control)Dialogs.Field(f, "txt_Title")).Text = title;
                ((Control)Dialogs.Field(f, "txt_Author")).Text = author;
                ((Control)Dialogs.Field(f, "txt_Subject")).Text = subject;
                ((ComboBox)Dialogs.Field(f, "cbo_Sort")).SelectedValue = sort;
                ((Button)Dialogs.Field(f, "btn_Search")).PerformClick();
            };
        }

        private static int[] RecordIds()
        {
            // Sorting the view by the Sort column returns ids in display order rather than row
            // order, so the array comparisons below also check ordering.
            DataView dv = new DataView(uctWebListBookForMyOPAC.OPAC_GetTable(SearchTable.SearchBook)) { Sort = "Sort" };
            return dv.Cast<DataRowView>().Select(r => Convert.ToInt32(r["RecordID"])).ToArray();
        }

        [Fact]
        public void BooksAreSearchedSortedPagedAndSaved()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                var script = App.SignIn(frm);
                List<string> groups = new List<string>();
                dialogs.OnForm = Search("lập trình", "phạm", "", "author", groups);
                script.OpenPageContain("searchbook");
                Assert.Contains("Giáo trình", groups);
                // Sorting by author puts record 18 before record 1.
                Assert.Equal(new[] { 18, 1 }, RecordIds());
                string page = App.Page(frm, "DrawSearchBookContent");
                Assert.Contains("havefile.png", page);
                Assert.Contains("havebook.png", page);

                dialogs.OnForm = Search("", "", "tin học", "title");
                script.SearchBook_Search();
                // Only 20 rows are loaded although the total count is 23, so results are paged.
                Assert.Equal(20, RecordIds().Length);
                Assert.Equal(23, uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchBook_TotalRecords));
                script.SearchBook_SearchNext();
                // The next page brings in the remaining 3 records. The count of 23 distinct ids
                // shows none of the first 20 came back again.
                Assert.Equal(23, RecordIds().Distinct().Count());

                DataTable inventories = null;
                // The Inventories table is captured before savebook runs, so the inventory count
                // can be compared with what was saved.
                dialogs.OnForm = f =>
                {
                    inventories = ((DataSet)Dialogs.Field(f, "_dsData")).Tables["Inventories"];
                    new frmSearchBookDetail.ScriptManager((frmSearchBookDetail)f).savebook();
                    f.Close();
                };
                script.SearchBook_Detail(1);
                Assert.Equal(2, inventories.Rows.Count);
                SavedBooks saved = SavedBooks.GetByRecordId(1);
                Assert.Equal("Giáo trình lập trình C", pscsetting.RemoveEndInvalidChar(saved.Title));
                // Record 1 has 2 inventories, and InventoryInfo holds one '|'-separated part per
                // inventory, giving 2 parts.
                Assert.Equal(2, saved.InventoryInfo.Split('|').Length);

                dialogs.OnForm = f => { new frmSearchBookDetail.ScriptManager((frmSearchBookDetail)f).deletebook(); f.Close(); };
                script.SearchBook_Detail(1);
                // After deletion, GetByRecordId returns an object whose ID is 0, not null.
                Assert.Equal(0, SavedBooks.GetByRecordId(1).ID);
            }
        }

        [Fact]
        public void NothingFoundWarnsAndAServerFaultIsLoggedAndListed()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                var script = App.SignIn(frm);
                dialogs.OnForm = Search("không có cuốn này", "", "", "title");
                script.OpenPageContain("searchbook");
                Assert.Contains("Không tìm thấy tài liệu nào!", dialogs.All);
                Assert.Equal(0, uctWebListBookForMyOPAC.OPAC_GetTable(SearchTable.SearchBook).Rows.Count);

                DataTable listed = null;
                // The handler below reads the error grid only when the form is frmViewErrors, and
                // it closes every form it receives.
                dialogs.ViewErrors = true;
                dialogs.OnForm = f => { if (f is frmViewErrors) listed = ((DataView)((DataGridView)Dialogs.Field(f, "dtg_Data")).DataSource).ToTable(); f.Close(); };
                script.SearchBook_Detail(30);
                Assert.Contains("Lỗi hệ thống!", dialogs.All);
                DataRow logged = DataSources.GetTable(DSTables.Errors).Rows[0];
                Assert.Equal("GetBookDetail", logged["FunctionName"]);
                Assert.StartsWith("[ERROR]Timeout expired", logged["ErrorMessage"].ToString());
                // The grid's first row must show the same message as the first logged error, so
                // the list reflects the Errors table.
                Assert.Equal(logged["ErrorMessage"], listed.Rows[0]["ErrorMessage"]);
            }
        }
    }
}
