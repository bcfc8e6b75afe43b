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
    }
}
