using System;
using System.Windows.Forms;
using AppSettings;

namespace GetCompany
{
	/// <summary>
	/// The main window: the detail page, and the way to the search screen and the CRM browser.
	/// </summary>
	public class MainForm : Form
	{
		public WebBrowser detailBrowser;
		private ToolStrip tools;
		private ToolStripTextBox address;
		private ToolStripButton bSearch;
		private ToolStripButton bCrm;

		public MainForm()
		{
			InitializeComponent();
			ExportRules.MainForm = this;
		}

		private void InitializeComponent()
		{
			this.detailBrowser = new WebBrowser();
			this.tools = new ToolStrip();
			this.address = new ToolStripTextBox();
			this.bSearch = new ToolStripButton();
			this.bCrm = new ToolStripButton();
			this.tools.SuspendLayout();
			this.SuspendLayout();
			// detailBrowser
			this.detailBrowser.Dock = DockStyle.Fill;
			this.detailBrowser.Name = "detailBrowser";
			// tools
			this.tools.Items.AddRange(new ToolStripItem[] { this.address, this.bSearch, this.bCrm });
			this.tools.Name = "tools";
			this.tools.Size = new System.Drawing.Size(800, 25);
			// address
			this.address.AutoSize = false;
			this.address.Name = "address";
			this.address.Size = new System.Drawing.Size(400, 23);
			// Mono lays a toolbar's text box out at its text box's preferred size.
			this.address.TextBox.MinimumSize = this.address.Size;
			this.address.KeyDown += new KeyEventHandler(this.address_KeyDown);
			// bSearch
			this.bSearch.Name = "bSearch";
			this.bSearch.Text = "搜索";
			this.bSearch.Click += new EventHandler(this.bSearch_Click);
			// bCrm
			this.bCrm.Name = "bCrm";
			this.bCrm.Text = "CRM";
			this.bCrm.Click += new EventHandler(this.bCrm_Click);
			// MainForm
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.detailBrowser);
			this.Controls.Add(this.tools);
			this.Name = "MainForm";
			this.Text = "GetCompany";
			this.tools.ResumeLayout(false);
			this.tools.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void address_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) detailBrowser.Navigate(address.Text);
		}

		private void bSearch_Click(object sender, EventArgs e)
		{
			Mod_Main.searchData = new SearchData();
			Mod_Main.searchData.Show();
		}

		/// <summary>
		/// Opens the CRM browser at the CRM server, with the detail page's company pending for the fill.
		/// </summary>
		private void bCrm_Click(object sender, EventArgs e)
		{
			ExportRules.PendingCompany = detailBrowser.DocumentTitle;
			ExportRules.searchForInsertOGRN = "";
			Mod_Main.crmBrowser = new Browser();
			Mod_Main.crmBrowser.Show();
			Mod_Main.crmBrowser.webBrowser1.Navigate(Mod_Main.CRMURL);
		}
	}
}
