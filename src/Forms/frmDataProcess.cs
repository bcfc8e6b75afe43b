/*
 * Runs one named server request or local clean-up on a background thread while a small borderless
 * panel with a spinner and a status line stays on screen, and passes inputs and results through
 * public fields. A caller fills the fields a task reads and calls CallMethod with the task's name;
 * that starts timer1 and a thread running the matching worker. Workers post status text in
 * _displayText and set _complete when done; timer1_Tick, on the UI thread, copies the text to the
 * label and closes the form once _complete is set. Server replies go through CheckResult, which
 * turns "[FAIL]" and "[ERROR]" markers into a message and a result code. Success is reported in
 * _submit, failure text in _errorMessage, and the data stays in the result fields.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using MyOPAC.Data;

namespace MyOPAC.Forms
{
    public partial class frmDataProcess : Form
    {
        /// <summary>
        /// Shared between threads: workers write it and timer1_Tick reads it. While it is empty the
        /// label keeps whatever text it already has.
        /// </summary>
        string _displayText = string.Empty;

        #region pram
        /// <summary>
        /// These fields are the inputs and outputs of the workers, and each worker uses its own
        /// subset. For example, SearchBook_Search sends _str1, _str2 and _num1 to _num5, and gets a
        /// value back in _num6 because that field is passed by ref.
        /// </summary>
        public string _startDate = string.Empty;
        public string _endDate = string.Empty;
        public string _str1 = string.Empty;
        public string _str2 = string.Empty;
        public string _str3 = string.Empty;
        public string _str4 = string.Empty;
        public string _str5 = string.Empty;
        public string _str6 = string.Empty;
        public string _str7 = string.Empty;
        public string _str8 = string.Empty;
        /// <summary>
        /// Set by CheckResult, or directly by a worker, when a task fails. Nothing clears it at the
        /// start of a task.
        /// </summary>
        public string _errorMessage = string.Empty;
        public int _num1 = 0; 
        public int _num2 = 0;
        public int _num3 = 0;
        public int _num4 = 0;
        public int _num5 = 0;
        public int _num6 = 0;
        public decimal _dec1 = 0;
        public decimal _dec2 = 0;
        public decimal _dec3 = 0; 
        public string _xmlData = string.Empty; 
        /// <summary>
        /// Main result of most workers. It is replaced by the table the server returns, which is
        /// assigned before that table is checked in some workers, so after a failure it can hold
        /// the error table.
        /// </summary>
        public DataTable _dtData1 = new DataTable();
        public DataTable _dtData2 = new DataTable();        
        public DataTable _dtData3 = new DataTable();
        public DataSet _dsData1 = new DataSet();
        /// <summary>
        /// The only signal that ends the wait: timer1_Tick closes the form once this is true. For
        /// LoanEbook it is set by the download handlers instead of the worker.
        /// </summary>
        private bool _complete = false;
        /// <summary>
        /// True only when a task's success path ran to its end. A FAIL or ERROR reply, an exception
        /// or a failed download leaves it false.
        /// </summary>
        public bool _submit = false;
        public bool _bool1 = false;
        public bool _bool2 = false;
        public bool _bool3 = false;
        public bool _bool4 = false;
        /// <summary>
        /// Read only by webClient_DownloadProgressChanged. While it is true, receiving the full
        /// byte count does not end the form there, and the completed handler decides instead.
        /// </summary>
        public bool _onProgress = false;
        public long _long1 = 0;
        public long _long2 = 0;
        public Byte[] _byte1 = null;
        public ArrayList _arrData = new ArrayList(); 
        /// <summary>
        /// The task name given to CallMethod. It is the key under which CheckResult logs errors,
        /// and it selects the download progress text.
        /// </summary>
        private string _methodName = string.Empty;
        #endregion

        /// <summary>
        /// Thread running the current worker; btn_Cancel_Click checks whether it is still alive.
        /// </summary>
        private Thread mainThread;
        /// <summary>
        /// Form-level client that LoanEbook replaces with a new one for each download.
        /// </summary>
        private WebClient webClient = new WebClient();

        public frmDataProcess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Polls the shared fields. Because it runs on the UI thread, the label update and Close
        /// happen there rather than on the worker thread. No Interval is set, so the WinForms
        /// default of 100 ms applies.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_displayText != string.Empty)
                lbl_ProgressName.Text = _displayText;

            // Checked after the text update, so the last status text is shown before the form
            // closes.
            if (_complete)
                Close();
        }

        /// <summary>
        /// Stops the worker if it is still running, then closes the form. _submit keeps whatever
        /// value it had, which is false unless the task had already succeeded.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (mainThread.IsAlive)
                mainThread.Abort();

            Close();
        }

        /// <summary>
        /// The 10x10 button lies under the picture box, and it is the only control that can take
        /// focus, so pressing Escape is how the user reaches Cancel.
        /// </summary>
        private void btn_Cancel_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Escape counts; Shift+Escape or Ctrl+Escape is ignored.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape)
                btn_Cancel_Click(null, null);
        }

        private void frmDataProcess_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Returns as soon as the thread has started. The caller must set the task's input fields
        /// before calling, because the worker reads them on its own thread.
        /// </summary>
        public void CallMethod(string methodName)
        {
            this._methodName = methodName;
            // The timer starts before the thread does, so polling is already running when the
            // worker posts its first status or finishes.
            timer1.Start();
            switch (methodName)
            {
                #region event
                case "ReaderInfo_CirculationHistory":
                    mainThread = new Thread(new ThreadStart(ReaderInfo_CirculationHistory));
                    break;
                case "ebookcirculation_Search":
                    mainThread = new Thread(new ThreadStart(ebookcirculation_Search));
                    break;
                case "EbookCirculation_YourBooks":
                    mainThread = new Thread(new ThreadStart(EbookCirculation_YourBooks));
                    break;
                case "frmMain_CheckNewVersion":
                    mainThread = new Thread(new ThreadStart(frmMain_CheckNewVersion));
                    break;
                case "frmLogin_Login":
                    // Set directly here because CallMethod runs on the UI thread. The worker below
                    // does not write _displayText.
                    lbl_ProgressName.Text = "Đang kiểm tra tài khoản...";
                    mainThread = new Thread(new ThreadStart(frmLogin_Login));
                    break;              
                case "frmSearchBook_GetDics":
                    mainThread = new Thread(new ThreadStart(frmSearchBook_GetDics));
                    break;
                case "frmSearchBook_GetThesisDics":
                    mainThread = new Thread(new ThreadStart(frmSearchBook_GetThesisDics));
                    break;
                case "GetAllLibraries":
                    mainThread = new Thread(new ThreadStart(GetAllLibraries));
                    break;
                case "GetBookDetail":
                    mainThread = new Thread(new ThreadStart(GetBookDetail));
                    break;      
                case "LibInfo_Campus":
                    mainThread = new Thread(new ThreadStart(LibInfo_Campus));
                    break;
                case "LibInfo_Inventories":
                    mainThread = new Thread(new ThreadStart(LibInfo_Inventories));
                    break;               
                case "LoanEbook":
                    mainThread = new Thread(new ThreadStart(LoanEbook));
                    break;
                case "Magazines_GetTypes":
                    mainThread = new Thread(new ThreadStart(Magazines_GetTypes));
                    break;
                case "Magazines_GetList":
                    mainThread = new Thread(new ThreadStart(Magazines_GetList));
                    break;
                case "Magazines_GetNumbers":
                    mainThread = new Thread(new ThreadStart(Magazines_GetNumbers));
                    break;
                case "Magazines_GetYears":
                    mainThread = new Thread(new ThreadStart(Magazines_GetYears));
                    break;
                case "ReaderInfo_DeleteData":
                    mainThread = new Thread(new ThreadStart(ReaderInfo_DeleteData));
                    break;
                case "ReaderInfo_Detail":
                    mainThread = new Thread(new ThreadStart(ReaderInfo_Detail));
                    break;
                case "ReaderInfo_UpdatePassword":
                    mainThread = new Thread(new ThreadStart(ReaderInfo_UpdatePassword));
                    break;               
                case "ReturnEbook":
                    mainThread = new Thread(new ThreadStart(ReturnEbook));
                    break;        
                case "SearchBook_Search":
                    mainThread = new Thread(new ThreadStart(SearchBook_Search));
                    break;
                case "SearchThesis_Search":
                    mainThread = new Thread(new ThreadStart(SearchThesis_Search));
                    break; 
                default:
                    break; 
                #endregion
            }

            // From here the task runs in parallel with the UI thread. Its results are meant to be
            // read once _complete has closed the form.
            mainThread.Start();
        }

        /// <summary>
        /// On failure it shows the warning and sets _complete itself, so callers only return. The
        /// showMsg argument does not change what happens.
        /// </summary>
        private bool CheckConnection(bool showMsg)
        {
            _displayText = "Đang kiểm tra kết nối...";

            if (!pscsetting.CheckConnection())
            {
                ValriviaMessage.ShowWarning("Không thể kết nối với máy chủ. Vui lòng kiếm tra lại kết nối internet...");
                _complete = true;
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// The server signals a problem by returning a table with an "Exception" column, and only
        /// its first row is read. For example, "[FAIL]Card locked" gives errMsg "Card locked" and
        /// FAIL. Any "[ERROR]" text is logged in full under _methodName, the user gets a generic
        /// message, and the result is ERROR. Any other text is a FAIL with a generic message. A
        /// table without the column is OK, even if it has no rows.
        /// </summary>
        private WebMethodResult CheckResult(DataTable dt, ref string errMsg)
        {
            if (dt.Columns.Contains("Exception"))
            {
                // If the table has the column but no rows, this throws, and the calling worker's
                // catch reports the exception instead.
                DataRow dr = dt.Rows[0];
                // "[FAIL]" is tested first, so a text containing both markers counts as FAIL.
                if (dr["Exception"].ToString().Contains("[FAIL]"))
                {
                    errMsg = dr["Exception"].ToString().Replace("[FAIL]", "");
                    return WebMethodResult.FAIL;
                }
                else if (dr["Exception"].ToString().Contains("[ERROR]"))
                {
                    errMsg = "Lỗi hệ thống!";
                    DataSources.InsertError(_methodName, dr["Exception"].ToString());
                    return WebMethodResult.ERROR;
                }
                else
                {
                    errMsg = "Lỗi không xác định!";
                    return WebMethodResult.FAIL;
                }
            }
            return WebMethodResult.OK;
        }

        /// <summary>
        /// Same markers for services that reply with a plain string. There is no "unknown" branch:
        /// any string without a marker is OK. Replace removes every "[FAIL]" in the text, not just
        /// the first.
        /// </summary>
        private WebMethodResult CheckResult(string data, ref string errMsg)
        {
            if (data.Contains("[FAIL]"))
            {
                errMsg = data.Replace("[FAIL]", "");
                return WebMethodResult.FAIL;
            }
            else if (data.Contains("[ERROR]"))
            {
                errMsg = "Lỗi hệ thống!";
                DataSources.InsertError(_methodName, data);
                return WebMethodResult.ERROR;
            }
            return WebMethodResult.OK;
        }

        #region method
        /// <summary>
        /// Searches e-books, gives each returned row a Sort number, then caches cover images for
        /// the rows that lack them. Results go to _dtData1, and _num3 is written back by the
        /// service.
        /// </summary>
        private void ebookcirculation_Search()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang tìm tài liệu...";
                // Stops .NET from waiting for an HTTP 100-Continue reply before sending a request
                // body. The setting is process-wide, and each worker sets it again before its
                // call.
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetReaderService().Books_SearchEbook1(pscsetting._readerAuthenCode, _str1, _num1, _num2, ref _num3);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }
                _dtData1 = dt;

                // The Sort column is added only when it is missing, so a table that already has
                // one is reused and its values are overwritten by the loop.
                if (!_dtData1.Columns.Contains("Sort"))
                    _dtData1.Columns.Add("Sort", typeof(int));

                // Numbers rows from _num1 upward. With _num1 = 20 and three rows, Sort becomes 20,
                // 21, 22.
                for (int i = 0; i < _dtData1.Rows.Count; i++)
                {
                    _dtData1.Rows[i]["Sort"] = _num1 + i;
                }

                // Covers are fetched only when the WebsiteUrl setting is non-empty. A cover file
                // that already exists on disk is never downloaded again.
                if (!string.IsNullOrEmpty(Settings.GetSettingValue("WebsiteUrl")))
                {
                    _displayText = "Đang tải ảnh bìa...";
                    foreach (DataRow dr2 in _dtData1.Rows)
                    {
                        // For LibraryID 5 and RecordID 123, the file is Images\5_123.jpg under the
                        // startup folder. The library ID keeps covers from different libraries
                        // apart.
                        string path = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + dr2["RecordID"].ToString() + ".jpg");
                        if (File.Exists(path))
                            continue;
                        else
                        {
                            try
                            {
                                WebClient webClient = new WebClient();
                                // The URL is plain concatenation, so WebsiteUrl must end with a
                                // slash. The empty catch lets one missing or failed cover skip
                                // only that row.
                                webClient.DownloadFile(Settings.GetSettingValue("WebsiteUrl") + "zlisimages/BookImages/" + dr2["RecordID"].ToString() + ".jpg", path);
                            }
                            catch { }
                        }
                    }
                }
                // Set only after every cover has been tried, so the caller sees success only once
                // the images are on disk or have been given up on.
                _submit = true;
            }
            catch (Exception ex)
            {
                // Any exception ends up here and then reaches _complete = true below with _submit
                // still false.
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Same flow as ebookcirculation_Search, but limited to the reader whose ReaderID is stored
        /// in Settings. That ID is written there at login.
        /// </summary>
        private void EbookCirculation_YourBooks()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang tìm tài liệu...";
                ServicePointManager.Expect100Continue = false;

                // Convert.ToInt32 throws if ReaderID is missing or not a number, and the catch
                // below reports the error.
                DataTable dt = pscsetting.GetReaderService().Books_SearchReaderEbook1(pscsetting._readerAuthenCode, Convert.ToInt32(Settings.GetSettingValue("ReaderID")), _str1, _num1, _num2, ref _num3);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }
                _dtData1 = dt;

                if (!_dtData1.Columns.Contains("Sort"))
                    _dtData1.Columns.Add("Sort", typeof(int));

                for (int i = 0; i < _dtData1.Rows.Count; i++)
                {
                    _dtData1.Rows[i]["Sort"] = _num1 + i;
                }

                if (!string.IsNullOrEmpty(Settings.GetSettingValue("WebsiteUrl")))
                {
                    _displayText = "Đang tải ảnh bìa...";
                    foreach (DataRow dr2 in _dtData1.Rows)
                    {
                        string path = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + dr2["RecordID"].ToString() + ".jpg");
                        if (File.Exists(path))
                            continue;
                        else
                        {
                            try
                            {
                                WebClient webClient = new WebClient();
                                webClient.DownloadFile(Settings.GetSettingValue("WebsiteUrl") + "zlisimages/BookImages/" + dr2["RecordID"].ToString() + ".jpg", path);
                            }
                            catch { }
                        }
                    }
                }
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Logs in and, on success, stores the reader in Settings and in pscsetting._currentReader.
        /// Later tasks read the ReaderID setting and the current reader's ID and password from
        /// there. It checks the connection and reply markers inline instead of calling
        /// CheckConnection and CheckResult.
        /// </summary>
        private void frmLogin_Login()
        {
            try
            {
                if (!pscsetting.CheckConnection())
                {
                    ValriviaMessage.ShowWarning("Không thể kết nối với máy chủ. Vui lòng kiếm tra lại kết nối internet...");
                    _complete = true;
                    return;
                }

                // The service receives _str2 first and _str1 second.
                DataTable dt = pscsetting.GetReaderService().ReaderLoginWithCardNumber1(pscsetting._readerAuthenCode, _str2, _str1);
                if (dt.Columns.Contains("Exception"))
                {
                    DataRow dr = dt.Rows[0];
                    if (dr["Exception"].ToString().Contains("[FAIL]"))
                    {
                        _errorMessage = dr["Exception"].ToString().Replace("[FAIL]", "");
                        _complete = true;
                        return;
                    }
                    else if (dr["Exception"].ToString().Contains("[ERROR]"))
                    {
                        DataSources.InsertError(_methodName, dr["Exception"].ToString());                        
                        _errorMessage = "Lỗi hệ thống...";
                        _complete = true;
                        return;
                    }
                }

                // The first row of the reply becomes the reader; a reply with no rows throws here
                // and goes to the catch.
                Readers rd = new Readers(dt.Rows[0]);

                // Each setting is written in turn; ReaderID is the value read back by YourBooks,
                // the password change, the history and the detail tasks.
                new Settings("ReaderID", rd.ReaderID.ToString()).Insert();

                new Settings("CardNumber", rd.CardNumber).Insert();

                new Settings("ReaderName", rd.ReaderName).Insert();

                new Settings("ReaderPW", rd.PW).Insert();

                // LoanEbook and ReturnEbook read the reader's ID and password from this object.
                pscsetting._currentReader = rd; 
                _submit = true;
            }
            catch (Exception ex)            
            {
                ValriviaMessage.ShowError(ex.Message);
            }
                 
            _complete = true;            
        }

        /// <summary>
        /// Fetches the latest version record and asks the user whether to take it. Unlike other
        /// tasks, it writes error text to _str2 and the accepted version to _str1.
        /// </summary>
        private void frmMain_CheckNewVersion()
        {                      
            try
            {
                if (!pscsetting.CheckConnection())
                {
                    ValriviaMessage.ShowWarning("Không thể kết nối với máy chủ. Vui lòng kiếm tra lại kết nối internet...");
                    _complete = true;
                    return;
                }

                _dtData1 = pscsetting.GetServerService().GetNewVersion_PC(pscsetting._libconnectAuthenCode);
                if (_dtData1.Columns.Contains("Exception"))
                {
                    DataRow dr = _dtData1.Rows[0];
                    if (dr["Exception"].ToString().Contains("[FAIL]"))
                    {
                        _str2 = dr["Exception"].ToString().Replace("[FAIL]", "");
                        _complete = true;
                        return;
                    }
                    else if (dr["Exception"].ToString().Contains("[ERROR]"))
                    {
                        DataSources.InsertError(_methodName, dr["Exception"].ToString());
                        _str2 = "Lỗi hệ thống...";
                        _complete = true;
                        return;
                    }
                }

                // Only the first row is used, and an empty table skips the prompt.
                if (_dtData1.Rows.Count > 0)
                {
                    DataRow dr = _dtData1.Rows[0];
                    // A plain string inequality, so any different version number counts, whether
                    // higher or lower.
                    if (Settings.GetSettingValue("CurrentVersion") != dr["VersionNumber"].ToString())
                    {
                        // The question is asked from the worker thread, and the panel stays up
                        // until the user answers.
                        MsgResult result = ValriviaMessage.ShowQuestionNo(dr["VersionNote"].ToString());

                        if (result == MsgResult.Yes)
                        {
                            _str1 = dr["VersionNumber"].ToString(); 
                        }
                    }
                }
               
                // Set even when the versions match or the user says No. The caller tells these
                // apart by whether _str1 was changed.
                _submit = true; 
            }
            catch (Exception ex)            
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true; 
        }
        
        /// <summary>
        /// Two requests in order: collections into _dtData1, then inventories into _dtData2. A
        /// failure on the first skips the second and leaves _dtData2 as it was.
        /// </summary>
        private void frmSearchBook_GetDics()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang lấy danh sách bộ sưu tập...";
                ServicePointManager.Expect100Continue = false;

                _dtData1 = pscsetting.GetReaderService().Books_GetRecordGroups1(pscsetting._readerAuthenCode);
                WebMethodResult retVal = CheckResult(_dtData1, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _displayText = "Đang lấy danh sách kho tài liệu...";
                _dtData2 = pscsetting.GetReaderService().Books_GetInventories1(pscsetting._readerAuthenCode);
                retVal = CheckResult(_dtData2, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }                
                _submit = true;

            }
            catch (Exception ex)            
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;  
        }

        /// <summary>
        /// Thesis counterpart of frmSearchBook_GetDics, filling _dtData1 and _dtData2 the same way
        /// and stopping at the first failed reply.
        /// </summary>
        private void frmSearchBook_GetThesisDics()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang lấy danh sách bộ sưu tập...";
                ServicePointManager.Expect100Continue = false;

                _dtData1 = pscsetting.GetReaderService().Thesis_GetRecordGroups1(pscsetting._readerAuthenCode);
                WebMethodResult retVal = CheckResult(_dtData1, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _displayText = "Đang lấy danh sách kho tài liệu...";
                _dtData2 = pscsetting.GetReaderService().Thesis_GetInventories1(pscsetting._readerAuthenCode);
                retVal = CheckResult(_dtData2, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }  
                _submit = true;

            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Uses the server service and the libconnect auth code rather than the reader service. The
        /// table goes to _dtData1 only after it passes CheckResult.
        /// </summary>
        private void GetAllLibraries()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang lấy danh sách thư viện...";
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetServerService().GetLibraries_PC(pscsetting._libconnectAuthenCode);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;
                _submit = true;

            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Gets a book's detail as a whole DataSet into _dsData1. Only the first table is checked
        /// for an "Exception" column.
        /// </summary>
        private void GetBookDetail()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang lấy thông tin tài liệu...";
                ServicePointManager.Expect100Continue = false;

                DataSet ds = pscsetting.GetReaderService().GetBookDetail1(pscsetting._readerAuthenCode, _num1);
                // An empty set gets its own message because CheckResult needs a table to read.
                if (ds.Tables.Count == 0)
                {
                    _errorMessage = "Không có dữ liệu!";
                    _complete = true;
                    return;
                }
                WebMethodResult retVal = CheckResult(ds.Tables[0], ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dsData1 = ds;
                _submit = true;

            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Makes no connection check and posts no status text, so the label keeps its current text
        /// during the call.
        /// </summary>
        private void LibInfo_Campus()
        {
            try
            {
                ServicePointManager.Expect100Continue = false;
                DataTable dt = pscsetting.GetReaderService().Info_Campus1(pscsetting._readerAuthenCode);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Same shape as LibInfo_Campus, for the inventory list.
        /// </summary>
        private void LibInfo_Inventories()
        {
            try
            {
                ServicePointManager.Expect100Continue = false;
                DataTable dt = pscsetting.GetReaderService().Info_Inventories1(pscsetting._readerAuthenCode);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Borrows an e-book in order: ask the server for the loan, fetch the MARC text, check the
        /// target path, save a local Documents record, fetch a thumbnail, then start the PDF
        /// download. Any failure before the download ends the task; after it starts, only the web
        /// client handlers end the form.
        /// </summary>
        private void LoanEbook()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang gửi yêu cầu lên máy chủ thư viện...";
                ServicePointManager.Expect100Continue = false;

                // The first row of this reply supplies FileName, DocKey and ReadingEndDate for the
                // steps below.
                DataTable dt = pscsetting.GetReaderService().DownloadBook1(pscsetting._readerAuthenCode, pscsetting._currentReader.PW, _num1, "LICENSE_KEY_PREFIX" + pscsetting._licenseProduct);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                // The second call is skipped when the loan reply failed, and its string reply is
                // checked with the string overload.
                string bookMarc = pscsetting.GetReaderService().GetBookMarcText(pscsetting._readerAuthenCode, _num2);
                retVal = CheckResult(bookMarc, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                DataRow dr = dt.Rows[0];
                // FileName comes from the server, so the resolved path is checked before it is
                // used. A name like "..\x" resolves outside Documents and is rejected.
                string documentsFolder = Application.StartupPath + "\\Documents";
                string documentPath = documentsFolder + "\\" + dr["FileName"].ToString();
                if (!IsInsideFolder(documentsFolder, documentPath))
                {
                    _errorMessage = "Tên tệp tài liệu không hợp lệ!";
                    _complete = true;
                    return;
                }

                // The record is saved before the PDF arrives, and its new ID names the thumbnail
                // file below.
                Documents doc = new Documents(Documents.GetNewDocumentID(), dr["FileName"].ToString(), bookMarc, 0, dr["DocKey"].ToString(), dr["ReadingEndDate"].ToString(), Convert.ToInt32(Settings.GetSettingValue("LibraryID")), pscsetting._currentReader.ReaderID, _num2, _num1);
                doc.Save();

                _displayText = "Đang tải sách...";

                try
                {
                    WebClient webClientThumb = new WebClient();
                    // Named by the local document ID, unlike search covers, which use the library
                    // and record IDs. A failure only skips the thumbnail.
                    webClientThumb.DownloadFile(Settings.GetSettingValue("WebsiteUrl") + "zlisimages/BookImages/" + _num2 + ".jpg", Application.StartupPath + "\\Images\\" + doc.ID.ToString() + ".jpg");
                }
                catch { }

                // This replaces the form-level WebClient so that the handlers wired below belong
                // to this download only. DownloadFileAsync returns at once, and the file keeps
                // arriving after this method finishes; the form completes when the download does.
                webClient = new WebClient();
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                // The server file is FileName plus ".pdf", and it is saved under documentPath,
                // which is the bare FileName inside Documents.
                webClient.DownloadFileAsync(new Uri(Settings.GetSettingValue("WebsiteUrl") + "Files/" + dr["FileName"].ToString() + ".pdf"), documentPath);
                return;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Lists magazines for _num1 and caches their covers. The status line counts the rows as it
        /// goes. It makes no connection check.
        /// </summary>
        private void Magazines_GetList()
        {
            try
            {
                _displayText = "Đang lấy danh mục Báo - Tạp chí";
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetReaderService().Magazines_GetList1(pscsetting._readerAuthenCode, _num1);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }
                _dtData1 = dt;

                if (!string.IsNullOrEmpty(Settings.GetSettingValue("WebsiteUrl")))
                {
                    _displayText = "Đang tải ảnh bìa...";
                    int count = _dtData1.Rows.Count;
                    int i = 0;
                    foreach (DataRow dr2 in _dtData1.Rows)
                    {
                        i++;
                        // The counter moves on before the cache check, so cached covers count too:
                        // the third of ten rows shows "[3/10]".
                        _displayText = "Đang tải ảnh bìa [" + i.ToString() + "/" + count.ToString() + "]...";

                        // Magazine covers use "_M" plus MagazineID, for example Images\5_M42.jpg,
                        // so they do not collide with book covers cached under RecordID.
                        string path = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_M" + dr2["MagazineID"].ToString() + ".jpg");
                        if (File.Exists(path))
                            continue;
                        else
                        {
                            try
                            {
                                WebClient webClient = new WebClient();
                                webClient.DownloadFile(Settings.GetSettingValue("WebsiteUrl") + "zlisimages/BookImages/M" + dr2["MagazineID"].ToString() + ".jpg", path);
                            }
                            catch { }
                        }
                    }
                }

                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Single request with no inputs besides the auth code. The table goes to _dtData1 once it
        /// passes CheckResult.
        /// </summary>
        private void Magazines_GetTypes()
        {
            try
            {
                _displayText = "Đang lấy danh sách phân loại báo";
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetReaderService().Magazines_GetTypes1(pscsetting._readerAuthenCode);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;
                _submit = true;                
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Same pattern, sending _num1 with the request.
        /// </summary>
        private void Magazines_GetYears()
        {
            try
            {
                _displayText = "Đang lấy danh sách năm phát hành...";
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetReaderService().Magazines_GetYears1(pscsetting._readerAuthenCode, _num1);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Sends _num1 and _num2 with the fixed values 0 and 1000.
        /// </summary>
        private void Magazines_GetNumbers()
        {
            try
            {
                _displayText = "Đang lấy danh sách số báo...";
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetReaderService().Magazines_GetNumbers1(pscsetting._readerAuthenCode, _num1, _num2, 0, 1000);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Changes the password of the reader stored in Settings, sending _str1 and _str2. The
        /// reply is a string checked for markers.
        /// </summary>
        private void ReaderInfo_UpdatePassword()
        {
            try
            {
                if (!pscsetting.CheckConnection())
                {
                    ValriviaMessage.ShowWarning("Không thể kết nối với máy chủ. Vui lòng kiếm tra lại kết nối internet...");
                    _complete = true;
                    return;
                }

                string result = pscsetting.GetReaderService().ReaderChangePass1(pscsetting._readerAuthenCode, Convert.ToInt32(Settings.GetSettingValue("ReaderID")), _str1, _str2);                
                WebMethodResult retVal = CheckResult(result, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Loads the reader's circulation history into _dtData1 and numbers the rows from _num2,
        /// not _num1. With _num2 = 10, the rows get 10, 11, 12 and so on.
        /// </summary>
        public void ReaderInfo_CirculationHistory()
        {
            try
            {
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetReaderService().ReaderCopyHistory1(pscsetting._readerAuthenCode, Convert.ToInt32(Settings.GetSettingValue("ReaderID")), _num1, _num2, _num3);
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;

                if (!_dtData1.Columns.Contains("Sort"))
                    _dtData1.Columns.Add("Sort", typeof(int));

                for (int i = 0; i < _dtData1.Rows.Count; i++)
                {
                    _dtData1.Rows[i]["Sort"] = _num2 + i;
                }

                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Local only: deletes the files directly inside Documents and Images, leaving subfolders
        /// alone, then resets and saves the data store. Errors are shown with MessageBox instead of
        /// ValriviaMessage.
        /// </summary>
        private void ReaderInfo_DeleteData()
        {
            try
            {
                string path = Path.Combine(Application.StartupPath, "Documents");
                string path2 = Path.Combine(Application.StartupPath, "Images"); 

                if (Directory.Exists(path))
                {
                    DirectoryInfo dir = new DirectoryInfo(path);
                    foreach (FileInfo file in dir.GetFiles())
                    {
                        file.Delete();
                    }
                }

                if (Directory.Exists(path2))
                {
                    DirectoryInfo dir = new DirectoryInfo(path2);
                    foreach (FileInfo file in dir.GetFiles())
                    {
                        file.Delete();
                    }
                }  

                // Runs only if every deletion succeeded. A file that cannot be deleted jumps to
                // the catch, and files deleted before it stay gone.
                DataSources.InitialData();
                DataSources.SaveDataFile();
                _submit = true; 
            }
            catch (Exception ex)
            {
                // This message text belongs to the IOException raised for a file that another
                // process, or this one, holds open. The user is told to restart the app; any other
                // error shows its own message.
                if (ex.Message.Contains("The process cannot access the file"))
                    MessageBox.Show("Vui lòng tắt rồi mở lại ứng dụng để thực hiện tính năng này");
                else
                    MessageBox.Show(ex.Message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            _complete = true;
        }        

        /// <summary>
        /// Loads the stored reader's profile into _dtData1 once it passes CheckResult.
        /// </summary>
        public void ReaderInfo_Detail()
        {
            try
            {
                ServicePointManager.Expect100Continue = false;

                DataTable dt = pscsetting.GetReaderService().ReaderInfo1(pscsetting._readerAuthenCode, Convert.ToInt32(Settings.GetSettingValue("ReaderID")));
                WebMethodResult retVal = CheckResult(dt, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                _dtData1 = dt;

                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Returns a borrowed e-book. The local record is looked up by _num2, and a document ID of
        /// 0 means no record was found.
        /// </summary>
        private void ReturnEbook()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                Documents doc = Documents.GetByRecordId(_num2);
                if (doc.ID == 0)
                {
                    ValriviaMessage.ShowWarning("Không tìm thấy tài liệu này!");
                    _complete = true;
                    return;
                }

                ServicePointManager.Expect100Continue = false;

                // A non-zero _num1 overrides the document ID sent: with _num1 = 0,
                // doc.RecordDocumentID is sent; with _num1 = 55, 55 is sent.
                string result = pscsetting.GetReaderService().ReturnBook(pscsetting._readerAuthenCode, pscsetting._currentReader.ReaderID, _num1 == 0 ? doc.RecordDocumentID : _num1);
                
                // The local copy is removed, and the return submitted, only when the reply contains
                // "OK". Any other reply keeps it and gives the server's message.
                if (result.Contains("OK"))
                {
                    Documents.DeleteDocumment(doc.ID);
                    _submit = true;
                }
                else
                    CheckResult(result, ref _errorMessage);
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Catalogue search with the inputs given in the call. Rows are numbered from _num4, and
        /// covers are cached the same way as in ebookcirculation_Search.
        /// </summary>
        private void SearchBook_Search()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang tìm...";
                ServicePointManager.Expect100Continue = false;

                _dtData1 = pscsetting.GetReaderService().Books_Search1(pscsetting._readerAuthenCode, _str1, _num1, _num2, _num3, _str2, _num4, _num5, ref _num6);
                WebMethodResult retVal = CheckResult(_dtData1, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                if (!_dtData1.Columns.Contains("Sort"))
                    _dtData1.Columns.Add("Sort", typeof(int));

                for (int i = 0; i < _dtData1.Rows.Count; i++)
                {
                    // With _num4 = 40 and two rows, Sort becomes 40 and 41.
                    _dtData1.Rows[i]["Sort"] = _num4 + i;
                }

                if (!string.IsNullOrEmpty(Settings.GetSettingValue("WebsiteUrl")))
                {
                    _displayText = "Đang tải ảnh bìa...";
                    foreach (DataRow dr2 in _dtData1.Rows)
                    {
                        string path = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + dr2["RecordID"].ToString() + ".jpg");
                        if (File.Exists(path))
                            continue;
                        else
                        {
                            try
                            {
                                WebClient webClient = new WebClient();
                                webClient.DownloadFile(Settings.GetSettingValue("WebsiteUrl") + "zlisimages/BookImages/" + dr2["RecordID"].ToString() + ".jpg", path);
                            }
                            catch { }
                        }
                    }
                }

                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Thesis counterpart of SearchBook_Search, with the same inputs, numbering and cover
        /// caching.
        /// </summary>
        private void SearchThesis_Search()
        {
            try
            {
                if (!CheckConnection(true))
                    return;

                _displayText = "Đang tìm...";
                ServicePointManager.Expect100Continue = false;

                _dtData1 = pscsetting.GetReaderService().Thesis_Search1(pscsetting._readerAuthenCode, _str1, _num1, _num2, _num3, _str2, _num4, _num5, ref _num6);
                WebMethodResult retVal = CheckResult(_dtData1, ref _errorMessage);
                if (retVal == WebMethodResult.FAIL || retVal == WebMethodResult.ERROR)
                {
                    _complete = true;
                    return;
                }

                if (!_dtData1.Columns.Contains("Sort"))
                    _dtData1.Columns.Add("Sort", typeof(int));

                for (int i = 0; i < _dtData1.Rows.Count; i++)
                {
                    _dtData1.Rows[i]["Sort"] = _num4 + i;
                }

                if (!string.IsNullOrEmpty(Settings.GetSettingValue("WebsiteUrl")))
                {
                    _displayText = "Đang tải ảnh bìa...";
                    foreach (DataRow dr2 in _dtData1.Rows)
                    {
                        string path = Path.Combine(Application.StartupPath, "Images\\" + Settings.GetSettingValue("LibraryID") + "_" + dr2["RecordID"].ToString() + ".jpg");
                        if (File.Exists(path))
                            continue;
                        else
                        {
                            try
                            {
                                WebClient webClient = new WebClient();
                                webClient.DownloadFile(Settings.GetSettingValue("WebsiteUrl") + "zlisimages/BookImages/" + dr2["RecordID"].ToString() + ".jpg", path);
                            }
                            catch { }
                        }
                    }
                }

                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }

            _complete = true;
        }

        /// <summary>
        /// Compares fully resolved paths, so "." and ".." parts are removed before the test. For
        /// folder C:\App\Documents, the path C:\App\Documents\..\x.pdf resolves to C:\App\x.pdf and
        /// fails.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            // The trailing separator keeps a sibling such as C:\App\Documents2 from matching the
            // C:\App\Documents prefix. TrimEnd first avoids doubling a separator already present.
            string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The test ignores case, in line with Windows file names.
            return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        #region Web client
        /// <summary>
        /// Raised by the LoanEbook client as bytes arrive. It updates the status text and can end
        /// the task once the received count equals the expected total.
        /// </summary>
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // For example, "[512000/1024000] 50%". Other tasks get no byte counts.
                if (this._methodName == "LoanEbook")
                    _displayText = "Đang tải sách [" + e.BytesReceived.ToString() + "/" + e.TotalBytesToReceive.ToString() + "] " + e.ProgressPercentage.ToString() + "%";
                // This can fire before webClient_DownloadFileCompleted. That handler then sets
                // _submit and _complete again from the final outcome.
                if (e.BytesReceived == e.TotalBytesToReceive)
                {
                    if (!_onProgress)
                    {
                        _complete = true;
                        _submit = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Ends the loan's download: it is submitted only when the file arrived whole.
        /// </summary>
        private void webClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The download error's message replaces _errorMessage, so the caller sees why the file
            // did not arrive.
            if (e.Error != null)
                _errorMessage = e.Error.Message;
            _submit = e.Error == null && !e.Cancelled;
            _complete = true;
        }
        #endregion
        #endregion

    }
}
