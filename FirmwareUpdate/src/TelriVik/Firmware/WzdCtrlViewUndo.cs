/*
 * Controls wizard page 8, which shows the printer's serial number, model name and firmware version
 * in a WzdPanelPagePrinterInfo, with Next leading to page 9. createPanelPage builds the page,
 * initPanelPage sets its fixed labels and field setup, and preProcessing fills the values from the
 * ActionInfoFirmware singleton and refreshes the main window. Both of those cast the page
 * createPanelPage made, so it must run first. The overridden methods log entry and exit and return
 * false when they catch an exception.
 */
using System;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 退避領域表示制御
    /// </summary>
    internal class WzdCtrlViewUndo : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for the EllerenException context text; the method name is appended in
        /// parentheses.
        /// </summary>
        private string i_className = "WzdCtrlViewUndo";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WzdCtrlViewUndo()
        {
            // Next, Back and Cancel are all enabled and visible, unlike on the end page.
            this.wzdPnlPangeNextNo = 9;
            this.wzdPnlPageNo = 8;
            this.isBackground = false;
            this.isLastPanel = false;
            this.isNextButton = true;
            this.isBackButton = true;
            this.isCancelButton = true;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = true;
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");
            this.isDisplayBackCtrl = true;
        }

        /// <summary>
        /// パネルページ作成
        /// </summary>
        /// <returns>bool: true-正常に処理終了 false-異常終了</returns>
        protected override bool createPanelPage()
        {
            bool retc = false;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(createPanelPage)");
            try
            {
                tEllerenExcept.NtLogOut(1, "Start--->");

                // initPanelPage and preProcessing cast objUserControl back to this type, so both
                // depend on it.
                this.objUserControl = new WzdPanelPagePrinterInfo();

                retc = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                tEllerenExcept.SetParameter(ex.Message);
                tEllerenExcept.NtErrOutWithDialog();
            }
            finally
            {
                tEllerenExcept.NtLogOut(1, "End <---");
            }
            return retc;
        }

        /// <summary>
        /// パネルページ初期化
        /// </summary>
        /// <returns>bool: true-正常に処理終了 false-異常終了</returns>
        protected override bool initPanelPage()
        {
            bool retc = false;
            WzdPanelPagePrinterInfo tPagePrinterInfo = null;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(initPanelPage)");
            try
            {
                tEllerenExcept.NtLogOut(1, "Start--->");

                tPagePrinterInfo = (WzdPanelPagePrinterInfo)this.objUserControl;

                // Labels 1 and 2 take undo-specific texts while 3, 4 and 6 reuse the general
                // printer-info ones; label 5 is not touched and 7 and 8 are set to null.
                tPagePrinterInfo.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageUndoPrintInfoMsg2"));
                tPagePrinterInfo.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageUndoPrintInfoMsg3"));
                tPagePrinterInfo.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3"));
                tPagePrinterInfo.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4"));
                tPagePrinterInfo.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg6"));
                tPagePrinterInfo.localizeLbPageMsg7(null);
                tPagePrinterInfo.localizeLbPageMsg8(null);
                // Serial number and model controls are set up with true and initIFFWVersion with
                // false, in step with preProcessing, which passes null for that version.
                tPagePrinterInfo.initSerialNoControl(true);
                tPagePrinterInfo.initModelNoControl(true);
                tPagePrinterInfo.initIFFWVersion(false);

                retc = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                tEllerenExcept.SetParameter(ex.Message);
                tEllerenExcept.NtErrOutWithDialog();
            }
            finally
            {
                tEllerenExcept.NtLogOut(1, "End <---");
            }
            return retc;
        }

        /// <summary>
        /// 事前処理
        /// </summary>
        /// <returns>bool: true-正常に処理終了 false-異常終了</returns>
        public override bool preProcessing()
        {
            bool retc = false;
            WzdPanelPagePrinterInfo tPagePrinterInfo = null;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(preProcessing)");
            try
            {
                tEllerenExcept.NtLogOut(1, "Start--->");

                tPagePrinterInfo = (WzdPanelPagePrinterInfo)this.objUserControl;

                // The version shown is New_romVersion, not PrinterFWVersion, and the IFFW version
                // box always receives null.
                tPagePrinterInfo.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
                tPagePrinterInfo.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);
                tPagePrinterInfo.setTbxFWVersion(ActionInfoFirmware.Instance.New_romVersion);
                tPagePrinterInfo.setTbxIFFWVersion(null);

                // Called after the boxes are filled, so the refreshed main window shows the new
                // values.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                retc = true;

            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                tEllerenExcept.SetParameter(ex.Message);
                tEllerenExcept.NtErrOutWithDialog();
            }
            finally
            {
                tEllerenExcept.NtLogOut(1, "End <---");
            }
            return retc;
        }

        /// <summary>
        /// 事後処理
        /// </summary>
        public override bool postProcessing()
        {
            bool retc = false;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(postProcessing)");
            try
            {
                tEllerenExcept.NtLogOut(1, "Start--->");

                // Only logging happens here; propNextPanelPageNo is not set.
                retc = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                tEllerenExcept.SetParameter(ex.Message);
                tEllerenExcept.NtErrOutWithDialog();
            }
            finally
            {
                tEllerenExcept.NtLogOut(1, "End <---");
            }
            return retc;
        }
    }
}
