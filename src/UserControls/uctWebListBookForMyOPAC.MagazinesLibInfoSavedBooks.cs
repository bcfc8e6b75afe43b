using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Net;

using MyOPAC.Data;

namespace MyOPAC.UserControls
{
    public partial class uctWebListBookForMyOPAC : UserControl
    {
        #region DrawMagazinesContent_List
        /// <summary>
        /// Lists magazines from the Magazines_List table, sorted by Title. Any exception gives
        /// HTMLBlank.
        /// </summary>
        private string DrawMagazinesContent_List()
        {
            string html;

            try
            {
                html = string.Empty;

                #region Html
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                #endregion

                #region Content
                DataTable dt = OPAC_GetTable(SearchTable.Magazines_List);

                html += "<div class='loaisach'><div class='loaisach'>";

                // p counts rows in display order, so the shown numbers follow Title order, not the
                // table's row order.
                int p = 0;
                DataView dv = new DataView(dt);
                dv.Sort = "Title";

                foreach (DataRowView row in dv)
                {
                    p++;
                    string MagazineId = row["MagazineID"].ToString();

                    // The thumbnail is looked up as Images\<LibraryID>_M<MagazineID>.jpg beside
                    // the executable. Example: LibraryID 3 and MagazineID 12 give
                    // Images\3_M12.jpg. When the file is missing, layout\no_image.jpg is shown.
                    string imgthumb = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_M" + MagazineId + ".jpg");
                    if (!File.Exists(imgthumb))
                        imgthumb = "file:///" + Application.StartupPath + "\\layout\\no_image.jpg";
                    else
                        imgthumb = "file:///" + Application.StartupPath + "\\Images\\" + Settings.GetSettingValue("LibraryID") + "_M" + MagazineId + ".jpg";

                    html += "<div class='tt_sach' style='height:60px'>";
                    // MagazineID goes into the call without quotes, so it must be a valid
                    // JavaScript literal such as a number.
                    html += "  <div class='img_sach'><a href='javascript:void();' onclick='window.external.Magazines_GetYears(" + MagazineId + ");'><img style='width:92px;height:45px;' src='" + imgthumb + "' /></a></div>";
                    html += "  <div class='name_sach'>";
                    html += "    <a href='javascript:void();' onclick='window.external.Magazines_GetYears(" + MagazineId + ");'>" + Convert.ToString(p) + ". " + WebUtility.HtmlEncode(row["Title"].ToString()) + "</a>";
                    html += "  </div>";
                    html += "</div>";
                }

                html += "</div></div>";
                #endregion

                #region Html
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";
                #endregion

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        /// <summary>
        /// Redraws only the body pane, while header and footer stay as they are. It clears and
        /// binds ObjectForScripting in the same order as FillContent.
        /// </summary>
        private void ReDrawMagazinesContent_List()
        {
            try
            {
                this.wbr_Books.Refresh();
                this.wbr_Books.Navigate("about:blank");
                this.wbr_Books.ObjectForScripting = new ScriptManager(this);
                this.wbr_Books.DocumentText = this.DrawMagazinesContent_List();
            }
            catch
            {
            }
        }
        #endregion

        #region DrawMagazinesContent_Numbers
        /// <summary>
        /// Lists the issues of one magazine, sorted by RowNumber. Thumbnails use the _MD prefix
        /// with MagazineDailyID, for example Images\3_MD40.jpg, so they never clash with the _M
        /// magazine covers.
        /// </summary>
        private string DrawMagazinesContent_Numbers()
        {
            string html;

            try
            {
                html = string.Empty;

                #region Html
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                #endregion

                #region Content
                DataTable dt = OPAC_GetTable(SearchTable.Magazines_Numbers);

                html += "<div class='loaisach'><div class='loaisach'>";

                int p = 0;
                DataView dv = new DataView(dt);
                dv.Sort = "RowNumber";

                foreach (DataRowView row in dv)
                {
                    p++;
                    string MagazineDailyID = row["MagazineDailyID"].ToString();

                    string imgthumb = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_MD" + MagazineDailyID + ".jpg");
                    if (!File.Exists(imgthumb))
                        imgthumb = "file:///" + Application.StartupPath + "\\layout\\no_image.jpg";
                    else
                        imgthumb = "file:///" + Application.StartupPath + "\\Images\\" + Settings.GetSettingValue("LibraryID") + "_MD" + MagazineDailyID + ".jpg";

                    html += "<div class='tt_sach'>";
                    // MagazineDailyID goes into the call without quotes, so it must be a valid
                    // JavaScript literal such as a number.
                    html += "  <div class='img_sach' style='padding-top:4px;width:77px'><a href='javascript:void();' onclick='window.external.Magazines_MagazineContent(" + MagazineDailyID + ");'><img style='width:75px;height:100px;' src='" + imgthumb + "' /></a></div>";
                    html += "  <div class='name_sach' style='margin-left:10px'>";
                    html += "    <a href='javascript:void();' onclick='window.external.Magazines_MagazineContent(" + MagazineDailyID + ");'>Số: " + WebUtility.HtmlEncode(row["MagazineNumber"].ToString()) + "<br/>" + WebUtility.HtmlEncode(row["IssueDate"].ToString()) + "</a>";
                    html += "  </div>";
                    html += "</div>";
                }

                html += "</div></div>";
                #endregion

                #region Html
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";
                #endregion

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        private void ReDrawMagazinesContent_Numbers()
        {
            try
            {
                this.wbr_Books.Refresh();
                this.wbr_Books.Navigate("about:blank");
                this.wbr_Books.ObjectForScripting = new ScriptManager(this);
                this.wbr_Books.DocumentText = this.DrawMagazinesContent_Numbers();
            }
            catch
            {
            }
        }
        #endregion

        #region DrawMagazinesFooter_List
        /// <summary>
        /// The button shows the selected magazine type's name. The default label stays when the
        /// type is 0 or less, when the type table is empty, or when the ID is not found.
        /// </summary>
        private string DrawMagazinesFooter_List()
        {
            string html;

            try
            {
                string magtypeName = "Tất cả";
                int magazineType = OPAC_GetIntValue(SearchItem.Magazines_Types);
                if (magazineType > 0)
                {
                    DataTable dtMagType = OPAC_GetTable(SearchTable.Magazines_Types);
                    if (dtMagType.Rows.Count > 0)
                    {
                        // The filter is built from an int, so it is always a numeric literal. When
                        // several rows match, only the first is used.
                        DataRow[] rowsMT = dtMagType.Select("MagazineTypeID=" + magazineType.ToString());
                        if (rowsMT.Length > 0)
                            magtypeName = rowsMT[0]["MagazineTypeName"].ToString();
                    }
                }

                html = "";
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='footer'>";
                html += "\n      <div style='float:left;width:65%;padding-top:4px;padding-left:10px;'>";
                html += "\n        <div class='button_left'><img src='file:///" + Application.StartupPath + "\\layout\\button1_left.png' /></div>";
                html += "\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.Magazines_SelectType()'>" + WebUtility.HtmlEncode(magtypeName) + "</a></div>";
                html += "\n        <div class='button_right'><img src='file:///" + Application.StartupPath + "\\layout\\button1_right.png' /></div>";
                html += "\n      </div>";
                html += "\n      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(\"http://vendor.example/\");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>";
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        private void ReDrawMagazinesFooter_List()
        {
            try
            {
                this.wbr_Footer.Refresh();
                this.wbr_Footer.Navigate("about:blank");
                this.wbr_Footer.ObjectForScripting = new ScriptManager(this);
                this.wbr_Footer.DocumentText = this.DrawMagazinesFooter_List();
            }
            catch
            {
            }
        }
        #endregion

        #region DrawMagazinesFooter_Years
        /// <summary>
        /// Footer for the years step: a back button and the selected year. The year is an int, so
        /// it needs no encoding.
        /// </summary>
        private string DrawMagazinesFooter_Years()
        {
            try
            {
                int magazineyear = OPAC_GetIntValue(SearchItem.Magazines_Year);

                return "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">" +
                       "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />" +
                       "\n" + this.GetCSS3 +
                       "\n</head>" +
                       "\n<body oncontextmenu='return false;'>" +
                       "\n  <div class='wrapper'>" +
                       "\n    <div class='footer'>" +
                       "\n      <div style='float:left;width:65%;padding-top:4px;padding-left:10px;'>" +
                       "\n        <div class='button_left'><img src='file:///" + Application.StartupPath + "\\layout\\button1_left.png' /></div>" +
                       "\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.Magazines_ReloadList()'>Trở về</a></div>" +
                       "\n        <div class='button_right'><img src='file:///" + Application.StartupPath + "\\layout\\button1_right.png' /></div>" +
                       "\n        <div class='button_left'><img src='file:///" + Application.StartupPath + "\\layout\\button1_left.png' /></div>" +
                       "\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.Magazines_SelectYear()'>Năm: " + magazineyear.ToString() + "</a></div>" +
                       "\n        <div class='button_right'><img src='file:///" + Application.StartupPath + "\\layout\\button1_right.png' /></div>" +
                       "\n      </div>" +
                       "\n      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(\"http://vendor.example/\");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>" +
                       "\n    </div>" +
                       "\n  </div>" +
                       "\n</body>" +
                       "\n</html>";
            }
            catch
            {
                return HTMLBlank;
            }
        }
        private void ReDrawMagazinesFooter_Years()
        {
            try
            {
                this.wbr_Footer.Refresh();
                this.wbr_Footer.Navigate("about:blank");
                this.wbr_Footer.ObjectForScripting = new ScriptManager(this);
                this.wbr_Footer.DocumentText = this.DrawMagazinesFooter_Years();
            }
            catch
            {
            }
        }
        #endregion

        #region DrawLibInfoHeader
        /// <summary>
        /// The title comes from the function row matching the name of _viewtype. The right icon
        /// calls LibInfo_Reload instead of logging out.
        /// </summary>
        private string DrawLibInfoHeader()
        {
            string html;

            try
            {
                html = string.Empty;

                #region Html
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='bg_topic'>";
                html += "\n      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + "\\layout\\home.png'/></a></div>";
                html += "\n      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay + "</a></div>";
                html += "\n      <div class='menu'><a href='javascript:void();' onclick='window.external.LibInfo_Reload();'><img src='file:///" + Application.StartupPath + "\\layout\\cir_refresh.png'/></a></div>";
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";
                #endregion

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        #endregion

        #region DrawLibInfoContent
        /// <summary>
        /// Entry page of the library info view. ReDrawLibInfoContent draws it when given page 1.
        /// </summary>
        private string DrawLibInfoContent()
        {
            string html;

            try
            {
                html = string.Empty;

                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='login_ybook'>";
                html += "\n      <h3>" + Settings.GetSettingValue("LibraryName") + " (" + Settings.GetSettingValue("LibraryAlias") + ")</h3>";
                html += "\n      <div style='clear:both;padding-left:25px;padding-top:25px'>";
                html += "\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;' onclick='window.external.LibInfo_Campus();'>Danh sách cơ sở</a>";
                html += "\n      </div>";
                html += "\n      <div style='clear:both;padding-left:25px;padding-top:10px'>";
                html += "\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;' onclick='window.external.LibInfo_Inventories();'>Danh sách kho phục vụ</a>";
                html += "\n      </div>";
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }

        private string DrawLibInfoContent_Campus()
        {
            string html;

            try
            {
                html = string.Empty;

                DataTable dt = OPAC_GetTable(SearchTable.LibInfo_Campus);

                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='login_ybook'>";
                // An empty campus table still gives a page with the library heading and no
                // entries.
                html += "\n      <h3>" + Settings.GetSettingValue("LibraryName") + " (" + Settings.GetSettingValue("LibraryAlias") + ")</h3>";
                foreach (DataRow row in dt.Rows)
                {
                    html += "\n      <div style='clear:both;padding-left:25px;padding-top:25px'>";
                    html += "\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;'>" + WebUtility.HtmlEncode(row["CampusName"].ToString()) + "</a>";
                    html += "\n        <br/>- Địa chỉ: " + WebUtility.HtmlEncode(row["Address"].ToString());
                    html += "\n      </div>";
                }
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }

        private string DrawLibInfoContent_Inventories()
        {
            string html;

            try
            {
                html = string.Empty;

                DataTable dt = OPAC_GetTable(SearchTable.LibInfo_Inventories);

                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='login_ybook'>";
                html += "\n      <h3>" + Settings.GetSettingValue("LibraryName") + " (" + Settings.GetSettingValue("LibraryAlias") + ")</h3>";
                foreach (DataRow row in dt.Rows)
                {
                    html += "\n      <div style='clear:both;padding-left:25px;padding-top:25px'>";
                    html += "\n        <a href='javascript:void();' style='font:16px Arial, Helvetica, sans-serif;color:#2a84c8;text-decoration:none;font-weight:bold;'>" + WebUtility.HtmlEncode(row["InventoryName"].ToString()) + "</a>";

                    // A CampusName of "-" counts as no campus and is left out, the same as an
                    // empty one.
                    if (row["CampusName"].ToString() != string.Empty && row["CampusName"].ToString() != "-")
                        html += "\n<br/>- Cơ sở: " + WebUtility.HtmlEncode(row["CampusName"].ToString());

                    // Each detail line is added only when its field is non-empty, so a row may
                    // show just its inventory name.
                    if (row["Location"].ToString() != string.Empty)
                        html += "\n<br/>- Vị trí: " + WebUtility.HtmlEncode(row["Location"].ToString());

                    if (row["LoanStatus"].ToString() != string.Empty)
                        html += "\n<br/>- Mô tả: " + WebUtility.HtmlEncode(row["LoanStatus"].ToString());
                    html += "\n      </div>";
                }
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        #endregion

        #region DrawLibInfoFooter
        private string DrawLibInfoFooter()
        {
            string html;

            try
            {
                html = string.Empty;

                #region Html
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='footer'>";
                html += "\n      <div style='float:left;width:65%;padding-top:10px;'>&nbsp;<a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#004080;'>";
                html += HtmlText(pscsetting.ReaderLoginInfo());
                html += "</a></div>";
                html += "\n      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(\"http://vendor.example/\");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>";
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";
                #endregion

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        #endregion

        #region ReDrawLibInfoContent
        /// <summary>
        /// page 1 draws the entry page, 2 the campus list and 3 the inventory list. Any other value
        /// leaves wbr_Books on about:blank, because DocumentText is never set.
        /// </summary>
        private void ReDrawLibInfoContent(int page)
        {
            try
            {
                this.wbr_Books.Refresh();
                this.wbr_Books.Navigate("about:blank");
                this.wbr_Books.ObjectForScripting = new ScriptManager(this);

                if (page == 1)
                    this.wbr_Books.DocumentText = this.DrawLibInfoContent();
                else if (page == 2)
                    this.wbr_Books.DocumentText = this.DrawLibInfoContent_Campus();
                else if (page == 3)
                    this.wbr_Books.DocumentText = this.DrawLibInfoContent_Inventories();
            }
            catch
            {
            }
        }
        #endregion

        #region DrawSavedBooksHeader
        /// <summary>
        /// The title comes from the function row matching the name of _viewtype. The right icon
        /// calls SavedBooks_Reload.
        /// </summary>
        private string DrawSavedBooksHeader()
        {
            string html;

            try
            {
                html = string.Empty;

                #region Html
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='bg_topic'>";
                html += "\n      <div class='home'><a href='javascript:void();' onclick='window.external.BackToMain();'><img src='file:///" + Application.StartupPath + "\\layout\\home.png'/></a></div>";
                html += "\n      <div class='logo' style='padding-top:13px'><a href='javascript:void();' style='font:14px Arial, Helvetica, sans-serif;color:#fff; text-decoration:none; font-weight:bold;'>" + DataSources.GetFunctionById(_viewtype.ToString()).TextDisplay + "</a></div>";
                html += "\n      <div class='menu'><a href='javascript:void();' onclick='window.external.SavedBooks_Reload();'><img src='file:///" + Application.StartupPath + "\\layout\\cir_refresh.png'/></a></div>";
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";
                #endregion

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        #endregion

        #region DrawSavedBooksContent
        /// <summary>
        /// Saved books are read from SavedBooks.GetAll, not from an OPAC table. An empty result
        /// gives a page with only the wrapper.
        /// </summary>
        private string DrawSavedBooksContent()
        {
            string html;

            try
            {
                html = string.Empty;

                #region Html
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                #endregion

                #region Content
                DataTable dt = MyOPAC.Data.SavedBooks.GetAll();

                if (dt.Rows.Count > 0)
                {
                    html += "<div class='loaisach'><div class='loaisach'>";

                    int p = 0;

                    // The default sort is ID descending. "title" and "author" select an ascending
                    // Title or Author sort, and any other value keeps the default.
                    // DrawSavedBooksFooter maps the same values to its label.
                    string sortby = "ID desc";
                    if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("title")) sortby = "Title";
                    else if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("author")) sortby = "Author";

                    DataView dv = new DataView(dt);
                    dv.Sort = sortby;

                    foreach (DataRowView row in dv)
                    {
                        p++;
                        string RecordId = row["RecordID"].ToString();

                        string imgthumb = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + RecordId + ".jpg");
                        if (!File.Exists(imgthumb))
                            imgthumb = "file:///" + Application.StartupPath + "\\layout\\no_image.jpg";
                        else
                            imgthumb = "file:///" + Application.StartupPath + "\\Images\\" + Settings.GetSettingValue("LibraryID") + "_" + RecordId + ".jpg";

                        // GetByRecordId runs once per saved row. A returned ID above 0 marks the
                        // record as borrowed and adds its due date below the title.
                        MyOPAC.Data.Documents doc = MyOPAC.Data.Documents.GetByRecordId(Convert.ToInt32(RecordId));
                        // hasBook is set when InventoryInfo is non-empty, and hasFile when
                        // TotalFiles is above 0. TotalFiles must be an integer string, or the
                        // whole page falls back to HTMLBlank.
                        bool hasBook = row["InventoryInfo"].ToString() != string.Empty;
                        bool hasFile = Convert.ToInt32(row["TotalFiles"].ToString()) > 0;

                        html += "<div class='tt_sach'>";
                        html += "  <div class='img_sach'><a href='javascript:void();' onclick='window.external.SearchBook_Detail(" + RecordId + ");'><img style='width:75px;height:100px;' src='" + imgthumb + "' /></a></div>";
                        html += "  <div class='name_sach'>";
                        // The detail links pass RecordID, while the delete link passes the saved
                        // row's ID. Both go unquoted into the calls, so they must be numeric
                        // literals.
                        html += "    <a href='javascript:void();' onclick='window.external.SearchBook_Detail(" + RecordId + ");'>" + Convert.ToString(p) + ". " + WebUtility.HtmlEncode(row["Title"].ToString()) + (hasFile ? "&nbsp;<img src='file:///" + Application.StartupPath + "\\layout\\havefile.png'/>" : "") + (hasBook ? "&nbsp;<img src='file:///" + Application.StartupPath + "\\layout\\havebook.png'/>" : "") + "</a>&nbsp;<a href='javascript:void();' style='font:11px Arial, Helvetica, sans-serif;color:#ff0000;' onclick='window.external.SavedBook_Delete(" + row["ID"].ToString() + ");'>[xóa]</a>";
                        if (doc.ID > 0)
                        {
                            html += "<p><span style='font:11px Arial, Helvetica, sans-serif;color:#ff0000;'>Đang mượn, hạn trả " + WebUtility.HtmlEncode(doc.ReadingTo) + "</span></p>";
                        }
                        if (row["Author"].ToString() != string.Empty) html += "    <p>Tác giả: " + WebUtility.HtmlEncode(row["Author"].ToString()) + "</p>";
                        if (row["Publisher"].ToString() != string.Empty) html += "    <p>Xuất bản: " + WebUtility.HtmlEncode(row["Publisher"].ToString()) + "</p>";
                        html += "  </div>";
                        html += "</div>";
                    }

                    html += "</div></div>";
                }
                #endregion

                #region Html
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";
                #endregion

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        #endregion

        #region DrawSavedBooksFooter
        /// <summary>
        /// The label must follow the same sort values as DrawSavedBooksContent. Keep both mappings
        /// in step when a sort is added.
        /// </summary>
        private string DrawSavedBooksFooter()
        {
            string html;

            try
            {
                string sortText = "Mới nhất";
                if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("title")) sortText = "Nhan đề";
                else if (OPAC_GetStringValue(SearchItem.SavedBooks_Sort).Equals("author")) sortText = "Tác giả";
 
                html = "";
                html += "\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                html += "\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                html += "\n" + this.GetCSS3;
                html += "\n</head>";
                html += "\n<body oncontextmenu='return false;'>";
                html += "\n  <div class='wrapper'>";
                html += "\n    <div class='footer'>";
                html += "\n      <div style='float:left;width:65%;padding-top:4px;'>";
                html += "\n        <div class='button_left'><img src='file:///" + Application.StartupPath + "\\layout\\button1_left.png' /></div>";
                html += "\n        <div class='button1_content' style='width:150px'><a href='javascript:void();' onclick='window.external.SavedBooks_Sort()'>Sắp xếp : " + sortText + "</a></div>";
                html += "\n        <div class='button_right'><img src='file:///" + Application.StartupPath + "\\layout\\button1_right.png' /></div>";
                html += "\n      </div>";
                html += "\n      <p style='text-align:right'><a href='javascript:void();' style='font:13px Arial, Helvetica, sans-serif;text-decoration:none; color:#9a9a9a;' onclick='window.external.OpenWebsite(\"http://vendor.example/\");'>Phát triển bởi VALRIVIA - 2015</a>&nbsp;&nbsp;&nbsp;</p>";
                html += "\n    </div>";
                html += "\n  </div>";
                html += "\n</body>";
                html += "\n</html>";

                return html;
            }
            catch
            {
                return HTMLBlank;
            }
        }
        #endregion 

        #region ReDrawSavedBooksContent
        /// <summary>
        /// Redraws only the body. The footer's sort label is not updated by this call, so after a
        /// sort change the footer must be redrawn separately.
        /// </summary>
        private void ReDrawSavedBooksContent()
        {
            try
            {
                this.wbr_Books.Refresh();
                this.wbr_Books.Navigate("about:blank");
                this.wbr_Books.ObjectForScripting = new ScriptManager(this);
                this.wbr_Books.DocumentText = this.DrawSavedBooksContent();
            }
            catch
            {
            }
        }
        #endregion
    }
}
