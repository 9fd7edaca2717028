/*
 * Exercises the program-download wizard's search, select and download steps against StandInServer,
 * which serves a catalogue of zip files with random content. Search calls
 * WebMethodInstance.getSoftware directly with encoded request values, which fills
 * ActionInfoProgram's shared list and status. Later steps open the select page with Open(5), tick
 * grid rows and pump events until the end page appears. The download's outcome is read from
 * ActionInfoProgram and from zip files found under the temporary home folder.
 */
using System.IO;
using System.Linq;
using RenteLio.Code;
using RenteLio.ComConst;
using SolmeBex.DataGridView;
using TelriVik.Program;
using Tests.Framework;
using Xunit;

namespace Tests.ProgramDownload
{
    /// <summary>
    /// The search, select and download jobs against the stand-in server. They begin behind the licence
    /// checks (the start page's and the search's chkCancelKey, which always refuse): the search at its
    /// getSoftware step, the others on the pages the search leads to.
    /// </summary>
    public class ProgramJobTests
    {
        /// <summary>The search's getSoftware step, with the request values sent as WizardPanelController sends them.</summary>
        private static bool Search()
        {
            WebMethodInstance web = new WebMethodInstance();
            web.propProductNo = ToNetwork("P1", AbComConst.INI_PRODUCTNO);
            web.propRipVersion = ToNetwork("1.0.0.0", AbComConst.INI_RIPVERSION);
            web.propLocaleID = ToNetwork("1041", AbComConst.INI_LOCALID);
            return web.getSoftware();
        }

        private static string ToNetwork(string plain, string initValue)
        {
            // CodeString with CODE_FLG3_PARAM first turns the plain text into its stored form.
            // EncryParam2NW then turns that stored form, together with the field's INI_ constant,
            // into the value that is sent. Both calls return their results through ref arguments.
            string stored = null;
            string sent = null;
            CodeCtrl.CodeString(true, AbComConst.CODE_FLG3_PARAM, plain, ref stored);
            CodeCtrl.EncryParam2NW(stored, initValue, ref sent);
            return sent;
        }

        private static EllerenDataGridView GridOf(TestWizard wizard)
        {
            // Single throws unless the shown page holds exactly one EllerenDataGridView.
            return wizard.ShownPage.Controls.OfType<EllerenDataGridView>().Single();
        }

        [Fact]
        public void TheSearchListsTheCatalogueProgramsAndLeadsToTheSelectPage()
        {
            ProgramWizard.Start();
            // Two programs of 3000 and 5000 bytes, neither with an updataSize attribute.
            using (StandInServer server = new StandInServer(new object[] { "1.0.0.1", 3000, null }, new object[] { "1.0.0.2", 5000, null }))
            using (TestWizard wizard = ProgramWizard.Show())
            {
                Assert.True(Search());

                Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_EXIST, ActionInfoProgram.Instance.DownloadInforStatus);
                // Each row is title, version and size; the 3000-byte file is expected as "3 KB"
                // and the 5000-byte one as "5 KB".
                Assert.Equal(new[] { "Program 1.0.0.1", "1.0.0.1", "3 KB" }, ActionInfoProgram.Instance.GetDownloadInfo(0));
                Assert.Equal(new[] { "Program 1.0.0.2", "1.0.0.2", "5 KB" }, ActionInfoProgram.Instance.GetDownloadInfo(1));
                // postProcessing on controller 3 chooses the next page from the search result: 5,
                // the select page, when programs were found.
                Assert.True(wizard.Manager.getWzdCtrl(3).postProcessing());
                Assert.Equal(5, wizard.Manager.getWzdCtrl(3).propNextPanelPageNo);
            }
        }

