/*
 * Checks how the printer-condition manager picks a condition class for a model name, and how
 * StepConditionConfirm compares firmware versions and parameter URLs. The version and URL cases
 * write their inputs onto the shared ActionInfoFirmware.Instance just before calling the static
 * checks.
 */
using System.Reflection;
using TelriVik.Firmware;
using Xunit;

namespace Tests.Firmware
{
    /// <summary>
    /// The rules the update jobs rest on: which model condition a printer gets, and the version
    /// comparisons that decide the undo information and the parameter download.
    /// </summary>
    public class FirmwareRuleTests
    {
        /// <summary>A model name of the manager's table (a hidden string, '_' under the table's stand-in).</summary>
        private static string ListedModel()
        {
            // The model name is read from the program's own string table through a non-public
            // static method, so the test follows whatever name that table holds.
            return (string)typeof(WzdMainForm).Assembly.GetType("FirmwareUpdate.StringTable")
                .GetMethod("DecodeText0372", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        [Fact]
        public void AListedModelGetsItsConditionAndItsErrorPagesAnOtherModelTheDefault()
        {
            AbCondition listed = new PrinterConditionManager().create(ListedModel());
            AbCondition other = new PrinterConditionManager().create("M1");

            Assert.IsType<Model010301>(listed);
            // A listed model's error page key is the restart error key with its condition code
            // appended.
            Assert.Equal(FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + listed.conditionCode, listed.ReStart1_ErrInfopage);
            Assert.IsType<Model000000>(other);
            Assert.Equal("M1", other.conditionName);
            // The default condition has no error page, but its restart picture key still ends in
            // "RestartInfo", a name FirmwareHome also writes a picture under.
            Assert.Null(other.ReStart1_ErrInfopage);
            Assert.Equal(FileResourceCtrl.FILE_NAME_IMG_RESTART1 + "RestartInfo", other.ReStart1_ResFileKey);
        }

        [Theory]
        [InlineData("1.10", "1.00", true)]
        [InlineData("1.00", "1.00", true)]
        [InlineData("0.90", "1.00", false)]
        [InlineData("10.00", "9.00", true)]
        public void AnUpdateCanBeUndoneOnlyFromTheFirmwareTheCatalogueAllowsToGoDownFrom(string printer, string downRequired, bool undoable)
        {
            // These fields belong to the process-wide instance, so they stay set for any test that
            // runs afterwards.
            ActionInfoFirmware.Instance.PrinterFWVersion = printer;
            ActionInfoFirmware.Instance.New_DownReqVersion = downRequired;

            Assert.Equal(undoable, StepConditionConfirm.IsVersionDownFW());
        }

        [Fact]
        public void TheNewParametersAreOnlyOtherOnesThanThePrintersFirmwareHas()
        {
            ActionInfoFirmware.Instance.Old_prmUrl = "http://127.0.0.1/m1_100.fwp";
            ActionInfoFirmware.Instance.New_prmUrl = "http://127.0.0.1/m1_110.fwp";
            Assert.True(StepConditionConfirm.IsNewPRMFileWebGet());
            Assert.False(StepConditionConfirm.IsSamePRMFile());

            // With both URLs equal, the parameters count as the same file.
            ActionInfoFirmware.Instance.New_prmUrl = ActionInfoFirmware.Instance.Old_prmUrl;
            Assert.True(StepConditionConfirm.IsSamePRMFile());
        }
    }
}
