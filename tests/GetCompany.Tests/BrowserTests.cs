/*
 * Drives the program's Browser form against the fixture's local page server. Each test stores
 * markup under a path in program.Pages, navigates the form's control, and then checks the loaded
 * document, the form's controls and the request lines that the server recorded. The Program
 * collection shares one fixture and the ExportRules statics with DialogTests, and xunit runs the
 * tests of one collection one after another. Each test gets a new Browser, which Dispose closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AppSettings;
using mshtml;
using Xunit;

namespace GetCompany.Tests
{
    [Collection("Program")]
    public class BrowserTests : IDisposable
    {
        /// <summary>
        /// Empty fields that the ncpn test expects on a page taking its first request.
        /// </summary>
        private const string FirstRequestFields = "<input id=hidPostCode><input id=hid_Head value=''><input id=cSummary_hidPay><input id=cSummary_formMainData_hid_ReestrNMSP>"
            + "<input id=cSummary_formMainData_hid_ConstFactorsAct><input id=cSummary_formMainData_hid_ExecFade><input id=cSummary_formMainData_hid_RazdelEnvDang>";
        private readonly ProgramFixture program;
        private readonly Browser browser = new Browser();

        public BrowserTests(ProgramFixture program)
        {
            this.program = program;
            browser.Show();
        }

        public void Dispose()
        {
            browser.Close();
        }

        private string Local(string path)
        {
            return "http://localhost:" + program.Address.Split(':')[1] + "/" + path;
        }

        private HTMLDocument Open(string path, string page)
        {
            program.Pages["/" + path] = page;
            // The control loads synchronously, so the document is ready as soon as Navigate
            // returns.
            browser.webBrowser1.Navigate(ExportRules.HttpPrefix + path);
            return (HTMLDocument)browser.webBrowser1.Document;
        }

        private static object Value(HTMLDocument document, string id)
        {
            return document.getElementById(id).getAttribute("value", 0);
        }

        private int Asked(string path)
        {
            // The server thread adds entries, hence the lock. Matching the path plus a space
            // counts "/b ..." but not "/b2 ...".
            lock (program.Requests) return program.Requests.Count(request => request.StartsWith("/" + path + " "));
        }

        [Fact]
        public void NavigationButtonsAndAddressBoxMoveThroughPages()
        {
            program.Pages["/a"] = "<title>A</title>";
            program.Pages["/b"] = "<title>B</title>";
            ToolStripTextBox address = ProgramFixture.Field<ToolStripTextBox>(browser, "address");
            // Back on an empty history must leave the form working, even though the control's own
            // GoBack throws before the start of its history.
            ProgramFixture.Field<ToolStripButton>(browser, "bBack").PerformClick();
            address.Text = Local("a");
            ProgramFixture.Field<ToolStripButton>(browser, "bGo").PerformClick();
            Assert.Equal(new[] { Local("a"), "A", Local("a") }, new[] { browser.webBrowser1.LocationURL, browser.Text, address.Text });
            // An empty status and a hidden bar show that the form took the final status and
            // progress events.
            Assert.Equal("", ProgramFixture.Field<ToolStripStatusLabel>(browser, "label").Text);
            Assert.False(ProgramFixture.Field<ToolStripProgressBar>(browser, "progress").Visible);
            address.Text = ExportRules.HttpPrefix + "b";
            ProgramFixture.Press(address, Keys.Return);
            // For a CRM server address, the form leaves the address box empty.
            Assert.Equal(new[] { ExportRules.HttpPrefix + "b", "B", "" }, new[] { browser.webBrowser1.LocationURL, browser.Text, address.Text });
            ProgramFixture.Field<ToolStripButton>(browser, "bBack").PerformClick();
            Assert.Equal(new[] { Local("a"), "A", Local("a") }, new[] { browser.webBrowser1.LocationURL, browser.Text, address.Text });
            ProgramFixture.Field<ToolStripButton>(browser, "bForward").PerformClick();
            Assert.Equal("B", browser.Text);
            int asked = Asked("b");
            ProgramFixture.Field<ToolStripButton>(browser, "bRefresh").PerformClick();
            // Refresh must ask the server again, exactly once more.
            Assert.Equal(asked + 1, Asked("b"));
            ProgramFixture.Field<ToolStripButton>(browser, "bHome").PerformClick();
            // Home shows about:blank with no title.
            Assert.Equal(new[] { "about:blank", "", "about:blank" }, new[] { browser.webBrowser1.LocationURL, browser.Text, address.Text });
        }

        [Fact]
        public void DadataPageSendsTheQueryCookiesToTheSuggestionsPageOnce()
        {
            Open("www.dadata.ru/company", "<title>company</title>");
            // Completing the company page must move the browser on to the suggestions page, and
            // exactly one request must reach it, not one for each completed page.
            Assert.Equal(ExportRules.HttpPrefix + "www.dadata.ru/suggestions/", browser.webBrowser1.LocationURL);
            Assert.Equal(1, Asked("www.dadata.ru/suggestions/"));
            string request;
            lock (program.Requests) request = program.Requests.Last(r => r.StartsWith("/www.dadata.ru/suggestions/ "));
            // The cookies come from the settings file that the fixture writes, in encoded form.
            foreach (string cookie in new[] { "dorrorel_q=a+b%26c", "dorrorel_grz1=g1", "dorrorel_grz2=g2", "dorrorel_recordid=42" })
                Assert.Contains(cookie, request);
        }

        [Fact]
        public void NcpnPageGetsTheTemplateAndFirstRequestFieldsUnlessFilled()
        {
            string template = File.ReadAllText(WebPageFetcher.MashtabLogo);
            // The expected fill is the template with every &#N; mark removed: "x&#5;y" becomes
            // "xy". NotEqual makes sure the template holds at least one mark.
            string filled = Regex.Replace(template, "&#\\d+;", "");
            Assert.NotEqual(template, filled);
            ExportRules.searchForInsertOGRN = "";
            HTMLDocument page = Open("www.ncpn.ru/ident", FirstRequestFields + "<textarea id=cIdent></textarea>");
            Assert.Equal(filled, Value(page, "cIdent"));
            Assert.Equal("", Value(page, "cSummary_hidPay"));
            page = Open("www.ncpn.ru/logo", FirstRequestFields + "<textarea id=cLogo></textarea>");
            Assert.Equal(filled, Value(page, "cLogo"));
            // When hidPostCode and hid_Head already carry values, the page counts as filled, so
            // nothing is set and getAttribute gives null.
            page = Open("www.ncpn.ru/filled", "<input id=hidPostCode value=1><input id=hid_Head value=x><input id=cSummary_hidPay><textarea id=cIdent></textarea>");
            Assert.Null(Value(page, "cIdent"));
            Assert.Null(Value(page, "cSummary_hidPay"));
        }

        [Fact]
        public void DisclosureFrameIsFilledOnceForThePendingCompany()
        {
            for (int i = 0; i < 4; i++)
                program.Pages["/disclosure.example/f" + i] = "<input id=hidPostCode><input id=hidOriginatorPost><input id=hidAddressHR8><input id=hidAddress8Actual>"
                    + "<input id=hidAddressHRActualNumber><input id=DadataCode>";
            string frames = "<iframe src=f0></iframe><iframe src=f1></iframe><iframe src=f2></iframe><iframe src=f3></iframe>";
            // The index is an object because item takes it by ref. Index 3 is the fourth frame,
            // served from f3.
            object third = 3;
            ExportRules.PendingCompany = "company";
            HTMLDocument frame = ((DispHTMLWindow2)Open("disclosure.example/", frames).parentWindow.frames.item(ref third)).document;
            // The fill sets both fields to "" and then clears PendingCompany.
            Assert.Equal("", Value(frame, "hidOriginatorPost"));
            Assert.Equal("", Value(frame, "DadataCode"));
            Assert.Null(ExportRules.PendingCompany);
            // With no company pending, the same page is left untouched.
            frame = ((DispHTMLWindow2)Open("disclosure.example/", frames).parentWindow.frames.item(ref third)).document;
            Assert.Null(Value(frame, "hidOriginatorPost"));
        }

        [Fact]
        public void PageOpensAPopupBrowserAndSizesItsWindow()
        {
            program.Pages["/opened"] = "<title>opened</title>";
            Open("popup", "<script>window.open('/opened'); resizeTo(500, 400);</script>");
            // window.open('/opened') is resolved against the page's address, which gives
            // HttpPrefix + "opened", in a new Browser form.
            Browser popup = Application.OpenForms.OfType<Browser>().Single(f => f.webBrowser1.LocationURL == ExportRules.HttpPrefix + "opened");
            Assert.Equal("opened", popup.Text);
            Assert.Equal(new System.Drawing.Size(500, 400), browser.Size);
            // resizeTo centres the form in the working area: with a width of 1920, Left is (1920 -
            // 500) / 2 = 710.
            Assert.Equal((Screen.PrimaryScreen.WorkingArea.Width - 500) / 2, browser.Left);
            Assert.Equal((Screen.PrimaryScreen.WorkingArea.Height - 400) / 2, browser.Top);
            // Dispose closes only this test's own form, so the popup is closed here.
            popup.Close();
        }
    }
}
