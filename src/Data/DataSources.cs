/*
 * Holds the program's in-memory data: a fixed table of menu functions and the
 * CommonFunctions._dsData set, whose schema and seed rows InitialData builds. LoadDataFile resets
 * that schema and then fills it from a gzip-compressed XML file, matching tables and columns by
 * name. Other classes, such as Bookmarks, edit _dsData tables directly and then call SaveDataFile,
 * which hands the whole set to CommonFunctions for writing. InsertError follows the same path for
 * the Errors table.
 */
using System;

using System.IO;
using System.Data;
using System.IO.Compression;
using System.Xml;

using PDFViewer;


namespace MyOPAC.Data
{
    public class DataSources
    {
        /// <summary>
        /// The static constructor keeps _dtFunctions non-null until InitialData replaces it with
        /// the populated table.
        /// </summary>
        static DataSources()
        {
            _dtFunctions = new DataTable();
        }
        public static DataTable _dtFunctions;

        /// <summary>
        /// Khoi tao du lieu
        /// </summary>
        public static void InitialData()
        {
            // Each call builds fresh tables and discards any rows loaded earlier, so calling
            // InitialData after LoadDataFile empties the data set.
            _dtFunctions = new DataTable();
            _dtFunctions.Columns.Add(new DataColumn("ID", typeof(string)));
            _dtFunctions.Columns.Add(new DataColumn("TextDisplay", typeof(string)));
            _dtFunctions.Columns.Add(new DataColumn("ImageFile", typeof(string)));
            _dtFunctions.Columns.Add(new DataColumn("Sort", typeof(int)));
            _dtFunctions.Columns.Add(new DataColumn("ShowMe", typeof(int)));

            _dtFunctions.Rows.Add(new object[] { "ebookcirculation", "Mượn Ebook", "i_muonebook.png", 1, 1 });
            _dtFunctions.Rows.Add(new object[] { "searchbook", "Tìm tài liệu", "i_timtailieu.png", 2, 1 });
            _dtFunctions.Rows.Add(new object[] { "searchthesis", "Luận văn - Luận án", "i_lvla.png", 3, 1 });
            _dtFunctions.Rows.Add(new object[] { "libinfo", "Cần biết", "i_canbiet.png", 4, 1 });
            _dtFunctions.Rows.Add(new object[] { "magazines", "Báo - Tạp chí", "i_baotapchi.png", 5, 1 });
            _dtFunctions.Rows.Add(new object[] { "searchz3950", "Tra cứu Liên thư viện", "i_z3950.png", 6, 1 });
            _dtFunctions.Rows.Add(new object[] { "savedbooks", "Sách đã lưu", "i_luusach.png", 7, 1 });
            _dtFunctions.Rows.Add(new object[] { "savedebooks", "Tài liệu số", "i_tltaive.png", 8, 1 });
            _dtFunctions.Rows.Add(new object[] { "readerinfo", "Thông tin tài khoản", "i_tttk.png", 9, 1 });

            // _dsData is replaced, not cleared, so any reference held elsewhere to the old DataSet
            // or its tables still points to the old data.
            CommonFunctions._dsData = new DataSet();
            DataTable dt = new DataTable();
            dt.TableName = "Bookmarks";
            dt.Columns.Add(new DataColumn("DocumentID", typeof(int)));
            dt.Columns.Add(new DataColumn("PageNumber", typeof(int)));
            CommonFunctions._dsData.Tables.Add(dt);

            dt = new DataTable();
            dt.TableName = "Groups";
            dt.Columns.Add(new DataColumn("ID", typeof(int)));
            dt.Columns.Add(new DataColumn("Name", typeof(string)));
            CommonFunctions._dsData.Tables.Add(dt);

            // Groups is seeded here and skipped by LoadDataFile, so after loading, the groups are
            // these four rows whatever the file holds.
            dt.Rows.Add(new object[] { 0, "Tất cả" });
            dt.Rows.Add(new object[] { 1, "Sách - Giáo trình" });
            dt.Rows.Add(new object[] { 2, "Luận văn - Luận án" });
            dt.Rows.Add(new object[] { 3, "Báo - Tạp chí" });

            dt = new DataTable();
            dt.TableName = "Documents";
            dt.Columns.Add(new DataColumn("ID", typeof(int)));
            dt.Columns.Add(new DataColumn("FileName", typeof(string)));
            dt.Columns.Add(new DataColumn("Location", typeof(string)));
            dt.Columns.Add(new DataColumn("FileSize", typeof(string)));
            dt.Columns.Add(new DataColumn("Marc", typeof(string)));
            dt.Columns.Add(new DataColumn("GroupID", typeof(int)));
            dt.Columns.Add(new DataColumn("DocKey", typeof(string)));
            dt.Columns.Add(new DataColumn("ReadingEndDate", typeof(string)));
            dt.Columns.Add(new DataColumn("RecordID", typeof(int)));
            dt.Columns.Add(new DataColumn("RecordDocumentID", typeof(int)));
            dt.Columns.Add(new DataColumn("ReaderID", typeof(int)));
            dt.Columns.Add(new DataColumn("LibraryID", typeof(int)));
            CommonFunctions._dsData.Tables.Add(dt);

            dt = new DataTable();
            dt.TableName = "Settings";
            dt.Columns.Add(new DataColumn("SettingName", typeof(string)));
            dt.Columns.Add(new DataColumn("SettingStringValue", typeof(string)));
            CommonFunctions._dsData.Tables.Add(dt);

            dt = new DataTable();
            dt.TableName = "Errors";
            dt.Columns.Add(new DataColumn("ID", typeof(int)));
            dt.Columns.Add(new DataColumn("FunctionName", typeof(string)));
            dt.Columns.Add(new DataColumn("ErrorMessage", typeof(string)));
            CommonFunctions._dsData.Tables.Add(dt);

            dt = new DataTable();
            dt.TableName = "SavedBooks";
            dt.Columns.Add(new DataColumn("ID", typeof(int)));
            dt.Columns.Add(new DataColumn("ReaderID", typeof(int)));
            dt.Columns.Add(new DataColumn("LibraryID", typeof(int)));
            dt.Columns.Add(new DataColumn("RecordID", typeof(int)));
            dt.Columns.Add(new DataColumn("RecordGroupName", typeof(string)));
            dt.Columns.Add(new DataColumn("Title", typeof(string)));
            dt.Columns.Add(new DataColumn("Author", typeof(string)));
            dt.Columns.Add(new DataColumn("AuthorMore", typeof(string)));
            dt.Columns.Add(new DataColumn("DeweyCutter", typeof(string)));
            dt.Columns.Add(new DataColumn("Publisher", typeof(string)));
            dt.Columns.Add(new DataColumn("Descriptions", typeof(string)));
            dt.Columns.Add(new DataColumn("Specialization", typeof(string)));
            dt.Columns.Add(new DataColumn("CurriculumName", typeof(string)));
            dt.Columns.Add(new DataColumn("Sumarize", typeof(string)));
            dt.Columns.Add(new DataColumn("Subject", typeof(string)));
            dt.Columns.Add(new DataColumn("TotalFiles", typeof(int)));
            dt.Columns.Add(new DataColumn("InventoryInfo", typeof(string)));
            CommonFunctions._dsData.Tables.Add(dt);

        }

