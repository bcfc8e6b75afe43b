namespace MyOPAC.myopacreader
{
	public partial class readerservice : System.Web.Services.Protocols.SoapHttpClientProtocol
	{
		public event ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompleted;

		public event ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1Completed;

		public event Info_InventoriesCompletedEventHandler Info_InventoriesCompleted;

		public event Info_Inventories1CompletedEventHandler Info_Inventories1Completed;

		public event Info_CampusCompletedEventHandler Info_CampusCompleted;

		public event Info_Campus1CompletedEventHandler Info_Campus1Completed;

		public event ReaderLoginCompletedEventHandler ReaderLoginCompleted;

		public event ReaderLogin1CompletedEventHandler ReaderLogin1Completed;

		public event ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompleted;

		public event ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1Completed;

		public event ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompleted;

		public event ReaderChangePassCompletedEventHandler ReaderChangePassCompleted;

		public event ReaderChangePass1CompletedEventHandler ReaderChangePass1Completed;

		public event ReaderInfoCompletedEventHandler ReaderInfoCompleted;

		public event ReaderInfo1CompletedEventHandler ReaderInfo1Completed;

		public event ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompleted;

		public event ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1Completed;

		public event ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompleted;

		public event ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1Completed;

		public event RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompleted;

		public event RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1Completed;

		/// <summary>
		/// The SOAPAction URI, the request and response namespaces and the wrapped literal style
		/// must match the service's contract exactly. Any mismatch makes the server reject the call
		/// or leaves the result unread.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_GetRecordGroups", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string Books_GetRecordGroups(string authenticationCode)
		{
			// The string given to Invoke must equal this method's own C# name, because the proxy
			// uses it to find this method's attribute metadata. The array must list the arguments
			// in the declared parameter order. A server fault surfaces here as a SoapException,
			// and the calling thread blocks until the reply arrives or Timeout (100 seconds by
			// default) runs out.
			object[] results = this.Invoke("Books_GetRecordGroups", new object[] {
						authenticationCode});
			// results[0] is always the operation's return value. A reply of another type throws
			// InvalidCastException here rather than yielding null.
			return ((string)(results[0]));
		}

		/// <summary>
		/// This is the same call as the overload below with a null userState, so it cannot be
		/// singled out later with CancelAsync.
		/// </summary>
		public void Books_GetRecordGroupsAsync(string authenticationCode)
		{
			this.Books_GetRecordGroupsAsync(authenticationCode, null);
		}

		/// <summary>
		/// A non-null userState must differ from that of every call still pending. It is also the
		/// key that CancelAsync takes and the value handed back in the completed event's arguments.
		/// </summary>
		public void Books_GetRecordGroupsAsync(string authenticationCode, object userState)
		{
			// The callback delegate is built once, on first use, and reused by every later
			// asynchronous call of this operation.
			if ((this.Books_GetRecordGroupsOperationCompleted == null))
			{
				this.Books_GetRecordGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBooks_GetRecordGroupsOperationCompleted);
			}
			// InvokeAsync returns at once. The callback is posted through the synchronization
			// context current at this point, so in a UI application the completed event runs on
			// the UI thread.
			this.InvokeAsync("Books_GetRecordGroups", new object[] {
						authenticationCode}, this.Books_GetRecordGroupsOperationCompleted, userState);
		}

		/// <summary>
		/// This runs once per finished asynchronous call, whether it succeeded, failed or was
		/// cancelled.
		/// </summary>
		private void OnBooks_GetRecordGroupsOperationCompleted(object arg)
		{
			// With no handler attached, the result and any error of the call are dropped without
			// notice.
			if ((this.Books_GetRecordGroupsCompleted != null))
			{
				// The posted argument is always InvokeCompletedEventArgs. Error, Cancelled and
				// UserState are passed on unchanged, so handlers must check Error before reading
				// any result.
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.Books_GetRecordGroupsCompleted(this, new Books_GetRecordGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// The "1" operations take their wire name from MessageName rather than from the method
		/// name. Renaming the C# method therefore leaves the wire name alone, but the string passed
		/// to Invoke has to follow the new name.
		/// </summary>
		[System.Web.Services.WebMethodAttribute(MessageName = "Books_GetRecordGroups1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_GetRecordGroups1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Books_GetRecordGroups1(string authenticationCode)
		{
			// The DataTable is rebuilt from the schema and rows the service returns. Its columns
			// are whatever the server sends, so code that reads it by column name depends on the
			// server.
			object[] results = this.Invoke("Books_GetRecordGroups1", new object[] {
						authenticationCode});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Books_GetInventories1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_GetInventories1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Books_GetInventories1(string authenticationCode)
		{
			object[] results = this.Invoke("Books_GetInventories1", new object[] {
						authenticationCode});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Books_Search1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_Search1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Books_Search1(string authenticationCode, string searchWord, int recordGroupId, int inventoryId, int searchEbook, string sort, int start, int count, ref int totalRecords)
		{
			// totalRecords is sent to the server as its current value and also comes back as an
			// output part of the reply.
			object[] results = this.Invoke("Books_Search1", new object[] {
						authenticationCode,
						searchWord,
						recordGroupId,
						inventoryId,
						searchEbook,
						sort,
						start,
						count,
						totalRecords});
			// results[1] holds the returned totalRecords, which overwrites whatever the caller
			// passed in. The page itself is always results[0].
			totalRecords = ((int)(results[1]));
			// The table holds only the requested page, between zero and count rows. totalRecords
			// is therefore the figure to use for page counts.
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Books_SearchEbook1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_SearchEbook1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Books_SearchEbook1(string authenticationCode, string searchContent, int start, int count, ref int totalRecords)
		{
			// As with Books_Search1, results[0] is the page and results[1] the returned
			// totalRecords.
			object[] results = this.Invoke("Books_SearchEbook1", new object[] {
						authenticationCode,
						searchContent,
						start,
						count,
						totalRecords});
			totalRecords = ((int)(results[1]));
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Books_SearchReaderEbook1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_SearchReaderEbook1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Books_SearchReaderEbook1(string authenticationCode, int readerId, string searchContent, int start, int count, ref int totalRecords)
		{
			// As with Books_Search1, results[0] is the page and results[1] the returned
			// totalRecords.
			object[] results = this.Invoke("Books_SearchReaderEbook1", new object[] {
						authenticationCode,
						readerId,
						searchContent,
						start,
						count,
						totalRecords});
			totalRecords = ((int)(results[1]));
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "GetBookDetail1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBookDetail1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet GetBookDetail1(string authenticationCode, int recordId)
		{
			// This is the only operation here that returns a DataSet, so the reply may carry
			// several tables. Callers must find each table by name or index.
			object[] results = this.Invoke("GetBookDetail1", new object[] {
						authenticationCode,
						recordId});
			return ((System.Data.DataSet)(results[0]));
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBookMarcText", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string GetBookMarcText(string authenticationCode, int recordId)
		{
			object[] results = this.Invoke("GetBookMarcText", new object[] {
						authenticationCode,
						recordId});
			return ((string)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Thesis_GetRecordGroups1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Thesis_GetRecordGroups1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Thesis_GetRecordGroups1(string authenticationCode)
		{
			object[] results = this.Invoke("Thesis_GetRecordGroups1", new object[] {
						authenticationCode});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Thesis_GetInventories1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Thesis_GetInventories1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Thesis_GetInventories1(string authenticationCode)
		{
			object[] results = this.Invoke("Thesis_GetInventories1", new object[] {
						authenticationCode});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Thesis_Search1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Thesis_Search1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Thesis_Search1(string authenticationCode, string searchWord, int recordGroupId, int inventoryId, int searchEbook, string sort, int start, int count, ref int totalRecords)
		{
			// Thesis_Search1 takes the same arguments in the same order as Books_Search1.
			// results[1] likewise replaces totalRecords.
			object[] results = this.Invoke("Thesis_Search1", new object[] {
						authenticationCode,
						searchWord,
						recordGroupId,
						inventoryId,
						searchEbook,
						sort,
						start,
						count,
						totalRecords});
			totalRecords = ((int)(results[1]));
			return ((System.Data.DataTable)(results[0]));
		}

		/// <summary>
		/// DownloadBook1 authenticates with the reader's password, not a reader id. The password
		/// travels in the SOAP body, so it is exposed to anyone who can read the transport.
		/// </summary>
		[System.Web.Services.WebMethodAttribute(MessageName = "DownloadBook1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadBook1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable DownloadBook1(string authenticationCode, string readerPassword, int recordDocumentId, string licenseKey)
		{
			object[] results = this.Invoke("DownloadBook1", new object[] {
						authenticationCode,
						readerPassword,
						recordDocumentId,
						licenseKey});
			return ((System.Data.DataTable)(results[0]));
		}

		/// <summary>
		/// ReturnBook reports its outcome as a string rather than a fault, so callers must inspect
		/// the text to tell success from refusal.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReturnBook", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string ReturnBook(string authenticationCode, int readerId, int recordDocumentId)
		{
			object[] results = this.Invoke("ReturnBook", new object[] {
						authenticationCode,
						readerId,
						recordDocumentId});
			return ((string)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Magazines_GetTypes1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Magazines_GetTypes1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Magazines_GetTypes1(string authenticationCode)
		{
			object[] results = this.Invoke("Magazines_GetTypes1", new object[] {
						authenticationCode});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Magazines_GetList1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Magazines_GetList1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Magazines_GetList1(string authenticationCode, int magazineTypeId)
		{
			object[] results = this.Invoke("Magazines_GetList1", new object[] {
						authenticationCode,
						magazineTypeId});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Magazines_GetYears1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Magazines_GetYears1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Magazines_GetYears1(string authenticationCode, int magazineId)
		{
			object[] results = this.Invoke("Magazines_GetYears1", new object[] {
						authenticationCode,
						magazineId});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Magazines_GetNumbers1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Magazines_GetNumbers1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Magazines_GetNumbers1(string authenticationCode, int magazineId, int year, int start, int count)
		{
			// Unlike the search calls, this paged call gives no total count back.
			object[] results = this.Invoke("Magazines_GetNumbers1", new object[] {
						authenticationCode,
						magazineId,
						year,
						start,
						count});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Info_Inventories1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Info_Inventories1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Info_Inventories1(string authenticationCode)
		{
			object[] results = this.Invoke("Info_Inventories1", new object[] {
						authenticationCode});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Info_Campus1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Info_Campus1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Info_Campus1(string authenticationCode)
		{
			object[] results = this.Invoke("Info_Campus1", new object[] {
						authenticationCode});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "ReaderLoginWithCardNumber1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReaderLoginWithCardNumber1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable ReaderLoginWithCardNumber1(string authenticationCode, string cardNumber, string password)
		{
			object[] results = this.Invoke("ReaderLoginWithCardNumber1", new object[] {
						authenticationCode,
						cardNumber,
						password});
			return ((System.Data.DataTable)(results[0]));
		}

		/// <summary>
		/// The outcome comes back as a string, and a wrong old password need not raise a fault.
		/// Callers must therefore read the returned text.
		/// </summary>
		[System.Web.Services.WebMethodAttribute(MessageName = "ReaderChangePass1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReaderChangePass1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string ReaderChangePass1(string authenticationCode, int readerId, string oldPassword, string newPassword)
		{
			object[] results = this.Invoke("ReaderChangePass1", new object[] {
						authenticationCode,
						readerId,
						oldPassword,
						newPassword});
			return ((string)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "ReaderInfo1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReaderInfo1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable ReaderInfo1(string authenticationCode, int readerId)
		{
			object[] results = this.Invoke("ReaderInfo1", new object[] {
						authenticationCode,
						readerId});
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "ReaderCopyHistory1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReaderCopyHistory1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable ReaderCopyHistory1(string authenticationCode, int readerId, int mode, int start, int count)
		{
			// The mode value is passed through to the server unchanged. The result holds only the
			// requested page, and no total count comes back.
			object[] results = this.Invoke("ReaderCopyHistory1", new object[] {
						authenticationCode,
						readerId,
						mode,
						start,
						count});
			return ((System.Data.DataTable)(results[0]));
		}
	}
}
