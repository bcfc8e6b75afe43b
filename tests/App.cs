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

        public static uctWebListBookForMyOPAC.ScriptManager Script(frmMain frm)
        {
            return new uctWebListBookForMyOPAC.ScriptManager(frm.uctMain);
        }

        /// <summary>
        /// Signs BD001 in to library 1 through the calls the select-library and login pages make.
        /// </summary>
        public static uctWebListBookForMyOPAC.ScriptManager SignIn(frmMain frm)
        {
            uctWebListBookForMyOPAC.ScriptManager script = Script(frm);
            script.SelectLibrary();
            script.LoginWithLibrary(1);
            script.ReaderLogin("BD001", "123456");
            return script;
        }

        /// <summary>
        /// The HTML that the control's draw method gives for its page (Mono's WebBrowser keeps none).
        /// </summary>
        public static string Page(frmMain frm, string drawMethod)
        {
            return (string)typeof(uctWebListBookForMyOPAC).GetMethod(drawMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(frm.uctMain, null);
        }
    }
}
