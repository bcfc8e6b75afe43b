
/*
 * Keeps bookmarks as DocumentID/PageNumber rows in the shared "Bookmarks" table of
 * CommonFunctions._dsData, which DataSources.InitialData must have created. Insert, Delete and
 * ClearBookmark change that table in place, accept the changes and write the whole data set out
 * through DataSources.SaveDataFile. GetBookmarks copies one document's page numbers into a
 * separate table.
 */
using System.Data;

using PDFViewer;

namespace MyOPAC.Data
{
    public class Bookmarks
    {
        public int DocumentID;
        public int PageNumber;

        public Bookmarks()
        {
            this.DocumentID = 0;
            this.PageNumber = 0;
        }
        public Bookmarks(int documentId, int pageNumber)
        {
            this.DocumentID = documentId;
            this.PageNumber = pageNumber;
        }

        /// <summary>
        /// Returns a new one-column table of the document's page numbers, in the shared table's row
        /// order. If the lookup throws, for example because the Bookmarks table is absent, whatever
        /// rows were copied so far are returned, possibly none.
        /// </summary>
        public static DataTable GetBookmarks(int docid)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("PageNumber", typeof(int)));

            try
            {
                DataRow[] drs = CommonFunctions._dsData.Tables["Bookmarks"].Select("DocumentID=" + docid.ToString());

                foreach (DataRow dr in drs)
                {
                    dt.Rows.Add(new object[] { dr["PageNumber"] });
                }
            }
            catch
            {

            }
            return dt;
        }

        
        public void Insert()
        {
            DataTable dt = CommonFunctions._dsData.Tables["Bookmarks"];
            // A negative page number is kept once per document: every existing negative row for
            // that document is removed before the new row is added, so inserting -3 after -1
            // leaves only -3.
            if (this.PageNumber < 0)
            {
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (dt.Rows[i]["DocumentID"].ToString() == this.DocumentID.ToString() &&
                        (int)dt.Rows[i]["PageNumber"] < 0) dt.Rows.RemoveAt(i);
                }
            }
            else
            {
                // Removing an equal row first keeps each document/page pair unique, so inserting
                // the same bookmark twice leaves one row. The loops run backward so that RemoveAt
                // does not shift rows not yet visited.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (dt.Rows[i]["DocumentID"].ToString() == this.DocumentID.ToString() &&
                        dt.Rows[i]["PageNumber"].ToString() == this.PageNumber.ToString()) dt.Rows.RemoveAt(i);
                }
            }

            DataRow dr = dt.NewRow();
            dr["DocumentID"] = this.DocumentID;
            dr["PageNumber"] = this.PageNumber;
            dt.Rows.Add(dr);
            dt.AcceptChanges();
            DataSources.SaveDataFile();
        }
        
        public void Delete()
        {
            DataTable dt = CommonFunctions._dsData.Tables["Bookmarks"];
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (dt.Rows[i]["DocumentID"].ToString() == this.DocumentID.ToString() &&
                    dt.Rows[i]["PageNumber"].ToString() == this.PageNumber.ToString()) dt.Rows.RemoveAt(i);
            }
            dt.AcceptChanges();
            DataSources.SaveDataFile();
        }
        
        /// <summary>
        /// Removes only the document's positive pages, so zero and negative entries, including the
        /// single negative entry kept by Insert, survive a clear.
        /// </summary>
        public void ClearBookmark(int docid)
        {
            DataTable dt = CommonFunctions._dsData.Tables["Bookmarks"];
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (dt.Rows[i]["DocumentID"].ToString() == docid.ToString() &&
                    (int)dt.Rows[i]["PageNumber"] > 0) dt.Rows.RemoveAt(i);
            }
            dt.AcceptChanges();
            DataSources.SaveDataFile();
        }
    }
}