        /// <summary>
        /// Lay thong tin cua 1 function / tham so
        /// </summary>
        /// <param name="id">IDs</param>
        /// <returns>Thong tin chuc nang</returns>
        public static eFunctions GetFunctionById(string id)
        {
            // Single quotes are doubled, so an ID such as o'k becomes the filter literal 'o''k'
            // and does not break the expression. Null is looked up as an empty string. Only the
            // first match is used, and an unknown ID yields a default eFunctions rather than null.
            DataRow[] drs = _dtFunctions.Select("ID='" + (id ?? string.Empty).Replace("'", "''") + "'");
            if (drs.Length > 0) return new eFunctions(drs[0]);
            return new eFunctions();
            
        }

        /// <summary>
        /// Load datafile into DataSet
        /// </summary>
        public static void LoadDataFile(string filePath)
        {
            try
            {
                // The schema is rebuilt before reading, so the merge below starts from empty
                // tables and loading the same file twice does not duplicate rows.
                InitialData();

                CommonFunctions._currentFile = filePath;

                DataSet ds = new DataSet();

                FileStream fs = new FileStream(filePath, FileMode.Open);
                using (var decompressFs = new GZipStream(fs, CompressionMode.Decompress))
                {
                    try
                    {
                        XmlReaderSettings settings = new XmlReaderSettings();
                        // DTD processing is prohibited and no resolver is set, so reading cannot
                        // pull in external entities or documents.
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(decompressFs, settings))
                        {
                            ds.ReadXml(reader);
                        }
                    }
                    catch(Exception ex)
                    {
                        // The rethrown exception carries only the message text, and the outer
                        // catch wraps it again the same way.
                        fs.Close();
                        throw new Exception(ex.Message);
                    }
                }
                fs.Close();

                // A file that yields no tables leaves the freshly built, empty schema in place.
                if (ds.Tables.Count == 0) return;

                // Rows are copied column by column into the schema's own tables. File tables the
                // schema lacks are ignored, file columns the schema lacks are dropped, and schema
                // columns the file lacks stay DBNull.
                foreach (DataTable dt in CommonFunctions._dsData.Tables)
                {
                    if (dt.TableName == "Groups") continue;
                    if (!ds.Tables.Contains(dt.TableName)) continue;
                    foreach (DataRow dr in ds.Tables[dt.TableName].Rows)
                    {
                        DataRow drNew = dt.NewRow();
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (ds.Tables[dt.TableName].Columns.Contains(col.ColumnName))
                            {
                                // Boolean columns take "true" in any case or "1"; any other value,
                                // including an empty one, becomes false. Other values are assigned
                                // as they are and converted by the column type, for example "12"
                                // into an int column.
                                if (col.DataType == typeof(bool))
                                    drNew[col.ColumnName] = dr[col.ColumnName].ToString().ToLower() == "true" || dr[col.ColumnName].ToString().ToLower()=="1";
                                else drNew[col.ColumnName] = dr[col.ColumnName];
                            }
                        }
                        dt.Rows.Add(drNew);
                    }
                }
            }
            catch(Exception ex)
            {
                // Every failure, including a missing file, reaches the caller as a plain Exception
                // with the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Save dataset to datafile
        /// </summary>
        public static void SaveDataFile()
        {
            CommonFunctions.SaveDataFile();
        }

        /// <summary>
        /// Them mot loi moi vao table Errors
        /// </summary>
        /// <param name="functionName">Function gay loi</param>
        /// <param name="errorMessage">Noi dung loi</param>
        public static void InsertError(string functionName, string errorMessage)
        {
            try
            {
                DataView dv = new DataView(CommonFunctions._dsData.Tables["Errors"]);
                // Sorting IDs in descending order puts the largest first: with IDs 3 and 7 the new
                // row gets 8, and an empty table starts at 1.
                dv.Sort = "ID desc";

                int ID = 1;
                if (dv.Count > 0) ID = Convert.ToInt32(dv[0]["ID"].ToString()) + 1;

                DataRow dr = CommonFunctions._dsData.Tables["Errors"].NewRow();
                dr["ID"] = ID;
                dr["FunctionName"] = functionName;
                dr["ErrorMessage"] = errorMessage;
                CommonFunctions._dsData.Tables["Errors"].Rows.Add(dr);

                // Each error is written to the file at once. Any failure while recording or saving
                // is swallowed, so logging an error never throws to the caller.
                SaveDataFile();
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Return Table
        /// </summary>
        /// <param name="table">Name of table</param>
        public static DataTable GetTable(DSTables table)
        {
            // The enum member's name is used as the table name, so DSTables names must match the
            // TableName values set in InitialData. A name with no matching table gives null.
            return CommonFunctions._dsData.Tables[table.ToString()];
        }
    }
}
