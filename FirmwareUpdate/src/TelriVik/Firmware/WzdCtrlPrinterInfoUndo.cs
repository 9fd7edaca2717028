/*
 * Shows the printer's identity on one page of the firmware update wizard and settles its serial
 * number before the wizard moves on. The constructor sets page 6 with all three wizard buttons
 * enabled, createPanelPage builds a WzdPanelPagePrinterInfo, and initPanelPage loads its fixed
 * labels. preProcessing copies model name, firmware version, interface firmware version and serial
 * number from the shared ActionInfoFirmware instance into the panel, switching the two optional
 * controls on or off by whether their value is null. postProcessing writes a serial number back to
 * that instance when none was known and then calls CreatePrinterCondition, so preProcessing, then
 * user input, then postProcessing is the order the code relies on.
 */
using System;

using RenteLio;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Localize;

namespace TelriVik.Firmware
{
    /// <summary>
    /// ファームウェア更新ウィザードの<BR/>
    /// プリンタ情報表示コントロールモジュールクラス
    /// </summary>
    class WzdCtrlPrinterInfoUndo : AbWzdCtrl
    {
        #region クラス変数定義

        /// <summary>クラスＩＤ</summary>
        private string i_className = "WzdCtrlPrinterInfoUndo";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WzdCtrlPrinterInfoUndo()
        {
            // Page 6, normally followed by page 7.
            this.wzdPnlPangeNextNo = 7;
            this.wzdPnlPageNo      = 6;
            
            // Same button set-up as the send-file page: a foreground page, not the last, with
            // Next, Back and Cancel all enabled and shown.
            this.isBackground = false;
            this.isLastPanel = false;
            
            this.isNextButton = true;
            this.isBackButton = true;
            this.isCancelButton = true;

            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = true;

            this.nameNextButton = PropLocalize.propLiteral.getString ("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString ("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            this.isDisplayBackCtrl = true;
        }

        #endregion

        #region 親クラスメソッドのオーバライド

        /// <summary>
        /// ユーザーコントロールを作成する
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        protected override Boolean createPanelPage()
        {
            // Starts false and is set true only at the end of the try block, so any exception
            // returns false after one of the two catches reports it.
            Boolean result = false;
            EllerenException logout = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // ユーザーコントロールの作成
                objUserControl = new WzdPanelPagePrinterInfo();

                result = true;
            }

            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        /// ユーザーコントロールを初期化する
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        protected override Boolean initPanelPage()
        {
            Boolean result = false;

            EllerenException logout = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                WzdPanelPagePrinterInfo innerObjUserControl = null;

                // Relies on createPanelPage having stored a WzdPanelPagePrinterInfo; otherwise a
                // call below throws and the general catch reports it.
                innerObjUserControl = (WzdPanelPagePrinterInfo)objUserControl;
                
                // Message 1 uses an Undo-specific key; the other labels share their keys with the
                // normal update flow.
                innerObjUserControl.localizeLbPageMsg1 (PropLocalize.propLiteral.getString("FW_PageUndoPrintInfoMsg1"));

                // Labels 2 to 4 use the key with the same number; label 5 is not set by this
                // class, and label 7 is only touched in preProcessing.
                innerObjUserControl.localizeLbPageMsg2 (PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg2"));
                innerObjUserControl.localizeLbPageMsg3 (PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3"));
                innerObjUserControl.localizeLbPageMsg4 (PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4"));

                innerObjUserControl.localizeLbPageMsg6 (PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg6"));
                // Set here as a default; preProcessing may replace it with message 9 when an
                // interface firmware version exists.
                innerObjUserControl.localizeLbPageMsg8 (PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg8"));
                
                result = true;

            }

            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        /// データのロード等コントロール前の準備を行う
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        public override Boolean preProcessing()
        {
            Boolean result = false;
            WzdPanelPagePrinterInfo innerObjUserControl = null;

            EllerenException logout = new EllerenException(i_className + "(preProcessing)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                innerObjUserControl = (WzdPanelPagePrinterInfo)objUserControl;

                // Model name and firmware version are always copied; only the interface version
                // and serial number below are treated as optional.
                innerObjUserControl.setTbxModelName (ActionInfoFirmware.Instance.PrinterModelName);
                innerObjUserControl.setTbxFWVersion(ActionInfoFirmware.Instance.PrinterFWVersion);

                // A null interface firmware version turns the version control off. Otherwise the
                // label depends on whether the printer reports sub-board firmware.
                if (ActionInfoFirmware.Instance.PrinterIFFW_Version == null)
                {
                    innerObjUserControl.initIFFWVersionControl(false);
                }
                else
                {
                    // PrinterCondition is consulted only when an interface version exists. The
                    // else branch writes message 8 again, so label 8 matches the current condition
                    // even if an earlier call on the same panel had set message 9.
                    if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
                    {
                        innerObjUserControl.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg9"));
                    }
                    else
                    {
                        innerObjUserControl.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg8"));
                    }
                    // The text box is filled before the control is switched on with true.
                    innerObjUserControl.setTbxIFFWVersion (ActionInfoFirmware.Instance.PrinterIFFW_Version);
                    innerObjUserControl.initIFFWVersionControl(true);
                }

                // シリアル番号チェック
                if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
                {
                    // The box is emptied so no earlier text remains; postProcessing then treats a
                    // box still empty at that point as no serial number.
                    innerObjUserControl.setTbxSerialNo("");
                    innerObjUserControl.initSerialNoControl(false);
                }
                else
                {
                    // Reached whenever PrinterSerialNo is set, which includes the value
                    // postProcessing stores on an earlier pass, so a second visit shows that
                    // value, possibly FIRMWARE_NO_SERIALNUMBER.
                    innerObjUserControl.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
                    innerObjUserControl.initSerialNoControl(true);
                    // Message 7 is blanked when a serial number is already known.
                    innerObjUserControl.localizeLbPageMsg7("");     // クリア
                }

                // 正常終了
                result = true;

            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        ///表示データを取り込むなどコントロールが行った後の処理を行う
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        public override Boolean postProcessing()
        {
            // The panel is read only when PrinterSerialNo is still null, so a number already known
            // is never replaced by the text box.
            Boolean result = false;
            WzdPanelPagePrinterInfo innerObjUserControl = null;

            EllerenException logout = new EllerenException(i_className + "(postProcessing)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // シリアル番号が未取得か確認
                if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
                {
                    // 未取得の場合
                    innerObjUserControl = (WzdPanelPagePrinterInfo)objUserControl;

                    // プリンタ情報表示の場合
                    if (innerObjUserControl.getTbxSerialNo() == null || innerObjUserControl.getTbxSerialNo() == "")
                    {
                        // For example, a null or empty box stores FIRMWARE_NO_SERIALNUMBER, so
                        // PrinterSerialNo is not null after this branch and a later preProcessing
                        // takes the known-number branch.
                        ActionInfoFirmware.Instance.PrinterSerialNo = AbComConst.FIRMWARE_NO_SERIALNUMBER;
                    }
                    else
                    {
                        // Only null and the empty string count as blank, so text made of spaces is
                        // stored as given, without trimming or a format check.
                        ActionInfoFirmware.Instance.PrinterSerialNo = innerObjUserControl.getTbxSerialNo();
                    }

                }

                // Must run after the serial number is settled, so the printer condition uses the
                // final value.
                ActionInfoFirmware.Instance.CreatePrinterCondition();
                
                // 正常終了
                result = true;

            }
            
            catch (EllerenException ellerenEx)
            {
                // An EllerenException raised after the serial number was stored leaves that value
                // in place; it is reported by its own output mode and false is returned.
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                // End is logged on every path, matching the Start entry.
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        #endregion
    }
}
