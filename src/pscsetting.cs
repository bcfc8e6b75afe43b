/*
 * Static helpers and shared state for the client: the service endpoint and authentication codes,
 * factories for the libconnect and reader web-service proxies, a DNS-based connectivity check, MD5
 * and binary string encodings, a login timestamp, the current reader loaded from Settings, and
 * extraction of values from MARC text. GetServerService works at any time, but GetReaderService
 * needs the ReaderServiceUrl setting that is saved when a library is chosen. _currentReader is
 * shared static state: LoadReaderInfoFromSettings replaces it and ReaderLoginInfo reads it.
 */
using System;
using System.Text;
using MyOPAC;
using MyOPAC.libconnect;
using MyOPAC.Data;
using System.Runtime.InteropServices;
using System.Net;
using System.Security.Cryptography;
using System.Web.Security;
using MyOPAC.myopacreader;
using System.Management;
using System.Data;
namespace MyOPAC
{
    public class pscsetting
    {
        /// <summary>
        /// The endpoint is read from application settings when the class is first used, and
        /// GetServerService applies it to every proxy it builds.
        /// </summary>
        public static string _libconnectService = global::MyOPAC.Properties.Settings.Default.MyOPAC_libconnect_libconnect;
        public static string _libconnectAuthenCode = "<LIBCONNECT_AUTH_CODE>";
        public static string _readerAuthenCode = "<READER_AUTH_CODE>";
        public static string _checkConnectionUrl = global::MyOPAC.Properties.Settings.Default.CheckConnectionUrl;
        public static string _licenseProduct = "<LICENSE_PRODUCT_ID>";
        /// <summary>
        /// Holds the current reader for the whole program; it starts as an empty Readers and is
        /// replaced by LoadReaderInfoFromSettings.
        /// </summary>
        public static Readers _currentReader = new Readers();

        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static MyOPAC.libconnect.libconnect GetServerService()
        {
            // Builds a new proxy on each call, with the process user's default network credentials
            // and the configured URL.
            MyOPAC.libconnect.libconnect _service = new MyOPAC.libconnect.libconnect();
            _service.Credentials = CredentialCache.DefaultCredentials;
            _service.Url = _libconnectService;
            return _service;
        }

        public static readerservice GetReaderService()
        {
            // Throws when no library has been chosen yet, so callers must catch it; the URL is the
            // value saved by the library selection.
            if (Settings.GetSettingValue("ReaderServiceUrl") == string.Empty)
                throw new Exception("Chưa chọn thư viện");

            readerservice _service = new readerservice();
            _service.Credentials = CredentialCache.DefaultCredentials;
            _service.Url = Settings.GetSettingValue("ReaderServiceUrl");
            return _service;
        }

