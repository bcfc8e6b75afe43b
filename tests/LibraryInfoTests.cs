using System.Net;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class LibraryInfoTests
    {
        private static string E(string s) => WebUtility.HtmlEncode(s);

        [Fact]
        public void CampusesAndInventoriesAreListed()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                script.OpenPageContain("libinfo");
                script.LibInfo_Campus();
                Assert.Equal(2, uctWebListBookForMyOPAC.OPAC_GetTable(SearchTable.LibInfo_Campus).Rows.Count);
                Assert.Contains(E("Cơ sở 2") + "</a>\n        <br/>- Địa chỉ: " + E("Số 25 Đường Thử, Quận 3, TP. Mẫu"), App.Page(frm, "DrawLibInfoContent_Campus"));
                script.LibInfo_Inventories();
                Assert.Contains(E("Kho luận văn - luận án") + "</a>\n<br/>- Cơ sở: " + E("Cơ sở 2") + "\n<br/>- Vị trí: " + E("Tầng 1, nhà C"),
                    App.Page(frm, "DrawLibInfoContent_Inventories"));
            }
        }
    }
}
