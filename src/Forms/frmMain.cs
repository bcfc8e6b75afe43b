/*
 * Builds the main window around one page control that fills it. On Load it makes the Documents and
 * Images folders beside the program, then opens MyOPAC.dat, or creates new data and saves it there
 * if that file is missing. It then reads the reader settings, records the login and shows the main
 * view.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MyOPAC.Data;
using MyOPAC.UserControls;
using PDFViewer;

namespace MyOPAC.Forms
{
    /// <summary>
    /// Main window: hosts the page control, opens the local data and checks for a newer version.
    /// </summary>
    public class frmMain : Form
    {
        public uctWebListBookForMyOPAC uctMain;

        public frmMain()
        {
            this.Text = "MyOPAC";
            this.ClientSize = new System.Drawing.Size(800, 550);
            uctMain = new uctWebListBookForMyOPAC();
            uctMain.Dock = DockStyle.Fill;
            this.Controls.Add(uctMain);
            this.Load += new EventHandler(frmMain_Load);
            this.Shown += new EventHandler(frmMain_Shown);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Documents"));
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Images"));

            string dataFile = Path.Combine(Application.StartupPath, "MyOPAC.dat");
            if (File.Exists(dataFile))
                DataSources.LoadDataFile(dataFile);
            else
            {
                DataSources.InitialData();
                // The path is set before SaveDataFile so that the new data is written to
                // MyOPAC.dat.
                CommonFunctions._currentFile = dataFile;
                DataSources.SaveDataFile();
            }

            pscsetting.LoadReaderInfoFromSettings();
            pscsetting.InsertLastLogin();
            uctMain.LoadData(ViewType.main);
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // The version check runs on Shown rather than Load, so the main window is already
            // visible behind this modal dialog.
            frmDataProcess frm = new frmDataProcess();
            frm.CallMethod("frmMain_CheckNewVersion");
            frm.ShowDialog();
            frm.Dispose();
            // _str1 is set only when the reader accepted the newer version.
            if (frm._str1 != string.Empty)
                new Settings("CurrentVersion", frm._str1).Insert();
        }
    }
}
