namespace MyOPAC.Forms
{
	partial class frmEbookCirculationDetail
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.wbr_Content = new System.Windows.Forms.WebBrowser();
			this.wbr_Header = new System.Windows.Forms.WebBrowser();
			this.wbr_Footer = new System.Windows.Forms.WebBrowser();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wbr_Content
			// 
			this.wbr_Content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wbr_Content.Location = new System.Drawing.Point(-1, 44);
			this.wbr_Content.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbr_Content.Name = "wbr_Content";
			this.wbr_Content.ScriptErrorsSuppressed = true;
			this.wbr_Content.Size = new System.Drawing.Size(500, 413);
			this.wbr_Content.TabIndex = 0;
			this.wbr_Content.WebBrowserShortcutsEnabled = false;
			this.wbr_Content.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TestKey);
			// 
			// wbr_Header
			// 
			this.wbr_Header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wbr_Header.Location = new System.Drawing.Point(-1, 0);
			this.wbr_Header.Margin = new System.Windows.Forms.Padding(0);
			this.wbr_Header.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbr_Header.Name = "wbr_Header";
			this.wbr_Header.ScriptErrorsSuppressed = true;
			this.wbr_Header.ScrollBarsEnabled = false;
			this.wbr_Header.Size = new System.Drawing.Size(499, 44);
			this.wbr_Header.TabIndex = 2;
			this.wbr_Header.WebBrowserShortcutsEnabled = false;
			this.wbr_Header.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TestKey);
			// 
			// wbr_Footer
			// 
			this.wbr_Footer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wbr_Footer.Location = new System.Drawing.Point(0, 457);
			this.wbr_Footer.Margin = new System.Windows.Forms.Padding(0);
			this.wbr_Footer.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbr_Footer.Name = "wbr_Footer";
			this.wbr_Footer.ScriptErrorsSuppressed = true;
			this.wbr_Footer.ScrollBarsEnabled = false;
			this.wbr_Footer.Size = new System.Drawing.Size(498, 41);
			this.wbr_Footer.TabIndex = 3;
			this.wbr_Footer.WebBrowserShortcutsEnabled = false;
			this.wbr_Footer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TestKey);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Olive;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.wbr_Footer);
			this.panel1.Controls.Add(this.wbr_Content);
			this.panel1.Controls.Add(this.wbr_Header);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(500, 500);
			this.panel1.TabIndex = 4;
			// 
			// frmEbookCirculationDetail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 500);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEbookCirculationDetail";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Thông tin tài liệu";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		public System.Windows.Forms.WebBrowser wbr_Content;
		private System.Windows.Forms.WebBrowser wbr_Header;
		private System.Windows.Forms.WebBrowser wbr_Footer;
		private System.Windows.Forms.Panel panel1;
	}
}