        public static bool CheckConnection()
        {
            try
            {
                // Resolves the configured host name, and the check passes when the first address's
                // text form is longer than six characters. A DNS failure or an empty address list
                // throws, which yields false.
                IPAddress[] arrAddress = System.Net.Dns.GetHostAddresses(_checkConnectionUrl);

                if (arrAddress[0].ToString().Length > 6)
                {
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }

        public static string CreateMD5Password(string login, string password)
        {
            // Hashes MarcLogin= plus the upper-cased login, then ;MarcPW= plus the password, so
            // the login is case-insensitive and the password is not: login abc with password x
            // hashes MarcLogin=ABC;MarcPW=x. A null login throws to the caller.
            string encoded = FormsAuthentication.HashPasswordForStoringInConfigFile(
                "MarcLogin=" + login.ToUpper() + ";MarcPW=" + password,
                "MD5");
            return encoded;
        }

        public static string GetHardwareID()
        {
            string _result = string.Empty;
            try
            {
                ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                string Model = string.Empty;
                string InterfaceType = string.Empty;
                foreach (ManagementObject mo in query.Get())
                {
                    // Uses the disk whose WMI Index is 0 and stops there; if no disk has that
                    // index, the MD5 of an empty string is returned.
                    if (mo["Index"].ToString() == "0")
                    {
                        _result = mo["Model"].ToString() + "<HWID_SALT_1>";
                        _result += mo["InterfaceType"].ToString();
                        // If a property is missing, its ToString throws before the assignment. The
                        // catch then keeps the text appended so far, and that partial string is
                        // hashed.
                        _result += "<HWID_SALT_2>" + mo["SerialNumber"].ToString();
                        break;
                    }
                }
            }
            catch
            { }
            return pscsetting.EncodeMD5(_result);
        }
        #region 9.3.0
        /// <summary>
        /// Returns the MD5 of the ASCII bytes of value as 32 upper-case hex digits. Characters
        /// outside ASCII become '?' before hashing, and a null value ends in the catch and yields
        /// an empty string.
        /// </summary>
        public static string EncodeMD5(string value)
        {
            string _result = string.Empty;
            try
            {
                MD5 md5Hash = MD5.Create();

                // Convert the input string to a byte array and compute the hash. 
                byte[] data = Encoding.ASCII.GetBytes(value);
                byte[] hash = md5Hash.ComputeHash(data);

                // Create a new Stringbuilder to collect the bytes 
                // and create a string.
                StringBuilder sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data  
                // and format each one as a hexadecimal string. 
                for (int i = 0; i < hash.Length; i++)
                {
                    // X2 pads each byte to two upper-case digits, so byte 10 becomes 0A, not A.
                    sBuilder.Append(hash[i].ToString("X2"));
                }
                _result = sBuilder.ToString();

            }
            catch
            { _result = string.Empty; }
            return _result;
        }
        /// <summary>
        /// Turns each character into its 16-digit binary form and joins them, so the result is 16
        /// times the input length: AB gives 0000000001000001 followed by 0000000001000010. A null s
        /// throws to the caller.
        /// </summary>
        public static string EncodeString(string s)
        {
            string _result = string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                _result += ConvertFromCharacterToBinary(s[i]);
            }
            return _result;

        }
        private static string ConvertFromCharacterToBinary(char c)
        {
            string _result = string.Empty;
            double unicodeCode = Convert.ToDouble(Convert.ToInt32(c));

            // Greedy subtraction from 2^15 down to 2^0 writes one digit per power, most
            // significant first, which covers every 16-bit char. For 'A' (65), 64 is subtracted at
            // mu 6, leaving 1, which sets the last digit: 0000000001000001.
            for (double mu = 15; mu >= 0; mu--)
            {
                if (unicodeCode >= Math.Pow(2.0, mu))
                {
                    _result += "1";
                    unicodeCode -= Math.Pow(2.0, mu);
                }
                else
                    _result += "0";

            }
            return _result;
        }
        #endregion
        public static void InsertLastLogin()
        {
            try
            {
                DateTime _now = DateTime.Now;
                // Builds day-month-year hour:minute:second with two-digit padding on every part
                // except the year, so 9:07:03 comes out as 09:07:03. Any failure is ignored, and
                // the stamp is then not saved.
                string _nowstr = _now.Day.ToString().PadLeft(2, '0') + "-" + _now.Month.ToString().PadLeft(2, '0')
                    + "-" + _now.Year.ToString() + " " + _now.Hour.ToString().PadLeft(2, '0') + ":"
                    + _now.Minute.ToString().PadLeft(2, '0') + ":" + _now.Second.ToString().PadLeft(2, '0');
                new Settings("LastLogin", _nowstr).Insert();
            }
            catch { }
        }

        public static void LoadReaderInfoFromSettings()
        {
            // The old reader is dropped first, so with no stored ReaderID the result is an empty
            // Readers. A non-numeric ReaderID throws FormatException to the caller after that
            // reset.
            _currentReader = new Readers();
            string _s = Settings.GetSettingValue("ReaderID");
            if (_s == string.Empty) return;
            _currentReader.ReaderID = Convert.ToInt32(_s);
            _currentReader.CardNumber = Settings.GetSettingValue("CardNumber");
            _currentReader.ReaderName = Settings.GetSettingValue("ReaderName");
            _currentReader.PW = Settings.GetSettingValue("ReaderPW");
        }

        public static string ReaderLoginInfo()
        {
            try
            {
                string _loginInfo = string.Empty;
                
                // A non-empty password marks a logged-in reader, shown as the card number in
                // brackets followed by the name; otherwise the fixed login prompt is returned. If
                // anything throws, for example on a null _currentReader, the text #ERROR# is
                // returned.
                if (_currentReader.PW != string.Empty)
                {
                    string _cr = string.Empty;
                    _cr = "[" + _currentReader.CardNumber + "] " + _currentReader.ReaderName;
                    _loginInfo = _cr;
                }
                else 
                {
                    _loginInfo = "Đăng nhập";
                }
                return _loginInfo;
            }
            catch { }
            return "#ERROR#";
        }

        public static string RemoveEndInvalidChar(string value)
        {
            string _s = value;
            try
            {
                string _lastChar = string.Empty;
                // Strips trailing characters from the set . , / : ; space + = one at a time, until
                // the string ends in another character: Title / : becomes Title. A string made
                // only of those characters becomes empty, and a null value comes back unchanged
                // through the catch.
                while (_s.Length > 0)
                {
                    _lastChar = _s.Substring(_s.Length - 1, 1);
                    if (_lastChar == "." || _lastChar == "," || _lastChar == "/" || _lastChar == ":" || _lastChar == ";" || _lastChar == " " || _lastChar == "+" || 
                        _lastChar == "=")
                        _s = _s.Substring(0, _s.Length - 1);
                    else return _s;
                }
                return _s;
            }
            catch { }
            return value;
        }

        /// <summary>
        /// Collects a MARC field's value from text with one field per line, where the three
        /// characters after each line's first are the tag. With an empty code, each matching line
        /// gives the content of every subfield without its one-letter code, joined by spaces, or
        /// the text after its first four characters if it has no $. Matching lines are separated by
        /// '; '. With a code, only subfields starting with that letter are kept, each separated by
        /// '; '. Exceptions are swallowed and the text gathered so far is returned.
        /// </summary>
        public static string GetMarcTextFieldValue(string marcText, string field, string code, bool repeat)
        {
            string _s = string.Empty;
            try
            {
                string _marcText = marcText;
                string[] _mstr = _marcText.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (_mstr.Length == 0) return string.Empty;
                string _f = string.Empty;
                _s = string.Empty;
                foreach (string _item in _mstr)
                {
                    _f = string.Empty;
                    if (_item.Trim().Length > 4) //0220 $aREA s.a
                    {
                        _f = _item.Trim().Substring(1, 3);
                    }
                    if (_f == field)
                    {
                        if (code == string.Empty)
                        {
                            // The separator is added before the line's content, even when the line
                            // yields no subfield text.
                            _s = _s + (_s == "" ? "" : "; ");
                            if (_item.Contains("$"))
                            {
                                // For 0245 $aTitle /$bsub the pieces are the tag part, aTitle /
                                // and bsub; the tag part is skipped and the result gains Title /
                                // sub with a trailing space.
                                string[] _vs = _item.Trim().Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                                if (_vs.Length > 1)
                                {
                                    for (int _vi = 1; _vi < _vs.Length; _vi++)
                                    {
                                        string _c1 = _vs[_vi];
                                        if (_c1.Trim().Length > 1)
                                        {
                                            _s = _s + _c1.Trim().Substring(1, _c1.Trim().Length - 1) + " ";
                                        }
                                    }
                                }
                            }
                            else _s = _s + _item.Substring(4, _item.Length - 4).Trim();
                        }
                        else
                        {
                            string[] _vs = _item.Trim().Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

                            // The line needs at least one $; with code a, the line above yields
                            // Title /.
                            if (_vs.Length > 1)
                            {
                                foreach (string _c in _vs)
                                {
                                    if (_c.Trim().Length > 1)
                                    {
                                        string _fc = _c.Trim().Substring(0, 1);
                                        if (_fc == code)
                                        {
                                            _s = _s + (_s == "" ? "" : "; ") +
                                                _c.Trim().Substring(1, _c.Trim().Length - 1);
                                            // For tag 856 with code u and repeat off, only the
                                            // first u subfield of the line is taken.
                                            if ((_f == "856" && _fc == "u" && !repeat))
                                            { // Get one from set of fields.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        
                        }
                    }

                    // With repeat off, the search ends at the first line that produced any text,
                    // so only the first matching field is returned.
                    if (!repeat && _s != string.Empty)
                        break;
                }
            }
            catch { }
            // Line breaks stored as <br/> in the field text become newlines in the result.
            return _s.Replace("<br/>", "\n");
        }
    }
}
