using System.IO;
using RenteLio.ComConst;
using TelriVik.Firmware;
using Tests.Framework;
using Xunit;

namespace Tests.Firmware
{
    /// <summary>
    /// The update wizard's jobs against the simulated printer and the stand-in web service. They begin behind
    /// the licence page, at the printer search (page 5), as the manager registers the pages.
    /// </summary>
    public class FirmwarePathTests
    {
        private const string Printer = "model=M1\nfirmware=1.00\nserial=SN0001\nkind=1\nparameters=printer.prm\n";

        private static string UndoFile(FirmwareHome home)
        {
            return home.InstallDir + AbComConst.UNDO_FOLDER.Replace('\\', '/') + "/M1_SN0001." + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;
        }

        [Fact]
        public void TheStartPageLeadsToTheLicencePageWhoseNextWaitsForTheAgreement()
        {
            using (FirmwareHome home = new FirmwareHome(Printer, "m1_110.lpb"))
            using (FirmwareWizard wizard = new FirmwareWizard(0))
            {
                Assert.IsType<WzdPanelPageStart>(wizard.ShownPage);
                wizard.doNextEvent();
                Assert.IsType<WzdPanelPageLicense>(wizard.ShownPage);
                Assert.True(wizard.Controls[0].ClientRectangle.Contains(wizard.ShownPage.Bounds));
                Assert.False(wizard.NextButton.Enabled);

                wizard.Now.GenerateEvent(WzdPanelPageLicense.EVENTID_CLICK_RBTB_AGREE, null, null);
                Assert.True(wizard.NextButton.Enabled);
            }
        }

        [Fact]
        public void WithoutTheLicenceFileEachNextStaysOnTheStartPage()
        {
            using (FirmwareHome home = new FirmwareHome(Printer, "m1_110.lpb"))
            {
                File.Delete(FirmwareHome.PathOf(FileResourceCtrl.FILE_NAME_LICENSE));
                using (FirmwareWizard wizard = new FirmwareWizard(0))
                {
                    wizard.doNextEvent();
                    wizard.doNextEvent();
                    Assert.IsType<WzdPanelPageStart>(wizard.ShownPage);
                }
            }
        }

        [Fact]
        public void TheNewerFirmwareIsDownloadedSentReadBackItsParametersSentAndTheUndoInformationWritten()
        {
            using (FirmwareHome home = new FirmwareHome(Printer, "m1_110.lpb"))
            using (FirmwareWizard wizard = new FirmwareWizard(0))
            {
                wizard.Open(5);
                Assert.True(wizard.WaitFor<WzdPanelPagePrinterInfo>());
                Assert.Equal("M1", ActionInfoFirmware.Instance.PrinterModelName);
                Assert.Equal("1.00", ActionInfoFirmware.Instance.PrinterFWVersion);
                // a fresh start: the flag is static, an earlier wizard of this process may have sent parameters
                ActionInfoFirmware.Instance.PrinterCondition.IsParamConverted = false;

                // read back (15), the parameters sent (18 goes on only once they are) and read back again, then the end
                Assert.Equal("6 7 8 9 10 11 12 13 14 15 16 17 18 19 15 20", wizard.RunToEnd());

                Assert.Equal("1.10", ActionInfoFirmware.Instance.New_romVersion);
                Assert.Equal(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK, ActionInfoFirmware.Instance.FirmwareUpdateInforStatus);
                Assert.Contains("firmware=1.10", home.Printer);
                Assert.True(File.Exists(UndoFile(home)));
            }
        }

        /// <summary>Searches, selects the newer firmware and starts its download; gives the dialogs shown since.</summary>
        private static int Download(FirmwareWizard wizard)
        {
            wizard.Open(5);
            Assert.True(wizard.WaitFor<WzdPanelPagePrinterInfo>());
            wizard.doNextEvent();
            Assert.True(wizard.WaitFor<WzdPanelPageFirmwareInfo>());
            wizard.Now.GenerateEvent(WzdPanelPageFirmwareInfo.EVENTID_CLICK_RBTB_AGREE, null, null);
            int shown = Dialogs.Closed;
            wizard.doNextEvent();
            // the selection's notice for a device of no Step3 kind, then the download's error, and back
            Dialogs.PumpUntil(() => wizard.Now.wzdPnlPageNo == 8 && Dialogs.Closed == shown + 2, 60);
            return Dialogs.Closed - shown;
        }

        [Theory]
        [InlineData("other.lpb", null)]
        [InlineData("m1_110.lpb", "999")]
        public void ADownloadWithoutTheRomOrOfAnotherSizeIsRefusedAndTheWizardGoesBackToTheSelection(string rom, string size)
        {
            using (FirmwareHome home = new FirmwareHome(Printer, rom, size))
            using (FirmwareWizard wizard = new FirmwareWizard(0))
            {
                Assert.Equal(2, Download(wizard));

                Assert.Equal(8, wizard.Now.wzdPnlPageNo);
                Assert.False(File.Exists(ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath));
                Assert.Contains("firmware=1.00", home.Printer);
            }
        }
    }
}
