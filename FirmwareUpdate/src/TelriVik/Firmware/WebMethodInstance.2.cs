/*
 * Queries a firmware web service for a printer and stores what it returns. Each public method
 * builds a service proxy, checks the network, sends the device values held in this object's
 * fields, and decrypts the returned values. It then writes them, with a status, into the shared
 * ActionInfoFirmware singleton. Callers set the request fields through the properties first, then
 * call getSoftware, getFirmwareVerInfo, getFirmware or getIFFirmware, and read the results from
 * ActionInfoFirmware.Instance; the bool return only says whether the call reached its end. Every
 * failure is raised as one EllerenException per call, reported in that method's catch blocks and
 * never rethrown, so callers only ever see false.
 */
using System;
using RenteLio.Code;
using RenteLio.Initialize;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.XmlParam.EllerenProxy;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 機　　能： Webサービスメソッドクラスのインスタンスに対するWeb
    ///            サービスメソッドのインターフェースを提供
    /// 
    /// </summary>
    ///
    /// <remarks>
    /// 摘　　要： Webサービスメソッドクラスの公開メソッドを、内包する。
    /// </remarks>
    ///
    public class WebMethodInstance
    {
        #region フィールド

        /// <summary>
        /// Prefix joined to a per-method text when each method builds its EllerenException, so
        /// every reported message starts with the same service name. It is set once in the
        /// constructor and never changed.
        /// </summary>
        string ellerenName;

        /// <summary>
        /// 
        /// ロケールID(使用言語の定義) 
        /// </summary>
        private string localeId = null;
        /// <summary>
        /// 
        /// シリアルNo.
        /// </summary>
        private string serialNumber = null;
        /// <summary>
        /// 
        /// 型番.
        /// </summary>
        private string productNo = null;
        /// <summary>
        /// 
        /// ファームウェア区分(主).
        /// </summary>
        private string firmwareKind = null;
        /// <summary>
        /// 
        /// FWアップデートバージョン情報.
        /// </summary>
        private string chkFirmware = null;
        /// <summary>
        /// 
        /// プリンタの製品型名.
        /// </summary>
        private string modelName = null;
        /// <summary>
        /// 
        /// ファームウェア区分(副).
        /// </summary>
        private string productKind = null;
        /// <summary>
        /// 
        /// ファームウェアインデックス.
        /// </summary>
        private string firmwareIdx = null;
        /// <summary>
        /// プリンタFWバージョン
        /// </summary>
        private string bcPrinterFirmwareVersion = null;
        /// <summary>
        /// プリンタ相乗りFWバージョン
        /// </summary>
        private string bcPrinterSynFirmwareVersion = null;
        /// <summary>
        /// 
        /// エラー発生時のエラー番号
        /// </summary>
        private string errorId = null;
        /// <summary>
        /// Filled, together with errorId, through the out parameters of each service call, so its
        /// value always belongs to the most recent call. None of these methods decrypt or read it;
        /// it is only exposed through propErrorMessage.
        /// </summary>
        private string errorMessage = null;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 
        /// コンストラクタ
        /// </summary>
        public WebMethodInstance()
        {
            // ellerenName is the prefix for every exception message this class builds, so each log
            // entry names this service.
            this.ellerenName = (string)StringTable.DecodeText038();
        }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// Webサービスを使用して、ソフトウェア情報を取得する
        /// </summary>
        /// <returns>
        /// true : 正常終了
        /// false : 正常終了されていない時
        /// </returns>
        public bool getSoftware()
        {
            // Starts false and is set true only as the last step of the try block, so any throw,
            // caught or not by the handlers below, leaves it false.
            bool result = false;
            // One exception object per call. It writes the entry and exit log lines, it is the
            // object thrown on every checked failure, and the generic catch fills it with a
            // foreign exception's message.
            EllerenException e = new EllerenException(this.ellerenName + (string)StringTable.DecodeText037());

            try
            {
                // Entry log at level 1. The finally block writes the matching exit line, so each
                // call leaves a pair of log lines whatever path it takes.
                e.NtLogOut(1, (string)StringTable.DecodeText005());

                // The singleton is shared by all four methods, so the results of this call replace
                // whatever an earlier getSoftware call stored there.
                ActionInfoFirmware actionInfoFirmware = ActionInfoFirmware.Instance;

                // Resets the shared program download info, passing the error status, before any
                // network work. An early exit then leaves this reset state in place instead of
                // values from an earlier call.
                actionInfoFirmware.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG);


                // Webサービス取得のインスタンスを生成
                TelriVik.Firmware.elleren.elleren wsvInstrumentPrinter = invokeWebService();
                // invokeWebService already reports its own failure and returns null, so a proxy
                // failure produces that report and then this second error output.
                if (wsvInstrumentPrinter == null)
                {
                    e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText024()));
                    throw e;
                }

                // The network check runs after the proxy is built and before the service call.
                // Being offline is shown as a warning dialog with a localized message; the other
                // failures in this method use error output with table text.
                if (RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    e.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString((string)StringTable.DecodeText025()));
                    throw e;
                }

                // Webサービスメソッドを呼び出して結果を取得
                String[] SoftWareBarCode;
                // The service returns parallel arrays: the barcode array is the return value and
                // the others come back as out parameters, one entry per software item.
                String[] SoftWareKind;
                String[] SoftWareProductKind;
                String[] SoftWareFirmwareIndex;
                String[] SoftWareChkFirmware;
                String[] SoftWareModelName;

                // Locals with the bc prefix receive the decrypted form of each service value. They
                // start null so a failed decryption leaves nothing usable to store.
                string bcErrorId = null;
                string bcSoftWareBarCode = null;
                string bcSoftWareKind = null;
                string bcSoftWareProductKind = null;
                string bcSoftWareFirmwareIndex = null;
                string bcSoftWareChkFirmware = null;
                string bcSoftWareModelName = null;

                // Sends productNo, chkFirmware and localeId exactly as set through the properties.
                // The errorId and errorMessage fields are overwritten by the out parameters, so
                // values set through propErrorID before the call have no effect on it.
                SoftWareBarCode = wsvInstrumentPrinter.getSoftware(productNo,
                                                                   chkFirmware,
                                                                   localeId,
                                                                   out SoftWareKind,
                                                                   out SoftWareProductKind,
                                                                   out SoftWareFirmwareIndex,
                                                                   out SoftWareChkFirmware,
                                                                   out SoftWareModelName,
                                                                   out errorId,
                                                                   out errorMessage);

                // エラー発生時の処理-STT
                if (errorId != null)
                {
                    // A non-null errorId is the service's error signal, and the id itself arrives
                    // encrypted. If it cannot be decrypted, the call fails with its own message
                    // before any comparison is made.
                    if (!CodeCtrl.DecryNW2Param(errorId, ref bcErrorId))
                    {
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText026());
                        throw e;
                    }

                    // String.CompareTo returning 0 means the decrypted id equals the table entry
                    // that this code treats as maintenance. Any other id is shown as an error with
                    // the id inserted into the message through string.Format.
                    if (bcErrorId.CompareTo((string)StringTable.DecodeText027()) == 0)
                    {
                        // メンテナンス状態にする
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                        // The maintenance status is written before the throw, so afterwards the
                        // shared status reads maintenance while the method still returns false.
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText028());
                    }
                    else
                    {
                        // ファームウェア情報取得時にエラーが出力された時はエラーダイアログの表示を行う
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText029(), bcErrorId));
                    }
                    // Both branches share this throw. Nothing from the service's other out values
                    // is decrypted or stored when an error id is present.
                    throw e;
                }
                // エラー発生時の処理-END

                if (SoftWareBarCode.Length > 0)
                {
                    // Only a non-empty barcode array is processed. A null array would throw
                    // NullReferenceException on Length, which the generic catch reports as an
                    // error dialog.
                    Boolean errorFlag = false;

                    // Only the last element of each array is used, indexed by the barcode array's
                    // length. With three entries, index 2 is read from all six arrays, so each out
                    // array must be at least as long as the barcode array or an
                    // IndexOutOfRangeException reaches the generic catch.
                    if (!CodeCtrl.DecryNW2Param(SoftWareBarCode[SoftWareBarCode.Length - 1], ref bcSoftWareBarCode))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(SoftWareKind[SoftWareBarCode.Length - 1], ref bcSoftWareKind))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(SoftWareProductKind[SoftWareBarCode.Length - 1], ref bcSoftWareProductKind))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(SoftWareFirmwareIndex[SoftWareBarCode.Length - 1], ref bcSoftWareFirmwareIndex))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(SoftWareChkFirmware[SoftWareBarCode.Length - 1], ref bcSoftWareChkFirmware))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(SoftWareModelName[SoftWareBarCode.Length - 1], ref bcSoftWareModelName))
                    {
                        errorFlag = true;
                    }

                    // All six decryptions are attempted before this check, so one failure or
                    // several give the same single error.
                    if (errorFlag)
                    {
                        // Reset again with the error status, so the shared info holds no partly
                        // decrypted set. SetDownloadInfo has not yet been called at this point.
                        actionInfoFirmware.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG);
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText030());
                        throw e;
                    }

                    // Stores the six decrypted values in one call. It runs only when every
                    // decryption succeeded.
                    actionInfoFirmware.SetDownloadInfo(bcSoftWareBarCode, bcSoftWareKind, bcSoftWareProductKind,
                                                       bcSoftWareFirmwareIndex, bcSoftWareChkFirmware, bcSoftWareModelName);

                    // Exists status is set after the values are stored, so anything reading the
                    // status finds the data already in place.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG;
                }
                else
                {
                    // An empty array is a normal outcome, meaning no software is offered. It still
                    // reaches result = true.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG;
                }

                // Reached only when no exception was thrown, including the empty-array case.
                result = true;
            }
            catch (EllerenException mwe)
            {
                // A EllerenException carries the output mode set before it was thrown, so it is
                // written out as it is.
                mwe.NtOutwithMode();        // オリジナルの例外
            }
            catch (Exception ex)
            {
                // Any other exception, such as a web or index fault, has its message copied into
                // the prepared exception. That exception is then shown as an error dialog.
                e.SetParameter(ex.Message);
                e.NtErrOutWithDialog();           // コンソールの例外
            }
            finally
            {
                // Exit log written on every path, after either catch has run.
                e.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            // False means an error was reported. The details of a successful call are in
            // ActionInfoFirmware.Instance, not in this value.
            return result;

        }

        /// <summary>
        /// Webサービスを使用して、プリンタ本体 FWバージョン情報を取得する
        /// </summary>
        /// <returns>
        /// true : 正常終了
        /// false : 正常終了されていない時
        /// </returns>
        public bool getFirmwareVerInfo()
        {
            // False on error and also when the service marks the printer firmware as a special
            // version. Callers tell the two apart through IsSpecialFWVersion or the status.
            bool result = false;
            // Same pattern as getSoftware: one exception object serves for logging, for every
            // checked failure and for wrapping foreign exceptions.
            EllerenException e = new EllerenException(this.ellerenName + (string)StringTable.DecodeText032());

            try
            {

                e.NtLogOut(1, (string)StringTable.DecodeText005());

                ActionInfoFirmware actionInfoFirmware = ActionInfoFirmware.Instance;
                // Resets the shared version info with the ROM error status before the service is
                // contacted, so a failed call leaves no stale values from earlier calls.
                actionInfoFirmware.InitFirmwareVersionInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                // Webサービス取得のインスタンスを生成
                TelriVik.Firmware.elleren.elleren wsvInstrumentPrinter = invokeWebService();
                // Null means invokeWebService has already reported its failure; this raises the
                // caller's own error as well.
                if (wsvInstrumentPrinter == null)
                {
                    e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText024()));
                    throw e;
                }

                // 送信する機器情報をログ出力
                string wLogMessage = string.Concat(new string[] {
                                     (string)StringTable.DecodeText033(),
                                     modelName,
                                     (string)StringTable.DecodeText034(),
                                     firmwareKind,
                                     (string)StringTable.DecodeText034(),
                                     bcPrinterFirmwareVersion,
                                     (string)StringTable.DecodeText034(),
                                     localeId,
                                     (string)StringTable.DecodeText035()
                                     });
                // Logs the device values about to be sent: model, main firmware kind, current
                // printer firmware version and locale, in their plain form as set through the
                // properties. The separators come from the string table.
                e.NtLogOut(1, wLogMessage);

                // Checked after the request log, so the log shows what would have been sent even
                // when the network is down.
                if (RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    e.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString((string)StringTable.DecodeText025()));
                    throw e;
                }


                // Webサービスメソッドを呼び出して結果を取得

                string Old_romUrl = null;         // 旧：ROMファームウェア格納URL
                string Old_romSize = null;        // 旧：ROMファームウェア格納サイズ

                string Old_prmUrl = null;         // 旧：PRMファームウェア格納URL
                string Old_prmSize = null;        // 旧：PRMファームウェア格納サイズ

                string Old_paramBackupTime = null;        // 旧：機器設定情報のバックアップにかかる時間
                string Old_paramTransmitTime = null;      // 旧：機器設定情報の送信にかかる時間
                string Old_firmwareTransmitTime = null;   // 旧：ファームウェアデータの送信にかかる時間
                string Old_firmwareUpdateTime = null;     // 旧：基板側のファームウェアデータ更新にかかる時間

                string PrinterFW_StepNumber = null;       // プリンタFWバージョンからみた旧プリンタ最新FWに対する更新段数

                // Receives the decrypted error id. It is only compared when the service returned a
                // non-null errorId.
                string bcErrorId = null;

                // The return value of this service method is only tested for null and is never
                // decrypted or stored.
                string FWVersionInfoBarCode = null;
                string FirmwareRomDownUrl;
                string FirmwareRomDownSize;
                string FirmwarePrmDownUrl;
                string FirmwarePrmDownSize;
                string ParamBackupTime;
                string ParamSendTime;
                string FirmwareSendTime;
                string FirmwareUpdateTime;
                string PrinterFW_StepNumberTest;

                // Sends the printer's main firmware kind and current version, together with the
                // index, locale and serial number. Nine values come back as out parameters, each
                // encrypted.
                FWVersionInfoBarCode = wsvInstrumentPrinter.getFirmwareVerInfo(modelName,
                                                                               firmwareKind,
                                                                               firmwareIdx,
                                                                               bcPrinterFirmwareVersion,
                                                                               localeId,
                                                                               serialNumber,
                                                                               out FirmwareRomDownUrl,
                                                                               out FirmwareRomDownSize,
                                                                               out FirmwarePrmDownUrl,
                                                                               out FirmwarePrmDownSize,
                                                                               out ParamBackupTime,
                                                                               out ParamSendTime,
                                                                               out FirmwareSendTime,
                                                                               out FirmwareUpdateTime,
                                                                               out PrinterFW_StepNumberTest,
                                                                               out errorId,
                                                                               out errorMessage);

                // エラー発生時の処理-STT
                if (errorId != null)
                {
                    // An error id that cannot be decrypted gets its own message, distinct from
                    // both the maintenance case and the ordinary error id case.
                    if (!CodeCtrl.DecryNW2Param(errorId, ref bcErrorId))
                    {
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText026());
                        throw e;
                    }

                    // A match with the maintenance entry sets the shared status to maintenance.
                    // Either branch then throws, so result stays false.
                    if (bcErrorId.CompareTo((string)StringTable.DecodeText027()) == 0)
                    {
                        // メンテナンス状態にする
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText028());
                    }
                    else
                    {
                        // ファームウェア情報取得時にエラーが出力された時はエラーダイアログの表示を行う
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText029(), bcErrorId));
                    }
                    // Shared throw for both error id branches; the other out values are ignored.
                    throw e;
                }
                // エラー発生時の処理-END

                if (FWVersionInfoBarCode != null)
                {
                    // A non-null return is the ordinary case: all nine values are decrypted and
                    // stored. A null return is handled by the else branch as a special version.
                    Boolean errorFlag = false;

                    // Every decryption is attempted even after one fails, so the flag collects all
                    // failures into one error.
                    if (!CodeCtrl.DecryNW2Param(FirmwareRomDownUrl, ref Old_romUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareRomDownSize, ref Old_romSize))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwarePrmDownUrl, ref Old_prmUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwarePrmDownSize, ref Old_prmSize))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ParamBackupTime, ref Old_paramBackupTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ParamSendTime, ref Old_paramTransmitTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareSendTime, ref Old_firmwareTransmitTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareUpdateTime, ref Old_firmwareUpdateTime))
                    {
                        errorFlag = true;
                    }
                    // The step count arrives encrypted like the rest and is decrypted into
                    // PrinterFW_StepNumber for the integer conversion below.
                    if (!CodeCtrl.DecryNW2Param(PrinterFW_StepNumberTest, ref PrinterFW_StepNumber))
                    {
                        errorFlag = true;
                    }

                    // On any failed decryption the shared info is reset with the ROM error status,
                    // and none of the decrypted values are stored.
                    if (errorFlag)
                    {
                        actionInfoFirmware.InitFirmwareVersionInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText030());
                        throw e;
                    }

                    // Logs four of the returned values as they arrived from the service, using a
                    // format string from the string table.
                    wLogMessage = string.Format((string)StringTable.DecodeText036(),
                                     FirmwarePrmDownUrl,
                                     FirmwarePrmDownSize,
                                     ParamBackupTime,
                                     PrinterFW_StepNumberTest
                                     );
                    e.NtLogOut(1, wLogMessage);

                    // -サーバーから受け取った情報↓-
                    actionInfoFirmware.Old_romUrl = Old_romUrl;
                    // The eight decrypted values go into the Old_ properties of the shared info.
                    // The step count is handled separately below.
                    actionInfoFirmware.Old_romSize = Old_romSize;
                    actionInfoFirmware.Old_prmUrl = Old_prmUrl;
                    actionInfoFirmware.Old_prmSize = Old_prmSize;
                    actionInfoFirmware.Old_paramBackupTime = Old_paramBackupTime;
                    actionInfoFirmware.Old_paramTransmitTime = Old_paramTransmitTime;
                    actionInfoFirmware.Old_firmwareTransmitTime = Old_firmwareTransmitTime;
                    actionInfoFirmware.Old_firmwareUpdateTime = Old_firmwareUpdateTime;
                    // Not-special status is set after all eight values are stored.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOT_SPECIAL_ROM;

                    // Convert.ToInt32 returns 0 for a null string and throws FormatException for
                    // non-numeric text; that exception reaches the generic catch and reports an
                    // error. The values above and the status are stored before this line, so they
                    // stay in place even then.
                    if (Convert.ToInt32(PrinterFW_StepNumber) != 0)
                    {
                        // A step count of 0 leaves the shared PrinterFW_StepNumber as it was. For
                        // example, "3" stores 3, while "0" or null stores nothing.
                        actionInfoFirmware.PrinterFW_StepNumber = Convert.ToInt32(PrinterFW_StepNumber);
                    }

                    // True only on the non-special path.
                    result = true;
                }
                else  //特殊バージョンである時
                {
                    // Special version: the status and the flag are set, and nothing is decrypted
                    // or stored from the out values.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM;
                    // This flag is only set here and never cleared in this method, so a later
                    // non-special call does not reset it.
                    actionInfoFirmware.IsSpecialFWVersion = true;

                    // Returns false with no error reported, which is the one path in the four
                    // public methods where false does not follow an error.
                    result = false;
                }


            }
            catch (EllerenException mwe)
            {
                // Checked failures carry the output mode chosen before the throw, such as error
                // output or warning dialog, and are shown that way.
                mwe.NtOutwithMode();        // オリジナルの例外
            }
            catch (Exception ex)
            {
                // Foreign exceptions, including the FormatException from the step conversion, are
                // shown as an error dialog with their message.
                e.SetParameter(ex.Message);
                e.NtErrOutWithDialog();           // コンソールの例外
            }
            finally
            {
                // Exit log pairs with the entry log on every path.
                e.NtLogOut(1, (string)StringTable.DecodeText006());
            }


            // Callers must check the special-version flag or status to interpret a false result.
            return result;

        }

        /// <summary>
        /// Webサービスを使用して、ファームウェア情報を取得する
        /// </summary>
        /// <returns>
        /// true : 正常終了
        /// false : 正常終了されていない時
        /// </returns>
        public bool getFirmware()
        {
            // True both when a newer firmware is stored and when the device is already on the
            // latest one. False only after a reported error.
            bool result = false;
            // One exception object per call, used for logging, for checked failures and for
            // wrapping foreign exceptions.
            EllerenException e = new EllerenException(this.ellerenName + (string)StringTable.DecodeText031());

            try
            {

                e.NtLogOut(1, (string)StringTable.DecodeText005());

                ActionInfoFirmware actionInfoFirmware = ActionInfoFirmware.Instance;
                // Resets the shared firmware info with the ROM error status before any network
                // work, so early exits leave the reset state.
                actionInfoFirmware.InitFirmwareInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                // Webサービス取得のインスタンスを生成
                TelriVik.Firmware.elleren.elleren wsvInstrumentPrinter = invokeWebService();
                // A null proxy was already reported inside invokeWebService; this adds the
                // caller's error and ends the call.
                if (wsvInstrumentPrinter == null)
                {
                    e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText024()));
                    throw e;
                }

                // Offline is reported as a localized warning dialog rather than as error output.
                if (RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    e.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString((string)StringTable.DecodeText025()));
                    throw e;
                }



                // Webサービスメソッドを呼び出して結果を取得

                string New_romVersion = null;	//新：ROMファームウェアのバージョン
                string ModelName = null;           // プリンタの製品型名
                string New_versionTitle = null;	//新：バージョン名称

                string New_romUrl = null;		//新：ROMファームウェア格納URL
                string New_romSize = null;		//新：ROMファームウェア格納サイズ

                string New_prmUrl = null;		//新：PRMファームウェア格納URL
                string New_prmSize = null;		//新：PRMファームウェア格納サイズ

                string New_converterUrl = null;    // 新：変換プログラム格納URL
                string New_converterSize = null;   // 新：変換プログラム格納サイズ
                string New_converterReqMaxVersion = null;   // 新：プリンタFW最新のアップデートに必要な変換プログラム最大バージョン

                string New_paramBackupTime = null;		//新：機器設定情報のバックアップにかかる時間
                string New_paramTransmitTime = null;		//新：機器設定情報の送信にかかる時間
                string New_firmwareTransmitTime = null;	//新：ファームウェアデータの送信にかかる時間
                string New_firmwareUpdateTime = null;		//新：基板側のファームウェアデータ更新にかかる時間

                string New_DownReqVersion = null;	//新：ダウンロード必須バージョン

                string New_infoUrl = null;			//新：説明HTML格納URL

                string New_latestVersion = null;		//新：ダウンロード最新バージョン

                string bcErrorId = null;

                // Unlike getFirmwareVerInfo, the return value here is decrypted and becomes the
                // new ROM version.
                string FWVersionInfoBarCode = null;
                // Raw encrypted values filled by the service's out parameters. Each one has a
                // plain counterpart among the locals declared above.
                string ModelNameString;
                string Newer_versionTitle;
                string FirmwareRomDownUrl;
                string FirmwareRomDownSize;
                string FirmwarePrmDownUrl;
                string FirmwarePrmDownSize;
                string FirmwareConverterDownUrl;
                string FirmwareConverterDownSize;
                string FirmwareConverterReqMaxVersion;
                string ParamBackupTime;
                string ParamSendTime;
                string FirmwareSendTime;
                string FirmwareUpdateTime;
                string FWDownReqVersion;
                string FWinfoUrl;
                string FWlatestVersion;

                // Sends the main firmware kind and the current printer firmware version.
                // getIFFirmware calls the same service method with the secondary kind and the
                // secondary firmware version instead.
                FWVersionInfoBarCode = wsvInstrumentPrinter.getFirmware(modelName,
                                                                       firmwareKind,
                                                                       firmwareIdx,
                                                                       bcPrinterFirmwareVersion,
                                                                       localeId,
                                                                       serialNumber,
                                                                       out ModelNameString,
                                                                       out Newer_versionTitle,
                                                                       out FirmwareRomDownUrl,
                                                                       out FirmwareRomDownSize,
                                                                       out FirmwarePrmDownUrl,
                                                                       out FirmwarePrmDownSize,
                                                                       out FirmwareConverterDownUrl,
                                                                       out FirmwareConverterDownSize,
                                                                       out FirmwareConverterReqMaxVersion,
                                                                       out ParamBackupTime,
                                                                       out ParamSendTime,
                                                                       out FirmwareSendTime,
                                                                       out FirmwareUpdateTime,
                                                                       out FWDownReqVersion,
                                                                       out FWinfoUrl,
                                                                       out FWlatestVersion,
                                                                       out errorId,
                                                                       out errorMessage);

                // エラー発生時の処理-STT
                if (errorId != null)
                {
                    // A non-null errorId ends the call. An undecryptable id gets its own message
                    // before any comparison is made.
                    if (!CodeCtrl.DecryNW2Param(errorId, ref bcErrorId))
                    {
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText026());
                        throw e;
                    }

                    // The maintenance id sets the maintenance status first; every error id still
                    // leads to the throw below.
                    if (bcErrorId.CompareTo((string)StringTable.DecodeText027()) == 0)
                    {
                        // メンテナンス状態にする
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText028());
                    }
                    else
                    {
                        // ファームウェア情報取得時にエラーが出力された時はエラーダイアログの表示を行う
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText029(), bcErrorId));
                    }
                    // Shared throw for both branches; no returned value is stored.
                    throw e;
                }
                // エラー発生時の処理-END

                if (FWVersionInfoBarCode != null)
                {
                    // A null return is not an error: it takes the else branch and marks the device
                    // as already on the latest version.
                    Boolean errorFlag = false;

                    // The return value is decrypted as the new ROM version, using the same
                    // accumulate-then-check pattern as the other fields.
                    if (!CodeCtrl.DecryNW2Param(FWVersionInfoBarCode, ref New_romVersion))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ModelNameString, ref ModelName))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(Newer_versionTitle, ref New_versionTitle))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareRomDownUrl, ref New_romUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareRomDownSize, ref New_romSize))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwarePrmDownUrl, ref New_prmUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwarePrmDownSize, ref New_prmSize))
                    {
                        errorFlag = true;
                    }
                    // 変換プログラムがない時はエラーとしない
                    if (!CodeCtrl.DecryNW2Param(FirmwareConverterDownUrl, ref New_converterUrl) && FirmwareConverterDownUrl != null)
                    {
                        // The three converter fields only count as failures when the raw value is
                        // non-null. For example, a null FirmwareConverterDownUrl whose decryption
                        // returns false leaves errorFlag unchanged.
                        errorFlag = true;
                    }
                    // Same rule for the converter size: an absent value is accepted, and a present
                    // one that fails to decrypt sets the flag.
                    if (!CodeCtrl.DecryNW2Param(FirmwareConverterDownSize, ref New_converterSize) && FirmwareConverterDownSize != null)
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareConverterReqMaxVersion, ref New_converterReqMaxVersion) && FirmwareConverterReqMaxVersion != null)
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ParamBackupTime, ref New_paramBackupTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ParamSendTime, ref New_paramTransmitTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareSendTime, ref New_firmwareTransmitTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareUpdateTime, ref New_firmwareUpdateTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FWDownReqVersion, ref New_DownReqVersion))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FWinfoUrl, ref New_infoUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FWlatestVersion, ref New_latestVersion))
                    {
                        errorFlag = true;
                    }
                    // Any failure among the seventeen decryptions stops the call before anything
                    // is stored in the shared info.
                    if (errorFlag)
                    {
                        // Resets the shared version info with the ROM error status, then reports a
                        // single decryption error.
                        actionInfoFirmware.InitFirmwareVersionInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText030());
                        throw e;
                    }

                    // -サーバーから受け取った情報↓-
                    actionInfoFirmware.New_romVersion = New_romVersion;
                    // All decrypted values are copied into the shared info. When the service sends
                    // no converter, the three converter properties receive the locals' null
                    // starting values unless the decryption call wrote to them.
                    actionInfoFirmware.ModelName = ModelName;
                    actionInfoFirmware.New_versionTitle = New_versionTitle;
                    actionInfoFirmware.New_romUrl = New_romUrl;
                    actionInfoFirmware.New_romSize = New_romSize;
                    actionInfoFirmware.New_prmUrl = New_prmUrl;
                    actionInfoFirmware.New_prmSize = New_prmSize;
                    actionInfoFirmware.New_converterUrl = New_converterUrl;
                    actionInfoFirmware.New_converterSize = New_converterSize;
                    actionInfoFirmware.New_converterReqMaxVersion = New_converterReqMaxVersion;
                    actionInfoFirmware.New_paramBackupTime = New_paramBackupTime;
                    actionInfoFirmware.paramTransmitTime = New_paramTransmitTime;
                    actionInfoFirmware.New_firmwareTransmitTime = New_firmwareTransmitTime;
                    actionInfoFirmware.New_firmwareUpdateTime = New_firmwareUpdateTime;
                    actionInfoFirmware.New_DownReqVersion = New_DownReqVersion;
                    actionInfoFirmware.New_infoUrl = New_infoUrl;
                    actionInfoFirmware.New_latestVersion = New_latestVersion;
                    // The status is set last, after every value is in place.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;
                }
                else  //最新バージョンである時
                {
                    // A null return means no newer firmware. The status says so and the
                    // latest-version flag is raised.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM;
                    // This flag is shared with getIFFirmware, which sets the same flag for the
                    // secondary firmware.
                    actionInfoFirmware.IsLatestFWVersion = true;
                }

                // Reached on both the update-found and the latest-version paths.
                result = true;
            }
            catch (EllerenException mwe)
            {
                // Checked failures are shown in the mode set before the throw.
                mwe.NtOutwithMode();        // オリジナルの例外
            }
            catch (Exception ex)
            {
                // Foreign exceptions, such as web faults, are wrapped with their message and shown
                // as an error dialog.
                e.SetParameter(ex.Message);
                e.NtErrOutWithDialog();           // コンソールの例外
            }
            finally
            {
                // Exit log written whatever the outcome.
                e.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            // A true result does not mean an update exists; the status tells which case applied.
            return result;
        }

        /// <summary>
        /// Webサービスを使用して、相乗りファームウェア情報を取得する
        /// </summary>
        /// <returns>
        /// true : 正常終了
        /// false : 正常終了されていない時
        /// </returns>
        public bool getIFFirmware()
        {
            // Same contract as getFirmware: true for both update found and already latest, false
            // only after a reported error.
            bool result = false;
            // Built with its own method text so its reports can be told apart from getFirmware's.
            EllerenException e = new EllerenException(this.ellerenName + (string)StringTable.DecodeText023());

            try
            {

                e.NtLogOut(1, (string)StringTable.DecodeText005());

                ActionInfoFirmware actionInfoFirmware = ActionInfoFirmware.Instance;
                // Resets the shared firmware info with the ROM error status, the same reset
                // getFirmware performs.
                actionInfoFirmware.InitFirmwareInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                // Webサービス取得のインスタンスを生成
                TelriVik.Firmware.elleren.elleren wsvInstrumentPrinter = invokeWebService();
                // invokeWebService has already reported the failure; this adds the caller's error.
                if (wsvInstrumentPrinter == null)
                {
                    e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText024()));
                    throw e;
                }

                // Offline is a localized warning dialog, like in the other methods.
                if (RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    e.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString((string)StringTable.DecodeText025()));
                    throw e;
                }



                // Webサービスメソッドを呼び出して結果を取得

                string New_romVersion = null;	//新：ROMファームウェアのバージョン
                string ModelName = null;           // プリンタの製品型名
                string New_versionTitle = null;	//新：バージョン名称

                string New_romUrl = null;		//新：ROMファームウェア格納URL
                string New_romSize = null;		//新：ROMファームウェア格納サイズ

                string New_prmUrl = null;		//新：PRMファームウェア格納URL
                string New_prmSize = null;		//新：PRMファームウェア格納サイズ

                string New_converterUrl = null;    // 新：変換プログラム格納URL
                string New_converterSize = null;   // 新：変換プログラム格納サイズ
                string New_converterReqMaxVersion = null;   // 新：プリンタFW最新のアップデートに必要な変換プログラム最大バージョン

                string New_paramBackupTime = null;		//新：機器設定情報のバックアップにかかる時間
                string New_paramTransmitTime = null;		//新：機器設定情報の送信にかかる時間
                string New_firmwareTransmitTime = null;	//新：ファームウェアデータの送信にかかる時間
                string New_firmwareUpdateTime = null;		//新：基板側のファームウェアデータ更新にかかる時間

                string New_infoUrl = null;			//新：説明HTML格納URL

                string New_latestVersion = null;		//新：ダウンロード最新バージョン

                string bcErrorId = null;

                // A null return from the service means the secondary firmware is already at the
                // latest version.
                string FWVersionInfoBarCode = null;
                // Raw out values, the same set getFirmware receives. FWDownReqVersion is filled by
                // the call but not decrypted or stored in this method.
                string ModelNameString;
                string Newer_versionTitle;
                string FirmwareRomDownUrl;
                string FirmwareRomDownSize;
                string FirmwarePrmDownUrl;
                string FirmwarePrmDownSize;
                string FirmwareConverterDownUrl;
                string FirmwareConverterDownSize;
                string FirmwareConverterReqMaxVersion;
                string ParamBackupTime;
                string ParamSendTime;
                string FirmwareSendTime;
                string FirmwareUpdateTime;
                string FWDownReqVersion;
                string FWinfoUrl;
                string FWlatestVersion;

                FWVersionInfoBarCode = wsvInstrumentPrinter.getFirmware(modelName,
                                                                       productKind,
                                                                       firmwareIdx,
                                                                       bcPrinterSynFirmwareVersion,
                                                                       localeId,
                                                                       serialNumber,
                                                                       out ModelNameString,
                                                                       out Newer_versionTitle,
                                                                       out FirmwareRomDownUrl,
                                                                       out FirmwareRomDownSize,
                                                                       out FirmwarePrmDownUrl,
                                                                       out FirmwarePrmDownSize,
                                                                       out FirmwareConverterDownUrl,
                                                                       out FirmwareConverterDownSize,
                                                                       out FirmwareConverterReqMaxVersion,
                                                                       out ParamBackupTime,
                                                                       out ParamSendTime,
                                                                       out FirmwareSendTime,
                                                                       out FirmwareUpdateTime,
                                                                       out FWDownReqVersion,
                                                                       out FWinfoUrl,
                                                                       out FWlatestVersion,
                                                                       out errorId,
                                                                       out errorMessage);

                // エラー発生時の処理-STT
                if (errorId != null)
                {
                    // An error id that cannot be decrypted ends the call with its own message.
                    if (!CodeCtrl.DecryNW2Param(errorId, ref bcErrorId))
                    {
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText026());
                        throw e;
                    }

                    // The maintenance id sets the maintenance status; every error id path throws
                    // afterwards.
                    if (bcErrorId.CompareTo((string)StringTable.DecodeText027()) == 0)
                    {
                        // メンテナンス状態にする
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText028());
                    }
                    else
                    {
                        // ファームウェア情報取得時にエラーが出力された時はエラーダイアログの表示を行う
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, string.Format((string)StringTable.DecodeText029(), bcErrorId));
                    }
                    throw e;
                }
                // エラー発生時の処理-END

                if (FWVersionInfoBarCode != null)
                {
                    // Non-null return: decrypt and store. Null return: the else branch marks the
                    // latest version.
                    Boolean errorFlag = false;

                    // Each decryption is attempted and failures are collected, so several bad
                    // fields give one error.
                    if (!CodeCtrl.DecryNW2Param(FWVersionInfoBarCode, ref New_romVersion))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ModelNameString, ref ModelName))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(Newer_versionTitle, ref New_versionTitle))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareRomDownUrl, ref New_romUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareRomDownSize, ref New_romSize))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwarePrmDownUrl, ref New_prmUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwarePrmDownSize, ref New_prmSize))
                    {
                        errorFlag = true;
                    }
                    // 変換プログラムがない時はエラーとしない
                    if (!CodeCtrl.DecryNW2Param(FirmwareConverterDownUrl, ref New_converterUrl) && FirmwareConverterDownUrl != null)
                    {
                        errorFlag = true;
                    }
                    // As in getFirmware, a missing converter is accepted: only a non-null value
                    // that fails to decrypt sets the flag.
                    if (!CodeCtrl.DecryNW2Param(FirmwareConverterDownSize, ref New_converterSize) && FirmwareConverterDownSize != null)
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareConverterReqMaxVersion, ref New_converterReqMaxVersion) && FirmwareConverterReqMaxVersion != null)
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ParamBackupTime, ref New_paramBackupTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(ParamSendTime, ref New_paramTransmitTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareSendTime, ref New_firmwareTransmitTime))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FirmwareUpdateTime, ref New_firmwareUpdateTime))
                    {
                        errorFlag = true;
                    }
                    // The list skips the download-required version, so sixteen values are checked
                    // here against seventeen in getFirmware.
                    if (!CodeCtrl.DecryNW2Param(FWinfoUrl, ref New_infoUrl))
                    {
                        errorFlag = true;
                    }
                    if (!CodeCtrl.DecryNW2Param(FWlatestVersion, ref New_latestVersion))
                    {
                        errorFlag = true;
                    }
                    // On any failure nothing is stored; the shared info is reset with the ROM
                    // error status and one error is reported.
                    if (errorFlag)
                    {
                        actionInfoFirmware.InitFirmwareVersionInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText030());
                        throw e;
                    }

                    // -サーバーから受け取った情報↓-
                    actionInfoFirmware.New_romVersion = New_romVersion;
                    // The values go into the same New_ properties that getFirmware fills, so
                    // running one method after the other replaces the earlier results.
                    actionInfoFirmware.ModelName = ModelName;
                    actionInfoFirmware.New_versionTitle = New_versionTitle;
                    actionInfoFirmware.New_romUrl = New_romUrl;
                    actionInfoFirmware.New_romSize = New_romSize;
                    actionInfoFirmware.New_prmUrl = New_prmUrl;
                    actionInfoFirmware.New_prmSize = New_prmSize;
                    actionInfoFirmware.New_converterUrl = New_converterUrl;
                    actionInfoFirmware.New_converterSize = New_converterSize;
                    actionInfoFirmware.New_converterReqMaxVersion = New_converterReqMaxVersion;
                    actionInfoFirmware.New_paramBackupTime = New_paramBackupTime;
                    actionInfoFirmware.paramTransmitTime = New_paramTransmitTime;
                    actionInfoFirmware.New_firmwareTransmitTime = New_firmwareTransmitTime;
                    actionInfoFirmware.New_firmwareUpdateTime = New_firmwareUpdateTime;
                    actionInfoFirmware.New_infoUrl = New_infoUrl;
                    actionInfoFirmware.New_latestVersion = New_latestVersion;
                    // The secondary firmware has its own exists status, which lets readers tell
                    // this result from getFirmware's.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM;
                }
                else  //最新バージョンである時
                {
                    // The latest case also has its own status for the secondary firmware.
                    actionInfoFirmware.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_IFROM;
                    // Shares the latest-version flag with getFirmware.
                    actionInfoFirmware.IsLatestFWVersion = true;
                }

                // True on both the stored and the latest paths.
                result = true;
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();        // オリジナルの例外
            }
            catch (Exception ex)
            {
                e.SetParameter(ex.Message);
                e.NtErrOutWithDialog();           // コンソールの例外
            }
            finally
            {
                e.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            // Callers read the status to learn which outcome applied.
            return result;
        }
        #endregion


        #region プロパティ

        /// <summary>
        /// Sent as the locale argument by every service call in this class.
        /// </summary>
        public string propLocaleID
        {
            set { this.localeId = value; }
            get { return this.localeId; }
        }

        /// <summary>
        /// Sent by getFirmwareVerInfo, getFirmware and getIFFirmware; getSoftware does not send it.
        /// </summary>
        public string propSerialNumber
        {
            set { this.serialNumber = value; }
            get { return this.serialNumber; }
        }

        /// <summary>
        /// Used only by getSoftware as its first request argument.
        /// </summary>
        public string propProductNo
        {
            set { this.productNo = value; }
            get { return this.productNo; }
        }

        /// <summary>
        /// Stored as chkFirmware and sent only by getSoftware, as its second argument.
        /// </summary>
        public string propfwupVersion
        {
            set { this.chkFirmware = value; }
            get { return this.chkFirmware; }
        }

        /// <summary>
        /// Model name sent by getFirmwareVerInfo, getFirmware and getIFFirmware.
        /// </summary>
        public string PrinterModelName
        {
            set { this.modelName = value; }
            get { return this.modelName; }
        }

        /// <summary>
        /// Main firmware kind, sent by getFirmwareVerInfo and getFirmware.
        /// </summary>
        public string mainfirmwareKind
        {
            set { this.firmwareKind = value; }
            get { return this.firmwareKind; }
        }

        /// <summary>
        /// Backs productKind, which only getIFFirmware sends, in the slot where getFirmware sends
        /// the main kind.
        /// </summary>
        public string secondfirmwareKind
        {
            set { this.productKind = value; }
            get { return this.productKind; }
        }

        /// <summary>
        /// Index sent by the three firmware methods, unchanged.
        /// </summary>
        public string firmwareIndex
        {
            set { this.firmwareIdx = value; }
            get { return this.firmwareIdx; }
        }

        /// <summary>
        /// Current version sent by getFirmwareVerInfo and getFirmware; getFirmwareVerInfo also
        /// writes it to the request log.
        /// </summary>
        public string PrinterFWVersion
        {
            set { this.bcPrinterFirmwareVersion = value; }
            get { return this.bcPrinterFirmwareVersion; }
        }

        /// <summary>
        /// プリンタ相乗りFWバージョン
        /// </summary>
        public string PrinterIFFWVersion
        {
            // Sent only by getIFFirmware, in the version slot of the same service method.
            set { this.bcPrinterSynFirmwareVersion = value; }
            get { return this.bcPrinterSynFirmwareVersion; }
        }

        /// <summary>
        /// Overwritten through the out parameter of every service call, so a value set here before
        /// a call has no effect on it. It holds the still-encrypted id from the last call.
        /// </summary>
        public string propErrorID
        {
            set { this.errorId = value; }
            get { return this.errorId; }
        }

        /// <summary>
        /// Also overwritten by every service call; it holds the last message the service returned,
        /// as received.
        /// </summary>
        public string propErrorMessage
        {
            set { this.errorMessage = value; }
            get { return this.errorMessage; }
        }
        #endregion

        #region プライベート

        /// <summary>
        /// Webサービスのプロキシクラスのインスタンスを生成する
        /// </summary>
        /// <returns>
        /// プロキシクラスのインスタンス(生成できない時はnull)
        /// </returns>
        private TelriVik.Firmware.elleren.elleren invokeWebService()
        {
            // Has no entry log, but its finally block still writes an exit line, so each proxy
            // attempt adds one log line.
            EllerenException e = new EllerenException(this.ellerenName + (string)StringTable.DecodeText021());

            try
            {
                // プロキシクラスのインスタンスを保持
                TelriVik.Firmware.elleren.elleren wsvInstrumentPrinter = new TelriVik.Firmware.elleren.elleren();
                // A failed cast here is caught by the generic handler and ends in a null return.
                XmlParamProxy xpp = (XmlParamProxy)InitData.Instance.ParamProxyInstance;
                // When proxy use is off, the proxy object is returned without a Proxy assignment.
                if (xpp.propUse)
                {
                    // The cast to System.Net.WebProxy assumes GetProxyInfo returns that type; any
                    // other type raises InvalidCastException and ends in a null return.
                    System.Net.WebProxy proxy = (System.Net.WebProxy)xpp.GetProxyInfo();
                    if(proxy == null)
                    {
                        // A null proxy while proxy use is on is treated as a failure; the caller
                        // then sees null.
                        e.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText022());
                        throw e;
                    }
                    // The proxy is applied to the service object before it is returned, so every
                    // later service call goes through it.
                    wsvInstrumentPrinter.Proxy = proxy;

                }

                //-プロキシクラスのインスタンスを返す-
                return wsvInstrumentPrinter;

            }
            catch (EllerenException mwe)
            {
                // Checked failures are shown in their chosen mode, and the method then falls
                // through to return null.
                mwe.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other exception, for example from constructing the proxy class, is shown as
                // an error dialog, followed by a null return.
                e.SetParameter(ex.Message);
                e.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on both the success and failure paths, after a successful return value has
                // been decided.
                e.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            // Reached only after a caught failure. Each caller treats null as an error and reports
            // it again.
            return null;
        }
        #endregion
    }
}
