/*
 * A toolbar web browser form that hosts the ActiveX browser control, drives it from back, forward,
 * home, go and refresh buttons and an address box, and mirrors its status text and progress in a
 * status strip. When a page finishes loading, the form picks the document to work on (a child
 * frame for one host) and, for a few hosts, fills hidden form fields with values read through OSF
 * from the main form's detail browser. The fill is steered by shared state in
 * AppSettings.ExportRules: searchForInsertOGRN moves through "", "1" and "2" across successive
 * page loads, and PendingCompany gates a one-time fill. Popup windows open in new instances of
 * this same form, so they get the same handling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Text.RegularExpressions;


namespace GetCompany
{
	public class Browser : System.Windows.Forms.Form
	{
		#region Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip status;
		private System.Windows.Forms.ToolStripStatusLabel label;
		private System.Windows.Forms.ToolStripProgressBar progress;
		private System.Windows.Forms.ToolStrip tools;
		private System.Windows.Forms.ToolStripButton bBack;
		private System.Windows.Forms.ToolStripButton bForward;
		private System.Windows.Forms.ToolStripButton bHome;
		private System.Windows.Forms.ToolStripTextBox address;
		private System.Windows.Forms.ToolStripButton bGo;
		private System.Windows.Forms.ToolStripButton bRefresh;
		private System.Windows.Forms.Panel wraper;
		/// <summary>
		/// Public so that the NewWindow2 handler of another instance can reach this control's
		/// Application object.
		/// </summary>
		public AxSHDocVw.AxWebBrowser webBrowser1;
		/// <summary>
		/// Last detail document seen by OSF; it is kept when the detail browser later reports no
		/// document.
		/// </summary>
		private System.Windows.Forms.HtmlDocument detailDocument;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Docks the toolbar at the top and the status strip at the bottom, and makes the panel
		/// fill the rest with the browser inside it; every event handler in this form is attached
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Browser));
            this.status = new System.Windows.Forms.StatusStrip();
            this.progress = new System.Windows.Forms.ToolStripProgressBar();
            this.label = new System.Windows.Forms.ToolStripStatusLabel();
            this.tools = new System.Windows.Forms.ToolStrip();
            this.bBack = new System.Windows.Forms.ToolStripButton();
            this.bForward = new System.Windows.Forms.ToolStripButton();
            this.bHome = new System.Windows.Forms.ToolStripButton();
            this.address = new System.Windows.Forms.ToolStripTextBox();
            this.bGo = new System.Windows.Forms.ToolStripButton();
            this.bRefresh = new System.Windows.Forms.ToolStripButton();
            this.wraper = new System.Windows.Forms.Panel();
            this.webBrowser1 = new AxSHDocVw.AxWebBrowser();
            this.status.SuspendLayout();
            this.tools.SuspendLayout();
            this.wraper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser1)).BeginInit();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progress,
            this.label});
            this.status.Location = new System.Drawing.Point(0, 367);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(649, 22);
            this.status.TabIndex = 1;
            this.status.Text = "statusStrip1";
            // 
            // progress
            // 
            this.progress.AutoSize = false;
            this.progress.Margin = new System.Windows.Forms.Padding(5, 3, 1, 3);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(100, 16);
            this.progress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // label
            // 
            this.label.Margin = new System.Windows.Forms.Padding(3, 2, 0, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(0, 17);
            // 
            // tools
            // 
            this.tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bBack,
            this.bForward,
            this.bHome,
            this.address,
            this.bGo,
            this.bRefresh});
            this.tools.Location = new System.Drawing.Point(0, 0);
            this.tools.Name = "tools";
            this.tools.Size = new System.Drawing.Size(649, 25);
            this.tools.TabIndex = 2;
            this.tools.Text = "toolStrip1";
            // 
            // bBack
            // 
            this.bBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bBack.Image = ((System.Drawing.Image)(resources.GetObject("bBack.Image")));
            this.bBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bBack.Name = "bBack";
            this.bBack.Size = new System.Drawing.Size(23, 22);
            this.bBack.Text = "Назад";
            this.bBack.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bForward
            // 
            this.bForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bForward.Image = ((System.Drawing.Image)(resources.GetObject("bForward.Image")));
            this.bForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bForward.Name = "bForward";
            this.bForward.Size = new System.Drawing.Size(23, 22);
            this.bForward.Text = "Вперёд";
            this.bForward.Click += new System.EventHandler(this.bForward_Click);
            // 
            // bHome
            // 
            this.bHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bHome.Image = ((System.Drawing.Image)(resources.GetObject("bHome.Image")));
            this.bHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bHome.Name = "bHome";
            this.bHome.Size = new System.Drawing.Size(23, 22);
            this.bHome.Text = "Домой";
            this.bHome.Click += new System.EventHandler(this.bHome_Click);
            // 
            // address
            // 
            this.address.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.address.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
            this.address.AutoSize = false;
            this.address.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.address.Name = "address";
            this.address.Size = new System.Drawing.Size(300, 23);
            this.address.TextBox.MinimumSize = this.address.Size;
            this.address.ToolTipText = "Введите url для перехода";
            this.address.KeyDown += new System.Windows.Forms.KeyEventHandler(this.address_KeyDown);
            // 
            // bGo
            // 
            this.bGo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bGo.Image = ((System.Drawing.Image)(resources.GetObject("bGo.Image")));
            this.bGo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bGo.Name = "bGo";
            this.bGo.Size = new System.Drawing.Size(23, 22);
            this.bGo.Text = "Перейти";
            this.bGo.Click += new System.EventHandler(this.bGo_Click);
            // 
            // bRefresh
            // 
            this.bRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bRefresh.Image = ((System.Drawing.Image)(resources.GetObject("bRefresh.Image")));
            this.bRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new System.Drawing.Size(23, 22);
            this.bRefresh.Text = "Обновить";
            this.bRefresh.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // wraper
            // 
            this.wraper.AutoScroll = true;
            this.wraper.Controls.Add(this.webBrowser1);
            this.wraper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wraper.Location = new System.Drawing.Point(0, 25);
            this.wraper.Name = "wraper";
            this.wraper.Size = new System.Drawing.Size(649, 342);
            this.wraper.TabIndex = 3;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Enabled = true;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("webBrowser1.OcxState")));
            this.webBrowser1.Size = new System.Drawing.Size(649, 342);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.WindowSetWidth += new AxSHDocVw.DWebBrowserEvents2_WindowSetWidthEventHandler(this.webBrowser1_WindowSetWidth);
            this.webBrowser1.ProgressChange += new AxSHDocVw.DWebBrowserEvents2_ProgressChangeEventHandler(this.webBrowser1_ProgressChange);
            this.webBrowser1.StatusTextChange += new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(this.webBrowser1_StatusTextChange);
            this.webBrowser1.WindowSetHeight += new AxSHDocVw.DWebBrowserEvents2_WindowSetHeightEventHandler(this.webBrowser1_WindowSetHeight);
            this.webBrowser1.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.webBrowser1_DocumentComplete);
            this.webBrowser1.NewWindow2 += new AxSHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(this.webBrowser1_NewWindow2);
            // 
            // Browser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(649, 389);
            this.Controls.Add(this.wraper);
            this.Controls.Add(this.tools);
            this.Controls.Add(this.status);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Browser";
            this.Text = "Toolbar Browser";
            this.status.ResumeLayout(false);
            this.status.PerformLayout();
            this.tools.ResumeLayout(false);
            this.tools.PerformLayout();
            this.wraper.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion

        /// <summary>
        /// Конструктор
        /// </summary>
		public Browser()
		{
			// Silent must be set after InitializeComponent, because webBrowser1 is created there.
			InitializeComponent();
            //Сделать НЕвзрывным для записи
            webBrowser1.Silent = true;
        }


        /// <summary>
        /// Returning the new form's Application through ppDisp makes the control open the popup
        /// inside that form instead of a separate window; the new form wires its own handlers, so
        /// nested popups behave the same way.
        /// </summary>
        void webBrowser1_NewWindow2(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow2Event e)
        {
            Browser f = new Browser();
            e.ppDisp = f.webBrowser1.Application;
            f.Show(); 
        }

   
        //Завершение загрузки страницы
        void webBrowser1_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {                        
            // Any exception, such as calling a method on an element id the page lacks, is
            // swallowed, so a fill stops at the failing step and keeps the fields already set.
            try
            {
                // The address box is cleared while the URL contains HttpPrefix; otherwise it shows
                // the current URL.
                if (webBrowser1.LocationURL.IndexOf(AppSettings.ExportRules.HttpPrefix) != -1) address.Text = "";           
                else address.Text = webBrowser1.LocationURL;

                mshtml.HTMLDocument doc;
                // For the disclosure host, the work is done on the frame at index 3 of the top
                // document; for every other host it is done on the top document itself.
                if (webBrowser1.LocationURL.ToLower().IndexOf("disclosure.example") != -1)
                {
                    //Это просмотр сводной страницы ответа сервиса
                    object i = 3;
                    doc = (mshtml.HTMLDocument)(((mshtml.HTMLDocument)webBrowser1.Document).parentWindow.frames.item(ref i) as mshtml.DispHTMLWindow2).document;
                }
                else doc = (mshtml.HTMLDocument)webBrowser1.Document;

                
                //Загружается страница отдельного результата
                this.Text = doc.title;
                // Stores four values as cookies, then moves to the suggestions page and returns so
                // that the rest of the handler doesn't run on the page being left; once the
                // suggestions URL has loaded, the StartsWith test stops this branch from firing
                // again.
                if (doc.url.ToLower().IndexOf("dadata.ru") != -1
                    && !doc.url.StartsWith(AppSettings.ExportRules.HttpPrefix + "www.dadata.ru/suggestions/"))
                {                    
                    // Only the query is URL-encoded as UTF-8, so spaces and semicolons in it can't
                    // break the cookie string.
                    doc.cookie = "dorrorel_q=" + System.Web.HttpUtility.UrlEncode(AppSettings.ExportRules.Query, System.Text.Encoding.UTF8);
                    doc.cookie = "dorrorel_grz1=" + AppSettings.ExportRules.Grz1;
                    doc.cookie = "dorrorel_grz2=" + AppSettings.ExportRules.Grz2;
                    doc.cookie = "dorrorel_recordid=" + AppSettings.ExportRules.RecordID;
                    webBrowser1.Navigate(AppSettings.ExportRules.HttpPrefix + "www.dadata.ru/suggestions/");
                    return;
                }
                else if (doc.url.ToLower().IndexOf("www.ncpn.ru") != -1
                    || doc.url.ToLower().IndexOf("ncpn.org") != -1
                    )
                {                    
                    // The fill runs only while hidPostCode has no value or hid_Head is empty, so
                    // later reloads of an already filled page skip it.
                    if (doc.getElementById("hidPostCode").getAttribute("value", 0) == null
                        || (doc.getElementById("hid_Head").getAttribute("value", 0).ToString() == ""))
                    {
                        // The text "undefined" is turned into null, which also turns off the
                        // head-name block below because that block needs a non-null value.
                        if (AppSettings.ExportRules.searchForInsertOGRN == "undefined") AppSettings.ExportRules.searchForInsertOGRN = null;
                        //при первом запросе
                        if (AppSettings.ExportRules.searchForInsertOGRN == "")
                        {
                            doc.getElementById("cSummary_hidPay").setAttribute("value", OSF("Предприятие является субъектом малого или среднего предпринимательства, включенным в реестр"), 0);
                            doc.getElementById("cSummary_formMainData_hid_ReestrNMSP").setAttribute("value", OSF("Предприятие является субъектом малого или среднего предпринимательства, включенным в реестр"), 0);                            
                            string ss = OSF("formOneOrgPlus_NormaOKVEDFormSource");
                            ss = ss.Replace("&#13;&#10;==================================", "");
                            ss = ss.Replace("</B>З<B>", "");
                            if (ss.Length > 100)
                            {
                                int k = ss.IndexOf("ИНФОРМАЦИЯ О ПЛАНИРУЕМЫХ ЗАМЕЩАЕМЫХ ДОЛЖНОСТЯХ, ПРОФЕССИЯХ И СПЕЦИАЛЬНОСТЯХ ЗАРУБЕЖНЫХ РАБОТНИКОВ");
                                if (k != -1)
                                {
                                    ss = ss.Substring(0, k);
                                }
                                else ss = ss.Substring(0, 100);
                            }

                            doc.getElementById("cSummary_formMainData_hid_ConstFactorsAct").setAttribute("value", OSF("Узнать"), 0);                            
                            // Captures the first parenthesized phrase that starts with the
                            // pattern's text, matched lazily; Value is empty when there is none.
                            System.Text.RegularExpressions.Regex age = new System.Text.RegularExpressions.Regex(@"(\(по состоянию на .*?\))");
                            doc.getElementById("cSummary_formMainData_hid_ExecFade").setAttribute("value", "", 0);
                            doc.getElementById("cSummary_formMainData_hid_RazdelEnvDang").setAttribute("value", age.Match(OSF("Узнать")).Value, 0);                            
                        }
                        // The head value is split on single spaces. With "a b c d", FIO gets "d"
                        // and Post gets "b, "; a part 1 that already ends in ',' or ';' is used as
                        // is.
                        string[] chasten = OSF("cSummary_formMainData_hid_Boss").Split(' ');
                        if (chasten.Length >= 4 && AppSettings.ExportRules.searchForInsertOGRN != null)
                        {
                            doc.getElementById("cSummary_formMainData_hid_Head_FIO").setAttribute("value", chasten[3], 0);
                            if (chasten[1].EndsWith(",") || chasten[1].EndsWith(";"))
                            {
                                doc.getElementById("cSummary_formMainData_hid_Head_Post").setAttribute("value", chasten[1], 0);
                            }
                            else
                            {
                                doc.getElementById("cSummary_formMainData_hid_Head_Post").setAttribute("value", chasten[1] + ", ", 0);
                            }
                            // "" becomes "2" and clicks postCode. "1" becomes "2", puts part 2
                            // into FIO and clicks postCodeFIO, but only when hidPostCode starts
                            // with part 1. "2" does nothing more. Each click posts the page, which
                            // fires DocumentComplete again.
                            if (AppSettings.ExportRules.searchForInsertOGRN == "")
                            {
                                AppSettings.ExportRules.searchForInsertOGRN = "2";
                                doc.parentWindow.execScript("javascript:postCode.click()", "JavaScript");
                            }
                            else
                            {
                                if (doc.getElementById("hidPostCode").getAttribute("value", 0).ToString().StartsWith(chasten[1]) && AppSettings.ExportRules.searchForInsertOGRN == "1")
                                {
                                    AppSettings.ExportRules.searchForInsertOGRN = "2";
                                    doc.getElementById("cSummary_formMainData_hid_Head_FIO").setAttribute("value", chasten[2], 0);
                                    doc.parentWindow.execScript("javascript:postCodeFIO.click()", "JavaScript");
                                }
                            }
                        }


                        // Dashes become spaces before the split. For "x-12-345", part 1 gets a
                        // leading "0", giving "012345".
                        string[] terr = OSF("tbTerritorialPartitions").Replace('-', ' ').Split(' ');
                        if (terr.Length >= 3)
                        {
                            if (!terr[1].StartsWith("0")) { terr[1] = "0" + terr[1] ;}
                            doc.getElementById("cSummary_formMainData_hid_SearchRPFS3").setAttribute("value", terr[1] + terr[2], 0);
                        }
                        string[] terr1 = OSF("tbRpnOrganization").Replace('-', ' ').Split(' ');
                        if (terr1.Length >= 3)
                        {
                            // "09" is prepended when part 1 doesn't start with "0". For "x-5-77"
                            // the value is "09577".
                            if (!terr1[1].StartsWith("0")) { terr1[1] = "09" + terr1[1]; }
                            doc.getElementById("cSummary_formMainData_hid_SearchReg3").setAttribute("value", terr1[1] + terr1[2], 0);
                        }

                        // The template text comes from the file named by MashtabLogo; the entities
                        // in it are filled in next.
                        string fot = WebPageFetcher.LoadEncFile(WebPageFetcher.MashtabLogo);
                        // Each numeric entity such as "&#5;" in the loaded file is replaced by the
                        // trimmed value of the detail element whose id is "5".
                        System.Text.RegularExpressions.Regex fut = new System.Text.RegularExpressions.Regex("&#(\\d+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        // Matches are found on the template before any replacement. A repeated
                        // entity is replaced everywhere on its first match, so later matches find
                        // nothing to replace.
                        System.Text.RegularExpressions.MatchCollection foot = fut.Matches(fot);
                        foreach (System.Text.RegularExpressions.Match m in foot)
                        {
                            fot = fot.Replace(m.Value, OSF(m.Groups[1].Value));
                        }

                        // The filled template goes to cIdent when the page has it, otherwise to
                        // cLogo.
                        if (doc.getElementById("cIdent") != null)
                        {
                            doc.getElementById("cIdent").setAttribute("value", fot, 0);
                        }
                        else
                            doc.getElementById("cLogo").setAttribute("value", fot, 0);

                        // Returning here keeps the disclosure block below from running for these
                        // hosts.
                        return;
                    }
                }
                if (doc.url.ToLower().IndexOf("disclosure.example") != -1)
                {
                    if (doc.getElementById("hidPostCode").getAttribute("value", 0) == null
                        || (doc.getElementById("hid_Head").getAttribute("value", 0).ToString() == ""))
                    {
                        // The fill runs only while a pending company is set, and it clears that
                        // value at the end so later loads don't refill the page.
                        if (AppSettings.ExportRules.PendingCompany != null)
                        {
                            string[] terr1 = OSF("tbRpnOrganization").Replace('-', ' ').Split(' ');
                            if (terr1.Length >= 3)
                            {
                                // "09" is prepended unless part 1 already starts with "09".
                                // "x-5-77" gives "09577"; "x-0912-3" gives "09123".
                                if (!terr1[1].StartsWith("09")) { terr1[1] = "09" + terr1[1]; }
                                doc.getElementById("hidInspectionNumber").setAttribute("value", terr1[1] + terr1[2], 0);
                            }
                            string[] terr = OSF("tbTerritorialPartitions").Replace('-', ' ').Split(' ');
                            if (terr.Length >= 3)
                            {
                                if (!terr[1].StartsWith("0")) { terr[1] = "0" + terr[1]; }
                                doc.getElementById("thTerrOrganCode").setAttribute("value", terr[1] + terr[2], 0);
                            }

                            string name = OSF("cSummary_hid_HeadStat");
                            // One trailing ',' or ';' is dropped, so "Director," becomes
                            // "Director".
                            if (name.EndsWith(",") || name.EndsWith(";")) { name = name.Substring(0, name.Length - 1); }
                            doc.getElementById("hidOriginatorPost").setAttribute("value", name, 0);



                            // Both marker words are removed before splitting on spaces. A value
                            // that holds only the two words joined by one space leaves " ", which
                            // splits into two empty strings, so both fields are set to "".
                            string[] tstr = OSF("Сведения_Отсутствуют").Replace("Сведения", "").Replace("Отсутствуют", "").Split(' ');
                            if (tstr.Length == 2)
                            {
                                doc.getElementById("hidAddressHR8").setAttribute("value", tstr[0], 0);
                                doc.getElementById("hidAddressHR88").setAttribute("value", tstr[1], 0);
                            }
                            else
                            {
                                doc.getElementById("hidAddressHR8").setAttribute("value", tstr[0], 0);
                            }

                            // The raw, unsplit value goes to three more fields.
                            doc.getElementById("hidAddress8Actual").setAttribute("value", OSF("Сведения_Отсутствуют"), 0);
                            doc.getElementById("hidAddressHRActualNumber").setAttribute("value", OSF("Сведения_Отсутствуют"), 0);
                            doc.getElementById("DadataCode").setAttribute("value", OSF("Сведения_Отсутствуют"), 0);

                            AppSettings.ExportRules.PendingCompany = null;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the trimmed value attribute of the element with this id in the main form's
        /// detail browser, or "" if no detail document has ever been seen; an id missing from that
        /// page throws, and the exception ends the caller's fill.
        /// </summary>
        private string OSF(string id)
        {
            // The detail document is taken afresh on each call that finds one, so a fill reads
            // the page that the detail browser shows now.
            if (AppSettings.ExportRules.MainForm.detailBrowser.Document != null)
            {
                detailDocument = AppSettings.ExportRules.MainForm.detailBrowser.Document;
            }
            if (detailDocument != null)
            {
                return detailDocument.GetElementById(id).GetAttribute("value").Trim();
            }
            return "";
        }


        /// <summary>
        /// Page script asked for a new height; the form takes it and centres itself again.
        /// </summary>
        private void webBrowser1_WindowSetHeight(object sender, AxSHDocVw.DWebBrowserEvents2_WindowSetHeightEvent e)
        {
            this.Height = e.height;
            CenterForm();
        }

        //Выравнивание окна по центру экрана
        private void webBrowser1_WindowSetWidth(object sender, AxSHDocVw.DWebBrowserEvents2_WindowSetWidthEvent e)
        {
            // Page script asked for a new width; the form takes it and centres itself again.
            this.Width = e.width;
            CenterForm();
        }


        /// <summary>
        /// Centres the form on the primary screen's working area using integer division. A
        /// 1920-wide area and a 649-wide form give Left = (1920 - 649) / 2 = 635.
        /// </summary>
        private void CenterForm()
        {
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }


		private void webBrowser1_StatusTextChange(object sender, AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEvent e)
		{            
			// Shows the control's status text, such as a link under the pointer, in the status
			// label.
			label.Text = e.text;
		}

		/// <summary>
		/// PerformStep adds Step to Value, clamped at Maximum, so Value grows by each reported
		/// progress. With a maximum of 100, reports of 30 and then 60 give 30 and then 90. The bar
		/// is reset and hidden when a report has no positive progress and the document is complete.
		/// </summary>
		private void webBrowser1_ProgressChange(object sender, AxSHDocVw.DWebBrowserEvents2_ProgressChangeEvent e)
		{
            progress.Visible = true;
			if( e.progress > 0 && e.progressMax > 0 )
			{
				progress.Maximum = Convert.ToInt32(e.progressMax);
				progress.Step    = Convert.ToInt32(e.progress);
				progress.PerformStep();
			}
			else if( webBrowser1.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE )
			{
				progress.Value   = 0;
                progress.Visible = false;
			}
		}

		/// <summary>
		/// Navigation errors, such as going back with no history, are swallowed so the button does
		/// nothing.
		/// </summary>
		private void bBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				webBrowser1.GoBack();
			}
			catch
			{}
		}

		private void bForward_Click(object sender, System.EventArgs e)
		{
			try
			{
				webBrowser1.GoForward();
			}
			catch
			{}
		}

		private void bHome_Click(object sender, System.EventArgs e)
		{
			try
			{
				webBrowser1.GoHome();
			}
			catch
			{}
		}

		private void bGo_Click(object sender, System.EventArgs e)
		{
			try
			{
                // The address text is passed to the control unchanged, so any URL completion is
                // left to the control.
                webBrowser1.Navigate(address.Text);
			}
			catch
			{}
		}

		private void bRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Refresh2 takes its level by reference as an object, so the level 3 is boxed into
                // a local first.
                object opt = 3;
                webBrowser1.Refresh2(ref opt);
			}
			catch
			{}
		}

		/// <summary>
		/// Pressing Enter in the address box navigates the same way as the Go button.
		/// </summary>
		private void address_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Return )
			{
				try
				{
                    webBrowser1.Navigate(address.Text);
				}
				catch
				{}
			}
		}
    }
}
