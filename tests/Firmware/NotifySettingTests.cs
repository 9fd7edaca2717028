/*
 * Drives the notify-setting dialog inside a temporary firmware home and checks what the dialog
 * saved by reading it back at a fresh start. Each test calls InstallRefreshPicture before it
 * builds a DeviceManager, because the dialog loads that picture when it is created. Watched gives
 * the saved list as model/serial/version triples joined by spaces. With one watched printer that
 * is a single triple, such as M1/SN0001/1.00.
 */
using System.Linq;
using System.Windows.Forms;
using RenteLio.Initialize;
using RenteLio.Properties;
using TelriVik.Firmware.Manager;
using Tests.Framework;
using Xunit;

namespace Tests.Firmware
{
    /// <summary>
    /// The notify-setting dialog (DeviceManager) as FirmwareUpdate.Program opens it in the notify-setting mode:
    /// it lists the connected printers through the printer stand-in and keeps the watched ones in their file.
    /// </summary>
    public class NotifySettingTests
    {
        /// <summary>
        /// The connected printer's state, one key=value per line. The tests replace "1.00" with
        /// "1.10" so that the same serial reports newer firmware.
        /// </summary>
        private const string Printer = "model=M1\nfirmware=1.00\nserial=SN0001\nkind=33\nparameters=printer.prm\n";

        /// <summary>The watched printers as the dialog reads them at a new start: model, serial, version.</summary>
        private static string Watched(FirmwareHome home)
        {
            // Init runs before the dialog is built, so the list comes from the saved files as a
            // new start reads them.
            home.Init();
            using (DeviceManager dialog = new DeviceManager())
            {
                return string.Join(" ", dialog.getFWProperties().getDeviceList().Cast<PropFW>().Select(fw => fw.propModel + "/" + fw.propSerialno + "/" + fw.propFWVer));
            }
        }

        [Fact]
        public void ThePrinterChosenInTheDialogIsWatchedAtTheNextStart()
        {
            using (FirmwareHome home = new FirmwareHome(Printer, "m1_110.lpb"))
            {
                NotifySupport.InstallRefreshPicture();
                Dialogs.Watch();
                using (DeviceManager dialog = new DeviceManager())
                {
                    dialog.Show();
                    // The grid highest on the form is taken as the connected-printers list.
                    // Selecting its first row makes that printer the one that OK adds.
                    DataGridView connected = dialog.Controls.OfType<DataGridView>().OrderBy(grid => grid.Top).First();
                    connected.CurrentCell = connected.Rows[0].Cells[0];
                    ((Button)dialog.Controls.Find("m_btOK", true)[0]).PerformClick();
                    dialog.Close();
                }

                // Zero means the dialog watcher closed no message window while OK was handled.
                Assert.Equal(0, Dialogs.Closed);
                Assert.Equal("M1/SN0001/1.00", Watched(home));
            }
        }

        [Fact]
        public void AWatchedPrinterUpdatedSinceIsKeptWithItsNewVersionWhenTheDialogListsIt()
        {
            using (FirmwareHome home = new FirmwareHome(Printer.Replace("1.00", "1.10"), "m1_110.lpb"))
            {
                NotifySupport.InstallRefreshPicture();
                using (DeviceManager dialog = new DeviceManager())
                {
                    // The watched entry still says 1.00 while the printer now reports 1.10.
                    // Showing the dialog, with no button pressed, is enough to move the saved
                    // entry to 1.10.
                    dialog.addFWProperties(new PropFW("M1", "SN0001", "1.00"));
                    dialog.Show();
                }

                Assert.Equal("M1/SN0001/1.10", Watched(home));
            }
        }

        [Fact]
        public void TheNotifyBoxTickedWhenTheCloseButtonEndsTheDialogIsOnAtTheNextStart()
        {
            using (FirmwareHome home = new FirmwareHome(Printer, "m1_110.lpb"))
            {
                NotifySupport.InstallRefreshPicture();
                DeviceManager dialog = new DeviceManager();
                dialog.Show();
                ((CheckBox)dialog.Controls.Find("m_cbCheck", true)[0]).Checked = true;
                ((Button)dialog.Controls.Find("m_btClose", true)[0]).PerformClick();
                // The in-memory flag is cleared so that the assertion can pass only if Init
                // reloads true from the saved settings.
                InitData.Instance.ParamFWNotifyInstance.propbnotify = false;

                home.Init();

                Assert.True(InitData.Instance.ParamFWNotifyInstance.propbnotify);
            }
        }
    }
}
