/*
 * Drives the profile-download wizard window through its pages against StandInServer, which serves
 * a profile catalogue and zipped .rlarp archives. Each test starts a new install folder through
 * ProfileWizard.Start and shows the window. It then either moves with doNextEvent or jumps to page
 * 3 with Open, skipping the licence check that the start page refuses. Results are read from
 * ActionInfoProfile's status and from files found under the install folder: unpacked .icc files,
 * leftover archives and the install list.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenteLio.ComConst;
using TelriVik.Profile;
using TelriVik.Program;
using Tests.Framework;
using Tests.ProgramDownload;
using Xunit;

namespace Tests.Profile
{
    public class ProfileDownloadTests
    {
        private const string TwoProfiles =
            "<catalogue>" +
            "<profile machineCD='M1' mediaName='Gloss' mediaMakerName='MakerA' profileVersion='1.0' file='gloss.rlarp' />" +
            "<profile machineCD='M1' mediaName='Matte' mediaMakerName='MakerB' profileVersion='2.0' file='matte.rlarp' />" +
            "</catalogue>";

        /// <summary>
        /// The stand-in web service offering the catalogue's two profiles (it reads the catalogue on each
        /// call), their archives holding gloss.icc and icc/matte.icc; the wizard started on a new store.
        /// </summary>
        private static StandInServer Serve(string catalogue)
        {
            StandInServer server = new StandInServer();
            // Given no programs, the constructor writes an empty catalogue.xml; this line
            // overwrites it with the profile catalogue.
            File.WriteAllText(Path.Combine(server.Folder, "catalogue.xml"), catalogue);
            ProfileWizard.AddArchive(server.Folder, "gloss.rlarp", "gloss.icc");
            ProfileWizard.AddArchive(server.Folder, "matte.rlarp", "icc/matte.icc");
            // Start runs after the archives are written and gives each test a new install folder,
            // so Found sees only that test's files.
            ProfileWizard.Start();
            return server;
        }

        /// <summary>Opens the search page behind the licence gate and waits for the list it leads to.</summary>
        private static DataGridView SearchProfiles(TestProfileWizard wizard)
        {
            wizard.Open(3);
            // Single throws unless the select page holds exactly one grid.
            return wizard.WaitFor<WzdPanelPageSelectProfile>().Controls.OfType<DataGridView>().Single();
        }

        /// <summary>Ticks the list's rows, presses Next and waits for the end page.</summary>
        private static void Download(TestProfileWizard wizard, DataGridView grid, params int[] rows)
        {
            foreach (int row in rows)
            {
                // Column 0 is the tick box. Row numbers follow catalogue order, so row 0 is Gloss
                // and row 1 is Matte, as the search test checks.
                grid.Rows[row].Cells[0].Value = true;
            }
            wizard.doNextEvent();
            wizard.WaitFor<WzdPanelPageEnd>();
        }

        private static string[] Found(string name)
        {
            // The search is recursive because unpacked files can sit in subfolders, as
            // icc/matte.icc does.
            return Directory.GetFiles(ProfileWizard.InstallDir, name, SearchOption.AllDirectories);
        }

        [Fact]
        public void TheStartPageShowsAndItsLicenceCheckLeadsToTheEndPage()
        {
            ProfileWizard.Start();
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                Assert.IsType<WzdPanelPageStart>(wizard.ShownPage);

                wizard.doNextEvent();

                Assert.IsType<WzdPanelPageEnd>(wizard.ShownPage);
                Assert.Equal(ActionInfoProfile.DW_DATA_STATUS_NOAUTH, ActionInfoProfile.Instance.DownloadInforStatus);
            }
        }

        [Fact]
        public void TheProxyOptionPageLeadsBackToTheStartPageNotPastItsLicenceCheck()
        {
            ProfileWizard.Start();
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                // Raises the start page's proxy-option event directly on the shown controller.
                wizard.ShownCtrl.GenerateEvent(WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY, null, System.EventArgs.Empty);
                Assert.IsType<SolmeBex.WzdPanelPageOptProxy>(wizard.ShownPage);

                // Next on the proxy page returns to the start page instead of running the licence
                // check.
                wizard.doNextEvent();

                Assert.IsType<WzdPanelPageStart>(wizard.ShownPage);
            }
        }

        [Fact]
        public void TheSearchListsBothProfilesAndTheTickedOneIsDownloadedUnpackedAndListed()
        {
            using (StandInServer server = Serve(TwoProfiles))
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                DataGridView grid = SearchProfiles(wizard);
                // Cell 1 of each row holds the media name.
                Assert.Equal(new[] { "Gloss", "Matte" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

                Download(wizard, grid, 1);

                Assert.Equal(ActionInfoProfile.DW_DATA_STATUS_GETOK, ActionInfoProfile.Instance.DownloadInforStatus);
                // Ticking row 1 picks Matte, and its archive entry icc/matte.icc keeps its icc
                // subfolder when unpacked under ProfileDir.
                string unpacked = Found("matte.icc").Single();
                Assert.Equal("icc", Path.GetFileName(Path.GetDirectoryName(unpacked)));
                Assert.StartsWith(ProfileWizard.ProfileDir, unpacked);
                Assert.Empty(Found("gloss.icc"));
                // No archive is left in the install folder, and Gloss, which was not ticked, is
                // not installed.
                Assert.Empty(Found("*.rlarp"));
                // The install list is found by its name suffix and gets one line for the one
                // profile.
                Assert.Single(File.ReadAllLines(Found("*" + AbComConst.PROFILE_INSTALL_LIST).Single()));
            }
        }

        [Fact]
        public void ASearchThatCannotReachTheServiceEndsOnTheEndPage()
        {
            ProfileWizard.Start();
            // No server is started here, and the service URL is pointed at a loopback address this
            // test expects the search to fail on.
            StandInServer.SetServiceUrl("http://127.0.0.1:1/elleren.asmx");
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                wizard.Open(3);
                wizard.WaitFor<WzdPanelPageEnd>();

                Assert.Equal(ActionInfoProfile.DW_DATA_STATUS_ERROR, ActionInfoProfile.Instance.DownloadInforStatus);
                // Dialogs counts one dialog on the way to the end page.
                Assert.Equal(1, Dialogs.Closed);
            }
        }

        [Fact]
        public void TickingNoProfileIsRefusedAndTheListStays()
        {
            using (StandInServer server = Serve(TwoProfiles))
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                SearchProfiles(wizard);

                wizard.doNextEvent();

                Assert.Equal(1, Dialogs.Closed);
                Assert.IsType<WzdPanelPageSelectProfile>(wizard.ShownPage);
            }
        }

        [Fact]
        public void ADownloadOfTheWrongSizeEndsOnTheEndPageWithNothingInstalled()
        {
            // Adds fileSize='1' to Matte's entry, which does not match the real size of the
            // archive being served.
            using (StandInServer server = Serve(TwoProfiles.Replace("file='matte.rlarp'", "file='matte.rlarp' fileSize='1'")))
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                Download(wizard, SearchProfiles(wizard), 1);

                Assert.Equal(ActionInfoProfile.DW_DATA_STATUS_NOGET, ActionInfoProfile.Instance.DownloadInforStatus);
                Assert.Empty(Found("*.rlarp"));
                Assert.Empty(Found("matte.icc"));
                Assert.Empty(Found("*" + AbComConst.PROFILE_INSTALL_LIST));
            }
        }

        [Fact]
        public void EachInstalledProfileAddsALineToTheInstallList()
        {
            using (StandInServer server = Serve(TwoProfiles))
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                Download(wizard, SearchProfiles(wizard), 0, 1);

                Assert.Equal(ActionInfoProfile.DW_DATA_STATUS_GETOK, ActionInfoProfile.Instance.DownloadInforStatus);
                // Ticking rows 0 and 1 installs both profiles, giving one line each.
                Assert.Equal(2, File.ReadAllLines(Found("*" + AbComConst.PROFILE_INSTALL_LIST).Single()).Length);
            }
        }

        [Fact]
        public void AProfileWhoseArchiveCannotBeUnpackedIsNotListed()
        {
            using (StandInServer server = Serve(TwoProfiles))
            using (TestProfileWizard wizard = ProfileWizard.Show())
            {
                // The archive is replaced with plain text after Serve, so a file is still served
                // but cannot be unpacked. The catalogue gives no fileSize for it.
                File.WriteAllText(Path.Combine(server.Folder, "gloss.rlarp"), "not an archive");

                Download(wizard, SearchProfiles(wizard), 0);

                Assert.Equal(ActionInfoProfile.DW_DATA_STATUS_NOGET, ActionInfoProfile.Instance.DownloadInforStatus);
                Assert.Empty(Found("*" + AbComConst.PROFILE_INSTALL_LIST));
            }
        }
    }
}
