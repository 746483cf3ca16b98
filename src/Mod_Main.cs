/*
 * Keeps settings and shared state in public static fields that any code in the assembly can read
 * or change. The static constructor runs ValreVioCopyRight.Startup and then InitializeFields,
 * once, before any field is first read through the class. Only CRMURL gets a value here; every
 * other field keeps its type default of false, 0 or null until other code assigns it.
 */
using Com.ValreVio;
using GetCompany.My;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace GetCompany
{
    internal partial class Mod_Main
    {
        public static bool chkUseProxy;
        public static string CpuStr;
        public static int DataNum;
        public static string DiskStr;
        public static int GetNum;
        public static int HttpTimeout;
        public static int JianGeTime;
        public static bool RegOkTrue;
        public static string Reptile_Name;
        public static string ReTime;
        public static int ReWebNum;
        public static int RuningTaskNum;
        public static string SetupVer;
        public static bool SoftIcoTrue;
        public static string T_RegCode;
        public static string T_RegName;
        public static string T_RegVer;
        public static int TautologyNum;
        public static string Test_Url;
        public static string txtDomain;
        public static string txtPassword;
        public static string txtProxyAddress;
        public static int txtProxyPort;
        public static string txtUserName;
        public static string CRMURL;
        public static Browser crmBrowser;
        public static SearchData searchData;
        public static string customerInserted;
        public static string linkwayInserted;

        public Mod_Main()
        {
        }

        static Mod_Main()
        {
            ValreVioCopyRight.Startup();
            InitializeFields();
        }

        /// <summary>
        /// Gives the fields their starting values.
        /// </summary>
        private static void InitializeFields()
        {
            // Copies the prefix as it stands when the type initializes, so later changes to
            // AppSettings.ExportRules.HttpPrefix do not update CRMURL.
            CRMURL = AppSettings.ExportRules.HttpPrefix;
        }
    }
}
