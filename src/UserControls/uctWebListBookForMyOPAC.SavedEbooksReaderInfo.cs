/*
 * Builds the HTML pages for two screens: the saved e-books list and the reader's account pages,
 * each as separate header, content and footer documents. Every Draw method returns one complete
 * standalone HTML document made by string concatenation, passes data values through HtmlText, and
 * returns HTMLBlank if anything throws. The links do no navigation themselves: their onclick
 * handlers call window.external methods, which reach the ScriptManager that each ReDraw method
 * attaches as ObjectForScripting before it assigns DocumentText. The circulation history page is
 * drawn in full first; later pages are spliced into the existing page text between two marker
 * divs.
 */
using System;
using System.Data;
using System.Net;
using System.Windows.Forms;
using MyOPAC.Data;

namespace MyOPAC.UserControls
{
    public partial class uctWebListBookForMyOPAC : UserControl
    {
        #region "HTML"

        /// <summary>
        /// Convert.ToString turns null into an empty string and DBNull into an empty string, so
        /// this never throws on missing values. HtmlEncode escapes characters such as &lt;, &gt;,
        /// &amp; and quotes, so a value like "A&lt;B" is shown as text and not parsed as markup.
        /// </summary>
        private static string HtmlText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Header bar for the saved e-books screen, with a home button, a caption and a refresh
        /// button. The caption is the TextDisplay of the function whose id is _viewtype. Refresh
        /// calls SavedEbooks_Reload on the scripting object.
        /// </summary>
        private string DrawSavedEbooksHeader()
        {
		string ghtml;
        try
        {
            ghtml = string.Empty;
            ghtml = ghtml
                + "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                + GetCSS3 
                + "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>\n    <div class='bg_topic'>\n      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///"
                + System.Windows.Forms.Application.StartupPath
                + "\\layout\\home.png'/></a></div>\n      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay
                + "</a></div>\n      <div class='menu'><a href='javascript:void();' onclick='window.external.SavedEbooks_Reload();'><img src='file:///"
                + System.Windows.Forms.Application.StartupPath
                + "\\layout\\cir_refresh.png'/></a></div>\n    </div>\n  </div>\n</body>\n</html>";
         }
         catch
         {
           // Any exception, such as a failed function lookup for _viewtype, yields the blank page
           // instead of a partial header.
           ghtml = HTMLBlank;
         }
        return ghtml;
        }

