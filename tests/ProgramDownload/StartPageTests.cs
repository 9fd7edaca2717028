/*
 * Shows the program-download wizard after ProgramWizard.Start and presses Next on its start page,
 * expecting the licence check to refuse and send the wizard to its end page.
 */
using TelriVik.Program;
using Tests.Framework;
using Xunit;

namespace Tests.ProgramDownload
{
    public class StartPageTests
    {
        [Fact]
        public void TheLicenceCheckRefusesAndTheWizardGoesOnToTheEndPage()
        {
            ProgramWizard.Start();
            using (TestWizard wizard = ProgramWizard.Show())
            {
                wizard.doNextEvent();

                Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_NOAUTH, ActionInfoProgram.Instance.DownloadInforStatus);
                Assert.IsType<WzdPanelPageEnd>(wizard.ShownPage);
            }
        }
    }
}
