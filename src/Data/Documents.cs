/*
 * Holds one row of the shared Documents table in CommonFunctions._dsData as an object and handles
 * every read, write and delete of that table. Rows are loaded by ID or by record for the current
 * reader and library. Save writes them back, records the last inserted ID that GetNewDocumentID
 * continues from, and writes the data file after each change. Deleting a document also removes its
 * bookmarks, its file under Documents and its .jpg under Images. The Marc_ properties and
 * GetDocuments pull display text from the stored MARC record. ReadingEndDate packs a reading
 * window that ReadingFrom, ReadingTo and AllowRead slice at fixed positions.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using PDFViewer;

namespace MyOPAC.Data
{
    public class Documents
    {
        public int ID;
        public string FileName;
        /// <summary>
        /// Raw MARC record text. Every Marc_ property and GetDocuments parse it through
        /// pscsetting.GetMarcTextFieldValue, and an empty value makes the properties return empty
        /// strings.
        /// </summary>
        public string Marc;
        public int GroupID;
        public string DocKey;
        /// <summary>
        /// Packed reading window, read at fixed character positions rather than parsed as a date.
        /// Positions 0-1 and 2-3 are the start and end day, 5-6 and 7-8 the months, and 10-11 and
        /// 12-13 two-digit years. Positions 15-20 and 21-26 are the start and end times as hhmmss,
        /// and positions 4, 9 and 14 are skipped. Once non-empty it must be at least 27 characters,
        /// or the properties below throw.
        /// </summary>
        public string ReadingEndDate;
        /// <summary>
        /// GetByRecordId and GetDocuments only match rows whose LibraryID equals the LibraryID
        /// setting and whose ReaderID equals the current reader's ID.
        /// </summary>
        public int LibraryID;
        public int ReaderID;
        public int RecordID;
        public int RecordDocumentID;

        /// <summary>
        /// Empty document with zero IDs and empty strings; GetByRecordId returns one of these when
        /// nothing matches, so an ID of 0 is what a failed lookup yields.
        /// </summary>
        public Documents()
        {
            ID = 0;
            FileName = string.Empty;
            Marc = string.Empty;
            GroupID = 0;
            DocKey = string.Empty;
            ReadingEndDate = string.Empty;
            LibraryID = 0;
            ReaderID = 0;
            RecordID = 0;
            RecordDocumentID = 0;
        }
        public Documents(int id, string filename, string marc, int groupid, string dockey, string readingenddate, int libraryid, int readerid, int recordid, int recorddocumentid)
        {
            ID = id;
            FileName = filename;
            Marc = marc;
            GroupID = groupid;
            DocKey = dockey;
            ReadingEndDate = readingenddate;
            LibraryID = libraryid;
            ReaderID = readerid;
            RecordID = recordid;
            RecordDocumentID = recorddocumentid;
        }
        /// <summary>
        /// Loads the first row whose ID equals documentid. Fields start at their defaults and each
        /// is overwritten only when its column exists (and, for integer columns, holds a non-empty
        /// value), so a missing row or column leaves the default. Any exception, including a failed
        /// Convert.ToInt32, is swallowed, which leaves the fields filled up to that point.
        /// </summary>
        public Documents(int documentid)
        {
            ID = 0;
            FileName = string.Empty;
            Marc = string.Empty;
            GroupID = 0;
            DocKey = string.Empty;
            ReadingEndDate = string.Empty;
            LibraryID = 0;
            ReaderID = 0;
            RecordID = 0;
            RecordDocumentID = 0;

            try
            {
                DataRow[] drDocs = CommonFunctions._dsData.Tables["Documents"].Select("ID=" + documentid.ToString());
                if (drDocs.Length > 0)
                {
                    DataRow dr=drDocs[0];

                    if (dr.Table.Columns.Contains("ID") && dr["ID"].ToString() != string.Empty)
                        ID = Convert.ToInt32(dr["ID"].ToString());
                    if (dr.Table.Columns.Contains("FileName") )
                        FileName = dr["FileName"].ToString();
                    if (dr.Table.Columns.Contains("Marc"))
                        Marc = dr["Marc"].ToString();
                    if (dr.Table.Columns.Contains("GroupID") && dr["GroupID"].ToString() != string.Empty)
                        GroupID = Convert.ToInt32(dr["GroupID"].ToString());
                    if (dr.Table.Columns.Contains("DocKey"))
                        DocKey = dr["DocKey"].ToString();
                    if (dr.Table.Columns.Contains("ReadingEndDate"))
                        ReadingEndDate = dr["ReadingEndDate"].ToString();
                    if (dr.Table.Columns.Contains("LibraryID") && dr["LibraryID"].ToString() != string.Empty)
                        LibraryID = Convert.ToInt32(dr["LibraryID"].ToString());
                    if (dr.Table.Columns.Contains("ReaderID") && dr["ReaderID"].ToString() != string.Empty)
                        ReaderID = Convert.ToInt32(dr["ReaderID"].ToString());
                    if (dr.Table.Columns.Contains("RecordID") && dr["RecordID"].ToString() != string.Empty)
                        RecordID = Convert.ToInt32(dr["RecordID"].ToString());
                    if (dr.Table.Columns.Contains("RecordDocumentID") && dr["RecordDocumentID"].ToString() != string.Empty)
                        RecordDocumentID = Convert.ToInt32(dr["RecordDocumentID"].ToString());

                }
            }
            catch
            {

            }
          
        }
        /// <summary>
        /// Finds the current reader's document for recordId in the library named by the LibraryID
        /// setting, mapping columns the same way as the documentid constructor. It returns a fresh
        /// empty Documents (ID 0) when no row matches or anything throws, never null.
        /// </summary>
        public static Documents GetByRecordId(int recordId)
        {
            try
            {
                // The setting text goes into the filter as is; e.g. record 5, reader 3 and setting
                // "2" give RecordID=5 and ReaderID=3 and LibraryID=2.
                string filterExpression = "RecordID=" + recordId.ToString() + " and ReaderID=" + pscsetting._currentReader.ReaderID.ToString() + " and LibraryID=" + Settings.GetSettingValue("LibraryID");
                DataRow[] drDocs = CommonFunctions._dsData.Tables["Documents"].Select(filterExpression);
                if (drDocs.Length > 0)
                {
                    Documents objDoc = new Documents();
                    DataRow dr = drDocs[0];
                    if (dr.Table.Columns.Contains("ID") && dr["ID"].ToString() != string.Empty)
                        objDoc.ID = Convert.ToInt32(dr["ID"].ToString());
                    if (dr.Table.Columns.Contains("FileName"))
                        objDoc.FileName = dr["FileName"].ToString();
                    if (dr.Table.Columns.Contains("Marc"))
                        objDoc.Marc = dr["Marc"].ToString();
                    if (dr.Table.Columns.Contains("GroupID") && dr["GroupID"].ToString() != string.Empty)
                        objDoc.GroupID = Convert.ToInt32(dr["GroupID"].ToString());
                    if (dr.Table.Columns.Contains("DocKey"))
                        objDoc.DocKey = dr["DocKey"].ToString();
                    if (dr.Table.Columns.Contains("ReadingEndDate"))
                        objDoc.ReadingEndDate = dr["ReadingEndDate"].ToString();
                    if (dr.Table.Columns.Contains("LibraryID") && dr["LibraryID"].ToString() != string.Empty)
                        objDoc.LibraryID = Convert.ToInt32(dr["LibraryID"].ToString());
                    if (dr.Table.Columns.Contains("ReaderID") && dr["ReaderID"].ToString() != string.Empty)
                        objDoc.ReaderID = Convert.ToInt32(dr["ReaderID"].ToString());
                    if (dr.Table.Columns.Contains("RecordID") && dr["RecordID"].ToString() != string.Empty)
                        objDoc.RecordID = Convert.ToInt32(dr["RecordID"].ToString());
                    if (dr.Table.Columns.Contains("RecordDocumentID") && dr["RecordDocumentID"].ToString() != string.Empty)
                        objDoc.RecordDocumentID = Convert.ToInt32(dr["RecordDocumentID"].ToString());

                    return objDoc;
                }
            }
            catch
            {

            }

            return new Documents();
        }

        

        /// <summary>
        /// Returns a new table of the current reader's documents in this library, with Title and
        /// Author columns filled from each row's MARC record. The work is done on a Copy, so the
        /// shared table is left unchanged. A groupId of 0 drops the GroupID condition and returns
        /// all groups. Exceptions are not caught here.
        /// </summary>
        public static DataTable GetDocuments(int groupId)
        {
            // When the current reader's ID is 0 this returns an empty table with only the
            // Documents schema, so it lacks the Title and Author columns of the normal result.
            if (pscsetting._currentReader.ReaderID == 0)
                return CommonFunctions._dsData.Tables["Documents"].Clone();
            string filterExpression = "ReaderID=" + pscsetting._currentReader.ReaderID.ToString() + " and LibraryID=" + Settings.GetSettingValue("LibraryID") + (groupId == 0 ? "" : " and GroupID=" + groupId.ToString());
            // Columns are added to the copy before filtering so that ToTable carries them into the
            // result.
            DataTable dt = CommonFunctions._dsData.Tables["Documents"].Copy();
            dt.Columns.Add("Title", typeof(string));
            dt.Columns.Add("Author", typeof(string));
            DataView dv = new DataView(dt);
            dv.RowFilter = filterExpression;
            // ToTable keeps only the rows passing RowFilter, so the loop below touches just this
            // reader's documents.
            dt = dv.ToTable();
            foreach (DataRow dr in dt.Rows)
            {
                string marc=dr["Marc"].ToString();
                // Author comes from tag 100 subfield a and, when that is empty, from tag 700, with
                // commas stripped. This mirrors Marc_Author, so a change here should be matched
                // there.
                string Author = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(marc, "100", "a", true)).Replace(",", "");
                if (Author == string.Empty)
                    Author = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(marc, "700", "a", true)).Replace(",", "");

                dr["Author"] = Author;

                // Title uses tag 245, then 246 when that is empty, the same as Marc_Title.
                string Title = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(marc, "245", "", false));
                if (Title == string.Empty)
                    Title = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(marc, "246", "", false));

                dr["Title"] = Title;
            }
            return dt;
        }
        /// <summary>
        /// Upserts this object into the shared Documents table by ID, then writes the whole data
        /// file. Only the insert path records LastDocumentId, so GetNewDocumentID continues from
        /// the most recently inserted ID, and updating an existing row leaves that setting alone.
        /// </summary>
        public void Save()
        {
            string filterExpression = "ID=" + ID.ToString();
            DataRow[] drDocs = CommonFunctions._dsData.Tables["Documents"].Select(filterExpression);
            if (drDocs.Length > 0)
            {
                //Cập nhật thông tin
                drDocs[0]["FileName"] = FileName;
                drDocs[0]["Marc"] = Marc;
                drDocs[0]["GroupID"] = GroupID;
                drDocs[0]["DocKey"] = DocKey;
                drDocs[0]["ReadingEndDate"] = ReadingEndDate;
                drDocs[0]["LibraryID"] = LibraryID;
                drDocs[0]["ReaderID"] = ReaderID;
                drDocs[0]["RecordID"] = RecordID;
                drDocs[0]["RecordDocumentID"] = RecordDocumentID;
            }
            else
            {
                DataRow drNew = CommonFunctions._dsData.Tables["Documents"].NewRow();
                drNew["ID"] = ID;
                drNew["FileName"] = FileName;
                drNew["Marc"] = Marc;
                drNew["GroupID"] = GroupID;   
                drNew["DocKey"] = DocKey;
                drNew["ReadingEndDate"] = ReadingEndDate;
                drNew["LibraryID"] = LibraryID;
                drNew["ReaderID"] = ReaderID;
                drNew["RecordID"] = RecordID;
                drNew["RecordDocumentID"] = RecordDocumentID;
                CommonFunctions._dsData.Tables["Documents"].Rows.Add(drNew);
                // Storing the inserted ID, e.g. 12, makes the next GetNewDocumentID return 13 even
                // if row 12 is deleted later.
                Settings objSetting = new Settings("LastDocumentId", ID.ToString());
                objSetting.Insert();
            }
            DataSources.SaveDataFile();
        }

        /// <summary>
        /// Removes a document row, its bookmarks, its file in the Documents folder and
        /// Images\&lt;docid&gt;.jpg, in that order, saving the data file before touching the disk.
        /// An unknown docid does nothing. Exceptions are shown to the user instead of thrown: a
        /// message containing "The process cannot access the file" gets a warning, and anything
        /// else gets the raw error text.
        /// </summary>
        public static void DeleteDocumment(int docid)
        {
            try
            {
                DataRow[] drDocs = CommonFunctions._dsData.Tables["Documents"].Select("ID=" + docid.ToString());
                if (drDocs.Length > 0)
                {
                    // The file name is read before Delete because a deleted row's current values
                    // can no longer be read.
                    string filePath = Path.Combine(Application.StartupPath, "Documents\\" + drDocs[0]["FileName"].ToString());

                    drDocs[0].Delete();

                    Bookmarks bm = new Bookmarks();
                    // Bookmarks are cleared by the document ID passed in, since the row is already
                    // marked deleted.
                    bm.ClearBookmark(docid);
                    
                    DataSources.SaveDataFile();

                    if (File.Exists(filePath))
                    {
                        try
                        {
                            // Opening and closing the file only probes it. Any failure here is
                            // ignored, so a locked file surfaces through File.Delete below and
                            // reaches the catch.
                            File.OpenRead(filePath).Close();
                            File.OpenRead(filePath).Dispose();
                        }
                        catch
                        {

                        }
                    }

                    // File.Delete does not throw for a file that does not exist, so a missing book
                    // file is not an error.
                    File.Delete(filePath);


                    // The image is found by document ID, not by the stored file name.
                    filePath = Path.Combine(Application.StartupPath, "Images\\" + docid.ToString() + ".jpg");
                    if (File.Exists(filePath))
                    {
                        try
                        {
                            File.OpenRead(filePath).Dispose();
                        }
                        catch
                        {

                        }
                    }
                    File.Delete(filePath);
                }

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("The process cannot access the file"))
                    ValriviaMessage.ShowWarning("Vui lòng tắt rồi mở lại ứng dụng để thực hiện tính năng này");
                else
                    ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Empties the Documents and Bookmarks tables, saves, then deletes every file directly
        /// inside the Documents folder; subfolders and the Images folder are left. Returns true on
        /// success and false when the user declines or anything throws. With showMessage false it
        /// neither asks nor reports.
        /// </summary>
        public static bool DeleteAllBooks(bool showMessage)
        {
            try
            {
                // Declining the confirmation returns false before anything is cleared.
                if (showMessage && ValriviaMessage.ShowQuestion("Xác nhận xóa toàn bộ sách trong hệ thống ?") == MsgResult.No)
                    return false;

                // Rows.Clear removes the rows outright rather than marking them deleted.
                CommonFunctions._dsData.Tables["Documents"].Rows.Clear();
                CommonFunctions._dsData.Tables["Bookmarks"].Rows.Clear();

                // The data is saved before the files are deleted, so a locked file leaves no rows
                // pointing at files that are already gone.
                CommonFunctions.SaveDataFile();

                string DocPath = Path.Combine(Application.StartupPath, "Documents");
                if (Directory.Exists(DocPath))
                {
                    DirectoryInfo di = new DirectoryInfo(DocPath);
                    FileInfo[] fiS = di.GetFiles();
                    foreach (FileInfo fi in fiS)
                        fi.Delete();
                }

               if (showMessage) ValriviaMessage.ShowSuccess("Xóa sách thành công...");

               return true;
            }
            catch (Exception ex)
            {
                if (showMessage)
                {
                    if (ex.Message.Contains("The process cannot access the file"))
                        ValriviaMessage.ShowWarning("Vui lòng tắt rồi mở lại ứng dụng để thực hiện tính năng này");
                    else
                        ValriviaMessage.ShowError(ex.Message);
                }
            }


            return false;
        }

        /// <summary>
        /// Start of the reading window as day-month-20year hour:minute:second, built from the first
        /// value of each packed pair. E.g. "0115_0312_2324_101500235959" gives "01-03-2023
        /// 10:15:00". It is empty when ReadingEndDate is empty.
        /// </summary>
        public string ReadingFrom
        {
            get
            {
                if (!string.IsNullOrEmpty(ReadingEndDate))
                {
                    return ReadingEndDate.Substring(0, 2) + "-" +
                        ReadingEndDate.Substring(5, 2) + "-20" +
                        ReadingEndDate.Substring(10, 2) + " "
                        + ReadingEndDate.Substring(15, 2) +
                        ":" + ReadingEndDate.Substring(17, 2) +
                        ":" + ReadingEndDate.Substring(19, 2);
                }
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// End of the window, taken from the second value of each pair; the same example gives
        /// "15-12-2024 23:59:59".
        /// </summary>
        public string ReadingTo
        {
            get
            {
                if (!string.IsNullOrEmpty(ReadingEndDate))
                {
                    return ReadingEndDate.Substring(2, 2) + "-" +
                        ReadingEndDate.Substring(7, 2) + "-20" +
                        ReadingEndDate.Substring(12, 2) + " "
                        + ReadingEndDate.Substring(21, 2) +
                        ":" + ReadingEndDate.Substring(23, 2) +
                        ":" + ReadingEndDate.Substring(25, 2);
                }
                else
                    return string.Empty;
            }
        }



        /// <summary>
        /// False only once the end of the window, built from the same positions as ReadingTo, is
        /// earlier than the local clock; true when there is no ReadingEndDate. A non-digit
        /// character at any read position makes Convert.ToInt32 throw.
        /// </summary>
        public bool AllowRead
        {
            get
            {
                if (!string.IsNullOrEmpty(ReadingEndDate))
                {
                    DateTime EndDate = new DateTime(Convert.ToInt32("20" + ReadingEndDate.Substring(12, 2)),
                        Convert.ToInt32(ReadingEndDate.Substring(7, 2)),
                        Convert.ToInt32(ReadingEndDate.Substring(2, 2)),
                        Convert.ToInt32(ReadingEndDate.Substring(21, 2)),
                        Convert.ToInt32(ReadingEndDate.Substring(23, 2)),
                        Convert.ToInt32(ReadingEndDate.Substring(25, 2)));
                    if (DateTime.Compare(EndDate, DateTime.Now) < 0)
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Tag 245, falling back to 246 when empty, with trailing characters trimmed by
        /// RemoveEndInvalidChar; it matches the Title column of GetDocuments.
        /// </summary>
        public string Marc_Title
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;
                
                string Title = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "245", "", false));
                if (Title == string.Empty)
                    Title = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "246", "", false));

                return Title;
            }
        }

        /// <summary>
        /// Tag 100 subfield a, falling back to tag 700, with commas removed; it matches the Author
        /// column of GetDocuments.
        /// </summary>
        public string Marc_Author
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string Author= pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "100", "a", true)).Replace(",", "");
                if (Author == string.Empty)
                    Author = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "700", "a", true)).Replace(",", "");

                return Author;
            }
        }

        /// <summary>
        /// Reads tag 700 only, so when tag 100 is empty it returns the same text as Marc_Author.
        /// </summary>
        public string Marc_AuthorMore
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string Author = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "700", "a", true)).Replace(",", "");

                return Author;
            }
        }

        public string Marc_Publisher
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string Publisher = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "260", "", false));

                return Publisher;
            }
        }

        public string Marc_PublishYear
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                // Takes only subfield c of tag 260, while Marc_Publisher takes the whole field.
                string ReleaseDate = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "260", "c", false));

                return ReleaseDate;
            }
        }

        public string Marc_DeweyCutter
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string deweyNumber = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "082", "a", false));
                string cutterNumber = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "082", "b", false));
                // The " / " separator appears only when both subfields are present: "123.4" and
                // "B56" give "123.4 / B56", while "123.4" with an empty b gives just "123.4".
                string ClassificationNumber = deweyNumber + ((deweyNumber == "" || cutterNumber == "") ? "" : " / ") + cutterNumber;
                return ClassificationNumber;
            }
        }

        public string Marc_Descriptions
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string Descriptions = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "300", "", false));

                return Descriptions;
            }
        }

        public string Marc_Specialization
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string Specialization = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "721", "a", false));

                return Specialization;
            }
        }

        public string Marc_CurriculumName
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string CurriculumName = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "722", "", false));

                return CurriculumName;
            }
        }

        public string Marc_Subject
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string Subject = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "650", "", true));

                return Subject;
            }
        }

        public string Marc_Sumarize
        {
            get
            {
                if (Marc == string.Empty)
                    return string.Empty;

                string Sumarize = pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(Marc, "500", "", true));

                return Sumarize;
            }
        }

        /// <summary>
        /// Next ID for a new document: the LastDocumentId setting plus one when that is set,
        /// otherwise 1 for an empty table, otherwise the highest ID plus one. E.g. a setting of
        /// "12" gives 13 whatever rows exist; with no setting and IDs 3, 7 and 5, the descending
        /// sort puts 7 first and gives 8. Once the setting exists it wins, so IDs freed by deletes
        /// are not reused.
        /// </summary>
        public static int GetNewDocumentID()
        {
            int docid = 0;
            string lastdocid = Settings.GetSettingValue("LastDocumentId");
            if (lastdocid != string.Empty)
                return Convert.ToInt32(lastdocid) + 1;

            if (CommonFunctions._dsData.Tables["Documents"].Rows.Count == 0)
                return 1;
            else
            {
                DataView dv = new DataView(CommonFunctions._dsData.Tables["Documents"]);
                dv.Sort = "ID desc";
                docid = Convert.ToInt32(dv[0]["ID"].ToString()) + 1;
                return docid;
            }
        }
    }
}
