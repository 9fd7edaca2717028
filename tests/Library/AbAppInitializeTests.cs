/*
 * Checks the library's start-up through LibraryHome: a first start writes the proxy parameter file
 * and a later start reads it back, and the log level stored for the module filters NtLogOut lines.
 */
using System.IO;
using System.Text.RegularExpressions;
using RenteLio.ComConst;
using RenteLio.NtComDll;
using Xunit;

namespace Tests.Library
{
    public class AbAppInitializeTests
    {
        [Fact]
        public void FirstStartCreatesTheProxyFileAndTheNextStartReadsIt()
        {
            LibraryHome.Start();
            Assert.True(File.Exists(Path.Combine(LibraryHome.Dir, AbComConst.PARAM_PROXY_FILE)));

            // Starts again on the same folder, so the log must show two completed initializations.
            LibraryHome.Init();

            string log = LibraryHome.Log;
            Assert.Equal(2, Regex.Matches(log, @"AbAppInitialize\.Initialize\(0\): END").Count);
            // only the first start misses the file
            Assert.Single(Regex.Matches(log, Regex.Escape(AbComConst.PARAM_PROXY_FILE) + " が見つかりません"));
        }

        [Fact]
        public void TheLevelStoredForTheModuleDecidesWhichLinesReachTheLog()
        {
            LibraryHome.Start();
            // Level 2 is stored under the module name that TestApp sets, before Init reads it, so
            // level 3 lines are dropped.
            NtComDllCtrl.SetDWordEntry(AbComConst.REG_LOCAL_MACHINE, "LogLevel", "LibraryTests", 2);
            TestApp app = LibraryHome.Init();

            app.NtLogOut(2, "level two", "Test");
            app.NtLogOut(3, "level three", "Test");

            Assert.Contains("LOG 2 [0] Test(0): level two", LibraryHome.Log);
            Assert.DoesNotContain("level three", LibraryHome.Log);
        }
    }
}
