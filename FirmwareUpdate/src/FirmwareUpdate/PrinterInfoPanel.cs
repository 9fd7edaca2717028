/*
 * Wizard page that shows the printer's model name, firmware version, serial number and interface
 * firmware version, taken from the shared ActionInfoFirmware.Instance. CreatePage builds the
 * WzdPanelPagePrinterInfo and stores it in DialogFlow_PrinterInfo, which InitializePage,
 * preProcessing and postProcessing cast back and use, so CreatePage must run before them.
 * preProcessing copies the printer values into the page and switches the optional fields on or
 * off. postProcessing fills in a missing serial number and then builds the printer condition.
 * Those four methods log entry and exit through their own EllerenException marker and return false
 * when they catch an exception.
 */
using TelriVik.Firmware;
using System;
using SolmeBex;
using RenteLio.ComConst;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace FirmwareUpdate
{
    /// <summary>
    /// プリンタ情報。
    /// </summary>
    internal class PrinterInfoPanel : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every log and error position label built in this class, set once in the
        /// constructor from the string table.
        /// </summary>
        private string functionName;

        public PrinterInfoPanel()
        {
            functionName = (string)StringTable.DecodeText241();
            // Page 7 of the wizard, reached from page 6, is neither the first nor the last page,
            // so Back, Next and Cancel are all visible and enabled.
            PageNumber = 7;
            PrevPageNumber = 6;
            IsFirstPage = false;
            IsLastPage = false;
            ButtonBackVisible = true;
            ButtonBackEnabled = true;
            ButtonNextVisible = true;
            ButtonNextEnabled = true;
            ButtonCancelVisible = true;
            ButtonCancelEnabled = true;
            // Button captions are resolved through PropLocalize with keys from StringTable rather
            // than being fixed text.
            ButtonBackText = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            ButtonNextText = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            ButtonCancelText = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            IsValidPage = true;
        }

        protected override bool CreatePage()
        {
            // Stays false unless the whole try block completes, so any caught exception makes the
            // method report failure.
            bool result = false;
            // Each method builds its own EllerenException as a position marker; it is used for
            // entry and exit logging and for reporting unexpected errors.
            EllerenException errPos1 = new EllerenException(functionName + (string)StringTable.DecodeText015());
            try
            {
                errPos1.NtLogOut(1, (string)StringTable.DecodeText005());

                //プリンタ情報
                DialogFlow_PrinterInfo = new WzdPanelPagePrinterInfo();
                result = true;
            }
            catch(EllerenException mxEx)
            {
                // An EllerenException raised inside is output in its own mode; any other exception
                // is wrapped with its message into this method's marker and shown as an error
                // dialog.
                mxEx.NtOutwithMode();
            }
            catch(Exception ex)
            {
                //予期せぬエラーが発生しました。
                errPos1.SetParameter(ex.Message);
                errPos1.NtErrOutWithDialog();
            }
            finally
            {
                // Exit is logged in finally, so it is written even after an error.
                errPos1.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return result;
        }

        /// <summary>
        /// 画面の表示直前に行う処理。画面のコントロールに初期値を代入する等。
        /// </summary>
        /// <returns>同期処理を実行したらtrue。同期処理を実行できなかったらfalse。</returns>
        protected override bool InitializePage()
        {
            bool result = false;

            EllerenException errPos1 = new EllerenException(functionName + (string)StringTable.DecodeText009());
            try
            {
                errPos1.NtLogOut(1, (string)StringTable.DecodeText005());

                //ページ0:プリンターの情報を確認してください
                WzdPanelPagePrinterInfo page0 = (WzdPanelPagePrinterInfo)DialogFlow_PrinterInfo;
                // The label texts are set before display; messages 5 and 7 are not set here, and
                // preProcessing may later replace label 8 depending on the firmware.
                page0.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeText239())); //プリンターの情報を確認してください
                page0.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeText240())); //署名済みファームファイルを指定してください。
                page0.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeText129())); //プリンタ機種名
                page0.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.DecodeText130())); //プリンタFWバージョン
                page0.localizeLbPageMsg6(PropLocalize.propLiteral.getString((string)StringTable.DecodeText139())); //プリンタシリアルNo.
                page0.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeText136())); //プリンタIF-FWバージョン

                result = true;
            }
            catch(EllerenException mwEx)
            {
                mwEx.NtOutwithMode();
            }
            catch(Exception ex)
            {
                //予期せぬエラーが発生しました。
                errPos1.SetParameter(ex.Message);
                errPos1.NtErrOutWithDialog();
            }
            finally
            {
                errPos1.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return result;
        }

        /// <summary>
        /// 前処理を規定する。
        /// </summary>
        public override bool preProcessing()
        {
            bool result = false;
            WzdPanelPagePrinterInfo page = null;

            // 呼出し関数名、呼出し行を作成
            EllerenException pos = new EllerenException(functionName + (string)StringTable.DecodeText007());
            try
            {
                // 呼出しログ出力
                pos.NtLogOut(1, (string)StringTable.DecodeText005());
                // 専用ページを取得
                page = (WzdPanelPagePrinterInfo)DialogFlow_PrinterInfo;
                // Model name and firmware version are copied unconditionally, while the interface
                // firmware version and serial number are optional and switch their controls on or
                // off.
                page.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);
                page.setTbxFWVersion(ActionInfoFirmware.Instance.PrinterFWVersion);
                //使用Firmwareにより表示を切り替える
                if(ActionInfoFirmware.Instance.PrinterIFFW_Version is null)
                {
                    // With no interface firmware version, its control is initialized with false
                    // and no value is put into its textbox.
                    page.initIFFWVersionControl(false);
                }
                else
                {
                    // Label 8 takes a different localization key when the printer condition
                    // reports sub-PBC firmware, so PrinterCondition must already exist when a
                    // version is present.
                    if(ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
                    {
                        page.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeText134()));
                    }
                    else
                    {
                        page.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeText136()));
                    }
                    page.setTbxIFFWVersion(ActionInfoFirmware.Instance.PrinterIFFW_Version);
                    page.initIFFWVersionControl(true);
                }
                //プリンタ情報取得にシリアル番号が設定されていない場合
                if(ActionInfoFirmware.Instance.PrinterSerialNo is null)
                {
                    // A null serial leaves the textbox empty and initializes the serial control
                    // with false; postProcessing later reads whatever the textbox then holds.
                    page.setTbxSerialNo(string.Empty);
                    page.initSerialNoControl(false);
                }
                else
                {
                    page.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
                    page.initSerialNoControl(true);
                    // When a serial number was read, message 7 is blanked.
                    page.localizeLbPageMsg7(string.Empty);
                }
                result = true;
            }
            catch(EllerenException mwEx)
            {
                mwEx.NtOutwithMode();
            }
            catch(Exception ex)
            {
                pos.SetParameter(ex.Message);
                pos.NtErrOutWithDialog();
            }
            finally
            {
                //呼出しログ出力
                pos.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return result;
        }

        /// <summary>
        /// 後処理を規定する。
        /// </summary>
        public override bool postProcessing()
        {
            bool result = false;
            WzdPanelPagePrinterInfo page = null;

            // 呼出し関数名、呼出し行を作成
            EllerenException pos = new EllerenException(functionName + (string)StringTable.DecodeText004());
            try
            {
                // 呼出しログ出力
                pos.NtLogOut(1, (string)StringTable.DecodeText005());
                //PrinterCondition作成する前に、PrinterSerialNoが空の場合は、初期値を設定する。
                if(ActionInfoFirmware.Instance.PrinterSerialNo is null)
                {
                    // The textbox only matters when no serial number was read. For example, a null
                    // serial with an empty textbox stores FIRMWARE_NO_SERIALNUMBER, and a null
                    // serial with typed text stores that text. A serial read from the printer is
                    // never overwritten.
                    page = (WzdPanelPagePrinterInfo)DialogFlow_PrinterInfo;
                    if(page.getTbxSerialNo() is null || page.getTbxSerialNo() == string.Empty)
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = AbComConst.FIRMWARE_NO_SERIALNUMBER;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = page.getTbxSerialNo();
                    }
                }
                // The printer condition is created after the serial number has been settled, so it
                // is built with the value chosen above.
                ActionInfoFirmware.Instance.CreatePrinterCondition();
                result = true;
            }
            catch(EllerenException mwEx)
            {
                mwEx.NtOutwithMode();
            }
            catch(Exception ex)
            {
                pos.SetParameter(ex.Message);
                pos.NtErrOutWithDialog();
            }
            finally
            {
                //呼出しログ出力
                pos.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return result;
        }

    }
}
