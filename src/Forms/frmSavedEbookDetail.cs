/*
 * Shows the details of one saved document in a borderless dialog made of three embedded browser
 * panes: a header, a body and a footer. LoadData reads the record by id, and ReloadContent
 * rebuilds all three panes as HTML strings that share one generated stylesheet. Links in those
 * pages call the nested ScriptManager through window.external. ScriptManager acts on the form held
 * in the static me: it closes it, reloads it, opens the view-mode menu, or returns the document
 * through a modal frmDataProcess. The outcome is left in the public _status, which is set to
 * "read" or "returned" just before the form closes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;

namespace MyOPAC.Forms
{
    public class frmSavedEbookDetail : Form
    {
        /// <summary>
        /// Compared as a string: "1" renders the labelled detail list, and "2" adds nothing to the
        /// body. It is changed only by the two context-menu handlers.
        /// </summary>
        private string _viewMode = "1";
        /// <summary>
        /// Starts as a default record and is replaced by LoadData. ScriptManager reads its ID,
        /// AllowRead, RecordID and RecordDocumentID through me to reload or return the document.
        /// </summary>
        private Data.Documents _docInfo = new Data.Documents();

        /// <summary>
        /// Set by every constructor call, so it always points at the most recently constructed
        /// instance. All ScriptManager callbacks go through it.
        /// </summary>
        public static frmSavedEbookDetail me;
        /// <summary>
        /// Empty until a page button sets it to "read" or "returned" right before Close. Closing
        /// through the close icon or Escape leaves it unchanged.
        /// </summary>
        public string _status = string.Empty;

        public frmSavedEbookDetail()
        {
            InitializeComponent();
            frmSavedEbookDetail.me = this;
        }

        private string GetCSS3
        {
            get
            {
                // With the designer width of 500, .logo gets padding-left 500/2-100 = 150px.
                // .bg_button gets background-size 400px and width 430px.
                return "<style type='text/css'>\n" +
                " *{margin:0px; padding:0px;}\n" +
                " body{background:#ececec;}\n" +
                " .wrapper{background:#ececec;}\n" +
                " img{border:0px;}\n" +
                " a{text-decoration:none;}\n" +
                " li{list-style:none;}\n" +
                " .bg_topic{background:url('file:///" + Application.StartupPath + @"\layout\bg_topic.jpg') repeat-x;height:42px;width:100%;}\n" +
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
                " .bg_button{background:url('file:///" + Application.StartupPath + @"\layout\button_white_1.png') no-repeat;background-size:" + Convert.ToString(wbr_Content.Width - 100) + "px 100%;width:"+Convert.ToString(wbr_Content.Width - 70)+"px;background-position: center center;height:43px;margin-left:20px;float:left;border:0px;font:14px Arial, Helvetica, sans-serif;line-height:43px;padding-bottom:10px;}\n" +
                " .button_left{float:left;}\n" +
                " .button_content{float:left;background:url('file:///" + Application.StartupPath + @"\layout\button1_content.png') repeat-x;height:29px;text-align:center;padding-top:5px;}\n" +
                " .button_content a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;font-weight:bold;}\n" +
                " .button_right{float:left;}\n" +
                " .cb_book{float:left;margin-left:20px;margin-top:13px;margin-right:10px;}\n" +
                " .mor_ybook{width:1244px;margin:0px auto;}\n" +
                " .search_bk{background:url('file:///" + Application.StartupPath + @"\layout\search_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}\n" +
                " .search_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\search_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .mor_ybook a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;line-height:47px;font-weight:bold;}\n" +
                " .mor_ybook a:hover{color:#000000;font-weight:bold;}\n" +
                " .mor_ybook .dn_bk{display:block;font:14px Arial, Helvetica, sans-serif;color:#fff;text-align:center;line-height:47px;font-weight:bold;}\n" +
                " .mor_ybook .dn_bk:hover{color:#fff;font-weight:bold;}\n" +
                " .chuyenmuc_bk{background:url('file:///" + Application.StartupPath + @"\layout\chuyenmuc_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}\n" +
                " .chuyenmuc_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\chuyenmuc_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .gioithieu_bk{background:url('file:///" + Application.StartupPath + @"\layout\gioithieu_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;}\n" +
                " .gioithieu_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\gioithieu_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .lienhe_bk{background:url('file:///" + Application.StartupPath + @"\layout\lienhe_1.png') no-repeat;width:1244px;height:47px;margin-top:10px;margin-bottom:10px;}\n" +
                " .lienhe_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\lienhe_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .dangnhap_bk{background:url('file:///" + Application.StartupPath + @"\layout\dangnhap_1.png') no-repeat;width:1244px;height:47px;margin-top:30px;margin-bottom:20px;}\n" +
                " .dangnhap_bk:hover{background:url('file:///" + Application.StartupPath + @"\layout\dangnhap_2.png') no-repeat;width:1244px;height:47px;}\n" +
                " .search_ybook p{color:#333;font:15px Arial, Helvetica, sans-serif;padding:20px 0px 10px 20px;}\n" +
                " .search_ybook input{float:left;background:url('file:///" + Application.StartupPath + @"\layout\timsach_1.png') no-repeat;width:50%;height:47px;border:0px;margin-left:10px;margin-bottom:10px;}\n" +
                " .search_ybook a{clear:both;display:block;font:15px Arial, Helvetica, sans-serif;color:#333;font-weight:bold;background:url('file:///" + Application.StartupPath + @"\layout\timsach_1.png') no-repeat;width:1244px;height:47px;margin-left:10px;text-align:center;line-height:47px;margin-bottom:20px;}\n" +
                " .search_ybook a:hover{color:#000;font-weight:bold;background:url('file:///" + Application.StartupPath + @"\layout\timsach_2.png') no-repeat;}\n" +
                " .cago_ybook{margin-top:30px;padding-bottom:30px;}\n" +
                " .info_topic{background:url('file:///" + Application.StartupPath + @"\layout\bg_topic_first.jpg') no-repeat;width:1237px;height:33px;margin:0px auto;}\n" +
                " .info_topic a{font:13px Arial, Helvetica, sans-serif;color:#fff;font-weight:bold;line-height:33px;padding-left:10px;}\n" +
                " .cago_ybook ul li{background:url('file:///" + Application.StartupPath + @"\layout\bg_cago.jpg') repeat-x;width:100%;height:45px;margin:0px auto;border-left:1px solid #d1d1d1;border-right:1px solid #d1d1d1;}\n" +
                " .cago_ybook ul li a:hover{color:#000000;}\n" +
                " .cago_ybook ul li:hover{background:url('file:///" + Application.StartupPath + @"\layout\bg_cago_2.jpg') repeat-x;width:1233px;height:45px;margin:0px auto;}\n" +
                " .cago_ybook ul li a{font:13px Arial, Helvetica, sans-serif;color:#292929;padding-left:10px;line-height:45px;}\n" +
                " .cago_ybook ul li a img{float:right;padding-right:10px;padding-top:10px;}\n" +
                " .topic_theloai{background:url('file:///" + Application.StartupPath + @"\layout\bg_topic_chuyende.jpg') repeat-x;border-left:1px solid #456f9a;border-right:1px solid #456f9a;width:1233px;height:31px;margin:0px auto;}\n" +
                " .topic_theloai a{font:13px Arial, Helvetica, sans-serif;color:#fff;font-weight:bold;line-height:33px;padding-left:10px;}\n" +
                " .ebook{margin-top:20px;margin-left:15px;}\n" +
                " .ebook input{background:url('file:///" + Application.StartupPath + @"\layout\button_max_2.png') no-repeat;width:408px;height:44px;border:0px;}\n" +
                " .ebook .bg_sach{background:url('file:///" + Application.StartupPath + @"\layout\button_max_3.png') no-repeat;width:408px;height:44px;color:#fff;}\n" +
                " .ebook input:hover{background:url('file:///" + Application.StartupPath + @"\layout\button_max_1.png') no-repeat;width:408px;height:44px;color:#000;}\n" +
                " .loaisach{float:left;width:100%;margin-top:10px;border-top:1px solid #cccccc;}\n" +
                " .tt_sach{background:url('file:///" + Application.StartupPath + @"\layout\bg_info_book.jpg') repeat-x;height:112px;}\n" +
                " .tt_sach:hover{background:#e7e7e7;height:112px;}\n" +
                " .img_sach{margin-left:10px;padding-top:10px;float:left;}\n" +
                " .name_sach{float:left;margin-left:40px;margin-top:10px;}\n" +
                " .name_sach a{font:15px Arial, Helvetica, sans-serif;color:#333;font-weight:bold;}\n" +
                " .name_sach p{font:12px Arial, Helvetica, sans-serif;color:#333;margin-top:5px;}\n" +
                " .tt_sach .arrow{float:right;margin-right:15px;margin-top:45px;}\n" +
                " .next{margin-top:10px;margin-bottom:20px;}\n" +
                " .next .truoc{background:url('file:///" + Application.StartupPath + @"\layout\truoc.png') no-repeat;width:616px;height:44px;border:0px;margin-left:20px;color:#fff;font:15px Arial, Helvetica, sans-serif;font-weight:bold;}\n" +
                " .next .truoc:hover{background:url('file:///" + Application.StartupPath + @"\layout\truoc_hover.png') no-repeat;width:616px;height:44px;}\n" +
                " .next .sau{background:url('file:///" + Application.StartupPath + @"\layout\sau.png') no-repeat;width:616px;height:44px;border:0px;margin-left:8px;color:#fff;font:15px Arial, Helvetica, sans-serif;font-weight:bold;}\n" +
                " .next .sau:hover{background:url('file:///" + Application.StartupPath + @"\layout\sau_hover.png') no-repeat;width:616px;height:44px;}\n" +
                " .footer{clear:both;background:#ebecec;width:100%;height:42px;border-top:1px solid #b3b3b3;border-bottom:1px solid #b3b3b3;}\n" +
                " .footer p{font:13px Arial, Helvetica, sans-serif;text-align:center;line-height:42px;}</style>";
            }
        }

        /// <summary>
        /// If the Documents constructor throws, the exception is swallowed, _docInfo keeps its
        /// previous record and nothing is re-rendered.
        /// </summary>
        public void LoadData(int docId)
        {
            try
            {
                _docInfo = new Data.Documents(docId);
                                
                ReloadContent();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three panes are independent pages; the footer is built before the content. Each Fill
        /// method swallows its own errors, so one failing pane does not stop the others.
        /// </summary>
        public void ReloadContent()
        {
            FillHeader();
            FillFooter();
            FillContent();
        }

        private void FillHeader()
        {
            try
            {
                // The header links call ReloadInfo, ChangeViewMode and CloseForm on ScriptManager
                // by name, so renaming those methods breaks the icons. oncontextmenu returning
                // false suppresses the browser's own right-click menu.
                string _Content = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
<div class='wrapper'>
  <div class='bg_topic'>
    <div class='home'><a href='javascript:void();' onclick='window.external.ReloadInfo();'><img src='file:///" + Application.StartupPath + @"\layout\cir_info.png'/></a></div>
    <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>Thông tin tài liệu</a></div>
    <div class='menu'>
      <a href='javascript:void();' onclick='window.external.ChangeViewMode();'><img src='file:///" + Application.StartupPath + @"\layout\cir_list.png'/></a>
      <a href='javascript:void();' onclick='window.external.CloseForm();'><img src='file:///" + Application.StartupPath + @"\layout\cir_close.png'/></a>
    </div>
  </div>
</div>
</body>
</html";

                // The pane is first reset to about:blank, and the scripting object is attached
                // before the new DocumentText is assigned, so that window.external resolves in the
                // page that loads.
                wbr_Header.Refresh();
                wbr_Header.Navigate("about:blank");
                wbr_Header.ObjectForScripting = new ScriptManager(this);                
                wbr_Header.DocumentText = _Content;
                                
                // Reading back "<HTML></HTML>\0" or an empty string means the new text has not
                // taken yet. In that case the code waits 100 ms, pumps messages and repeats the
                // whole sequence exactly once; a second failure is not checked.
                if (wbr_Header.DocumentText.Equals("<HTML></HTML>\0") || wbr_Header.DocumentText.Equals(""))
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                    wbr_Header.Refresh();
                    wbr_Header.Navigate("about:blank");
                    wbr_Header.ObjectForScripting = new ScriptManager(this);
                    wbr_Header.DocumentText = _Content;                    
                }
            }
            catch
            {
            }
        }

        private void FillContent()
        {
            try
            {
                string _imgPath = Application.StartupPath;
                _imgPath = System.IO.Path.Combine(_imgPath, "Images\\" + Data.Settings.GetSettingValue("LibraryID") + "_" + _docInfo.RecordID.ToString() + ".jpg");
                if (!File.Exists(_imgPath)) _imgPath = "file:///" + Application.StartupPath + @"\layout\no_image.jpg";
                else _imgPath = "file:///" + Application.StartupPath + "\\Images\\" + Data.Settings.GetSettingValue("LibraryID") + "_" + _docInfo.RecordID.ToString() + ".jpg";

                string _Content = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
<div class='wrapper'>
  <div class='noidung'>";
                                      

                // In mode "2" the branch is empty, so the body holds only the wrapper plus the
                // due-date line below.
                if (_viewMode == "1")
                {                    
                    _Content = _Content + "<div class='img_book'><img src='" + _imgPath + "' style='width:80px;height:120px'/></div>";
                    _Content = _Content + "<div class='title_book'>" + HtmlText(_docInfo.Marc_Title) + "</div>";                    
                    _Content = _Content + "<div class='info_book'><p>";

                    // Each optional field adds a labelled line only when it is non-empty, in a
                    // fixed order. All values pass through HtmlText, so markup characters in
                    // catalogue data show as text.
                    if (!string.IsNullOrEmpty(_docInfo.Marc_Author)) _Content = _Content + "<br/>- Tác giả : " + HtmlText(_docInfo.Marc_Author);
                    if (!string.IsNullOrEmpty(_docInfo.Marc_AuthorMore)) _Content = _Content + "<br/>- Tác giả bổ sung : " + HtmlText(_docInfo.Marc_AuthorMore);                    
                    if (!string.IsNullOrEmpty(_docInfo.Marc_DeweyCutter)) _Content = _Content + "<br/>- Xếp giá : " + HtmlText(_docInfo.Marc_DeweyCutter);
                    if (!string.IsNullOrEmpty(_docInfo.Marc_Publisher)) _Content = _Content + "<br/>- Thông tin xuất bản : " + HtmlText(_docInfo.Marc_Publisher);
                    if (!string.IsNullOrEmpty(_docInfo.Marc_Descriptions)) _Content = _Content + "<br/>- Mô tả vật lý : " + HtmlText(_docInfo.Marc_Descriptions);                    
                    if (!string.IsNullOrEmpty(_docInfo.Marc_Specialization)) _Content = _Content + "<br/>- Ngành học : " + HtmlText(_docInfo.Marc_Specialization);
                    if (!string.IsNullOrEmpty(_docInfo.Marc_CurriculumName)) _Content = _Content + "<br/>- Môn học : " + HtmlText(_docInfo.Marc_CurriculumName);                    
                    if (!string.IsNullOrEmpty(_docInfo.Marc_Subject)) _Content = _Content + "<br/>- Chủ đề : " + HtmlText(_docInfo.Marc_Subject);

                    // The record ID line is always written, even when RecordID is empty.
                    _Content = _Content + "<br/>- Số kiểm soát : " + HtmlText(_docInfo.RecordID);
                    if (!string.IsNullOrEmpty(_docInfo.Marc_Sumarize)) _Content = _Content + "<br/>- Nội dung :" + HtmlText(_docInfo.Marc_Sumarize);

                    _Content = _Content + "</p></div>";
                }
                else if (_viewMode == "2")
                {                                        
                }

                // Sits outside the view-mode branch, so it is appended in both modes whenever
                // ReadingEndDate is non-empty. It displays ReadingTo, not ReadingEndDate.
                if (_docInfo.ReadingEndDate != string.Empty) _Content = _Content + "<br/>- Hạn mượn đến : " + HtmlText(_docInfo.ReadingTo);

                _Content = _Content + @"
  </div>
</div></body></html>";

                wbr_Content.Refresh();
                wbr_Content.Navigate("about:blank");
                wbr_Content.ObjectForScripting = new ScriptManager(this);                
                wbr_Content.DocumentText = _Content;
                                
                if (wbr_Content.DocumentText.Equals("<HTML></HTML>\0") || wbr_Content.DocumentText.Equals(""))
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                    wbr_Content.Refresh();
                    wbr_Content.Navigate("about:blank");
                    wbr_Content.ObjectForScripting = new ScriptManager(this);
                    wbr_Content.DocumentText = _Content;                    
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so null fields render as nothing. For
        /// example, "A &amp; B" becomes "A &amp;amp; B".
        /// </summary>
        private static string HtmlText(object value)
        {
            return System.Net.WebUtility.HtmlEncode(Convert.ToString(value));
        }

        private void FillFooter()
        {
            try
            {
                // The footer holds one or two buttons. They call ReadBook or returnBook on
                // ScriptManager through window.external.
                string _Content = string.Empty;
                _Content = _Content + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='footer'>";

                // The read button appears only when the record allows reading.
                if (_docInfo.AllowRead)
                {
                    // With the designer footer width of 498, the left padding is (498-330)/2 =
                    // 84px by integer division. A footer narrower than 330 gives a negative value.
                    _Content = _Content + @"
      <div style='float:left;padding-top:5px;padding-left:" + Convert.ToString((wbr_Footer.Width - 330) / 2) + @"px;'><div class='button_left'><img src='file:///" + Application.StartupPath + @"\layout\button1_left.png' /></div><div class='button_content' style='width:150px'><a href='javascript:void();' onclick='window.external.ReadBook()'>Đọc sách</a></div><div class='button_right'><img src='file:///" + Application.StartupPath + @"\layout\button1_right.png' /></div></div>";
                }

                // When the read button is present, the return button follows it with a fixed 10px
                // gap. Otherwise it takes the computed padding itself, 84px at a width of 498.
                _Content = _Content + @"
      <div style='float:left;padding-top:5px;padding-left:" + Convert.ToString(_docInfo.AllowRead ? 10 : (wbr_Footer.Width - 330) / 2) + @"px;'><div class='button_left'><img src='file:///" + Application.StartupPath + @"\layout\button1_left.png' /></div><div class='button_content' style='width:150px'><a href='javascript:void();' onclick='window.external.returnBook()'>Trả sách</a></div><div class='button_right'><img src='file:///" + Application.StartupPath + @"\layout\button1_right.png' /></div></div>";

                _Content = _Content + @"
    </div>
  </div>
</body>
</html>";

                // This uses the same reset, attach and single-retry sequence as the header, so the
                // returnBook and ReadBook links resolve.
                wbr_Footer.Refresh();
                wbr_Footer.Navigate("about:blank");
                wbr_Footer.ObjectForScripting = new ScriptManager(this);                
                wbr_Footer.DocumentText = _Content;
                                
                if (wbr_Footer.DocumentText.Equals("<HTML></HTML>\0") || wbr_Footer.DocumentText.Equals(""))
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                    wbr_Footer.Refresh();
                    wbr_Footer.Navigate("about:blank");
                    wbr_Footer.ObjectForScripting = new ScriptManager(this);                    
                    wbr_Footer.DocumentText = _Content;                    
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the content pane is rebuilt; the header and footer stay as they were.
        /// </summary>
        private void mnu_ViewMode1_Click(object sender, EventArgs e) { _viewMode = "1"; FillContent(); }

        private void mnu_ViewMode2_Click(object sender, EventArgs e) { _viewMode = "2"; FillContent(); }

        /// <summary>
        /// Attached to all three browsers' PreviewKeyDown. A plain Escape closes the form, while
        /// Escape with Shift, Ctrl or Alt is ignored.
        /// </summary>
        private void TestKey(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == System.Windows.Forms.Keys.Escape) Close();
        }

        /// <summary>
        /// Disposes the designer container, which holds the context menu, and then lets the Form
        /// base dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header (44 px) sits at the top, the content pane stretches in the middle and the
        /// footer (41 px) stays at the bottom, all inside a panel that fills the form. Browser
        /// shortcuts are off and script errors are suppressed. cms_ViewMode is assigned to no
        /// control, so it appears only when ChangeViewMode shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wbr_Footer = new System.Windows.Forms.WebBrowser();
            this.wbr_Content = new System.Windows.Forms.WebBrowser();
            this.wbr_Header = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cms_ViewMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_ViewMode1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ViewMode2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.cms_ViewMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbr_Footer
            // 
            this.wbr_Footer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wbr_Footer.Location = new System.Drawing.Point(0, 457);
            this.wbr_Footer.Margin = new System.Windows.Forms.Padding(0);
            this.wbr_Footer.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbr_Footer.Name = "wbr_Footer";
            this.wbr_Footer.ScriptErrorsSuppressed = true;
            this.wbr_Footer.ScrollBarsEnabled = false;
            this.wbr_Footer.Size = new System.Drawing.Size(498, 41);
            this.wbr_Footer.TabIndex = 3;
            this.wbr_Footer.WebBrowserShortcutsEnabled = false;
            this.wbr_Footer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(TestKey);
            // 
            // wbr_Content
            // 
            this.wbr_Content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wbr_Content.Location = new System.Drawing.Point(-1, 44);
            this.wbr_Content.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbr_Content.Name = "wbr_Content";
            this.wbr_Content.ScriptErrorsSuppressed = true;
            this.wbr_Content.Size = new System.Drawing.Size(500, 413);
            this.wbr_Content.TabIndex = 0;
            this.wbr_Content.WebBrowserShortcutsEnabled = false;
            this.wbr_Content.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(TestKey);
            // 
            // wbr_Header
            // 
            this.wbr_Header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wbr_Header.Location = new System.Drawing.Point(-1, 0);
            this.wbr_Header.Margin = new System.Windows.Forms.Padding(0);
            this.wbr_Header.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbr_Header.Name = "wbr_Header";
            this.wbr_Header.ScriptErrorsSuppressed = true;
            this.wbr_Header.ScrollBarsEnabled = false;
            this.wbr_Header.Size = new System.Drawing.Size(499, 44);
            this.wbr_Header.TabIndex = 2;
            this.wbr_Header.WebBrowserShortcutsEnabled = false;
            this.wbr_Header.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(TestKey);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Olive;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.wbr_Footer);
            this.panel1.Controls.Add(this.wbr_Content);
            this.panel1.Controls.Add(this.wbr_Header);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 500);
            this.panel1.TabIndex = 6;
            // 
            // cms_ViewMode
            // 
            this.cms_ViewMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ViewMode1,
            this.mnu_ViewMode2});
            this.cms_ViewMode.Name = "cms_ViewMode";
            this.cms_ViewMode.Size = new System.Drawing.Size(167, 70);
            // 
            // mnu_ViewMode1
            // 
            this.mnu_ViewMode1.Name = "mnu_ViewMode1";
            this.mnu_ViewMode1.Size = new System.Drawing.Size(166, 22);
            this.mnu_ViewMode1.Text = "Thông tin tài liệu";
            this.mnu_ViewMode1.Click += new System.EventHandler(this.mnu_ViewMode1_Click);
            // 
            // mnu_ViewMode2
            // 
            this.mnu_ViewMode2.Name = "mnu_ViewMode2";
            this.mnu_ViewMode2.Size = new System.Drawing.Size(166, 22);
            this.mnu_ViewMode2.Text = "Biên mục Marc21";
            this.mnu_ViewMode2.Click += new System.EventHandler(this.mnu_ViewMode2_Click);
            // 
            // frmSavedEbookDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 500);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSavedEbookDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Thông tin tài liệu tải về";
            this.panel1.ResumeLayout(false);
            this.cms_ViewMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private WebBrowser wbr_Footer;
        /// <summary>
        /// Public, and its width feeds the stylesheet sizes for every pane.
        /// </summary>
        public WebBrowser wbr_Content;
        private WebBrowser wbr_Header;
        private Panel panel1;
        private ToolStripMenuItem mnu_ViewMode1;
        private ToolStripMenuItem mnu_ViewMode2;
        /// <summary>
        /// Public so that ScriptManager can show it at the mouse position.
        /// </summary>
        public ContextMenuStrip cms_ViewMode;

        /// <summary>
        /// The WebBrowser control accepts only a COM-visible object for ObjectForScripting. Each
        /// public method here is what window.external.&lt;name&gt; calls from the page HTML. A new
        /// instance is created every time a pane is rendered.
        /// </summary>
        [ComVisibleAttribute(true)]
        public class ScriptManager
        {
            private frmSavedEbookDetail mForm;
            public ScriptManager(frmSavedEbookDetail form) { mForm = form; }

            /// <summary>
            /// Closes without touching _status.
            /// </summary>
            public void CloseForm()
            {                
                frmSavedEbookDetail.me.Close();
            }

            /// <summary>
            /// Fetches the record again by its current ID and rebuilds all three panes. Any error
            /// is swallowed inside LoadData.
            /// </summary>
            public void ReloadInfo()
            {
                frmSavedEbookDetail.me.LoadData(frmSavedEbookDetail.me._docInfo.ID);
            }

            public void returnBook()
            {
                try
                {
                    // An ID of 0 means no record is loaded, so nothing is returned.
                    if (frmSavedEbookDetail.me._docInfo.ID == 0) return;
                    // Confirmation is asked only when the document allows reading. Otherwise the
                    // return proceeds without a prompt.
                    if (frmSavedEbookDetail.me._docInfo.AllowRead && ValriviaMessage.ShowQuestion("Xác nhận trả tài liệu này ?") == MsgResult.No) return;
                    // The return itself runs inside frmDataProcess, which is shown modally.
                    // Success is judged only by its _submit flag after the dialog closes; on
                    // failure its _errorMessage is shown.
                    frmDataProcess _dframe = new frmDataProcess();
                    // The document and record identifiers are passed as the two numeric inputs of
                    // the process form, whose ReturnEbook method does the work.
                    _dframe._num1 = frmSavedEbookDetail.me._docInfo.RecordDocumentID;
                    _dframe._num2 = frmSavedEbookDetail.me._docInfo.RecordID;
                    _dframe.CallMethod("ReturnEbook");
                    _dframe.ShowDialog();
                    // The form is disposed before its _submit and _errorMessage fields are read.
                    // Plain fields stay readable after Dispose.
                    _dframe.Dispose();
                    if (_dframe._submit)
                    {
                        // The success message is shown before _status is set and before the form
                        // closes.
                        ValriviaMessage.ShowSuccess("Trả sách thành công...");
                        frmSavedEbookDetail.me._status = "returned";
                        // On a successful return this form closes.
                        frmSavedEbookDetail.me.Close();
                    }
                    else if (_dframe._errorMessage != string.Empty)
                        ValriviaMessage.ShowMyError(_dframe._errorMessage);
                }
                catch (Exception ex)
                {
                    // Exceptions raised while setting up or running the dialog are shown as a
                    // message, and the detail form stays open.
                    ValriviaMessage.ShowError(ex.Message);
                }
            }

            public void ReadBook()
            {
                // The caller is left to act on "read" after the form closes; this form does not
                // open the book itself.
                frmSavedEbookDetail.me._status = "read";
                frmSavedEbookDetail.me.Close();
            }

            public void ChangeViewMode()
            {                
                // Uses the screen coordinates of the cursor, so the menu opens where the header
                // icon was clicked.
                frmSavedEbookDetail.me.cms_ViewMode.Show(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            }
        }
    }
}
