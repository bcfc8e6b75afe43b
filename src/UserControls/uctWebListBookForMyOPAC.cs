/*
 * Hosts a library catalogue listing inside a WinForms user control that shows its pages in
 * WebBrowser controls. Search settings and result tables live in static fields that every instance
 * shares. LoadData picks the view, forcing login or library selection when the reader or library
 * setting is empty, then calls FillContent and retries once if the browser is still blank. Resizes
 * and sort-menu clicks call FillContent again. When a document finishes loading, the browser
 * scrolls to an anchor whose name is derived from the current result row count.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Threading;

namespace MyOPAC.UserControls
{
    public partial class uctWebListBookForMyOPAC : UserControl
    {
        /// <summary>
        /// Set by the constructor to the instance being built, so with several instances it points
        /// at the one created last.
        /// </summary>
        public static uctWebListBookForMyOPAC me;

        /// <summary>
        /// Static, so every instance shares the current view; LoadData sets it and the
        /// DocumentCompleted handler reads it to choose which result table drives the scroll
        /// position.
        /// </summary>
        public static ViewType _viewtype;
        /// <summary>
        /// Holds scalar search settings keyed by the string form of a SearchItem value; it must be
        /// assigned before any OPAC_ helper runs, because each one dereferences it directly.
        /// </summary>
        public static Hashtable _searchData;
        /// <summary>
        /// Holds result tables, each named by the string form of a SearchTable value, so that at
        /// most one table exists per SearchTable name.
        /// </summary>
        public static DataSet _dsSearchData;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pn_Books;
        private System.Windows.Forms.Button btn_ViewHtml;
        private System.Windows.Forms.WebBrowser wbr_Footer;
        public System.Windows.Forms.WebBrowser wbr_Books;
        private System.Windows.Forms.WebBrowser wbr_Header;
        private System.Windows.Forms.ContextMenuStrip cms_Groups;
        private System.Windows.Forms.ToolStripMenuItem mnu_SavedBookSort_Title;
        private System.Windows.Forms.ToolStripMenuItem mnu_SavedBookSort_Author;
        private System.Windows.Forms.ToolStripMenuItem mnu_SavedBookSort_New;
        public System.Windows.Forms.ContextMenuStrip cms_SavedBookSort;
        public System.Windows.Forms.ContextMenuStrip cms_MagazineTypes;
        public System.Windows.Forms.ContextMenuStrip cms_MagazineYears;

        #region Setting for complex search page
        /// <summary>
        /// A missing key gives 0; a stored value that is not integer text makes Convert.ToInt32
        /// throw a FormatException.
        /// </summary>
        public static int OPAC_GetIntValue(SearchItem item)
        {
            if (_searchData.ContainsKey(item.ToString()))
                return Convert.ToInt32(_searchData[item.ToString()].ToString());
            return 0;
        }

        /// <summary>
        /// Returns string.Empty for a missing key, so callers cannot tell an absent setting from
        /// one stored as empty text.
        /// </summary>
        public static string OPAC_GetStringValue(SearchItem item)
        {
            if (_searchData.ContainsKey(item.ToString()))
                return _searchData[item.ToString()].ToString();
            return string.Empty;
        }

        /// <summary>
        /// Works as an upsert: it overwrites an existing key and adds a missing one, so the Add
        /// branch never meets a duplicate key.
        /// </summary>
        public static void OPAC_SetStringValue(SearchItem item, string data)
        {
            if (_searchData.ContainsKey(item.ToString()))
                _searchData[item.ToString()] = data;
            else _searchData.Add(item.ToString(), data);
        }

        /// <summary>
        /// Stores the value boxed as an int; OPAC_GetIntValue reads it back through ToString and
        /// Convert.ToInt32, which round-trips it unchanged.
        /// </summary>
        public static void OPAC_SetIntValue(SearchItem item, int data)
        {
            if (_searchData.ContainsKey(item.ToString()))
                _searchData[item.ToString()] = data;
            else _searchData.Add(item.ToString(), data);
        }
        #endregion

        #region Clean !

        /// <summary>
        /// Table đầu vào
        /// </summary>
        /// <param name="table">table muốn lấy</param>
        public static DataTable OPAC_GetTable(SearchTable table)
        {
            // When the table is absent, the new DataTable returned is not attached to
            // _dsSearchData, so rows added to it are not stored; pass it to OPAC_SetTable to keep
            // them.
            if (_dsSearchData.Tables.Contains(table.ToString()))
                return _dsSearchData.Tables[table.ToString()];
            return new DataTable();
        }

        /// <summary>
        /// Table đầu vào
        /// </summary>
        /// <param name="table">table muốn clean</param>
        /// <param name="dt">cấu trúc table</param>
        public static void OPAC_SetTable(SearchTable table, DataTable dt)
        {
            // Removing the old table first keeps the name unique, since a DataSet rejects a second
            // table with the same name. The incoming table must not already belong to another
            // DataSet, or Tables.Add throws.
            if (_dsSearchData.Tables.Contains(table.ToString()))
                _dsSearchData.Tables.Remove(table.ToString());
            // The table is renamed before it is added, so it is always found under the SearchTable
            // name whatever name the caller gave it.
            dt.TableName = table.ToString();
            _dsSearchData.Tables.Add(dt);
        }

        /// <summary>
        /// Clean tất cả dataset trừ thư viện
        /// </summary>
        public static void OPAC_CleanTable()
        {
            // Copy is needed because the original table still belongs to the old DataSet, and a
            // DataTable can be added to only one DataSet. If ListLibraries is absent, the copy is
            // empty and an empty ListLibraries table is stored.
            DataTable dtL = OPAC_GetTable(SearchTable.ListLibraries).Copy();
            // Replacing the whole DataSet drops every other result table in one step.
            _dsSearchData = new DataSet();
            OPAC_SetTable(SearchTable.ListLibraries, dtL);
        }

        /// <summary>
        /// Clean dt old
        /// </summary>
        public static void OPAC_CleanTable(SearchTable table)
        {
            // Does nothing when the table is absent, so calling it twice is harmless.
            if (_dsSearchData.Tables.Contains(table.ToString()))
                _dsSearchData.Tables.Remove(table.ToString());
        }
        #endregion

        /// <summary>
        /// Returns a fixed style block that colours links, changes their colour on hover, and lays
        /// out .cell9 as three floated columns of 30% width each.
        /// </summary>
        private string MainCSS
        {
            get
            {
                return @"<style type='text/css'>
 a{font:12px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;line-height:29px;text-align:center;}
 a:hover{color:#f94531;}
 .cell9 {max-width: 100%;margin: 0 auto;}
 .cell9 span {float: left; width: 100%; font:bold 14px Arial, Helvetica, sans-serif;}
 .cell9 .c1 {float: left;width: 30%;text-align: center; padding:30 30 30 30;}
 .cell9 .c2 {float: left;width: 30%;text-align: center; padding:30 30 30 30;}
 .cell9 .c3 {float: left;width: 30%;text-align: center; padding:30 30 30 30;}</style>";
            }
        }

        #region New CSS
        /// <summary>
        /// Builds the style block anew on every read. Image URLs point into the layout folder under
        /// Application.StartupPath, and several sizes come from wbr_Books.Width. For example, a
        /// width of 900 gives .logo a padding-left of 900/2 - 100 = 350px, .bg_button a
        /// background-size of 800px and a width of 830px. A value read before a resize therefore
        /// goes stale afterwards.
        /// </summary>
        private string GetCSS3
        {
            get
            {
                return @"<style type='text/css'>
 *{margin:0px; padding:0px;}
 body{background:#ececec;}
 .wrapper{background:#ececec;}
 img{border:0px;}
 a{text-decoration:none;}
 li{list-style:none;}
 .bg_topic{background:url('file:///" + Application.StartupPath + @"\layout\bg_topic.jpg') repeat-x;height:42px;width:100%;}
 .home{float:left;margin-left:10px;margin-top:8px;}
 .logo{float:left;padding-left:" + Convert.ToString(wbr_Books.Width / 2 - 100) + @"px;padding-top:5px;}
 .menu{float:right;margin-right:10px;margin-top:8px;}
 .noidung{float:left;padding-left:10px;padding-right:10px;padding-bottom:30px;}
 .title_book a{display:block;font:18px Arial, Helvetica, sans-serif;font-weight:bold;color:#333333;margin-top:20px;}
 .tacgia{display:block;font:12px Arial, Helvetica, sans-serif;color:#333333;margin-top:5px;}
 .img_book{width:888px;margin:0px auto;padding-top:20px;padding-bottom:20px;}
 .info_book{padding-left:10px;}
 .info_book p{font:14px Arial, Helvetica, sans-serif;color:#333;line-height:20px;}
 .login_ybook{float:left;padding:10px 10px;}
 .login_ybook h3{font:30px Arial, Helvetica, sans-serif;font-weight:bold;padding-top:30px;padding-bottom:20px;}
 .login_ybook p{font:18px Arial, Helvetica, sans-serif;line-height:35px;color:#333;padding-bottom:20px;}
 .dn_book{background:url(Images/button.png) no-repeat;width:1000px;height:37px;border:0px;}
 .hint{font:30px Arial, Helvetica, sans-serif;padding-top:20px;color:#333;}
 .hint span{font:14px Arial, Helvetica, sans-serif;color:#545353;}
 .bg_button{background:url('file:///" + Application.StartupPath + @"\layout\button_white_1.png') no-repeat;background-size:" + Convert.ToString(wbr_Books.Width - 100) + @"px 100%;width:" + Convert.ToString(wbr_Books.Width - 70) + @"px;background-position: center center;height:43px;margin-left:20px;float:left;border:0px;font:14px Arial, Helvetica, sans-serif;line-height:43px;padding-bottom:10px;}
 .button_left{float:left;}
 .button_content{float:left;background:url('file:///" + Application.StartupPath + @"\layout\button_content.png') repeat-x;height:29px;text-align:center;padding-top:5px;}
 .button_content a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;font-weight:bold;}
 .button1_content{float:left;background:url('file:///" + Application.StartupPath + @"\layout\button1_content.png') repeat-x;height:29px;text-align:center;padding-top:5px;}
 .button1_content a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;font-weight:bold;}
 .button_right{float:left;}
 .cb_book{float:left;margin-left:20px;margin-top:13px;margin-right:10px;}
 .mor_ybook{width:1244px;margin:0px auto;}
 .search_bk{background:url('file:///" + Application.StartupPath + @"\layout\search_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}
 .search_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\search_2.png') no-repeat;width:1244px;height:47px;}
 .mor_ybook a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;line-height:47px;font-weight:bold;}
 .mor_ybook a:hover{color:#000000;font-weight:bold;}
 .mor_ybook .dn_bk{display:block;font:14px Arial, Helvetica, sans-serif;color:#fff;text-align:center;line-height:47px;font-weight:bold;}
 .mor_ybook .dn_bk:hover{color:#fff;font-weight:bold;}
 .chuyenmuc_bk{background:url('file:///" + Application.StartupPath + @"\layout\chuyenmuc_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}
 .chuyenmuc_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\chuyenmuc_2.png') no-repeat;width:1244px;height:47px;}
 .gioithieu_bk{background:url('file:///" + Application.StartupPath + @"\layout\gioithieu_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}
 .gioithieu_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\gioithieu_2.png') no-repeat;width:1244px;height:47px;}
 .lienhe_bk{background:url('file:///" + Application.StartupPath + @"\layout\lienhe_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;margin-bottom:10px;}
 .lienhe_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\lienhe_2.png') no-repeat;width:1244px;height:47px;}
 .dangnhap_bk{background:url('file:///" + Application.StartupPath + @"\layout\dangnhap_1.png') no-repeat;width:1244px;height:47px;margin-top:30px;margin-bottom:20px;}
 .dangnhap_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\dangnhap_2.png') no-repeat;width:1244px;height:47px;}
 .search_ybook p{color:#333;font:15px Arial, Helvetica, sans-serif;padding:20px 0px 10px 20px;}
 .search_ybook input{float:left;background:url('file:///" + Application.StartupPath + @"\layout\timsach_1.png') no-repeat;width:50%;height:47px;border:0px;margin-left:10px;margin-bottom:10px;}
 .search_ybook a{clear:both;display:block;font:15px Arial, Helvetica, sans-serif;color:#333;font-weight:bold;background:url('file:///" + Application.StartupPath + @"\layout\timsach_1.png') no-repeat;width:1244px;height:47px;margin-left:10px;text-align:center;line-height:47px;margin-bottom:20px;}
 .search_ybook a:hover{color:#000;font-weight:bold;background:url('file:///" + Application.StartupPath + @"\layout\timsach_2.png') no-repeat;}
 .cago_ybook{margin-top:30px;padding-bottom:30px;}
 .info_topic{background:url('file:///" + Application.StartupPath + @"\layout\bg_topic_first.jpg') no-repeat;width:1237px;height:33px;margin:0px auto;}
 .info_topic a{font:13px Arial, Helvetica, sans-serif;color:#fff;font-weight:bold;line-height:33px;padding-left:10px;}
 .cago_ybook ul li{background:url('file:///" + Application.StartupPath + @"\layout\bg_cago.jpg') repeat-x;width:100%;height:45px;margin:0px auto;border-left:1px solid #d1d1d1;border-right:1px solid #d1d1d1;}
 .cago_ybook ul li a:hover{color:#000000;}
 .cago_ybook ul li:hover{background:url('file:///" + Application.StartupPath + @"\layout\bg_cago_2.jpg') repeat-x;width:1233px;height:45px;margin:0px auto;}
 .cago_ybook ul li a{font:13px Arial, Helvetica, sans-serif;color:#292929;padding-left:10px;line-height:45px;}
 .cago_ybook ul li a img{float:right;padding-right:10px;padding-top:10px;}
 .topic_theloai{background:url('file:///" + Application.StartupPath + @"\layout\bg_topic_chuyende.jpg') repeat-x;border-left:1px solid #456f9a;border-right:1px solid #456f9a;width:1233px;height:31px;margin:0px auto;}
 .topic_theloai a{font:13px Arial, Helvetica, sans-serif;color:#fff;font-weight:bold;line-height:33px;padding-left:10px;}
 .ebook{margin-top:20px;margin-left:15px;}
 .ebook input{background:url('file:///" + Application.StartupPath + @"\layout\button_max_2.png') no-repeat;width:408px;height:44px;border:0px;}
 .ebook .bg_sach{background:url('file:///" + Application.StartupPath + @"\layout\button_max_3.png') no-repeat;width:408px;height:44px;color:#fff;}
 .ebook input:hover{background:url('file:///" + Application.StartupPath + @"\layout\button_max_1.png') no-repeat;width:408px;height:44px;color:#000;}
 .loaisach{float:left;width:100%;margin-top:10px;border-top:1px solid #cccccc;}
 .tt_sach{background:url('file:///" + Application.StartupPath + @"\layout\bg_info_book.jpg') repeat-x;height:112px;}
 .tt_sach:hover{background:#e7e7e7;height:112px;}
 .img_sach{margin-left:10px;padding-top:10px;float:left;}
 .name_sach{float:left;margin-left:40px;margin-top:10px;}
 .name_sach a{font:15px Arial, Helvetica, sans-serif;color:#333;font-weight:bold;}
 .name_sach p{font:12px Arial, Helvetica, sans-serif;color:#333;margin-top:5px;}
 .tt_sach .arrow{float:right;margin-right:15px;margin-top:45px;}
 .next{margin-top:10px;margin-bottom:20px;}
 .next .truoc{background:url('file:///" + Application.StartupPath + @"\layout\truoc.png') no-repeat;width:616px;height:44px;border:0px;margin-left:20px;color:#fff;font:15px Arial, Helvetica, sans-serif;font-weight:bold;}
 .next .truoc:hover{background:url('file:///" + Application.StartupPath + @"\layout\truoc_hover.png') no-repeat;width:616px;height:44px;}
 .next .sau{background:url('file:///" + Application.StartupPath + @"\layout\sau.png') no-repeat;width:616px;height:44px;border:0px;margin-left:8px;color:#fff;font:15px Arial, Helvetica, sans-serif;font-weight:bold;}
 .next .sau:hover{background:url('file:///" + Application.StartupPath + @"\layout\sau_hover.png') no-repeat;width:616px;height:44px;}
 .footer{clear:both;background:#ebecec;width:100%;height:42px;border-top:1px solid #b3b3b3;border-bottom:1px solid #b3b3b3;}
 .footer p{font:13px Arial, Helvetica, sans-serif;text-align:center;line-height:42px;}</style>";

            }
        }

        /// <summary>
        /// A blank UTF-8 page whose background image comes from the objects folder under
        /// Application.StartupPath. Its oncontextmenu handler returns false, which suppresses the
        /// browser's right-click menu.
        /// </summary>
        private string HTMLBlank
        {
            get
            {
                return @"<html xmlns=""http://www.w3.org/1999/xhtml""><head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" /></head><body background='file:///" + Application.StartupPath + @"\objects\bg_wrapper.jpg' oncontextmenu='return false;'></body></html>";
            }
        }
        #endregion

        public uctWebListBookForMyOPAC()
        {
            // Must run first, because it creates pn_Books and the other designer controls that the
            // next lines use.
            InitializeComponent();
            me = this;
            // Sets a fixed RGB background on the panel behind the browsers.
            pn_Books.BackColor = Color.FromArgb(101, 89, 77);
        }

        public void LoadData(ViewType v)
        {
            try
            {
                _viewtype = v;
                // The library check comes after the reader check, so when both settings are empty
                // the selectlibrary view wins over login, whatever view was requested.
                if (String.IsNullOrEmpty(MyOPAC.Data.Settings.GetSettingValue("ReaderID")))
                    _viewtype = ViewType.login;
                if (String.IsNullOrEmpty(MyOPAC.Data.Settings.GetSettingValue("LibraryID")))
                    _viewtype = ViewType.selectlibrary;
                
                FillContent();
                
                // Compares against both an empty document and the literal "<HTML></HTML>\0" text.
                // In either case it waits 100 ms and pumps pending window messages with DoEvents,
                // then tries FillContent one more time only; a second blank result is left as is.
                if (wbr_Books.DocumentText.Equals("<HTML></HTML>\0") || wbr_Books.DocumentText.Equals(""))
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                    FillContent();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the settings lookups or either FillContent call ends the load
                // and shows only the exception message to the user.
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Re-runs FillContent on every resize of wbr_Books, so width-dependent markup such as
        /// GetCSS3 is rebuilt for the new size.
        /// </summary>
        void wbr_Books_SizeChanged(object sender, EventArgs e)
        {
            FillContent();
        }

        /// <summary>
        /// Computes movedata as (rows / 20 - 1) * perPage with integer division, adding perPage
        /// when rows % 20 is non-zero. With 45 rows and perPage 20: 45/20 = 2, minus 1 gives 1,
        /// times 20 gives 20; the remainder 5 adds 20, so movedata is 40 and the anchor sought is
        /// "tagsearchnew40". With 15 rows the result is -20 + 20 = 0, and with 0 rows it is -20, so
        /// no scroll happens.
        /// </summary>
        void wbr_Books_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            int movedata = 0;
            // Only the three listed views compute a position; every other view leaves movedata at
            // 0 and skips scrolling. A missing per-page setting also gives 0 through
            // OPAC_GetIntValue.
            if (_viewtype == ViewType.ebookcirculation)
            {
                movedata = ((OPAC_GetTable(SearchTable.EbookCirculation).Rows.Count / 20) - 1) * OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                if ((OPAC_GetTable(SearchTable.EbookCirculation).Rows.Count % 20) > 0)
                    movedata += OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
            }
            else if (_viewtype == ViewType.searchbook)
            {
                movedata = ((OPAC_GetTable(SearchTable.SearchBook).Rows.Count / 20) - 1) * OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                if ((OPAC_GetTable(SearchTable.SearchBook).Rows.Count % 20) > 0)
                    movedata += OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
            }
            else if (_viewtype == ViewType.searchthesis)
            {
                movedata = ((OPAC_GetTable(SearchTable.SearchThesis).Rows.Count / 20) - 1) * OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                if ((OPAC_GetTable(SearchTable.SearchThesis).Rows.Count % 20) > 0)
                    movedata += OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
            }

            if (movedata > 0)
            {
                // Walks every element in the body and checks its Name attribute. The first element
                // whose name matches is scrolled to the top of the view, and the loop stops there.
                HtmlElementCollection all = wbr_Books.Document.Body.All;
                foreach (HtmlElement he in all)
                {
                    string s = he.GetAttribute("Name");
                    if (!string.IsNullOrEmpty(s) && s == "tagsearchnew" + movedata.ToString())
                    {
                        he.ScrollIntoView(true);
                        break;
                    }
                }
            }
        }

        private void mnu_SavedBookSort_Title_Click(object sender, EventArgs e)
        {
            // The sort key is stored as plain text in the shared settings table, overwriting any
            // earlier choice, and the view is then filled again.
            OPAC_SetStringValue(SearchItem.SavedBooks_Sort, "title");
            FillContent();
        }

        private void mnu_SavedBookSort_Author_Click(object sender, EventArgs e)
        {
            // Same pattern as the title sort, storing "author" as the sort key before refilling.
            OPAC_SetStringValue(SearchItem.SavedBooks_Sort, "author");
            FillContent();
        }

        private void mnu_SavedBookSort_New_Click(object sender, EventArgs e)
        {
            // Same pattern again, storing "new" as the sort key before refilling.
            OPAC_SetStringValue(SearchItem.SavedBooks_Sort, "new");
            FillContent();
        }
    }
}
