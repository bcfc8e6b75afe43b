/*
 * Shows one catalogue record in a borderless dialog made of three WebBrowser panes, each filled
 * with an HTML string built here. LoadData fetches the record through a frmDataProcess dialog and
 * keeps the returned DataSet in _dsData. It then renders the header, the footer and the content in
 * that order, and all three share the stylesheet from GetCSS3. Links in the pages call back into
 * C# through window.external, which reaches a ScriptManager set as each browser's
 * ObjectForScripting. The footer's borrow or return link runs loanBook or returnBook, which send
 * the change through another frmDataProcess dialog and redraw only the footer.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Data;
using MyOPAC.Data;
using System.Threading;


namespace MyOPAC.Forms
{
	public partial class frmEbookCirculationDetail : Form
	{
		/// <summary>
		/// Record shown by the form. LoadData sets it before the fetch, and ReloadInfo, FillContent
		/// (for the cover file name and control number), FillFooter and loanBook read it back.
		/// </summary>
		public int _recordId = 0;
		/// <summary>
		/// Starts as an empty DataSet and is replaced whole by the fetched one only when the fetch
		/// succeeds. FillContent reads table RecordInfo from it, and the script handlers read
		/// RecordDocuments.
		/// </summary>
		private DataSet _dsData = new DataSet();
		/// <summary>
		/// Static handle to the most recently constructed instance. returnBook and loanBook read
		/// _dsData and _recordId and call FillFooter through it rather than through their own form
		/// reference, so with two open forms they act on the newer one.
		/// </summary>
		public static frmEbookCirculationDetail me;
		public frmEbookCirculationDetail()
		{
			InitializeComponent();
			me = this;
		}
		/// <summary>
		/// Builds the shared stylesheet afresh on every read, so image URLs point at the layout
		/// folder under Application.StartupPath and several sizes follow wbr_Content's current
		/// width. With the designer width of 500, the logo gets padding-left 500/2-100 = 150px and
		/// bg_button gets a 400px background inside a 430px box. Because wbr_Content is anchored on
		/// all sides, a resized form gives other numbers on the next fill.
		/// </summary>
		string GetCSS3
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
 .logo{float:left;padding-left:" + Convert.ToString(wbr_Content.Width/2 - 100) + @"px;padding-top:5px;}
 .menu{float:right;margin-right:10px;margin-top:8px;}
 .noidung{float:left;padding-left:10px;padding-right:10px;padding-bottom:30px;}
 .title_book{width:75%;font:16px Arial, Helvetica, sans-serif;font-weight:bold;color:#333333;margin-top:10px;}
 .tacgia{font:12px Arial, Helvetica, sans-serif;color:#333333;margin-top:5px;}
 .img_book{width:20%;padding-top:20px;padding-bottom:20px;}
 .info_book{padding-left:10px;}
 .info_book p{font:14px Arial, Helvetica, sans-serif;color:#333;line-height:20px;}
 .login_ybook{float:left;padding:10px 10px;}
 .login_ybook h3{font:30px Arial, Helvetica, sans-serif;font-weight:bold;padding-top:30px;padding-bottom:20px;}
 .login_ybook p{font:18px Arial, Helvetica, sans-serif;line-height:35px;color:#333;padding-bottom:20px;}
 .dn_book{background:url(Images/button.png) no-repeat;width:1000px;height:37px;border:0px;}
 .hint{font:30px Arial, Helvetica, sans-serif;padding-top:20px;color:#333;}
 .hint span{font:14px Arial, Helvetica, sans-serif;color:#545353;}
 .bg_button{background:url('file:///" + Application.StartupPath + @"\layout\button_white_1.png') no-repeat;background-size:" + Convert.ToString(wbr_Content.Width - 100) + @"px 100%;width:" + Convert.ToString(wbr_Content.Width - 70) + @"px;background-position: center center;height:43px;margin-left:20px;float:left;border:0px;font:14px Arial, Helvetica, sans-serif;line-height:43px;padding-bottom:10px;}
 .button_left{float:left;}
 .button_content{float:left;background:url('file:///" + Application.StartupPath + @"\layout\button1_content.png') repeat-x;height:29px;text-align:center;padding-top:5px;}
 .button_content a{display:block;font:13px Arial, Helvetica, sans-serif;color:#333;text-align:center;font-weight:bold;}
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
		/// Callers pass the record to show, and ReloadInfo calls this again with the current
		/// _recordId to redraw everything.
		/// </summary>
		public void LoadData(int recordId)
		{
			try
			{
				_recordId = recordId;
				// The record number goes in _num1 and the method name is set before ShowDialog,
				// which blocks until that dialog closes. _submit, _errorMessage and _dsData1 are
				// read from it only after that.
				frmDataProcess process = new frmDataProcess();
				process._num1 = recordId;
				process.CallMethod("GetBookDetail");
				process.ShowDialog();
				process.Dispose();
				if (!process._submit)
					ValriviaMessage.ShowMyError(process._errorMessage);
				else
				{
					// The three fills run only here, on success, so a failed fetch leaves the
					// panes and _dsData as they were.
					_dsData = process._dsData1;
					FillHeader();
					FillFooter();
					FillContent();
				}
			}
			catch
			{
			}
		}


		#region Fill Infomation
		/// <summary>
		/// The header's icons call ReloadInfo and CloseForm through window.external, so the
		/// ScriptManager must be attached before the page text is set.
		/// </summary>
		private void FillHeader()
		{
			try
			{
				string _htmlSource = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
<div class='wrapper'>
  <div class='bg_topic'>
    <div class='home'><a href='javascript:void();' onclick='window.external.ReloadInfo();'><img src='file:///" + Application.StartupPath + @"\layout\cir_info.png'/></a></div>
    <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + "Thông tin tài liệu" + @"</a></div>
    <div class='menu'><a href='javascript:void();' onclick='window.external.CloseForm();'><img src='file:///" + Application.StartupPath + @"\layout\cir_close.png'/></a></div>
  </div>
</div>
</body>
</html";
				// Every pane is filled with the same steps: refresh, navigate to about:blank,
				// attach a fresh ScriptManager for this form, then set DocumentText.
				wbr_Header.Refresh();
				wbr_Header.Navigate("about:blank");
				wbr_Header.ObjectForScripting = new ScriptManager(this);
				wbr_Header.DocumentText = _htmlSource;
				// If the text reads back as an empty document, either an empty string or
				// <HTML></HTML> followed by a NUL, it waits 100 ms, lets queued messages run with
				// DoEvents and repeats the whole sequence once. The second result is not checked.
				if (wbr_Header.DocumentText.Equals("<HTML></HTML>\0") || wbr_Header.DocumentText.Equals(""))
				{
					Thread.Sleep(100);
					Application.DoEvents();
					wbr_Header.Refresh();
					wbr_Header.Navigate("about:blank");
					wbr_Header.ObjectForScripting = new ScriptManager(this);
					wbr_Header.DocumentText = _htmlSource;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Builds the record page from the first row of RecordInfo. If that table or row is
		/// missing, the indexing throws and nothing is written to the pane.
		/// </summary>
		private void FillContent()
		{
			try
			{
				// The cover file name joins the LibraryID setting and the record number: for
				// record 42 it is Images\<LibraryID>_42.jpg under the startup folder.
				string coverImage = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + _recordId.ToString() + ".jpg");
				string htmlSore;
				if (!File.Exists(coverImage))
					coverImage = "file:///" + Application.StartupPath + "\\" + "layout\\no_image.jpg";
				else
					coverImage = "file:///" + Application.StartupPath + "\\" + "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + _recordId.ToString() + ".jpg";
				htmlSore = @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
<div class='wrapper'>
  <div class='noidung'>";
				DataRow row = _dsData.Tables["RecordInfo"].Rows[0];
				htmlSore = htmlSore + @"<div class='img_book'><img src='" + coverImage + @"' style='width:80px;height:120px'/></div>";
				// Every database value goes through HtmlEncode before it enters the markup, so
				// characters such as < or & in a title show as text. The title block is written
				// even when the title is empty.
				htmlSore = htmlSore + @"<div class='title_book'>" + WebUtility.HtmlEncode(row["Title"].ToString()) + @"</div>";
				htmlSore = htmlSore + @"<div class='info_book'><p>";
				// Each optional field adds a line only when its text is non-empty. A DBNull value
				// turns into an empty string through ToString and is skipped as well.
				if (!string.IsNullOrEmpty(row["Author"].ToString())) htmlSore = htmlSore + @"<br/>- Tác giả : " + WebUtility.HtmlEncode(row["Author"].ToString());
				if (!string.IsNullOrEmpty(row["RecordGroupName"].ToString())) htmlSore = htmlSore + @"<br/>- Bộ sưu tập : " + WebUtility.HtmlEncode(row["RecordGroupName"].ToString());
				if (!string.IsNullOrEmpty(row["AuthorMore"].ToString())) htmlSore = htmlSore + @"<br/>- Tác giả bổ sung : " + WebUtility.HtmlEncode(row["AuthorMore"].ToString());
				if (!string.IsNullOrEmpty(row["DeweyCutter"].ToString())) htmlSore = htmlSore + @"<br/>- Xếp giá : " + WebUtility.HtmlEncode(row["DeweyCutter"].ToString());
				if (!string.IsNullOrEmpty(row["Publisher"].ToString())) htmlSore = htmlSore + @"<br/>- Thông tin xuất bản : " + WebUtility.HtmlEncode(row["Publisher"].ToString());
				if (!string.IsNullOrEmpty(row["Descriptions"].ToString())) htmlSore = htmlSore + @"<br/>- Mô tả vật lý : " + WebUtility.HtmlEncode(row["Descriptions"].ToString());
				if (!string.IsNullOrEmpty(row["Specialization"].ToString())) htmlSore = htmlSore + @"<br/>- Ngành học : " + WebUtility.HtmlEncode(row["Specialization"].ToString());
				if (!string.IsNullOrEmpty(row["CurriculumName"].ToString())) htmlSore = htmlSore + @"<br/>- Môn học : " + WebUtility.HtmlEncode(row["CurriculumName"].ToString());
				if (!string.IsNullOrEmpty(row["Subject"].ToString())) htmlSore = htmlSore + @"<br/>- Chủ đề : " + WebUtility.HtmlEncode(row["Subject"].ToString());
				// The control number is always printed, and it comes from _recordId rather than
				// from the row.
				htmlSore = htmlSore + @"<br/>- Số kiểm soát : " + _recordId.ToString();
				if (!string.IsNullOrEmpty(row["Sumarize"].ToString())) htmlSore = htmlSore + @"<br/>- Nội dung :" + WebUtility.HtmlEncode(row["Sumarize"].ToString());
				htmlSore = htmlSore + @"</p></div>";
				htmlSore = htmlSore + @"
  </div>
</div></body></html>";
				wbr_Content.Refresh();
				wbr_Content.Navigate("about:blank");
				wbr_Content.ObjectForScripting = new ScriptManager(this);
				wbr_Content.DocumentText = htmlSore;
				if (wbr_Content.DocumentText.Equals("<HTML></HTML>\0") || wbr_Content.DocumentText.Equals(""))
				{
					Thread.Sleep(100);
					Application.DoEvents();
					wbr_Content.Refresh();
					wbr_Content.Navigate("about:blank");
					wbr_Content.ObjectForScripting = new ScriptManager(this);
					wbr_Content.DocumentText = htmlSore;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Reads the loan state from Documents.GetByRecordId instead of _dsData, so calling it
		/// again after a loan or return shows the new state without fetching the record again.
		/// </summary>
		private void FillFooter()
		{
			try
			{
				string _htmlSource = string.Empty;
				Documents doc = Documents.GetByRecordId(_recordId);
				// When doc.ID is above zero the link calls returnBook and is labelled as a return;
				// otherwise it calls loanBook. The due-date text shows the encoded ReadingTo value
				// and appears only when ReadingEndDate is non-empty.
				_htmlSource = _htmlSource + @"
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
" + GetCSS3 + @"
</head>
<body oncontextmenu='return false;'>
  <div class='wrapper'>
    <div class='footer'>
      <div style='float:left;width:65%;padding-top:10px;'>&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#004080;'>" + (doc.ReadingEndDate != string.Empty ? "Hạn mượn đến " + WebUtility.HtmlEncode(doc.ReadingTo) : "") + @"</a></div>
      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#555500;' onclick='window.external." + (doc.ID > 0?"returnBook":"loanBook") + @"();'>" + (doc.ID > 0 ? "Trả" : "Mượn") + @" sách</a>&nbsp;&nbsp;&nbsp;</p>
    </div>
  </div>
</body>
</html>";
				wbr_Footer.Refresh();
				wbr_Footer.Navigate("about:blank");
				wbr_Footer.ObjectForScripting = new ScriptManager(this);
				wbr_Footer.DocumentText = _htmlSource;
				if (wbr_Footer.DocumentText.Equals("<HTML></HTML>\0") || wbr_Footer.DocumentText.Equals(""))
				{
					Thread.Sleep(100);
					Application.DoEvents();
					wbr_Footer.Refresh();
					wbr_Footer.Navigate("about:blank");
					wbr_Footer.ObjectForScripting = new ScriptManager(this);
					wbr_Footer.DocumentText = _htmlSource;
				}
			}
			catch
			{
			}
		} 
		#endregion

		/// <summary>
		/// Wired to the PreviewKeyDown of all three browsers, so Escape with no modifier keys
		/// closes the form from whichever pane has focus. Shift+Escape or Ctrl+Escape does nothing
		/// here.
		/// </summary>
		private void TestKey(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape) Close();
		}
		/// <summary>
		/// Instances are handed to the browsers as ObjectForScripting, which needs a COM-visible
		/// class. Its public method names are the ones the pages call through window.external, so
		/// renaming one breaks the matching onclick.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(true)]
		public class ScriptManager
		{
			/// <summary>
			/// The form that created this manager; CloseForm and ReloadInfo act through it.
			/// </summary>
			private frmEbookCirculationDetail mForm;
			public ScriptManager(frmEbookCirculationDetail form)
			{
				mForm = form;
			}
			public void CloseForm()
			{
				// This goes through mForm, so it acts on the window whose page was clicked.
				mForm.Close();
			}
			public void ReloadInfo()
			{
				// Runs the full fetch and all three fills again for the same record.
				mForm.LoadData(mForm._recordId);
			}
			public void returnBook()
			{
				try
				{
					// Takes the document from the first RecordDocuments row. With no rows, or an
					// ID of 0, it returns without a message.
					int documentID = 0;
					if (frmEbookCirculationDetail.me._dsData.Tables["RecordDocuments"].Rows.Count > 0)
						documentID = Convert.ToInt32(frmEbookCirculationDetail.me._dsData.Tables["RecordDocuments"].Rows[0]["RecordDocumentID"].ToString());
					if (documentID == 0) return;
					Documents doc = Documents.GetByRecordId(frmEbookCirculationDetail.me._recordId);
					// Returns quietly when doc.ID is 0. The confirmation is asked only when
					// AllowRead is true; with AllowRead false the return goes ahead without
					// asking.
					if (doc.ID == 0 || (doc.AllowRead == true && ValriviaMessage.ShowQuestion("Xác nhận trả tài liệu này ?") == MsgResult.No)) return;
					frmDataProcess process = new frmDataProcess();
					// The document ID goes in _num1 and the record ID taken from doc goes in
					// _num2.
					process._num1 = documentID;
					process._num2 = doc.RecordID;
					process.CallMethod("ReturnEbook");
					process.ShowDialog();
					process.Dispose();
					// On failure _errorMessage is reported, as in loanBook. On success only the
					// footer is redrawn, so the link switches between borrow and return.
					if (process._submit)
					{
						ValriviaMessage.ShowSuccess("Đã trả thành công...");
						frmEbookCirculationDetail.me.FillFooter();
					}
					else if (process._errorMessage != string.Empty)
						ValriviaMessage.ShowMyError(process._errorMessage);
				}
				catch
				{
				}
			}
			/// <summary>
			/// Uses the same document lookup as returnBook, but it always asks for confirmation and
			/// sends the form's own _recordId as _num2.
			/// </summary>
			public void loanBook()
			{
				try
				{
					int documentID = 0;
					if (frmEbookCirculationDetail.me._dsData.Tables["RecordDocuments"].Rows.Count > 0)
						documentID = Convert.ToInt32(frmEbookCirculationDetail.me._dsData.Tables["RecordDocuments"].Rows[0]["RecordDocumentID"].ToString());
					if (documentID == 0) return;
					if (ValriviaMessage.ShowQuestion("Xác nhận mượn tài liệu này ?") == MsgResult.No) return;
					frmDataProcess process = new frmDataProcess();
					process._num1 = documentID;
					process._num2 = frmEbookCirculationDetail.me._recordId;
					process.CallMethod("LoanEbook");
					process.ShowDialog();
					process.Dispose();
					// On failure _errorMessage is shown whether or not it is empty. On success the
					// footer is rebuilt from Documents.GetByRecordId, so its link follows whatever
					// that call now returns.
					if (!process._submit)
						ValriviaMessage.ShowMyError(process._errorMessage);
					else
					{
						ValriviaMessage.ShowSuccess("Tải về hoàn tất");
						frmEbookCirculationDetail.me.FillFooter();
					}
				}
				catch
				{
				}
			}
		}
	}
}
