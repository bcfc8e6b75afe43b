namespace MyOPAC.myopacreader {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Windows.Forms;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="readerserviceSoap", Namespace="http://tempuri.org/")]
    public partial class readerservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback Books_GetRecordGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_GetRecordGroups1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_GetInventoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_GetInventories1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_SearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_Search1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_SearchEbookOperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_SearchEbook1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_SearchReaderEbookOperationCompleted;
        
        private System.Threading.SendOrPostCallback Books_SearchReaderEbook1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBookDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBookDetail1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCopyInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBookMarcTextOperationCompleted;
        
        private System.Threading.SendOrPostCallback Thesis_GetRecordGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Thesis_GetRecordGroups1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Thesis_GetInventoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Thesis_GetInventories1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Thesis_SearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback Thesis_Search1OperationCompleted;
        
        private System.Threading.SendOrPostCallback BookDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadBook1OperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDownloadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReturnBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetTypes1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetListOperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetList1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetYearsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetYears1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetNumbersOperationCompleted;
        
        private System.Threading.SendOrPostCallback Magazines_GetNumbers1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ILS_GetTypeOfDatabasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ILS_GetTypeOfDatabases1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ILS_GetDatabasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ILS_GetDatabases1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ILS_SearchBooksOperationCompleted;
        
        private System.Threading.SendOrPostCallback ILS_SearchBooks1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Info_InventoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Info_Inventories1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Info_CampusOperationCompleted;
        
        private System.Threading.SendOrPostCallback Info_Campus1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderLogin1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderLoginWithCardNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderLoginWithCardNumber1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderLoginByGmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderChangePassOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderChangePass1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderInfo1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderChangeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderChangeInfo1OperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderCopyHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReaderCopyHistory1OperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestReaderCopyExtensionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestReaderCopyExtension1OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public readerservice() {
            this.Url = global::MyOPAC.Properties.Settings.Default.MyOPAC_myopacreader_readerservice;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((IsLocalFileSystemWebService(base.Url) 
                            && (this.useDefaultCredentialsSetExplicitly == false)
                            && (IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event Books_GetRecordGroupsCompletedEventHandler Books_GetRecordGroupsCompleted;
        
        /// <remarks/>
        public event Books_GetRecordGroups1CompletedEventHandler Books_GetRecordGroups1Completed;
        
        /// <remarks/>
        public event Books_GetInventoriesCompletedEventHandler Books_GetInventoriesCompleted;
        
        /// <remarks/>
        public event Books_GetInventories1CompletedEventHandler Books_GetInventories1Completed;
        
        /// <remarks/>
        public event Books_SearchCompletedEventHandler Books_SearchCompleted;
        
        /// <remarks/>
        public event Books_Search1CompletedEventHandler Books_Search1Completed;
        
        /// <remarks/>
        public event Books_SearchEbookCompletedEventHandler Books_SearchEbookCompleted;
        
        /// <remarks/>
        public event Books_SearchEbook1CompletedEventHandler Books_SearchEbook1Completed;
        
        /// <remarks/>
        public event Books_SearchReaderEbookCompletedEventHandler Books_SearchReaderEbookCompleted;
        
        /// <remarks/>
        public event Books_SearchReaderEbook1CompletedEventHandler Books_SearchReaderEbook1Completed;
        
        /// <remarks/>
        public event GetBookDetailCompletedEventHandler GetBookDetailCompleted;
        
        /// <remarks/>
        public event GetBookDetail1CompletedEventHandler GetBookDetail1Completed;
        
        /// <remarks/>
        public event GetCopyInfoCompletedEventHandler GetCopyInfoCompleted;
        
        /// <remarks/>
        public event GetBookMarcTextCompletedEventHandler GetBookMarcTextCompleted;
        
        /// <remarks/>
        public event Thesis_GetRecordGroupsCompletedEventHandler Thesis_GetRecordGroupsCompleted;
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_GetRecordGroupsCompletedEventHandler(object sender, Books_GetRecordGroupsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Books_GetRecordGroupsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal Books_GetRecordGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_GetRecordGroups1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_GetInventoriesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_GetInventories1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_SearchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_Search1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_SearchEbookCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_SearchEbook1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_SearchReaderEbookCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Books_SearchReaderEbook1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void GetBookDetailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void GetBookDetail1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void GetCopyInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void GetBookMarcTextCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Thesis_GetRecordGroupsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Thesis_GetRecordGroups1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Thesis_GetInventoriesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Thesis_GetInventories1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Thesis_SearchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Thesis_Search1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void BookDownloadCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void DownloadBookCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void DownloadBook1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void RemoveDownloadFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReturnBookCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetTypesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetTypes1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetList1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetYearsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetYears1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetNumbersCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Magazines_GetNumbers1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ILS_GetTypeOfDatabasesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ILS_GetTypeOfDatabases1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ILS_GetDatabasesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ILS_GetDatabases1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ILS_SearchBooksCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ILS_SearchBooks1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Info_InventoriesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Info_Inventories1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Info_CampusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void Info_Campus1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderLoginCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderLogin1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderLoginWithCardNumberCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderLoginWithCardNumber1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderLoginByGmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderChangePassCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderChangePass1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderInfo1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderChangeInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderChangeInfo1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderCopyHistoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void ReaderCopyHistory1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void RequestReaderCopyExtensionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void RequestReaderCopyExtension1CompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
