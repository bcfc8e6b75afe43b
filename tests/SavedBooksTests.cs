/*
 * Saves two books from their detail forms, which Dialogs hands to OnForm to click save and close,
 * then checks the order and deletion on the saved-books page. At first record 3 is listed before
 * record 2. Picking the first sort menu item orders by title, which puts 2 first and shows the
 * title sort in the footer. Deleting by the saved row's ID, found through GetByRecordId, removes
 * record 2 from the page and leaves one saved row.
 */
using System.Windows.Forms;
using MyOPAC.Data;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class SavedBooksTests
    {
        [Fact]
        public void BooksSavedFromDetailAreListedSortedByTitleAndDeleted()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                dialogs.OnForm = f =>
                {
                    new frmSearchBookDetail.ScriptManager((frmSearchBookDetail)f).savebook();
                    f.Close();
                };
                script.SearchBook_Detail(2);
                script.SearchBook_Detail(3);
                script.OpenPageContain("savedbooks");
                string page = App.Page(frm, "DrawSavedBooksContent");
                Assert.True(page.IndexOf("SearchBook_Detail(3)") < page.IndexOf("SearchBook_Detail(2)"));
                script.SavedBooks_Sort();
                frm.uctMain.cms_SavedBookSort.Items[0].PerformClick();
                page = App.Page(frm, "DrawSavedBooksContent");
                Assert.True(page.IndexOf("SearchBook_Detail(2)") < page.IndexOf("SearchBook_Detail(3)"));
                Assert.Contains("Sắp xếp : Nhan đề", App.Page(frm, "DrawSavedBooksFooter"));
                script.SavedBook_Delete(SavedBooks.GetByRecordId(2).ID);
                Assert.DoesNotContain("SearchBook_Detail(2)", App.Page(frm, "DrawSavedBooksContent"));
                Assert.Single(SavedBooks.GetAll().Rows);
            }
        }
    }
}
