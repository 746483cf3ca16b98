/*
 * Checks MainForm against the shared ProgramFixture. Constructing the form must register it in
 * ExportRules and set Mod_Main.CRMURL from the fixture's local server address. Clicking its
 * private bSearch and bCrm buttons, reached through reflection, must show the search screen and
 * the CRM browser. Every test in the Program collection shares one fixture, so each test closes
 * the windows it opens.
 */
using System.Windows.Forms;
using AppSettings;
using Xunit;

namespace GetCompany.Tests
{
    [Collection("Program")]
    public class MainFormTests
    {
        private readonly ProgramFixture program;

        public MainFormTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void StartSetsTheMainWindowAndTheCrmAddress()
        {
            MainForm form = new MainForm();
            Assert.Same(form, ExportRules.MainForm);
            Assert.Equal("http://" + program.Address + "/", Mod_Main.CRMURL);
        }

        [Fact]
        public void SearchOpensTheSearchScreen()
        {
            MainForm form = new MainForm();
            form.Show();
            ProgramFixture.Field<ToolStripButton>(form, "bSearch").PerformClick();
            Assert.True(Mod_Main.searchData.Visible);
            Mod_Main.searchData.Close();
            form.Close();
        }

        [Fact]
        public void CrmOpensTheBrowserAtTheCrmServerWithTheCompanyPending()
        {
            // The fixture's server answers the root path with this page, so the CRM browser's
            // window takes the title "CRM".
            program.Pages["/"] = "<title>CRM</title>";
            MainForm form = new MainForm();
            form.Show();
            // A non-empty value before the click lets the test confirm that opening the CRM clears
            // it.
            ExportRules.searchForInsertOGRN = "2";
            ProgramFixture.Field<ToolStripButton>(form, "bCrm").PerformClick();
            Assert.True(Mod_Main.crmBrowser.Visible);
            Assert.Equal(Mod_Main.CRMURL, Mod_Main.crmBrowser.webBrowser1.LocationURL);
            Assert.Equal("CRM", Mod_Main.crmBrowser.Text);
            Assert.Equal(form.detailBrowser.DocumentTitle, ExportRules.PendingCompany);
            Assert.Equal("", ExportRules.searchForInsertOGRN);
            Mod_Main.crmBrowser.Close();
            form.Close();
        }
    }
}
