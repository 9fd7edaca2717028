/*
 * Controller for the first wizard step, the start page, which can also branch to a proxy settings
 * step. The constructor sets the page number to 0 and the next page number to 1, and both disables
 * and hides Back. createPanelPage hands the new panel a reference to this controller. When the
 * panel raises the proxy event, GenerateEvent sets the next page to 2 and advances the wizard.
 * postProcessing then lets that route through without a network check, but blocks any other route
 * while no network is available. RestorationPanelPage and preProcessing both set the next page
 * back to 1.
 */
using System;
using System.Windows.Forms;
using RenteLio.Localize;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Network.WinNetworkCtrl;

namespace TelriVik.Firmware
{
    class WzdCtrlStart : AbWzdCtrl
    {
        /// <summary>
        /// Used as the prefix of every exception and log name in this class.
        /// </summary>
        private string i_className = "WzdCtrlStart";

        public WzdCtrlStart()
        {
            this.wzdPnlPangeNextNo   = 1;
            this.wzdPnlPageNo        = 0;
            this.isBackground        = false;
            this.isLastPanel         = false;
            this.isNextButton        = true;
            // Back is disabled and hidden because this is page 0, the first step.
            this.isBackButton        = false;
            this.isCancelButton      = true;
            this.isNextBtnVisible    = true;
            this.isBackBtnVisible    = false;
            this.isCancelBtnVisible  = true;
            this.nameNextButton      = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton      = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton    = PropLocalize.propLiteral.getString("btnCancel");
            this.isDisplayBackCtrl   = true;
        }

        protected override bool createPanelPage()
        {
            bool bRet = false;
            WzdPanelPageStart objWzdPanelPageStart = null;
            EllerenException objEllerenException = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                this.objUserControl = new WzdPanelPageStart();

                objWzdPanelPageStart = (WzdPanelPageStart)this.objUserControl;
                // Gives the panel a reference back to this controller object.
                objWzdPanelPageStart.setWzdCtrlInstance(this);

                bRet = true;
            }
            catch (EllerenException eEllerenE)
            {
                eEllerenE.NtOutwithMode();
            }
            catch (Exception eEx)
            {
                objEllerenException.SetParameter(eEx.Message);
                objEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenException.NtLogOut(1, "End <---");
            }

            return bRet;
        }

        protected override bool initPanelPage()
        {
            bool bRet = false;
            WzdPanelPageStart panelPageStart = null;
            EllerenException objEllerenException = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                panelPageStart = (WzdPanelPageStart)this.objUserControl;
                panelPageStart.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageStartMsg1"));
                panelPageStart.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageStartMsg2"));
                panelPageStart.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageStartMsg3"));
                panelPageStart.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PageStartMsg4"));
                panelPageStart.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageStartMsg5"));
                panelPageStart.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageStartMsg6"));
                panelPageStart.localizeLbPageMsg7(PropLocalize.propLiteral.getString("FW_PageStartMsg7"));
                panelPageStart.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PageCommonMsg1"));
                panelPageStart.localizeLbPageMsg9(PropLocalize.propLiteral.getString("FW_PageStartMsg8"));
                panelPageStart.localizeLbPageMsg10(PropLocalize.propLiteral.getString("FW_PageStartMsg9"));
                panelPageStart.localizeLbPageMsg11(PropLocalize.propLiteral.getString("FW_PageStartMsg10"));
                // Sets the text of the proxy option that raises EVENTID_CLICK_OPT_PROXY.
                panelPageStart.localizeLbOptProxy(PropLocalize.propLiteral.getString("OptProxy"));

                bRet = true;
            }
            catch (EllerenException eEllerenE)
            {
                eEllerenE.NtOutwithMode();
            }
            catch (Exception eEx)
            {
                objEllerenException.SetParameter(eEx.Message);
                objEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenException.NtLogOut(1, "End <---");
            }

            return bRet;
        }

        public override bool preProcessing()
        {
            bool bRet = false;
            EllerenException objEllerenException = new EllerenException(i_className + "(preProcessing)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                // Resets wzdPnlPangeNextNo to 1 each time the page is shown, so a value left from
                // an earlier pass does not carry over.
                this.wzdPnlPangeNextNo = 1;
                bRet = true;
            }
            catch (EllerenException eEllerenE)
            {
                eEllerenE.NtOutwithMode();
            }
            catch (Exception eEx)
            {
                objEllerenException.SetParameter(eEx.Message);
                objEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenException.NtLogOut(1, "End <---");
            }

            return bRet;
        }

        public override bool postProcessing()
        {
            bool bRet = false;
            EllerenException objEllerenException = new EllerenException(i_className + "(postProcessing)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");
                // A next page of 2 is the proxy route, which skips the network check. Any other
                // target with WinNetworkCtrl.IsNetworkAvailable() false is refused.
                if( (this.propNextPanelPageNo != 2) && (WinNetworkCtrl.IsNetworkAvailable() == false) )
                {
                    // Switches this exception to warning-dialog mode and attaches the localized
                    // WCOM:003 message.
                    objEllerenException.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                                  PropLocalize.propMessage.getString("WCOM:003"));
                    // The throw is caught by this method's own EllerenException handler, which
                    // reports it in warning-dialog mode and returns false instead of letting it
                    // propagate.
                    throw objEllerenException;
                }

                bRet = true;
            }
            catch (EllerenException eEllerenE)
            {
                eEllerenE.NtOutwithMode();
            }
            catch (Exception eEx)
            {
                objEllerenException.SetParameter(eEx.Message);
                objEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenException.NtLogOut(1, "End <---");
            }

            return bRet;
        }

        public override bool RestorationPanelPage()
        {
            bool bRet = false;
            EllerenException objEllerenException = new EllerenException(i_className + "(RestorationPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                // Sets the next page back to 1, so a proxy choice made earlier no longer applies.
                base.propNextPanelPageNo = 1;

                bRet = true;
            }
            catch (EllerenException eEllerenE)
            {
                eEllerenE.NtOutwithMode();
            }
            catch (Exception eEx)
            {
                objEllerenException.SetParameter(eEx.Message);
                objEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenException.NtLogOut(1, "End <---");
            }

            return bRet;
        }

        /// <summary>
        /// Handles events passed in by ID. Only EVENTID_CLICK_OPT_PROXY causes any action, and
        /// every other ID only logs Start and End.
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException objEllerenException = new EllerenException(i_className + "(GenerateEvent)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                if (eventID == WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY)
                {
                    // Must be set before doNextEvent, because postProcessing checks for 2 to skip
                    // the network check.
                    base.propNextPanelPageNo = 2;
                    InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                }
            }
            catch (EllerenException eEllerenE)
            {
                eEllerenE.NtOutwithMode();
            }
            catch (Exception eEx)
            {
                objEllerenException.SetParameter(eEx.Message);
                objEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenException.NtLogOut(1, "End <---");
            }
        }
    }
}
