/*
 * Maps one function entry row to a string ID, display text, an image file name and an integer
 * Sort, filling only the columns the row's table contains.
 */
using System;
using System.Data;

namespace MyOPAC.Data
{
    /// <summary>
    /// Danh sách Chức năng ngoài thư viện kèm tập tin hỗ trợ
    /// </summary>
    public class eFunctions
    {
        #region Fields (4) 

        public string ID;
        public string TextDisplay;
        public string ImageFile;
        public int Sort;

        #endregion Fields 
        #region Constructors (2) 

        public eFunctions()
        {
            ID = string.Empty;
            TextDisplay = string.Empty;
            ImageFile = string.Empty;
            Sort = 0;
        }
        /// <summary>
        /// Defaults are set first, so a row lacking a column still yields empty strings and 0.
        /// </summary>
        public eFunctions(DataRow dr)
        {
            ID = string.Empty;
            TextDisplay = string.Empty;
            ImageFile = string.Empty;
            Sort = 0;

            if (dr.Table.Columns.Contains("ID"))
                ID = dr["ID"].ToString();
            if (dr.Table.Columns.Contains("TextDisplay"))
                TextDisplay = dr["TextDisplay"].ToString();
            if (dr.Table.Columns.Contains("ImageFile"))
                ImageFile = dr["ImageFile"].ToString();
            // An empty Sort cell leaves 0; a non-numeric one throws, as this constructor catches
            // nothing.
            if (dr.Table.Columns.Contains("Sort") && dr["Sort"].ToString() != string.Empty)
                Sort = Convert.ToInt32(dr["Sort"].ToString());
        }
        #endregion Constructors 

    }
}
