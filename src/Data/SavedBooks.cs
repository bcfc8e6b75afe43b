/*
 * Maps rows of the shared SavedBooks table in CommonFunctions._dsData to objects and back. The
 * lookups GetById, GetByRecordId and GetAll only return rows of the current reader and the
 * LibraryID setting, but Save and Delete find rows by ID alone. Save and Delete change the
 * in-memory table and then write it with DataSources.SaveDataFile. To create an entry, a caller
 * takes an ID from GetNewID, fills the fields and calls Save.
 */
using System;
using System.Data;
using PDFViewer;
namespace MyOPAC.Data
{
    public class SavedBooks
    {
        /// <summary>
        /// Row key. It stays 0 when an object was not filled from a row, which is what the lookups
        /// return when nothing matches.
        /// </summary>
        public int ID;
        public int LibraryID;
        public int ReaderID;
        public int RecordID;
        public string RecordGroupName;
        public string Title;
        public string Author;
        public string AuthorMore;
        public string DeweyCutter;
        public string Publisher;
        public string Descriptions;
        public string Specialization;
        public string CurriculumName;
        public string Sumarize;
        public string Subject;
        public int TotalFiles;
        public string InventoryInfo;

        public SavedBooks()
        {
            ID = 0;
            LibraryID = 0;
            ReaderID = 0;
            RecordID = 0;
            RecordGroupName = String.Empty;
            Title = String.Empty;
            Author = String.Empty;
            AuthorMore= String.Empty;
            DeweyCutter= String.Empty;
            Publisher= String.Empty;
            Descriptions= String.Empty;
            Specialization= String.Empty;
            CurriculumName= String.Empty;
            Sumarize= String.Empty;
            Subject = String.Empty;
            TotalFiles = 0;
            InventoryInfo = String.Empty;
        }
        /// <summary>
        /// Builds an object from a row of any shape: each field starts at its default and is
        /// overwritten only when the row's table has that column, so a partial result set still
        /// yields a usable object.
        /// </summary>
        public SavedBooks(DataRow dr)
        {
            ID = 0;
            LibraryID = 0;
            ReaderID = 0;
            RecordID = 0;
            RecordGroupName = String.Empty;
            Title = String.Empty;
            Author = String.Empty;
            AuthorMore = String.Empty;
            DeweyCutter = String.Empty;
            Publisher = String.Empty;
            Descriptions = String.Empty;
            Specialization = String.Empty;
            CurriculumName = String.Empty;
            Sumarize = String.Empty;
            Subject = String.Empty;
            TotalFiles = 0;
            InventoryInfo = String.Empty;
            // A DBNull cell turns into an empty string, so the empty check keeps null numeric
            // columns at 0. A non-numeric text value makes Convert.ToInt32 throw FormatException.
            if (dr.Table.Columns.Contains("ID") && dr["ID"].ToString() != String.Empty) ID = Convert.ToInt32(dr["ID"].ToString());
            if (dr.Table.Columns.Contains("LibraryID") && dr["LibraryID"].ToString() != String.Empty) LibraryID = Convert.ToInt32(dr["LibraryID"].ToString());
            if (dr.Table.Columns.Contains("ReaderID") && dr["ReaderID"].ToString() != String.Empty) ReaderID = Convert.ToInt32(dr["ReaderID"].ToString());
            if (dr.Table.Columns.Contains("RecordID") && dr["RecordID"].ToString() != String.Empty) RecordID= Convert.ToInt32(dr["RecordID"].ToString());
            // Text columns are copied even when null, which becomes an empty string.
            if (dr.Table.Columns.Contains("RecordGroupName")) RecordGroupName= dr["RecordGroupName"].ToString();
            if (dr.Table.Columns.Contains("Title")) Title = dr["Title"].ToString();
            if (dr.Table.Columns.Contains("Author")) Author = dr["Author"].ToString();
            if (dr.Table.Columns.Contains("AuthorMore")) AuthorMore= dr["AuthorMore"].ToString();
            if (dr.Table.Columns.Contains("DeweyCutter")) DeweyCutter= dr["DeweyCutter"].ToString();
            if (dr.Table.Columns.Contains("Publisher")) Publisher= dr["Publisher"].ToString();
            if (dr.Table.Columns.Contains("Descriptions")) Descriptions= dr["Descriptions"].ToString();
            if (dr.Table.Columns.Contains("Specialization")) Specialization= dr["Specialization"].ToString();
            if (dr.Table.Columns.Contains("CurriculumName")) CurriculumName= dr["CurriculumName"].ToString();
            if (dr.Table.Columns.Contains("Sumarize")) Sumarize= dr["Sumarize"].ToString();
            if (dr.Table.Columns.Contains("Subject")) Subject = dr["Subject"].ToString();
            if (dr.Table.Columns.Contains("TotalFiles") && dr["TotalFiles"].ToString() != String.Empty) TotalFiles = Convert.ToInt32(dr["TotalFiles"].ToString());
            if (dr.Table.Columns.Contains("InventoryInfo")) InventoryInfo = dr["InventoryInfo"].ToString();
        }
        /// <summary>
        /// Returns one more than the highest ID in the whole table, across all readers and
        /// libraries, or 1 when the table is empty. For example, IDs 3, 7 and 5 sort to 7 first,
        /// giving 8.
        /// </summary>
        public static int GetNewID()
        {
            if (CommonFunctions._dsData.Tables["SavedBooks"].Rows.Count == 0) return 1;
            DataView dv = new DataView(CommonFunctions._dsData.Tables["SavedBooks"]);
            dv.Sort = "ID desc";
            return Convert.ToInt32(dv[0]["ID"].ToString())+1;
        }

