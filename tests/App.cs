using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyOPAC.Forms;
using MyOPAC.UserControls;

namespace MyOPAC.Tests
{
    /// <summary>
    /// Starts the real main window against the stand-in server (stubs/, port 18080).
    /// </summary>
    public static class App
    {
        public static readonly string Stub = System.Environment.GetEnvironmentVariable("MYOPAC_STUB") ?? "http://127.0.0.1:18080/";

        public static frmMain Start(bool fresh)
        {
            pscsetting._libconnectService = Stub + "libconnect.asmx";
            pscsetting._checkConnectionUrl = "127.0.0.1";
            if (fresh)
            {
                File.Delete(Path.Combine(Application.StartupPath, "MyOPAC.dat"));
                foreach (string dir in new[] { "Documents", "Images" })
                    if (Directory.Exists(Path.Combine(Application.StartupPath, dir)))
                        Directory.Delete(Path.Combine(Application.StartupPath, dir), true);
            }
            frmMain frm = new frmMain();
            frm.Show();
            return frm;
        }

        /// <summary>
        /// Chooses library 1 and signs in as a stand-in reader (BD001 unless named), as the pages do.
        /// </summary>
        public static uctWebListBookForMyOPAC.ScriptManager SignIn(frmMain frm, string card = "BD001", string password = "123456")
        {
            uctWebListBookForMyOPAC.ScriptManager script = Script(frm);
            script.SelectLibrary();
            script.LoginWithLibrary(1);
            script.ReaderLogin(card, password);
            return script;
        }

        public static uctWebListBookForMyOPAC.ScriptManager Script(frmMain frm)
        {
            return new uctWebListBookForMyOPAC.ScriptManager(frm.uctMain);
        }

        /// <summary>
        /// The HTML that the control's draw method gives for its page (Mono's WebBrowser keeps none).
        /// </summary>
        public static string Html(frmMain frm, string drawMethod)
        {
            return (string)typeof(uctWebListBookForMyOPAC).GetMethod(drawMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(frm.uctMain, null);
        }

        /// <summary>The page's HTML, decoded.</summary>
        public static string Page(frmMain frm, string drawMethod)
        {
            return System.Net.WebUtility.HtmlDecode(Html(frm, drawMethod));
        }
    }
}
