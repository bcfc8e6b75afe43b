/*
 * Opens the library information page for a signed-in reader and checks that the campus list and
 * the inventory list are loaded and drawn, each entry with its address, or its campus and location
 * lines.
 */
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class LibraryInfoTests
    {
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
                // The expected texts include the exact newlines and spaces that the draw methods
                // write, so a change in their layout breaks these checks.
                Assert.Contains("Cơ sở 2</a>\n        <br/>- Địa chỉ: Số 25 Đường Thử, Quận 3, TP. Mẫu", App.Page(frm, "DrawLibInfoContent_Campus"));
                script.LibInfo_Inventories();
                Assert.Contains("Kho luận văn - luận án</a>\n<br/>- Cơ sở: Cơ sở 2\n<br/>- Vị trí: Tầng 1, nhà C",
                    App.Page(frm, "DrawLibInfoContent_Inventories"));
            }
        }
    }
}
