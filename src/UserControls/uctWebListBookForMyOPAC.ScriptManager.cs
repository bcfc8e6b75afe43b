/*
 * Builds the change-password HTML page and defines ScriptManager, a COM-visible object whose
 * public methods drive navigation, login, searches, magazines, saved e-books and account actions.
 * Most actions follow one pattern: fill input fields on a frmDataProcess, name the worker step
 * with CallMethod, show it modally, dispose it, then read _submit, _errorMessage, _dtData1 and
 * count fields. Results are stored through the OPAC_ helpers, and a redraw follows. Paged lists
 * keep their rows in an OPAC table, and each Next call passes the current row count as the offset,
 * merges the new rows and redraws from that index. The view type, search hashtable and dataset are
 * static, so every instance of the control shares them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Diagnostics;
using MyOPAC.Forms;
using MyOPAC.Data;

using System.Data;

namespace MyOPAC.UserControls {
    /// <summary>
    /// giao diện hiển thị dữ liệu cho sử dụng dịch vụ web Brower
    /// </summary>
    public partial class uctWebListBookForMyOPAC : UserControl {
        #region General Function

        /// <summary>
        /// The static constructor runs once, before the first use of the type, so the shared view
        /// type starts on the main page and the search hashtable and dataset exist before any
        /// instance reads them.
        /// </summary>
        static uctWebListBookForMyOPAC() {
            // Every instance of the control sees this value, so a change made through any
            // ScriptManager changes which page the next FillContent builds.
            _viewtype = ViewType.main;
            _searchData = new Hashtable();
            _dsSearchData = new DataSet();
        }
                 
        #endregion

        #region Excute Function
        /// <summary>
        /// Vẽ trang thay đổi mật mã sử dụng
        /// </summary>
        /// <returns></returns>
        string DrawChangePassContent() {
            // Any exception while building the page, for example from reading the browser width or
            // the startup path, falls through to the catch and yields HTMLBlank instead of partial
            // markup.
            try {
                var Content = string.Empty;
                // The page script's changePassword reads the three password inputs by id and
                // passes their values, in order old, new and repeated new, to
                // window.external.ReaderInfo_UpdatePassword, which has the same signature as
                // ReaderInfo_UpdatePassword below. The button width is the browser width minus 100
                // pixels, so a 798-pixel browser gives a 698-pixel button between the two image
                // caps.
                Content += @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + this.GetCSS3 + @"
<script>
function LoginKeyDown(event) {    if (event.keyCode == 13) {loginClick();return false;} else return true;  } function changePassword() {   var txtOldPass = document.getElementById('txtOldPass');   var txtNewPass = document.getElementById('txtNewPass');   var txtNewPass1 = document.getElementById('txtNewPass1');   window.external.ReaderInfo_UpdatePassword(txtOldPass.value,txtNewPass.value,txtNewPass1.value);}</script>
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='login_ybook'>
      <div style='clear:both;padding-left:25px'>
        <div style='float:left;text-align:right;width:135px;padding:5px 10px 2px 10px; font-weight:bold;color:#333;'>Mật mã cũ:&nbsp;</div>
        <div style='float:left;padding:2px 0px 2px 0px'><input type='password' id='txtOldPass' style='width:150px; background: transparent url('') no-repeat center center;border: none; width:200px'></div>
      </div>
      <div style='clear:both;padding-left:25px'>
        <div style='float:left;text-align:right;width:135px;padding:5px 10px 2px 10px; font-weight:bold;color:#333;'>Mật mã mới:&nbsp;</div>
        <div style='float:left;padding:2px 0px 2px 0px'><input type='password' id='txtNewPass' style='width:150px; background: transparent url('') no-repeat center center;border: none; width:200px'></div>
      </div>
      <div style='clear:both;padding-left:25px'>
        <div style='float:left;text-align:right;width:135px;padding:5px 10px 2px 10px; font-weight:bold;color:#333;'>Nhập lại:&nbsp;</div>
        <div style='float:left;padding:2px 0px 2px 0px'><input type='password' id='txtNewPass1' style='width:150px; background: transparent url('') no-repeat center center;border: none; width:200px'></div>
      </div>
      <div style='clear:both;padding-left:25px'>
        <div class='button_left'><img src='file:///" + Application.StartupPath + @"\layout\button_left.png' /></div>
        <div class='button_content' style='width:" + Convert.ToString(this.wbr_Books.Width - 100) + @"px'><a href='javascript:void();' onclick='changePassword();'>Đổi mật mã</a></div>
        <div class='button_right'><img src='file:///" + Application.StartupPath + @"\layout\button_right.png' /></div>
      </div>
    </div>
  </div>
</body>
</html>";
                // The markup is built in one concatenation, so the returned string is complete or
                // the catch below takes over.
                return Content;

            } catch {
                // The catch covers the whole method, so a caller never receives an exception from
                // here, only the blank page.
                return this.HTMLBlank;
            }
        }

        /// <summary>
        /// Thư viện và kiểu dữ liệu dành cho javascript sử dụng
        /// </summary>
        [ComVisible(true)]
        public partial class ScriptManager {
            uctWebListBookForMyOPAC mForm;
            /// <summary>
            /// ComVisible on the class lets a WebBrowser expose an instance to page script through
            /// window.external, so each public method here can be called from the generated HTML
            /// with matching argument types.
            /// </summary>
            public ScriptManager(uctWebListBookForMyOPAC form) {
                this.mForm = form;
            }
            /// <summary>
            /// Quay về trang chủ
            /// </summary>
            public void BackToMain() {
                // Going back to the main page passes through LoadData rather than only resetting
                // the view type, so whatever LoadData does on a page switch happens here too.
                me.LoadData(ViewType.main);
            }
            public void OpenPageContain(string method) {
                // The method name from the page is compared with each ViewType name by exact,
                // case-sensitive string equality. For example "searchbook" selects
                // ViewType.searchbook, and an unknown name leaves the previous view type in place.
                foreach (ViewType viewType in Enum.GetValues(typeof(ViewType))) {
                    if (viewType.ToString().Equals(method)) {
                        uctWebListBookForMyOPAC._viewtype = viewType;
                        break;
                    }
                }

                // Switching pages discards earlier search criteria and cleared tables, then
                // restores both page sizes to 20 rows before the page is drawn. Search and history
                // calls read these sizes later as their page length.
                uctWebListBookForMyOPAC._searchData = new Hashtable();
                OPAC_CleanTable();
                OPAC_SetIntValue(SearchItem.DefaultSearchCountPerPage, 20);
                OPAC_SetIntValue(SearchItem.CirculationHistory_DefaultCountPerPage, 20);

                // The page frame is filled before the data calls below run, so their redraw
                // methods have the new layout to draw into.
                me.FillContent();

                // Some pages load their data at once. For e-book circulation, a stored mode of 0
                // reloads the reader's own books and any other value reruns the search. Book and
                // thesis search open their criteria dialogs, and the magazines page fetches the
                // list for the stored type. Other views show only what FillContent drew.
                if (uctWebListBookForMyOPAC._viewtype == ViewType.ebookcirculation) {
                    if (OPAC_GetIntValue(SearchItem.EbookCirculation_Mode) == 0)
                        this.EbookCirculation_YourBooks(string.Empty);
                    else this.EbookCirculation_Search(string.Empty);
                } else if (uctWebListBookForMyOPAC._viewtype == ViewType.searchbook)
                  this.SearchBook_Search();
                else if (uctWebListBookForMyOPAC._viewtype == ViewType.searchthesis)
                    this.SearchThesis_Search();
                else if (uctWebListBookForMyOPAC._viewtype == ViewType.magazines)
                    this.Magazines_GetList();

            }
            /// <summary>
            /// Mở trang web
            /// </summary>
            public void OpenWebsite(string webUrl) {
                try {
                    Uri uri;
                    // Only an absolute http or https URL goes on to the shell. A relative path, a
                    // file: URI or any other scheme returns without starting anything.
                    if (!Uri.TryCreate(webUrl, UriKind.Absolute, out uri) ||
                        (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                        return;
                    // Starting a process with a URL as FileName hands it to the system's default
                    // handler, normally the browser. Any failure is swallowed by the empty catch.
                    Process p = new Process();
                    p.StartInfo.FileName = uri.AbsoluteUri;
                    p.Start();
                    p.Dispose();
                } catch {
                }
            }
            /// <summary>
            /// Chọn thư viện để đăng nhập vào hệ thống
            /// </summary>
            public void SelectLibrary() {
                try {
                    // Changing the shared view type before FillContent is what makes the
                    // library-selection page appear.
                    _viewtype = ViewType.selectlibrary;
                    me.FillContent();
                } catch {
                }
            }
            /// <summary>
            /// Đăng nhập vào hệ thống
            /// </summary>
            /// <param name="accountlogin"></param>
            /// <param name="accountpw"></param>
            public void ReaderLogin(string accountlogin, string accountpw) {
                try {
                    // The password is hashed together with the login name before it leaves this
                    // method, and the same CreateMD5Password call is used again when the password
                    // is changed. The worker receives the hash in _str1 and the login in _str2.
                    string accountpwmd5 = pscsetting.CreateMD5Password(accountlogin, accountpw);
                    frmDataProcess frm = new frmDataProcess();
                    frm._str1 = accountpwmd5;
                    frm._str2 = accountlogin;
                    
                    frm.CallMethod("frmLogin_Login");
                    // ShowDialog blocks until the worker form closes, so _errorMessage and _submit
                    // are read only after the login attempt has finished.
                    frm.ShowDialog();
                    frm.Dispose();
                    // A non-empty error message is shown even when _submit is also set, and the
                    // two checks are independent.
                    if (frm._errorMessage != string.Empty)
                        ValriviaMessage.ShowWarning(frm._errorMessage);

                    // Only a successful login moves to the main page, and a failed one leaves the
                    // login page as it was.
                    if (frm._submit) {
                        _viewtype = ViewType.main;
                        me.FillContent();
                    }

                } catch {
                }
            }
            /// <summary>
            /// Chọn thư viện để đăng nhập vào hệ thống
            /// </summary>
            /// <param name="libraryId"></param>
            public void LoginWithLibrary(int libraryId) {
                try {
                    // DataTable.Select filters the cached library list with an expression such as
                    // "LibraryID=5". An empty result shows a warning and stops before any setting
                    // is written.
                    DataRow[] rs = OPAC_GetTable(SearchTable.ListLibraries).Select("LibraryID=" + libraryId.ToString());
                    if (rs.Length == 0) {
                        ValriviaMessage.ShowWarning("Không chọn được thư viện này!");
                        return;
                    }
                    // When more than one row matches, only the first is used. Its ID, alias, name,
                    // reader service URL and website URL are written as settings before the view
                    // switches to the login page, so that page can use the chosen library.
                    new MyOPAC.Data.Settings("LibraryID", rs[0]["LibraryID"].ToString()).Insert();
                    new MyOPAC.Data.Settings("LibraryAlias", rs[0]["LibraryAlias"].ToString()).Insert();
                    new MyOPAC.Data.Settings("LibraryName", rs[0]["LibraryName"].ToString()).Insert();
                    new MyOPAC.Data.Settings("ReaderServiceUrl", rs[0]["ReaderServiceUrl"].ToString()).Insert();
                    new MyOPAC.Data.Settings("WebsiteUrl", rs[0]["WebsiteUrl"].ToString()).Insert();

                    _viewtype = ViewType.login;
                    me.FillContent();

                } catch {
                }
            }
            /// <summary>
            /// Đăng xuất khỏi hệ thống
            /// </summary>
            /// <param name="askFirst">Thoát thao tác xóa xác nhận 0=solve;1=ask</param>
            public void ReaderLogout(int askFirst) {
                try {
                    // askFirst 0 logs out at once, and 1 asks first and logs out only on Yes. Any
                    // other value does nothing.
                    if (askFirst == 0 ||
                        (askFirst == 1 && ValriviaMessage.ShowQuestionNo("Xác nhận thoát tài khoản ?") == MsgResult.Yes)) {

                        // The reader's ID, card number, name and stored password setting are all
                        // overwritten with empty strings, then the login page is drawn.
                        new MyOPAC.Data.Settings("ReaderID", "").Insert();
                        new MyOPAC.Data.Settings("CardNumber", "").Insert();
                        new MyOPAC.Data.Settings("ReaderName", "").Insert();
                        new Settings("ReaderPW", "").Insert();
                        _viewtype = ViewType.login;
                        me.FillContent();
                    }
                } catch {
                }
            }
            /// <summary>
            /// Tìm kiếm tài liệu sách điện tử
            /// </summary>
            public void EbookCirculation_Search(string searchContent) {
                try {
                    // Mode 1 marks the e-book page as showing search results, and OpenPageContain
                    // uses this mode to decide which list to reload.
                    OPAC_SetIntValue(SearchItem.EbookCirculation_Mode, 1);
                    // The previous result table, search text and total are reset before the
                    // request, so a failed or empty search leaves an empty list rather than old
                    // rows. A null searchContent is stored as an empty string.
                    OPAC_CleanTable(SearchTable.EbookCirculation);
                    OPAC_SetStringValue(SearchItem.EbookCirculation_SearchContent, (string.IsNullOrEmpty(searchContent) ? "" : searchContent));
                    OPAC_SetIntValue(SearchItem.EbookCirculation_TotalRecords, 0);
                    frmDataProcess frm = new frmDataProcess();
                    frm._str1 = OPAC_GetStringValue(SearchItem.EbookCirculation_SearchContent);
                    // The first page starts at offset 0 (_num1) with the default page size
                    // (_num2). _num3 carries the total, which is 0 here, and the worker returns
                    // the real total in the same field.
                    frm._num1 = 0;
                    frm._num2 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                    frm._num3 = OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords);
                    frm.CallMethod("ebookcirculation_Search");
                    frm.ShowDialog();
                    frm.Dispose();
                    // A failed call shows the worker's error, and a successful call with no rows
                    // shows a not-found warning. Only a non-empty result replaces the table,
                    // stores the total from _num3 and redraws from row 0.
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else if (frm._dtData1.Rows.Count == 0) {
                        ValriviaMessage.ShowWarning("Không tìm thấy tài liệu nào!");
                    } else {
                        OPAC_SetTable(SearchTable.EbookCirculation, frm._dtData1);
                        OPAC_SetIntValue(SearchItem.EbookCirculation_TotalRecords, frm._num3);                        
                        me.ReDrawEbookCirculationContent(0);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Tìm kiếm tài liệu sách điện tử
            /// </summary>
            public void EbookCirculation_YourBooks(string searchContent) {
                try {
                    // The steps are the same as EbookCirculation_Search, except that mode 0 marks
                    // the list as the reader's own books and the worker step differs.
                    OPAC_SetIntValue(SearchItem.EbookCirculation_Mode, 0);
                    OPAC_CleanTable(SearchTable.EbookCirculation);
                    OPAC_SetStringValue(SearchItem.EbookCirculation_SearchContent, (string.IsNullOrEmpty(searchContent) ? "" : searchContent));
                    OPAC_SetIntValue(SearchItem.EbookCirculation_TotalRecords, 0);
                    frmDataProcess frm = new frmDataProcess();
                    frm._str1 = OPAC_GetStringValue(SearchItem.EbookCirculation_SearchContent);
                    frm._num1 = 0;
                    frm._num2 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                    frm._num3 = OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords);
                    frm.CallMethod("EbookCirculation_YourBooks");
                    frm.ShowDialog();
                    frm.Dispose();
                    // The result handling matches the search version, with the total taken from
                    // the worker's _num3.
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else if (frm._dtData1.Rows.Count == 0) {
                        ValriviaMessage.ShowWarning("Không tìm thấy tài liệu nào!");
                    } else {
                        OPAC_SetTable(SearchTable.EbookCirculation, frm._dtData1);
                        OPAC_SetIntValue(SearchItem.EbookCirculation_TotalRecords, frm._num3); 
                        me.ReDrawEbookCirculationContent(0);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Tìm kiếm thêm tài liệu sách điện tử
            /// </summary>
            public void EbookCirculation_SearchNext() {
                try {
                    // The number of rows already held is the offset for the next page. For
                    // example, with 20 rows loaded and a page size of 20, the worker is asked for
                    // rows starting at 20.
                    var CountExisted = OPAC_GetTable(SearchTable.EbookCirculation).Rows.Count;
                    frmDataProcess frm = new frmDataProcess();
                    frm._str1 = OPAC_GetStringValue(SearchItem.EbookCirculation_SearchContent);
                    frm._num1 = CountExisted;
                    frm._num2 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                    frm._num3 = OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords);
                    frm.CallMethod("ebookcirculation_Search");
                    frm.ShowDialog();
                    frm.Dispose();
                    // On success the new rows are merged into the existing table and only rows
                    // from the old count onward are redrawn. An empty page merges nothing and
                    // shows no not-found warning.
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {                        
                        // DataTable.Merge matches rows by primary key when the tables have one, so
                        // a repeated row updates instead of duplicating. Without a key, every
                        // returned row is appended.
                        OPAC_GetTable(SearchTable.EbookCirculation).Merge(frm._dtData1);                        
                        me.ReDrawEbookCirculationContent(CountExisted);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Tìm kiếm thêm tài liệu sách điện tử
            /// </summary>
            public void EbookCirculation_YourBookNext() {
                try {
                    // This is the paging counterpart of EbookCirculation_YourBooks. It works like
                    // EbookCirculation_SearchNext but calls the EbookCirculation_YourBooks worker
                    // step.
                    var CountExisted = OPAC_GetTable(SearchTable.EbookCirculation).Rows.Count;
                    frmDataProcess frm = new frmDataProcess();
                    frm._str1 = OPAC_GetStringValue(SearchItem.EbookCirculation_SearchContent);
                    frm._num1 = CountExisted;
                    frm._num2 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                    frm._num3 = OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords);
                    frm.CallMethod("EbookCirculation_YourBooks");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        OPAC_GetTable(SearchTable.EbookCirculation).Merge(frm._dtData1);
                        me.ReDrawEbookCirculationContent(CountExisted);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Xem chi tiết tài liệu sách điện tử
            /// </summary>
            public void EbookCirculation_Detail(int recordId) {
                // The detail form loads by record ID and is shown modally. No result is read back
                // and no try block surrounds it.
                frmEbookCirculationDetail frm = new frmEbookCirculationDetail();
                frm.LoadData(recordId);
                frm.ShowDialog();
            }
            /// <summary>
            /// Tìm kiếm tài liệu sách bìa cứng/bìa mềm
            /// </summary>
            public void SearchBook_Search() {
                try {


                    // The criteria dialog is shown first. After it closes, the criteria are read
                    // back from the SearchBook_ string values, not from the form object.
                    frmSearchBook frm = new frmSearchBook();
                    frm.LoadContentForSearchBook();
                    frm.ShowDialog();
                    // The stored total is reset to 0 whether or not the dialog was confirmed.
                    OPAC_SetIntValue(SearchItem.SearchBook_TotalRecords, 0);
                    if (frm._submit) {
                        String SearchWord = string.Empty;
                        // Each non-empty criterion becomes field#word_list#value, joined by #and#.
                        // For example, title "abc" and author "xyz" give
                        // title#word_list#abc#and#author#word_list#xyz. If every criterion is
                        // empty the search string stays empty.
                        if (OPAC_GetStringValue(SearchItem.SearchBook_Title) != string.Empty)
                            SearchWord += (SearchWord == "" ? "" : "#and#") + @"title#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Title);
                        if (OPAC_GetStringValue(SearchItem.SearchBook_Author) != string.Empty)
                            SearchWord += (SearchWord == "" ? "" : "#and#") + @"author#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Author);
                        if (OPAC_GetStringValue(SearchItem.SearchBook_Subject) != string.Empty)
                            SearchWord += (SearchWord == "" ? "" : "#and#") + @"subject#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Subject);
                        if (OPAC_GetStringValue(SearchItem.SearchBook_PublishYear) != string.Empty)
                            SearchWord += (SearchWord == "" ? "" : "#and#") + @"date_publication#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_PublishYear);
                        if (OPAC_GetStringValue(SearchItem.SearchBook_Dewey) != string.Empty)
                            SearchWord += (SearchWord == "" ? "" : "#and#") + @"classification_dewey#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Dewey);

                        frmDataProcess frm2 = new frmDataProcess();
                        // The worker fields are _str1 for the criteria, _str2 for the sort, _num1
                        // for the record group, _num2 for the inventory, _num3 for the e-book
                        // flag, _num4 for the offset, _num5 for the page size and _num6 for the
                        // total, which the worker returns.
                        frm2._str1 = SearchWord;
                        frm2._str2 = OPAC_GetStringValue(SearchItem.SearchBook_Sort);
                        frm2._num1 = OPAC_GetIntValue(SearchItem.SearchBook_RecordGroupID);
                        frm2._num2 = OPAC_GetIntValue(SearchItem.SearchBook_InventoryId);
                        frm2._num3 = OPAC_GetIntValue(SearchItem.SearchBook_SearchEbook);
                        frm2._num4 = 0;
                        frm2._num5 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                        frm2._num6 = 0;
                        frm2.CallMethod("SearchBook_Search");
                        frm2.ShowDialog();
                        frm2.Dispose();
                        // The outcome check is the same three-way check as the e-book search.
                        // Failure shows the error, no rows shows a warning, and otherwise the
                        // table, total and redraw from row 0 are updated.
                        if (!frm2._submit) ValriviaMessage.ShowWarning(frm2._errorMessage);
                        else if (frm2._dtData1.Rows.Count == 0) {
                            ValriviaMessage.ShowWarning("Không tìm thấy tài liệu nào!");
                        } else {
                            OPAC_SetTable(SearchTable.SearchBook, frm2._dtData1);
                            OPAC_SetIntValue(SearchItem.SearchBook_TotalRecords, frm2._num6);
                            me.ReDrawSearchBookContent(0);
                        }
                    }
                } catch {
                }
            }
            /// <summary>
            /// Tìm kiếm thêm tài liệu sách bìa cứng/bìa mềm
            /// </summary>
            public void SearchBook_SearchNext() {
                // The search string is rebuilt here from the same stored criteria as
                // SearchBook_Search, so the next page matches the first one as long as those
                // values are unchanged.
                int CountExisted = OPAC_GetTable(SearchTable.SearchBook).Rows.Count;
                String SearchWord = string.Empty;
                if (OPAC_GetStringValue(SearchItem.SearchBook_Title) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"title#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Title);
                if (OPAC_GetStringValue(SearchItem.SearchBook_Author) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"author#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Author);
                if (OPAC_GetStringValue(SearchItem.SearchBook_Subject) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"subject#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Subject);
                if (OPAC_GetStringValue(SearchItem.SearchBook_PublishYear) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"date_publication#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_PublishYear);
                if (OPAC_GetStringValue(SearchItem.SearchBook_Dewey) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"classification_dewey#word_list#" + OPAC_GetStringValue(SearchItem.SearchBook_Dewey);

                frmDataProcess frm = new frmDataProcess();
                frm._str1 = SearchWord;
                frm._str2 = OPAC_GetStringValue(SearchItem.SearchBook_Sort);
                frm._num1 = OPAC_GetIntValue(SearchItem.SearchBook_RecordGroupID);
                frm._num2 = OPAC_GetIntValue(SearchItem.SearchBook_InventoryId);
                frm._num3 = OPAC_GetIntValue(SearchItem.SearchBook_SearchEbook);
                // The offset is the row count already held and the total is the stored value. Both
                // go to the worker so it can continue after the rows already shown.
                frm._num4 = CountExisted;
                frm._num5 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                frm._num6 = OPAC_GetIntValue(SearchItem.SearchBook_TotalRecords);
                frm.CallMethod("SearchBook_Search");
                frm.ShowDialog();
                frm.Dispose();
                if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                else {
                    // The new rows are merged and the page is redrawn from the old count. This
                    // method has no try block, so an exception here reaches the caller.
                    OPAC_GetTable(SearchTable.SearchBook).Merge(frm._dtData1);
                    me.ReDrawSearchBookContent(CountExisted);
                }
            }
            /// <summary>
            /// Tìm kiếm luận văn - luận án
            /// </summary>
            public void SearchThesis_Search() {
                try {
                    // The shared search dialog is loaded in thesis mode. Its criteria are read
                    // from the SearchThesis_ values through SearchThesis_SearchWord.
                    frmSearchBook frm = new frmSearchBook();
                    frm.LoadContentForSearchThesis();
                    frm.ShowDialog();
                    // As in book search, the total is cleared before the confirm check, so a
                    // cancelled dialog also leaves it at 0.
                    OPAC_SetIntValue(SearchItem.SearchThesis_TotalRecords, 0);
                    if (frm._submit) {
                        frmDataProcess frm2 = new frmDataProcess();
                        // The field layout for the worker is the same as in SearchBook_Search,
                        // with the SearchThesis_ values and the SearchThesis_Search worker step.
                        frm2._str1 = SearchThesis_SearchWord();
                        frm2._str2 = OPAC_GetStringValue(SearchItem.SearchThesis_Sort);
                        frm2._num1 = OPAC_GetIntValue(SearchItem.SearchThesis_RecordGroupID);
                        frm2._num2 = OPAC_GetIntValue(SearchItem.SearchThesis_InventoryId);
                        frm2._num3 = OPAC_GetIntValue(SearchItem.SearchThesis_SearchEbook);
                        frm2._num4 = 0;
                        frm2._num5 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                        frm2._num6 = 0;
                        frm2.CallMethod("SearchThesis_Search");
                        frm2.ShowDialog();
                        frm2.Dispose();
                        // Failure shows the error and an empty result shows a warning. Otherwise
                        // the thesis table and total are replaced and redrawn from row 0.
                        if (!frm2._submit) ValriviaMessage.ShowWarning(frm2._errorMessage);
                        else if (frm2._dtData1.Rows.Count == 0) {
                            ValriviaMessage.ShowWarning("Không tìm thấy tài liệu nào!");
                        } else {
                            OPAC_SetTable(SearchTable.SearchThesis, frm2._dtData1);
                            OPAC_SetIntValue(SearchItem.SearchThesis_TotalRecords, frm2._num6);
                            me.ReDrawSearchThesisContent(0);
                        }
                    }
                } catch {
                }
            }
            /// <summary>
            /// Tìm kiếm thêm luận văn - luận án
            /// </summary>
            public void SearchThesis_SearchNext() {
                try {
                    // Paging works as in the book version, with the held row count as the offset
                    // and the stored total passed back in _num6.
                    int CountExisted = OPAC_GetTable(SearchTable.SearchThesis).Rows.Count;
                    frmDataProcess frm = new frmDataProcess();
                    frm._str1 = SearchThesis_SearchWord();
                    frm._str2 = OPAC_GetStringValue(SearchItem.SearchThesis_Sort);
                    frm._num1 = OPAC_GetIntValue(SearchItem.SearchThesis_RecordGroupID);
                    frm._num2 = OPAC_GetIntValue(SearchItem.SearchThesis_InventoryId);
                    frm._num3 = OPAC_GetIntValue(SearchItem.SearchThesis_SearchEbook);
                    frm._num4 = CountExisted;
                    frm._num5 = OPAC_GetIntValue(SearchItem.DefaultSearchCountPerPage);
                    frm._num6 = OPAC_GetIntValue(SearchItem.SearchThesis_TotalRecords);
                    frm.CallMethod("SearchThesis_Search");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        // New thesis rows are merged into the existing table and drawn starting at
                        // the previous count.
                        OPAC_GetTable(SearchTable.SearchThesis).Merge(frm._dtData1);
                        me.ReDrawSearchThesisContent(CountExisted);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Điều kiện tìm luận văn, ghép như SearchBook_Search
            /// </summary>
            string SearchThesis_SearchWord() {
                // The string follows the same field#word_list#value format as the book criteria.
                // For example, subject "x" with Dewey "y" gives
                // subject#word_list#x#and#classification_dewey#word_list#y. Empty criteria are
                // skipped.
                String SearchWord = string.Empty;
                if (OPAC_GetStringValue(SearchItem.SearchThesis_Title) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"title#word_list#" + OPAC_GetStringValue(SearchItem.SearchThesis_Title);
                if (OPAC_GetStringValue(SearchItem.SearchThesis_Author) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"author#word_list#" + OPAC_GetStringValue(SearchItem.SearchThesis_Author);
                if (OPAC_GetStringValue(SearchItem.SearchThesis_Subject) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"subject#word_list#" + OPAC_GetStringValue(SearchItem.SearchThesis_Subject);
                if (OPAC_GetStringValue(SearchItem.SearchThesis_PublishYear) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"date_publication#word_list#" + OPAC_GetStringValue(SearchItem.SearchThesis_PublishYear);
                if (OPAC_GetStringValue(SearchItem.SearchThesis_Dewey) != string.Empty)
                    SearchWord += (SearchWord == "" ? "" : "#and#") + @"classification_dewey#word_list#" + OPAC_GetStringValue(SearchItem.SearchThesis_Dewey);
                return SearchWord;
            }
            /// <summary>
            /// Danh mục báo - tạp chí theo loại đã chọn (0 = tất cả)
            /// </summary>
            public void Magazines_GetList() {
                try {
                    frmDataProcess frm = new frmDataProcess();
                    // The stored magazine type is the only input, and 0 means every type, as
                    // Magazines_GetAll shows.
                    frm._num1 = OPAC_GetIntValue(SearchItem.Magazines_Types);
                    frm.CallMethod("Magazines_GetList");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        // On success both the list body and its footer are redrawn from the new
                        // table.
                        OPAC_SetTable(SearchTable.Magazines_List, frm._dtData1);
                        me.ReDrawMagazinesContent_List();
                        me.ReDrawMagazinesFooter_List();
                    }
                } catch {
                }
            }
            /// <summary>
            /// Danh mục báo - tạp chí của tất cả các loại
            /// </summary>
            public void Magazines_GetAll() {
                try {
                    // Resetting the type to 0 before reloading makes the list cover all types and
                    // also makes later reloads use all types.
                    OPAC_SetIntValue(SearchItem.Magazines_Types, 0);
                    this.Magazines_GetList();
                } catch {
                }
            }
            /// <summary>
            /// Chọn loại báo - tạp chí
            /// </summary>
            public void Magazines_SelectType() {
                try {
                    frmDataProcess frm = new frmDataProcess();
                    frm.CallMethod("Magazines_GetTypes");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        // The type table is stored, then the context menu is rebuilt from scratch
                        // so entries from an earlier call do not pile up.
                        OPAC_SetTable(SearchTable.Magazines_Types, frm._dtData1);
                        me.cms_MagazineTypes.Items.Clear();
                        // The first entry always reloads all types. Each later entry sets its own
                        // type ID and reloads.
                        me.cms_MagazineTypes.Items.Add("Tất cả", null, delegate { this.Magazines_GetAll(); });
                        foreach (DataRow row in frm._dtData1.Rows) {
                            // typeId is declared inside the loop, so each menu delegate captures
                            // its own value rather than the last one. A non-numeric MagazineTypeID
                            // throws and ends the method in the catch.
                            int typeId = Convert.ToInt32(row["MagazineTypeID"].ToString());
                            me.cms_MagazineTypes.Items.Add(row["MagazineTypeName"].ToString(), null, delegate {
                                OPAC_SetIntValue(SearchItem.Magazines_Types, typeId);
                                this.Magazines_GetList();
                            });
                        }
                        // The menu opens at the current mouse position in screen coordinates.
                        me.cms_MagazineTypes.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Danh sách năm phát hành của báo - tạp chí, mở ngay năm mới nhất
            /// </summary>
            public void Magazines_GetYears(int magazineId) {
                try {
                    frmDataProcess frm = new frmDataProcess();
                    frm._num1 = magazineId;
                    frm.CallMethod("Magazines_GetYears");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        me.cms_MagazineYears.Items.Clear();
                        // A DataView sorted by Year descending puts the newest year first, both in
                        // the menu and for the automatic load below. The source table is left in
                        // its order.
                        DataView dv = new DataView(frm._dtData1);
                        dv.Sort = "Year desc";
                        foreach (DataRowView row in dv) {
                            // Each year is a fresh loop variable, so each menu delegate loads the
                            // numbers for its own year with the same magazine ID.
                            int year = Convert.ToInt32(row["Year"].ToString());
                            me.cms_MagazineYears.Items.Add(year.ToString(), null, delegate { this.Magazines_GetNumbers(magazineId, year); });
                        }
                        // The newest year's issues are loaded at once. With no year rows, the menu
                        // stays empty and nothing is loaded.
                        if (dv.Count > 0)
                            this.Magazines_GetNumbers(magazineId, Convert.ToInt32(dv[0]["Year"].ToString()));
                    }
                } catch {
                }
            }
            /// <summary>
            /// Danh sách số báo của một năm
            /// </summary>
            void Magazines_GetNumbers(int magazineId, int year) {
                try {
                    // The year is stored before the request, so the footer drawn below can show
                    // the chosen year even though the stored value changes on failure too.
                    OPAC_SetIntValue(SearchItem.Magazines_Year, year);
                    frmDataProcess frm = new frmDataProcess();
                    frm._num1 = magazineId;
                    frm._num2 = year;
                    frm.CallMethod("Magazines_GetNumbers");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        // On success the issue table is replaced and the content and year footer
                        // are redrawn.
                        OPAC_SetTable(SearchTable.Magazines_Numbers, frm._dtData1);
                        me.ReDrawMagazinesContent_Numbers();
                        me.ReDrawMagazinesFooter_Years();
                    }
                } catch {
                }
            }
            /// <summary>
            /// Chọn năm phát hành
            /// </summary>
            public void Magazines_SelectYear() {
                try {
                    // The year menu shows whatever entries the last Magazines_GetYears call built.
                    me.cms_MagazineYears.Show(Control.MousePosition.X, Control.MousePosition.Y);
                } catch {
                }
            }
            /// <summary>
            /// Quay về danh mục báo - tạp chí
            /// </summary>
            public void Magazines_ReloadList() {
                try {
                    // The list is redrawn from the stored table without a new request.
                    me.ReDrawMagazinesContent_List();
                    me.ReDrawMagazinesFooter_List();
                } catch {
                }
            }
            /// <summary>
            /// Danh sách cơ sở của thư viện
            /// </summary>
            public void LibInfo_Campus() {
                try {
                    frmDataProcess frm = new frmDataProcess();
                    // The campus list needs no input. On success it is stored and drawn as
                    // library-info section 2.
                    frm.CallMethod("LibInfo_Campus");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        OPAC_SetTable(SearchTable.LibInfo_Campus, frm._dtData1);
                        me.ReDrawLibInfoContent(2);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Danh sách kho tài liệu của thư viện
            /// </summary>
            public void LibInfo_Inventories() {
                try {
                    frmDataProcess frm = new frmDataProcess();
                    // The inventory list is fetched and drawn as library-info section 3, in the
                    // same way as the campus list.
                    frm.CallMethod("LibInfo_Inventories");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        OPAC_SetTable(SearchTable.LibInfo_Inventories, frm._dtData1);
                        me.ReDrawLibInfoContent(3);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Quay về trang thông tin thư viện
            /// </summary>
            public void LibInfo_Reload() {
                try {
                    // Section 1 is the library-info start page, and it is redrawn without fetching
                    // data.
                    me.ReDrawLibInfoContent(1);
                } catch {
                }
            }
            /// <summary>
            /// Xem chi tiết tài liệu sách bìa cứng/bìa mềm
            /// </summary>
            public void SearchBook_Detail(int recordId) {
                // The book detail form is loaded by record ID and shown modally, with no try block
                // around it.
                frmSearchBookDetail frm = new frmSearchBookDetail();
                frm.LoadData(recordId);
                frm.ShowDialog();
            }
            /// <summary>
            /// Tải lại danh sách sách đã lưu
            /// </summary>
            public void SavedBooks_Reload() {
                try {
                    me.ReDrawSavedBooksContent();
                } catch {
                }
            }
            /// <summary>
            /// Chọn cách sắp xếp sách đã lưu, tài liệu số đã tải
            /// </summary>
            public void SavedBooks_Sort() {
                try {
                    me.cms_SavedBookSort.Show(Control.MousePosition.X, Control.MousePosition.Y);
                } catch {
                }
            }
            /// <summary>
            /// Xóa sách đã lưu
            /// </summary>
            public void SavedBook_Delete(int id) {
                try {
                    // The saved book is deleted by ID and the list is redrawn at once, so the
                    // removed entry disappears.
                    SavedBooks.Delete(id);
                    me.ReDrawSavedBooksContent();
                } catch {
                }
            }
            /// <summary>
            /// Tải lại danh sách tài liệu số đã tải
            /// </summary>
            public void SavedEbooks_Reload() {
                try {
                    me.ReDrawSavedEbooksContent();
                } catch {
                }
            }
            /// <summary>
            /// Xem chi tiết tài liệu số đã tải
            /// </summary>
            public void SavedEbook_Detail(int docId) {
                try {
                    // The detail form reports the user's choice in _status after it closes. "read"
                    // opens the file through SavedEbook_Read, "returned" redraws the list, and any
                    // other value does nothing.
                    frmSavedEbookDetail frm = new frmSavedEbookDetail();
                    frm.LoadData(docId);
                    frm.ShowDialog();
                    if (frm._status == "read") this.SavedEbook_Read(docId);
                    else if (frm._status == "returned") me.ReDrawSavedEbooksContent();
                } catch {
                }
            }
            /// <summary>
            /// Đọc tài liệu số đã tải bằng trình xem PDF của hệ thống
            /// </summary>
            public void SavedEbook_Read(int docId) {
                try {
                    Documents doc = new Documents(docId);
                    // AllowRead must be true before the file is opened, otherwise a warning is
                    // shown and the method returns.
                    if (!doc.AllowRead) {
                        ValriviaMessage.ShowWarning("Tài liệu đã hết hạn mượn, không thể đọc!");
                        return;
                    }
                    // The file is looked up under the Documents folder beside the program, for
                    // example StartupPath\Documents\name.pdf, and must exist before Process.Start
                    // hands it to the system's default viewer.
                    string path = System.IO.Path.Combine(Application.StartupPath, "Documents", doc.FileName);
                    if (!System.IO.File.Exists(path)) {
                        ValriviaMessage.ShowWarning("Không tìm thấy tệp tài liệu!");
                        return;
                    }
                    Process.Start(path);
                } catch {
                }
            }
            /// <summary>
            /// Trả tài liệu số đã tải
            /// </summary>
            public void SavedEbook_Return(int docId) {
                try {
                    Documents doc = new Documents(docId);
                    // An ID of 0 after loading is treated as no document, and the method returns
                    // without a prompt.
                    if (doc.ID == 0) return;
                    // The confirmation is asked only while the document is still readable. An
                    // unreadable document is returned without asking.
                    if (doc.AllowRead && ValriviaMessage.ShowQuestion("Xác nhận trả tài liệu này ?") == MsgResult.No) return;
                    frmDataProcess frm = new frmDataProcess();
                    // The worker receives the record document ID and the record ID. On success a
                    // message is shown and the list is redrawn, and on failure an error is shown
                    // only if the worker set a message.
                    frm._num1 = doc.RecordDocumentID;
                    frm._num2 = doc.RecordID;
                    frm.CallMethod("ReturnEbook");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (frm._submit) {
                        ValriviaMessage.ShowSuccess("Trả sách thành công...");
                        me.ReDrawSavedEbooksContent();
                    } else if (frm._errorMessage != string.Empty)
                        ValriviaMessage.ShowMyError(frm._errorMessage);
                } catch {
                }
            }
            /// <summary>
            /// Quay về trang tài khoản
            /// </summary>
            public void ReaderInfo_Reload() {
                try {
                    // Section 1 is the account start page and is redrawn without a request.
                    me.ReDrawReaderInfoContent(1);
                } catch {
                }
            }
            /// <summary>
            /// Thông tin thẻ thư viện
            /// </summary>
            public void ReaderInfo_Detail() {
                try {
                    frmDataProcess frm = new frmDataProcess();
                    // The card details are fetched with no input, stored, and drawn as account
                    // section 2.
                    frm.CallMethod("ReaderInfo_Detail");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        OPAC_SetTable(SearchTable.ReaderInfo_Detail, frm._dtData1);
                        me.ReDrawReaderInfoContent(2);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Lịch sử mượn trả (mode 0 = sách còn nợ, 2 = lịch sử mượn trả, 4 = tài liệu số đang mượn, 5 = lịch sử tài liệu số)
            /// </summary>
            public void ReaderInfo_CirculationHistories(int mode) {
                try {
                    // The mode is stored first so that ReaderInfo_CirculationHistoriesNext later
                    // asks for more rows of the same kind. The table and total are cleared before
                    // the request.
                    OPAC_SetIntValue(SearchItem.CirculationHistory_Mode, mode);
                    OPAC_CleanTable(SearchTable.CirculationHistory);
                    OPAC_SetIntValue(SearchItem.CirculationHistory_Total, 0);
                    frmDataProcess frm = new frmDataProcess();
                    frm._num1 = mode;
                    // The first page starts at offset 0, with its length taken from the history
                    // page size set to 20 in OpenPageContain.
                    frm._num2 = 0;
                    frm._num3 = OPAC_GetIntValue(SearchItem.CirculationHistory_DefaultCountPerPage);
                    frm.CallMethod("ReaderInfo_CirculationHistory");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        OPAC_SetTable(SearchTable.CirculationHistory, frm._dtData1);
                        // Tổng số lượt có trong cột TotalRecords của mỗi dòng trả về
                        if (frm._dtData1.Rows.Count > 0)
                            OPAC_SetIntValue(SearchItem.CirculationHistory_Total, Convert.ToInt32(frm._dtData1.Rows[0]["TotalRecords"].ToString()));
                        me.ReDrawReaderInfoContent_CirculationHistory(0);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Xem tiếp lịch sử mượn trả
            /// </summary>
            public void ReaderInfo_CirculationHistoriesNext() {
                try {
                    // The held row count is the offset, and the stored mode makes the next page
                    // continue the same history kind.
                    int CountExisted = OPAC_GetTable(SearchTable.CirculationHistory).Rows.Count;
                    frmDataProcess frm = new frmDataProcess();
                    frm._num1 = OPAC_GetIntValue(SearchItem.CirculationHistory_Mode);
                    frm._num2 = CountExisted;
                    frm._num3 = OPAC_GetIntValue(SearchItem.CirculationHistory_DefaultCountPerPage);
                    frm.CallMethod("ReaderInfo_CirculationHistory");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        // The new rows are merged and drawn from the previous count. The total is
                        // not updated here.
                        OPAC_GetTable(SearchTable.CirculationHistory).Merge(frm._dtData1);
                        me.ReDrawReaderInfoContent_CirculationHistory(CountExisted);
                    }
                } catch {
                }
            }
            /// <summary>
            /// Trang đổi mật mã
            /// </summary>
            public void ReaderInfo_ChangePass() {
                try {
                    // Section 4 draws the change-password page, whose script calls
                    // ReaderInfo_UpdatePassword.
                    me.ReDrawReaderInfoContent(4);
                } catch {
                }
            }
            /// <summary>
            /// Đổi mật mã
            /// </summary>
            public void ReaderInfo_UpdatePassword(string oldPass, string newPass, string newPassAgain) {
                try {
                    // An empty or null new password, or a repeat that differs, stops the change
                    // before anything is hashed or sent.
                    if (string.IsNullOrEmpty(newPass) || newPass != newPassAgain) {
                        ValriviaMessage.ShowWarning("Mật mã mới trống hoặc nhập lại không khớp!");
                        return;
                    }
                    // Mật mã được mã hóa như khi đăng nhập
                    string cardNumber = Settings.GetSettingValue("CardNumber");
                    // The old and new passwords are both hashed with the stored card number, so
                    // the server compares hashes made the same way as at login.
                    string newPassMd5 = pscsetting.CreateMD5Password(cardNumber, newPass);
                    frmDataProcess frm = new frmDataProcess();
                    frm._str1 = pscsetting.CreateMD5Password(cardNumber, oldPass);
                    frm._str2 = newPassMd5;
                    frm.CallMethod("ReaderInfo_UpdatePassword");
                    frm.ShowDialog();
                    frm.Dispose();
                    if (!frm._submit) ValriviaMessage.ShowWarning(frm._errorMessage);
                    else {
                        // Only after the worker reports success are the stored password setting
                        // and the current reader's PW set to the new hash. On failure both keep
                        // the old value.
                        new Settings("ReaderPW", newPassMd5).Insert();
                        pscsetting._currentReader.PW = newPassMd5;
                        ValriviaMessage.ShowSuccess("Đổi mật mã thành công...");
                    }
                } catch {
                }
            }
            /// <summary>
            /// Xóa toàn bộ dữ liệu, trở về như lần chạy đầu tiên
            /// </summary>
            public void ReaderInfo_DeleteData() {
                try {
                    // Any answer other than Yes returns before the delete step runs.
                    if (ValriviaMessage.ShowQuestionNo("Xác nhận xóa toàn bộ dữ liệu ?") != MsgResult.Yes) return;
                    frmDataProcess frm = new frmDataProcess();
                    frm.CallMethod("ReaderInfo_DeleteData");
                    frm.ShowDialog();
                    frm.Dispose();
                    // Lỗi đã được worker báo
                    if (frm._submit) {
                        // After a successful delete the reader info is reloaded from settings,
                        // then the main page is loaded.
                        pscsetting.LoadReaderInfoFromSettings();
                        me.LoadData(ViewType.main);
                    }
                } catch {
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // This is the standard Dispose pattern. Designer components, including the context
            // menus created with the components container, are released only when disposing is
            // true, and base.Dispose always runs afterwards.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            pn_Books = new System.Windows.Forms.Panel();
            btn_ViewHtml = new System.Windows.Forms.Button();
            wbr_Footer = new System.Windows.Forms.WebBrowser();
            wbr_Books = new System.Windows.Forms.WebBrowser();
            wbr_Header = new System.Windows.Forms.WebBrowser();
            cms_Groups = new System.Windows.Forms.ContextMenuStrip(this.components);
            cms_SavedBookSort = new System.Windows.Forms.ContextMenuStrip(this.components);
            mnu_SavedBookSort_Title = new System.Windows.Forms.ToolStripMenuItem();
            mnu_SavedBookSort_Author = new System.Windows.Forms.ToolStripMenuItem();
            mnu_SavedBookSort_New = new System.Windows.Forms.ToolStripMenuItem();
            cms_MagazineTypes = new System.Windows.Forms.ContextMenuStrip(this.components);
            cms_MagazineYears = new System.Windows.Forms.ContextMenuStrip(this.components);
            pn_Books.SuspendLayout();
            cms_SavedBookSort.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_Books
            // 
            pn_Books.AutoScroll = true;
            pn_Books.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            pn_Books.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pn_Books.Controls.Add(btn_ViewHtml);
            pn_Books.Controls.Add(wbr_Footer);
            pn_Books.Controls.Add(wbr_Books);
            pn_Books.Controls.Add(wbr_Header);
            pn_Books.Dock = System.Windows.Forms.DockStyle.Fill;
            pn_Books.Location = new System.Drawing.Point(0, 0);
            pn_Books.Name = "pn_Books";
            pn_Books.Size = new System.Drawing.Size(800, 550);
            pn_Books.TabIndex = 9;
            // 
            // btn_ViewHtml
            // 
            btn_ViewHtml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btn_ViewHtml.Location = new System.Drawing.Point(700, 466);
            btn_ViewHtml.Name = "btn_ViewHtml";
            btn_ViewHtml.Size = new System.Drawing.Size(75, 23);
            btn_ViewHtml.TabIndex = 3;
            btn_ViewHtml.Text = "HTML";
            btn_ViewHtml.UseVisualStyleBackColor = true;
            btn_ViewHtml.Visible = false;
            // 
            // wbr_Footer
            // 
            wbr_Footer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            wbr_Footer.Location = new System.Drawing.Point(0, 507);
            wbr_Footer.Margin = new System.Windows.Forms.Padding(0);
            wbr_Footer.MinimumSize = new System.Drawing.Size(20, 20);
            wbr_Footer.Name = "wbr_Footer";
            wbr_Footer.ScriptErrorsSuppressed = true;
            wbr_Footer.ScrollBarsEnabled = false;
            wbr_Footer.Size = new System.Drawing.Size(798, 41);
            wbr_Footer.TabIndex = 2;
            wbr_Footer.WebBrowserShortcutsEnabled = false;
            // 
            // wbr_Books
            // 
            wbr_Books.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            wbr_Books.Location = new System.Drawing.Point(0, 41);
            wbr_Books.Margin = new System.Windows.Forms.Padding(0);
            wbr_Books.MinimumSize = new System.Drawing.Size(20, 20);
            wbr_Books.Name = "wbr_Books";
            wbr_Books.ScriptErrorsSuppressed = true;
            wbr_Books.Size = new System.Drawing.Size(798, 466);
            wbr_Books.TabIndex = 0;
            wbr_Books.WebBrowserShortcutsEnabled = false;
            wbr_Books.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(wbr_Books_DocumentCompleted);
            wbr_Books.SizeChanged += new System.EventHandler(this.wbr_Books_SizeChanged);
            // 
            // wbr_Header
            // 
            wbr_Header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            wbr_Header.Location = new System.Drawing.Point(0, 0);
            wbr_Header.Margin = new System.Windows.Forms.Padding(0);
            wbr_Header.MinimumSize = new System.Drawing.Size(20, 20);
            wbr_Header.Name = "wbr_Header";
            wbr_Header.ScriptErrorsSuppressed = true;
            wbr_Header.ScrollBarsEnabled = false;
            wbr_Header.Size = new System.Drawing.Size(798, 41);
            wbr_Header.TabIndex = 1;
            wbr_Header.WebBrowserShortcutsEnabled = false;
            // 
            // cms_Groups
            // 
            cms_Groups.Name = "cms_Groups";
            cms_Groups.Size = new System.Drawing.Size(61, 4);
            // 
            // cms_SavedBookSort
            // 
            cms_SavedBookSort.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                mnu_SavedBookSort_Title,
                mnu_SavedBookSort_Author,
                mnu_SavedBookSort_New});
            cms_SavedBookSort.Name = "cms_SavedBookSort";
            cms_SavedBookSort.Size = new System.Drawing.Size(123, 70);
            // 
            // mnu_SavedBookSort_Title
            // 
            mnu_SavedBookSort_Title.Name = "mnu_SavedBookSort_Title";
            mnu_SavedBookSort_Title.Size = new System.Drawing.Size(122, 22);
            mnu_SavedBookSort_Title.Text = "Tên sách";
            mnu_SavedBookSort_Title.Click += new System.EventHandler(this.mnu_SavedBookSort_Title_Click);
            // 
            // mnu_SavedBookSort_Author
            // 
            mnu_SavedBookSort_Author.Name = "mnu_SavedBookSort_Author";
            mnu_SavedBookSort_Author.Size = new System.Drawing.Size(122, 22);
            mnu_SavedBookSort_Author.Text = "Tác giả";
            mnu_SavedBookSort_Author.Click += new System.EventHandler(this.mnu_SavedBookSort_Author_Click);
            // 
            // mnu_SavedBookSort_New
            // 
            mnu_SavedBookSort_New.Name = "mnu_SavedBookSort_New";
            mnu_SavedBookSort_New.Size = new System.Drawing.Size(122, 22);
            mnu_SavedBookSort_New.Text = "Mới nhất";
            mnu_SavedBookSort_New.Click += new System.EventHandler(this.mnu_SavedBookSort_New_Click);
            // 
            // cms_MagazineTypes
            // 
            cms_MagazineTypes.Name = "cms_SavedBookSort";
            cms_MagazineTypes.Size = new System.Drawing.Size(61, 4);
            // 
            // cms_MagazineYears
            // 
            cms_MagazineYears.Name = "cms_SavedBookSort";
            cms_MagazineYears.Size = new System.Drawing.Size(153, 26);
            // 
            // uctWebListBookForMyOPAC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pn_Books);
            this.Name = "uctWebListBookForMyOPAC";
            this.Size = new System.Drawing.Size(800, 550);
            pn_Books.ResumeLayout(false);
            cms_SavedBookSort.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
