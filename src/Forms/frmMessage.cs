/*
 * Builds a fixed-size message dialog with an icon, a read-only-looking text area and up to three
 * command buttons. Each Show method sets the title, picks the icon through FillMessagePhoto, fills
 * the text, and reveals and wires up buttons, either directly or through FillButtons. A button
 * click stores a MsgResult in the public _result field and closes the form, so the caller reads
 * _result after the form closes. None of these Show overloads displays the form, so the caller
 * still has to show it, for example with ShowDialog.
 */
using System;
using System.Windows.Forms;
using MyOPAC.Properties;

namespace MyOPAC.Forms
{
    public class frmMessage : Form
    {
        /// <summary>
        /// Holds the answer the caller reads after closing. Some Show methods preset it, so closing
        /// without a button click reports that preset. TestKey treats the value None as "Escape may
        /// not close".
        /// </summary>
        public MsgResult _result = MsgResult.None;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The three command buttons sit left to right at x 170, 251 and 332 and start hidden.
        /// Every layout in this file uses btn_Command3, the rightmost, and two-button layouts add
        /// btn_Command2 to its left.
        /// </summary>
        private System.Windows.Forms.Button btn_Command1;
        private System.Windows.Forms.Button btn_Command2;
        private System.Windows.Forms.Button btn_Command3;
        private System.Windows.Forms.RichTextBox rtxt_MessageContent;
        private System.Windows.Forms.Button btn_CopyToClipboard;
        private System.Windows.Forms.PictureBox pic_MessagePhoto;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_ViewError;

        public frmMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes straight through to ShowMyError, so both produce the same error layout.
        /// </summary>
        public void ShowError(string error)
        {
            ShowMyError(error);
        }

        /// <summary>
        /// Shows one "Trở về" button that reports OK. Because _result is preset to OK, pressing
        /// Escape also closes the form with OK.
        /// </summary>
        public void ShowMyError(string error)
        {
            this.Text = "ERROR";

            FillMessagePhoto(ICon.Error);

            rtxt_MessageContent.Text = error;

            _result = MsgResult.OK;
            btn_Command3.Visible = true;
            btn_Command3.Text = "Trở về";
            btn_Command3.Click += CommandOK_Click;
        }

        /// <summary>
        /// The text is upper-cased before display, so "saved" appears as "SAVED".
        /// </summary>
        public void ShowSuccess(string action)
        {
            this.Text = "MyOPAC - Thông báo";

            FillMessagePhoto(ICon.Success);

            rtxt_MessageContent.Text = action.ToUpper();

            _result = MsgResult.OK;
            btn_Command3.Visible = true;
            btn_Command3.Text = "Trở về";
            btn_Command3.Click += CommandOK_Click;
        }

        /// <summary>
        /// _result is preset to Yes, so Escape or closing from the title bar reports Yes, not No.
        /// </summary>
        public void ShowQuestion(string Message)
        {
            this.Text = "MyOPAC - Thông báo";

            FillMessagePhoto(ICon.QuestionMark);

            rtxt_MessageContent.Text = Message;

            _result = MsgResult.Yes;
            btn_Command2.Visible = true;
            btn_Command2.Text = "Có";
            btn_Command2.Click += CommandYes_Click;
            btn_Command3.Visible = true;
            btn_Command3.Text = "Không";
            btn_Command3.Click += CommandNo_Click;
        }

        public void ShowQuestionNo(string Message)
        {
            this.Text = "MyOPAC - Thông báo";

            FillMessagePhoto(ICon.QuestionMark);

            rtxt_MessageContent.Text = Message;

            // Unlike ShowQuestion, closing without a click reports No here. Making the "Không"
            // button the active control also points towards No as the default choice.
            _result = MsgResult.No;
            btn_Command2.Visible = true;
            btn_Command2.Text = "Có";
            btn_Command2.Click += CommandYes_Click;
            btn_Command3.Visible = true;
            btn_Command3.Text = "Không";
            btn_Command3.Click += CommandNo_Click;
            this.ActiveControl = btn_Command3;
        }

