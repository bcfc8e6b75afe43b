/*
 * Checks the saved e-books page: a borrowed e-book is listed, opened in a viewer and returned, and
 * an expired loan and a return the server refuses are handled. Viewer replaces the document file
 * with an executable shell script that writes its own path to the Started file, and deletes any
 * old Started file. So the file appearing shows the program launched the document, and its content
 * shows which path. The second test saves documents straight into local data with an end date one
 * day past.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MyOPAC.Data;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    /// <summary>
    /// Mono hands no file to a desktop viewer, but Process.Start runs a file that is itself executable;
    /// so the downloaded file is turned into a script that records the path it was started with.
    /// </summary>
    public class SavedEbooksTests
    {
        private static readonly string Started = Path.Combine(Path.GetTempPath(), "myopac-viewer-started.txt");

        private static string Viewer(string fileName)
        {
            string path = Path.Combine(Application.StartupPath, "Documents", fileName);
            // The script writes $0, the path it was run as, into Started; chmod must finish before
            // the program can start the file.
            File.WriteAllText(path, "#!/bin/sh\necho \"$0\" > '" + Started + "'\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            File.Delete(Started);
            return path;
        }

        [Fact]
        public void BorrowedEbookIsListedOpenedReadAndReturned()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                dialogs.Answer = "Có";
                dialogs.OnForm = f =>
                {
                    new frmEbookCirculationDetail.ScriptManager((frmEbookCirculationDetail)f).loanBook();
                    f.Close();
                };
                script.EbookCirculation_Detail(1);
                string file = Path.Combine(Application.StartupPath, "Documents", "EB1001");
                script.OpenPageContain("savedebooks");
                Assert.Contains("SavedEbook_Detail(1)", App.Page(frm, "DrawSavedEbooksContent"));
                Viewer("EB1001");
                dialogs.OnForm = f => new frmSavedEbookDetail.ScriptManager((frmSavedEbookDetail)f).ReadBook();
                script.SavedEbook_Detail(1);
                // The viewer runs in its own process, so the test waits up to about five seconds
                // for Started to appear before reading it.
                for (int i = 0; i < 50 && !File.Exists(Started); i++) Thread.Sleep(100);
                Assert.Equal(file, File.ReadAllText(Started).Trim());
                // Returned from the detail's link, the detail closes itself.
                bool closing = false, closedItself = false;
                // The closing flag is read right after returnBook and before the test's own Close,
                // so it is true only if returning closed the form by itself.
                dialogs.OnForm = f =>
                {
                    f.FormClosing += (s, e) => closing = true;
                    new frmSavedEbookDetail.ScriptManager((frmSavedEbookDetail)f).returnBook();
                    closedItself = closing;
                    f.Close();
                };
                script.SavedEbook_Detail(1);
                Assert.True(closedItself);
                Assert.Contains("Xác nhận trả tài liệu này ?", dialogs.All);
                Assert.Contains("TRẢ SÁCH THÀNH CÔNG...", dialogs.All);
                // After the return, no local document is left and the page no longer links to its
                // detail.
                Assert.Equal(0, Documents.GetDocuments(0).Rows.Count);
                Assert.DoesNotContain("SavedEbook_Detail(1)", App.Page(frm, "DrawSavedEbooksContent"));
            }
        }

        [Fact]
        public void ExpiredLoanIsNotReadAndAReturnTheServerRefusesIsKept()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                new Documents(1, "EB1002", "", 0, "", DataTests.EndDate(DateTime.Now.AddDays(-1)), 1, 1, 2, 1002).Save();
                Viewer("EB1002");
                script.OpenPageContain("savedebooks");
                // The end date is a day past, so reading is refused with a message. The sleep
                // gives a viewer time to start, so an absent Started file means none did.
                script.SavedEbook_Read(1);
                Thread.Sleep(500);
                Assert.Contains("Tài liệu đã hết hạn mượn, không thể đọc!", dialogs.All);
                Assert.False(File.Exists(Started));
                // The stand-in has this loan as returned already (e.g. at the library's desk).
                new Documents(2, "EB1004", "", 0, "", DataTests.EndDate(DateTime.Now.AddDays(-1)), 1, 1, 4, 1004).Save();
                // When the server refuses the return, its message shows, no success message
                // follows, and the local document with ID 2 is kept.
                script.SavedEbook_Return(2);
                Assert.Contains("Bạn không mượn tài liệu số này!", dialogs.All);
                Assert.DoesNotContain("TRẢ SÁCH THÀNH CÔNG...", dialogs.All);
                Assert.Equal(2, new Documents(2).ID);
            }
        }
    }
}
