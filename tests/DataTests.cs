/*
 * Checks the rules of the local data file against the static data layer directly, without starting
 * the main window. The constructor runs before every test: it resets the in-memory data set,
 * points saving at a file in the temp folder and sets an empty current reader, so each test starts
 * from fresh tables. Some tests read or change rows in CommonFunctions._dsData directly. EndDate
 * builds the packed loan-period string, and other test classes also use it to save documents with
 * a chosen end date.
 */
using System;
using System.Data;
using System.IO;
using MyOPAC.Data;
using PDFViewer;
using Xunit;

namespace MyOPAC.Tests
{
    /// <summary>
    /// The rules of the local data file that the jobs rest on.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Every test uses the same temp path, so a test that loads the file reads what that test's
        /// own saves wrote.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "myopac-data-tests.dat");

        public DataTests()
        {
            DataSources.InitialData();
            CommonFunctions._currentFile = _file;
            pscsetting._currentReader = new Readers();
        }

        [Fact]
        public void SaveAndLoadRoundTripKeepsRowsAndTypes()
        {
            // Insert and Save must write the file, because the reset and load that follow prove
            // the values came back from disk, with RecordDocumentID still read as an int.
            new Settings("LibraryID", "2").Insert();
            new Documents(5, "f.pdf", "=245  10$aT", 1, "key", "", 2, 7, 9, 11).Save();
            DataSources.InitialData();
            DataSources.LoadDataFile(_file);
            Assert.Equal("2", Settings.GetSettingValue("LibraryID"));
            DataRow dr = CommonFunctions._dsData.Tables["Documents"].Rows[0];
            Assert.Equal(11, dr["RecordDocumentID"]);
            // No test step writes Groups, so its four rows after the reload come from initialising
            // or loading, not from the test.
            Assert.Equal(4, CommonFunctions._dsData.Tables["Groups"].Rows.Count);
        }

        [Fact]
        public void SettingsInsertUpdatesAndEmptyValueDeletes()
        {
            new Settings("ReaderName", "An").Insert();
            // A second insert under the same name replaces the value. An empty value removes the
            // row, and for a name not stored yet it adds no row.
            new Settings("ReaderName", "Binh").Insert();
            Assert.Equal("Binh", Settings.GetSettingValue("ReaderName"));
            new Settings("ReaderName", "").Insert();
            Assert.Equal(string.Empty, Settings.GetSettingValue("ReaderName"));
            new Settings("Nothing", "").Insert();
            Assert.Empty(CommonFunctions._dsData.Tables["Settings"].Select("SettingName='Nothing'"));
        }

        [Fact]
        public void BookmarksKeepOneLastReadRowAndUniquePages()
        {
            // Negative page numbers mark the last-read page: for document 1 the later -8 replaces
            // -3, and page 5 is kept once. That leaves document 1 with two rows and document 2
            // with its own one.
            new Bookmarks(1, -3).Insert();
            new Bookmarks(1, -8).Insert();
            new Bookmarks(2, -4).Insert();
            new Bookmarks(1, 5).Insert();
            new Bookmarks(1, 5).Insert();
            DataTable dt = Bookmarks.GetBookmarks(1);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Single(dt.Select("PageNumber=-8"));
            Assert.Single(Bookmarks.GetBookmarks(2).Rows);
        }

        [Fact]
        public void NewDocumentIdFollowsLastIssuedIdEvenAfterDelete()
        {
            // New IDs follow the last ID issued, not the highest row still present: after saving 3
            // and 7 and then deleting 7, the next ID is 8.
            Assert.Equal(1, Documents.GetNewDocumentID());
            new Documents(3, "a", "", 0, "", "", 1, 1, 1, 1).Save();
            new Documents(7, "b", "", 0, "", "", 1, 1, 2, 2).Save();
            Documents.DeleteDocumment(7);
            Assert.Equal(8, Documents.GetNewDocumentID());
        }

        [Fact]
        public void ReadingPeriodIsReadFromTheStoredEndDate()
        {
            Documents doc = new Documents();
            // From 01-12-2026 08:30:00 to 15-12-2026 17:45:10.
            doc.ReadingEndDate = "0115-1212-2626-083000174510";
            Assert.Equal("01-12-2026 08:30:00", doc.ReadingFrom);
            Assert.Equal("15-12-2026 17:45:10", doc.ReadingTo);
            DateTime past = DateTime.Now.AddDays(-1), future = DateTime.Now.AddDays(3);
            doc.ReadingEndDate = EndDate(past);
            // AllowRead is false once the end time has passed, and true while it is still ahead or
            // when no end date is stored.
            Assert.False(doc.AllowRead);
            doc.ReadingEndDate = EndDate(future);
            Assert.True(doc.AllowRead);
            doc.ReadingEndDate = "";
            Assert.True(doc.AllowRead);
        }

