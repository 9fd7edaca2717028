using System.IO;
using RenteLio.ComConst;
using TelriVik.Firmware;
using Tests.Framework;
using Xunit;

namespace Tests.Firmware
{
    /// <summary>
    /// Step3 printers: the update wizard's selection sends them to page 21 and the undo wizard's pages 22 and 23
    /// roll them back, against the simulated printer and the stand-in web service; and the rule that marks them.
    /// </summary>
    public class Step3Tests
    {
        private static string UndoFile(FirmwareHome home)
        {
            return home.InstallDir + AbComConst.UNDO_FOLDER.Replace('\\', '/') + "/" + Step3Printer.Model + "_SN0003." + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;
        }

        [Fact]
        public void AStep3PrinterIsUpdatedOnPage21ThroughItsUpdateModeAndTheUndoInformationWritten()
        {
            using (FirmwareHome home = new FirmwareHome(Step3Printer.State("1.00"), "m1_110.lpb"))
            using (FirmwareWizard wizard = new FirmwareWizard(0))
            {
                Step3Printer.InitializePicture();
                Step3Printer.OldPrmAsZip(home);
                wizard.Open(5);
                Assert.True(wizard.WaitFor<WzdPanelPagePrinterInfo>());
                int shown = Dialogs.Closed;

                Assert.Equal("6 7 8 21 20", wizard.RunToEnd());

                // the selection showed the initialize picture and nothing else
                Assert.Equal(shown + 1, Dialogs.Closed);
                Assert.Equal(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK, ActionInfoFirmware.Instance.FirmwareUpdateInforStatus);
                Assert.Contains("firmware=1.10", home.Printer);
                Assert.Contains("mode=", home.Printer);
                Assert.True(File.Exists(UndoFile(home)));
            }
        }

        [Fact]
        public void TheUndoManagersStep3PagesSendBackTheSavedRomAndParametersAndTheUndoFileGoes()
        {
            using (FirmwareHome home = new FirmwareHome(Step3Printer.State("1.10"), "m1_110.lpb"))
            using (FirmwareWizard wizard = new FirmwareWizard(1))
            {
                Step3Printer.InitializePicture();
                wizard.Open(5);
                Assert.True(wizard.WaitFor<WzdPanelPagePrinterInfo>());
                // what the undo information search gives: the files the update saved, the firmware to go back to
                string saved = Path.Combine(home.Home, "saved");
                Directory.CreateDirectory(saved);
                File.WriteAllText(Path.Combine(saved, "old.lpb"), "firmware=1.00\n");
                File.WriteAllText(Path.Combine(saved, "old.prm"), "PRM=100\n");
                ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = Path.Combine(saved, "old.lpb");
                ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = Path.Combine(saved, "old.prm");
                ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath = Path.Combine(saved, "old.param");
                ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = Path.Combine(saved, "new.prm");
                ActionInfoFirmware.Instance.New_romVersion = "1.00";
                Directory.CreateDirectory(Path.GetDirectoryName(UndoFile(home)));
                File.WriteAllText(UndoFile(home), "");

                // the first send of the parameters fails (their file is not there yet); the user answers
                // the retry prompt with Yes once it is, and they are sent again
                Dialogs.Answer = form =>
                {
                    if (form.GetType().Name != "MessageBoxForm")
                    {
                        return false;
                    }
                    File.WriteAllText(Path.Combine(saved, "old.param"), "PARAM=saved\n");
                    form.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    return true;
                };
                try
                {
                    wizard.Open(22);
                    Assert.True(wizard.WaitFor<WzdPanelPageEnd>());
                }
                finally
                {
                    Dialogs.Answer = null;
                }

                Assert.Equal(23, wizard.Now.wzdPnlPageNo);
                Assert.Equal(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK, ActionInfoFirmware.Instance.FirmwareUpdateInforStatus);
                Assert.Contains("firmware=1.00", home.Printer);
                Assert.Equal("PARAM=saved\n", File.ReadAllText(Path.Combine(home.Home, "printer.prm")));
                // the parameters the printer held before are kept
                Assert.Equal("PARAM=printer\n", File.ReadAllText(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath));
                Assert.False(File.Exists(UndoFile(home)));
            }
        }

        [Fact]
        public void AStep3PrinterIsMarkedByItsMaintenanceFlagsAndOnlyTheStep3ModelHasAnInitializePicture()
        {
            Assert.True(StepConditionConfirm.IsStep3Device(0x21));
            Assert.False(StepConditionConfirm.IsStep3Device(0x11));

            AbCondition step3 = new PrinterConditionManager().create(Step3Printer.Model);
            Assert.IsType<Model300000>(step3);
            Assert.NotNull(step3.InitializeOperation);
            Assert.Null(new PrinterConditionManager().create("M1").InitializeOperation);
        }
    }
}
