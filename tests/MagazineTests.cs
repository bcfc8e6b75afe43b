/*
 * Walks the magazines page: all types, then one type picked from the control's type menu, then one
 * magazine's years and issues. Pick clicks the menu item with exactly the given text and fails
 * unless exactly one item has it. The chosen type and year are read back from the control's shared
 * int values, and the row counts from its shared tables.
 */
using System.Linq;
using System.Windows.Forms;
using MyOPAC.Forms;
using MyOPAC.UserControls;
using Xunit;

namespace MyOPAC.Tests
{
    public class MagazineTests
    {
        private static int Rows(SearchTable table) => uctWebListBookForMyOPAC.OPAC_GetTable(table).Rows.Count;

        private static void Pick(ContextMenuStrip menu, string text)
        {
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        [Fact]
        public void AllTypesThenOneTypeThenYearsAndIssues()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                script.OpenPageContain("magazines");
                Assert.Equal(4, Rows(SearchTable.Magazines_List));
                script.Magazines_SelectType();
                Pick(frm.uctMain.cms_MagazineTypes, "Tạp chí chuyên ngành");
                // Picking the type stores its value 2 and cuts the list to that type's two
                // magazines.
                Assert.Equal(2, uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.Magazines_Types));
                Assert.Equal(2, Rows(SearchTable.Magazines_List));
                Assert.Contains("Tạp chí chuyên ngành", App.Page(frm, "DrawMagazinesFooter_List"));
                // Loading years for magazine 3 fills the year menu newest first and selects the
                // first year, 2025, whose one issue is then listed.
                script.Magazines_GetYears(3);
                Assert.Equal(new[] { "2025", "2024" }, frm.uctMain.cms_MagazineYears.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(2025, uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.Magazines_Year));
                Assert.Equal(1, Rows(SearchTable.Magazines_Numbers));
                script.Magazines_SelectYear();
                // Picking 2024 from the menu replaces the issue list and the year shown in the
                // footer.
                Pick(frm.uctMain.cms_MagazineYears, "2024");
                Assert.Contains("Số: 2 (T.40)", App.Page(frm, "DrawMagazinesContent_Numbers"));
                Assert.Contains("Năm: 2024", App.Page(frm, "DrawMagazinesFooter_Years"));
                // Getting all again brings back all four magazines, whatever type was picked.
                script.Magazines_GetAll();
                Assert.Equal(4, Rows(SearchTable.Magazines_List));
            }
        }

        [Fact]
        public void TypeWithoutMagazinesGivesEmptyList()
        {
            using (Dialogs dialogs = new Dialogs())
            using (frmMain frm = App.Start(true))
            {
                uctWebListBookForMyOPAC.ScriptManager script = App.SignIn(frm);
                script.OpenPageContain("magazines");
                script.Magazines_SelectType();
                // A type with no magazines gives an empty table and a list page with no links to
                // load years.
                Pick(frm.uctMain.cms_MagazineTypes, "Tạp chí văn nghệ");
                Assert.Equal(0, Rows(SearchTable.Magazines_List));
                Assert.DoesNotContain("Magazines_GetYears", App.Page(frm, "DrawMagazinesContent_List"));
            }
        }
    }
}
