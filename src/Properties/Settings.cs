/*
 * Exposes read-only, application-scoped settings through one synchronized Default instance: two
 * web service addresses and a host used to test the connection. Each value comes from the config
 * file, or from the attribute default when the file does not set it.
 */
using System.Configuration;

namespace MyOPAC.Properties
{
    /// <summary>
    /// Application settings of the program's config file (App.config).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://opac.library-vendor.example/readerservice.asmx")]
        public string MyOPAC_myopacreader_readerservice
        {
            get { return (string)this["MyOPAC_myopacreader_readerservice"]; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://opac.library-vendor.example/libconnect.asmx")]
        public string MyOPAC_libconnect_libconnect
        {
            get { return (string)this["MyOPAC_libconnect_libconnect"]; }
        }

        /// <summary>
        /// This is a bare host name with no scheme, unlike the two service addresses above.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("www.google.com.vn")]
        public string CheckConnectionUrl
        {
            get { return (string)this["CheckConnectionUrl"]; }
        }
    }
}