        /// <summary>
        /// Shows the same single-button layout as ShowMyError, but with the warning icon and a
        /// warning title.
        /// </summary>
        public void ShowWarning(string Message)
        {
            this.Text = "MyOPAC - Cảnh báo";

            FillMessagePhoto(ICon.Warning);

            rtxt_MessageContent.Text = Message;

            _result = MsgResult.OK;
            btn_Command3.Visible = true;
            btn_Command3.Text = "Trở về";
            btn_Command3.Click += CommandOK_Click;
        }

        /// <summary>
        /// Does not set _result, so it keeps its current value, which is None on a fresh instance.
        /// With None, TestKey ignores Escape, and the user has to click a button or close the
        /// window.
        /// </summary>
        public void Show(string Message, ListButton ListButtons, ICon Icons)
        {
            this.Text = "MyOPAC - Thông báo";

            rtxt_MessageContent.Text = Message;
            FillMessagePhoto(Icons);
            FillButtons(ListButtons);
        }

        /// <summary>
        /// Gives a plain notice with the normal icon and one button reporting OK.
        /// </summary>
        public void Show(string Message)
        {
            this.Text = "MyOPAC - Thông báo";

            FillMessagePhoto(ICon.Normal);

            rtxt_MessageContent.Text = Message;

            _result = MsgResult.OK;
            btn_Command3.Visible = true;
            btn_Command3.Text = "Trở về";
            btn_Command3.Click += CommandOK_Click;
        }

        public void Show(string Message, string Title)
        {
            this.Text = Title;

            FillMessagePhoto(ICon.Normal);

            rtxt_MessageContent.Text = Message;

            _result = MsgResult.OK;
            btn_Command3.Visible = true;
            btn_Command3.Text = "Trở về";
            btn_Command3.Click += CommandOK_Click;
        }

        /// <summary>
        /// Like the first list-based overload, this one leaves _result unset, so on a fresh
        /// instance Escape does not close the form.
        /// </summary>
        public void Show(string Message, string Title, ListButton ListButtons)
        {
            this.Text = Title;

            rtxt_MessageContent.Text = Message;
            FillMessagePhoto(ICon.Normal);
            FillButtons(ListButtons);
        }

        /// <summary>
        /// _result is preset to OK before the buttons are built. For a YesNo layout, Escape
        /// therefore closes with OK, which is neither of the two offered answers.
        /// </summary>
        public void Show(string Message, string Title, ListButton ListButtons, ICon Icons)
        {
            this.Text = Title;

            rtxt_MessageContent.Text = Message;

            _result = MsgResult.OK;
            FillMessagePhoto(Icons);
            FillButtons(ListButtons);
        }

        /// <summary>
        /// Maps each ICon value to its resource image. Any value without a case falls back to the
        /// same image as ICon.Normal.
        /// </summary>
        private void FillMessagePhoto(ICon icon)
        {
            switch (icon)
            {
                case ICon.Error:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgError;
                    break;
                case ICon.Information:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgInfomation;
                    break;
                case ICon.Normal:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgNormal;
                    break;
                case ICon.QuestionMark:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgQuestion;
                    break;
                case ICon.RecycleBin:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgRecycleBin;
                    break;
                case ICon.Success:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgSuccess;
                    break;
                case ICon.Warning:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgWarning;
                    break;
                default:
                    pic_MessagePhoto.BackgroundImage = Resources.MsgDlgNormal;
                    break;
            }
        }

        /// <summary>
        /// Buttons fill from the right. Two-button sets use Command2 and Command3, and three-button
        /// sets use all three. In YesNoCancel the rightmost "Trở về" reports Cancel, while in Close
        /// and any unlisted value the lone "Trở về" reports OK.
        /// </summary>
        private void FillButtons(ListButton listButton)
        {
            switch (listButton)
            {
                case ListButton.OKCanCelAbort:
                    btn_Command1.Visible = true;
                    btn_Command1.Text = "OK";
                    btn_Command1.Click += CommandOK_Click;
                    btn_Command2.Visible = true;
                    btn_Command2.Text = "Cancel";
                    btn_Command2.Click += CommandCancel_Click;
                    btn_Command3.Visible = true;
                    btn_Command3.Text = "Abort";
                    btn_Command3.Click += CommandAbort_Click;
                    break;
                case ListButton.YesNo:
                    btn_Command2.Visible = true;
                    btn_Command2.Text = "Có";
                    btn_Command2.Click += CommandYes_Click;
                    btn_Command3.Visible = true;
                    btn_Command3.Text = "Không";
                    btn_Command3.Click += CommandNo_Click;
                    break;
                case ListButton.YesNoCancel:
                    btn_Command1.Visible = true;
                    btn_Command1.Text = "Có";
                    btn_Command1.Click += CommandYes_Click;
                    btn_Command2.Visible = true;
                    btn_Command2.Text = "Không";
                    btn_Command2.Click += CommandNo_Click;
                    btn_Command3.Visible = true;
                    btn_Command3.Text = "Trở về";
                    btn_Command3.Click += CommandCancel_Click;
                    break;
                case ListButton.OkCancel:
                    btn_Command2.Visible = true;
                    btn_Command2.Text = "Đồng ý";
                    btn_Command2.Click += CommandOK_Click;
                    btn_Command3.Visible = true;
                    btn_Command3.Text = "Hủy bỏ";
                    btn_Command3.Click += CommandCancel_Click;
                    break;
                case ListButton.Close:
                default:
                    btn_Command3.Visible = true;
                    btn_Command3.Text = "Trở về";
                    btn_Command3.Click += CommandOK_Click;
                    break;
            }
        }

