/*
 * Tests the program wizard through ProgramWizard and TestWizard. The wizard's Manager gives the
 * registered page controllers, and Ctrl gives the current one. The facts cover page registration
 * order, Next and Back with the action mode restored on Back, and the proxy page saving its
 * settings, reloading them and refusing a non-numeric port.
 */
using System;
using System.Linq;
using RenteLio.Initialize;
using RenteLio.XmlParam.EllerenProxy;
using SolmeBex;
using TelriVik.Program;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// Each fact calls ProgramWizard.Start before showing a wizard, and relies on
    /// ProgramWizard.Init to reload the saved settings.
    /// </summary>
    public class WizardMainFormTests
    {
        [Fact]
        public void TheManagerRegistersTheProgramPagesInPageOrder()
        {
            ProgramWizard.Start();
            using (TestWizard wizard = ProgramWizard.Show())
            {
                // Indices 0 to 7 are read and index 8 must throw, so exactly eight controllers are
                // registered, in this order.
                string[] pages = Enumerable.Range(0, 8).Select(i => wizard.Manager.getWzdCtrl(i).GetType().Name).ToArray();

                Assert.Equal(new[] { "StartPageController", "WzdCtrlOptionProxy", "ProxyOptionPage", "WizardPanelController",
                                     "d", "PageSelectWizardCtrl", "DownloadWizardCtrl", "WizardEndController" }, pages);
                Assert.Throws<ArgumentOutOfRangeException>(() => wizard.Manager.getWzdCtrl(8));
            }
        }

        [Fact]
        public void NextAndBackMoveBetweenPagesAndNextOnTheLastPageClosesTheWindow()
        {
            ProgramWizard.Start();
            // Not in a using block, since the final Next disposes the window itself.
            TestWizard wizard = ProgramWizard.Show();
            Assert.IsType<WzdPanelPageStart>(wizard.ShownPage);

            // the start page's proxy link: the controller moves the window on through InstanceMainForm
            ActionInfoProgram.Instance.ActionMode = ActionInfoProgram.ACTION_MODE_OPTION;
            // Raising the start page's proxy event on its controller moves the window to page 1.
            // The previous-page number 0 is where Back returns.
            wizard.Ctrl.propNowWzdCtrl.GenerateEvent(WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY, null, EventArgs.Empty);
            Assert.IsType<WzdPanelPageOptProxy>(wizard.ShownPage);
            Assert.Equal(0, wizard.Ctrl.propNowWzdCtrl.propPrevPanelPageNo);

            wizard.doBackEvent();
            Assert.IsType<WzdPanelPageStart>(wizard.ShownPage);
            // RestorationPanelPage put the start page back on its network path
            Assert.Equal(ActionInfoProgram.ACTION_MODE_NW_GET, ActionInfoProgram.Instance.ActionMode);
            // Page 3 is the start page's next page on the network path.
            Assert.Equal(3, wizard.Ctrl.propNowWzdCtrl.propNextPanelPageNo);

            // Open jumps straight to the end page 7, and Next there closes and disposes the
            // window.
            wizard.Open(7);
            Assert.IsType<WzdPanelPageEnd>(wizard.ShownPage);
            wizard.doNextEvent();
            Assert.True(wizard.IsDisposed);
        }

        [Fact]
        public void TheProxyOptionPageSavesTheSettingsThatTheNextStartReads()
        {
            ProgramWizard.Start();
            using (TestWizard wizard = ProgramWizard.Show())
            {
                // Page 1 is the proxy option page.
                wizard.Open(1);
                WzdPanelPageOptProxy page = (WzdPanelPageOptProxy)wizard.ShownPage;
                page.chkUse.Checked = true;
                page.txtAddress.Text = "proxy.example";
                page.txtPort.Text = "8080";
                page.chkAccount.Checked = true;
                page.txtUser.Text = "someone";
                page.txtPassword.Text = "secret";
                // postProcessing returns true once the page accepts and saves its input.
                Assert.True(wizard.Ctrl.propNowWzdCtrl.postProcessing());
            }

            // Init reloads from the files, so the values below prove the settings were written,
            // not just held in memory.
            ProgramWizard.Init();
            XmlParamProxy proxy = InitData.Instance.ParamProxyInstance;
            Assert.True(proxy.propUse);
            Assert.Equal("proxy.example", proxy.propAddress);
            Assert.Equal(8080, proxy.propPortNumber);
            Assert.True(proxy.propAccount);
            Assert.Equal("someone", proxy.propUser);
            Assert.Equal("secret", proxy.propPassword);

            // A new wizard fills the page from the reloaded settings.
            using (TestWizard wizard = ProgramWizard.Show())
            {
                wizard.Open(1);
                WzdPanelPageOptProxy page = (WzdPanelPageOptProxy)wizard.ShownPage;
                Assert.Equal("proxy.example", page.txtAddress.Text);
                Assert.Equal("8080", page.txtPort.Text);
            }
        }

        [Fact]
        public void AProxyPortThatIsNoNumberIsRefusedAndTheSettingsStayAsTheyWere()
        {
            ProgramWizard.Start();
            using (TestWizard wizard = ProgramWizard.Show())
            {
                wizard.Open(1);
                WzdPanelPageOptProxy page = (WzdPanelPageOptProxy)wizard.ShownPage;
                page.chkUse.Checked = true;
                page.txtAddress.Text = "proxy.example";
                page.txtPort.Text = "port";

                // With a port that is not a number, Next keeps the same page shown and raises one
                // message window, which Dialogs counts as closed.
                wizard.doNextEvent();

                Assert.Same(page, wizard.ShownPage);
                Assert.Equal(1, Dialogs.Closed);
            }
            // propUse is still false, so none of the page's values were saved.
            Assert.False(InitData.Instance.ParamProxyInstance.propUse);
        }
    }
}
