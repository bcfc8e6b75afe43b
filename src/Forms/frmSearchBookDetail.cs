/*
 * Shows the details of one catalog record in a fixed 500x500 borderless dialog built from three
 * stacked WebBrowser panes: header, content and footer. LoadData fetches a DataSet through a modal
 * frmDataProcess running "GetBookDetail", keeps it in _dsData, then builds an HTML string for each
 * pane and assigns it as DocumentText. Links in the pages call window.external, which resolves to
 * the nested ScriptManager; its handlers reach the form through the static me field and run the
 * loan, return, save and delete actions. After each such action the footer is rebuilt so its links
 * match the current Documents and SavedBooks state.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;
using System.Data;
using System.Drawing;
using MyOPAC.Data;
namespace MyOPAC.Forms
{
    /// <summary>
    /// Borderless detail window for one record; every pane's content is generated HTML, and all
    /// user actions come back through ScriptManager rather than through WinForms controls.
    /// </summary>
    public class frmSearchBookDetail : Form
    {
        /// <summary>
        /// Record being shown; LoadData sets it before the fetch, and FillContent, FillFooter and
        /// the ScriptManager handlers all read it.
        /// </summary>
        public int _recordId = 0;
        /// <summary>
        /// Result of the last successful fetch; the code reads the tables "RecordInfo",
        /// "RecordDocuments" and "Inventories" from it, so the fill methods and handlers assume
        /// those tables exist.
        /// </summary>
        private DataSet _dsData = new DataSet();
        /// <summary>
        /// Most recently constructed instance; the ScriptManager handlers use it to reach the form,
        /// so with two detail forms open they act on the newer one.
        /// </summary>
        public static frmSearchBookDetail me;

        private System.ComponentModel.IContainer components = null;
        private WebBrowser wbr_Footer;
        public WebBrowser wbr_Content;
        private WebBrowser wbr_Header;
        private Panel panel1;

        /// <summary>
        /// Sets me after the controls exist, so script callbacks can only reach a fully built form.
        /// </summary>
        public frmSearchBookDetail()
        {
            InitializeComponent();
            me = this;
        }
        #region Header Layout CSS
        /// <summary>
        /// Stylesheet shared by all three panes; it is rebuilt on every read, so the width-based
        /// values follow the current width of wbr_Content.
        /// </summary>
        private string GetCSS3
        {
            get
            {
                string strCSS = "<style type='text/css'>\n" +
                " *{margin:0px; padding:0px;}\n" +
                " body{background:#ececec;}\n" +
                " .wrapper{background:#ececec;}\n" +
                " img{border:0px;}\n" +
                " a{text-decoration:none;}\n" +
                " li{list-style:none;}\n" +
                " .bg_topic{background:url('file:///" + Application.StartupPath + "\\layout\\bg_topic.jpg') repeat-x;height:42px;width:100%;}\n" +
                " .home{float:left;margin-left:10px;margin-top:8px;}\n" +
                " .logo{float:left;padding-left:" + Convert.ToString(wbr_Content.Width / 2 - 100) + "px;padding-top:5px;}\n" +
                " .menu{float:right;margin-right:10px;margin-top:8px;}\n" +
                " .noidung{float:left;padding-left:10px;padding-right:10px;padding-bottom:30px;}\n" +
                " .title_book{width:75%;font:16px Arial, Helvetica, sans-serif;font-weight:bold;color:#333333;margin-top:10px;}\n" +
                " .tacgia{font:12px Arial, Helvetica, sans-serif;color:#333333;margin-top:5px;}\n" +
                " .img_book{width:20%;padding-top:20px;padding-bottom:20px;}\n" +
                " .info_book{padding-left:10px;}\n" +
                " .info_book p{font:14px Arial, Helvetica, sans-serif;color:#333;line-height:20px;}\n" +
                " .login_ybook{float:left;padding:10px 10px;}\n" +
                " .login_ybook h3{font:30px Arial, Helvetica, sans-serif;font-weight:bold;padding-top:30px;padding-bottom:20px;}\n" +
                " .login_ybook p{font:18px Arial, Helvetica, sans-serif;line-height:35px;color:#333;padding-bottom:20px;}\n" +
                " .dn_book{background:url(Images/button.png) no-repeat;width:1000px;height:37px;border:0px;}\n" +
                " .hint{font:30px Arial, Helvetica, sans-serif;padding-top:20px;color:#333;}\n" +
                " .hint span{font:14px Arial, Helvetica, sans-serif;color:#545353;}\n" +
                " .bg_button{background:url('file:///" + Application.StartupPath + "\\layout\\button_white_1.png') no-repeat;background-size:" + Convert.ToString(wbr_Content.Width - 100) + "px 100%;width:" + Convert.ToString(wbr_Content.Width - 70) + "px;background-position: center center;height:43px;margin-left:20px;float:left;border:0px;font:14px Arial, Helvetica, sans-serif;line-height:43px;padding-bottom:10px;}\n" +
                " .button_left{float:left;}\n" +
                " .button_content{float:left;background:url('file:///" + Application.StartupPath + "\\layout\\button1_content.png') repeat-x;height:29px;text-align:center;padding-top:5px;}\n" +
                " .button_content a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;font-weight:bold;}\n" +
                " .button_right{float:left;}\n" +
                " .cb_book{float:left;margin-left:20px;margin-top:13px;margin-right:10px;}\n" +
                " .mor_ybook{width:1244px;margin:0px auto;}\n" +
                " .search_bk{background:url('file:///" + Application.StartupPath + "\\layout\\search_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}\n" +
                " .search_bk:hover{background:url('file:///" + Application.StartupPath + "\\layout\\search_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .mor_ybook a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;line-height:47px;font-weight:bold;}\n" +
                " .mor_ybook a:hover{color:#000000;font-weight:bold;}\n" +
                " .mor_ybook .dn_bk{display:block;font:14px Arial, Helvetica, sans-serif;color:#fff;text-align:center;line-height:47px;font-weight:bold;}\n" +
                " .mor_ybook .dn_bk:hover{color:#fff;font-weight:bold;}\n" +
                " .chuyenmuc_bk{background:url('file:///" + Application.StartupPath + "\\layout\\chuyenmuc_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}\n" +
                " .chuyenmuc_bk:hover{background:url('file:///" + Application.StartupPath + "\\layout\\chuyenmuc_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .gioithieu_bk{background:url('file:///" + Application.StartupPath + "\\layout\\gioithieu_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}\n" +
                " .gioithieu_bk:hover{background:url('file:///" + Application.StartupPath + "\\layout\\gioithieu_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .lienhe_bk{background:url('file:///" + Application.StartupPath + "\\layout\\lienhe_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;margin-bottom:10px;}\n" +
                " .lienhe_bk:hover{background:url('file:///" + Application.StartupPath + "\\layout\\lienhe_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .dangnhap_bk{background:url('file:///" + Application.StartupPath + "\\layout\\dangnhap_1.png') no-repeat;width:1244px;height:47px;margin-top:30px;margin-bottom:20px;}\n" +
                " .dangnhap_bk:hover{background:url('file:///" + Application.StartupPath + "\\layout\\dangnhap_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .search_ybook p{color:#333;font:15px Arial, Helvetica, sans-serif;padding:20px 0px 10px 20px;}\n" +
                " .search_ybook input{float:left;background:url('file:///" + Application.StartupPath + "\\layout\\timsach_1.png') no-repeat;width:50%;height:47px;border:0px;margin-left:10px;margin-bottom:10px;}\n" +
                " .search_ybook a{clear:both;display:block;font:15px Arial, Helvetica, sans-serif;color:#333;font-weight:bold;background:url('file:///" + Application.StartupPath + "\\layout\\timsach_1.png') no-repeat;width:1244px;height:47px;margin-left:10px;text-align:center;line-height:47px;margin-bottom:20px;}\n" +
                " .search_ybook a:hover{color:#000;font-weight:bold;background:url('file:///" + Application.StartupPath + "\\layout\\timsach_2.png') no-repeat;}\n" +
                " .cago_ybook{margin-top:30px;padding-bottom:30px;}\n" +
                " .info_topic{background:url('file:///" + Application.StartupPath + "\\layout\\bg_topic_first.jpg') no-repeat;width:1237px;height:33px;margin:0px auto;}\n" +
                " .info_topic a{font:13px Arial, Helvetica, sans-serif;color:#fff;font-weight:bold;line-height:33px;padding-left:10px;}\n" +
                " .cago_ybook ul li{background:url('file:///" + Application.StartupPath + "\\layout\\bg_cago.jpg') repeat-x;width:100%;height:45px;margin:0px auto;border-left:1px solid #d1d1d1;border-right:1px solid #d1d1d1;}\n" +
                " .cago_ybook ul li a:hover{color:#000000;}\n" +
                " .cago_ybook ul li:hover{background:url('file:///" + Application.StartupPath + "\\layout\\bg_cago_2.jpg') repeat-x;width:1233px;height:45px;margin:0px auto;}\n" +
                " .cago_ybook ul li a{font:13px Arial, Helvetica, sans-serif;color:#292929;padding-left:10px;line-height:45px;}\n" +
                " .cago_ybook ul li a img{float:right;padding-right:10px;padding-top:10px;}\n" +
                " .topic_theloai{background:url('file:///" + Application.StartupPath + "\\layout\\bg_topic_chuyende.jpg') repeat-x;border-left:1px solid #456f9a;border-right:1px solid #456f9a;width:1233px;height:31px;margin:0px auto;}\n" +
                " .topic_theloai a{font:13px Arial, Helvetica, sans-serif;color:#fff;font-weight:bold;line-height:33px;padding-left:10px;}\n" +
                " .ebook{margin-top:20px;margin-left:15px;}\n" +
                " .ebook input{background:url('file:///" + Application.StartupPath + "\\layout\\button_max_2.png') no-repeat;width:408px;height:44px;border:0px;}\n" +
                " .ebook .bg_sach{background:url('file:///" + Application.StartupPath + "\\layout\\button_max_3.png') no-repeat;width:408px;height:44px;color:#fff;}\n" +
                " .ebook input:hover{background:url('file:///" + Application.StartupPath + "\\layout\\button_max_1.png') no-repeat;width:408px;height:44px;color:#000;}\n" +
                " .loaisach{float:left;width:100%;margin-top:10px;border-top:1px solid #cccccc;}\n" +
                " .tt_sach{background:url('file:///" + Application.StartupPath + "\\layout\\bg_info_book.jpg') repeat-x;height:112px;}\n" +
                " .tt_sach:hover{background:#e7e7e7;height:112px;}\n" +
                " .img_sach{margin-left:10px;padding-top:10px;float:left;}\n" +
                " .name_sach{float:left;margin-left:40px;margin-top:10px;}\n" +
                " .name_sach a{font:15px Arial, Helvetica, sans-serif;color:#333;font-weight:bold;}\n" +
                " .name_sach p{font:12px Arial, Helvetica, sans-serif;color:#333;margin-top:5px;}\n" +
                " .tt_sach .arrow{float:right;margin-right:15px;margin-top:45px;}\n" +
                " .next{margin-top:10px;margin-bottom:20px;}\n" +
                " .next .truoc{background:url('file:///" + Application.StartupPath + "\\layout\\truoc.png') no-repeat;width:616px;height:44px;border:0px;margin-left:20px;color:#fff;font:15px Arial, Helvetica, sans-serif;font-weight:bold;}\n" +
                " .next .truoc:hover{background:url('file:///" + Application.StartupPath + "\\layout\\truoc_hover.png') no-repeat;width:616px;height:44px;}\n" +
                " .next .sau{background:url('file:///" + Application.StartupPath + "\\layout\\sau.png') no-repeat;width:616px;height:44px;border:0px;margin-left:8px;color:#fff;font:15px Arial, Helvetica, sans-serif;font-weight:bold;}\n" +
                " .next .sau:hover{background:url('file:///" + Application.StartupPath + "\\layout\\sau_hover.png') no-repeat;width:616px;height:44px;}\n" +
                " .footer{clear:both;background:#ebecec;width:100%;height:42px;border-top:1px solid #b3b3b3;border-bottom:1px solid #b3b3b3;}\n" +
                " .footer p{font:13px Arial, Helvetica, sans-serif;text-align:center;line-height:42px;}</style>";
                return strCSS;
            }
        }
        #endregion

        #region Funtions Definitions
        /// <summary>
        /// Turns a data value into HTML-safe text: Convert.ToString turns null or DBNull into an
        /// empty string, and HtmlEncode escapes markup characters, so "A &amp; B" becomes "A
        /// &amp;amp; B".
        /// </summary>
        private static string HtmlText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Entry point for showing a record, and also what ReloadInfo re-runs. Header, footer and
        /// content are filled only after _dsData has been replaced, because FillFooter and
        /// FillContent read its tables.
        /// </summary>
        public void LoadData(int recordId)
        {
            try
            {
                // Stored before the fetch, so the record id changes even when the fetch fails and
                // the panes still show the earlier record.
                _recordId = recordId;
                // frmDataProcess takes its input through _num1, runs the named method while shown
                // modally, and reports back through _submit, _errorMessage and _dsData1.
                frmDataProcess frm = new frmDataProcess();
                frm._num1 = recordId;
                frm.CallMethod("GetBookDetail");
                // Blocks until the processing dialog closes, so the result fields are final when
                // they are read below.
                frm.ShowDialog();
                frm.Dispose();
                // On failure only the error message is shown; _dsData and all three panes keep
                // their previous content.
                if (!frm._submit) ValriviaMessage.ShowMyError(frm._errorMessage);
                else
                {
                    _dsData = frm._dsData1;
                    FillHeader();
                    FillFooter();
                    FillContent();
                }
            }
            catch { }
        }
        /// <summary>
        /// Hiển thị thông tin tiêu đề
        /// </summary>
        private void FillHeader()
        {
            // Builds the title bar: an image link that calls ReloadInfo, a centered caption, and
            // an image link that calls CloseForm, both through window.external.
            try
            {
                // oncontextmenu returning false blocks the browser's right-click menu in the pane;
                // the same body tag is used in all three panes.
                string strHTML = "\n" +
                "<html xmlns=\"http://www.w3.org/1999/xhtml\">\n" +
                "<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n" +
                GetCSS3 + "\n" +
                "</head>\n" +
                "<body oncontextmenu='return false;'>\n" +
                "<div class='wrapper'>\n" +
                "  <div class='bg_topic'>\n" +
                "    <div class='home'><a href='javascript:void();' onclick='window.external.ReloadInfo();'><img src='file:///" + Application.StartupPath + "\\layout\\cir_info.png'/></a></div>\n" +
                "    <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>Thông tin tài liệu</a></div>\n" +
                "    <div class='menu'><a href='javascript:void();' onclick='window.external.CloseForm();'><img src='file:///" + Application.StartupPath + "\\layout\\cir_close.png'/></a></div>\n" +
                "  </div>\n" +
                "</div>\n" +
                "</body>\n" +
                "</html";
                // Navigates to about:blank and attaches a new ScriptManager before the HTML is
                // assigned, so the links in the new page can reach window.external.
                wbr_Header.Refresh();
                wbr_Header.Navigate("about:blank");
                wbr_Header.ObjectForScripting = new ScriptManager(this);
                wbr_Header.DocumentText = strHTML;
                // If reading DocumentText back gives an empty document ("<HTML></HTML>\0" or ""),
                // the method waits 100 ms, pumps pending messages with DoEvents and assigns the
                // page once more. There is only a single retry, and its result is not checked.
                if (wbr_Header.DocumentText.Equals("<HTML></HTML>\0") || wbr_Header.DocumentText.Equals(""))
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                    wbr_Header.Refresh();
                    wbr_Header.Navigate("about:blank");
                    wbr_Header.ObjectForScripting = new ScriptManager(this);
                    wbr_Header.DocumentText = strHTML;
                }
            }
            catch { }
        }

        /// <summary>
        /// Hiển thị thông tin bên nội dung
        /// </summary>
        private void FillContent()
        {
            try
            {
                // Cover path is Images\<LibraryID>_<recordId>.jpg under the startup folder; for
                // example LibraryID "7" and record 1234 give Images\7_1234.jpg.
                string strImage = Application.StartupPath;
                strImage = Path.Combine(strImage, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + _recordId + ".jpg");

                //Kiểm tra ảnh bìa
                if (!File.Exists(strImage)) strImage = "file:///" + Application.StartupPath + "\\layout\\no_image.jpg";
                else strImage = "file:///" + Application.StartupPath + "\\Images\\" + Settings.GetSettingValue("LibraryID") + "_" + _recordId + ".jpg";

                // The record has digital files when RecordDocuments has any row; this adds an icon
                // after the title and a file-count line at the end.
                Boolean haveDocument = _dsData.Tables["RecordDocuments"].Rows.Count > 0;
                // DataTable.Select filters rows by the expression, so inventories with
                // AvailableCopies 0 and 2 give one match and haveBook is true; if every row has 0,
                // no holdings are listed.
                Boolean haveBook = _dsData.Tables["Inventories"].Select("AvailableCopies > 0").Length > 0;

                string strHTML = "\n" +
                "<html xmlns=\"http://www.w3.org/1999/xhtml\">\n" +
                "<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n" +
                GetCSS3 + "\n" + "</head>\n" +
                "<body oncontextmenu='return false;'>\n" +
                "<div class='wrapper'>\n" +
                "  <div class='noidung'>";

                // Only the first RecordInfo row is used. If the table is empty, the indexer
                // throws, the catch ends the method, and the content pane is left unchanged.
                DataRow drInfo = _dsData.Tables["RecordInfo"].Rows[0];
                strHTML += "<div class='img_book'><img src='" + strImage + "' style='width:80px;height:120px'/></div>";
                // The title is HTML-encoded, and the file and copy icons are appended after it
                // only when the matching flag is set.
                strHTML += "<div class='title_book'>" + HtmlText(drInfo["Title"]) +
                    (haveDocument ? "&nbsp;<img src='file:///" + Application.StartupPath + "\\layout\\havefile.png'/>" : "") +
                    (haveBook ? "&nbsp;<img src='file:///" + Application.StartupPath + "\\layout\\havebook.png'/>" : "") + "</div>";

                strHTML += "<div class='info_book'><p>";
                // Each optional field gets its own line only when its text is non-empty, so
                // missing fields leave no blank labels; every value goes through HtmlText.
                if (!string.IsNullOrEmpty(drInfo["Author"].ToString())) strHTML += "<br/>- Tác giả : " + HtmlText(drInfo["Author"]);
                if (!string.IsNullOrEmpty(drInfo["RecordGroupName"].ToString())) strHTML += "<br/>- Bộ sưu tập : " + HtmlText(drInfo["RecordGroupName"]);
                if (!string.IsNullOrEmpty(drInfo["AuthorMore"].ToString())) strHTML += "<br/>- Tác giả bổ sung : " + HtmlText(drInfo["AuthorMore"]);
                if (!string.IsNullOrEmpty(drInfo["DeweyCutter"].ToString())) strHTML += "<br/>- Xếp giá : " + HtmlText(drInfo["DeweyCutter"]);
                if (!string.IsNullOrEmpty(drInfo["Publisher"].ToString())) strHTML += "<br/>- Thông tin xuất bản : " + HtmlText(drInfo["Publisher"]);
                if (!string.IsNullOrEmpty(drInfo["Descriptions"].ToString())) strHTML += "<br/>- Mô tả vật lý : " + HtmlText(drInfo["Descriptions"]);
                if (!string.IsNullOrEmpty(drInfo["Specialization"].ToString())) strHTML += "<br/>- Ngành học : " + HtmlText(drInfo["Specialization"]);
                if (!string.IsNullOrEmpty(drInfo["CurriculumName"].ToString())) strHTML += "<br/>- Môn học : " + HtmlText(drInfo["CurriculumName"]);
                if (!string.IsNullOrEmpty(drInfo["Subject"].ToString())) strHTML += "<br/>- Chủ đề : " + HtmlText(drInfo["Subject"]);
                // The control-number line is always written and uses _recordId, not a column from
                // the row.
                strHTML += "<br/>- Số kiểm soát : " + _recordId.ToString();
                if (!string.IsNullOrEmpty(drInfo["Sumarize"].ToString())) strHTML += "<br/>- Nội dung :" + HtmlText(drInfo["Sumarize"]);

                // Shows how many RecordDocuments rows exist, not how many are available.
                if (haveDocument) strHTML += "<br/><span style='color:#0000ff;'>- Tài liệu số : " + _dsData.Tables["RecordDocuments"].Rows.Count.ToString() + "</span>";
                if (haveBook)
                {
                    // Once any inventory has copies available, every inventory row is listed as
                    // available/total, including rows with 0 available, for example "2/5" and then
                    // "0/3".
                    foreach (DataRow drInventory in _dsData.Tables["Inventories"].Rows)
                        strHTML += "<br/><span style='color:#0000ff;'>- " + HtmlText(drInventory["InventoryName"]) + " : còn " + HtmlText(drInventory["AvailableCopies"]) + "/" + HtmlText(drInventory["TotalCopies"]) + " cuốn</span>";
                }

                strHTML += "</p></div>";
                strHTML += "\n  </div>\n</div></body></html>";

                // Same load sequence and single empty-document retry as the header pane.
                wbr_Content.Refresh();
                wbr_Content.Navigate("about:blank");
                wbr_Content.ObjectForScripting = new ScriptManager(this);
                wbr_Content.DocumentText = strHTML;

                if (wbr_Content.DocumentText.Equals("<HTML></HTML>\0") || wbr_Content.DocumentText.Equals(""))
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                    wbr_Content.Refresh();
                    wbr_Content.Navigate("about:blank");
                    wbr_Content.ObjectForScripting = new ScriptManager(this);
                    wbr_Content.DocumentText = strHTML;
                }
            }
            catch { }
        }

        /// <summary>
        /// Hiển thị thông tin bên footer
        /// </summary>
        private void FillFooter()
        {
            try
            {
                // Footer layout: a reading-date label on the left and action links on the right
                // whose targets depend on the current loan and saved state.
                string strHTML = string.Empty;

                //Kiem tra trang thai muon
                Documents documents = Documents.GetByRecordId(_recordId);
                //Kiem tra trang thai luu
                SavedBooks savedBooks = SavedBooks.GetByRecordId(_recordId);

                // The left label appears only when documents.ReadingEndDate is non-empty, and its
                // text uses documents.ReadingTo.
                strHTML = strHTML + "\n" +
                "<html xmlns=\"http://www.w3.org/1999/xhtml\">\n" +
                "<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n" +
                GetCSS3 + "\n" +
                "</head>\n" +
                "<body oncontextmenu='return false;'>\n" +
                "  <div class='wrapper'>\n" +
                "    <div class='footer'>\n" +
                "      <div style='float:left;width:65%;padding-top:10px;'>&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#004080;'>" + (documents.ReadingEndDate != string.Empty ? "Hạn mượn đến " + HtmlText(documents.ReadingTo) : "") + "</a></div>\n" +
                "      <p style='text-align:right'>";
                //Văn bản số
                if (_dsData.Tables["RecordDocuments"].Rows.Count > 0)
                {
                    // Added only when the record has digital files: with an existing loan
                    // (documents.ID > 0) the link calls returnBook, otherwise loanBook.
                    strHTML = strHTML + "\n" +
                    "<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#555500;' onclick='window.external." + (documents.ID > 0 ? "returnBook" : "loanBook") + "();'>[" + (documents.ID > 0 ? "Trả" : "Mượn") + " sách]</a>";
                }
                // Always present: if the record is already saved (savedBooks.ID > 0) the link
                // calls deletebook, otherwise savebook, and its caption changes to match.
                strHTML = strHTML + "\n" +
                "<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#555500;' onclick='window.external." + (savedBooks.ID > 0 ? "deletebook" : "savebook") + "();'>[" + (savedBooks.ID > 0 ? "Đã lưu_Nhấn để xóa" : "Lưu thông tin") + "]</a>";
                strHTML += "\n        &nbsp;&nbsp;&nbsp;</p>\n    </div>\n  </div>\n</body>\n</html>";
                // Same load sequence and single empty-document retry as the other panes.
                // FillFooter runs after each action handler, so the links flip once the state
                // changes.
                wbr_Footer.Refresh();
                wbr_Footer.Navigate("about:blank");
                wbr_Footer.ObjectForScripting = new ScriptManager(this);
                wbr_Footer.DocumentText = strHTML;
                if (wbr_Footer.DocumentText.Equals("<HTML></HTML>\0") || wbr_Footer.DocumentText.Equals(""))
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                    wbr_Footer.Refresh();
                    wbr_Footer.Navigate("about:blank");
                    wbr_Footer.ObjectForScripting = new ScriptManager(this);
                    wbr_Footer.DocumentText = strHTML;
                }
            }
            catch { }
        }
        #endregion

        #region ScriptManager
        /// <summary>
        /// Object exposed to page script as window.external; ComVisible(true) is needed for
        /// WebBrowser.ObjectForScripting. Its public method names must match the names used in the
        /// generated onclick attributes, including their letter case.
        /// </summary>
        [ComVisible(true)]
        public class ScriptManager
        {
            private frmSearchBookDetail mForm;

            public ScriptManager(frmSearchBookDetail form)
            {
                mForm = form;
            }
            /// <summary>
            /// Hàm đóng cửa sổ
            /// </summary>
            public void CloseForm()
            {
                // Closes the form stored in the static me field, which the Escape key does as
                // well.
                frmSearchBookDetail.me.Close();
            }
            /// <summary>
            /// Hàm reload thông tin tiêu đề
            /// </summary>
            public void ReloadInfo()
            {
                // Re-runs the whole fetch for the same record, showing the processing dialog again
                // and rebuilding all three panes.
                frmSearchBookDetail.me.LoadData(frmSearchBookDetail.me._recordId);
            }
            /// <summary>
            /// Hàm trả sách
            /// </summary>
            public void returnBook()
            {
                try
                {
                    // Uses the first RecordDocuments row's RecordDocumentID. With no rows, or an
                    // id of 0, the handler returns without doing anything; a non-numeric id throws
                    // and is caught silently.
                    int recordDocumentId = 0;
                    if (frmSearchBookDetail.me._dsData.Tables["RecordDocuments"].Rows.Count > 0)
                        recordDocumentId = Convert.ToInt32(frmSearchBookDetail.me._dsData.Tables["RecordDocuments"].Rows[0]["RecordDocumentID"].ToString());
                    if (recordDocumentId == 0) return;
                    // Re-reads the loan state rather than trusting the footer, so a stale link
                    // does nothing if no loan exists (ID 0).
                    Documents documents = Documents.GetByRecordId(frmSearchBookDetail.me._recordId);
                    // Confirmation is asked only when documents.AllowRead is true; when it is
                    // false the return goes ahead without a prompt.
                    if (documents.ID == 0 || (documents.AllowRead && ValriviaMessage.ShowQuestion("Xác nhận trả tài liệu này ?") == MsgResult.No)) return;
                    frmDataProcess frm = new frmDataProcess();
                    // The return takes the document id plus the RecordID from the loan record,
                    // while loanBook passes the form's _recordId.
                    frm._num1 = recordDocumentId;
                    frm._num2 = documents.RecordID;
                    frm.CallMethod("ReturnEbook");
                    frm.ShowDialog();
                    frm.Dispose();
                    // Only success is reported; when _submit is false nothing is shown and the
                    // footer is not rebuilt.
                    if (frm._submit)
                    {
                        ValriviaMessage.ShowSuccess("Đã trả thành công...");
                        frmSearchBookDetail.me.FillFooter();
                    }
                }
                catch { }
            }
            /// <summary>
            /// Hàm mượn sách
            /// </summary>
            public void loanBook()
            {
                try
                {
                    // Same document-id lookup as returnBook: no document row or an id of 0 means
                    // no action, and the user must confirm before the loan is sent.
                    int RecordDocumentID = 0;
                    if (frmSearchBookDetail.me._dsData.Tables["RecordDocuments"].Rows.Count > 0)
                        RecordDocumentID = Convert.ToInt32(frmSearchBookDetail.me._dsData.Tables["RecordDocuments"].Rows[0]["RecordDocumentID"].ToString());
                    if (RecordDocumentID == 0) return;
                    if (ValriviaMessage.ShowQuestion("Xác nhận mượn tài liệu này ?") == MsgResult.No) return;
                    frmDataProcess frm = new frmDataProcess();
                    frm._num1 = RecordDocumentID;
                    // The record id goes in _num2 next to the document id in _num1 for the
                    // "LoanEbook" call.
                    frm._num2 = frmSearchBookDetail.me._recordId;
                    frm.CallMethod("LoanEbook");
                    frm.ShowDialog();
                    frm.Dispose();
                    // On failure the processing dialog's error is shown; on success the footer is
                    // rebuilt, so the link switches to returnBook.
                    if (!frm._submit) ValriviaMessage.ShowMyError(frm._errorMessage);
                    else
                    {
                        ValriviaMessage.ShowSuccess("Tải về hoàn tất");
                        frmSearchBookDetail.me.FillFooter();
                    }
                }
                catch { }
            }
            /// <summary>
            /// Hàm lưu thông tin sách
            /// </summary>
            public void savebook()
            {
                try
                {
                    // Starts from any existing saved entry for this record, so saving again
                    // updates that entry and does not add a second one.
                    SavedBooks savedBooks = SavedBooks.GetByRecordId(frmSearchBookDetail.me._recordId);
                    if (savedBooks.ID == 0)
                    {
                        // A new entry is built from the first RecordInfo row and gets its ID from
                        // GetNewID; an existing entry keeps its ID.
                        savedBooks = new SavedBooks(frmSearchBookDetail.me._dsData.Tables["RecordInfo"].Rows[0]);
                        savedBooks.ID = SavedBooks.GetNewID();
                    }
                    // LibraryID comes from settings and must parse as an int. If it doesn't, the
                    // exception is caught and shown, and nothing is saved.
                    savedBooks.LibraryID = Convert.ToInt32(Settings.GetSettingValue("LibraryID"));
                    // Reads the reader id from pscsetting._currentReader; if that is null, the
                    // exception is shown by the catch below and nothing is saved.
                    savedBooks.ReaderID = pscsetting._currentReader.ReaderID;
                    // The file count and the holdings snapshot are copied from the current
                    // _dsData, so they reflect the last fetch, not live data.
                    savedBooks.TotalFiles = frmSearchBookDetail.me._dsData.Tables["RecordDocuments"].Rows.Count;
                    string InventoryInfo = string.Empty;
                    // Each inventory row becomes ID#Name#Total#Available, and rows are joined with
                    // "|"; for example rows (1, Main, 5, 2) and (2, Branch, 3, 0) give
                    // "1#Main#5#2|2#Branch#3#0".
                    foreach (DataRow dr in frmSearchBookDetail.me._dsData.Tables["Inventories"].Rows)
                        InventoryInfo += (InventoryInfo == "" ? "" : "|") + dr["InventoryID"].ToString() + "#" + dr["InventoryName"].ToString() + "#" + dr["TotalCopies"].ToString() + "#" + dr["AvailableCopies"].ToString();
                    savedBooks.InventoryInfo = InventoryInfo;
                    // After saving, the footer is rebuilt, so its link now calls deletebook.
                    savedBooks.Save();
                    frmSearchBookDetail.me.FillFooter();
                }
                catch (Exception ex)
                {
                    ValriviaMessage.ShowError(ex.Message);
                }
            }
            /// <summary>
            /// Hàm hủy lưu thông tin sách
            /// </summary>
            public void deletebook()
            {
                try
                {
                    // Deletes only when a saved entry exists (ID > 0), but rebuilds the footer
                    // either way so the link matches the stored state.
                    SavedBooks savedBooks = SavedBooks.GetByRecordId(frmSearchBookDetail.me._recordId);
                    if (savedBooks.ID > 0) SavedBooks.Delete(savedBooks.ID);
                    frmSearchBookDetail.me.FillFooter();
                }
                catch { }
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Wired to the PreviewKeyDown event of all three browsers, because they hold keyboard
        /// focus; Escape without Shift, Ctrl or Alt closes the form.
        /// </summary>
        private void TestKey(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape) Close();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container when there is one, then the base form with its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks header (y 0, height 44), content (y 44, height 413) and footer (y 457, height 41)
        /// in a docked panel. Header and footer have scroll bars turned off and are anchored to the
        /// top and bottom; content is anchored on all sides. Browser shortcuts are turned off in
        /// every pane, and equal minimum and maximum sizes keep the form at 500x500.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbr_Footer = new WebBrowser();
            this.wbr_Content = new WebBrowser();
            this.wbr_Header = new WebBrowser();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbr_Footer
            // 
            this.wbr_Footer.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.wbr_Footer.Location = new Point(0, 457);
            this.wbr_Footer.Margin = new Padding(0);
            this.wbr_Footer.MinimumSize = new Size(20, 20);
            this.wbr_Footer.Name = "wbr_Footer";
            this.wbr_Footer.ScriptErrorsSuppressed = true;
            this.wbr_Footer.ScrollBarsEnabled = false;
            this.wbr_Footer.Size = new Size(498, 41);
            this.wbr_Footer.TabIndex = 3;
            this.wbr_Footer.WebBrowserShortcutsEnabled = false;
            this.wbr_Footer.PreviewKeyDown += new PreviewKeyDownEventHandler(this.TestKey);
            // 
            // wbr_Content
            // 
            this.wbr_Content.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.wbr_Content.Location = new Point(-1, 44);
            this.wbr_Content.MinimumSize = new Size(20, 20);
            this.wbr_Content.Name = "wbr_Content";
            this.wbr_Content.ScriptErrorsSuppressed = true;
            this.wbr_Content.Size = new Size(500, 413);
            this.wbr_Content.TabIndex = 0;
            this.wbr_Content.WebBrowserShortcutsEnabled = false;
            this.wbr_Content.PreviewKeyDown += new PreviewKeyDownEventHandler(this.TestKey);
            // 
            // wbr_Header
            // 
            this.wbr_Header.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.wbr_Header.Location = new Point(-1, 0);
            this.wbr_Header.Margin = new Padding(0);
            this.wbr_Header.MinimumSize = new Size(20, 20);
            this.wbr_Header.Name = "wbr_Header";
            this.wbr_Header.ScriptErrorsSuppressed = true;
            this.wbr_Header.ScrollBarsEnabled = false;
            this.wbr_Header.Size = new Size(499, 44);
            this.wbr_Header.TabIndex = 2;
            this.wbr_Header.WebBrowserShortcutsEnabled = false;
            this.wbr_Header.PreviewKeyDown += new PreviewKeyDownEventHandler(this.TestKey);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Olive;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.wbr_Footer);
            this.panel1.Controls.Add(this.wbr_Content);
            this.panel1.Controls.Add(this.wbr_Header);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(500, 500);
            this.panel1.TabIndex = 5;
            // 
            // frmSearchBookDetail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 500);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(500, 500);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(500, 500);
            this.Name = "frmSearchBookDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Chi tiết tài liệu";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
