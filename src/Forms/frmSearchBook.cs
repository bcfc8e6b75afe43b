/*
 * Dialog for editing book or thesis search criteria that are read and written through static OPAC_
 * methods on uctWebListBookForMyOPAC, keyed by SearchItem. A caller chooses the mode by calling
 * LoadContentForSearchBook or LoadContentForSearchThesis. That call copies the stored criteria
 * into the controls, builds the sort list, runs a modal frmDataProcess to fetch the two pick-list
 * tables, then binds them. The mode held in _viewtype decides which keys every later read and
 * write uses. On search the controls are written back, _submit is set and the dialog closes; Enter
 * in a text box searches and Escape closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MyOPAC.UserControls;
using MyOPAC.Data;

namespace MyOPAC.Forms
{
    public class frmSearchBook : Form
    {
        /// <summary>
        /// Pick-list tables handed over by frmDataProcess; the constructor sets them to empty
        /// tables so they are non-null before any load method runs.
        /// </summary>
        private DataTable _dtRecordGroups;
        private DataTable _dtInventories;

        /// <summary>
        /// Chooses between the SearchBook and SearchThesis keys; each load method sets it again
        /// before filling, because FillSortMethod, FillRecordGroups, FillInventories and
        /// btn_Search_Click all branch on it.
        /// </summary>
        private ViewType _viewtype = ViewType.searchbook;

        /// <summary>
        /// Starts false in the constructor and becomes true only at the end of a search that wrote
        /// every value; closing by button, Escape or the window leaves it false.
        /// </summary>
        public bool _submit;

        private IContainer components = null;
        private TextBox txt_Title;
        private Label label1;
        private Label label2;
        private TextBox txt_Author;
        private Label label3;
        private TextBox txt_Subject;
        private Label label4;
        private TextBox txt_PublishYear;
        private Label label5;
        private TextBox txt_Dewey;
        private CheckBox chk_SearchEbook;
        private ComboBox cbo_RecordGroups;
        private ComboBox cbo_Inventories;
        private Label label6;
        private Label label7;
        private Label label8;
        private ComboBox cbo_Sort;
        private Button btn_Search;
        private Button btn_Close;

        public frmSearchBook()
        {
            // Must run first so that every control exists before the load methods assign to them.
            InitializeComponent();

            _dtRecordGroups = new DataTable();
            _dtInventories = new DataTable();

            _submit = false;
        }

        private void frmSearchBook_Load(object sender, EventArgs e)
        {
            // When the LibraryID setting equals the string "3", the inventory list is disabled,
            // but it stays bound and its value is still written on search.
            if (Settings.GetSettingValue("LibraryID") == "3")
                cbo_Inventories.Enabled = false;
        }

        public void LoadContentForSearchBook()
        {
            // Any exception during loading is swallowed by the empty catch, so the controls can
            // end up only partly filled and no message is shown.
            try
            {
                // Set before FillSortMethod and the two fills, which choose their stored keys from
                // this mode.
                _viewtype = ViewType.searchbook;

                txt_Title.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchBook_Title);
                txt_Author.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchBook_Author);
                txt_Subject.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchBook_Subject);
                txt_PublishYear.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchBook_PublishYear);
                txt_Dewey.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchBook_Dewey);
                // The e-book flag is stored as an int; only the value 1 checks the box, and any
                // other value leaves it unchecked.
                chk_SearchEbook.Checked = uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchBook_SearchEbook) == 1;
                
                FillSortMethod();

                // The named fetch runs while this modal frmDataProcess is shown; its _submit,
                // _errorMessage, _dtData1 and _dtData2 fields are read after it has been disposed.
                frmDataProcess fDataProcess = new frmDataProcess();
                fDataProcess.CallMethod("frmSearchBook_GetDics");
                fDataProcess.ShowDialog();
                fDataProcess.Dispose();

                // If the load fails, the error is shown and the two combo boxes stay unbound;
                // btn_Search_Click then throws on SelectedValue and its catch shows the error,
                // so the dialog stays open with _submit false.
                if (!fDataProcess._submit) ValriviaMessage.ShowMyError(fDataProcess._errorMessage);
                else
                {
                    // _dtData1 supplies the record groups and _dtData2 the inventories; both fills
                    // must run after these assignments, because they bind whatever the fields hold
                    // at that moment.
                    _dtRecordGroups = fDataProcess._dtData1;
                    _dtInventories = fDataProcess._dtData2;

                    FillRecordGroups();
                    FillInventories();
                }
            }
            catch { }
        }

        /// <summary>
        /// Follows the same steps as LoadContentForSearchBook but uses the SearchThesis keys and
        /// the thesis fetch name, so the two methods must be changed together.
        /// </summary>
        public void LoadContentForSearchThesis()
        {
            try
            {
                _viewtype = ViewType.searchthesis;

                txt_Title.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchThesis_Title);
                txt_Author.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchThesis_Author);
                txt_Subject.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchThesis_Subject);
                txt_PublishYear.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchThesis_PublishYear);
                txt_Dewey.Text = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchThesis_Dewey);
                chk_SearchEbook.Checked = uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchThesis_SearchEbook) == 1;
                
                FillSortMethod();

                frmDataProcess fDataProcess = new frmDataProcess();
                fDataProcess.CallMethod("frmSearchBook_GetThesisDics");
                fDataProcess.ShowDialog();
                fDataProcess.Dispose();

                if (!fDataProcess._submit) ValriviaMessage.ShowMyError(fDataProcess._errorMessage);
                else
                {
                    _dtRecordGroups = fDataProcess._dtData1;
                    _dtInventories = fDataProcess._dtData2;

                    FillRecordGroups();
                    FillInventories();
                }
            }
            catch { }
        }

        private void FillRecordGroups()
        {
            try
            {
                // The view orders rows by RecordGroupID, not by name; if the table has no such
                // column the Sort line throws, and the catch leaves the box unbound.
                DataView dv = new DataView(_dtRecordGroups); dv.Sort = "RecordGroupID"; 

                cbo_RecordGroups.DataSource = dv;
                cbo_RecordGroups.DisplayMember = "RecordGroupName";
                cbo_RecordGroups.ValueMember = "RecordGroupID";

                // The stored int ID for the current mode is matched against the RecordGroupID
                // values of the bound rows to set the initial selection.
                if (_viewtype == ViewType.searchbook)
                    cbo_RecordGroups.SelectedValue = uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchBook_RecordGroupID);
                else if (_viewtype == ViewType.searchthesis)
                    cbo_RecordGroups.SelectedValue = uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchThesis_RecordGroupID);
            }
            catch { }
        }

        private void FillSortMethod()
        {
            // A fixed in-memory list of sort options: ID is the key that is stored and read back,
            // and Name is the text shown.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Name", typeof(string));

            dt.Rows.Add(new object[] { "title", "Nhan đề" });
            dt.Rows.Add(new object[] { "author", "Tác giả" });
            dt.Rows.Add(new object[] { "date_publication_1", "Năm xuất bản (A->Z)" });
            dt.Rows.Add(new object[] { "date_publication_2", "Năm xuất bản (Z->A)" });
            dt.Rows.Add(new object[] { "date_1", "Ngày nhập (A->Z)" });
            dt.Rows.Add(new object[] { "date_2", "Tài liệu mới nhất" });

            DataView dv = new DataView(dt);
            cbo_Sort.DataSource = dv;
            cbo_Sort.DisplayMember = "Name";
            cbo_Sort.ValueMember = "ID";

            // A non-empty stored sort key for the current mode wins; otherwise date_2 is selected.
            // For example, a first book search with an empty stored sort shows the date_2 row.
            // This method has no catch of its own, so its errors reach the load method's catch.
            if (_viewtype == ViewType.searchbook && !string.IsNullOrEmpty(uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchBook_Sort)))
                cbo_Sort.SelectedValue = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchBook_Sort);
            else if (_viewtype == ViewType.searchthesis && !string.IsNullOrEmpty(uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchThesis_Sort)))
                cbo_Sort.SelectedValue = uctWebListBookForMyOPAC.OPAC_GetStringValue(SearchItem.SearchThesis_Sort);
            else
                cbo_Sort.SelectedValue = "date_2";
        }

        private void FillInventories()
        {
            try
            {
                // Same pattern as FillRecordGroups, here ordered and keyed by InventoryID with
                // InventoryName shown.
                DataView dv = new DataView(_dtInventories); dv.Sort = "InventoryID"; 

                cbo_Inventories.DataSource = dv;
                cbo_Inventories.DisplayMember = "InventoryName";
                cbo_Inventories.ValueMember = "InventoryID";

                if (_viewtype == ViewType.searchbook)
                    cbo_Inventories.SelectedValue = uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchBook_InventoryId);
                else if (_viewtype == ViewType.searchthesis)
                    cbo_Inventories.SelectedValue = uctWebListBookForMyOPAC.OPAC_GetIntValue(SearchItem.SearchThesis_InventoryId);
            }
            catch { }
        }

        /// <summary>
        /// Writes every control back under the current mode's keys in a fixed order; text values
        /// are trimmed first, so " abc " is stored as "abc".
        /// </summary>
        private void btn_Search_Click(object sender, EventArgs e)
        {
            try
            {
                if (_viewtype == ViewType.searchbook)
                {
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchBook_Title, txt_Title.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchBook_Author, txt_Author.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchBook_Subject, txt_Subject.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchBook_PublishYear, txt_PublishYear.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchBook_Dewey, txt_Dewey.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.SearchBook_SearchEbook, chk_SearchEbook.Checked ? 1 : 0);
                    // Both pick-list values must be set and convert to int; a null SelectedValue
                    // or a non-numeric ID throws here and the error is shown, after some criteria
                    // have already been written, so a failed submit can leave the stored criteria
                    // half updated.
                    uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.SearchBook_RecordGroupID, Convert.ToInt32(cbo_RecordGroups.SelectedValue.ToString()));
                    uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.SearchBook_InventoryId, Convert.ToInt32(cbo_Inventories.SelectedValue.ToString()));
                    // The sort key is written as a string, with no int conversion, unlike the two
                    // pick lists above.
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchBook_Sort, cbo_Sort.SelectedValue.ToString());

                    // Reached only after every write above has succeeded; setting the flag before
                    // Close lets code reading the dialog after it closes see the search as
                    // submitted.
                    _submit = true;
                    Close();
                }
                else if (_viewtype == ViewType.searchthesis)
                {
                    // Thesis branch, mirroring the book branch key for key.
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchThesis_Title, txt_Title.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchThesis_Author, txt_Author.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchThesis_Subject, txt_Subject.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchThesis_PublishYear, txt_PublishYear.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchThesis_Dewey, txt_Dewey.Text.Trim());
                    uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.SearchThesis_SearchEbook, chk_SearchEbook.Checked ? 1 : 0);
                    uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.SearchThesis_RecordGroupID, Convert.ToInt32(cbo_RecordGroups.SelectedValue.ToString()));
                    uctWebListBookForMyOPAC.OPAC_SetIntValue(SearchItem.SearchThesis_InventoryId, Convert.ToInt32(cbo_Inventories.SelectedValue.ToString()));
                    uctWebListBookForMyOPAC.OPAC_SetStringValue(SearchItem.SearchThesis_Sort, cbo_Sort.SelectedValue.ToString());

                    _submit = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Closes without writing anything, so the stored criteria and _submit keep their values.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only a plain Escape, with no modifier keys, closes the dialog; this handler is attached
        /// to the check box, the three lists and the two buttons.
        /// </summary>
        private void TestKey(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape)
                btn_Close_Click(null, null);
        }

        /// <summary>
        /// Attached only to the five text boxes: a plain Enter runs the search, and any other key
        /// goes on to TestKey for the Escape check. Both handlers are called with null arguments
        /// because neither reads its sender or args.
        /// </summary>
        private void SearchKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Enter)
                btn_Search_Click(null, null);
            else
                TestKey(sender, e);
        }

        /// <summary>
        /// Releases the designer component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed-size dialog, with the minimum and maximum sizes equal: pick lists at the
        /// top, then the text fields, sort list, check box and buttons. The KeyDown handlers that
        /// give Enter and Escape their meaning are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            txt_Title = new TextBox();
            label1 = new Label();
            label2 = new Label();
            txt_Author = new TextBox();
            label3 = new Label();
            txt_Subject = new TextBox();
            label4 = new Label();
            txt_PublishYear = new TextBox();
            label5 = new Label();
            txt_Dewey = new TextBox();
            chk_SearchEbook = new CheckBox();
            cbo_RecordGroups = new ComboBox();
            cbo_Inventories = new ComboBox();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            cbo_Sort = new ComboBox();
            btn_Search = new Button();
            btn_Close = new Button();
            SuspendLayout();

            txt_Title.Location = new Point(100, 66);
            txt_Title.Name = "txt_Title";
            txt_Title.Size = new Size(246, 20);
            txt_Title.TabIndex = 0;
            txt_Title.KeyDown += new KeyEventHandler(SearchKeyDown);

            label1.AutoSize = true;
            label1.Location = new Point(46, 70);
            label1.Name = "label1";
            label1.Size = new Size(52, 13);
            label1.TabIndex = 13;
            label1.Text = "Nhan đề:";

            label2.AutoSize = true;
            label2.Location = new Point(52, 96);
            label2.Name = "label2";
            label2.Size = new Size(46, 13);
            label2.TabIndex = 14;
            label2.Text = "Tác giả:";

            txt_Author.Location = new Point(100, 92);
            txt_Author.Name = "txt_Author";
            txt_Author.Size = new Size(246, 20);
            txt_Author.TabIndex = 1;
            txt_Author.KeyDown += new KeyEventHandler(SearchKeyDown);

            label3.AutoSize = true;
            label3.Location = new Point(53, 122);
            label3.Name = "label3";
            label3.Size = new Size(45, 13);
            label3.TabIndex = 15;
            label3.Text = "Chủ đề:";

            txt_Subject.Location = new Point(100, 118);
            txt_Subject.Name = "txt_Subject";
            txt_Subject.Size = new Size(246, 20);
            txt_Subject.TabIndex = 2;
            txt_Subject.KeyDown += new KeyEventHandler(SearchKeyDown);

            label4.AutoSize = true;
            label4.Location = new Point(22, 148);
            label4.Name = "label4";
            label4.Size = new Size(76, 13);
            label4.TabIndex = 16;
            label4.Text = "Năm xuất bản:";

            txt_PublishYear.Location = new Point(100, 144);
            txt_PublishYear.Name = "txt_PublishYear";
            txt_PublishYear.Size = new Size(246, 20);
            txt_PublishYear.TabIndex = 3;
            txt_PublishYear.KeyDown += new KeyEventHandler(SearchKeyDown);

            label5.AutoSize = true;
            label5.Location = new Point(7, 174);
            label5.Name = "label5";
            label5.Size = new Size(91, 13);
            label5.TabIndex = 17;
            label5.Text = "Ký hiệu phân loại:";

            txt_Dewey.Location = new Point(100, 170);
            txt_Dewey.Name = "txt_Dewey";
            txt_Dewey.Size = new Size(246, 20);
            txt_Dewey.TabIndex = 4;
            txt_Dewey.KeyDown += new KeyEventHandler(SearchKeyDown);

            chk_SearchEbook.AutoSize = true;
            chk_SearchEbook.Location = new Point(100, 225);
            chk_SearchEbook.Name = "chk_SearchEbook";
            chk_SearchEbook.Size = new Size(90, 17);
            chk_SearchEbook.TabIndex = 6;
            chk_SearchEbook.Text = "Tìm tài liệu số";
            chk_SearchEbook.UseVisualStyleBackColor = true;
            chk_SearchEbook.KeyDown += new KeyEventHandler(TestKey);

            cbo_RecordGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_RecordGroups.FormattingEnabled = true;
            cbo_RecordGroups.Location = new Point(100, 12);
            cbo_RecordGroups.Name = "cbo_RecordGroups";
            cbo_RecordGroups.Size = new Size(246, 21);
            cbo_RecordGroups.TabIndex = 9;
            cbo_RecordGroups.KeyDown += new KeyEventHandler(TestKey);

            cbo_Inventories.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_Inventories.FormattingEnabled = true;
            cbo_Inventories.Location = new Point(100, 39);
            cbo_Inventories.Name = "cbo_Inventories";
            cbo_Inventories.Size = new Size(246, 21);
            cbo_Inventories.TabIndex = 10;
            cbo_Inventories.KeyDown += new KeyEventHandler(TestKey);

            label6.AutoSize = true;
            label6.Location = new Point(37, 17);
            label6.Name = "label6";
            label6.Size = new Size(61, 13);
            label6.TabIndex = 11;
            label6.Text = "Bộ sưu tập:";

            label7.AutoSize = true;
            label7.Location = new Point(27, 44);
            label7.Name = "label7";
            label7.Size = new Size(71, 13);
            label7.TabIndex = 12;
            label7.Text = "Kho phục vụ:";

            label8.AutoSize = true;
            label8.Location = new Point(49, 201);
            label8.Name = "label8";
            label8.Size = new Size(49, 13);
            label8.TabIndex = 18;
            label8.Text = "Sắp xếp:";

            cbo_Sort.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_Sort.FormattingEnabled = true;
            cbo_Sort.Location = new Point(100, 196);
            cbo_Sort.Name = "cbo_Sort";
            cbo_Sort.Size = new Size(246, 21);
            cbo_Sort.TabIndex = 5;
            cbo_Sort.KeyDown += new KeyEventHandler(TestKey);

            btn_Search.Location = new Point(196, 221);
            btn_Search.Name = "btn_Search";
            btn_Search.Size = new Size(75, 23);
            btn_Search.TabIndex = 7;
            btn_Search.Text = "Tìm sách";
            btn_Search.UseVisualStyleBackColor = true;
            btn_Search.Click += new EventHandler(btn_Search_Click);
            btn_Search.KeyDown += new KeyEventHandler(TestKey);

            btn_Close.Location = new Point(271, 221);
            btn_Close.Name = "btn_Close";
            btn_Close.Size = new Size(75, 23);
            btn_Close.TabIndex = 8;
            btn_Close.Text = "Trở về";
            btn_Close.UseVisualStyleBackColor = true;
            btn_Close.Click += new EventHandler(btn_Close_Click);
            btn_Close.KeyDown += new KeyEventHandler(TestKey);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(356, 249);
            Controls.Add(btn_Close);
            Controls.Add(btn_Search);
            Controls.Add(label8);
            Controls.Add(cbo_Sort);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(cbo_Inventories);
            Controls.Add(cbo_RecordGroups);
            Controls.Add(chk_SearchEbook);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(txt_Dewey);
            Controls.Add(txt_PublishYear);
            Controls.Add(txt_Subject);
            Controls.Add(txt_Author);
            Controls.Add(txt_Title);
            MaximizeBox = false;
            MaximumSize = new Size(372, 288);
            MinimizeBox = false;
            MinimumSize = new Size(372, 288);
            Name = "frmSearchBook";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tìm sách";
            Load += new EventHandler(frmSearchBook_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
