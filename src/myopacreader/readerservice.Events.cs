namespace MyOPAC.myopacreader {
    public partial class readerservice {
        
        /// <remarks/>
        public event Thesis_GetRecordGroups1CompletedEventHandler Thesis_GetRecordGroups1Completed;
        
        /// <remarks/>
        public event Thesis_GetInventoriesCompletedEventHandler Thesis_GetInventoriesCompleted;
        
        /// <remarks/>
        public event Thesis_GetInventories1CompletedEventHandler Thesis_GetInventories1Completed;
        
        /// <remarks/>
        public event Thesis_SearchCompletedEventHandler Thesis_SearchCompleted;
        
        /// <remarks/>
        public event Thesis_Search1CompletedEventHandler Thesis_Search1Completed;
        
        /// <remarks/>
        public event BookDownloadCompletedEventHandler BookDownloadCompleted;
        
        /// <remarks/>
        public event DownloadBookCompletedEventHandler DownloadBookCompleted;
        
        /// <remarks/>
        public event DownloadBook1CompletedEventHandler DownloadBook1Completed;
        
        /// <remarks/>
        public event RemoveDownloadFileCompletedEventHandler RemoveDownloadFileCompleted;
        
        /// <remarks/>
        public event ReturnBookCompletedEventHandler ReturnBookCompleted;
        
        /// <remarks/>
        public event Magazines_GetTypesCompletedEventHandler Magazines_GetTypesCompleted;
        
        /// <remarks/>
        public event Magazines_GetTypes1CompletedEventHandler Magazines_GetTypes1Completed;
        
        /// <remarks/>
        public event Magazines_GetListCompletedEventHandler Magazines_GetListCompleted;
        
        /// <remarks/>
        public event Magazines_GetList1CompletedEventHandler Magazines_GetList1Completed;
        
        /// <remarks/>
        public event Magazines_GetYearsCompletedEventHandler Magazines_GetYearsCompleted;
        
        /// <remarks/>
        public event Magazines_GetYears1CompletedEventHandler Magazines_GetYears1Completed;
        
        /// <remarks/>
        public event Magazines_GetNumbersCompletedEventHandler Magazines_GetNumbersCompleted;
        
        /// <remarks/>
        public event Magazines_GetNumbers1CompletedEventHandler Magazines_GetNumbers1Completed;
        
        /// <remarks/>
        public event ILS_GetTypeOfDatabasesCompletedEventHandler ILS_GetTypeOfDatabasesCompleted;
        
        /// <remarks/>
        public event ILS_GetTypeOfDatabases1CompletedEventHandler ILS_GetTypeOfDatabases1Completed;
        
        /// <remarks/>
        public event ILS_GetDatabasesCompletedEventHandler ILS_GetDatabasesCompleted;
        
        /// <remarks/>
        public event ILS_GetDatabases1CompletedEventHandler ILS_GetDatabases1Completed;
    }
}
