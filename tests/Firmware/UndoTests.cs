/*
 * Exercises the undo path against a temporary firmware home. Undo.Update leaves an undo file,
 * Undo.Start runs the program's Main and answers each window it shows, and FirmwareWizard(1)
 * drives the undo wizard page by page. The page strings compared here are the pages passed, in
 * order, up to the end page 21. Undo.Start runs Init again after Main, so anything read after it
 * comes from the files.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolmeBex;
using TelriVik.Firmware;
using Tests.Framework;
using Xunit;

namespace Tests.Firmware
{
    /// <summary>
    /// The undo job: the program's start offers it when an update left its undo file, and the undo wizard
    /// (begun behind its licence page, at the printer search, as its manager registers the pages) restores
    /// into the simulated printer the firmware and parameters that the update saved; its check page hands a
    /// Step3 printer to the Step3 pages; no or a damaged undo file ends the undo on the end page.
    /// </summary>
    public class UndoTests
    {
        [Fact]
        public void TheStartOffersTheUndoOnlyAfterAnUpdateLeftItsUndoFileAndTheUndoChoiceOpensTheUndoWizard()
        {
            using (FirmwareHome home = new FirmwareHome(Undo.Printer, "m1_110.lpb"))
            {
                // Starts as true so that the assertion below fails if the callback never ran.
                bool offered = true;
                // With no undo file the entrance dialog is the only window. Its undo link is read
                // as hidden before the dialog is closed.
                Assert.Equal("EntranceDialog", Undo.Start(home, form =>
                {
                    offered = Undo.Find<LinkLabel>(form).Visible;
                    form.Close();
                }));
                Assert.False(offered);

                // Runs a real update from 1.00 to 1.10, which writes the printer's undo file under
                // the install directory.
                Undo.Update();
                // The start lists the undo files that its hidden search pattern names (the string table's
                // filler): the update's undo file is given that name.
                string undoFile = Undo.FileOf(home);
                File.Move(undoFile, Path.Combine(Path.GetDirectoryName(undoFile), (string)typeof(WzdMainForm).Assembly
                    .GetType("FirmwareUpdate.StringTable").GetMethod("GetText113", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null)
                    + RenteLio.ComConst.AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION));
                // These are set inside the callback, which runs on the program's thread, and are
                // asserted only after Start has joined that thread.
                int rows = 0;
                AbWzdCtrlManager manager = null;
                Control page = null;
                Assert.Equal("EntranceDialog WzdMainForm", Undo.Start(home, form =>
                {
                    if (form is WzdMainForm)
                    {
                        // The wizard's manager is a private field of the base form. It is read
                        // before the close so the test can tell which manager the undo choice
                        // built.
                        manager = (AbWzdCtrlManager)typeof(AbWzdMainForm).GetField("wzdCtrlManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        page = form.Controls[0].Controls[0];
                        form.Close();
                        return;
                    }
                    LinkLabel undo = Undo.Find<LinkLabel>(form);
                    offered = undo.Visible;
                    rows = Undo.Find<DataGridView>(form).Rows.Count;
                    // OnLinkClicked is invoked directly to raise LinkClicked as a click would,
                    // with the link's first entry as the clicked one.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(undo, new object[] { new LinkLabelLinkClickedEventArgs(undo.Links[0]) });
                }));
                Assert.True(offered);
                // One row, for the single undo file renamed above.
                Assert.Equal(1, rows);
                Assert.Equal("WzdCtrlManagerUndo", manager.GetType().Name);
                Assert.IsType<WzdPanelPageStart>(page);
            }
        }

        [Fact]
        public void TheEntranceDialogsCancelAnsweredNoKeepsItOpenAndAnsweredYesEndsTheProgram()
        {
            using (FirmwareHome home = new FirmwareHome(Undo.Printer, "m1_110.lpb"))
            {
                // The first message box gets No, which returns to the entrance dialog. The answer
                // then switches so the second box gets Yes and Main ends, which gives the
                // four-window sequence.
                DialogResult answer = DialogResult.No;
                Assert.Equal("EntranceDialog MessageBoxForm EntranceDialog MessageBoxForm", Undo.Start(home, form =>
                {
                    if (form is EntranceDialog)
                    {
                        Button cancel = (Button)typeof(EntranceDialog).GetField("buttonCancel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        // The click is posted, not made inside the callback, so the callback
                        // returns before the confirmation box opens.
                        form.BeginInvoke((MethodInvoker)cancel.PerformClick);
                        return;
                    }
                    form.DialogResult = answer;
                    answer = DialogResult.Yes;
                }));
            }
        }

        [Fact]
        public void TheUndoRestoresTheFirmwareAndParametersTheUpdateSavedAndDeletesTheUndoFile()
        {
            using (FirmwareHome home = new FirmwareHome(Undo.Printer, "m1_110.lpb"))
            {
                Undo.Update();
                string parameters = Path.Combine(home.Home, "printer.prm");
                // Overwriting the parameters after the update separates the two files. The undo
                // must put back PARAM=printer and keep PARAM=110 as the old parameter file.
                File.WriteAllText(parameters, "PARAM=110\n");
                Assert.Contains("firmware=1.10", home.Printer);

                using (FirmwareWizard wizard = new FirmwareWizard(1))
                {
                    wizard.Open(5);
                    // The exact route for a non-Step3 printer: page 16 is never visited and 15
                    // comes after 19.
                    Assert.Equal("5 6 7 8 9 10 11 12 13 14 17 18 19 15 21", Undo.RunToEnd(wizard));

                    Assert.Equal(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK, ActionInfoFirmware.Instance.FirmwareUpdateInforStatus);
                    Assert.Contains("firmware=1.00", home.Printer);
                    Assert.Equal("PARAM=printer\n", File.ReadAllText(parameters));
                    Assert.Equal("PARAM=110\n", File.ReadAllText(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath));
                    Assert.False(File.Exists(Undo.FileOf(home)));
                }
            }
        }

        [Fact]
        public void TheUndoCheckPageShowsAStep3PrintersInitializePictureAndHandsItToTheStep3Page22()
        {
            using (FirmwareHome home = new FirmwareHome(Step3Printer.State("1.10"), "m1_110.lpb"))
            using (FirmwareWizard wizard = new FirmwareWizard(1))
            {
                Step3Printer.InitializePicture();
                wizard.Open(5);
                Assert.True(wizard.WaitFor<WzdPanelPagePrinterInfo>());
                // Jumps to the check page 8 after the printer info is read. Closed is sampled so
                // that exactly one shown window, the initialize picture, can be counted.
                wizard.Open(8);
                int shown = Dialogs.Closed;

                wizard.doNextEvent();
                Assert.Equal(22, wizard.Now.wzdPnlPageNo);
                Assert.Equal(shown + 1, Dialogs.Closed);
                // with no saved files given page 22 ends at once and goes back (its rollback: Step3Tests)
                Dialogs.PumpUntil(() => wizard.Now.wzdPnlPageNo == 8, 60);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("damaged")]
        public void WithoutAReadableUndoFileTheUndoEndsOnTheEndPageAndLeavesThePrinterAsItIs(string undoFile)
        {
            using (FirmwareHome home = new FirmwareHome(Undo.Printer, "m1_110.lpb"))
            using (FirmwareWizard wizard = new FirmwareWizard(1))
            {
                // A null value leaves no undo file. Any other value becomes the file's entire
                // contents, which the undo cannot read.
                if (undoFile != null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Undo.FileOf(home)));
                    File.WriteAllText(Undo.FileOf(home), undoFile);
                }
                wizard.Open(5);

                // Both cases leave the route after page 7 and go straight to the end page 21.
                Assert.Equal("5 6 7 21", Undo.RunToEnd(wizard));
                Assert.Equal(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG, ActionInfoFirmware.Instance.FirmwareUpdateInforStatus);
                // The state file is compared whole, so any write to the printer fails the test.
                Assert.Equal(Undo.Printer, home.Printer);
            }
        }
    }
}
