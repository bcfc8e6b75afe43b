/*
 * The first test starts the app on a fresh folder and checks the result after the form is
 * disposed. It expects the library selection view, Documents and Images folders beside the
 * executable, and a MyOPAC.dat file holding exactly one LastLogin setting. The second test checks
 * that the 2.0.0 version prompt is stored on yes and not repeated.
 */
using System.IO;
using System.Windows.Forms;
using MyOPAC.Data;
using MyOPAC.Forms;
using PDFViewer;
using Xunit;

namespace MyOPAC.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOnFreshFolderLeavesDataFileThatLoadsBack()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                Assert.Equal(ViewType.selectlibrary, MyOPAC.UserControls.uctWebListBookForMyOPAC._viewtype);
            }
            Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, "Documents")));
            Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, "Images")));
            // Loading the file after the form is disposed shows that it was written and can be
            // read back.
            DataSources.LoadDataFile(Path.Combine(Application.StartupPath, "MyOPAC.dat"));
            Assert.Single(CommonFunctions._dsData.Tables["Settings"].Select("SettingName='LastLogin'"));
        }

        [Fact]
        public void NewerVersionIsAskedOnceAndRecordedOnYes()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                dialogs.Answer = "Có";
                using (frmMain frm = App.Start(true)) { }
                Assert.Contains("2.0.0", dialogs.All);
                Assert.Equal("2.0.0", Settings.GetSettingValue("CurrentVersion"));
                // Clearing Messages between the two starts means the last assertion sees only what
                // the second start produced.
                dialogs.Messages.Clear();
                using (frmMain frm = App.Start(false)) { }
                Assert.DoesNotContain("2.0.0", dialogs.All);
            }
        }
    }
}
