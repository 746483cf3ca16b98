/*
 * Sets up the tests' shared environment: an HttpListener on a free loopback port that serves
 * canned pages and records requests, a Setting.xml that points the program at that server, and
 * reflection helpers for private fields, key presses and modal dialogs. The constructor picks the
 * port, starts the listener and its background thread, writes the settings, copies the logo file
 * and then builds a MainForm. Test parallelization is off for the assembly, so tests run one after
 * another against this single fixture. Dispose stops the server and deletes the files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GetCompany.Tests
{
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }

    /// <summary>
    /// Beside the program (Application.StartupPath) a Setting.xml of the tests' own whose IP is a
    /// local server's, and the shipped MashtabLogo.txt; both are removed afterwards. The server
    /// serves Pages by path and notes each request with its cookies.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public static readonly string SettingPath = Path.Combine(Application.StartupPath, "Setting.xml");
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();
        public readonly string Address;
        private readonly HttpListener server = new HttpListener();
        /// <summary>
        /// Dispose deletes all three files. written[1] is also where the constructor copies the
        /// logo.
        /// </summary>
        private readonly string[] written = { SettingPath, Path.Combine(Application.StartupPath, "MashtabLogo.txt"), Path.Combine(Application.StartupPath, "log.txt") };

        public ProgramFixture()
        {
            // Binding to port 0 lets the operating system choose a free port. The probe is stopped
            // at once so the HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = "127.0.0.1:" + port;
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Prefixes.Add("http://localhost:" + port + "/");
            server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WriteSetting(null);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MashtabLogo.txt"), written[1], true);
            new MainForm();
        }

        /// <summary>
        /// Each name/value pair becomes one child of IESetting unless its name equals leftOut. Null
        /// keeps all eleven, and "IP" gives ten. The Query value is already escaped, so it reads
        /// back as "a b&amp;c".
        /// </summary>
        public string Setting(string leftOut)
        {
            string[,] values = { { "MaximumBrowser", "70" }, { "CaptureCount", "4" }, { "TimeOut", "11" }, { "RestReTry", "5" }, { "RestTime", "150" }, { "SpanTime", "30" },
                { "IP", Address }, { "Query", "a b&amp;c" }, { "Grz1", "g1" }, { "Grz2", "g2" }, { "RecordID", "42" } };
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<IESetting>\n");
            for (int i = 0; i < values.GetLength(0); i++)
                if (values[i, 0] != leftOut) xml.AppendFormat("  <{0}>{1}</{0}>\n", values[i, 0], values[i, 1]);
            return xml.Append("</IESetting>\n").ToString();
        }

        /// <summary>
        /// Writes the tests' Setting.xml, leaving out the element named, if any.
        /// </summary>
        public void WriteSetting(string leftOut)
        {
            File.WriteAllText(SettingPath, Setting(leftOut));
        }

        /// <summary>
        /// Handles one request at a time. It records the path and Cookie header, with a missing
        /// header concatenating as empty, and answers with the matching page as UTF-8 or with an
        /// empty body for unknown paths.
        /// </summary>
        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext throws once Dispose stops the listener. The empty catch then lets
                    // the background thread end quietly.
                    HttpListenerContext context = server.GetContext();
                    string path = context.Request.Url.AbsolutePath;
                    lock (Requests) Requests.Add(path + " " + context.Request.Headers["Cookie"]);
                    string page;
                    lock (Pages) Pages.TryGetValue(path, out page);
                    byte[] body = Encoding.UTF8.GetBytes(page ?? "");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            server.Stop();
            foreach (string file in written) File.Delete(file);
        }

        public static T Field<T>(object owner, string name)
        {
            // A wrong name makes GetField return null, so the call then throws
            // NullReferenceException instead of returning default.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the action, closing each modal dialog that it opens; gives how many it closed.
        /// </summary>
        public static int ClosingDialogs(Action action)
        {
            int closed = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // This Windows Forms timer ticks through the UI thread's message loop, which a
                // modal dialog keeps running while action waits in ShowDialog. Every 100 ms the
                // tick therefore closes all modal forms then open.
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        dialog.Close();
                        closed++;
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        /// <summary>
        /// A key pressed in a toolbar's address box.
        /// </summary>
        public static void Press(ToolStripTextBox box, Keys key)
        {
            // Calls the protected Control.OnKeyDown on the inner TextBox, which raises its KeyDown
            // handlers as a real key press would, without the box needing focus.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box.TextBox, new object[] { new KeyEventArgs(key) });
        }
    }
}