        [Fact]
        public void AnUnreachableServerLeavesTheSearchWithoutResultsAndLeadsToTheEndPage()
        {
            ProgramWizard.Start();
            StandInServer.SetServiceUrl("http://127.0.0.1:9/elleren.asmx");
            using (TestWizard wizard = ProgramWizard.Show())
            {
                Assert.False(Search());

                Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_ERROR, ActionInfoProgram.Instance.DownloadInforStatus);
                Assert.Equal(0, ActionInfoProgram.Instance.DownloadInfoRowCout);
                Assert.True(wizard.Manager.getWzdCtrl(3).postProcessing());
                // With no result, the same controller chooses page 7 instead of 5.
                Assert.Equal(7, wizard.Manager.getWzdCtrl(3).propNextPanelPageNo);
            }
        }

        [Fact]
        public void TheSelectPageShowsTheProgramsAndRefusesToGoOnWithNoneTicked()
        {
            ProgramWizard.Start();
            using (StandInServer server = new StandInServer(new object[] { "1.0.0.1", 3000, null }, new object[] { "1.0.0.2", 5000, null }))
            using (TestWizard wizard = ProgramWizard.Show())
            {
                Assert.True(Search());
                wizard.Open(5);
                Assert.IsType<WzdPanelPageSelect>(wizard.ShownPage);
                Assert.Equal(2, GridOf(wizard).RowCount);
                // The grid must start at or below the bottom of the page's single label.
                Assert.True(GridOf(wizard).Top >= wizard.ShownPage.Controls.OfType<System.Windows.Forms.Label>().Single().Bottom);

                wizard.doNextEvent();

                Assert.IsType<WzdPanelPageSelect>(wizard.ShownPage);
                Assert.Equal(1, Dialogs.Closed);
                // Nothing was ticked, so no row reaches the selected list.
                Assert.Equal(0, ActionInfoProgram.Instance.SelectDownloadInfoRowCout);
            }
        }

        [Fact]
        public void TheTickedProgramIsDownloadedSizeCheckedAndCopiedAndTheWizardEnds()
        {
            ProgramWizard.Start();
            using (StandInServer server = new StandInServer(new object[] { "1.0.0.1", 3000, null }, new object[] { "1.0.0.2", 5000, null }))
            using (TestWizard wizard = ProgramWizard.Show())
            {
                Assert.True(Search());
                wizard.Open(5);
                // the user sorts the list by its title column, newest first, and ticks the top row
                GridOf(wizard).Sort(GridOf(wizard).Columns[1], System.ComponentModel.ListSortDirection.Descending);
                GridOf(wizard).Rows[0].Cells[0].Value = true;

                wizard.doNextEvent();
                // The progress page is shown right after Next, and the end page is then awaited by
                // pumping events.
                Assert.IsType<WzdPanelPageProgress>(wizard.ShownPage);
                Assert.True(Dialogs.PumpUntil(() => wizard.ShownPage is WzdPanelPageEnd, 60));

                Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_GETOK, ActionInfoProgram.Instance.DownloadInforStatus);
                Assert.Equal(1, ActionInfoProgram.Instance.CompleteCount);
                // the copy lands where the job puts it (its path separator is a hidden string)
                string home = Path.GetDirectoryName(ProgramWizard.InstallDir);
                byte[] program = server.FileOf("1.0.0.2");
                // Single with a predicate requires exactly one zip anywhere under the home folder
                // whose bytes equal the served file.
                Assert.Single(Directory.GetFiles(home, "*.zip", SearchOption.AllDirectories),
                               f => File.ReadAllBytes(f).SequenceEqual(program));
            }
        }

        [Fact]
        public void ADownloadOfAnotherSizeThanTheCatalogueGivesIsRefusedAndTheWizardEnds()
        {
            ProgramWizard.Start();
            // The catalogue gives updataSize 2999 for a file of 3000 bytes, so the downloaded size
            // does not match.
            using (StandInServer server = new StandInServer(new object[] { "1.0.0.1", 3000, "2999" }))
            using (TestWizard wizard = ProgramWizard.Show())
            {
                Assert.True(Search());
                wizard.Open(5);
                GridOf(wizard).Rows[0].Cells[0].Value = true;

                wizard.doNextEvent();
                Assert.True(Dialogs.PumpUntil(() => wizard.ShownPage is WzdPanelPageEnd, 60));

                Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_NOGET, ActionInfoProgram.Instance.DownloadInforStatus);
                Assert.Equal(0, ActionInfoProgram.Instance.CompleteCount);
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(ProgramWizard.InstallDir), "*.zip", SearchOption.AllDirectories));
            }
        }
    }
}
