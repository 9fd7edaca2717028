/*
 * Raises one EllerenException for each of four output modes inside LibraryHome.ClosingDialogs. The
 * dialog watcher closes and counts the modal dialogs, and every mode must also leave a line in the
 * log.
 */
using RenteLio.EllerenExcept;
using Xunit;

namespace Tests.Library
{
    public class EllerenExceptionTests
    {
        [Fact]
        public void EveryOutputModeReachesTheLogAndOnlyTheDialogModesShowADialog()
        {
            LibraryHome.Start();

            int dialogs = LibraryHome.ClosingDialogs(delegate
            {
                foreach (int mode in new int[] { EllerenException.OUT_MODE_LOGOUT, EllerenException.OUT_MODE_ERROUT,
                    EllerenException.OUT_MODE_ERRDIALG, EllerenException.OUT_MODE_WARNDIALG })
                {
                    EllerenException ex = new EllerenException("Test.Mode");
                    ex.SetParameter(mode, "mode " + mode);
                    ex.NtOutwithMode();
                }
            });

            string log = LibraryHome.Log;
            // The plain log mode writes a LOG line, while the other three modes write ERR lines.
            Assert.Contains("LOG 1 [0] Test.Mode(0): mode 0", log);
            Assert.Contains("ERR 0/0 [0] Test.Mode(0): mode 1", log);
            Assert.Contains("ERR 0/0 [0] Test.Mode(0): mode 2", log);
            Assert.Contains("ERR 0/0 [0] Test.Mode(0): mode 3", log);
            // Only the error and warning dialog modes show a box, so two are closed.
            Assert.Equal(2, dialogs);
        }
    }
}
