/*
 * Tests the Options, inputClientGroupName and SearchData forms on the shared Program fixture. A
 * test that changes Setting.xml calls WriteSetting(null) in its finally block to restore the full
 * file, so later tests read the same defaults again.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AppSettings;
using Xunit;

namespace GetCompany.Tests
{
    [Collection("Program")]
    public class DialogTests
    {
        private readonly ProgramFixture program;

        public DialogTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void OptionsShowsTheSettingsAndSavesThem()
        {
            // Reload first, so the form shows the fixture file's values even if an earlier test
            // changed the statics. Those values are 70, 30 and 150.
            ExportRules.Reload();
            Options options = new Options();
            options.Show();
            NumericUpDown maximumBrowser = ProgramFixture.Field<NumericUpDown>(options, "MaximumBrowser");
            NumericUpDown spanTime = ProgramFixture.Field<NumericUpDown>(options, "SpanTime");
            Assert.Equal(70, maximumBrowser.Value);
            Assert.Equal(30, spanTime.Value);
            Assert.Equal(150, ProgramFixture.Field<NumericUpDown>(options, "RestTime").Value);
            maximumBrowser.Value = 80;
            spanTime.Value = 45;
            try
            {
                // Saving must raise exactly one dialog, which ClosingDialogs closes while the
                // click runs.
                Assert.Equal(1, ProgramFixture.ClosingDialogs(ProgramFixture.Field<Button>(options, "Button1").PerformClick));
                string saved = File.ReadAllText(ProgramFixture.SettingPath);
                Assert.Contains("<MaximumBrowser>80</MaximumBrowser>", saved);
                Assert.Contains("<SpanTime>45</SpanTime>", saved);
                // The IP is written back unchanged.
                Assert.Contains("<IP>" + program.Address + "</IP>", saved);
                // Saving also updates the statics, with no Reload needed.
                Assert.Equal(80, ExportRules.nMaximumBrowser);
                Assert.Equal(45, ExportRules.nSpanTime);
            }
            finally
            {
                options.Close();
                program.WriteSetting(null);
                ExportRules.Reload();
            }
        }

        [Fact]
        public void OptionsSaveWithAnElementMissingLeavesTheFileAndLogsTheError()
        {
            Options options = new Options();
            options.Show();
            // The file is rewritten after Show, so the form holds the full values but finds
            // SpanTime missing when it saves.
            program.WriteSetting("SpanTime");
            string before = File.ReadAllText(ProgramFixture.SettingPath);
            try
            {
                Assert.Equal(1, ProgramFixture.ClosingDialogs(ProgramFixture.Field<Button>(options, "Button1").PerformClick));
                Assert.Equal(before, File.ReadAllText(ProgramFixture.SettingPath));
                // log.txt is the file that WebPageFetcher.WLog appends to.
                Assert.Contains("NullReferenceException", File.ReadAllText(Path.Combine(Application.StartupPath, "log.txt")));
            }
            finally
            {
                options.Close();
                program.WriteSetting(null);
            }
        }

        [Fact]
        public void ClientGroupNameAddGivesOkAndCancelGivesCancel()
        {
            foreach (string button in new[] { "btnAdd", "btnCancel" })
            {
                inputClientGroupName dialog = new inputClientGroupName();
                // ShowDialog blocks until the dialog closes, so the click is made from Shown.
                // btnAdd closes the dialog through its DialogResult of OK, and btnCancel only
                // through its click handler.
                dialog.Shown += (sender, e) => ProgramFixture.Field<Button>(dialog, button).PerformClick();
                Assert.Equal(button == "btnAdd" ? DialogResult.OK : DialogResult.Cancel, dialog.ShowDialog());
            }
        }

        [Fact]
        public void SearchDataHandlesAValueItsCompanyListCannotShow()
        {
            SearchData search = new SearchData();
            search.Show();
            DataGridView companies = ProgramFixture.Field<DataGridView>(search, "dgvCompanyList");
            // The grid's own call for a value that it cannot show: a dialog unless a handler takes it.
            DataGridViewDataErrorEventArgs error = new DataGridViewDataErrorEventArgs(new FormatException(), 0, 0, DataGridViewDataErrorContexts.Display);
            // Calls the protected OnDataError(true, error), which shows a dialog unless a handler
            // takes the event. Zero dialogs means the form's dgvCompanyList_DataError took it.
            Assert.Equal(0, ProgramFixture.ClosingDialogs(() => typeof(DataGridView).GetMethod("OnDataError", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(companies, new object[] { true, error })));
            search.Close();
        }
    }
}
