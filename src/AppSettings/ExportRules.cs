/*
 * Loads the IESetting element of Setting.xml in the start-up folder into static fields, on first
 * use and again on each Reload, and keeps beside them state that forms pass to each other, such as
 * the pending company and the main window.
 */
using System.Windows.Forms;
using System.Xml;

namespace AppSettings
{
    /// <summary>
    /// The settings in Setting.xml beside the program, and the state that the screens share.
    /// </summary>
    public static class ExportRules
    {
        public static int nMaximumBrowser;
        public static int nCaptureCount;
        public static int nTimeOut;
        public static int nRestReTry;
        public static int nRestTime;
        public static int nSpanTime;
        public static string IP;
        public static string Query;
        public static string Grz1;
        public static string Grz2;
        public static string RecordID;
        /// <summary>
        /// "http://" + IP + "/", the address of the CRM server.
        /// </summary>
        public static string HttpPrefix;
        public static string searchForInsertOGRN = "";
        public static string PendingCompany;
        public static GetCompany.MainForm MainForm;

        /// <summary>
        /// Runs once, before any member is first used, so the fields are filled before anything
        /// reads them; a missing file or element here turns into a TypeInitializationException on
        /// that first use.
        /// </summary>
        static ExportRules()
        {
            Reload();
        }

        public static void Reload()
        {
            XmlDocument m = new XmlDocument();
            m.XmlResolver = null;
            m.Load(Application.StartupPath + "\\Setting.xml");
            XmlElement setting = m["IESetting"];
            // Fields are assigned in file order, so a parse that fails partway leaves the earlier
            // fields with new values and the later ones as they were.
            nMaximumBrowser = int.Parse(setting["MaximumBrowser"].InnerText);
            nCaptureCount = int.Parse(setting["CaptureCount"].InnerText);
            nTimeOut = int.Parse(setting["TimeOut"].InnerText);
            nRestReTry = int.Parse(setting["RestReTry"].InnerText);
            nRestTime = int.Parse(setting["RestTime"].InnerText);
            nSpanTime = int.Parse(setting["SpanTime"].InnerText);
            IP = setting["IP"].InnerText;
            Query = setting["Query"].InnerText;
            Grz1 = setting["Grz1"].InnerText;
            Grz2 = setting["Grz2"].InnerText;
            RecordID = setting["RecordID"].InnerText;
            HttpPrefix = "http://" + IP + "/";
        }
    }
}
