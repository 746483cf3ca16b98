/*
 * Static helpers tied to the start-up folder: a message box, a line appended to log.txt, and
 * reading a whole file as text.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GetCompany
{
    public static class WebPageFetcher
    {
        /// <summary>
        /// The template whose &amp;#N; marks name the detail page's element ids.
        /// </summary>
        public static string MashtabLogo = Application.StartupPath + "\\MashtabLogo.txt";

        public static void Alert(string text)
        {
            MessageBox.Show(text);
        }

        public static void WLog(string text)
        {
            // AppendAllText creates log.txt when it is absent, and each line starts with
            // DateTime.Now in the current culture's format.
            File.AppendAllText(Application.StartupPath + "\\log.txt", DateTime.Now + " " + text + Environment.NewLine);
        }

        public static string LoadEncFile(string path)
        {
            return File.ReadAllText(path);
        }
    }
}