        /// <summary>
        /// Each Command*_Click handler records its answer first and then closes. The caller
        /// therefore sees the value that was set just before Close.
        /// </summary>
        private void CommandAbort_Click(object sender, EventArgs e)
        {
            _result = MsgResult.Abort;
            Close();
        }

        private void CommandCancel_Click(object sender, EventArgs e)
        {
            _result = MsgResult.Cancel;
            Close();
        }

        private void CommandIgnore_Click(object sender, EventArgs e)
        {
            _result = MsgResult.Ignore;
            Close();
        }

        private void CommandNo_Click(object sender, EventArgs e)
        {
            _result = MsgResult.No;
            Close();
        }

        private void CommandNone_Click(object sender, EventArgs e)
        {
            _result = MsgResult.None;
            Close();
        }

        private void CommandOK_Click(object sender, EventArgs e)
        {
            _result = MsgResult.OK;
            Close();
        }

        private void CommandRetry_Click(object sender, EventArgs e)
        {
            _result = MsgResult.Retry;
            Close();
        }

        private void CommandYes_Click(object sender, EventArgs e)
        {
            _result = MsgResult.Yes;
            Close();
        }

        /// <summary>
        /// Copies the visible text of the text box, which holds whatever the last Show call set.
        /// </summary>
        private void btn_CopyToClipboard_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws when the text is null or empty, so an empty message is not
            // copied.
            if (rtxt_MessageContent.Text != string.Empty)
                Clipboard.SetText(rtxt_MessageContent.Text);
        }

