/*
 * Controller for the wizard step that shows the WzdPanelPageSendParam panel with the "send
 * parameter undo" wording. The constructor sets the page number to 17 and the next page number to
 * 18, enables and shows Back and Next, and disables and hides Cancel. createPanelPage must run
 * before initPanelPage, because initPanelPage casts the control that createPanelPage stored in
 * objUserControl. Every method returns true only if its try body completes, and returns false
 * after reporting any exception. preProcessing and postProcessing do no work beyond that logging
 * pattern.
 */
using System;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

namespace TelriVik.Firmware
{
    class WzdCtrlGuideSendParamUndo : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every EllerenException built here, so each log entry is tagged with the class
        /// name and, in parentheses, the method.
        /// </summary>
        private string i_className = "WzdCtrlGuideSendParamUndo";

        public WzdCtrlGuideSendParamUndo()
        {
            this.wzdPnlPangeNextNo = 18;
            this.wzdPnlPageNo = 17;
            this.isBackground = false;
            this.isLastPanel = false;
            this.isNextButton = true;
            this.isBackButton = true;
            // Cancel is both disabled and hidden on this page, so the user can only go Back or
            // Next.
            this.isCancelButton = false;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = false;
            // The Cancel caption is still loaded even though the button is never shown here.
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");
            this.isDisplayBackCtrl = true;
        }

        protected override bool createPanelPage()
        {
            bool bRet = false;
            // The exception object is created up front so that its NtLogOut calls can pair a Start
            // and an End entry for this method.
            EllerenException objEllerenException = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                // The panel is held in the inherited objUserControl field, where initPanelPage
                // later reads it back by cast.
                this.objUserControl = new WzdPanelPageSendParam();

                bRet = true;
            }
            catch (EllerenException eEllerenE)
            {
                // An EllerenException thrown inside the try reports itself through its own output
                // mode; bRet stays false.
                eEllerenE.NtOutwithMode();
            }
            catch (Exception eEx)
            {
                // Any other exception has its message attached to this method's exception object
                // and is shown through NtErrOutWithDialog; the method then returns false.
                objEllerenException.SetParameter(eEx.Message);
                objEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on success and after either catch, so every Start entry is matched by an
                // End entry.
                objEllerenException.NtLogOut(1, "End <---");
            }

            return bRet;
        }

        protected override bool initPanelPage()
        {
            bool bRet = false;
            WzdPanelPageSendParam panelPageSendParam = null;
            EllerenException objEllerenException = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                // If createPanelPage failed and objUserControl is null, the cast still succeeds
                // but the next call throws NullReferenceException, which the generic catch reports
                // before returning false.
                panelPageSendParam = (WzdPanelPageSendParam)this.objUserControl;
                panelPageSendParam.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageSendParamMsg1Undo"));
                panelPageSendParam.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageCommonMsg1"));
                // The second label uses a shared FW_PageCommon key, while the first and third use
                // keys specific to this page.
                panelPageSendParam.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageSendParamMsg4"));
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

                // No data is loaded before the page is shown, so the method only logs and reports
                // success.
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

                // Nothing is stored when the user leaves the page, so leaving always succeeds
                // unless the logging itself throws.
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
    }
}
