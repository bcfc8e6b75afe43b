/*
 * Keeps named string settings as rows of the Settings table in CommonFunctions._dsData and
 * persists them with CommonFunctions.SaveDataFile. Insert writes and GetSettingValue reads; both
 * build their Select filter through EscapeFilterValue, so a quote in a name cannot break the
 * expression. InsertLastLogin stores the current local time under LastLogin through Insert.
 */
using System;
using System.Data;
using PDFViewer;
namespace MyOPAC.Data
{
    public class Settings
    {
        public string SettingName;
        public string SettingStringValue;

        public Settings()
        {
            SettingName = String.Empty;
            SettingStringValue = String.Empty;
        }
        public Settings(string name, string value)
        {
            SettingName = name;
            SettingStringValue = value;

        }
        /// <summary>
        /// Acts as insert, update and delete: an empty value deletes the existing row or adds
        /// nothing, so empty settings are never stored. The file is written in every case, and a
        /// failure is shown.
        /// </summary>
        public void Insert()
        {
            try
            {
                // Only the first row with the name is changed when several exist.
                DataRow[] drs = CommonFunctions._dsData.Tables["Settings"].Select("SettingName='"+EscapeFilterValue(SettingName)+"'");
                if (drs.Length > 0)
                {
                    if (SettingStringValue == String.Empty)
                        drs[0].Delete();
                    else
                        drs[0]["SettingStringValue"] = SettingStringValue;
                }
                else if(SettingStringValue!=String.Empty)
                {
                    DataRow dr=CommonFunctions._dsData.Tables["Settings"].NewRow();
                    dr["SettingName"] = SettingName;
                    dr["SettingStringValue"] = SettingStringValue;
                    CommonFunctions._dsData.Tables["Settings"].Rows.Add(dr);
                }
                CommonFunctions.SaveDataFile();
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }
        /// <summary>
        /// Returns the stored text, or an empty string when the name is absent or the lookup fails.
        /// Because Insert never stores empty values, an empty result means the setting is missing.
        /// </summary>
        public static string GetSettingValue(string settingName)
        {
            try
            {
                DataRow[] drs = CommonFunctions._dsData.Tables["Settings"].Select("SettingName='" + EscapeFilterValue(settingName) + "'");
                if (drs.Length > 0)
                    return drs[0]["SettingStringValue"].ToString();
            }
            catch { }
            return String.Empty;
        }
        /// <summary>
        /// Doubles single quotes to form a valid quoted literal for a DataTable filter, so O'Brien
        /// becomes O''Brien. A null value is passed back unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null) return value;
            return value.Replace("'", "''");
        }
        public static void InsertLastLogin()
        {
            try
            {
                DateTime now = DateTime.Now;
                // Day, month and hour are padded to two digits but minute and second are not: day
                // 5, month 3, hour 9, minute 7, second 4 gives "05-03-<year> 09:7:4".
                string lastLogin = now.Day.ToString().PadLeft(2,'0') + "-" + now.Month.ToString().PadLeft(2,'0') + "-" + now.Year.ToString() + " " + now.Hour.ToString().PadLeft(2,'0') + ":" + now.Minute.ToString() + ":" + now.Second.ToString();
                Settings s = new Settings("LastLogin",lastLogin);
                s.Insert();
            }
            catch { }
        }
    }
}
