namespace MyOPAC
{
    /// <summary>
    /// Button a reader picked in frmMessage.
    /// </summary>
    public enum MsgResult { None, OK, Cancel, Abort, Retry, Ignore, Yes, No }

    /// <summary>
    /// Button sets of frmMessage.
    /// </summary>
    public enum ListButton { OKCanCelAbort, YesNo, YesNoCancel, OkCancel, Close }

    /// <summary>
    /// Pictures of frmMessage.
    /// </summary>
    public enum ICon { Normal, Error, Information, QuestionMark, RecycleBin, Success, Warning }

    /// <summary>
    /// Outcome of a web method call, read by frmDataProcess.CheckResult.
    /// </summary>
    public enum WebMethodResult { OK, FAIL, ERROR }

    /// <summary>
    /// Views of uctWebListBookForMyOPAC; the names equal the function IDs of DataSources._dtFunctions.
    /// </summary>
    public enum ViewType { main, login, selectlibrary, ebookcirculation, searchbook, searchthesis, libinfo, magazines, savedbooks, savedebooks, readerinfo }

    /// <summary>
    /// Keys of uctWebListBookForMyOPAC._searchData.
    /// </summary>
    public enum SearchItem
    {
        DefaultSearchCountPerPage, CirculationHistory_DefaultCountPerPage, CirculationHistory_Total, CirculationHistory_Mode,
        EbookCirculation_Mode, EbookCirculation_SearchContent, EbookCirculation_TotalRecords,
        SearchBook_Title, SearchBook_Author, SearchBook_Subject, SearchBook_PublishYear, SearchBook_Dewey,
        SearchBook_RecordGroupID, SearchBook_InventoryId, SearchBook_SearchEbook, SearchBook_Sort, SearchBook_TotalRecords,
        SearchThesis_Title, SearchThesis_Author, SearchThesis_Subject, SearchThesis_PublishYear, SearchThesis_Dewey,
        SearchThesis_RecordGroupID, SearchThesis_InventoryId, SearchThesis_SearchEbook, SearchThesis_Sort, SearchThesis_TotalRecords,
        Magazines_Types, Magazines_Year, SavedBooks_Sort
    }

    /// <summary>
    /// Tables of uctWebListBookForMyOPAC._dsSearchData.
    /// </summary>
    public enum SearchTable
    {
        ListLibraries, EbookCirculation, SearchBook, SearchThesis, CirculationHistory, ReaderInfo_Detail,
        LibInfo_Campus, LibInfo_Inventories, Magazines_List, Magazines_Types, Magazines_Numbers
    }
}

namespace MyOPAC.Data
{
    /// <summary>
    /// Tables of the local data file; the names equal the table names built by DataSources.InitialData.
    /// </summary>
    public enum DSTables { Bookmarks, Groups, Documents, Settings, Errors, SavedBooks }
}
