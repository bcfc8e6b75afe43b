/*
 * Builds the HTML pages that the wbr_Books browser control shows for ebook circulation, book
 * search, thesis search and the magazines header. Each page is a string made from the shared
 * GetCSS3 styles, a data table read through OPAC_GetTable, and counters read through
 * OPAC_GetIntValue or OPAC_GetStringValue. A content page lists rows sorted by their Sort column,
 * one block per row, and ends with a "next results" panel while fewer rows are loaded than the
 * total. Each ReDraw method either rebuilds the whole page with a fresh ScriptManager as the
 * script object, or splices newly loaded rows into the current document text in place of that
 * panel. Links call the host through window.external, so every method name written into the markup
 * must exist on the script object.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using MyOPAC.Data;

namespace MyOPAC.UserControls
{
    public partial class uctWebListBookForMyOPAC : UserControl
    {
        #region EbookCirculation

        /// <summary>
        /// Builds the full ebook circulation page: a fixed search bar, then one block per loaded
        /// row, then a next panel if more results exist. EbookCirculation_Mode picks the host
        /// methods: mode 0 uses the YourBooks and YourBookNext calls, and any other value uses
        /// Search and SearchNext. If any step throws, including a row helper, the page is replaced
        /// by HTMLBlank rather than returned half built.
        /// </summary>
        private string DrawEbookCirculationContent()
        {
            try
            {
                string html = string.Empty;

                // The script runs SearchBooks when Enter (keyCode 13) is pressed and returns
                // false, so the key goes no further. SearchBooks sends the box text to the host
                // method picked by the mode. The last search text is HTML-encoded into the value
                // attribute, so a quote in it cannot end the attribute early.
                html = html + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
<script>
function SearchBookKeyDown(event) {    if (event.keyCode == 13) {SearchBooks();return false;} else return true;  } function SearchBooks() {   var txtSearchContent = document.getElementById('txtSearchContent');   window.external." + (OPAC_GetIntValue(SearchItem.EbookCirculation_Mode) == 0 ? "EbookCirculation_YourBooks" : "EbookCirculation_Search") + @"(txtSearchContent.value);}</script>
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div style='clear:both;position:fixed;' >
      <div style='float:left;color:#333;font:15px Arial, Helvetica, sans-serif;padding:12px 10px 10px 20px;width:100px'>Tìm sách:&nbsp;</div>
      <div style='float:left;padding:10px 0px 10px 0px;width:200px'>
        <input type='text' id='txtSearchContent' onkeydown='return SearchBookKeyDown(event);' style='width:100%; background: transparent url('') no-repeat center center;border: none;' value=""" + WebUtility.HtmlEncode(OPAC_GetStringValue(SearchItem.EbookCirculation_SearchContent)) + @""">
      </div>
      <div style='float:left;padding:7px 0px 10px 5px;><a href='javascript:void();' onclick='SearchBooks();'><img src='file:///" + Application.StartupPath + @"\layout\cir_search.png'></a></div>
    </div>";

                // With zero rows, the list and next panel are skipped, and the page holds only the
                // search bar and the closing tags.
                DataTable dtData = OPAC_GetTable(SearchTable.EbookCirculation);

                if (dtData.Rows.Count > 0)
                {
                    html = html + "<div class='loaisach'><div class='loaisach'>";

                    // order by Sort
                    var dv = new DataView(dtData);
                    // The Sort column sets the display order, the filter used by ReDraw and the
                    // number shown on each item. If the column is missing, this line throws and
                    // the method returns HTMLBlank.
                    dv.Sort = "Sort";

                    // loop with order
                    foreach (DataRowView rv in dv)
                    {
                        html = html + HtmlEbookCirculationItem(rv.Row);
                    }

                    // them ket qua tiep theo 
                    if (OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords) > 0 && dtData.Rows.Count < OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords))
                    {
                        // The panel appears only when the total is positive and more than the rows
                        // loaded. For example, 20 loaded of 45 shows "20/45" followed by a link to
                        // fetch the next batch. Both the arrow image and the text link call the
                        // same next method for the current mode.
                        html += "<div class='tt_sach' id='pnNextRecords'>";
                        html = html + "  <div class='img_sach'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external." + (OPAC_GetIntValue(SearchItem.EbookCirculation_Mode) == 0 ? "EbookCirculation_YourBookNext" : "EbookCirculation_SearchNext") + "()'><img style='width:75px;height:35px;' src='file:///" + Application.StartupPath + @"\layout\nextarrow.png' /></a></div>";
                        html += "  <div class='name_sach'>    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external." + (OPAC_GetIntValue(SearchItem.EbookCirculation_Mode) == 0 ? "EbookCirculation_YourBookNext" : "EbookCirculation_SearchNext") + "()'>Hiển thị " + dtData.Rows.Count.ToString() + "/" + OPAC_GetStringValue(SearchItem.EbookCirculation_TotalRecords) + " kết quả.<br/>[Xem tiếp]</a>";
                        html += "  </div>";
                        // The opening div with id pnNextRecords and this empty pnEndNextRecords
                        // div are the two markers that ReDrawEbookCirculationContent searches for
                        // as exact strings. Changing either text here without changing it there
                        // breaks appending.
                        html += "</div><div id='pnEndNextRecords'/>";
                    }
                    // Closes the two nested loaisach divs that were opened only when rows exist.
                    html += "</div></div>";
                }

                html = html + @"
  </div>
</body>
</html>";

                return html;
            }
            catch
            {
                // Swallows the exception, so callers get a blank page and no message.
                return HTMLBlank;
            }
        }
        /// <summary>
        /// Called with the first Sort value that is not yet on screen. A positive fromIndex appends
        /// the new rows to the page already shown; zero or less rebuilds the page from scratch. Any
        /// exception is reported in an error box, and the browser keeps whatever it last showed.
        /// </summary>
        public void ReDrawEbookCirculationContent(int fromIndex)
        {
            try
            {
                // Appending assumes the table now holds both the old rows and the new ones,
                // because the total is compared with the full row count below.
                if (fromIndex > 0)
                {
                    // The page is edited as text because the rebuilt string is assigned back to
                    // DocumentText, which reloads the document.
                    string currentDocumentText = wbr_Books.DocumentText;
                    string html = string.Empty;
                    DataTable dtData = OPAC_GetTable(SearchTable.EbookCirculation);

                    // order by Sort
                    var dv = new DataView(dtData);
                    dv.Sort = "Sort";
                    // Only rows not yet rendered are kept. For example, fromIndex 20 with rows
                    // Sort 0 to 39 renders Sort 20 to 39.
                    dv.RowFilter = "Sort >= " + fromIndex.ToString();

                    // loop with order
                    foreach (DataRowView rv in dv)
                    {
                        html = html + HtmlEbookCirculationItem(rv.Row);
                    }

                    // them ket qua tiep theo 
                    if (OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords) > 0 && dtData.Rows.Count < OPAC_GetIntValue(SearchItem.EbookCirculation_TotalRecords))
                    {
                        // The rebuilt panel ends without the end marker on purpose. The old
                        // pnEndNextRecords div is left in the document after the splice, so
                        // exactly one end marker remains for the next append.
                        html += "<div class='tt_sach' id='pnNextRecords'>";
                        html = html + "  <div class='img_sach'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external." + (OPAC_GetIntValue(SearchItem.EbookCirculation_Mode) == 0 ? "EbookCirculation_YourBookNext" : "EbookCirculation_SearchNext") + "()'><img style='width:75px;height:35px;' src='file:///" + Application.StartupPath + @"\layout\nextarrow.png' /></a></div>";
                        html += "  <div class='name_sach'>    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external." + (OPAC_GetIntValue(SearchItem.EbookCirculation_Mode) == 0 ? "EbookCirculation_YourBookNext" : "EbookCirculation_SearchNext") + "()'>Hiển thị " + dtData.Rows.Count.ToString() + "/" + OPAC_GetStringValue(SearchItem.EbookCirculation_TotalRecords) + " kết quả.<br/>[Xem tiếp]</a>";
                        html += "  </div>";
                        html += "</div>";
                    }

                    // remove last item
                    int start = currentDocumentText.IndexOf("<div class='tt_sach' id='pnNextRecords'>");
                    // With no start marker, for example when the page was drawn with every result
                    // already loaded, a warning is shown and the page is left as it is.
                    if (start < 0)
                    {
                        ValriviaMessage.ShowWarning("Not found index 1!");
                        return;
                    }
                    // The search begins at the start marker, so the end found is the one that
                    // follows this panel.
                    int end = currentDocumentText.IndexOf("<div id='pnEndNextRecords'/>", start);
                    if (end < 0)
                    {
                        ValriviaMessage.ShowWarning("Not found index 2!");
                        return;
                    }
                    // The cut runs from the panel's opening div up to, but not including, the end
                    // marker. That text is replaced by the new rows and, if still needed, a new
                    // panel. Once all results are loaded, the panel simply disappears.
                    string s = currentDocumentText.Replace(currentDocumentText.Substring(start, end - start), html);

                    // Reloads the browser with the spliced text. The script object set during the
                    // last full redraw stays in place.
                    wbr_Books.DocumentText = s;
                }
                else
                {
                    // A full redraw refreshes the control, navigates to a blank page, and binds a
                    // new ScriptManager to this control so window.external calls reach it. Only
                    // then is the generated page assigned.
                    wbr_Books.Refresh();
                    wbr_Books.Navigate("about:blank");
                    wbr_Books.ObjectForScripting = new ScriptManager(this);
                    wbr_Books.DocumentText = DrawEbookCirculationContent();
                }
            }
            catch (Exception ex)
            {
                // Only the message is shown. Nothing done before the failure is undone.
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Renders one result block. RecordID is used for the cover file name, the circulation
        /// lookup and the detail callback. A RecordID that does not parse as an integer makes
        /// Convert.ToInt32 throw, and the exception goes to the calling method's catch.
        /// </summary>
        private string HtmlEbookCirculationItem(DataRow dr)
        {
            string id = dr["RecordID"].ToString();

            // Image
            string path = System.Windows.Forms.Application.StartupPath;
            // The cover path is Images\ under the startup folder, named LibraryID, an underscore
            // and the record id. For example, library setting L1 and id 57 give Images\L1_57.jpg.
            string file = Path.Combine(path, "Images\\" + MyOPAC.Data.Settings.GetSettingValue("LibraryID") + "_" + id + ".jpg");
            string imagePath;
            // If that file is absent, the shared placeholder image from the layout folder is used
            // instead.
            if (!System.IO.File.Exists(file))
                imagePath = "file:///" + Application.StartupPath + @"\layout\no_image.jpg";
            else
                imagePath = "file:///" + Application.StartupPath + @"\Images\" + MyOPAC.Data.Settings.GetSettingValue("LibraryID") + "_" + id + ".jpg";

            // When the looked-up record has a positive ID, the block shows a red on-loan line with
            // its ReadingTo value.
            Documents entity = Documents.GetByRecordId(Convert.ToInt32(id));

            // HTML
            string HTML = "";
            // The block's name is tagsearchnew followed by Sort. The visible number is Sort plus
            // one, so Sort 0 shows as "1.". The image and the title both call
            // EbookCirculation_Detail with the id written unquoted, so it reaches the script as a
            // bare number. The title is HTML-encoded.
            HTML = HTML + "<div class='tt_sach' name=\"tagsearchnew" + dr["Sort"].ToString() + "\">" +
                  "  <div class='img_sach'><a href='javascript:void();' onclick='window.external.EbookCirculation_Detail(" + id + ");'><img style='width:75px;height:100px;' src='" + imagePath + "' /></a></div>" +
                  "  <div class='name_sach'>    <a href='javascript:void();' onclick='window.external.EbookCirculation_Detail(" + id + ");'>" + Convert.ToString(Convert.ToInt32(dr["Sort"].ToString()) + 1) + ". " + WebUtility.HtmlEncode(dr["Title"].ToString()) + "</a>";
            if (entity.ID > 0)
            {
                HTML = HTML + "<p><span style='font:11px Arial, Helvetica, sans-serif;color:#ff0000;'>Đang mượn, hạn trả " + entity.ReadingTo + "</span></p>";
            }
            // The author and year lines are written only when their text is non-empty. A DBNull
            // value gives an empty string from ToString, so null columns are skipped as well.
            if (dr["Author"].ToString() != string.Empty) HTML = HTML + "    <p>Tác giả: " + WebUtility.HtmlEncode(dr["Author"].ToString()) + "</p>";
            if (dr["PublishYear"].ToString() != string.Empty) HTML = HTML + "    <p>Năm xuất bản: " + WebUtility.HtmlEncode(dr["PublishYear"].ToString()) + "</p>";
            HTML += "  </div>";
            HTML += "</div>";
            return HTML;
        }

        #endregion
        #region SearchBook

        /// <summary>
        /// Builds a separate page for the top bar. It has a home button that calls BackToMain, a
        /// title taken from the function whose id is the text of _viewtype, and a search button
        /// that calls SearchBook_Search. If the title lookup throws, HTMLBlank is returned.
        /// </summary>
        private string DrawSearchBookHeader()
        {
            try
            {
                string html = string.Empty;

                html = html + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='bg_topic'>
      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + @"\layout\home.png'/></a></div>
      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + Data.DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay + @"</a></div>
      <div class='menu'><a href='javascript:void();' onclick='window.external.SearchBook_Search();'><img src='file:///" + Application.StartupPath + @"\layout\cir_search.png'/></a></div>
    </div>
  </div>
</body>
</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        /// <summary>
        /// Builds the footer page. It shows the reader login text on the left and, on the right, a
        /// credit link that asks the host to open a website through OpenWebsite.
        /// </summary>
        private string DrawSearchBookFooter()
        {
            try
            {
                string html = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='footer'>
      <div style='float:left;width:65%;padding-top:10px;'>&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#004080;'>" + pscsetting.ReaderLoginInfo() + @"</a></div>
      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(""http://library-vendor.example/"");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>
    </div>
  </div>
</body>
</html>";
                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }

        #region Content
        /// <summary>
        /// Builds the book search results page the same way as the ebook page, without a search
        /// bar. Totals come from SearchBook_TotalRecords, and the next panel calls
        /// SearchBook_SearchNext.
        /// </summary>
        private string DrawSearchBookContent()
        {
            try
            {
                // return html
                string html = string.Empty;

                html = html + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>";

                DataTable dtData = OPAC_GetTable(SearchTable.SearchBook);

                if (dtData.Rows.Count > 0)
                {
                    html = html + "<div class='loaisach'><div class='loaisach'>";

                    // order by Sort
                    var dv = new DataView(dtData);
                    dv.Sort = "Sort";

                    // loop with order
                    foreach (DataRowView rv in dv)
                    {
                        html = html + HtmlSearchBookItem(rv.Row);
                    }

                    // them ket qua tiep theo 
                    if (OPAC_GetIntValue(SearchItem.SearchBook_TotalRecords) > 0 && dtData.Rows.Count < OPAC_GetIntValue(SearchItem.SearchBook_TotalRecords))
                    {
                        // Shown while the rows loaded are fewer than a positive total. For
                        // example, 30 of 100 shows "30/100". The markers are the same strings that
                        // ReDrawSearchBookContent looks for.
                        html += "<div class='tt_sach' id='pnNextRecords'>";
                        html = html + "  <div class='img_sach'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchBook_SearchNext()'><img style='width:75px;height:35px;' src='file:///" + Application.StartupPath + @"\layout\nextarrow.png' /></a></div>";
                        html += "  <div class='name_sach'>    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchBook_SearchNext()'>Hiển thị " + dtData.Rows.Count.ToString() + "/" + OPAC_GetStringValue(SearchItem.SearchBook_TotalRecords) + " kết quả.<br/>[Xem tiếp]</a>";
                        html += "  </div>";
                        html += "</div><div id='pnEndNextRecords'/>";
                    }
                    // Closes the list wrappers opened when rows exist. An empty table leaves just
                    // the wrapper div.
                    html += "</div></div>";
                }

                html = html + @"
  </div>
</body>
</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        /// <summary>
        /// Uses the same splice or rebuild scheme as ReDrawEbookCirculationContent, over the
        /// SearchBook table and its counters. fromIndex is the first Sort value not yet rendered.
        /// </summary>
        public void ReDrawSearchBookContent(int fromIndex)
        {
            try
            {
                if (fromIndex > 0)
                {
                    string currentDocumentText = wbr_Books.DocumentText;
                    string html = string.Empty;
                    DataTable dtData = OPAC_GetTable(SearchTable.SearchBook);

                    // order by Sort
                    var dv = new DataView(dtData);
                    dv.Sort = "Sort";
                    // For example, fromIndex 30 keeps rows Sort 30 and up, which are the ones
                    // loaded by the latest fetch.
                    dv.RowFilter = "Sort >= " + fromIndex.ToString();

                    // loop with order
                    foreach (DataRowView rv in dv)
                    {
                        html = html + HtmlSearchBookItem(rv.Row);
                    }

                    // them ket qua tiep theo 
                    if (OPAC_GetIntValue(SearchItem.SearchBook_TotalRecords) > 0 && dtData.Rows.Count < OPAC_GetIntValue(SearchItem.SearchBook_TotalRecords))
                    {
                        // The rebuilt panel carries no end marker, because the existing one stays
                        // in place after the splice.
                        html += "<div class='tt_sach' id='pnNextRecords'>";
                        html = html + "  <div class='img_sach'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchBook_SearchNext()'><img style='width:75px;height:35px;' src='file:///" + Application.StartupPath + @"\layout\nextarrow.png' /></a></div>";
                        html += "  <div class='name_sach'>    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchBook_SearchNext()'>Hiển thị " + dtData.Rows.Count.ToString() + "/" + OPAC_GetStringValue(SearchItem.SearchBook_TotalRecords) + " kết quả.<br/>[Xem tiếp]</a>";
                        html += "  </div>";
                        html += "</div>";
                    }

                    // remove last item
                    int start = currentDocumentText.IndexOf("<div class='tt_sach' id='pnNextRecords'>");
                    // A missing start marker, as on a page already showing every result, stops the
                    // update with a warning.
                    if (start < 0)
                    {
                        ValriviaMessage.ShowWarning("Not found index 1!");
                        return;
                    }
                    int end = currentDocumentText.IndexOf("<div id='pnEndNextRecords'/>", start);
                    if (end < 0)
                    {
                        ValriviaMessage.ShowWarning("Not found index 2!");
                        return;
                    }
                    // Replaces the old panel with the new rows and any new panel, then reloads the
                    // browser from the edited text.
                    string s = currentDocumentText.Replace(currentDocumentText.Substring(start, end - start), html);

                    wbr_Books.DocumentText = s;
                }
                else
                {
                    // A full rebuild resets the browser and rebinds a new ScriptManager before the
                    // page text is set, so the SearchBook callbacks resolve.
                    wbr_Books.Refresh();
                    wbr_Books.Navigate("about:blank");
                    wbr_Books.ObjectForScripting = new ScriptManager(this);
                    wbr_Books.DocumentText = DrawSearchBookContent();
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Renders one block for the book and thesis lists. Besides the on-loan line, author and
        /// year, it adds icons when the row reports files or copies. Clicks call SearchBook_Detail
        /// with the record id.
        /// </summary>
        private string HtmlSearchBookItem(DataRow dr)
        {
            string id = dr["RecordID"].ToString();

            // Image
            string path = System.Windows.Forms.Application.StartupPath;
            string file = Path.Combine(path, "Images\\" + MyOPAC.Data.Settings.GetSettingValue("LibraryID") + "_" + id + ".jpg");
            string imagePath;
            if (!System.IO.File.Exists(file))
                imagePath = "file:///" + Application.StartupPath + @"\layout\no_image.jpg";
            else
                imagePath = "file:///" + Application.StartupPath + @"\Images\" + MyOPAC.Data.Settings.GetSettingValue("LibraryID") + "_" + id + ".jpg";

            Documents entity = Documents.GetByRecordId(Convert.ToInt32(id));

            // TotalCopies and TotalFiles must hold integer text. An empty or DBNull value makes
            // Convert.ToInt32 throw FormatException, which ends the whole page build in the
            // caller's catch. A value of "0" gives no icon.
            bool bHaveCopy = Convert.ToInt32(dr["TotalCopies"].ToString()) > 0;
            bool bHaveFile = Convert.ToInt32(dr["TotalFiles"].ToString()) > 0;

            // HTML
            string HTML = "";
            // After the title, the file icon comes first and the copy icon second, each preceded
            // by a non-breaking space and placed inside the same link.
            HTML = HTML + "<div class='tt_sach' name=\"tagsearchnew" + dr["Sort"].ToString() + "\">" +
                  "  <div class='img_sach'><a href='javascript:void();' onclick='window.external.SearchBook_Detail(" + id + ");'><img style='width:75px;height:100px;' src='" + imagePath + "' /></a></div>" +
                  "  <div class='name_sach'>    <a href='javascript:void();' onclick='window.external.SearchBook_Detail(" + id + ");'>" + Convert.ToString(Convert.ToInt32(dr["Sort"].ToString()) + 1) + ". " + WebUtility.HtmlEncode(dr["Title"].ToString()) + (bHaveFile ? "&nbsp;<img src='file:///" + Application.StartupPath + @"\layout\havefile.png'/>" : "") + (bHaveCopy ? "&nbsp;<img src='file:///" + Application.StartupPath + @"\layout\havebook.png'/>" : "") + "</a>";
            if (entity.ID > 0)
            {
                HTML = HTML + "<p><span style='font:11px Arial, Helvetica, sans-serif;color:#ff0000;'>Đang mượn, hạn trả " + entity.ReadingTo + "</span></p>";
            }
            if (dr["Author"].ToString() != string.Empty) HTML = HTML + "    <p>Tác giả: " + WebUtility.HtmlEncode(dr["Author"].ToString()) + "</p>";
            if (dr["PublishYear"].ToString() != string.Empty) HTML = HTML + "    <p>Năm xuất bản: " + WebUtility.HtmlEncode(dr["PublishYear"].ToString()) + "</p>";
            HTML += "  </div>";
            HTML += "</div>";
            return HTML;
        }
#endregion
        
        #endregion

        #region SearchThesis

        /// <summary>
        /// Top bar for thesis search. It matches the book header, except the search button calls
        /// SearchThesis_Search.
        /// </summary>
        private string DrawSearchThesisHeader()
        {
            try
            {
                string html = string.Empty;

                html = html + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='bg_topic'>
      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + @"\layout\home.png'/></a></div>
      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + Data.DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay + @"</a></div>
      <div class='menu'><a href='javascript:void();' onclick='window.external.SearchThesis_Search();'><img src='file:///" + Application.StartupPath + @"\layout\cir_search.png'/></a></div>
    </div>
  </div>
</body>
</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        /// <summary>
        /// The thesis footer is the same markup as the book footer: the reader login text and the
        /// credit link.
        /// </summary>
        private string DrawSearchThesisFooter()
        {
            try
            {
                string html = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='footer'>
      <div style='float:left;width:65%;padding-top:10px;'>&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#004080;'>" + pscsetting.ReaderLoginInfo() + @"</a></div>
      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(""http://library-vendor.example/"");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>
    </div>
  </div>
</body>
</html>";
                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }

        #region Content
        /// <summary>
        /// Builds the thesis results page. Totals come from SearchThesis_TotalRecords, and the next
        /// panel calls SearchThesis_SearchNext.
        /// </summary>
        private string DrawSearchThesisContent()
        {
            try
            {
                // return html
                string html = string.Empty;

                html = html + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>";

                DataTable dtData = OPAC_GetTable(SearchTable.SearchThesis);

                if (dtData.Rows.Count > 0)
                {
                    html = html + "<div class='loaisach'><div class='loaisach'>";

                    // order by Sort
                    var dv = new DataView(dtData);
                    dv.Sort = "Sort";

                    // loop with order
                    foreach (DataRowView rv in dv)
                    {
                        // Thesis rows go through the book item helper. The thesis table therefore
                        // needs RecordID, Sort, Title, Author, PublishYear, TotalCopies and
                        // TotalFiles, and its detail links call SearchBook_Detail.
                        html = html + HtmlSearchBookItem(rv.Row);
                    }

                    // them ket qua tiep theo 
                    if (OPAC_GetIntValue(SearchItem.SearchThesis_TotalRecords) > 0 && dtData.Rows.Count < OPAC_GetIntValue(SearchItem.SearchThesis_TotalRecords))
                    {
                        // The marker strings must match those searched for in
                        // ReDrawSearchThesisContent.
                        html += "<div class='tt_sach' id='pnNextRecords'>";
                        html = html + "  <div class='img_sach'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchThesis_SearchNext()'><img style='width:75px;height:35px;' src='file:///" + Application.StartupPath + @"\layout\nextarrow.png' /></a></div>";
                        html += "  <div class='name_sach'>    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchThesis_SearchNext()'>Hiển thị " + dtData.Rows.Count.ToString() + "/" + OPAC_GetStringValue(SearchItem.SearchThesis_TotalRecords) + " kết quả.<br/>[Xem tiếp]</a>";
                        html += "  </div>";
                        html += "</div><div id='pnEndNextRecords'/>";
                    }
                    html += "</div></div>";
                }

                html = html + @"
  </div>
</body>
</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        /// <summary>
        /// Appends or rebuilds the thesis results with the same splice scheme as the book search,
        /// reading the SearchThesis table and counters.
        /// </summary>
        public void ReDrawSearchThesisContent(int fromIndex)
        {
            try
            {
                if (fromIndex > 0)
                {
                    string currentDocumentText = wbr_Books.DocumentText;
                    string html = string.Empty;
                    DataTable dtData = OPAC_GetTable(SearchTable.SearchThesis);

                    // order by Sort
                    var dv = new DataView(dtData);
                    dv.Sort = "Sort";
                    // Renders only rows at or after fromIndex. For example, fromIndex 10 with Sort
                    // 0 to 19 adds Sort 10 to 19.
                    dv.RowFilter = "Sort >= " + fromIndex.ToString();

                    // loop with order
                    foreach (DataRowView rv in dv)
                    {
                        html = html + HtmlSearchBookItem(rv.Row);
                    }

                    // them ket qua tiep theo 
                    if (OPAC_GetIntValue(SearchItem.SearchThesis_TotalRecords) > 0 && dtData.Rows.Count < OPAC_GetIntValue(SearchItem.SearchThesis_TotalRecords))
                    {
                        html += "<div class='tt_sach' id='pnNextRecords'>";
                        html = html + "  <div class='img_sach'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchThesis_SearchNext()'><img style='width:75px;height:35px;' src='file:///" + Application.StartupPath + @"\layout\nextarrow.png' /></a></div>";
                        html += "  <div class='name_sach'>    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.SearchThesis_SearchNext()'>Hiển thị " + dtData.Rows.Count.ToString() + "/" + OPAC_GetStringValue(SearchItem.SearchThesis_TotalRecords) + " kết quả.<br/>[Xem tiếp]</a>";
                        html += "  </div>";
                        html += "</div>";
                    }

                    // remove last item
                    int start = currentDocumentText.IndexOf("<div class='tt_sach' id='pnNextRecords'>");
                    // If the page has no next panel, nothing is spliced and a warning is shown.
                    if (start < 0)
                    {
                        ValriviaMessage.ShowWarning("Not found index 1!");
                        return;
                    }
                    int end = currentDocumentText.IndexOf("<div id='pnEndNextRecords'/>", start);
                    if (end < 0)
                    {
                        ValriviaMessage.ShowWarning("Not found index 2!");
                        return;
                    }
                    // The text between the start marker and the end marker becomes the new rows
                    // plus an optional fresh panel. The old end marker stays after it.
                    string s = currentDocumentText.Replace(currentDocumentText.Substring(start, end - start), html);

                    wbr_Books.DocumentText = s;
                }
                else
                {
                    // A full rebuild binds a new ScriptManager before loading
                    // DrawSearchThesisContent, so window.external calls from the page reach this
                    // control.
                    wbr_Books.Refresh();
                    wbr_Books.Navigate("about:blank");
                    wbr_Books.ObjectForScripting = new ScriptManager(this);
                    wbr_Books.DocumentText = DrawSearchThesisContent();
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }
   #endregion
        
        #endregion

        #region Magazines
        /// <summary>
        /// Top bar for magazines. In place of a search button it has a refresh image that calls
        /// Magazines_GetAll, with the same home button and function title as the other headers.
        /// </summary>
        private string DrawMagazinesHeader()
        {
            try
            {
                string html = string.Empty;

                html = html + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='bg_topic'>
      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + @"\layout\home.png'/></a></div>
      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + Data.DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay + @"</a></div>
      <div class='menu'><a href='javascript:void();' onclick='window.external.Magazines_GetAll();'><img src='file:///" + Application.StartupPath + @"\layout\cir_refresh.png'/></a></div>
    </div>
  </div>
</body>
</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        #endregion
    }
}
