namespace MyOPAC.myopacreader {
    public partial class readerservice {
        
        private Thesis_GetRecordGroups1CompletedEventHandler ai;
        
        private Thesis_GetInventoriesCompletedEventHandler aj;
        
        private Thesis_GetInventories1CompletedEventHandler ak;
        
        private Thesis_SearchCompletedEventHandler al;
        
        private Thesis_Search1CompletedEventHandler am;
        
        private BookDownloadCompletedEventHandler an;
        
        private DownloadBookCompletedEventHandler ao;
        
        private DownloadBook1CompletedEventHandler ap;
        
        private RemoveDownloadFileCompletedEventHandler aq;
        
        private ReturnBookCompletedEventHandler ar;
        
        private Magazines_GetTypesCompletedEventHandler at;
        
        private Magazines_GetTypes1CompletedEventHandler au;
        
        private Magazines_GetListCompletedEventHandler av;
        
        private Magazines_GetList1CompletedEventHandler aw;
        
        private Magazines_GetYearsCompletedEventHandler ax;
        
        private Magazines_GetYears1CompletedEventHandler ay;
        
        private Magazines_GetNumbersCompletedEventHandler az;
        
        private Magazines_GetNumbers1CompletedEventHandler ba;
        
        private ILS_GetTypeOfDatabasesCompletedEventHandler bb;
        
        private ILS_GetTypeOfDatabases1CompletedEventHandler bc;
        
        private ILS_GetDatabasesCompletedEventHandler bd;
        
        private ILS_GetDatabases1CompletedEventHandler be;
        
        /// <remarks/>
        public event Thesis_GetRecordGroups1CompletedEventHandler Thesis_GetRecordGroups1Completed {
            // Each event stores its handlers in its own private delegate field, so that field must
            // be the one read when the matching request completes. Subscribing here never adds a
            // handler to any other event.
            add { this.ai += value; }
            // Removing a handler that was never added leaves the field unchanged. Removing the
            // last one sets the field to null, so code that raises the event must check for null
            // first.
            remove { this.ai -= value; }
        }
        
        /// <remarks/>
        public event Thesis_GetInventoriesCompletedEventHandler Thesis_GetInventoriesCompleted {
            // Thesis_GetInventories and Thesis_GetInventories1 are separate events with separate
            // fields. A handler on one is not called when the other completes.
            add { this.aj += value; }
            remove { this.aj -= value; }
        }
        
        /// <remarks/>
        public event Thesis_GetInventories1CompletedEventHandler Thesis_GetInventories1Completed {
            add { this.ak += value; }
            remove { this.ak -= value; }
        }
        
        /// <remarks/>
        public event Thesis_SearchCompletedEventHandler Thesis_SearchCompleted {
            // A handler added more than once is invoked once per addition. Each remove takes away
            // only one of those additions.
            add { this.al += value; }
            remove { this.al -= value; }
        }
        
        /// <remarks/>
        public event Thesis_Search1CompletedEventHandler Thesis_Search1Completed {
            add { this.am += value; }
            remove { this.am -= value; }
        }
        
        /// <remarks/>
        public event BookDownloadCompletedEventHandler BookDownloadCompleted {
            // BookDownload, DownloadBook and DownloadBook1 each have their own field. A form must
            // subscribe to the one that matches the call it starts.
            add { this.an += value; }
            remove { this.an -= value; }
        }
        
        /// <remarks/>
        public event DownloadBookCompletedEventHandler DownloadBookCompleted {
            add { this.ao += value; }
            remove { this.ao -= value; }
        }
        
        /// <remarks/>
        public event DownloadBook1CompletedEventHandler DownloadBook1Completed {
            add { this.ap += value; }
            remove { this.ap -= value; }
        }
        
        /// <remarks/>
        public event RemoveDownloadFileCompletedEventHandler RemoveDownloadFileCompleted {
            // Handlers on this event and on ReturnBookCompleted run only for their own request and
            // never for each other's.
            add { this.aq += value; }
            remove { this.aq -= value; }
        }
        
        /// <remarks/>
        public event ReturnBookCompletedEventHandler ReturnBookCompleted {
            add { this.ar += value; }
            remove { this.ar -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetTypesCompletedEventHandler Magazines_GetTypesCompleted {
            // Each numbered variant of the magazine and database events is backed by a field
            // distinct from its unnumbered twin. Both fields must be kept in step if the two
            // events are merged.
            add { this.at += value; }
            remove { this.at -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetTypes1CompletedEventHandler Magazines_GetTypes1Completed {
            add { this.au += value; }
            remove { this.au -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetListCompletedEventHandler Magazines_GetListCompleted {
            add { this.av += value; }
            remove { this.av -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetList1CompletedEventHandler Magazines_GetList1Completed {
            add { this.aw += value; }
            remove { this.aw -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetYearsCompletedEventHandler Magazines_GetYearsCompleted {
            add { this.ax += value; }
            remove { this.ax -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetYears1CompletedEventHandler Magazines_GetYears1Completed {
            add { this.ay += value; }
            remove { this.ay -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetNumbersCompletedEventHandler Magazines_GetNumbersCompleted {
            add { this.az += value; }
            remove { this.az -= value; }
        }
        
        /// <remarks/>
        public event Magazines_GetNumbers1CompletedEventHandler Magazines_GetNumbers1Completed {
            add { this.ba += value; }
            remove { this.ba -= value; }
        }
        
        /// <remarks/>
        public event ILS_GetTypeOfDatabasesCompletedEventHandler ILS_GetTypeOfDatabasesCompleted {
            add { this.bb += value; }
            remove { this.bb -= value; }
        }
        
        /// <remarks/>
        public event ILS_GetTypeOfDatabases1CompletedEventHandler ILS_GetTypeOfDatabases1Completed {
            add { this.bc += value; }
            remove { this.bc -= value; }
        }
        
        /// <remarks/>
        public event ILS_GetDatabasesCompletedEventHandler ILS_GetDatabasesCompleted {
            add { this.bd += value; }
            remove { this.bd -= value; }
        }
        
        /// <remarks/>
        public event ILS_GetDatabases1CompletedEventHandler ILS_GetDatabases1Completed {
            add { this.be += value; }
            remove { this.be -= value; }
        }
    }
}