        /// <summary>
        /// Builds the period string for a loan that ends at to and started seven days earlier,
        /// giving from then to for day, month, year and time; e.g. to 15-12-2026 17:45:10 gives
        /// 0815-1212-2626-174510174510.
        /// </summary>
        public static string EndDate(DateTime to)
        {
            DateTime from = to.AddDays(-7);
            return from.ToString("dd") + to.ToString("dd") + "-" + from.ToString("MM") + to.ToString("MM") + "-" + from.ToString("yy") + to.ToString("yy") + "-" + from.ToString("HHmmss") + to.ToString("HHmmss");
        }

        [Fact]
        public void SavedBooksAreScopedByReaderAndLibrary()
        {
            new Settings("LibraryID", "1").Insert();
            // Reader 10 in library 1 is current, so of the three saved books only ID 1 is in
            // scope. GetNewID still counts every row and gives 4, and GetById on another reader's
            // book gives an empty object with ID 0.
            pscsetting._currentReader = new Readers(10, "C", "N", "P");
            Save(1, 10, 1, 100);
            Save(2, 11, 1, 101);
            Save(3, 10, 2, 102);
            Assert.Equal(4, SavedBooks.GetNewID());
            DataTable mine = SavedBooks.GetAll();
            Assert.Single(mine.Rows);
            Assert.Equal(100, mine.Rows[0]["RecordID"]);
            Assert.Equal(0, SavedBooks.GetById(2).ID);
            Assert.Equal(1, SavedBooks.GetByRecordId(100).ID);
            SavedBooks.Delete(1);
            Assert.Empty(SavedBooks.GetAll().Rows);
        }

        /// <summary>
        /// Sets the reader, library and record fields that scoping rests on, plus a title made from
        /// the ID, before saving.
        /// </summary>
        private static void Save(int id, int reader, int library, int record)
        {
            SavedBooks b = new SavedBooks();
            b.ID = id; b.ReaderID = reader; b.LibraryID = library; b.RecordID = record; b.Title = "T" + id;
            b.Save();
        }

        [Fact]
        public void MarcFieldValuesAreReadFromTheLines()
        {
            // Each line is '=', a tag and two indicator characters, then subfields, each starting
            // with '$' and a code; the 500 line has no subfields.
            string marc = "=245  10$aLập trình C# :$bcơ bản /$cNguyễn An.\n=650  #7$aTin học\n=650  #7$aLập trình\n=856  ##$uhttp://a/1$uhttp://a/2\n=500  ##Ghi chú thường";
            Assert.Equal("Lập trình C# :", pscsetting.GetMarcTextFieldValue(marc, "245", "a", false));
            Assert.Equal("Lập trình C#", pscsetting.RemoveEndInvalidChar(pscsetting.GetMarcTextFieldValue(marc, "245", "a", false)));
            // With true, the subfield from every matching line is joined by '; '; with false, only
            // the first line's is used. Within one line, the first of a repeated subfield wins, as
            // the 856 line shows.
            Assert.Equal("Tin học; Lập trình", pscsetting.GetMarcTextFieldValue(marc, "650", "a", true));
            Assert.Equal("Tin học", pscsetting.GetMarcTextFieldValue(marc, "650", "a", false));
            Assert.Equal("http://a/1", pscsetting.GetMarcTextFieldValue(marc, "856", "u", false));
            // An empty code gives every subfield of the line joined by spaces, with a trailing
            // space. A tag with no line gives an empty string.
            Assert.Equal("Lập trình C# : cơ bản / Nguyễn An. ", pscsetting.GetMarcTextFieldValue(marc, "245", "", false));
            Assert.Equal(string.Empty, pscsetting.GetMarcTextFieldValue(marc, "100", "a", false));
        }

        [Fact]
        public void ErrorsAreNumberedAboveTheHighestId()
        {
            DataSources.InsertError("A", "[ERROR]1");
            DataSources.InsertError("B", "[ERROR]2");
            // The first row's ID is set to 7 by hand, so the next error must take 8, one above the
            // highest ID, rather than a number based on the row count.
            CommonFunctions._dsData.Tables["Errors"].Rows[0]["ID"] = 7;
            DataSources.InsertError("C", "[ERROR]3");
            Assert.Single(CommonFunctions._dsData.Tables["Errors"].Select("ID=8 and FunctionName='C'"));
        }
    }
}
