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
                for (int i = 0; i < 50 && !(File.Exists(file) && new FileInfo(file).Length > 0); i++) Thread.Sleep(100);
                Thread.Sleep(300);
                script.OpenPageContain("savedebooks");
                Assert.Contains("SavedEbook_Detail(1)", App.Page(frm, "DrawSavedEbooksContent"));
                Viewer("EB1001");
                dialogs.OnForm = f => new frmSavedEbookDetail.ScriptManager((frmSavedEbookDetail)f).ReadBook();
                script.SavedEbook_Detail(1);
                for (int i = 0; i < 50 && !File.Exists(Started); i++) Thread.Sleep(100);
                Assert.Equal(file, File.ReadAllText(Started).Trim());
                script.SavedEbook_Return(1);
                Assert.Contains("Xác nhận trả tài liệu này ?", dialogs.All);
                Assert.Contains("TRẢ SÁCH THÀNH CÔNG...", dialogs.All);
                Assert.Equal(0, Documents.GetDocuments(0).Rows.Count);
                Assert.DoesNotContain("SavedEbook_Detail(1)", App.Page(frm, "DrawSavedEbooksContent"));
            }
        }

        [Fact]
        public void ExpiredLoanWarnsAndStartsNoViewer()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                new Documents(1, "EB1002", "", 0, "", DataTests.EndDate(DateTime.Now.AddDays(-1)), 1, 1, 2, 1002).Save();
                Viewer("EB1002");
                script.OpenPageContain("savedebooks");
                script.SavedEbook_Read(1);
                Thread.Sleep(500);
                Assert.Contains("Tài liệu đã hết hạn mượn, không thể đọc!", dialogs.All);
                Assert.False(File.Exists(Started));
            }
        }
    }
}
