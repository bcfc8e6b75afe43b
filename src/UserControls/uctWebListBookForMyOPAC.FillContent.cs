/*
 * Builds the HTML for the control's three embedded browser panes (header, book list and footer)
 * from the current view type and loads it into each pane. FillContent is the entry point: for the
 * active view it reloads each pane, attaches a fresh ScriptManager as the script bridge, and
 * assigns the string returned by the matching Draw method. The generated pages call back into the
 * application through window.external, for example to log in, pick a library, open a function tile
 * or log out. Settings values and data rows are HTML-encoded before they go into markup, and
 * values placed inside inline JavaScript strings go through EncodeJsStringInAttribute. Nearly
 * every Draw method catches every exception and returns HTMLBlank, so a failure shows an empty
 * pane rather than throwing.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;
using MyOPAC.Data;
using MyOPAC.Forms;

namespace MyOPAC.UserControls
{
    public partial class uctWebListBookForMyOPAC : UserControl
    {
        private static string EncodeJsStringInAttribute(string value)
        {
            // Null and empty input both give an empty string, so callers can pass setting values
            // straight through without a null check.
            if (string.IsNullOrEmpty(value)) return string.Empty;
            // The capacity is only a starting size: every escaped character adds six characters,
            // and the builder grows as needed.
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // The list covers the backslash, both quote kinds, &, < and >, every control
                // character below 0x20, and U+2028 and U+2029, which JavaScript treats as line
                // terminators inside string literals.
                if (c == '\\' || c == '"' || c == '\'' || c == '&' || c == '<' || c == '>' || c < 0x20 || c == '\u2028' || c == '\u2029')
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Redraws all three panes for the current _viewtype. The checks are separate ifs rather
        /// than else-ifs, but each compares against a different value, so at most one branch runs.
        /// A view type that matches none of them leaves the panes showing their previous content.
        /// </summary>
        public void FillContent()
        {
            // Each pane follows the same steps: refresh, navigate to about:blank, attach a new
            // ScriptManager for this control as ObjectForScripting, then assign the generated HTML
            // to DocumentText. The script object is attached before the page text is set, and
            // window.external calls in that page go to it.
            if(_viewtype==ViewType.selectlibrary)
            {
                // Every pane has its own empty catch, so an exception in one pane's steps or Draw
                // method leaves that pane as it was and still lets the other panes load.
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawSelectLibraryHeader(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawSelectLibraryContent(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawFooter(); }
                catch { }
            }
            if(_viewtype==ViewType.login)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawLoginHeader(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawLoginContent(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawFooter(); }
                catch { }
            }
            if (_viewtype == ViewType.main)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawMainHeader(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawMainContent(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawMainFooter(); }
                catch { }
            }
            if (_viewtype == ViewType.ebookcirculation)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawEbookCirculationHeader(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawEbookCirculationContent(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawEbookCirculationFooter(); }
                catch { }
            }
            // In this view and the ones below it, the footer is assigned before the book pane, so
            // the footer's Draw method runs before the content's.
            if (_viewtype == ViewType.searchbook)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawSearchBookHeader(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawSearchBookFooter(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawSearchBookContent(); }
                catch { }
            }
            if (_viewtype == ViewType.searchthesis)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawSearchThesisHeader(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawSearchThesisFooter(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawSearchThesisContent(); }
                catch { }
            }
            if (_viewtype == ViewType.libinfo)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawLibInfoHeader(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawLibInfoFooter(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawLibInfoContent(); }
                catch { }                
            }
            if (_viewtype == ViewType.magazines)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawMagazinesHeader(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawMagazinesFooter_List(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawMagazinesContent_List(); }
                catch { }
            }
            if (_viewtype == ViewType.savedbooks)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawSavedBooksHeader(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawSavedBooksFooter(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawSavedBooksContent(); }
                catch { }
            }
            if (_viewtype == ViewType.savedebooks)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawSavedEbooksHeader(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawSavedEbooksFooter(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawSavedEbooksContent(); }
                catch { }
            }
            if (_viewtype == ViewType.readerinfo)
            {
                try { wbr_Header.Refresh(); wbr_Header.Navigate("about:blank"); wbr_Header.ObjectForScripting = new ScriptManager(this); wbr_Header.DocumentText = DrawReaderInfoHeader(); }
                catch { }
                try { wbr_Footer.Refresh(); wbr_Footer.Navigate("about:blank"); wbr_Footer.ObjectForScripting = new ScriptManager(this); wbr_Footer.DocumentText = DrawReaderInfoFooter(); }
                catch { }
                try { wbr_Books.Refresh(); wbr_Books.Navigate("about:blank"); wbr_Books.ObjectForScripting = new ScriptManager(this); wbr_Books.DocumentText = DrawReaderInfoContent(); }
                catch { }
            }
        }
               
        /// <summary>
        /// Header for the login view. The home icon calls BackToMain, and the right-hand icon calls
        /// ReaderLogout with 0, while the main and e-book headers pass 1. Only the startup path is
        /// inserted, so the markup is fixed apart from the image locations.
        /// </summary>
        private string DrawLoginHeader()
        {
            try
            {
                string result = string.Empty;
                result = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
"+GetCSS3+@"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='bg_topic'>
      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + @"\layout\home.png'/></a></div>
      <div class='logo'><a href='javascript:void();'><img src='file:///" + Application.StartupPath + @"\layout\logo.png'/></a></div>
      <div class='menu'><a href='javascript:void();' onclick='window.external.ReaderLogout(0);'><img src='file:///" + Application.StartupPath + @"\layout\cir_refresh.png'/></a></div>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
        
        /// <summary>
        /// Login form for the library currently selected in Settings. The username box is
        /// pre-filled with the CardNumber setting, HTML-encoded so that a double quote in it cannot
        /// end the value attribute.
        /// </summary>
        private string DrawLoginContent()
        {
            try
            {
                string result = string.Empty;
                // Pressing Enter (keyCode 13) in either box calls loginClick and returns false so
                // the key is not processed further. loginClick reads both input boxes and passes
                // their raw values to ReaderLogin. The library icon next to the heading calls
                // SelectLibrary. The button width follows the book pane, for example a 600 px pane
                // gives a 500 px button.
                result = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
<script>
function LoginKeyDown(event) {    if (event.keyCode == 13) {loginClick();return false;} else return true;  } function loginClick() {   var txtUsername = document.getElementById('txtUsername');   var txtUserPass = document.getElementById('txtUserPass');   window.external.ReaderLogin(txtUsername.value,txtUserPass.value);}</script>
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='login_ybook'>
      <h3>" + WebUtility.HtmlEncode(Settings.GetSettingValue("LibraryName")) + " (" + WebUtility.HtmlEncode(Settings.GetSettingValue("LibraryAlias")) + @")&nbsp<a href='javascript:void();' onclick='window.external.SelectLibrary();'><img src='file:///" + Application.StartupPath + @"\layout\cir_list.png'/></a>
      </h3>
      <div style='clear:both;padding-left:25px'>
        <div style='float:left;text-align:right;width:135px;padding:5px 10px 2px 10px; font-weight:bold;color:#333;'>Tên đăng nhập:&nbsp;</div>
        <div style='float:left;padding:2px 0px 2px 0px'><input type='text' id='txtUsername' onkeydown='return LoginKeyDown(event);' style='width:150px; background: transparent url('') no-repeat center center;border: none; width:200px' value=""" + WebUtility.HtmlEncode(Settings.GetSettingValue("CardNumber")) + @"""></div>
      </div>
      <div style='clear:both;padding-left:25px'>
        <div style='float:left;text-align:right;width:135px;padding:5px 10px 2px 10px; font-weight:bold;color:#333;'>Mật mã:&nbsp;</div>
        <div style='float:left;padding:2px 0px 2px 0px'><input type='password' id='txtUserPass' onkeydown='return LoginKeyDown(event);' style='width:150px; background: transparent url('') no-repeat center center;border: none; width:200px'></div>
      </div>
      <div style='clear:both;padding-left:25px'>
        <div class='button_left'><img src='file:///" + Application.StartupPath + @"\layout\button_left.png' /></div>
        <div class='button_content' style='width:" + Convert.ToString(wbr_Books.Width - 100) + @"px'><a href='javascript:void();' onclick='loginClick();'>Đăng nhập</a></div>
        <div class='button_right'><img src='file:///" + Application.StartupPath + @"\layout\button_right.png' /></div>
      </div>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
                
        /// <summary>
        /// Plain footer used by the select-library and login views, holding a single link that
        /// calls OpenWebsite with a fixed address.
        /// </summary>
        private string DrawFooter()
        {
            try
            {
                string result = string.Empty;
                result += @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='footer'>
      <p>&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(""http://opac-vendor.example/"");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;</p>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
        
        /// <summary>
        /// Header for the library picker. None of its icons has an onclick handler, so clicking
        /// them does nothing in this view.
        /// </summary>
        private string DrawSelectLibraryHeader()
        {
            try
            {
                string result = string.Empty;
                result = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='bg_topic'>
      <div class='home'><a href='javascript:void();'><img src='file:///" + Application.StartupPath + @"\layout\home.png'/></a></div>
      <div class='logo'><a href='javascript:void();'><img src='file:///" + Application.StartupPath + @"\layout\logo.png'/></a></div>
      <div class='menu'><a href='javascript:void();'><img src='file:///" + Application.StartupPath + @"\layout\menu.png'/></a></div>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
        
        /// <summary>
        /// Fetches the library list through a modal data form, stores it, and renders one clickable
        /// entry per library. If the fetch fails, it shows the form's error message and returns
        /// HTMLBlank.
        /// </summary>
        private string DrawSelectLibraryContent()
        {
            try
            {
                string result = string.Empty;
                // The form is given the method name before it is shown. ShowDialog blocks until
                // the form closes, and only then are its result fields read.
                frmDataProcess f = new frmDataProcess();
                f.CallMethod("GetAllLibraries");
                f.ShowDialog();
                f.Dispose();
                // A false _submit means the fetch did not succeed, so the page is not built and
                // the user sees the error text that the form recorded.
                if (!f._submit)
                {
                    ValriviaMessage.ShowMyError(f._errorMessage);
                    return HTMLBlank;
                }
                // The fetched table is stored under SearchTable.ListLibraries, and the loop below
                // reads the rows back through OPAC_GetTable rather than from the form.
                OPAC_SetTable(SearchTable.ListLibraries, f._dtData1);
                result += @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='cago_ybook'><ul>";
                // An empty table produces an empty list, which still forms a valid page.
                foreach (DataRow r in OPAC_GetTable(SearchTable.ListLibraries).Rows)
                {
                    // Each entry passes the row's LibraryID to LoginWithLibrary as a bare script
                    // argument. Name and alias are HTML-encoded and shown as "Name (Alias)".
                    result += "<li><a href='javascript:void();' onclick='window.external.LoginWithLibrary(" + r["LibraryID"] + @");'>"
                        + WebUtility.HtmlEncode(Convert.ToString(r["LibraryName"])) + " (" + WebUtility.HtmlEncode(Convert.ToString(r["LibraryAlias"])) + @")&nbsp;</a></li>";
                }
                result += @"</ul>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
        
        /// <summary>
        /// Header for the main menu. It shows the library name in upper case and makes it a link
        /// only when a WebsiteUrl setting exists.
        /// </summary>
        private string DrawMainHeader()
        {
            try
            {
                string result = string.Empty;
                // With an empty or missing WebsiteUrl, the conditional below leaves out the
                // onclick handler, so the title is plain text. Otherwise the URL is escaped and
                // passed to OpenWebsite.
                string _site = Settings.GetSettingValue("WebsiteUrl");
                result = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='bg_topic'>
      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + @"\layout\home.png'/></a></div>
      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'"
+ (string.IsNullOrEmpty(_site) ? "" : " onclick='window.external.OpenWebsite(\"" + EncodeJsStringInAttribute(_site) + "\");'") + ">" + WebUtility.HtmlEncode(Settings.GetSettingValue("LibraryName").ToUpper())
+ @"</a></div>
      <div class='menu'><a href='javascript:void();' onclick='window.external.ReaderLogout(1);'><img src='file:///" + Application.StartupPath + @"\layout\cir_user.png'/></a></div>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
       
        /// <summary>
        /// Footer for the main menu. The left 65% holds the text returned by
        /// pscsetting.ReaderLoginInfo(), inserted as is, and the right side holds the same credit
        /// link as DrawFooter.
        /// </summary>
        private string DrawMainFooter()
        {
            try
            {
                string result = string.Empty;
                result = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='footer'>
      <div style='float:left;width:65%;padding-top:10px;'>&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#004080;'>" + pscsetting.ReaderLoginInfo() + @"</a></div>
      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(""http://opac-vendor.example/"");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
        
        /// <summary>
        /// Renders the main menu as icon tiles built from the shared functions table. It uses
        /// MainCSS instead of GetCSS3, and its failure page is different from that of the other
        /// Draw methods.
        /// </summary>
        private string DrawMainContent()
        {
            try
            {
                //Với thư viện có mã 3: đổi tên một số chức năng và ẩn các chức năng không dùng
                if (Settings.GetSettingValue("LibraryID") == "3")
                {
                    // These edits are made in place on DataSources._dtFunctions, so the changed
                    // display texts and ShowMe flags stay in that shared table after this method
                    // returns and are seen by any later reader of it.
                    foreach (DataRow r in DataSources._dtFunctions.Rows)
                    {
                        if (r["ID"].ToString() == "savedbooks") r["TextDisplay"] = "Giỏ tài liệu";
                        if (r["ID"].ToString() == "savedebooks") r["TextDisplay"] = "Tài liệu đang mượn";
                        if (r["ID"].ToString() == "searchthesis") r["TextDisplay"] = "Luận văn-Luận án-CTNCKH";
                        if (r["ID"].ToString() == "libinfo") r["ShowMe"] = 0;
                        if (r["ID"].ToString() == "magazines") r["ShowMe"] = 0;
                        if (r["ID"].ToString() == "searchz3950") r["ShowMe"] = 0;
                    }
                }
                string result = "<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                result += @"
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + MainCSS + @"
</head>";
                result += @"
<body oncontextmenu='return false;'>";
                // tiles collects the tile markup separately so the closing div can be added only
                // when at least one tile was written.
                string tiles = string.Empty;
                // The view orders rows by the Sort column and keeps only rows whose ShowMe is 1,
                // including any rows hidden by the library-specific edits above.
                DataView dv = new DataView(DataSources._dtFunctions);
                dv.Sort = "Sort";
                dv.RowFilter = "ShowMe=1";
                foreach (DataRowView r in dv)
                {
                    // Sort is parsed from its string form. A non-numeric value throws, and the
                    // catch block then returns the background-only page.
                    int Sort = Convert.ToInt32(r["Sort"].ToString());
                    // A container div opens only at the row whose Sort is 1, which the ascending
                    // sort puts first. Any earlier container is closed before a new one is opened.
                    if (Sort - 1 == 0) tiles += (tiles == "" ? "" : "</div>") + "<div class='cell9'>";
                    // The column class comes from the Sort value, not from the tile's position:
                    // Sort 1 gives c1, 2 gives c2, 3 gives c3, 4 gives c1 and 6 gives c3. When a
                    // row is hidden, the next row keeps its own class, for example c3 after c1.
                    // The tile passes the row's ID to OpenPageContain, and only the display text
                    // is HTML-encoded.
                    tiles += "<div class='c" + Convert.ToString(Sort % 3 > 0 ? Sort % 3 : 3) + @"'><a href='javascript:void(0);' onclick='window.external.OpenPageContain(""" +
                    r["ID"].ToString() + @"""" + @");'><img style='width:128px; height:128px; border:0' src='file:///" +
                    Application.StartupPath + @"\objects\" + r["ImageFile"].ToString() + @"'/><span>" + WebUtility.HtmlEncode(r["TextDisplay"].ToString()) + @"</span></a></div>";
                }
                // The closing div is added only if at least one tile was written, so an empty view
                // yields a body with no tiles.
                tiles += string.IsNullOrEmpty(tiles) ? "" : "</div>";
                result += tiles;
                result += @"

</body>
</html>";
                return result;
            }
            catch
            {
                // If anything above throws, the user gets a page that shows only the
                // bg_wrapper.jpg background instead of HTMLBlank.
                string result = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />" +
                @"</head><body background='file:///" + Application.StartupPath + @"\objects\bg_wrapper.jpg' oncontextmenu='return false;'></body></html>";
                return result;                
            }            
        }
        #region Draw Ebook Circulation

        /// <summary>
        /// Header for the e-book circulation view. Its title is the TextDisplay of the function
        /// whose ID equals the current view type's enum name, so it reflects any renaming done in
        /// DrawMainContent. If the lookup or any other step throws, HTMLBlank is returned.
        /// </summary>
        private string DrawEbookCirculationHeader()
        {
            try
            {
                string result = string.Empty;
                result = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='bg_topic'>
      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + @"\layout\home.png'/></a></div>
      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>"
      + WebUtility.HtmlEncode(DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay)
      + @"</a></div>
      <div class='menu'><a href='javascript:void();' onclick='window.external.ReaderLogout(1);'><img src='file:///" + Application.StartupPath + @"\layout\cir_user.png'/></a></div>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }
        
        /// <summary>
        /// Footer for the e-book circulation view with two buttons. Both pass the current
        /// EbookCirculation_SearchContent value, escaped for use in a script string, one to
        /// EbookCirculation_Search and the other to EbookCirculation_YourBooks. The footer also
        /// carries the standard credit link on the right.
        /// </summary>
        private string DrawEbookCirculationFooter()
        {
            try
            {
                string result = string.Empty;
                // The search value is read once for each button while the string is built, so both
                // buttons embed the value current at draw time. A later change to the search
                // content is shown only after FillContent runs again.
                result = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='footer'>
      <div style='float:left;width:65%;padding-top:4px;padding-left:10px;'>
        <div class='button_left'><img src='file:///" + Application.StartupPath + @"\layout\button1_left.png' /></div>
        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.EbookCirculation_Search("""
        + EncodeJsStringInAttribute(OPAC_GetStringValue(SearchItem.EbookCirculation_SearchContent)) + @""")'>Tất cả</a></div>
        <div class='button_right'><img src='file:///" + Application.StartupPath + @"\layout\button1_right.png' /></div>
        <div class='button_left' style='padding-left:10px'><img src='file:///" + Application.StartupPath + @"\layout\button1_left.png' /></div>
        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.EbookCirculation_YourBooks("""
        + EncodeJsStringInAttribute(OPAC_GetStringValue(SearchItem.EbookCirculation_SearchContent)) + @""")'>Sách của bạn</a></div>
        <div class='button_right'><img src='file:///" + Application.StartupPath + @"\layout\button1_right.png' /></div>
      </div>
      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(""http://opac-vendor.example/"");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>
    </div>
  </div>
</body>
</html>";
                return result;
            }
            catch { }
            return HTMLBlank;
        }

        #endregion Draw Ebook Circulation
    }
}
