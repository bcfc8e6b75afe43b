/*
 * Drives the signed-in reader's account pages through the main window's script manager, then
 * checks the drawn HTML and the control's shared tables and view state. Each test starts the
 * program with App.Start(true), which deletes the local data file first, and signs in through
 * App.SignIn. A Dialogs instance closes message boxes, and its Answer must be set before any step
 * that asks a question. Results are read from static members of uctWebListBookForMyOPAC, so each
 * check must come after the script call that fills them.
 */
using System.Data;
using MyOPAC.Data;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// The table is fetched again on every use, so after each history call it is the one that
        /// call just loaded, not one left from an earlier mode.
        /// </summary>
        private static DataTable History => uctWebListBookForMyOPAC.OPAC_GetTable(SearchTable.CirculationHistory);

        [Fact]
        public void CardHistoriesPasswordChangeAndDataDeletion()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                script.OpenPageContain("readerinfo");
                script.ReaderInfo_Detail();
                Assert.Contains("Nguyễn Văn An", App.Page(frm, "DrawReaderInfoContent_Detail"));
                // Modes and copy IDs are paired by index: each mode's history must hold its paired
                // copy exactly once, so both arrays must stay the same length.
                string[] copies = { "VV0241", "NV0211", "EB1002", "EB1004" };
                int[] modes = { 0, 2, 4, 5 };
                for (int i = 0; i < modes.Length; i++)
                {
                    script.ReaderInfo_CirculationHistories(modes[i]);
                    Assert.Single(History.Select("CopyID='" + copies[i] + "'"));
                    // The total drawn on the page is compared with the table's own row count, so
                    // the page and the data must agree in every mode.
                    Assert.Contains("Tổng cộng có " + History.Rows.Count + " lượt", App.Page(frm, "DrawReaderInfoContent_CirculationHistory"));
                }
                script.ReaderInfo_ChangePass();
                script.ReaderInfo_UpdatePassword("123456", "moi789", "moi789");
                // The stored password must equal the hash of the card number and the new password,
                // and the current reader object must hold the same value.
                Assert.Equal(pscsetting.CreateMD5Password("BD001", "moi789"), Settings.GetSettingValue("ReaderPW"));
                Assert.Equal(Settings.GetSettingValue("ReaderPW"), pscsetting._currentReader.PW);
                script.ReaderLogout(0);
                // After the change, the old password must leave the view on the login page and the
                // new one must reach the main page.
                script.ReaderLogin("BD001", "123456");
                Assert.Equal(ViewType.login, uctWebListBookForMyOPAC._viewtype);
                script.ReaderLogin("BD001", "moi789");
                Assert.Equal(ViewType.main, uctWebListBookForMyOPAC._viewtype);
                // Sets the password back, then deletes local data with the question answered yes;
                // afterwards no reader is current, the stored library is empty and the view is
                // back at library selection.
                script.ReaderInfo_UpdatePassword("moi789", "123456", "123456");
                dialogs.Answer = "Có";
                script.ReaderInfo_DeleteData();
                Assert.Equal(0, pscsetting._currentReader.ReaderID);
                Assert.Equal(string.Empty, Settings.GetSettingValue("LibraryID"));
                Assert.Equal(ViewType.selectlibrary, uctWebListBookForMyOPAC._viewtype);
            }
        }

        /// <summary>
        /// Reader BD002's name holds an ampersand, and Html is used without decoding, so the checks
        /// see that both pages write it as an entity and never raw.
        /// </summary>
        [Fact]
        public void ReaderNameIsEncodedInTheAccountPageAndFooter()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                App.SignIn(frm, "BD002", "matkhau");
                foreach (string page in new[] { "DrawReaderInfoContent", "DrawLibInfoFooter" })
                {
                    Assert.Contains(" &amp; Tin)", App.Html(frm, page));
                    Assert.DoesNotContain(" & Tin)", App.Html(frm, page));
                }
            }
        }

        [Fact]
        public void MismatchedNewPasswordsSendNothing()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                // The new password and its repeat differ, so a message must appear and nothing may
                // change: the old password must still sign in afterwards.
                script.ReaderInfo_UpdatePassword("123456", "moi789", "moi788");
                Assert.Contains("Mật mã mới trống hoặc nhập lại không khớp!", dialogs.All);
                script.ReaderLogout(0);
                script.ReaderLogin("BD001", "123456");
                Assert.Equal(ViewType.main, uctWebListBookForMyOPAC._viewtype);
            }
        }

        [Fact]
        public void HistoryNextPageStartsWhereTheFirstEnded()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                script.OpenPageContain("readerinfo");
                // Two rows per page means the mode-2 history loads only its first two rows and
                // draws a link to the next page.
                uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.CirculationHistory_DefaultCountPerPage, 2);
                script.ReaderInfo_CirculationHistories(2);
                Assert.Contains("ReaderInfo_CirculationHistoriesNext", App.Page(frm, "DrawReaderInfoContent_CirculationHistory"));
                script.ReaderInfo_CirculationHistoriesNext();
                // After the next page the table holds four rows, both pages together; the copy at
                // Sort 2 and a drawn total of five show that paging went on from where the first
                // page ended.
                Assert.Equal(4, History.Rows.Count);
                Assert.Equal("VV0051", History.Select("Sort=2")[0]["CopyID"]);
                Assert.Contains("Tổng cộng có 5 lượt", App.Page(frm, "DrawReaderInfoContent_CirculationHistory"));
            }
        }
    }
}
