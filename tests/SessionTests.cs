/*
 * Covers choosing a library and signing a reader in and out on a freshly started main form. Each
 * step is checked both in the rendered page text and in the values stored in Settings.
 */
using MyOPAC.Data;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class SessionTests
    {
        [Fact]
        public void ChoosingALibraryStoresItAndShowsTheLogin()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                var script = App.Script(frm);
                script.SelectLibrary();
                string page = App.Page(frm, "DrawSelectLibraryContent");
                // The library list renders a LoginWithLibrary call per library, with its name
                // followed by its alias in parentheses.
                Assert.Contains("LoginWithLibrary(1)", page);
                Assert.Contains("Thư viện Tỉnh Thử Nghiệm (TVT)", page);

                // Choosing library 2 stores its id, alias and name. It also stores service and
                // website URLs built on App.Stub, and switches the view to login.
                script.LoginWithLibrary(2);
                Assert.Equal(ViewType.login, uctWebListBookForMyOPAC._viewtype);
                Assert.Equal("2", Settings.GetSettingValue("LibraryID"));
                Assert.Equal("TVT", Settings.GetSettingValue("LibraryAlias"));
                Assert.Equal("Thư viện Tỉnh Thử Nghiệm", Settings.GetSettingValue("LibraryName"));
                Assert.Equal(App.Stub + "readerservice.asmx", Settings.GetSettingValue("ReaderServiceUrl"));
                Assert.Equal(App.Stub + "lib2/", Settings.GetSettingValue("WebsiteUrl"));

                // An unknown id such as 9 only warns. LibraryID stays "2".
                script.LoginWithLibrary(9);
                Assert.Contains("Không chọn được thư viện này!", dialogs.All);
                Assert.Equal("2", Settings.GetSettingValue("LibraryID"));
            }
        }

        [Fact]
        public void SignInStoresTheReaderAndSignOutAsksThenClears()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                var script = App.Script(frm);
                script.SelectLibrary();
                script.LoginWithLibrary(1);
                // A wrong password leaves ReaderID empty and the view on login.
                script.ReaderLogin("BD001", "sai");
                Assert.Contains("Số thẻ hoặc mật khẩu không đúng", dialogs.All);
                Assert.Equal(string.Empty, Settings.GetSettingValue("ReaderID"));
                Assert.Equal(ViewType.login, uctWebListBookForMyOPAC._viewtype);

                // The card number is typed in lowercase but stored as "BD001". ReaderPW is checked
                // against CreateMD5Password called with the uppercase card, so the hash uses the
                // normalised card number.
                script.ReaderLogin("bd001", "123456");
                Assert.Equal("1", Settings.GetSettingValue("ReaderID"));
                Assert.Equal("BD001", Settings.GetSettingValue("CardNumber"));
                Assert.Equal("Nguyễn Văn An", Settings.GetSettingValue("ReaderName"));
                Assert.Equal(pscsetting.CreateMD5Password("BD001", "123456"), Settings.GetSettingValue("ReaderPW"));
                Assert.Equal(ViewType.main, uctWebListBookForMyOPAC._viewtype);
                Assert.Contains("[BD001] Nguyễn Văn An", App.Page(frm, "DrawMainFooter"));

                // Answering "Không" to the logout confirmation keeps the reader signed in. The
                // "Có" answer below clears ReaderID and ReaderPW and returns the view to login.
                dialogs.Answer = "Không";
                script.ReaderLogout(1);
                Assert.Contains("Xác nhận thoát tài khoản ?", dialogs.All);
                Assert.Equal("1", Settings.GetSettingValue("ReaderID"));
                dialogs.Answer = "Có";
                script.ReaderLogout(1);
                Assert.Equal(string.Empty, Settings.GetSettingValue("ReaderID"));
                Assert.Equal(string.Empty, Settings.GetSettingValue("ReaderPW"));
                Assert.Equal(ViewType.login, uctWebListBookForMyOPAC._viewtype);
            }
        }
    }
}