        /// <summary>
        /// Wired to KeyDown on the three command buttons, the text box and the Copy button. Only a
        /// bare Escape counts, so Shift+Escape does nothing. Closing here leaves _result as it was,
        /// so the preset answer is the one reported.
        /// </summary>
        private void TestKey(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape && _result != MsgResult.None)
                Close();
        }

        /// <summary>
        /// Opens the error list as a modal child and disposes it once it returns, so each click
        /// creates a fresh window.
        /// </summary>
        private void btn_ViewError_Click(object sender, EventArgs e)
        {
            frmViewErrors frm = new frmViewErrors();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Disposes designer-owned components before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the fixed layout. Equal MinimumSize and MaximumSize of 429x190 stop resizing,
        /// and the text box is docked to fill panel1. The command buttons start hidden, so a form
        /// shown without any Show call displays only the Copy and error-list buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Command1 = new System.Windows.Forms.Button();
            this.btn_Command2 = new System.Windows.Forms.Button();
            this.btn_Command3 = new System.Windows.Forms.Button();
            this.rtxt_MessageContent = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_ViewError = new System.Windows.Forms.Button();
            this.btn_CopyToClipboard = new System.Windows.Forms.Button();
            this.pic_MessagePhoto = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_MessagePhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Command1
            // 
            this.btn_Command1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Command1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_Command1.Location = new System.Drawing.Point(170, 121);
            this.btn_Command1.Name = "btn_Command1";
            this.btn_Command1.Size = new System.Drawing.Size(78, 27);
            this.btn_Command1.TabIndex = 13;
            this.btn_Command1.UseVisualStyleBackColor = true;
            this.btn_Command1.Visible = false;
            this.btn_Command1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // btn_Command2
            // 
            this.btn_Command2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Command2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_Command2.Location = new System.Drawing.Point(251, 121);
            this.btn_Command2.Name = "btn_Command2";
            this.btn_Command2.Size = new System.Drawing.Size(78, 27);
            this.btn_Command2.TabIndex = 14;
            this.btn_Command2.UseVisualStyleBackColor = true;
            this.btn_Command2.Visible = false;
            this.btn_Command2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // btn_Command3
            // 
            this.btn_Command3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Command3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.btn_Command3.Location = new System.Drawing.Point(332, 121);
            this.btn_Command3.Name = "btn_Command3";
            this.btn_Command3.Size = new System.Drawing.Size(78, 27);
            this.btn_Command3.TabIndex = 15;
            this.btn_Command3.UseVisualStyleBackColor = true;
            this.btn_Command3.Visible = false;
            this.btn_Command3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // rtxt_MessageContent
            // 
            this.rtxt_MessageContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxt_MessageContent.DetectUrls = false;
            this.rtxt_MessageContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxt_MessageContent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(163)));
            this.rtxt_MessageContent.Location = new System.Drawing.Point(0, 0);
            this.rtxt_MessageContent.Name = "rtxt_MessageContent";
            this.rtxt_MessageContent.Size = new System.Drawing.Size(338, 114);
            this.rtxt_MessageContent.TabIndex = 0;
            this.rtxt_MessageContent.Text = "Nội dung thông báo";
            this.rtxt_MessageContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rtxt_MessageContent);
            this.panel1.Location = new System.Drawing.Point(71, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 116);
            this.panel1.TabIndex = 17;
            // 
            // btn_ViewError
            // 
            this.btn_ViewError.FlatAppearance.BorderSize = 0;
            this.btn_ViewError.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ViewError.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btn_ViewError.Image = Resources.list_errors;
            this.btn_ViewError.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_ViewError.Location = new System.Drawing.Point(1, 121);
            this.btn_ViewError.Name = "btn_ViewError";
            this.btn_ViewError.Size = new System.Drawing.Size(25, 26);
            this.btn_ViewError.TabIndex = 19;
            this.btn_ViewError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_ViewError.UseVisualStyleBackColor = true;
            this.btn_ViewError.Click += new System.EventHandler(this.btn_ViewError_Click);
            // 
            // btn_CopyToClipboard
            // 
            this.btn_CopyToClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_CopyToClipboard.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btn_CopyToClipboard.Image = Resources.copy116;
            this.btn_CopyToClipboard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_CopyToClipboard.Location = new System.Drawing.Point(71, 121);
            this.btn_CopyToClipboard.Name = "btn_CopyToClipboard";
            this.btn_CopyToClipboard.Size = new System.Drawing.Size(60, 27);
            this.btn_CopyToClipboard.TabIndex = 16;
            this.btn_CopyToClipboard.Text = "Copy";
            this.btn_CopyToClipboard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_CopyToClipboard.UseVisualStyleBackColor = true;
            this.btn_CopyToClipboard.Click += new System.EventHandler(this.btn_CopyToClipboard_Click);
            this.btn_CopyToClipboard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TestKey);
            // 
            // pic_MessagePhoto
            // 
            this.pic_MessagePhoto.BackColor = System.Drawing.Color.Transparent;
            this.pic_MessagePhoto.BackgroundImage = Resources.MsgDlgInfomation;
            this.pic_MessagePhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic_MessagePhoto.Location = new System.Drawing.Point(1, 3);
            this.pic_MessagePhoto.Name = "pic_MessagePhoto";
            this.pic_MessagePhoto.Size = new System.Drawing.Size(68, 68);
            this.pic_MessagePhoto.TabIndex = 18;
            this.pic_MessagePhoto.TabStop = false;
            // 
            // frmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 151);
            this.Controls.Add(this.btn_ViewError);
            this.Controls.Add(this.btn_Command1);
            this.Controls.Add(this.btn_Command2);
            this.Controls.Add(this.btn_Command3);
            this.Controls.Add(this.btn_CopyToClipboard);
            this.Controls.Add(this.pic_MessagePhoto);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(429, 190);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(429, 190);
            this.Name = "frmMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Thông báo";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_MessagePhoto)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
