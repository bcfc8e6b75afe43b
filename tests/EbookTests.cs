/*
 * Runs the e-book circulation pages in a started program and checks the record IDs that the
 * control loads into its shared table, which RecordIds reads fresh after each script call. In the
 * borrow test, the control opens a detail form and Dialogs hands it to OnForm. OnForm runs
 * whatever action act holds at that moment and then closes the form. Reassigning act between the
 * two detail calls therefore switches from borrowing to returning without a new handler.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MyOPAC.Data;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class EbookTests
    {
        private static int[] RecordIds(SearchTable table)
        {
            return uctWebListBookForMyOPAC.OPAC_GetTable(table).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["RecordID"])).ToArray();
        }

        [Fact]
        public void EbooksAreListedSearchedAndPagedWithCovers()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                var script = App.SignIn(frm);
                script.OpenPageContain("ebookcirculation");
                // Before any search, the list holds record 2 and not record 4.
                Assert.Contains(2, RecordIds(SearchTable.EbookCirculation));
                Assert.DoesNotContain(4, RecordIds(SearchTable.EbookCirculation));

                // An empty search gives a first page of twenty of 26 records. A cover named with
                // library 1 and the record ID must exist in Images for every row shown.
                script.EbookCirculation_Search("");
                Assert.Equal(20, RecordIds(SearchTable.EbookCirculation).Length);
                Assert.Equal(26, uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords));
                Assert.All(RecordIds(SearchTable.EbookCirculation), id => Assert.True(File.Exists(Path.Combine(Application.StartupPath, "Images", "1_" + id + ".jpg"))));
                string page = App.Page(frm, "DrawEbookCirculationContent");
                Assert.Contains("Hiển thị 20/26 kết quả.", page);
                Assert.Contains("EbookCirculation_SearchNext()", page);

                // The next page is added to the table, so all 26 IDs are then present with no
                // repeats.
                script.EbookCirculation_SearchNext();
                Assert.Equal(26, RecordIds(SearchTable.EbookCirculation).Distinct().Count());
            }
        }

        [Fact]
        public void YourBooksNextPageLinksCallTheYourBooksPaging()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                var script = App.SignIn(frm);
                script.OpenPageContain("ebookcirculation");
                int mine = RecordIds(SearchTable.EbookCirculation).Length;
                // A total above the rows shown brings the next-page links.
                uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.EbookCirculation_TotalRecords, mine + 1);
                string page = App.Page(frm, "DrawEbookCirculationContent");
                // The list came from opening the page rather than from a search, so the link must
                // call the own-books paging; following it leaves the row count unchanged.
                Assert.Contains("EbookCirculation_YourBookNext()", page);
                Assert.DoesNotContain("EbookCirculation_SearchNext()", page);
                script.EbookCirculation_YourBookNext();
                Assert.Equal(mine, RecordIds(SearchTable.EbookCirculation).Length);
            }
        }

        [Fact]
        public void BorrowedEbookIsDownloadedWithItsLoanEndAndReturnRemovesIt()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                var script = App.SignIn(frm);
                // Yes is set in advance for the borrow question and any later confirmations.
                dialogs.Answer = "Có";
                Action<frmEbookCirculationDetail.ScriptManager> act = sm => sm.loanBook();
                dialogs.OnForm = f => { act(new frmEbookCirculationDetail.ScriptManager((frmEbookCirculationDetail)f)); f.Close(); };
                script.EbookCirculation_Detail(1);

                // After borrowing, the local document must hold the server's document ID, its
                // MARC, a key, and a reading end fourteen days ahead, compared by date only.
                Documents doc = Documents.GetByRecordId(1);
                Assert.Equal(1001, doc.RecordDocumentID);
                Assert.Contains("=245", doc.Marc);
                Assert.NotEqual(string.Empty, doc.DocKey);
                Assert.True(doc.AllowRead);
                Assert.Equal(DateTime.Now.AddDays(14).ToString("dd-MM-yyyy"), doc.ReadingTo.Substring(0, 10));
                // The stand-in sends the file in two parts a second apart: the loan is done only once all has come.
                string file = Path.Combine(Application.StartupPath, "Documents", doc.FileName);
                Assert.Contains("TẢI VỀ HOÀN TẤT", dialogs.All);
                // Checking both the start and the end markers shows the two parts were joined into
                // one file.
                Assert.StartsWith("%PDF", File.ReadAllText(file));
                Assert.EndsWith("%%EOF", File.ReadAllText(file).TrimEnd());

                // OnForm is still set, so swapping act makes the next detail form return the book:
                // the local record goes (ID 0), its file is deleted, and the list then shows
                // record 2 but no longer 1.
                act = sm => sm.returnBook();
                script.EbookCirculation_Detail(1);
                Assert.Contains("ĐÃ TRẢ THÀNH CÔNG", dialogs.All);
                Assert.Equal(0, Documents.GetByRecordId(1).ID);
                Assert.False(File.Exists(file));
                script.OpenPageContain("ebookcirculation");
                Assert.Contains(2, RecordIds(SearchTable.EbookCirculation));
                Assert.DoesNotContain(1, RecordIds(SearchTable.EbookCirculation));
            }
        }
    }
}