        /// <summary>
        /// Content page listing the saved e-books, one block per row returned by
        /// Documents.GetDocuments(0), in the order chosen by the SavedBooks_Sort setting. When
        /// there are no rows, only the empty page shell is returned.
        /// </summary>
        private string DrawSavedEbooksContent()
        {
		string ghtml;
        try
        {
            ghtml = string.Empty;
            ghtml = ghtml
                + "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                + GetCSS3 +
                "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>";

            #region "Draw Content"
                DataTable dtb = Documents.GetDocuments(0);
                if (dtb.Rows.Count > 0)
                {
                    // Default order is newest first by ID. The footer labels this same default, so
                    // the two must change together.
                    string sortBy = "ID desc";

                    // Only the exact values "title" and "author" change the order, and the match
                    // is case-sensitive; any other setting keeps the ID order.
                    if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("title")) sortBy = "Title";
                    else if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("author")) sortBy = "Author";

                    // Two nested loaisach divs are opened here and both are closed after the loop.
                    ghtml = ghtml + "<div class='loaisach'><div class='loaisach'>";
                    int stt = 0;
                    // The DataView sorts without changing the order of rows in the underlying
                    // table.
                    DataView dtview = new DataView(dtb);
                    dtview.Sort = sortBy;
                    foreach (DataRowView dr in dtview)
                    {
                        // stt is the 1-based position shown before each title, so it follows the
                        // chosen sort order and not the stored ID.
                        stt++;
                        string recordId = dr["RecordID"].ToString();
                        // Covers are looked up as Images\{LibraryID}_{RecordID}.jpg. For example,
                        // LibraryID L1 and RecordID 42 give Images\L1_42.jpg under the startup
                        // folder.
                        string imagePath = System.IO.Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + recordId + ".jpg");
                        if(!System.IO.File.Exists(imagePath)) imagePath = "file:///" + Application.StartupPath + "\\layout\\no_image.jpg";
                        else imagePath = "file:///" + System.Windows.Forms.Application.StartupPath + "\\Images\\" + Settings.GetSettingValue("LibraryID") + "_" + recordId + ".jpg";

                        // Each row loads a full Documents object by its ID, so the list costs one
                        // load per saved book. Title, author, year and due date come from that
                        // object, not from the row.
                        Documents doc = new Documents(Convert.ToInt32(dr["ID"].ToString()));
                        // Both the cover and the title call SavedEbook_Detail with the numeric
                        // document ID. The ID is written directly into the script call, so it must
                        // stay numeric.
                        ghtml = ghtml + "<div class='tt_sach'>"
                            + "  <div class='img_sach'><a href='javascript:void();' onclick='window.external.SavedEbook_Detail("+doc.ID.ToString()
                            + ");'><img style='width:75px;height:100px;' src='" + imagePath + "' /></a></div>"
                            +"  <div class='name_sach'>"
                            +"    <a href='javascript:void();' onclick='window.external.SavedEbook_Detail(" + doc.ID.ToString() + ");'>" + Convert.ToString(stt) + ". " + HtmlText(doc.Marc_Title) + "</a>";
                        // The due date is shown in red directly under the title. It is printed as
                        // ReadingTo converts to a string, with no date formatting applied here.
                        ghtml = ghtml + "<br/><a href='javascript:void();' style='font:11px Arial, Helvetica, sans-serif;color:#ff0000;'>Hạn trả " + HtmlText(doc.ReadingTo) + "</a>";
                        // The read and return links pass the same document ID to SavedEbook_Read
                        // and SavedEbook_Return.
                        ghtml = ghtml + "&nbsp;<a href='javascript:void();' style='font:11px Arial, Helvetica, sans-serif;color:#008000;' onclick='window.external.SavedEbook_Read(" + doc.ID.ToString() + ");'>[đọc]</a>&nbsp;<a href='javascript:void();' style='font:11px Arial, Helvetica, sans-serif;color:#8000ff;' onclick='window.external.SavedEbook_Return(" + doc.ID.ToString() + ");'>[trả]</a>";
                        // Author and publish year lines are left out entirely when empty, so the
                        // height of each block varies.
                        if (!string.IsNullOrEmpty(doc.Marc_Author)) ghtml = ghtml + "    <p>Tác giả: " + HtmlText(doc.Marc_Author) + "</p>";
                        if (!string.IsNullOrEmpty(doc.Marc_PublishYear)) ghtml = ghtml + "    <p>Năm xuất bản: " + HtmlText(doc.Marc_PublishYear) + "</p>";
                        ghtml = ghtml + "  </div>";
                        ghtml = ghtml + "</div>";
                    }
                    
