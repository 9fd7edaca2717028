using System;
using System.Reflection;
using System.Windows.Forms;
using RenteLio.Properties;
using TelriVik.Firmware;
using TelriVik.Firmware.Manager;
using TelriVik.Firmware.Step3;
using Tests.Framework;
using Xunit;

namespace Tests.Firmware
{
    /// <summary>
    /// Silent mode as FirmwareUpdate.Program starts it with the notify setting on: the tray form reads the
    /// watched printers and asks the stand-in web service, printer by printer, for newer firmware.
    /// </summary>
    public class SilentModeTests
    {
        private const string Printer = "model=M1\nfirmware=1.00\nserial=SN0001\nkind=33\nparameters=printer.prm\n";

        /// <summary>
        /// Watches the printer with that firmware, shows the silent form and runs its timer (its ticks made
        /// quick) until the form has a notice or has ended. Gives the form, disposed.
        /// </summary>
        private static SilentForm RunSilent(string version, out string notice)
        {
            NotifySupport.InstallRefreshPicture();
            using (DeviceManager notifySetting = new DeviceManager())
            {
                notifySetting.addFWProperties(new PropFW("M1", "SN0001", version));
            }
            SilentForm silent = new SilentForm();
            NotifyIcon icon = (NotifyIcon)Field(silent, "notifyIcon");
            try
            {
                silent.Show();
                ((Timer)Field(silent, "silentTimer")).Interval = 10;
                Dialogs.PumpUntil(() => icon.BalloonTipText != null || silent.IsDisposed, 60);
                notice = icon.BalloonTipText;
                if (notice != null)
                {
                    typeof(NotifyIcon).GetMethod("OnBalloonTipClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(icon, new object[] { EventArgs.Empty });
                }
            }
            finally
            {
                silent.exit();
            }
            return silent;
        }

        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void AWatchedPrinterWithNewerCatalogueFirmwareGetsTheNoticeWhoseClickEndsTheSilentFormWithOK()
        {
            using (new FirmwareHome(Printer, "m1_110.lpb"))
            {
                string notice;
                SilentForm silent = RunSilent("1.00", out notice);

                Assert.Contains("SN0001", notice);
                Assert.EndsWith("1.10", notice);
                Assert.Equal(DialogResult.OK, silent.DialogResult);
                Assert.Equal("SN0001", ActionInfoFirmware.Instance.SelctedNtifyFW.propSerialno);
            }
        }

        [Fact]
        public void APrinterWithTheNewestFirmwareGetsNoNoticeAndTheSilentFormEnds()
        {
            using (new FirmwareHome(Printer.Replace("1.00", "1.10"), "m1_110.lpb"))
            {
                string notice;
                SilentForm silent = RunSilent("1.10", out notice);

                Assert.Null(notice);
                Assert.Equal(DialogResult.Cancel, silent.DialogResult);
            }
        }
    }
}
