/*
 * Maps one reader row from a DataTable to plain fields: a numeric ReaderID, card number, name and
 * PW. The DataRow constructor fills only the columns the row's table has and leaves the rest at
 * their empty defaults.
 */
using System;
using System.Data;

namespace MyOPAC.Data
{
    /// <summary>
    /// Danh sách bạn đọc
    /// </summary>
    public class Readers
    {
        #region Fields (4) 

        public int ReaderID; 
        public string CardNumber; 
        public string ReaderName; 
        public string PW; 

        #endregion Fields 
        #region Constructors (2) 

        public Readers()
        {
            ReaderID = 0;
            CardNumber = string.Empty;
            ReaderName = string.Empty;
            PW = string.Empty;
        }
        public Readers(int readerId,string cardNumber,string readerName,string pw)
        {
            ReaderID=readerId;
            CardNumber=cardNumber;
            ReaderName=readerName;
            PW=pw;
        }
         /// <summary>
         /// A ReaderID cell that is empty or DBNull leaves 0. A non-numeric value makes
         /// Convert.ToInt32 throw, because nothing here catches it.
         /// </summary>
         public Readers(DataRow dr)
        {
            ReaderID = 0;
            CardNumber = string.Empty;
            ReaderName = string.Empty;
            PW = string.Empty;
            if (dr.Table.Columns.Contains("ReaderID") && dr["ReaderID"].ToString() != string.Empty)
                ReaderID = Convert.ToInt32(dr["ReaderID"].ToString());
            if (dr.Table.Columns.Contains("CardNumber"))
                CardNumber = dr["CardNumber"].ToString();
            if (dr.Table.Columns.Contains("ReaderName"))
                ReaderName = dr["ReaderName"].ToString();
            if (dr.Table.Columns.Contains("PW"))
                PW = dr["PW"].ToString();
        }
        #endregion Constructors 
    }
}
