/*
 * Shows the program's logged errors in a grid, highest ID first, with the column widths kept in a
 * fixed 1:3:5 ratio as the grid resizes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using PDFViewer;
namespace MyOPAC.Forms
{
    public class frmViewErrors : Form
    {
        private IContainer components = null;
        private DataGridView dtg_Data;

        public frmViewErrors()
        {
            InitializeComponent();
        }

        private void frmViewErrors_Load(object sender, EventArgs e)
        {
            try
            {
                // Binds a copy of the shared Errors table, sorted by ID descending. Any failure,
                // such as the table being absent, is ignored and leaves the grid empty.
                DataTable dtErrors = CommonFunctions._dsData.Tables["Errors"].Copy();
                DataView dv = new DataView(dtErrors);
                dv.Sort = "ID desc";
                dtg_Data.DataSource = dv;
                // Called by hand so the widths are set as soon as the columns exist.
                dtg_Data_Resize(null, null);
            }
            catch
            {
            }
        }

        private void dtg_Data_Resize(object sender, EventArgs e)
        {
            try
            {
                // Splits the width into ninths for ID, FunctionName and ErrorMessage: at 757
                // pixels _w is 84, giving widths of 84, 252 and 420. Before binding the columns
                // don't exist, and that lookup failure is ignored.
                int _w = dtg_Data.Width / 9;
                dtg_Data.Columns["ID"].Width = _w;
                dtg_Data.Columns["FunctionName"].Width = _w * 3;
                dtg_Data.Columns["ErrorMessage"].Width = _w * 5;
            }
            catch 
            { 
            }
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
            this.dtg_Data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtg_Data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg_Data.Location = new System.Drawing.Point(12, 12);
            this.dtg_Data.Name = "dtg_Data";
            this.dtg_Data.ReadOnly = true;
            this.dtg_Data.RowHeadersVisible = false;
            this.dtg_Data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtg_Data.Size = new System.Drawing.Size(757, 432);
            this.dtg_Data.TabIndex = 0;
            this.dtg_Data.Resize += new System.EventHandler(this.dtg_Data_Resize);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 456);
            this.Controls.Add(this.dtg_Data);
            this.Name = "frmViewErrors";
            this.Text = "frmViewErrors";
            this.Load += new System.EventHandler(this.frmViewErrors_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtg_Data)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
