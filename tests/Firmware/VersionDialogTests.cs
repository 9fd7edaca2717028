/*
 * Fills the bin folder with ten empty program files plus a copy of the test assembly named
 * CommServlet.dll. It then creates and disposes an EntranceDialog and reads the VersionInfo.log
 * that the dialog writes there.
 */
using System.Diagnostics;
using System.IO;
using TelriVik.Firmware;
using Xunit;

namespace Tests.Firmware
{
    /// <summary>The version information the entrance dialog writes through VersionDialog when it opens.</summary>
    public class VersionDialogTests
    {
        [Fact]
        public void TheEntranceDialogWritesTheVersionLogOfTheProgramsFiles()
        {
            using (FirmwareHome home = new FirmwareHome(null, "m1_110.lpb"))
            {
                string bin = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdBin);
                Directory.CreateDirectory(bin);
                foreach (string file in "bootcntrl.exe cntrl.exe Control.exe msvcp100.dll msvcr100.dll pap07f.dll pap09f.dll Printer.exe StatusManager.exe ExeCut.exe".Split(' '))
                {
                    File.WriteAllText(Path.Combine(bin, file), "");
                }
                // Copying a real assembly gives CommServlet.dll a product version to report; the
                // empty files carry none.
                string versioned = typeof(EntranceDialog).Assembly.Location;
                File.Copy(versioned, Path.Combine(bin, "CommServlet.dll"));

                new EntranceDialog(false, new string[0]).Dispose();

                string[] log = File.ReadAllLines(Path.Combine(bin, "VersionInfo.log"));
                // Twelve lines for eleven files, so the log holds one line beyond the file
                // entries.
                Assert.Equal(12, log.Length);
                // Checks for an exact line, with the name padded by spaces before the version.
                Assert.Contains("CommServlet.dll      " + FileVersionInfo.GetVersionInfo(versioned).ProductVersion, log);
            }
        }
    }
}
