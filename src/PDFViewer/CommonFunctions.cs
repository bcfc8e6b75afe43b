using System.Data;
using System.IO;
using System.IO.Compression;

namespace PDFViewer
{
    /// <summary>
    /// The local data file: the DataSet in use and the file it is kept in.
    /// </summary>
    public class CommonFunctions
    {
        public static DataSet _dsData = new DataSet();
        public static string _currentFile = string.Empty;

        /// <summary>
        /// Writes _dsData to _currentFile as gzip-compressed DataSet XML, as DataSources.LoadDataFile reads it.
        /// </summary>
        public static void SaveDataFile()
        {
            using (FileStream fs = new FileStream(_currentFile, FileMode.Create))
            using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
            {
                _dsData.WriteXml(gz, XmlWriteMode.WriteSchema);
            }
        }
    }
}
