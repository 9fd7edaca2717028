/*
 * Runs bin/Launcher.exe as a child process through LauncherHome.Launch, once per MODE, and checks
 * what it started. The licence tool and the RIP are recorded through LicenseTool.args and Rip.args
 * in the home, and the download programs through Running. Read gives null for a missing file, so
 * Assert.Null means that program left no argument file. Every launch must end within a minute or
 * the test fails, and disposing the home kills anything still running with it.
 */
using System.IO;
using System.Linq;
using System.Threading;
using RenteLio.ComConst;
using Xunit;

namespace Tests.Launcher
{
    /// <summary>Each mode of bin/Launcher.exe, started as its README command starts it.</summary>
    public class LauncherModeTests
    {
        [Fact]
        public void LicenceModeStartsTheLicenceToolWithTheRipAndToolKeys()
        {
            using (LauncherHome home = new LauncherHome())
            {
                home.Launch("MODE=" + AbComConst.MODE_LICENSE, "WEB=Elleren", "RLP=Rip");
                // The tool gets RLP before WEB, the reverse of the order passed, and licence mode
                // drops the MODE argument.
                Assert.Equal("RLP=Rip WEB=Elleren\n", home.Read("LicenseTool.args"));
            }
        }

        [Fact]
        public void AgencyLicencePageModeStartsTheLicenceToolOnThatPage()
        {
            using (LauncherHome home = new LauncherHome())
            {
                home.Launch("MODE=" + AbComConst.MODE_AGLICENSEPAGE, "WEB=Elleren", "RLP=Rip");
                // Unlike plain licence mode, the agency page mode passes its MODE on to the tool.
                Assert.Equal("MODE=" + AbComConst.MODE_AGLICENSEPAGE + " RLP=Rip WEB=Elleren\n", home.Read("LicenseTool.args"));
            }
        }

        /// <summary>
        /// Each row pairs a mode with the program that must be started from the launcher's own
        /// folder.
        /// </summary>
        public static TheoryData<string, string> Downloads => new TheoryData<string, string> {
            { AbComConst.MODE_PROGRAMDL, "ProgramDownload.exe" }, { AbComConst.MODE_PROFILEDL, "ProfileDownload.exe" } };

        [Theory, MemberData(nameof(Downloads))]
        public void DownloadModesStartTheSuitesProgramBesideTheLauncher(string mode, string exe)
        {
            // Fails early with a clear message when that program is missing, rather than timing
            // out below.
            Assert.True(File.Exists(Path.Combine(LauncherHome.Bin, exe)), exe + " is not built");
            using (LauncherHome home = new LauncherHome())
            {
                home.Launch("MODE=" + mode, "WEB=Elleren", "RLP=Rip");
                string started = null;
                // The started program can still be running after the launcher ends, so it is
                // searched for among this home's processes up to 100 times at 100 ms intervals,
                // about ten seconds.
                for (int i = 0; i < 100 && started == null; i++, Thread.Sleep(100))
                    started = home.Running().FirstOrDefault(p => p.Contains(exe));
                Assert.NotNull(started);
                // The program's full path is followed by the keys in RLP, WEB order, with MODE
                // dropped.
                Assert.EndsWith(Path.Combine(LauncherHome.Bin, exe) + " RLP=Rip WEB=Elleren", started);
            }
        }

        [Fact]
        public void RipModeWithTheLicenceRefusedGoesToTheLicenceToolBeforeTheRip()
        {
            using (LauncherHome home = new LauncherHome())
            {
                home.Info(LauncherHome.Env);
                // An Env record plus the Defaults Prn fields means no licence has been written to
                // the RIP, so the check refuses it.
                home.Rip(LauncherHome.Defaults);
                home.Launch("MODE=" + AbComConst.MODE_RIPEXE, "WEB=Elleren", "RLP=Rip", "BAT=Printer");
                // The refusal sends the launcher to the licence tool first, and it still goes on
                // to start the RIP.
                Assert.Equal("RLP=Rip WEB=Elleren\n", home.Read("LicenseTool.args"));
                // The hidden separators and the refused key come out as the filler '_'.
                Assert.Equal("Printer_RLP=Rip _\n", home.Read("Rip.args"));
            }
        }

        public static TheoryData<string> Managers => new TheoryData<string> {
            AbComConst.MODE_PRINTERMANAGER, AbComConst.MODE_PROFILEMANAGER };

        [Theory, MemberData(nameof(Managers))]
        public void ManagerModesStartTheirTargetWithoutTheLicenceCheck(string mode)
        {
            using (LauncherHome home = new LauncherHome())
            {
                home.Info(LauncherHome.Env);
                home.Rip(LauncherHome.Defaults);
                home.Launch("MODE=" + mode, "WEB=Elleren", "RLP=Rip", "BAT=Printer");
                // Same home as the refused case, but the manager modes skip the licence tool
                // entirely.
                Assert.Null(home.Read("LicenseTool.args"));
                Assert.Equal("Printer_RLP=Rip _\n", home.Read("Rip.args"));
            }
        }

        [Fact]
        public void RipModeStartsNothingWhenTheRipsRecordsAreMissing()
        {
            using (LauncherHome home = new LauncherHome())
            {
                // No info.txt records at all: the launcher stops before both the licence tool and
                // the RIP.
                home.Launch("MODE=" + AbComConst.MODE_RIPEXE, "WEB=Elleren", "RLP=Rip", "BAT=Printer");
                Assert.Null(home.Read("LicenseTool.args"));
                Assert.Null(home.Read("Rip.args"));
            }
        }

        [Fact]
        public void UnknownModeEndsWithTheSelectorsError()
        {
            using (LauncherHome home = new LauncherHome())
            {
                // The launch must still end by itself; the selector's error is looked for in the
                // log.
                home.Launch("MODE=Nothing", "WEB=Elleren", "RLP=Rip");
                // The start's name for the log and the selector's message are hidden: runs of the filler '_'.
                Assert.Contains(home.Read("NtWebClient.log").Split('\n'), line => line.Contains(" ERR ") && line.EndsWith("] ___(0): _"));
                Assert.Null(home.Read("LicenseTool.args"));
            }
        }
    }
}
