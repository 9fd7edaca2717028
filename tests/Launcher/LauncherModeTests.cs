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
                Assert.Equal("RLP=Rip WEB=Elleren\n", home.Read("LicenseTool.args"));
            }
        }

        [Fact]
        public void AgencyLicencePageModeStartsTheLicenceToolOnThatPage()
        {
            using (LauncherHome home = new LauncherHome())
            {
                home.Launch("MODE=" + AbComConst.MODE_AGLICENSEPAGE, "WEB=Elleren", "RLP=Rip");
                Assert.Equal("MODE=" + AbComConst.MODE_AGLICENSEPAGE + " RLP=Rip WEB=Elleren\n", home.Read("LicenseTool.args"));
            }
        }

        [Fact]
        public void RipModeWithTheLicenceRefusedGoesToTheLicenceToolBeforeTheRip()
        {
            using (LauncherHome home = new LauncherHome())
            {
                home.Info(LauncherHome.Env);
                home.Rip(LauncherHome.Defaults);
                home.Launch("MODE=" + AbComConst.MODE_RIPEXE, "WEB=Elleren", "RLP=Rip", "BAT=Printer");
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
                Assert.Null(home.Read("LicenseTool.args"));
                Assert.Equal("Printer_RLP=Rip _\n", home.Read("Rip.args"));
            }
        }

        [Fact]
        public void RipModeStartsNothingWhenTheRipsRecordsAreMissing()
        {
            using (LauncherHome home = new LauncherHome())
            {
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
                home.Launch("MODE=Nothing", "WEB=Elleren", "RLP=Rip");
                Assert.Contains("Program.Main(0): No start mode matches \"Nothing\".", home.Read("NtWebClient.log"));
                Assert.Null(home.Read("LicenseTool.args"));
            }
        }
    }
}
