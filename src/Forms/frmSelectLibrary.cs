/*
 * Lets the user pick a library from the list the server service returns, and saves the chosen
 * library's ID, alias, name and service URLs into Settings. Loading the form fetches the list
 * through GetLibraries and binds it sorted by name. A double-click on the grid saves the selected
 * row through UpdateSelectedLibrary and closes the form, and Escape closes it without saving. The
 * saved ReaderServiceUrl is the value pscsetting.GetReaderService reads later.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MyOPAC.Data;

namespace MyOPAC.Forms
{
    public class frmSelectLibrary : Form
    {
        DataTable _dtData = new DataTable();
        private IContainer components = null;
        private DataGridView dtg_Data;

        public frmSelectLibrary()
        {
            InitializeComponent();
        }

        private void frmSelectLibrary_Load(object sender, EventArgs e)
        {
            GetLibraries();
        }

        private void GetLibraries() 
        {
            try
            {
                _dtData = pscsetting.GetServerService().GetLibraries_PC(pscsetting._libconnectAuthenCode);
                // The service reports failure with a table that has an Exception column. Text in
                // the first row marked [FAIL] is shown with the marker removed, and text marked
                // [ERROR] gets a generic warning. Text with neither marker shows nothing, and in
                // every case the grid stays unbound.
                if (_dtData.Columns.Contains("Exception"))
                {
                    string _excep = _dtData.Rows[0]["Exception"].ToString();
                    if (_excep.Contains("[FAIL]"))
                        ValriviaMessage.ShowWarning(_excep.Replace("[FAIL]", ""));
                    else if (_excep.Contains("[ERROR]"))
                        ValriviaMessage.ShowWarning("Lỗi không thực hiện được lệnh");
                    return;
                }

                DataView dv = new DataView(_dtData);
                dv.Sort = "LibraryName";

                dtg_Data.DataSource = dv;

                // If the table lacks a named column, the lookup throws and the catch below reports
                // it, after the grid is already bound.
                dtg_Data.Columns["LibraryID"].Visible = false;
                dtg_Data.Columns["LibraryAlias"].Width = 80;
                // Leaves room for the 80-pixel alias column: at the designer width of 428 the name
                // column gets 328, with 20 pixels to spare.
                dtg_Data.Columns["LibraryName"].Width = dtg_Data.Width - 100;
                dtg_Data.Columns["ReaderServiceUrl"].Visible = false;
                dtg_Data.Columns["WebsiteUrl"].Visible = false;
                dtg_Data.Columns["AllowLogin"].Visible = false;


            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }
        
        private void UpdateSelectedLibrary() 
        {
            try
            {
                // Each value is a separate Settings insert, so if a later line throws (for example
                // on a null cell value) the earlier values stay saved. With no selected row the
                // first line already throws, and the form stays open with the error shown.
                new Settings("LibraryID", dtg_Data.SelectedRows[0].Cells["LibraryID"].Value.ToString()).Insert();
                new Settings("LibraryAlias", dtg_Data.SelectedRows[0].Cells["LibraryAlias"].Value.ToString()).Insert();
                new Settings("LibraryName", dtg_Data.SelectedRows[0].Cells["LibraryName"].Value.ToString()).Insert();
                new Settings("ReaderServiceUrl", dtg_Data.SelectedRows[0].Cells["ReaderServiceUrl"].Value.ToString()).Insert();
                new Settings("WebsiteUrl", dtg_Data.SelectedRows[0].Cells["WebsiteUrl"].Value.ToString()).Insert();
                this.Close();
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        private void dtg_Data_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            UpdateSelectedLibrary();
        }

        private void dtg_Data_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Escape, with no Shift, Ctrl or Alt held, closes the form, and it saves
            // nothing.
            if(e.Modifiers == Keys.None)
                switch(e.KeyCode)
                {
                    case Keys.Escape:
                        this.Close();
                        break;
                }
        }

        private void dtg_Data_DoubleClick(object sender, EventArgs e)
        {
            UpdateSelectedLibrary();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dtg_Data = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dtg_Data)).BeginInit();
            this.SuspendLayout();
            this.dtg_Data.AllowUserToAddRows = false;
            this.dtg_Data.AllowUserToDeleteRows = false;
            this.dtg_Data.AllowUserToResizeColumns = false;
            this.dtg_Data.AllowUserToResizeRows = false;
            this.dtg_Data.BackgroundColor = System.Drawing.Color.LightYellow;
            this.dtg_Data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg_Data.ColumnHeadersVisible = false;
            this.dtg_Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_Data.Location = new System.Drawing.Point(0, 0);
            this.dtg_Data.MultiSelect = false;
            this.dtg_Data.Name = "dtg_Data";
            this.dtg_Data.ReadOnly = true;
            this.dtg_Data.RowHeadersVisible = false;
            this.dtg_Data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtg_Data.Size = new System.Drawing.Size(428, 438);
            this.dtg_Data.TabIndex = 0;
            this.dtg_Data.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtg_Data_CellDoubleClick);
            this.dtg_Data.DoubleClick += new System.EventHandler(this.dtg_Data_DoubleClick);
            this.dtg_Data.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtg_Data_KeyDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 438);
            this.Controls.Add(this.dtg_Data);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectLibrary";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chọn thư viện";
            this.Load += new System.EventHandler(this.frmSelectLibrary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtg_Data)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
