/*
 * Tests the launcher's InstallationChecker against a temporary LauncherHome, whose store.txt and
 * info.txt it reads and rewrites. Checker() makes the checker the log target and sets the tool and
 * RIP key names before each test. Each test then adds store entries or records and calls
 * SetUpWebRegistration, VerifyInstallation or EnsureLicenseState, checking the result and the
 * files left behind. Disposing the home at the end of each using block deletes its folder.
 */
using System.IO;
using App.Startup;
using RenteLio.Initialize;
using Xunit;

namespace Tests.Launcher
{
    /// <summary>The launcher's initializer: web registration, installation check, licence-state migration.</summary>
    public class InstallationCheckerTests
    {
        private static InstallationChecker Checker()
        {
            InstallationChecker checker = new InstallationChecker();
            // Log output during the checks goes through the checker itself.
            InitData.Instance.LogOutInstance = checker;
            // These names match the SOFTWARE\Galtenex\Elleren and \Rip keys that LauncherHome
            // writes into the store.
            InitData.Instance.RegWeb = "Elleren";
            InitData.Instance.RegRLP = "Rip";
            return checker;
        }

        [Fact]
        public void WebRegistrationNeedsTheToolsFolderButNotTheRips()
        {
            using (LauncherHome home = new LauncherHome())
            {
                InstallationChecker checker = Checker();
                Assert.True(checker.SetUpWebRegistration());
                // The folders come back exactly as stored, trailing slash included.
                Assert.Equal(home.Dir + "/web/", AppConfig.GetInstance().br());
                Assert.Equal(home.Dir + "/rip/", AppConfig.GetInstance().GetWorkFolder());

                File.Delete(Path.Combine(home.Dir, "store.txt"));
                // The store is rebuilt with only the tool's InstallDir, so registration still
                // succeeds but there is no RIP folder and the work folder is null.
                home.Store("SOFTWARE\\Galtenex\\Elleren\tInstallDir\t" + home.Dir + "/web/");
                Assert.True(checker.SetUpWebRegistration());
                Assert.Null(AppConfig.GetInstance().GetWorkFolder());

                File.Delete(Path.Combine(home.Dir, "store.txt"));
                // With no store file at all the tool's InstallDir is gone too, and registration
                // fails.
                Assert.False(checker.SetUpWebRegistration());
            }
        }

        [Fact]
        public void AnInstalledRipNeedsTheEnvironmentRecord()
        {
            using (LauncherHome home = new LauncherHome())
            {
                InstallationChecker checker = Checker();
                home.Store("SOFTWARE\\Galtenex\\Rip\tVersion\t1");
                home.Info(LauncherHome.Win);
                home.Rip(LauncherHome.Defaults);
                // With the RIP's Version entry and its Prn and Cut records present, a Win record
                // alone fails the check.
                Assert.False(checker.VerifyInstallation());

                home.Info(LauncherHome.Env);
                Assert.True(checker.VerifyInstallation());
            }
        }

        [Fact]
        public void TheCopysLicenceMovesToARipThatHasNone()
        {
            using (LauncherHome home = new LauncherHome())
            {
                InstallationChecker checker = Checker();
                // The Env record carries licence values P-1 through L-1, while the RIP's Prn
                // record holds only the Defaults fields.
                home.Info(LauncherHome.Win, LauncherHome.Env + "2\t\tP-1\tR-1\tD-1\tS-1\tPC-1\tC-1\tL-1\t\t");
                home.Rip(LauncherHome.Defaults);
                Assert.True(checker.EnsureLicenseState());
                // The Env record's licence fields now stand in the Prn record in place of the
                // Defaults fields.
                Assert.Contains("Prn\t2664\t1373\tSOFTWARE\\Galtenex\\Rip\tP-1\tR-1\tD-1\tS-1\tPC-1\tC-1\tL-1\t", home.Read("info.txt"));
            }
        }

        [Fact]
        public void ALeftOverSettingEntryIsSavedAsTheCopyAndDeleted()
        {
            using (LauncherHome home = new LauncherHome())
            {
                InstallationChecker checker = Checker();
                // An EllerenSetting entry under the bare Galtenex key, with no Env record in
                // info.txt.
                home.Store("SOFTWARE\\Galtenex\\\tEllerenSetting\t1");
                home.Rip(LauncherHome.Defaults);
                Assert.True(checker.EnsureLicenseState());
                Assert.DoesNotContain("EllerenSetting", home.Read("store.txt"));
                // The entry is removed from the store and an Env record is written to info.txt
                // instead.
                Assert.Contains(LauncherHome.Env, home.Read("info.txt"));
            }
        }
    }
}
