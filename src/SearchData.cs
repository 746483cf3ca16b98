/*
 * Windows Forms window made of grids, combo boxes, text boxes, context menus and paging buttons,
 * backed by in-memory DataSet, DataTable and DataView objects and by fixed-size arrays for worker
 * threads. The constructor allocates all of that state first and only then calls
 * InitializeComponent, so control setup finds every collection already created. The five
 * per-thread arrays share one length of 99, so one index is valid in each of them. A static
 * constructor calls ValreVioCopyRight.Startup once before the first instance exists.
 */
using Com.ValreVio;
using GetCompany.My;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace GetCompany
{
	public partial class SearchData : Form
	{
		private Button button1;
		public ImageList imageList1;
		internal Label Label7;
		internal GroupBox GroupBox6;
		internal Label Label6;
		internal Label Label5;
		internal ComboBox CbxModle;
		internal Label label4;
		internal ComboBox CbxTime;
		internal Label label20;
		internal ComboBox CbxShi;
		internal ComboBox CbxSheng;
		internal Label label17;
		internal Label label16;
		internal ComboBox CbxBigClass;
		internal ComboBox CbxSmallClass;
		internal Label label13;
		internal Label label14;
		internal Label label8;
		internal Label label12;
		internal GroupBox groupBox3;
		private ListView lvTaskList;
		private GroupBox groupBox4;
		private SplitContainer splitContainer1;
		private SplitContainer splitContainer2;
		private SplitContainer splitContainer3;
		private DataGridView dgvCompanyList;
		private IContainer components;
		public TextBox txtGSFR;
		public TextBox txtSJ;
		private ContextMenuStrip ctMenuStrip2;
		private DataTable TaskTb;
		private DataView TaskDv;
		private DataSet TaskDs;
		private Label label11;
		private DataTable SmallTb;
		private DataView SmallDv;
		private DataTable BigTb;
		private DataView BigDv;
		private ToolStripSeparator toolStripSeparator4;
		private Label label1;
		public TextBox txtDZ;
		private GroupBox groupBox1;
		private DataGridView dgvTask;
		public TextBox txtInfoCompany;
		public TextBox txtZYHY;
		private Label label10;
		private Label label9;
		public TextBox txtZCZB;
		public TextBox txtJYHS;
		public TextBox txtQYLX;
		public TextBox txtLXDF;
		private TextBox TxtKey;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TextBox txtOption1;
		private TextBox txtOption2;
		private Label label2;
		private TextBox txtOption3;
		private TextBox txtOption4;
		private TextBox txtOption5;
		private Label label3;
		private Label label18;
		private Label label27;
		private Label label28;
		private TextBox txtOption8;
		private Label label29;
		private TextBox txtOption9;
		private Label label30;
		private TextBox txtOption10;
		public TextBox txtZW;
		public TextBox txtZCDZ;
		public TextBox txtLXR;
		private Label label37;
		private Label label32;
		private Label label36;
		private Label label35;
		public TextBox txtYB;
		public TextBox txtCZ;
		private Label label39;
		public TextBox txtYGRS;
		private Label label38;
		public TextBox txtYYYE;
		private Label label33;
		private Label label34;
		public TextBox txtGSJJ;
		private Label label31;
		private Label label22;
		public TextBox txtCLSJ;
		public TextBox txtZY;
		public TextBox txtZYCP;
		private Label label19;
		private Label label23;
		private TextBox txtPage;
		private Label label24;
		private Label label25;
		/// <summary>
		/// Both pattern arrays get 40 slots in the constructor, and every slot starts null until
		/// filled.
		/// </summary>
		private string[] pattern;
		private string[] patternNot;
		/// <summary>
		/// oThread, oThreadInfo and oThreadAbort are parallel arrays of 99 slots, so an index below
		/// 99 names one thread slot across all three; slots start null or false.
		/// </summary>
		private Thread[] oThread;
		private string[] oThreadInfo;
		private bool[] oThreadAbort;
		private Thread timer;
		private int oThreadNum;
		private ContextMenuStrip ctMenuStrip1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem tsmlSaveToExcel;
		private ToolStripMenuItem tsmlSelectAll;
		private ToolStripMenuItem tsmlNoSelectAll;
		private ToolStripMenuItem tsmlDelSelect;
		private ToolStripMenuItem tsmlDelPageSelect;
		private ToolStripMenuItem tsmlFanSelect;
		private ToolStripSeparator toolStripSeparator3;
		/// <summary>
		/// Page position and record counters; the constructor sets them all to 0 and isLastPage to
		/// false.
		/// </summary>
		private int currentIndex;
		private int currentPageStartRecord;
		private int currentPageEndRecord;
		private int totalRecords;
		private int curTotalCompanyPage;
		private bool isLastPage;
		private DataSet tempDataSet;
		/// <summary>
		/// getNum and getFinishNum also have 99 slots, matching the thread arrays, and start with
		/// every element 0.
		/// </summary>
		private int[] getNum;
		private int[] getFinishNum;
		private string strCon;
		private string strCon2;
		private string sqlQuery;
		private DataSet companyListDs;
		private DataTable userTable;
		private DataTable Pdatatable;
		private DataView Pdataview;
		private DataTable Cdatatable;
		private DataView Cdataview;
		private ToolStripMenuItem 查看数据ToolStripMenuItem;
		private ToolStripMenuItem 导出到ExcelToolStripMenuItem;
		private ToolStripMenuItem 去掉重复数据toolStripMenuItem1;
		private ToolStripMenuItem 开始ToolStripMenuItem;
		private ToolStripMenuItem 删除任务ToolStripMenuItem;
		private string txtUrl;
		/// <summary>
		/// Initialized to an empty string rather than left null, so instance methods called on it
		/// do not throw before it is reassigned.
		/// </summary>
		private string curTaskId;

        private GroupBox gbBranchManage;
        private ToolStripMenuItem 停止搜索ToolStripMenuItem;
        private Label lblRecord;
        private Button btnLast;
        private Button btnNext;
        private Button btnPreview;
        private Button btnFirst;
        private Button btnClear;
        private Button btnInsert;
        private Button button2;

        /// <summary>
        /// Runs ValreVioCopyRight.Startup once, before the first SearchData is created or a static
        /// member is used.
        /// </summary>
        static SearchData()
		{
			ValreVioCopyRight.Startup();
		}

		/// <summary>
		/// Allocates the working state, then calls InitializeComponent; it loads no rows itself.
		/// </summary>
		public SearchData()
		{
			this.pattern = new string[40];
			this.patternNot = new string[40];
			this.oThread = new Thread[99];
			this.oThreadInfo = new string[99];
			this.oThreadAbort = new bool[99];
			this.oThreadNum = 0;
			this.TaskDs = new DataSet();
			// A DataView made with the parameterless constructor has no Table, so TaskDv, SmallDv,
			// BigDv, Pdataview and Cdataview show nothing until a table is assigned.
			this.TaskDv = new DataView();
			this.TaskTb = new DataTable();
			this.SmallDv = new DataView();
			this.SmallTb = new DataTable();
			this.BigDv = new DataView();
			this.BigTb = new DataTable();
			this.currentIndex = 0;
			this.currentPageStartRecord = 0;
			this.currentPageEndRecord = 0;
			this.totalRecords = 0;
			this.curTotalCompanyPage = 0;
			this.isLastPage = false;
			this.tempDataSet = new DataSet();
			this.ctMenuStrip1 = null;
			this.toolStripSeparator1 = null;
			this.toolStripSeparator2 = null;
			this.tsmlSelectAll = null;
			this.tsmlNoSelectAll = null;
			this.tsmlFanSelect = null;
			this.tsmlSaveToExcel = null;
			this.tsmlDelSelect = null;
			this.tsmlDelPageSelect = null;
			this.getNum = new int[99];
			this.getFinishNum = new int[99];
			this.companyListDs = new DataSet();
			this.userTable = new DataTable();
			this.Pdatatable = new DataTable();
			this.Pdataview = new DataView();
			this.Cdatatable = new DataTable();
			this.Cdataview = new DataView();
			this.curTaskId = "";
			// Runs last, after every DataSet, DataTable, DataView and array field is allocated, so
			// setup code that binds to or reads them finds non-null objects.
			this.InitializeComponent();
		}

		private void dgvTask_CurrentCellChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// While a handler is attached to DataError, the grid does not show its default error
		/// dialog, so with this empty body a cell formatting or commit error is ignored silently.
		/// </summary>
		private void dgvCompanyList_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}
	}
}
