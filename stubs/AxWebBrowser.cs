// Stand-in for Internet Explorer's WebBrowser ActiveX control (AxSHDocVw). A renderer is not
// rebuilt: a page is loaded there and then into the mshtml stand-in, its script is not run, and
// the control shows the page's markup, read-only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlAgilityPack;
using mshtml;
using SHDocVw;

namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_WindowSetWidthEventHandler(object sender, DWebBrowserEvents2_WindowSetWidthEvent e);
    public delegate void DWebBrowserEvents2_WindowSetHeightEventHandler(object sender, DWebBrowserEvents2_WindowSetHeightEvent e);
    public delegate void DWebBrowserEvents2_ProgressChangeEventHandler(object sender, DWebBrowserEvents2_ProgressChangeEvent e);
    public delegate void DWebBrowserEvents2_StatusTextChangeEventHandler(object sender, DWebBrowserEvents2_StatusTextChangeEvent e);
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
    public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

    public class DWebBrowserEvents2_WindowSetWidthEvent
    {
        public int width;
        public DWebBrowserEvents2_WindowSetWidthEvent(int width) { this.width = width; }
    }

    public class DWebBrowserEvents2_WindowSetHeightEvent
    {
        public int height;
        public DWebBrowserEvents2_WindowSetHeightEvent(int height) { this.height = height; }
    }

    public class DWebBrowserEvents2_ProgressChangeEvent
    {
        public int progress;
        public int progressMax;
        public DWebBrowserEvents2_ProgressChangeEvent(int progress, int progressMax) { this.progress = progress; this.progressMax = progressMax; }
    }

    public class DWebBrowserEvents2_StatusTextChangeEvent
    {
        public string text;
        public DWebBrowserEvents2_StatusTextChangeEvent(string text) { this.text = text; }
    }

    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;
        public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL) { this.pDisp = pDisp; this.uRL = uRL; }
    }

    public class DWebBrowserEvents2_NewWindow2Event
    {
        /// <summary>
        /// The handler hands back here the Application of the control that takes the new window.
        /// </summary>
        public object ppDisp;
    }

    public class AxWebBrowser : Control, ISupportInitialize
    {
        private static readonly Regex hostRequests = new Regex(@"window\.open\s*\(\s*['""]([^'""]*)|resizeTo\s*\(\s*(\d+)\s*,\s*(\d+)");
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly List<string> history = new List<string>();
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
        private int current = -1;
        private int navigations;

        public event DWebBrowserEvents2_WindowSetWidthEventHandler WindowSetWidth;
        public event DWebBrowserEvents2_WindowSetHeightEventHandler WindowSetHeight;
        public event DWebBrowserEvents2_ProgressChangeEventHandler ProgressChange;
        public event DWebBrowserEvents2_StatusTextChangeEventHandler StatusTextChange;
        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
        public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;

        public AxWebBrowser()
        {
            Controls.Add(view);
        }

        public AxHost.State OcxState { get; set; }
        /// <summary>
        /// Only stored in this stub, while the real control suppresses its dialog boxes when it is
        /// set.
        /// </summary>
        public bool Silent { get; set; }
        /// <summary>
        /// Gives this control itself, where the real control gives its browser automation object; a
        /// NewWindow2 handler hands this value back in ppDisp.
        /// </summary>
        public object Application { get { return this; } }
        public string LocationURL { get; private set; }
        public object Document { get; private set; }
        public tagREADYSTATE ReadyState { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Loads synchronously in this stub, so every event, DocumentComplete included, has fired
        /// before Navigate returns; the real control returns at once and raises those events as the
        /// page arrives.
        /// </summary>
        public void Navigate(string URL)
        {
            history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add(URL);
            Load(current + 1);
        }

        public void GoBack() { Load(current - 1); }
        public void GoForward() { Load(current + 1); }
        public void GoHome() { Navigate("about:blank"); }
        public void Refresh2(ref object Level) { Load(current); }

        /// <summary>
        /// Loads the address at that place in the history; past either end it throws. A
        /// navigation started from a DocumentComplete handler replaces this one.
        /// </summary>
        private void Load(int index)
        {
            string url = history[index];
            current = index;
            int navigation = ++navigations;
            StatusTextChange?.Invoke(this, new DWebBrowserEvents2_StatusTextChangeEvent(url));
            ReadyState = tagREADYSTATE.READYSTATE_LOADING;
            string error = null;
            HTMLDocument document;
            try
            {
                document = Open(url);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                // A failed load gives an empty document here and leaves the exception's message as
                // the last status text, where the real control raises NavigateError and shows its
                // own error page.
                document = new HTMLDocument(url, "", cookies);
            }
            LocationURL = url;
            Document = document;
            HostRequests(document);
            ProgressChange?.Invoke(this, new DWebBrowserEvents2_ProgressChangeEvent(100, 100));
            ReadyState = tagREADYSTATE.READYSTATE_COMPLETE;
            DocumentComplete?.Invoke(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, url));
            if (navigation != navigations) return;
            view.Text = document.Markup;
            ProgressChange?.Invoke(this, new DWebBrowserEvents2_ProgressChangeEvent(-1, 100));
            StatusTextChange?.Invoke(this, new DWebBrowserEvents2_StatusTextChangeEvent(error ?? ""));
        }

        /// <summary>
        /// Builds the document at the address, each frame and iframe loaded as a frame document.
        /// </summary>
        private HTMLDocument Open(string url)
        {
            Uri uri = new Uri(url);
            string markup = "";
            if (uri.IsFile) markup = File.ReadAllText(uri.LocalPath);
            else if (uri.Scheme != "about")
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                // Cookies live in this control's own container, so another control, a popup
                // included, starts without them, unlike the real control, which shares the
                // system's cookie store.
                request.CookieContainer = cookies;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    markup = reader.ReadToEnd();
            }
            HTMLDocument document = new HTMLDocument(url, markup, cookies);
            foreach (HtmlNode frame in document.Html.DocumentNode.Descendants())
            {
                if ((frame.Name == "frame" || frame.Name == "iframe") && frame.Attributes["src"] != null)
                    document.parentWindow.Frames.Add(Open(new Uri(uri, frame.Attributes["src"].Value).AbsoluteUri).parentWindow);
            }
            return document;
        }

        /// <summary>
        /// Script is not run, but the inline scripts are read for what a page asks of its host:
        /// window.open('u') and resizeTo(w, h).
        /// </summary>
        private void HostRequests(HTMLDocument document)
        {
            foreach (HtmlNode script in document.Html.DocumentNode.Descendants("script"))
            {
                foreach (Match request in hostRequests.Matches(script.InnerText))
                {
                    if (request.Groups[1].Success)
                    {
                        DWebBrowserEvents2_NewWindow2Event e = new DWebBrowserEvents2_NewWindow2Event();
                        NewWindow2?.Invoke(this, e);
                        (e.ppDisp as AxWebBrowser)?.Navigate(new Uri(new Uri(LocationURL), request.Groups[1].Value).AbsoluteUri);
                    }
                    else
                    {
                        WindowSetWidth?.Invoke(this, new DWebBrowserEvents2_WindowSetWidthEvent(int.Parse(request.Groups[2].Value)));
                        WindowSetHeight?.Invoke(this, new DWebBrowserEvents2_WindowSetHeightEvent(int.Parse(request.Groups[3].Value)));
                    }
                }
            }
        }
    }
}