        /// <summary>
        /// Returns the entry only if it also belongs to the current reader and library. A miss or
        /// any exception yields a blank object with ID 0, so callers test ID rather than null.
        /// </summary>
        public static SavedBooks GetById(int id)
        {
            try
            {
                // The LibraryID setting is inserted as raw text. If that setting is empty, the
                // expression ends in "LibraryID=", Select throws, and the catch returns the blank
                // object.
                string filter = "ID=" + id.ToString()+ " and ReaderID=" + pscsetting._currentReader.ReaderID.ToString() + " and LibraryID=" + Settings.GetSettingValue("LibraryID");
                DataRow[] drs = CommonFunctions._dsData.Tables["SavedBooks"].Select(filter);
                if (drs.Length > 0)
                {
                    return new SavedBooks(drs[0]);
                }
            }
            catch { }
            return new SavedBooks();
        }
        /// <summary>
        /// Same scoping and blank-object fallback as GetById, but keyed on the catalogue record. It
        /// tells whether the current reader has already saved that record, and only the first match
        /// is used.
        /// </summary>
        public static SavedBooks GetByRecordId(int recordId)
        {
            try
            {
                string filter = "RecordID=" + recordId.ToString() + " and ReaderID=" + pscsetting._currentReader.ReaderID.ToString() + " and LibraryID=" + Settings.GetSettingValue("LibraryID");
                DataRow[] drs = CommonFunctions._dsData.Tables["SavedBooks"].Select(filter);
                if (drs.Length > 0)
                {
                    return new SavedBooks(drs[0]);
                }
            }
            catch { }
            return new SavedBooks();
        }
          
        /// <summary>
        /// Reads through DataSources.GetTable with the same reader and library filter. ToTable
        /// copies the filtered rows, so edits to the returned table do not reach the stored data.
        /// </summary>
        public static DataTable GetAll()
        {
            DataView dv = new DataView(MyOPAC.Data.DataSources.GetTable(MyOPAC.Data.DSTables.SavedBooks));
            dv.RowFilter="ReaderID="+pscsetting._currentReader.ReaderID.ToString()+" and LibraryID="+Settings.GetSettingValue("LibraryID");
            return dv.ToTable();
        }
        /// <summary>
        /// Upserts by ID: the row with this ID is updated in place, or a new row is appended. The
        /// whole data file is then written.
        /// </summary>
        public void Save()
        {
            // The match is on ID only, not reader or library, so a reused ID overwrites another
            // reader's row.
            DataRow[] drs = CommonFunctions._dsData.Tables["SavedBooks"].Select("ID=" + ID.ToString());
            if (drs.Length > 0)
            {
                drs[0]["ReaderID"] = ReaderID;
                drs[0]["LibraryID"] = LibraryID;
                drs[0]["RecordID"] = RecordID;
                drs[0]["RecordGroupName"] = RecordGroupName;
                drs[0]["Title"] = Title;
                drs[0]["Author"] = Author;
                drs[0]["AuthorMore"] = AuthorMore;
                drs[0]["DeweyCutter"] = DeweyCutter;
                drs[0]["Publisher"] = Publisher;
                drs[0]["Descriptions"] = Descriptions;
                drs[0]["Specialization"] = Specialization;
                drs[0]["CurriculumName"] = CurriculumName;
                drs[0]["Sumarize"] = Sumarize;
                drs[0]["Subject"] = Subject;
                drs[0]["TotalFiles"] = TotalFiles;
                drs[0]["InventoryInfo"] = InventoryInfo;
            }
            else
            {
                // A new object that kept the default ID 0 is stored with ID 0, so new entries
                // should take their ID from GetNewID before saving.
                DataRow nr=CommonFunctions._dsData.Tables["SavedBooks"].NewRow();
                nr["ID"] = ID;
                nr["ReaderID"] = ReaderID;
                nr["LibraryID"] = LibraryID;
                nr["RecordID"] = RecordID;
                nr["RecordGroupName"] = RecordGroupName;
                nr["Title"] = Title;
                nr["Author"] = Author;
                nr["AuthorMore"] = AuthorMore;
                nr["DeweyCutter"] = DeweyCutter;
                nr["Publisher"] = Publisher;
                nr["Descriptions"] = Descriptions;
                nr["Specialization"] = Specialization;
                nr["CurriculumName"] = CurriculumName;
                nr["Sumarize"] = Sumarize;
                nr["Subject"] = Subject;
                nr["TotalFiles"] = TotalFiles;
                nr["InventoryInfo"] = InventoryInfo;
                CommonFunctions._dsData.Tables["SavedBooks"].Rows.Add(nr);
            }
            // Runs on both branches, so every Save rewrites the file.
            MyOPAC.Data.DataSources.SaveDataFile();
        }
        /// <summary>
        /// Removes the first row with this ID whatever its reader or library. The file is written
        /// only when a row was found, and errors are swallowed, so a failed delete is silent.
        /// </summary>
        public static void Delete(int docid)
        {
            try
            {
                DataRow[] drs = CommonFunctions._dsData.Tables["SavedBooks"].Select("ID=" + docid.ToString());
                if (drs.Length > 0)
                {
                    // Delete marks the row as removed, so Select calls made afterwards no longer
                    // return it.
                    drs[0].Delete();
                    MyOPAC.Data.DataSources.SaveDataFile();
                }
            }
            catch { }
        }        
    }
}
