/*
 * Runs one paginated crawl task configured by an XML document. The constructor reads page-size,
 * delay and multi-step settings from /TaskInfo elements. BuildPageUrl downloads the base page when
 * it gets no HTML, which gives it the total record count, and then works out the address of the
 * page that PageIndex points to. SaveResult writes the filled ColumnValues and a tally row to the
 * database. RefreshStatus shows progress on the WinForms controls that the caller assigns to
 * StatusPanel, StatusItem and HistoryGrid, so those must be set before it runs. ColumnNames,
 * ColumnValues and HistoryRow are static, so all instances share them.
 */
using System;
using System.Text.RegularExpressions;
using QueueMonitor;
using GetCompany;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace QueueMonitor
{
    class TicketWatcher
    {

        public static string[] ColumnNames = { "企业名称", "数据来源", "联系电话", "所在地区","传真","营业期限","法定负责人","注册资本","详细地址","公司类型","经营范围","经营状态","注册号","组织机构代码","工商注册","注册日期","英文名称","成立日期","审核日期","人员规模","经营期限起止","点评数","官网","邮政编码","网址","纳税人识别号" };
        public static int[] ColumnMap = {0,-1,1,2,-1,3,4,5,6,7,8,9,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1 };
        /// <summary>
        /// One slot per ColumnNames entry. SaveResult pairs names and values by index from 1
        /// upward, so slot 0 is never written to the database.
        /// </summary>
        public static string[] ColumnValues = new string[ColumnNames.Length];
        /// <summary>
        /// One history-grid row. RefreshStatus adds this array as a row, and each element fills one
        /// cell in order.
        /// </summary>
        public static string[] HistoryRow = new string[11];

        private delegate void RefreshCallback();

        /// <summary>
        /// Total records parsed from the base page, or -1 when the nextCountPat pattern did not
        /// match. RefreshStatus shows the total only when it is not -1.
        /// </summary>
        private int recordTotal;

        public int TicketNumber;

        public int WaitingCount;

        private int minDelay;

        private System.Xml.XmlDocument taskConfig;

        public Panel StatusPanel;

        private TicketWatcher.RefreshCallback refreshCallback;

        public ListViewItem StatusItem;

        public DataGridView HistoryGrid;

        private int spareCount;

        private int spareIndex;

        private string totalSite = "";

        /// <summary>
        /// Records per page, used to turn PageIndex into a record offset. It is never below 1.
        /// </summary>
        private int pageSize = 1;

        private string currentUrl = "";

        /// <summary>
        /// Counts from 1. Page 1 always uses the base address unchanged.
        /// </summary>
        public int PageIndex = 1;

        private int maxDelay = 10;

        private string baseUrl = "";

        public bool AutoRefresh = true;

        public string StationCode = "";

        /// <summary>
        /// Five optional step settings. An entry is empty when its setting is absent.
        /// </summary>
        private string[] multiSteps = new string[5];

        public bool TrackHistory = true;

        private Regex totalCountRegex = new Regex("共\\S*?/\\S*?(\\d*?)条全部企业信息（\\d*?）家", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private Regex pageCountRegex = new Regex("共\\S*?/\\S*?(\\d*?)页（\\d*?）家", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Captures the shortest text between a '&gt;' and the next '&lt;', which is the visible
        /// text of a tag pair.
        /// </summary>
        private Regex tagTextRegex = new Regex(">(.*?)<", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public string LastMessage = "";

        private DataBase database = new DataBase();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TicketWatcher(string url, XmlDocument config)
        {
            this.baseUrl = url;
            this.taskConfig = config;
            this.totalSite = this.ReadSetting("totalsite");
            // ReadSetting returns an empty string for a missing setting, and int.Parse then throws
            // FormatException. So pageCount, nextCount and nextPage are required, and pageSize
            // ends as the largest of them or 1. For 10, 20 and 0 it becomes 20.
            int value = int.Parse(this.ReadSetting("pageCount"));
            if (value > this.pageSize)
            {
                this.pageSize = value;
            }
            value = int.Parse(this.ReadSetting("nextCount"));
            if (value > this.pageSize)
            {
                this.pageSize = value;
            }
            value = int.Parse(this.ReadSetting("nextPage"));
            if (value > this.pageSize)
            {
                this.pageSize = value;
            }
            
            // These two settings are required for the same reason.
            this.minDelay = int.Parse(this.ReadSetting("sjmin"));
            this.maxDelay = int.Parse(this.ReadSetting("ylsjmin"));            
            for (int i = 0; i < this.multiSteps.Length; i++)
            {
                // GetElementsByTagName searches the whole document, but ReadNestedSetting reads
                // only /TaskInfo/multiStep_i/multiStep. A multiStep_i element found elsewhere, or
                // one without that child, therefore still yields an empty string.
                if(this.taskConfig.GetElementsByTagName("multiStep_"+i.ToString()).Count>0)
                {
                    this.multiSteps[i] = this.ReadNestedSetting("multiStep", "multiStep_" + i.ToString());
                }
                else
                {
                    this.multiSteps[i] = "";
                }
            }
                        
            this.refreshCallback = new TicketWatcher.RefreshCallback(this.RefreshStatus);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildPageUrl(string html)
        {            
            // A null html means the base page has not been fetched yet. It is downloaded here and
            // recordTotal is refreshed. When html is supplied, recordTotal keeps its earlier
            // value.
            if (html == null)
            {
                html = WebPageFetcher.GetWebString(this.baseUrl);
                Regex regex = new Regex(this.ReadSetting("nextCountPat"), RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Match match = regex.Match(html);
                if (match.Value != "")
                {
                    // Thousands separators are removed first, so a captured 1,234 becomes 1234.
                    this.recordTotal = int.Parse(match.Groups[1].Value.Replace(",", ""));
                }
                else
                {
                    this.recordTotal = -1;
                }
            }
                        
            if (this.PageIndex == 1)
            {
                this.currentUrl = this.baseUrl;
            }
            else
            {
                string nextPatForPageRe = this.ReadSetting("nextPatForPageRe");
                string nextPatForPage = this.ReadSetting("nextPatForPage");
                string nextPatForPageRe2 = this.ReadSetting("nextPatForPageRe2");
                string nextPatForPage2 = this.ReadSetting("nextPatForPage2");
                string nextPatRegex = this.ReadSetting("nextPatRegex");
                if (nextPatForPageRe != "")
                {
                    // The literal text pageCount in the pattern becomes the page number, so for
                    // page 3 the pattern looks for the page-3 link in the HTML. The address comes
                    // from the tag text, or failing that from group 1 with its quote-bracket
                    // sequences removed. If nothing matches, currentUrl is left empty.
                    Regex regex2 = new Regex(nextPatForPageRe.Replace("pageCount", this.PageIndex.ToString()), RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    Match match2 = regex2.Match(html);
                    this.currentUrl = this.tagTextRegex.Match(match2.Value).Groups[1].Value;
                    if (this.currentUrl == "")
                    {
                        this.currentUrl = match2.Groups[1].Value.Replace("\">", "").Replace("\">", "");
                    }
                }
                else
                {
                    // When the base address contains neither marker (an empty marker counts as
                    // absent), currentUrl keeps whatever value it had from the previous call.
                    if (nextPatForPage != "" && this.baseUrl.IndexOf(nextPatForPage) != -1)
                    {
                        // The marker in the base address is replaced by a template whose infoRange
                        // token becomes the offset of the page's first record, (PageIndex - 1) *
                        // pageSize. Page 3 with pageSize 20 gives 40.
                        this.currentUrl = this.baseUrl.Replace(nextPatForPage, nextPatForPageRe2.Replace("infoRange", ((this.PageIndex - 1) * this.pageSize).ToString()));
                    }
                    else
                    {
                        if (nextPatForPage2 != "" && this.baseUrl.IndexOf(nextPatForPage2) != -1)
                        {
                            // The second marker works the same way but takes its template from
                            // nextPatRegex.
                            this.currentUrl = this.baseUrl.Replace(nextPatForPage2, nextPatRegex.Replace("infoRange", ((this.PageIndex - 1) * this.pageSize).ToString()));
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ToAbsoluteUrl(string link, string pageUrl)
        {
            // Only the prefix test ignores case, and the returned link keeps its own case. The
            // http prefix also covers https.
            string lower = link.ToLower();
            if (lower.StartsWith("http"))
            {
                return link;
            }
            if (lower.StartsWith("/"))
            {
                return pageUrl.Substring(0, pageUrl.IndexOf("/", pageUrl.IndexOf("//") + 2)) + link;
            }
            return pageUrl.Substring(0, pageUrl.LastIndexOf("/")) + "/" + link;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveResult()
        {
            // The column list and value list are built in parallel so that the i-th name and value
            // line up. spiderid takes StationCode in place of index 0. Column names go into the
            // SQL unquoted.
            string columns = "INSERT INTO [crawler_gjxy_website_history] ([spiderid]";
            string values = ") VALUES('" + EscapeSql(this.StationCode) + "'";
            for (int i = 1; i < TicketWatcher.ColumnNames.Length; i++)
            {
                columns = columns + "," + TicketWatcher.ColumnNames[i];
                // A null entry stays null through EscapeSql, and concatenating null adds nothing,
                // so it is stored as an empty string.
                values = values + ",'" + EscapeSql(TicketWatcher.ColumnValues[i]) + "'";
            }
            values += ")";

            this.database.RunSql(columns + values);
            // Values are matched to columns by position. recordTotal, TicketNumber, PageIndex and
            // WaitingCount fill websitecount, batchsn, keywordindex and starttime as numbers, and
            // StationCode fills keywords as text.
            this.database.RunSql("insert into AddUpWebsite(websitecount,batchsn,keywordindex,starttime,keywords) values(" + this.recordTotal + "," + this.TicketNumber + "," + this.PageIndex + "," + this.WaitingCount
                + ",'" + EscapeSql(this.StationCode) + "')");
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its SQL string literal: it's
            // becomes it''s.
            return value == null ? null : value.Replace("'", "''");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadSetting(string name)
        {
            // The path is absolute under the root TaskInfo element and only the first match is
            // used. A missing node gives an empty string rather than null, which is what callers
            // compare against.
            XmlNode node = this.taskConfig.SelectSingleNode("/TaskInfo/"+name);
            if (node != null)
            {
                return node.InnerText;
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadNestedSetting(string name, string section)
        {
            // An empty section falls back to a top-level setting.
            if (section != "")
            {
                XmlNode node = this.taskConfig.SelectSingleNode("/TaskInfo/" + section + "/" + name);
                if (node != null)
                {
                    return node.InnerText;
                }
                return "";
            }
            return this.ReadSetting(name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshStatus()
        {            
            // This method touches WinForms controls, so it must run on the thread that owns them.
            if (TrackHistory)
            {
                // Dropping the oldest row before adding a new one keeps the grid at ten rows at
                // most.
                if (this.HistoryGrid.Rows.Count >= 10)
                {
                    this.HistoryGrid.Rows.RemoveAt(0);
                }
                this.HistoryGrid.Rows.Add(HistoryRow);
                if (this.recordTotal != -1)
                {
                    // For ticket 5 of 120 records this shows 5/120.
                    this.StatusItem.SubItems[1].Text = TicketNumber.ToString() + "/" + this.recordTotal.ToString();
                }
                else
                {
                    this.StatusItem.SubItems[1].Text = TicketNumber.ToString();
                }
                this.StatusPanel.Enabled = false;
            }
            else
            {
                // When history tracking is off, the item shows image 0 and the panel is enabled
                // again.
                this.StatusItem.ImageIndex = 0;
                this.StatusPanel.Enabled = true;
            }
        }
        
    }
    
}