                    // Closes the two loaisach divs that were opened before the loop.
                    ghtml = ghtml + "</div></div>";
                }
                // This closing runs whether or not there were rows, so an empty list still yields
                // a well-formed page.
                ghtml = ghtml + "\n  </div>\n</body>\n</html>";
            #endregion
        }
        catch
        {
            ghtml = HTMLBlank;
        }
        return ghtml;
        }

        /// <summary>
        /// Footer for the saved e-books screen. Its sort button shows the current sort name and
        /// calls SavedBooks_Sort; the host side decides the next order and redraws.
        /// </summary>
        private string DrawSavedEbooksFooter()
        {
		string ghtml;
        try
        {
            // The label is chosen from the same setting and with the same comparisons as
            // DrawSavedEbooksContent, so the button text always names the order actually shown.
            string SortName = "Mới nhất";
            if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("title")) SortName = "Nhan đề";
            else if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("author")) SortName = "Tác giả";
            ghtml = "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                + GetCSS3 + 
                "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>\n    <div class='footer'>\n      <div style='float:left;width:65%;padding-top:4px;padding-left:10px;'>\n        <div class='button_left'><img src='file:///"
                + System.Windows.Forms.Application.StartupPath 
                + "\\layout\\button1_left.png' /></div>\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.SavedBooks_Sort()'>Sắp xếp : "+SortName
                + "</a></div>\n        <div class='button_right'><img src='file:///"
                + System.Windows.Forms.Application.StartupPath
                + "\\layout\\button1_right.png' /></div>\n      </div>\n      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(\"http://opac-vendor.example/\");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>\n    </div>\n  </div>\n</body>\n</html>";           
        }
        catch
        {
            ghtml = HTMLBlank;
        }
        return ghtml;
        }

        /// <summary>
        /// Reloads the saved e-books list in wbr_Books. Navigating to about:blank first clears the
        /// old page before the new text is assigned. Exceptions are swallowed, so a failure leaves
        /// whatever the control shows at that point.
        /// </summary>
        private void ReDrawSavedEbooksContent()
        {
            try{
                this.wbr_Books.Refresh();
                this.wbr_Books.Navigate("about:blank");
                // A new ScriptManager is attached before DocumentText is set, so window.external
                // calls in the new page reach an object tied to this control.
                this.wbr_Books.ObjectForScripting = new ScriptManager(this);
                this.wbr_Books.DocumentText = DrawSavedEbooksContent();
            }catch{}
        }
        
        #endregion

        #region "Reader information"

        /// <summary>
        /// Header for the reader information screen. It matches the saved e-books header except
        /// that refresh calls ReaderInfo_Reload.
        /// </summary>
        private string DrawReaderInfoHeader()
        {
            string ghtml;
            try
            {
                ghtml = string.Empty;
                    ghtml = ghtml
                              + "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                              + GetCSS3
                              + "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>\n    <div class='bg_topic'>\n      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///"
                              + System.Windows.Forms.Application.StartupPath
                              + "\\layout\\home.png'/></a></div>\n      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay
                              + "</a></div>\n      <div class='menu'><a href='javascript:void();' onclick='window.external.ReaderInfo_Reload();'><img src='file:///"
                              + System.Windows.Forms.Application.StartupPath
                              + "\\layout\\cir_refresh.png'/></a></div>\n    </div>\n  </div>\n</body>\n</html>";
            }
            catch
            {
                ghtml = HTMLBlank;
            }
            return ghtml;
        }

        /// <summary>
        /// Footer with three buttons: details, loan history (opened on view 0) and change password.
        /// Each calls its handler on the scripting object.
        /// </summary>
        private string DrawReaderInfoFooter()
        {
            string ghtml;
            try
            {
                ghtml = "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                            + GetCSS3 +
                            "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>\n    <div class='footer'>\n      <div style='float:left;width:65%;padding-top:4px;padding-left:10px;'>\n        <div class='button_left'><img src='file:///"
                             + System.Windows.Forms.Application.StartupPath
                             + "\\layout\\button1_left.png' /></div>\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.ReaderInfo_Detail()'>Thông tin</a></div>\n        <div class='button_right'><img src='file:///"
                              + System.Windows.Forms.Application.StartupPath
                              + "\\layout\\button1_right.png' /></div>\n        <div class='button_left' style='padding-left:10px'><img src='file:///"
                              + System.Windows.Forms.Application.StartupPath
                              + "\\layout\\button1_left.png' /></div>\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.ReaderInfo_CirculationHistories(0)'>Mượn trả</a></div>\n        <div class='button_right'><img src='file:///"
                              + System.Windows.Forms.Application.StartupPath
                              + "\\layout\\button1_right.png' /></div>\n        <div class='button_left' style='padding-left:10px'><img src='file:///"
                              + System.Windows.Forms.Application.StartupPath
                              + "\\layout\\button1_left.png' /></div>\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.ReaderInfo_ChangePass()'>Đổi mật mã</a></div>\n        <div class='button_right'><img src='file:///"
                              + System.Windows.Forms.Application.StartupPath
                              + "\\layout\\button1_right.png' /></div>\n      </div>\n      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(\"http://opac-vendor.example/\");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>\n    </div>\n  </div>\n</body>\n</html>";
            }
            catch
            {
                ghtml = HTMLBlank;
            }
            return ghtml;
        }

        /// <summary>
        /// Account menu page. The heading comes from pscsetting.ReaderLoginInfo() and is encoded
        /// like every other value. Each link calls a host method by name.
        /// </summary>
        private string DrawReaderInfoContent()
        {
            string ghtml;
            try
            {
                ghtml = string.Empty;
                // The reader name line is encoded like the other values. The fourth link calls
                // ReaderInfo_DeleteData, and no confirmation step appears in this page itself.
                ghtml = ghtml
                + "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                + GetCSS3 +
                "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>\n    <div class='login_ybook'>\n      <h3>"+HtmlText(pscsetting.ReaderLoginInfo())+"</h3>\n"
                + "      <div style='clear:both;padding-left:25px;padding-top:25px'>\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;' onclick='window.external.ReaderInfo_Detail();'>Thông tin tài khoản</a>\n      </div>\n"
                + "      <div style='clear:both;padding-left:25px;padding-top:25px'>\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;' onclick='window.external.ReaderInfo_CirculationHistories(0);'>Lịch sử mượn trả</a>\n      </div>\n"
                + "      <div style='clear:both;padding-left:25px;padding-top:25px'>\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;' onclick='window.external.ReaderInfo_ChangePass();'>Đổi mật mã</a>\n      </div>\n"
                + "      <div style='clear:both;padding-left:25px;padding-top:25px'>\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;' onclick='window.external.ReaderInfo_DeleteData();'>Xóa toàn bộ dữ liệu</a>\n      </div>" +
                "\n    </div>\n  </div>\n</body>\n</html>";
            }
            catch
            {
                ghtml = HTMLBlank;
            }
            return ghtml;
        }

        /// <summary>
        /// Card details page, built from the first row of the ReaderInfo_Detail table. Each
        /// non-empty field becomes one label and value row in a two-column table.
        /// </summary>
        private string DrawReaderInfoContent_Detail()
        {
            string ghtml;
            try
            {
                ghtml = string.Empty;
                // If this table is null or lacks a column used below, the exception lands in the
                // catch and the whole page becomes HTMLBlank.
                DataTable dtb = OPAC_GetTable(SearchTable.ReaderInfo_Detail);
                ghtml = ghtml
                    + "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                    + GetCSS3 + 
                    "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>\n    <div class='login_ybook'>";

                // With no rows, the page shows only a not-found message. The message is itself a
                // link that calls ReaderInfo_Detail again, so the lookup can be retried.
                if (dtb.Rows.Count == 0)
                {
                    ghtml = ghtml + "\n      <div style='clear:both;padding-left:25px;padding-top:25px'>\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;' onclick='window.external.ReaderInfo_Detail()'>Không tìm thấy thông tin độc giả trong thư viện! Thử lại...</a>\n      </div>";
                }
                else
                {

                    // Only the first row is used; any further rows are ignored.
                    DataRow dtr = dtb.Rows[0];
                    ghtml = ghtml+"\n<div style='clear:both;padding-left:25px;padding-top:25px'>\n      <h3>Thông tin thẻ thư viện</h3>";
                    // td1, td2 and td3 wrap a label and a value into one table row. The label cell
                    // is grey and bold; the value cell is blue and preceded by a colon.
                    string td1 = "<tr><td style='font:18px Arial, Helvetica, sans-serif;color:#626262;font-weight:bold;height:20px'>-&nbsp;";
                    string td2 = "</td><td style='font:18px Arial, Helvetica, sans-serif;color:#000080;height:20px'>&nbsp;:&nbsp;";
                    string td3 = "</td></tr>";
                    ghtml = ghtml + "<table>";
                    // ToString on a DBNull value gives an empty string, so both null and empty
                    // fields are skipped. The row order below fixes the display order.
                    if (dtr["CardNumber"].ToString() != string.Empty) ghtml = ghtml + td1 + "Mã thẻ thư viện" + td2 + HtmlText(dtr["CardNumber"].ToString()) + td3;
                    if (dtr["StudentID"].ToString() != string.Empty) ghtml = ghtml + td1 + "Mã sinh viên" + td2 + HtmlText(dtr["StudentID"].ToString()) + td3;
                    if (dtr["ReaderName"].ToString() != string.Empty) ghtml = ghtml + td1 + "Họ và tên" + td2 + HtmlText(dtr["ReaderName"].ToString()) + td3;
                    if (dtr["GenderName"].ToString() != string.Empty) ghtml = ghtml + td1 + "Giới tính" + td2 + HtmlText(dtr["GenderName"].ToString()) + td3;
                    if (dtr["DateOfBirth"].ToString() != string.Empty) ghtml = ghtml + td1 + "Ngày sinh: " + td2 + HtmlText(dtr["DateOfBirth"].ToString()) + td3;
                    if (dtr["Email"].ToString() != string.Empty) ghtml = ghtml + td1 + "Email" + td2 + HtmlText(dtr["Email"].ToString()) + td3;
                    if (dtr["Phone"].ToString() != string.Empty) ghtml = ghtml + td1 + "Điện thoại" + td2 + HtmlText(dtr["Phone"].ToString()) + td3;
                    if (dtr["Address"].ToString() != string.Empty) ghtml = ghtml + td1 + "Địa chỉ" + td2 + HtmlText(dtr["Address"].ToString()) + td3;
                    // &#47; is an encoded slash, so the label reads as two alternatives separated
                    // by /.
                    if (dtr["DepartmentName"].ToString() != string.Empty) ghtml = ghtml + td1 + "Nhóm&#47;Khoa" + td2 + HtmlText(dtr["DepartmentName"].ToString()) + td3;
                    if (dtr["GroupName"].ToString() != string.Empty) ghtml = ghtml + td1 + "Bộ phận&#47;Lớp" + td2 + HtmlText(dtr["GroupName"].ToString()) + td3;
                    if (dtr["GroupYear"].ToString() != string.Empty) ghtml = ghtml + td1 + "Niên khóa" + td2 + HtmlText(dtr["GroupYear"].ToString()) + td3;
                    if (dtr["RoleName"].ToString() != string.Empty) ghtml = ghtml + td1 + "Đối tượng" + td2 + HtmlText(dtr["RoleName"].ToString()) + td3;
                    if (dtr["ReaderTypeName"].ToString() != string.Empty) ghtml = ghtml + td1 + "Loại thẻ" + td2 + HtmlText(dtr["ReaderTypeName"].ToString()) + td3;
                    if (dtr["GradeName"].ToString() != string.Empty) ghtml = ghtml + td1 + "Trình độ" + td2 + HtmlText(dtr["GradeName"].ToString()) + td3;
                    if (dtr["EndDate"].ToString() != string.Empty) ghtml = ghtml + td1 + "Hạn thẻ" + td2 + HtmlText(dtr["EndDate"].ToString()) + td3;

                    ghtml = ghtml + "</table></div>";

                }

                // These closing tags run in both branches and close the login_ybook div, the
                // wrapper, and the document.
                ghtml = ghtml + "\n    </div>\n  </div>\n</body>\n</html>";
            }
            catch
            {
                ghtml = HTMLBlank;
            }
            return ghtml;
        }

        /// <summary>
        /// Redraws the account content area by page number: 1 is the menu, 2 is the card details, 4
        /// is the change-password page. Any other number leaves the control on about:blank, because
        /// no text is assigned.
        /// </summary>
        private void ReDrawReaderInfoContent(int page)
        {
            try
            {
                this.wbr_Books.Refresh();
                this.wbr_Books.Navigate("about:blank");
                this.wbr_Books.ObjectForScripting = new ScriptManager(this);
                if (page == 1) this.wbr_Books.DocumentText = DrawReaderInfoContent();
                else if (page == 2) this.wbr_Books.DocumentText = DrawReaderInfoContent_Detail();
                else if (page == 4) this.wbr_Books.DocumentText = DrawChangePassContent();
            }
            catch { }
        }

        /// <summary>
        /// First page of the circulation history: view tabs, a total count, the rows loaded so far
        /// sorted by Sort, and a "more" link while fewer rows are loaded than the total.
        /// </summary>
        private string DrawReaderInfoContent_CirculationHistory()
        {
            string ghtml;
            try
            {
                ghtml = string.Empty;
                ghtml = ghtml
                    + "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
                    + GetCSS3
                    + "\n</head>\n<body oncontextmenu='return false;'>\n  <div class='wrapper'>";

                // The tabs pass 0, 2, 4 and 5 to ReaderInfo_CirculationHistories. The numbers are
                // only handed on to the host, which chooses the data. The div opened here is
                // closed near the end of the method.
                ghtml = ghtml + "\n<div style='clear:both;padding-left:25px;padding-top:25px'>\n"+
                    "<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#008000;' onclick='window.external.ReaderInfo_CirculationHistories(0)'>Sách còn nợ</a>\n&nbsp;&nbsp;|&nbsp;&nbsp;"
                    + "<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#008000;' onclick='window.external.ReaderInfo_CirculationHistories(2)'>Lịch sử mượn trả</a>\n"
                    + "&nbsp;&nbsp;|&nbsp;&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#008000;' onclick='window.external.ReaderInfo_CirculationHistories(4)'>Tài liệu số Đang mượn</a>"
                    + "\n&nbsp;&nbsp;|&nbsp;&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#008000;' onclick='window.external.ReaderInfo_CirculationHistories(5)'>Lịch sử mượn trả Tài liệu số</a><br/><br/>";

                // The total comes from a stored value and not from counting rows, so it can exceed
                // the rows loaded. For example, it can show 25 while only 10 rows are in the
                // table.
                int total = OPAC_GetIntValue(SearchItem.CirculationHistory_Total);
                ghtml = ghtml + "<span style='font:13px Arial, Helvetica, sans-serif;color:#ea0000;'>Tổng cộng có "+total.ToString() +" lượt</span><br/>";

                DataTable dtb = OPAC_GetTable(SearchTable.CirculationHistory);

                // The empty-table message is used even when total is non-zero, since it tests only
                // the loaded rows.
                if (dtb.Rows.Count > 0)
                {
                    ghtml = ghtml + "<table>";
                    DataView dtview = new DataView(dtb);
                    // Rows are ordered by the numeric Sort column, which each item also uses for
                    // its displayed number.
                    dtview.Sort = "Sort";
                    foreach (DataRowView dr in dtview)
                    {
                       ghtml=ghtml+HtmlCirculationHistoryItem(dr.Row);
                         
                    }

                    ghtml = ghtml + "</table>";
                    // Example: with a total of 25 and 10 loaded rows, the link is added. When the
                    // two are equal it is left out and no further page can be requested.
                    if (OPAC_GetIntValue(SearchItem.CirculationHistory_Total) > 0 && dtb.Rows.Count < OPAC_GetIntValue(SearchItem.CirculationHistory_Total))
                    {
                        // The pnNextRecords div and the pnEndNextRecords marker that follows it
                        // are the anchors the incremental redraw searches for. Their exact text
                        // must match the strings searched there.
                        ghtml = ghtml + "<div class='tt_sach' id='pnNextRecords'>"
                        + "  <div class='name_sach'>"
                        + "    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.ReaderInfo_CirculationHistoriesNext()'><i>Xem tiếp...</i></a>";
                        ghtml = ghtml + "  </div>";
                        ghtml = ghtml + "</div><div id='pnEndNextRecords'/>";
                    }
                } else ghtml = ghtml + "<br/><span style='font:13px Arial, Helvetica, sans-serif;color:#ea0000;'><i>Bạn không nợ cuốn nào...</i></span>";

                
                ghtml = ghtml + "</div>";
                ghtml = ghtml + "\n  </div>\n</body>\n</html>";
            }
            catch
            {
                ghtml = HTMLBlank;
            }
            return ghtml;
        }

        /// <summary>
        /// Extends or reloads the circulation history. A positive fromIndex appends rows to the
        /// current page; zero or less redraws it from scratch. The host calls this with the index
        /// of the first row not yet shown.
        /// </summary>
        public void ReDrawReaderInfoContent_CirculationHistory(int fromIndex)
        {
            try
            {
                if (fromIndex > 0)
                {
                    // The current page text is the starting point, so the rows already shown are
                    // kept and not rebuilt.
                    string body = wbr_Books.DocumentText;
                    DataTable dtb = OPAC_GetTable(SearchTable.CirculationHistory);

                    string ghtml=string.Empty;
                    ghtml = ghtml + "<table>";
                    DataView dtview = new DataView(dtb);
                    dtview.Sort = "Sort";
                    // Only rows with Sort at or above fromIndex are rendered. For example,
                    // fromIndex 10 renders Sort 10, 11 and so on, assuming earlier rows are
                    // already on the page.
                    dtview.RowFilter = "Sort >= " + fromIndex.ToString();
                    foreach (DataRowView dr in dtview)
                    {
                        ghtml = ghtml + HtmlCirculationHistoryItem(dr.Row);

                    }

                    ghtml = ghtml + "</table>";
                    // dtb.Rows.Count counts all loaded rows, not just the filtered ones. So with a
                    // total of 25 and 20 loaded, a new more link is added; at 25 it is not.
                    if (OPAC_GetIntValue(SearchItem.CirculationHistory_Total) > 0 && dtb.Rows.Count < OPAC_GetIntValue(SearchItem.CirculationHistory_Total))
                    {
                        ghtml = ghtml + "<div class='tt_sach' id='pnNextRecords'>"
                        + "  <div class='name_sach'>"
                        + "    <a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#ea0000;' onclick='window.external.ReaderInfo_CirculationHistoriesNext()'><i>Xem tiếp...</i></a>";
                        ghtml = ghtml + "  </div>";
                        ghtml = ghtml + "</div><div id='pnEndNextRecords'/>";
                    }

                    // The more link found here is the spot where the new rows go. If the markers
                    // are missing, a warning is shown and the page is left unchanged.
                    int start = body.IndexOf("<div class='tt_sach' id='pnNextRecords'>");
                    if (start < 0) { ValriviaMessage.ShowWarning("Not found index 1!"); return; }
                    // The end search starts at start, so it finds the marker that closes this
                    // link. The cut runs up to that marker but does not include it, so the old end
                    // marker stays in place after the inserted text.
                    int end = body.IndexOf("<div id='pnEndNextRecords'/>", start);
                    if (end < 0) { ValriviaMessage.ShowWarning("Not found index 2!"); return; }
                    // String.Replace replaces every occurrence of this exact text in the page, not
                    // only the one found at position start.
                    string body1 = body.Replace(body.Substring(start, end - start), ghtml);
                    // Assigning DocumentText reloads the whole page, with the new rows in place of
                    // the old more link.
                    wbr_Books.DocumentText = body1;
                    
                }
                else
                {
                    // The full redraw follows the same blank, scripting object, then text order as
                    // the other ReDraw methods.
                    this.wbr_Books.Refresh();
                    this.wbr_Books.Navigate("about:blank");
                    this.wbr_Books.ObjectForScripting = new ScriptManager(this);
                    this.wbr_Books.DocumentText = DrawReaderInfoContent_CirculationHistory();
                }
            }
            catch { }
        }

        /// <summary>
        /// Renders one history row as a table row: position number and copy ID, title, loan date
        /// with note, and a late fine when present.
        /// </summary>
        private string HtmlCirculationHistoryItem(DataRow dr)
        {
            string ghtml = "";
           
            // An empty PunishAmount means no fine. Convert.ToDecimal parses with the current
            // culture, and text it cannot parse throws to the caller.
            decimal fine = 0;
            if (dr["PunishAmount"].ToString() != string.Empty) fine = Convert.ToDecimal(dr["PunishAmount"].ToString());
            // The displayed number is Sort + 1, so Sort 0 shows as "1.". The copy ID is
            // upper-cased before encoding, and the fine line appears only when the amount is above
            // zero.
            ghtml = ghtml + @"<tr><td style='font:18px Arial, Helvetica, sans-serif;color:#626262;height:20px'><span style='color:#0909f7;font-weight:bold;'>" + Convert.ToString(Convert.ToInt32(dr["Sort"].ToString()) + 1) + ".&nbsp;&nbsp;&nbsp;&nbsp;" + HtmlText(dr["CopyID"].ToString().ToUpper()) + "</span><br/>"
                + "<span style='color:#400040;font:17px Arial, Helvetica, sans-serif'>" + HtmlText(dr["Title"].ToString()) + "</span><br/>"
                + "<span style='color:#ff8000;font:15px Arial, Helvetica, sans-serif'>- Ngày mượn: " + HtmlText(dr["LoanDate"].ToString()) + "&nbsp;" + HtmlText(dr["Note"].ToString())
                + (fine > 0 ? "<br/>- Phạt trễ hạn: " + fine.ToString() : "")
                + "</span><br/></td></tr>";
            return ghtml;
        }
    
#endregion
    }
}
