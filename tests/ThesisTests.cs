/*
 * Checks thesis search by author and its paging. SearchAuthor installs a handler that fills only
 * txt_Author and clicks search. It is assigned before the page opens, so the search runs when the
 * searchthesis page shows its dialog.
 */
using System.Data;
using System.Windows.Forms;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class ThesisTests
    {
        private static void SearchAuthor(Dialogs dialogs, string author)
        {
            dialogs.OnForm = f =>
            {
                ((TextBox)Dialogs.Field(f, "txt_Author")).Text = author;
                ((Button)Dialogs.Field(f, "btn_Search")).PerformClick();
            };
        }

        [Fact]
        public void SearchByAuthorThenNextPageAddsTheRest()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                SearchAuthor(dialogs, "Trần Minh Đức");
                script.OpenPageContain("searchthesis");
                DataTable dt = uctWebListBookForMyOPAC.OPAC_GetTable(SearchTable.SearchThesis);
                Assert.Equal(20, dt.Rows.Count);
                Assert.Equal(21, uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchThesis_TotalRecords));
                // The first page shows 20 of 21 results, and the page text states both counts.
                Assert.Contains("Hiển thị 20/21 kết quả.", App.Page(frm, "DrawSearchThesisContent"));
                // The thesis page must not render the book search's next-page call.
                Assert.DoesNotContain("SearchBook_SearchNext", App.Page(frm, "DrawSearchThesisContent"));
                script.SearchThesis_SearchNext();
                // dt is the same table instance read before paging, so the next page appends its
                // row in place: 20 + 1 = 21.
                Assert.Equal(21, dt.Rows.Count);
                // Exactly one row carries Sort 20, so the appended row continues the sort sequence
                // without a duplicate.
                Assert.Single(dt.Select("Sort=20"));
                // Once all 21 rows are shown, the page no longer offers a next-page call.
                Assert.DoesNotContain("SearchThesis_SearchNext", App.Page(frm, "DrawSearchThesisContent"));
            }
        }

        [Fact]
        public void SearchFindingNothingWarns()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                // The handler is set before sign-in because the search runs as soon as the page
                // opens.
                SearchAuthor(dialogs, "Không Ai Cả");
                App.SignIn(frm).OpenPageContain("searchthesis");
                Assert.Contains("Không tìm thấy tài liệu nào!", dialogs.All);
                Assert.Equal(0, uctWebListBookForMyOPAC.OPAC_GetTable(SearchTable.SearchThesis).Rows.Count);
            }
        }
    }
}
