// Stand-in for Internet Explorer's document model (mshtml), over HtmlAgilityPack's document.
// Only the members that the program uses; script is not run.
using System;
using System.Collections.Generic;
using System.Net;
using HtmlAgilityPack;

namespace mshtml
{
    public interface DispHTMLDocument
    {
        string title { get; }
        string url { get; }
        string cookie { get; set; }
        IHTMLElement getElementById(string v);
        DispHTMLWindow2 parentWindow { get; }
    }

    public class HTMLDocument : DispHTMLDocument
    {
        internal readonly HtmlDocument Html = new HtmlDocument();
        private readonly CookieContainer jar;

        internal HTMLDocument(string url, string markup, CookieContainer jar)
        {
            this.url = url;
            this.jar = jar;
            Html.LoadHtml(markup);
            parentWindow = new DispHTMLWindow2(this);
        }

        public string title
        {
            get
            {
                foreach (HtmlNode node in Html.DocumentNode.Descendants("title")) return HtmlEntity.DeEntitize(node.InnerText);
                return "";
            }
        }

        public string url { get; }

        /// <summary>
        /// Gives the browser's cookies for this address; a set stores "name=value" for the
        /// address's folder, as a browser does.
        /// </summary>
        public string cookie
        {
            get { return jar.GetCookieHeader(new Uri(url)); }
            set
            {
                Uri address = new Uri(url);
                jar.SetCookies(address, value + "; path=" + address.AbsolutePath.Substring(0, address.AbsolutePath.LastIndexOf('/') + 1));
            }
        }

        public IHTMLElement getElementById(string v)
        {
            HtmlNode node = Html.GetElementbyId(v);
            return node == null ? null : new IHTMLElement(node);
        }

        public DispHTMLWindow2 parentWindow { get; }

        /// <summary>
        /// The markup as the document holds it now, followed by that of each frame.
        /// </summary>
        internal string Markup
        {
            get
            {
                string markup = Html.DocumentNode.OuterHtml;
                foreach (DispHTMLWindow2 frame in parentWindow.Frames) markup += Environment.NewLine + frame.document.Markup;
                return markup;
            }
        }
    }

    public class DispHTMLWindow2
    {
        internal readonly List<DispHTMLWindow2> Frames = new List<DispHTMLWindow2>();

        internal DispHTMLWindow2(HTMLDocument document)
        {
            this.document = document;
        }

        public HTMLDocument document { get; }

        /// <summary>
        /// As in the page's own model, the frames collection is the window itself.
        /// </summary>
        public DispHTMLWindow2 frames
        {
            get { return this; }
        }

        public object item(ref object pvarIndex)
        {
            return Frames[Convert.ToInt32(pvarIndex)];
        }

        /// <summary>
        /// Runs nothing: the code is written to standard output.
        /// </summary>
        public object execScript(string code, string language)
        {
            Console.WriteLine(code);
            return null;
        }
    }

    public class IHTMLElement
    {
        private readonly HtmlNode node;

        internal IHTMLElement(HtmlNode node)
        {
            this.node = node;
        }

        public object getAttribute(string strAttributeName, int lFlags)
        {
            HtmlAttribute attribute = node.Attributes[strAttributeName];
            return attribute == null ? null : attribute.Value;
        }

        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
        {
            node.SetAttributeValue(strAttributeName, Convert.ToString(AttributeValue));
        }
    }
}
