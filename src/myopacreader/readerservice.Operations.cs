namespace MyOPAC.myopacreader
{
	public partial class readerservice : System.Web.Services.Protocols.SoapHttpClientProtocol
	{
		private ILS_SearchBooksCompletedEventHandler bf;

		private ILS_SearchBooks1CompletedEventHandler bg;

		private Info_InventoriesCompletedEventHandler bh;

		private Info_Inventories1CompletedEventHandler bi;

		private Info_CampusCompletedEventHandler bj;

		private Info_Campus1CompletedEventHandler bk;

		private ReaderLoginCompletedEventHandler bl;

		private ReaderLogin1CompletedEventHandler bm;

		private ReaderLoginWithCardNumberCompletedEventHandler bn;

		private ReaderLoginWithCardNumber1CompletedEventHandler bo;

		private ReaderLoginByGmailCompletedEventHandler bp;

		private ReaderChangePassCompletedEventHandler bq;

		private ReaderChangePass1CompletedEventHandler br;

		private ReaderInfoCompletedEventHandler bs;

		private ReaderInfo1CompletedEventHandler bt;

		private ReaderChangeInfoCompletedEventHandler bu;

		private ReaderChangeInfo1CompletedEventHandler bv;

		private ReaderCopyHistoryCompletedEventHandler bw;

		private ReaderCopyHistory1CompletedEventHandler bx;

		private RequestReaderCopyExtensionCompletedEventHandler bz;

		private RequestReaderCopyExtension1CompletedEventHandler ca;

		public event ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompleted
		{
			add
			{
				ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompletedEventHandler1 = bf;
				ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompletedEventHandler2;
				do
				{
					ILS_SearchBooksCompletedEventHandler2 = ILS_SearchBooksCompletedEventHandler1;
					ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompletedEventHandler3 = (ILS_SearchBooksCompletedEventHandler)System.Delegate.Combine(ILS_SearchBooksCompletedEventHandler2, value);
					ILS_SearchBooksCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bf, ILS_SearchBooksCompletedEventHandler3, ILS_SearchBooksCompletedEventHandler2);
				}
				while ((object)ILS_SearchBooksCompletedEventHandler1 != ILS_SearchBooksCompletedEventHandler2);
			}
			remove
			{
				ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompletedEventHandler1 = bf;
				ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompletedEventHandler2;
				do
				{
					ILS_SearchBooksCompletedEventHandler2 = ILS_SearchBooksCompletedEventHandler1;
					ILS_SearchBooksCompletedEventHandler ILS_SearchBooksCompletedEventHandler3 = (ILS_SearchBooksCompletedEventHandler)System.Delegate.Remove(ILS_SearchBooksCompletedEventHandler2, value);
					ILS_SearchBooksCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bf, ILS_SearchBooksCompletedEventHandler3, ILS_SearchBooksCompletedEventHandler2);
				}
				while ((object)ILS_SearchBooksCompletedEventHandler1 != ILS_SearchBooksCompletedEventHandler2);
			}
		}

		public event ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1Completed
		{
			add
			{
				ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1CompletedEventHandler1 = bg;
				ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1CompletedEventHandler2;
				do
				{
					ILS_SearchBooks1CompletedEventHandler2 = ILS_SearchBooks1CompletedEventHandler1;
					ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1CompletedEventHandler3 = (ILS_SearchBooks1CompletedEventHandler)System.Delegate.Combine(ILS_SearchBooks1CompletedEventHandler2, value);
					ILS_SearchBooks1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bg, ILS_SearchBooks1CompletedEventHandler3, ILS_SearchBooks1CompletedEventHandler2);
				}
				while ((object)ILS_SearchBooks1CompletedEventHandler1 != ILS_SearchBooks1CompletedEventHandler2);
			}
			remove
			{
				ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1CompletedEventHandler1 = bg;
				ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1CompletedEventHandler2;
				do
				{
					ILS_SearchBooks1CompletedEventHandler2 = ILS_SearchBooks1CompletedEventHandler1;
					ILS_SearchBooks1CompletedEventHandler ILS_SearchBooks1CompletedEventHandler3 = (ILS_SearchBooks1CompletedEventHandler)System.Delegate.Remove(ILS_SearchBooks1CompletedEventHandler2, value);
					ILS_SearchBooks1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bg, ILS_SearchBooks1CompletedEventHandler3, ILS_SearchBooks1CompletedEventHandler2);
				}
				while ((object)ILS_SearchBooks1CompletedEventHandler1 != ILS_SearchBooks1CompletedEventHandler2);
			}
		}

		public event Info_InventoriesCompletedEventHandler Info_InventoriesCompleted
		{
			add
			{
				Info_InventoriesCompletedEventHandler Info_InventoriesCompletedEventHandler1 = bh;
				Info_InventoriesCompletedEventHandler Info_InventoriesCompletedEventHandler2;
				do
				{
					Info_InventoriesCompletedEventHandler2 = Info_InventoriesCompletedEventHandler1;
					Info_InventoriesCompletedEventHandler Info_InventoriesCompletedEventHandler3 = (Info_InventoriesCompletedEventHandler)System.Delegate.Combine(Info_InventoriesCompletedEventHandler2, value);
					Info_InventoriesCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bh, Info_InventoriesCompletedEventHandler3, Info_InventoriesCompletedEventHandler2);
				}
				while ((object)Info_InventoriesCompletedEventHandler1 != Info_InventoriesCompletedEventHandler2);
			}
			remove
			{
				Info_InventoriesCompletedEventHandler Info_InventoriesCompletedEventHandler1 = bh;
				Info_InventoriesCompletedEventHandler Info_InventoriesCompletedEventHandler2;
				do
				{
					Info_InventoriesCompletedEventHandler2 = Info_InventoriesCompletedEventHandler1;
					Info_InventoriesCompletedEventHandler Info_InventoriesCompletedEventHandler3 = (Info_InventoriesCompletedEventHandler)System.Delegate.Remove(Info_InventoriesCompletedEventHandler2, value);
					Info_InventoriesCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bh, Info_InventoriesCompletedEventHandler3, Info_InventoriesCompletedEventHandler2);
				}
				while ((object)Info_InventoriesCompletedEventHandler1 != Info_InventoriesCompletedEventHandler2);
			}
		}

		public event Info_Inventories1CompletedEventHandler Info_Inventories1Completed
		{
			add
			{
				Info_Inventories1CompletedEventHandler Info_Inventories1CompletedEventHandler1 = bi;
				Info_Inventories1CompletedEventHandler Info_Inventories1CompletedEventHandler2;
				do
				{
					Info_Inventories1CompletedEventHandler2 = Info_Inventories1CompletedEventHandler1;
					Info_Inventories1CompletedEventHandler Info_Inventories1CompletedEventHandler3 = (Info_Inventories1CompletedEventHandler)System.Delegate.Combine(Info_Inventories1CompletedEventHandler2, value);
					Info_Inventories1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bi, Info_Inventories1CompletedEventHandler3, Info_Inventories1CompletedEventHandler2);
				}
				while ((object)Info_Inventories1CompletedEventHandler1 != Info_Inventories1CompletedEventHandler2);
			}
			remove
			{
				Info_Inventories1CompletedEventHandler Info_Inventories1CompletedEventHandler1 = bi;
				Info_Inventories1CompletedEventHandler Info_Inventories1CompletedEventHandler2;
				do
				{
					Info_Inventories1CompletedEventHandler2 = Info_Inventories1CompletedEventHandler1;
					Info_Inventories1CompletedEventHandler Info_Inventories1CompletedEventHandler3 = (Info_Inventories1CompletedEventHandler)System.Delegate.Remove(Info_Inventories1CompletedEventHandler2, value);
					Info_Inventories1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bi, Info_Inventories1CompletedEventHandler3, Info_Inventories1CompletedEventHandler2);
				}
				while ((object)Info_Inventories1CompletedEventHandler1 != Info_Inventories1CompletedEventHandler2);
			}
		}

		public event Info_CampusCompletedEventHandler Info_CampusCompleted
		{
			add
			{
				Info_CampusCompletedEventHandler Info_CampusCompletedEventHandler1 = bj;
				Info_CampusCompletedEventHandler Info_CampusCompletedEventHandler2;
				do
				{
					Info_CampusCompletedEventHandler2 = Info_CampusCompletedEventHandler1;
					Info_CampusCompletedEventHandler Info_CampusCompletedEventHandler3 = (Info_CampusCompletedEventHandler)System.Delegate.Combine(Info_CampusCompletedEventHandler2, value);
					Info_CampusCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bj, Info_CampusCompletedEventHandler3, Info_CampusCompletedEventHandler2);
				}
				while ((object)Info_CampusCompletedEventHandler1 != Info_CampusCompletedEventHandler2);
			}
			remove
			{
				Info_CampusCompletedEventHandler Info_CampusCompletedEventHandler1 = bj;
				Info_CampusCompletedEventHandler Info_CampusCompletedEventHandler2;
				do
				{
					Info_CampusCompletedEventHandler2 = Info_CampusCompletedEventHandler1;
					Info_CampusCompletedEventHandler Info_CampusCompletedEventHandler3 = (Info_CampusCompletedEventHandler)System.Delegate.Remove(Info_CampusCompletedEventHandler2, value);
					Info_CampusCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bj, Info_CampusCompletedEventHandler3, Info_CampusCompletedEventHandler2);
				}
				while ((object)Info_CampusCompletedEventHandler1 != Info_CampusCompletedEventHandler2);
			}
		}

		public event Info_Campus1CompletedEventHandler Info_Campus1Completed
		{
			add
			{
				Info_Campus1CompletedEventHandler Info_Campus1CompletedEventHandler1 = bk;
				Info_Campus1CompletedEventHandler Info_Campus1CompletedEventHandler2;
				do
				{
					Info_Campus1CompletedEventHandler2 = Info_Campus1CompletedEventHandler1;
					Info_Campus1CompletedEventHandler Info_Campus1CompletedEventHandler3 = (Info_Campus1CompletedEventHandler)System.Delegate.Combine(Info_Campus1CompletedEventHandler2, value);
					Info_Campus1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bk, Info_Campus1CompletedEventHandler3, Info_Campus1CompletedEventHandler2);
				}
				while ((object)Info_Campus1CompletedEventHandler1 != Info_Campus1CompletedEventHandler2);
			}
			remove
			{
				Info_Campus1CompletedEventHandler Info_Campus1CompletedEventHandler1 = bk;
				Info_Campus1CompletedEventHandler Info_Campus1CompletedEventHandler2;
				do
				{
					Info_Campus1CompletedEventHandler2 = Info_Campus1CompletedEventHandler1;
					Info_Campus1CompletedEventHandler Info_Campus1CompletedEventHandler3 = (Info_Campus1CompletedEventHandler)System.Delegate.Remove(Info_Campus1CompletedEventHandler2, value);
					Info_Campus1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bk, Info_Campus1CompletedEventHandler3, Info_Campus1CompletedEventHandler2);
				}
				while ((object)Info_Campus1CompletedEventHandler1 != Info_Campus1CompletedEventHandler2);
			}
		}

		public event ReaderLoginCompletedEventHandler ReaderLoginCompleted
		{
			add
			{
				ReaderLoginCompletedEventHandler ReaderLoginCompletedEventHandler1 = bl;
				ReaderLoginCompletedEventHandler ReaderLoginCompletedEventHandler2;
				do
				{
					ReaderLoginCompletedEventHandler2 = ReaderLoginCompletedEventHandler1;
					ReaderLoginCompletedEventHandler ReaderLoginCompletedEventHandler3 = (ReaderLoginCompletedEventHandler)System.Delegate.Combine(ReaderLoginCompletedEventHandler2, value);
					ReaderLoginCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bl, ReaderLoginCompletedEventHandler3, ReaderLoginCompletedEventHandler2);
				}
				while ((object)ReaderLoginCompletedEventHandler1 != ReaderLoginCompletedEventHandler2);
			}
			remove
			{
				ReaderLoginCompletedEventHandler ReaderLoginCompletedEventHandler1 = bl;
				ReaderLoginCompletedEventHandler ReaderLoginCompletedEventHandler2;
				do
				{
					ReaderLoginCompletedEventHandler2 = ReaderLoginCompletedEventHandler1;
					ReaderLoginCompletedEventHandler ReaderLoginCompletedEventHandler3 = (ReaderLoginCompletedEventHandler)System.Delegate.Remove(ReaderLoginCompletedEventHandler2, value);
					ReaderLoginCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bl, ReaderLoginCompletedEventHandler3, ReaderLoginCompletedEventHandler2);
				}
				while ((object)ReaderLoginCompletedEventHandler1 != ReaderLoginCompletedEventHandler2);
			}
		}

		public event ReaderLogin1CompletedEventHandler ReaderLogin1Completed
		{
			add
			{
				ReaderLogin1CompletedEventHandler ReaderLogin1CompletedEventHandler1 = bm;
				ReaderLogin1CompletedEventHandler ReaderLogin1CompletedEventHandler2;
				do
				{
					ReaderLogin1CompletedEventHandler2 = ReaderLogin1CompletedEventHandler1;
					ReaderLogin1CompletedEventHandler ReaderLogin1CompletedEventHandler3 = (ReaderLogin1CompletedEventHandler)System.Delegate.Combine(ReaderLogin1CompletedEventHandler2, value);
					ReaderLogin1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bm, ReaderLogin1CompletedEventHandler3, ReaderLogin1CompletedEventHandler2);
				}
				while ((object)ReaderLogin1CompletedEventHandler1 != ReaderLogin1CompletedEventHandler2);
			}
			remove
			{
				ReaderLogin1CompletedEventHandler ReaderLogin1CompletedEventHandler1 = bm;
				ReaderLogin1CompletedEventHandler ReaderLogin1CompletedEventHandler2;
				do
				{
					ReaderLogin1CompletedEventHandler2 = ReaderLogin1CompletedEventHandler1;
					ReaderLogin1CompletedEventHandler ReaderLogin1CompletedEventHandler3 = (ReaderLogin1CompletedEventHandler)System.Delegate.Remove(ReaderLogin1CompletedEventHandler2, value);
					ReaderLogin1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bm, ReaderLogin1CompletedEventHandler3, ReaderLogin1CompletedEventHandler2);
				}
				while ((object)ReaderLogin1CompletedEventHandler1 != ReaderLogin1CompletedEventHandler2);
			}
		}

		public event ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompleted
		{
			add
			{
				ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompletedEventHandler1 = bn;
				ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompletedEventHandler2;
				do
				{
					ReaderLoginWithCardNumberCompletedEventHandler2 = ReaderLoginWithCardNumberCompletedEventHandler1;
					ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompletedEventHandler3 = (ReaderLoginWithCardNumberCompletedEventHandler)System.Delegate.Combine(ReaderLoginWithCardNumberCompletedEventHandler2, value);
					ReaderLoginWithCardNumberCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bn, ReaderLoginWithCardNumberCompletedEventHandler3, ReaderLoginWithCardNumberCompletedEventHandler2);
				}
				while ((object)ReaderLoginWithCardNumberCompletedEventHandler1 != ReaderLoginWithCardNumberCompletedEventHandler2);
			}
			remove
			{
				ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompletedEventHandler1 = bn;
				ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompletedEventHandler2;
				do
				{
					ReaderLoginWithCardNumberCompletedEventHandler2 = ReaderLoginWithCardNumberCompletedEventHandler1;
					ReaderLoginWithCardNumberCompletedEventHandler ReaderLoginWithCardNumberCompletedEventHandler3 = (ReaderLoginWithCardNumberCompletedEventHandler)System.Delegate.Remove(ReaderLoginWithCardNumberCompletedEventHandler2, value);
					ReaderLoginWithCardNumberCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bn, ReaderLoginWithCardNumberCompletedEventHandler3, ReaderLoginWithCardNumberCompletedEventHandler2);
				}
				while ((object)ReaderLoginWithCardNumberCompletedEventHandler1 != ReaderLoginWithCardNumberCompletedEventHandler2);
			}
		}

		public event ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1Completed
		{
			add
			{
				ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1CompletedEventHandler1 = bo;
				ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1CompletedEventHandler2;
				do
				{
					ReaderLoginWithCardNumber1CompletedEventHandler2 = ReaderLoginWithCardNumber1CompletedEventHandler1;
					ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1CompletedEventHandler3 = (ReaderLoginWithCardNumber1CompletedEventHandler)System.Delegate.Combine(ReaderLoginWithCardNumber1CompletedEventHandler2, value);
					ReaderLoginWithCardNumber1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bo, ReaderLoginWithCardNumber1CompletedEventHandler3, ReaderLoginWithCardNumber1CompletedEventHandler2);
				}
				while ((object)ReaderLoginWithCardNumber1CompletedEventHandler1 != ReaderLoginWithCardNumber1CompletedEventHandler2);
			}
			remove
			{
				ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1CompletedEventHandler1 = bo;
				ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1CompletedEventHandler2;
				do
				{
					ReaderLoginWithCardNumber1CompletedEventHandler2 = ReaderLoginWithCardNumber1CompletedEventHandler1;
					ReaderLoginWithCardNumber1CompletedEventHandler ReaderLoginWithCardNumber1CompletedEventHandler3 = (ReaderLoginWithCardNumber1CompletedEventHandler)System.Delegate.Remove(ReaderLoginWithCardNumber1CompletedEventHandler2, value);
					ReaderLoginWithCardNumber1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bo, ReaderLoginWithCardNumber1CompletedEventHandler3, ReaderLoginWithCardNumber1CompletedEventHandler2);
				}
				while ((object)ReaderLoginWithCardNumber1CompletedEventHandler1 != ReaderLoginWithCardNumber1CompletedEventHandler2);
			}
		}

		public event ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompleted
		{
			add
			{
				ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompletedEventHandler1 = bp;
				ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompletedEventHandler2;
				do
				{
					ReaderLoginByGmailCompletedEventHandler2 = ReaderLoginByGmailCompletedEventHandler1;
					ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompletedEventHandler3 = (ReaderLoginByGmailCompletedEventHandler)System.Delegate.Combine(ReaderLoginByGmailCompletedEventHandler2, value);
					ReaderLoginByGmailCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bp, ReaderLoginByGmailCompletedEventHandler3, ReaderLoginByGmailCompletedEventHandler2);
				}
				while ((object)ReaderLoginByGmailCompletedEventHandler1 != ReaderLoginByGmailCompletedEventHandler2);
			}
			remove
			{
				ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompletedEventHandler1 = bp;
				ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompletedEventHandler2;
				do
				{
					ReaderLoginByGmailCompletedEventHandler2 = ReaderLoginByGmailCompletedEventHandler1;
					ReaderLoginByGmailCompletedEventHandler ReaderLoginByGmailCompletedEventHandler3 = (ReaderLoginByGmailCompletedEventHandler)System.Delegate.Remove(ReaderLoginByGmailCompletedEventHandler2, value);
					ReaderLoginByGmailCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bp, ReaderLoginByGmailCompletedEventHandler3, ReaderLoginByGmailCompletedEventHandler2);
				}
				while ((object)ReaderLoginByGmailCompletedEventHandler1 != ReaderLoginByGmailCompletedEventHandler2);
			}
		}

		public event ReaderChangePassCompletedEventHandler ReaderChangePassCompleted
		{
			add
			{
				ReaderChangePassCompletedEventHandler ReaderChangePassCompletedEventHandler1 = bq;
				ReaderChangePassCompletedEventHandler ReaderChangePassCompletedEventHandler2;
				do
				{
					ReaderChangePassCompletedEventHandler2 = ReaderChangePassCompletedEventHandler1;
					ReaderChangePassCompletedEventHandler ReaderChangePassCompletedEventHandler3 = (ReaderChangePassCompletedEventHandler)System.Delegate.Combine(ReaderChangePassCompletedEventHandler2, value);
					ReaderChangePassCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bq, ReaderChangePassCompletedEventHandler3, ReaderChangePassCompletedEventHandler2);
				}
				while ((object)ReaderChangePassCompletedEventHandler1 != ReaderChangePassCompletedEventHandler2);
			}
			remove
			{
				ReaderChangePassCompletedEventHandler ReaderChangePassCompletedEventHandler1 = bq;
				ReaderChangePassCompletedEventHandler ReaderChangePassCompletedEventHandler2;
				do
				{
					ReaderChangePassCompletedEventHandler2 = ReaderChangePassCompletedEventHandler1;
					ReaderChangePassCompletedEventHandler ReaderChangePassCompletedEventHandler3 = (ReaderChangePassCompletedEventHandler)System.Delegate.Remove(ReaderChangePassCompletedEventHandler2, value);
					ReaderChangePassCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bq, ReaderChangePassCompletedEventHandler3, ReaderChangePassCompletedEventHandler2);
				}
				while ((object)ReaderChangePassCompletedEventHandler1 != ReaderChangePassCompletedEventHandler2);
			}
		}

		public event ReaderChangePass1CompletedEventHandler ReaderChangePass1Completed
		{
			add
			{
				ReaderChangePass1CompletedEventHandler ReaderChangePass1CompletedEventHandler1 = br;
				ReaderChangePass1CompletedEventHandler ReaderChangePass1CompletedEventHandler2;
				do
				{
					ReaderChangePass1CompletedEventHandler2 = ReaderChangePass1CompletedEventHandler1;
					ReaderChangePass1CompletedEventHandler ReaderChangePass1CompletedEventHandler3 = (ReaderChangePass1CompletedEventHandler)System.Delegate.Combine(ReaderChangePass1CompletedEventHandler2, value);
					ReaderChangePass1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref br, ReaderChangePass1CompletedEventHandler3, ReaderChangePass1CompletedEventHandler2);
				}
				while ((object)ReaderChangePass1CompletedEventHandler1 != ReaderChangePass1CompletedEventHandler2);
			}
			remove
			{
				ReaderChangePass1CompletedEventHandler ReaderChangePass1CompletedEventHandler1 = br;
				ReaderChangePass1CompletedEventHandler ReaderChangePass1CompletedEventHandler2;
				do
				{
					ReaderChangePass1CompletedEventHandler2 = ReaderChangePass1CompletedEventHandler1;
					ReaderChangePass1CompletedEventHandler ReaderChangePass1CompletedEventHandler3 = (ReaderChangePass1CompletedEventHandler)System.Delegate.Remove(ReaderChangePass1CompletedEventHandler2, value);
					ReaderChangePass1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref br, ReaderChangePass1CompletedEventHandler3, ReaderChangePass1CompletedEventHandler2);
				}
				while ((object)ReaderChangePass1CompletedEventHandler1 != ReaderChangePass1CompletedEventHandler2);
			}
		}

		public event ReaderInfoCompletedEventHandler ReaderInfoCompleted
		{
			add
			{
				ReaderInfoCompletedEventHandler ReaderInfoCompletedEventHandler1 = bs;
				ReaderInfoCompletedEventHandler ReaderInfoCompletedEventHandler2;
				do
				{
					ReaderInfoCompletedEventHandler2 = ReaderInfoCompletedEventHandler1;
					ReaderInfoCompletedEventHandler ReaderInfoCompletedEventHandler3 = (ReaderInfoCompletedEventHandler)System.Delegate.Combine(ReaderInfoCompletedEventHandler2, value);
					ReaderInfoCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bs, ReaderInfoCompletedEventHandler3, ReaderInfoCompletedEventHandler2);
				}
				while ((object)ReaderInfoCompletedEventHandler1 != ReaderInfoCompletedEventHandler2);
			}
			remove
			{
				ReaderInfoCompletedEventHandler ReaderInfoCompletedEventHandler1 = bs;
				ReaderInfoCompletedEventHandler ReaderInfoCompletedEventHandler2;
				do
				{
					ReaderInfoCompletedEventHandler2 = ReaderInfoCompletedEventHandler1;
					ReaderInfoCompletedEventHandler ReaderInfoCompletedEventHandler3 = (ReaderInfoCompletedEventHandler)System.Delegate.Remove(ReaderInfoCompletedEventHandler2, value);
					ReaderInfoCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bs, ReaderInfoCompletedEventHandler3, ReaderInfoCompletedEventHandler2);
				}
				while ((object)ReaderInfoCompletedEventHandler1 != ReaderInfoCompletedEventHandler2);
			}
		}

		public event ReaderInfo1CompletedEventHandler ReaderInfo1Completed
		{
			add
			{
				ReaderInfo1CompletedEventHandler ReaderInfo1CompletedEventHandler1 = bt;
				ReaderInfo1CompletedEventHandler ReaderInfo1CompletedEventHandler2;
				do
				{
					ReaderInfo1CompletedEventHandler2 = ReaderInfo1CompletedEventHandler1;
					ReaderInfo1CompletedEventHandler ReaderInfo1CompletedEventHandler3 = (ReaderInfo1CompletedEventHandler)System.Delegate.Combine(ReaderInfo1CompletedEventHandler2, value);
					ReaderInfo1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bt, ReaderInfo1CompletedEventHandler3, ReaderInfo1CompletedEventHandler2);
				}
				while ((object)ReaderInfo1CompletedEventHandler1 != ReaderInfo1CompletedEventHandler2);
			}
			remove
			{
				ReaderInfo1CompletedEventHandler ReaderInfo1CompletedEventHandler1 = bt;
				ReaderInfo1CompletedEventHandler ReaderInfo1CompletedEventHandler2;
				do
				{
					ReaderInfo1CompletedEventHandler2 = ReaderInfo1CompletedEventHandler1;
					ReaderInfo1CompletedEventHandler ReaderInfo1CompletedEventHandler3 = (ReaderInfo1CompletedEventHandler)System.Delegate.Remove(ReaderInfo1CompletedEventHandler2, value);
					ReaderInfo1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bt, ReaderInfo1CompletedEventHandler3, ReaderInfo1CompletedEventHandler2);
				}
				while ((object)ReaderInfo1CompletedEventHandler1 != ReaderInfo1CompletedEventHandler2);
			}
		}

		public event ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompleted
		{
			add
			{
				ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompletedEventHandler1 = bu;
				ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompletedEventHandler2;
				do
				{
					ReaderChangeInfoCompletedEventHandler2 = ReaderChangeInfoCompletedEventHandler1;
					ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompletedEventHandler3 = (ReaderChangeInfoCompletedEventHandler)System.Delegate.Combine(ReaderChangeInfoCompletedEventHandler2, value);
					ReaderChangeInfoCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bu, ReaderChangeInfoCompletedEventHandler3, ReaderChangeInfoCompletedEventHandler2);
				}
				while ((object)ReaderChangeInfoCompletedEventHandler1 != ReaderChangeInfoCompletedEventHandler2);
			}
			remove
			{
				ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompletedEventHandler1 = bu;
				ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompletedEventHandler2;
				do
				{
					ReaderChangeInfoCompletedEventHandler2 = ReaderChangeInfoCompletedEventHandler1;
					ReaderChangeInfoCompletedEventHandler ReaderChangeInfoCompletedEventHandler3 = (ReaderChangeInfoCompletedEventHandler)System.Delegate.Remove(ReaderChangeInfoCompletedEventHandler2, value);
					ReaderChangeInfoCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bu, ReaderChangeInfoCompletedEventHandler3, ReaderChangeInfoCompletedEventHandler2);
				}
				while ((object)ReaderChangeInfoCompletedEventHandler1 != ReaderChangeInfoCompletedEventHandler2);
			}
		}

		public event ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1Completed
		{
			add
			{
				ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1CompletedEventHandler1 = bv;
				ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1CompletedEventHandler2;
				do
				{
					ReaderChangeInfo1CompletedEventHandler2 = ReaderChangeInfo1CompletedEventHandler1;
					ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1CompletedEventHandler3 = (ReaderChangeInfo1CompletedEventHandler)System.Delegate.Combine(ReaderChangeInfo1CompletedEventHandler2, value);
					ReaderChangeInfo1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bv, ReaderChangeInfo1CompletedEventHandler3, ReaderChangeInfo1CompletedEventHandler2);
				}
				while ((object)ReaderChangeInfo1CompletedEventHandler1 != ReaderChangeInfo1CompletedEventHandler2);
			}
			remove
			{
				ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1CompletedEventHandler1 = bv;
				ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1CompletedEventHandler2;
				do
				{
					ReaderChangeInfo1CompletedEventHandler2 = ReaderChangeInfo1CompletedEventHandler1;
					ReaderChangeInfo1CompletedEventHandler ReaderChangeInfo1CompletedEventHandler3 = (ReaderChangeInfo1CompletedEventHandler)System.Delegate.Remove(ReaderChangeInfo1CompletedEventHandler2, value);
					ReaderChangeInfo1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bv, ReaderChangeInfo1CompletedEventHandler3, ReaderChangeInfo1CompletedEventHandler2);
				}
				while ((object)ReaderChangeInfo1CompletedEventHandler1 != ReaderChangeInfo1CompletedEventHandler2);
			}
		}

		public event ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompleted
		{
			add
			{
				ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompletedEventHandler1 = bw;
				ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompletedEventHandler2;
				do
				{
					ReaderCopyHistoryCompletedEventHandler2 = ReaderCopyHistoryCompletedEventHandler1;
					ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompletedEventHandler3 = (ReaderCopyHistoryCompletedEventHandler)System.Delegate.Combine(ReaderCopyHistoryCompletedEventHandler2, value);
					ReaderCopyHistoryCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bw, ReaderCopyHistoryCompletedEventHandler3, ReaderCopyHistoryCompletedEventHandler2);
				}
				while ((object)ReaderCopyHistoryCompletedEventHandler1 != ReaderCopyHistoryCompletedEventHandler2);
			}
			remove
			{
				ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompletedEventHandler1 = bw;
				ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompletedEventHandler2;
				do
				{
					ReaderCopyHistoryCompletedEventHandler2 = ReaderCopyHistoryCompletedEventHandler1;
					ReaderCopyHistoryCompletedEventHandler ReaderCopyHistoryCompletedEventHandler3 = (ReaderCopyHistoryCompletedEventHandler)System.Delegate.Remove(ReaderCopyHistoryCompletedEventHandler2, value);
					ReaderCopyHistoryCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bw, ReaderCopyHistoryCompletedEventHandler3, ReaderCopyHistoryCompletedEventHandler2);
				}
				while ((object)ReaderCopyHistoryCompletedEventHandler1 != ReaderCopyHistoryCompletedEventHandler2);
			}
		}

		public event ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1Completed
		{
			add
			{
				ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1CompletedEventHandler1 = bx;
				ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1CompletedEventHandler2;
				do
				{
					ReaderCopyHistory1CompletedEventHandler2 = ReaderCopyHistory1CompletedEventHandler1;
					ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1CompletedEventHandler3 = (ReaderCopyHistory1CompletedEventHandler)System.Delegate.Combine(ReaderCopyHistory1CompletedEventHandler2, value);
					ReaderCopyHistory1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bx, ReaderCopyHistory1CompletedEventHandler3, ReaderCopyHistory1CompletedEventHandler2);
				}
				while ((object)ReaderCopyHistory1CompletedEventHandler1 != ReaderCopyHistory1CompletedEventHandler2);
			}
			remove
			{
				ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1CompletedEventHandler1 = bx;
				ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1CompletedEventHandler2;
				do
				{
					ReaderCopyHistory1CompletedEventHandler2 = ReaderCopyHistory1CompletedEventHandler1;
					ReaderCopyHistory1CompletedEventHandler ReaderCopyHistory1CompletedEventHandler3 = (ReaderCopyHistory1CompletedEventHandler)System.Delegate.Remove(ReaderCopyHistory1CompletedEventHandler2, value);
					ReaderCopyHistory1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bx, ReaderCopyHistory1CompletedEventHandler3, ReaderCopyHistory1CompletedEventHandler2);
				}
				while ((object)ReaderCopyHistory1CompletedEventHandler1 != ReaderCopyHistory1CompletedEventHandler2);
			}
		}

		public event RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompleted
		{
			add
			{
				RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompletedEventHandler1 = bz;
				RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompletedEventHandler2;
				do
				{
					RequestReaderCopyExtensionCompletedEventHandler2 = RequestReaderCopyExtensionCompletedEventHandler1;
					RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompletedEventHandler3 = (RequestReaderCopyExtensionCompletedEventHandler)System.Delegate.Combine(RequestReaderCopyExtensionCompletedEventHandler2, value);
					RequestReaderCopyExtensionCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bz, RequestReaderCopyExtensionCompletedEventHandler3, RequestReaderCopyExtensionCompletedEventHandler2);
				}
				while ((object)RequestReaderCopyExtensionCompletedEventHandler1 != RequestReaderCopyExtensionCompletedEventHandler2);
			}
			remove
			{
				RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompletedEventHandler1 = bz;
				RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompletedEventHandler2;
				do
				{
					RequestReaderCopyExtensionCompletedEventHandler2 = RequestReaderCopyExtensionCompletedEventHandler1;
					RequestReaderCopyExtensionCompletedEventHandler RequestReaderCopyExtensionCompletedEventHandler3 = (RequestReaderCopyExtensionCompletedEventHandler)System.Delegate.Remove(RequestReaderCopyExtensionCompletedEventHandler2, value);
					RequestReaderCopyExtensionCompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref bz, RequestReaderCopyExtensionCompletedEventHandler3, RequestReaderCopyExtensionCompletedEventHandler2);
				}
				while ((object)RequestReaderCopyExtensionCompletedEventHandler1 != RequestReaderCopyExtensionCompletedEventHandler2);
			}
		}

		public event RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1Completed
		{
			add
			{
				RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1CompletedEventHandler1 = ca;
				RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1CompletedEventHandler2;
				do
				{
					RequestReaderCopyExtension1CompletedEventHandler2 = RequestReaderCopyExtension1CompletedEventHandler1;
					RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1CompletedEventHandler3 = (RequestReaderCopyExtension1CompletedEventHandler)System.Delegate.Combine(RequestReaderCopyExtension1CompletedEventHandler2, value);
					RequestReaderCopyExtension1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref ca, RequestReaderCopyExtension1CompletedEventHandler3, RequestReaderCopyExtension1CompletedEventHandler2);
				}
				while ((object)RequestReaderCopyExtension1CompletedEventHandler1 != RequestReaderCopyExtension1CompletedEventHandler2);
			}
			remove
			{
				RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1CompletedEventHandler1 = ca;
				RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1CompletedEventHandler2;
				do
				{
					RequestReaderCopyExtension1CompletedEventHandler2 = RequestReaderCopyExtension1CompletedEventHandler1;
					RequestReaderCopyExtension1CompletedEventHandler RequestReaderCopyExtension1CompletedEventHandler3 = (RequestReaderCopyExtension1CompletedEventHandler)System.Delegate.Remove(RequestReaderCopyExtension1CompletedEventHandler2, value);
					RequestReaderCopyExtension1CompletedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref ca, RequestReaderCopyExtension1CompletedEventHandler3, RequestReaderCopyExtension1CompletedEventHandler2);
				}
				while ((object)RequestReaderCopyExtension1CompletedEventHandler1 != RequestReaderCopyExtension1CompletedEventHandler2);
			}
		}

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_GetRecordGroups", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string Books_GetRecordGroups(string authenticationCode)
		{
			object[] results = this.Invoke("Books_GetRecordGroups", new object[] {
						authenticationCode});
			return ((string)(results[0]));
		}

		public void Books_GetRecordGroupsAsync(string authenticationCode)
		{
			this.Books_GetRecordGroupsAsync(authenticationCode, null);
		}

		public void Books_GetRecordGroupsAsync(string authenticationCode, object userState)
		{
			if ((this.Books_GetRecordGroupsOperationCompleted == null))
			{
				this.Books_GetRecordGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBooks_GetRecordGroupsOperationCompleted);
			}
			this.InvokeAsync("Books_GetRecordGroups", new object[] {
						authenticationCode}, this.Books_GetRecordGroupsOperationCompleted, userState);
		}

		private void OnBooks_GetRecordGroupsOperationCompleted(object arg)
		{
			if ((this.Books_GetRecordGroupsCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.Books_GetRecordGroupsCompleted(this, new Books_GetRecordGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Books_GetRecordGroups1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_GetRecordGroups1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Books_GetRecordGroups1(string authenticationCode)
		{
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
			totalRecords = ((int)(results[1]));
			return ((System.Data.DataTable)(results[0]));
		}

		[System.Web.Services.WebMethodAttribute(MessageName = "Books_SearchEbook1")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Books_SearchEbook1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataTable Books_SearchEbook1(string authenticationCode, string searchContent, int start, int count, ref int totalRecords)
		{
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
