/*
 * Controller for the wizard step that shows the printer's details and collects a serial number
 * when the printer did not report one. The constructor sets the page number to 6 and the next page
 * number to 7, with all three buttons enabled and visible. initPanelPage loads fixed label texts.
 * preProcessing copies the model, firmware, IF firmware and serial values from the shared
 * ActionInfoFirmware.Instance into the panel and enables or disables the optional controls.
 * postProcessing writes a serial number back to that shared object and then calls
 * CreatePrinterCondition, so later pages read a condition built from the settled serial number.
 * Any exception is reported and the method returns false.
 */
using System;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

namespace TelriVik.Firmware
{
    class WzdCtrlPrinterInfo : AbWzdCtrl
    {
        /// <summary>
        /// Used as the prefix of every exception and log name in this class.
        /// </summary>
        private string i_className = "WzdCtrlPrinterInfo";

        public WzdCtrlPrinterInfo()
        {
            this.wzdPnlPangeNextNo   = 7;
            this.wzdPnlPageNo        = 6;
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

                // initPanelPage, preProcessing and postProcessing all cast objUserControl to this
                // panel type, so createPanelPage has to run first.
                this.objUserControl = new WzdPanelPagePrinterInfo();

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
            WzdPanelPagePrinterInfo panelPagePrinterInfo = null;
            EllerenException objEllerenException = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                panelPagePrinterInfo = (WzdPanelPagePrinterInfo)this.objUserControl;
                
                panelPagePrinterInfo.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg1"));
                panelPagePrinterInfo.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg2"));
                panelPagePrinterInfo.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3"));
                panelPagePrinterInfo.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4"));
                // Labels 5 and 7 are not set here; label 7 is only touched in preProcessing, where
                // it is cleared when a serial number is already known.
                panelPagePrinterInfo.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg6"));
                // This text is only a default, because preProcessing picks the label 8 text again
                // each time the page is shown.
                panelPagePrinterInfo.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg8"));
                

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
            WzdPanelPagePrinterInfo panelPagePrinterInfo = null;
            EllerenException objEllerenException = new EllerenException(i_className + "(preProcessing)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                panelPagePrinterInfo = (WzdPanelPagePrinterInfo)this.objUserControl;

                // Model name and firmware version are copied without a null check, unlike the IF
                // firmware version and serial number below.
                panelPagePrinterInfo.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);
                panelPagePrinterInfo.setTbxFWVersion(ActionInfoFirmware.Instance.PrinterFWVersion);
                // A null IF firmware version means there is no value to show, so the IF firmware
                // controls are disabled and label 8 keeps whatever text it already has.
                if (ActionInfoFirmware.Instance.PrinterIFFW_Version == null)
                {
                    panelPagePrinterInfo.initIFFWVersionControl(false);
                }
                else
                {
                    // Reads PrinterCondition, which postProcessing builds only when leaving this
                    // page, so it must already be non-null on the first visit; otherwise the
                    // NullReferenceException is caught and the method returns false.
                    if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
                    {
                        panelPagePrinterInfo.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg9"));
                    }
                    else
                    {
                        panelPagePrinterInfo.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg8"));
                    }
                    panelPagePrinterInfo.setTbxIFFWVersion(ActionInfoFirmware.Instance.PrinterIFFW_Version);
                    panelPagePrinterInfo.initIFFWVersionControl(true);
                }

                // A null serial number leaves the text box empty and calls
                // initSerialNoControl(false); postProcessing then reads back whatever the panel
                // holds.
                if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
                {
                    panelPagePrinterInfo.setTbxSerialNo("");
                    panelPagePrinterInfo.initSerialNoControl(false);
                }
                else
                {
                    panelPagePrinterInfo.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
                    panelPagePrinterInfo.initSerialNoControl(true);
                    // Label 7 is blanked only when the printer has already supplied a serial
                    // number.
                    panelPagePrinterInfo.localizeLbPageMsg7("");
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
            WzdPanelPagePrinterInfo panelPagePrinterInfo = null;
            EllerenException objEllerenException = new EllerenException(i_className + "(postProcessing)");

            try
            {
                objEllerenException.NtLogOut(1, "Start--->");

                // This branch only runs while the serial number is still null. After it stores a
                // value, a later visit takes the non-null path in preProcessing and shows that
                // stored value, including the placeholder constant.
                if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
                {
                    panelPagePrinterInfo = (WzdPanelPagePrinterInfo)this.objUserControl;
                    // Both null and "" count as no entry. Whitespace such as "  " is not empty, so
                    // it is stored as typed.
                    if ((panelPagePrinterInfo.getTbxSerialNo() == null) || (panelPagePrinterInfo.getTbxSerialNo() == ""))
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = AbComConst.FIRMWARE_NO_SERIALNUMBER;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = panelPagePrinterInfo.getTbxSerialNo();
                    }
                }

                // Called after the serial number is settled, on every pass through this method,
                // whether the value came from the printer, the user or the placeholder.
                ActionInfoFirmware.Instance.CreatePrinterCondition();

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
