/*
 * Controller for the wizard step that guides the user through restarting the printer with its
 * power switch. The constructor sets the page number to 19 and the next page number to 15, with
 * all three buttons enabled and visible. initPanelPage sets the static label texts. preProcessing
 * fills in the printer-specific parts from ActionInfoFirmware.Instance.PrinterCondition: the power
 * switch name, the switch image and whether the power-switch control is shown. postProcessing
 * closes the switch picture dialog for the same printers that show that control. PrinterCondition
 * must exist before this page is shown; otherwise the resulting exception is reported and the
 * method returns false.
 */
using System;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace TelriVik.Firmware
{
    class WzdCtrlRestartPrinter4 : AbWzdCtrl
    {
        /// <summary>
        /// Used as the prefix of every exception and log name in this class.
        /// </summary>
        private string i_className = "WzdCtrlRestartPrinter4";

        public WzdCtrlRestartPrinter4()
        {
            this.wzdPnlPangeNextNo   = 15;
            this.wzdPnlPageNo        = 19;
            this.isBackground        = false;
            this.isLastPanel         = false; 
            this.isNextButton        = true;
            this.isBackButton        = true;
            this.isCancelButton      = true;
            this.isNextBtnVisible    = true;
            this.isBackBtnVisible    = true;
            this.isCancelBtnVisible  = true;
            this.nameNextButton      = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton      = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton    = PropLocalize.propLiteral.getString("btnCancel");
            this.isDisplayBackCtrl   = true;
        }

        protected override bool createPanelPage()
        {
            bool bRet = false;
            EllerenException objEllerenException = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                // The panel is stored in objUserControl, which the later methods cast back to
                // WzdPanelPageReStart4.
                this.objUserControl = new WzdPanelPageReStart4();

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
            WzdPanelPageReStart4 panelPageRestart4 = null;
            EllerenException objEllerenException = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                panelPageRestart4 = (WzdPanelPageReStart4)this.objUserControl;
                panelPageRestart4.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageRestart4Msg1"));
                panelPageRestart4.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageCommonMsg3"));
                panelPageRestart4.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageRestart4Msg2"));
                // This sets the raw template text. preProcessing replaces it with the formatted
                // version before the page is shown.
                panelPageRestart4.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PageRestart4Msg3"));
                panelPageRestart4.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageRestart4Msg4"));
                // The power-switch button caption comes from a shared FW_PageCommon key.
                panelPageRestart4.localizeBtnPowerSwitch(PropLocalize.propLiteral.getString("FW_PageCommonMsg8"));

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
            WzdPanelPageReStart4 panelPageRestart4 = null;
            string strPowerSwtCode = null;
            string strText = null;

            EllerenException objEllerenException = new EllerenException(i_className + "(preProcessing)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                panelPageRestart4 = (WzdPanelPageReStart4)this.objUserControl;

                // The printer condition supplies a localization key, not display text, so the key
                // is looked up here to get the power switch name in the current language.
                strPowerSwtCode = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);
                strText = PropLocalize.propLiteral.getString("FW_PageRestart4Msg3");
                // The template's {0} placeholder receives the switch name. For example, a template
                // with {0} and a name N yields the template with N in place of {0}. A template
                // that refers to {1} throws FormatException, which is caught and makes the method
                // return false.
                panelPageRestart4.localizeLbPageMsg4(String.Format(strText, strPowerSwtCode));
                // The image file comes from the printer condition's PropPowerSwitch through
                // FileResourceCtrl. If the Bitmap cannot be loaded from that path, the exception
                // is reported and the method returns false, even though the labels above are
                // already updated.
                panelPageRestart4.localizeImage2(new System.Drawing.Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));

                // The power-switch control is shown only for printers whose condition reports
                // IsSwichButton_2Type and is hidden for all others.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                {
                    panelPageRestart4.PowerSwtVisible(true);
                }
                else
                {
                    panelPageRestart4.PowerSwtVisible(false);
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

        public override bool postProcessing()
        {
            bool bRet = false;
            EllerenException objEllerenException = new EllerenException(i_className + "(postProcessing)");
            WzdPanelPageReStart4 panelPageRestart4 = null;

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                panelPageRestart4 = (WzdPanelPageReStart4)this.objUserControl;
                // Uses the same IsSwichButton_2Type test as preProcessing, so SWPicDigClose is
                // called only for printers that had the power-switch control shown.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                {
                    panelPageRestart4.SWPicDigClose();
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
    }
}
