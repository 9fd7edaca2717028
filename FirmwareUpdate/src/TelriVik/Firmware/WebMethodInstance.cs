/*
 * Queries a SOAP service for newer printer software, main firmware or interface firmware, decrypts
 * every returned field and writes the results and a status value into the shared
 * ActionInfoFirmware singleton for later steps. Each public query follows one path: reset its part
 * of ActionInfoFirmware to an error status, build the client through NTCreateEllerenInstance, check
 * the network, call the service, and turn any returned error ID into a reported EllerenException.
 * Only after that does it decrypt all fields, and it stores them only if every one decrypts. The
 * constructor sets only the URL, so callers must set the request properties first. Errors are
 * reported inside each method, and the caller sees them only as a false return.
 */
using System;
using System.Windows.Forms;
using System.Net;
using RenteLio.Code;
using RenteLio.Initialize;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.XmlParam.EllerenProxy;
using TelriVik.Firmware.elleren;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Holds the request parameters for one printer as plain fields set through the properties,
    /// plus the error ID and message from the last service call. Each query resets the part of
    /// ActionInfoFirmware it owns before working, so the results of one query do not depend on an
    /// earlier one.
    /// </summary>
    public class WebMethodInstance
    {
        /// <summary>
        /// Set once in the constructor and used here only as the prefix of each EllerenException
        /// context text; the client built in NTCreateEllerenInstance is not given this value.
        /// </summary>
        string url;

        /// <summary>
        /// Request inputs sent to the service exactly as stored; none is checked for null or empty
        /// before a call. getSoftware reads productNumber, fwupVersion and localeId, and the
        /// firmware queries read the rest together with localeId.
        /// </summary>
        string productNumber;
        string serialNumber;
        string localeId;
        string fwupVersion;
        string modelName;
        /// <summary>
        /// _mainfirmwareKind goes with printerFWVersion in getFirmwareVerInfo, getFirmware and
        /// checkFirmware; _secondfirmwareKind goes with printerIFFWVersion only in getIFFirmware.
        /// </summary>
        string _mainfirmwareKind;
        string _secondfirmwareKind;
        /// <summary>
        /// Sent unchanged by all four firmware queries; getSoftware does not use it.
        /// </summary>
        string _firmwareIndex;
        /// <summary>
        /// printerFWVersion describes the main firmware currently in the printer;
        /// printerIFFWVersion is the interface firmware counterpart sent only by getIFFirmware.
        /// </summary>
        string printerFWVersion;
        string printerIFFWVersion;

        /// <summary>
        /// WebMethod結果（エラーID格納用）
        /// </summary>
        string errorID;

        /// <summary>
        /// WebMethod結果（エラーメッセージ格納用）
        /// </summary>
        string errorMessage;


        /// <summary>
        /// Only the URL text is loaded here; every request field stays null until its property is
        /// set.
        /// </summary>
        public WebMethodInstance()
        {
            url = (string)StringTable.DecodeSegment267();
        }

        /// <summary>
        /// Looks up program software by product number, keeps only the last entry of the returned
        /// arrays and stores its decrypted details through SetDownloadInfo. Returns true when the
        /// query completes, whether or not software exists; returns false after any reported error,
        /// leaving the program info at the error status set at the start.
        /// </summary>
        public bool getSoftware()
        {
            // Turns true only on the last line of the try block, so every thrown path returns
            // false.
            bool rtnStatus = false;

            bool result;
            string[] FirmwareVer;
            string[] FirmwareUrl;
            string[] FirmwareSize;
            string[] ParameterUrl;
            string[] ParameterSize;
            string[] UpdateTime;

            string firmwareversion = null;
            string RomUrl = null;
            string RomSize = null;
            string PrmUrl = null;
            string PrmSize = null;
            string UpdateTimeFirmware = null;
            string message = null;
            string sslErrorID = null;

            // Created before the try so the finally log and the general catch can use it on every
            // path. Its context is the URL plus a StringTable suffix that differs per query, so a
            // report shows which query failed.
            RenteLio.EllerenExcept.EllerenException outExp =
                new RenteLio.EllerenExcept.EllerenException(url + (string)StringTable.DecodeSegment266());

            // Each failure inside sets a mode and a message on outExp and throws it, so all
            // expected errors are reported through the EllerenException catch below.
            try
            {
                // Opening log entry; the matching closing entry is written in finally.
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // Resetting to the error status first means any early exit leaves the program info
                // marked as failed. Only the maintenance branch and the success paths overwrite
                // this status.
                ActionInfoFirmware.Instance.InitProgramDownloadInfo
                    (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG);

                // NTCreateEllerenInstance has already reported its own failure when it returns null;
                // this adds a second error report so that the query stops and returns false.
                elleren.elleren elleren = NTCreateEllerenInstance();
                if (elleren == null)
                {
                    message = String.Format((string)StringTable.DecodeSegment254(), new object[0]);
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                    throw outExp;
                }
                // ネットワーク状態判定
                if (WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    // A missing network uses the warning-dialog mode with a localized message
                    // instead of the error-output mode, and the service is never called.
                    outExp.SetParameter(
                        EllerenException.OUT_MODE_WARNDIALG,
                        PropLocalize.propMessage.getString((string)StringTable.DecodeSegment086()));
                    throw outExp;
                }


                // The service fills six parallel arrays plus the errorID and errorMessage fields.
                // These fields are overwritten by every query, so propErrorID only shows the
                // latest call.
                FirmwareVer = elleren.getSoftware(
                    productNumber,
                    fwupVersion, localeId,
                    out FirmwareUrl,
                    out FirmwareSize,
                    out ParameterUrl,
                    out ParameterSize,
                    out UpdateTime, out errorID, out errorMessage);

                // A non-null errorID means the server refused the request. The ID arrives
                // encrypted, and if it cannot be decrypted a generic message is reported because
                // the code is unknown.
                if (errorID != null)
                {
                    if (CodeCtrl.DecryNW2Param(errorID, ref sslErrorID) == false)
                    {
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment255());
                        throw outExp;
                    }

                    // String.CompareTo returns 0 on a match with the one StringTable code that
                    // sets the MAINTENANC status. Any other code becomes the first format argument
                    // of the general error message.
                    if (sslErrorID.CompareTo((string)StringTable.DecodeSegment256()) == 0)
                    {
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment257());
                    }
                    else
                    {
                        message = String.Format((string)StringTable.DecodeSegment258(), sslErrorID);
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                    }
                    // Both branches throw, so none of the returned arrays is read when errorID is
                    // set.
                    throw outExp;
                }

                // Only the last entry is used. With three versions returned, index
                // FirmwareVer.Length - 1 = 2 is read from every array, so each other array must be
                // at least as long as FirmwareVer or indexing throws into the general catch. A
                // null FirmwareVer also throws here; an empty one means no software, not an error.
                if (FirmwareVer.Length > 0)
                {
                    // result collects decryption failures, so true means failure. All six values
                    // are tried even after one fails, and a single failure rejects the whole set.
                    result = false;
                    if (CodeCtrl.DecryNW2Param(FirmwareVer[FirmwareVer.Length - 1], ref firmwareversion) == false)
                    {
                        result = true;
                    }

                    if (CodeCtrl.DecryNW2Param(FirmwareUrl[FirmwareVer.Length - 1], ref RomUrl) == false)
                    {
                        result = true;
                    }

                    if (CodeCtrl.DecryNW2Param(FirmwareSize[FirmwareVer.Length - 1], ref RomSize) == false)
                    {
                        result = true;
                    }

                    if (CodeCtrl.DecryNW2Param(ParameterUrl[FirmwareVer.Length - 1], ref PrmUrl) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(ParameterSize[FirmwareVer.Length - 1], ref PrmSize) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(UpdateTime[FirmwareVer.Length - 1], ref UpdateTimeFirmware) == false)
                    {
                        result = true;
                    }


                    // Any failure resets the program info again and reports an error;
                    // SetDownloadInfo is not reached, so no partly decrypted set is stored.
                    if (result == true)
                    {
                        ActionInfoFirmware.Instance.InitProgramDownloadInfo
                        (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG);
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment259());
                        throw outExp;
                    }
                    // All six decrypted values are stored in one call before the status changes to
                    // EXIST_PRG, so a reader that sees that status finds the data already set.
                    ActionInfoFirmware.Instance.SetDownloadInfo
                        (
                            firmwareversion,
                            RomUrl, RomSize, PrmUrl, PrmSize, UpdateTimeFirmware
                            );
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG;
                }
                else
                {
                    // An empty array means no software is offered; the status becomes NONE_PRG and
                    // the method still returns true.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG;
                }
                // Reached only when nothing was thrown, so true means the query finished, not that
                // software exists.
                rtnStatus = true;

            }
            catch (RenteLio.EllerenExcept.EllerenException mWsExcept)
            {
                // NtOutwithMode reports the exception in the mode set before the throw, either
                // error output or warning dialog.
                mWsExcept.NtOutwithMode();

            }
            catch (Exception mWsExcept)
            {
                // Any other exception, such as a SOAP or transport failure or an index error on
                // the arrays, has its message copied into outExp and is shown as an error dialog;
                // rtnStatus stays false.
                outExp.SetParameter(mWsExcept.Message);
                outExp.NtErrOutWithDialog();

            }
            finally
            {
                // Runs on every path, after either catch, so the closing log entry always follows
                // the opening one.
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            
            return rtnStatus;
        }

        /// <summary>
        /// Asks the service about the main firmware already in the printer and stores the decrypted
        /// details as the Old_ values and the step number. A null version from the service marks
        /// the firmware as special: the SPECIAL_ROM status and IsSpecialFWVersion are set and the
        /// method returns false, although no error is reported.
        /// </summary>
        public bool getFirmwareVerInfo()
        {
            bool rtnStatus = false;
            // true means at least one decryption failed, as in the other queries.
            bool result;

            string firmwareversion = null;
            string romUrl = null;
            string romSize = null;
            string prmUrl = null;
            string prmSize = null;
            string paramBackupTime = null;
            string paramTransmitTime = null;
            string firmwareTransmitTime = null;
            string firmwareUpdateTime = null;
            string PrinterFW_StepNumber = null;
            string oldRomUrl = null;
            string oldRomSize = null;
            string oldPrmUrl = null;
            string oldPrmSize = null;
            string oldParamBackupTime = null;
            string oldParamTransmitTime = null;
            string oldFirmwareTransmitTime = null;
            string oldFirmwareUpdateTime = null;
            string stepNumber = null;
            string message = null;
            string sslErrorID = null;

            RenteLio.EllerenExcept.EllerenException outExp =
                new RenteLio.EllerenExcept.EllerenException(url + (string)StringTable.DecodeSegment261());

            try
            {
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // Resets the version info to ERROR_ROM, so a failed query leaves that status
                // unless the maintenance branch replaces it.
                ActionInfoFirmware.Instance.InitFirmwareVersionInfo
                    (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                elleren.elleren elleren = NTCreateEllerenInstance();
                if (elleren == null)
                {
                    message = String.Format((string)StringTable.DecodeSegment254(), new object[0]);
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                    throw outExp;
                }

                // Records the request values modelName, _mainfirmwareKind, printerFWVersion and
                // localeId between StringTable pieces; a null field is concatenated as empty text.
                string strLog = (string)StringTable.DecodeSegment262() + modelName + (string)StringTable.DecodeSegment263() + _mainfirmwareKind +
                    (string)StringTable.DecodeSegment263() + printerFWVersion + (string)StringTable.DecodeSegment263() + localeId + (string)StringTable.DecodeSegment264();
                // Logged before the network check, so the request is recorded even when the
                // service is never called.
                outExp.NtLogOut(1, strLog);

                // ネットワーク状態判定
                if (WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    outExp.SetParameter(
                        EllerenException.OUT_MODE_WARNDIALG,
                        PropLocalize.propMessage.getString((string)StringTable.DecodeSegment086()));
                    throw outExp;
                }

                // Cleared before the call; if the call throws, the value stays null and is not
                // used.
                firmwareversion = null;

                // The returned version is only tested for null and is never decrypted; the nine
                // out values arrive encrypted and are decrypted below.
                firmwareversion = elleren.getFirmwareVerInfo(
                    this.modelName,
                    this._mainfirmwareKind,
                    this._firmwareIndex,
                    this.printerFWVersion,
                    this.localeId,
                    this.serialNumber,
                    out romUrl,
                    out romSize,
                    out prmUrl,
                    out prmSize,
                    out paramBackupTime,
                    out paramTransmitTime,
                    out firmwareTransmitTime,
                    out firmwareUpdateTime,
                    out PrinterFW_StepNumber,
                    out errorID,
                    out errorMessage
                    );

                // Same error-ID handling as the other queries; the MAINTENANC status survives
                // because the catch does not reset it.
                if (errorID != null)
                {
                    if (CodeCtrl.DecryNW2Param(errorID, ref sslErrorID) == false)
                    {
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment255());
                        throw outExp;
                    }

                    if (sslErrorID.CompareTo((string)StringTable.DecodeSegment256()) == 0)
                    {
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;

                            outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment257());
                    }
                    else
                    {
                        message = String.Format((string)StringTable.DecodeSegment258(), sslErrorID);
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                    }
                    throw outExp;

                }

                // A non-null version means the server recognised the installed firmware. All nine
                // outputs, including the step number, must decrypt or the set is rejected.
                if (firmwareversion != null)
                {

                    result = false;
                    if (CodeCtrl.DecryNW2Param(romUrl, ref oldRomUrl) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(romSize, ref oldRomSize) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(prmUrl, ref oldPrmUrl) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(prmSize, ref oldPrmSize) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(paramBackupTime, ref oldParamBackupTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(paramTransmitTime, ref oldParamTransmitTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(firmwareTransmitTime, ref oldFirmwareTransmitTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(firmwareUpdateTime, ref oldFirmwareUpdateTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(PrinterFW_StepNumber, ref stepNumber) == false)
                    {
                        result = true;
                    }


                    // Resets the version info again before reporting; none of the Old_ values has
                    // been written yet at this point.
                    if (result == true)
                    {
                        ActionInfoFirmware.Instance.InitFirmwareVersionInfo
                            (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment259());
                        throw outExp;
                    }

                    // The format arguments are the values exactly as returned by the service, not
                    // the decrypted copies.
                    message = String.Format((string)StringTable.DecodeSegment265(),
                        new object[] { prmUrl, prmSize, paramBackupTime, PrinterFW_StepNumber });
                    outExp.NtLogOut(1, message);

                    // The decrypted values become the Old_ fields; the step number is handled
                    // separately below because it needs a conversion.
                    ActionInfoFirmware.Instance.Old_romUrl = oldRomUrl;
                    ActionInfoFirmware.Instance.Old_romSize = oldRomSize;
                    ActionInfoFirmware.Instance.Old_prmUrl = oldPrmUrl;
                    ActionInfoFirmware.Instance.Old_prmSize = oldPrmSize;
                    ActionInfoFirmware.Instance.Old_paramBackupTime = oldParamBackupTime;
                    ActionInfoFirmware.Instance.Old_paramTransmitTime = oldParamTransmitTime;
                    ActionInfoFirmware.Instance.Old_firmwareTransmitTime = oldFirmwareTransmitTime;
                    ActionInfoFirmware.Instance.Old_firmwareUpdateTime = oldFirmwareUpdateTime;

                    // The status is set before the step number is converted. A non-numeric step
                    // number makes Convert.ToInt32 throw FormatException into the general catch,
                    // which leaves this status in place and returns false.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOT_SPECIAL_ROM;
                    // Convert.ToInt32 gives 0 for "0" or for a null string, and then
                    // PrinterFW_StepNumber keeps its previous value; "3" stores 3. The text is
                    // converted twice.
                    if (Convert.ToInt32(stepNumber) != 0)
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = Convert.ToInt32(stepNumber);
                    }

                    // true only when the version was recognised and every field decrypted and
                    // converted.
                    rtnStatus = true;
                }
                else
                {
                    // The special-ROM outcome is not an error, but it returns false, so callers
                    // must check FirmwareUpdateInforStatus or IsSpecialFWVersion to tell it apart
                    // from a failure.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM;
                    ActionInfoFirmware.Instance.IsSpecialFWVersion = true;
                    rtnStatus = false;
                }
            }
            catch (RenteLio.EllerenExcept.EllerenException mWsExcept)
            {
                mWsExcept.NtOutwithMode();

            }
            catch (Exception mWsExcept)
            {
                outExp.SetParameter(mWsExcept.Message);
                outExp.NtErrOutWithDialog();

            }
            finally
            {
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return rtnStatus;
        }

        /// <summary>
        /// Asks for the newest main firmware available for the printer and stores the decrypted
        /// download details as the New_ values with status EXIST_ROM. A null version means the
        /// printer is already current: status NONE_ROM, IsLatestFWVersion true, and the method
        /// still returns true.
        /// </summary>
        public bool getFirmware()
        {

            bool rtnStatus = false;

            bool result;

            string firmwareversion = null;
            string printerModelName = null;
            // This local hides the field of the same name, so the service's out value lands here
            // and propfwupVersion is left unchanged.
            string fwupVersion = null;
            string romUrl = null;
            string romSize = null;
            string prmUrl = null;
            string prmSize = null;
            string convertarUrl = null;
            string convertarSize = null;
            string convertarRequireVersion = null;
            string UpdateTimePrint = null;
            string updateTimeParam = null;
            string UpdateTimeFirmware = null;
            string UpdateTimePrinter = null;
            string DownloadRequireVersion = null;
            string InfoUrl = null;
            string LatestVersion = null;

            string newRomVersion = null;
            string newModelName = null;
            string newVersionTitle = null;
            string newRomUrl = null;
            string newRomSize = null;
            string newPrmUrl = null;
            string newPrmSize = null;
            string newConverterUrl = null;
            string newConverterSize = null;
            string newConverterReqMaxVersion = null;
            string newParamBackupTime = null;
            string newParamTransmitTime = null;
            string newFirmwareTransmitTime = null;
            string newFirmwareUpdateTime = null;
            string newDownReqVersion = null;
            string newInfoUrl = null;
            string newLatestVersion = null;
            string message = null;
            string sslErrorID = null;

            RenteLio.EllerenExcept.EllerenException outExp =
                new RenteLio.EllerenExcept.EllerenException(url + (string)StringTable.DecodeSegment260());

            try
            {

            outExp.NtLogOut(1, (string)StringTable.DecodeSegment006());

            // InitFirmwareInfo with ERROR_ROM is the starting state; only the branches below
            // replace it.
            ActionInfoFirmware.Instance.InitFirmwareInfo
                (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

            elleren.elleren elleren = NTCreateEllerenInstance();
            if (elleren == null)
            {
                message = String.Format((string)StringTable.DecodeSegment254(), new object[0]);
                outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                throw outExp;
            }

                // ネットワーク状態判定
            if (WinNetworkCtrl.IsNetworkAvailable() == false)
            {
                outExp.SetParameter(
                    EllerenException.OUT_MODE_WARNDIALG,
                    PropLocalize.propMessage.getString((string)StringTable.DecodeSegment086()));
                throw outExp;
            }

            firmwareversion = null;

            // Sends the main firmware kind and printerFWVersion; besides the returned version
            // there are sixteen data outputs, all encrypted.
            firmwareversion = elleren.getFirmware(
            this.modelName,
            this._mainfirmwareKind,
            this._firmwareIndex,
            this.printerFWVersion,
            this.localeId,
            this.serialNumber,
            out printerModelName,
            out fwupVersion,
            out romUrl,
            out romSize,
            out prmUrl,
            out prmSize,
            out convertarUrl,
            out convertarSize,
            out convertarRequireVersion,
            out UpdateTimePrint,
            out updateTimeParam,
            out UpdateTimeFirmware,
            out UpdateTimePrinter,
            out DownloadRequireVersion,
            out InfoUrl,
            out LatestVersion,
            out errorID,
            out errorMessage);

            // Error-ID handling matches the other queries, and both branches throw before any data
            // is read.
            if (errorID != null)
            {
                if (CodeCtrl.DecryNW2Param(errorID, ref sslErrorID) == false)
                {
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment255());
                    throw outExp;
                }

                if (sslErrorID.CompareTo((string)StringTable.DecodeSegment256()) == 0)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment257());
                }
                else
                {
                    message = String.Format((string)StringTable.DecodeSegment258(), sslErrorID);
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                }
                throw outExp;
            }


            // Unlike getFirmwareVerInfo, the returned version itself is decrypted here, making
            // seventeen values in all.
            if (firmwareversion != null)
            {
                result = false;
                if (CodeCtrl.DecryNW2Param(firmwareversion, ref newRomVersion) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(printerModelName, ref newModelName) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(fwupVersion, ref newVersionTitle) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(romUrl, ref newRomUrl) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(romSize, ref newRomSize) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(prmUrl, ref newPrmUrl) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(prmSize, ref newPrmSize) == false)
                {
                    result = true;
                }
                // Converter fields are optional. DecryNW2Param is still called, but a failure
                // counts only when the server sent a value, so a null converter URL, size or
                // version does not reject the set.
                if (CodeCtrl.DecryNW2Param(convertarUrl, ref newConverterUrl) == false && convertarUrl != null)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(convertarSize, ref newConverterSize) == false && convertarSize != null)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(convertarRequireVersion, ref newConverterReqMaxVersion) == false && convertarRequireVersion != null)
                {
                    result = true;
                }
                // The output names differ from the stored ones: UpdateTimePrint feeds
                // New_paramBackupTime, updateTimeParam feeds paramTransmitTime, UpdateTimeFirmware
                // feeds New_firmwareTransmitTime, and UpdateTimePrinter feeds
                // New_firmwareUpdateTime. Keep this mapping when changing either side.
                if (CodeCtrl.DecryNW2Param(UpdateTimePrint, ref newParamBackupTime) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(updateTimeParam, ref newParamTransmitTime) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(UpdateTimeFirmware, ref newFirmwareTransmitTime) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(UpdateTimePrinter, ref newFirmwareUpdateTime) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(DownloadRequireVersion, ref newDownReqVersion) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(InfoUrl, ref newInfoUrl) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(LatestVersion, ref newLatestVersion) == false)
                {
                    result = true;
                }

                    // One failed field resets the info with InitFirmwareVersionInfo and reports an
                    // error before any New_ value is written.
                    if (result == true)
                    {
                        ActionInfoFirmware.Instance.InitFirmwareVersionInfo
                            (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment259());
                        throw outExp;
                    }

                    // The decrypted model name replaces ModelName in ActionInfoFirmware, and all
                    // other values go to New_ fields.
                    ActionInfoFirmware.Instance.New_romVersion = newRomVersion;
                    ActionInfoFirmware.Instance.ModelName = newModelName;
                    ActionInfoFirmware.Instance.New_versionTitle = newVersionTitle;
                    ActionInfoFirmware.Instance.New_romUrl = newRomUrl;
                    ActionInfoFirmware.Instance.New_romSize = newRomSize;
                    ActionInfoFirmware.Instance.New_prmUrl = newPrmUrl;
                    ActionInfoFirmware.Instance.New_prmSize = newPrmSize;
                    ActionInfoFirmware.Instance.New_converterUrl = newConverterUrl;
                    ActionInfoFirmware.Instance.New_converterSize = newConverterSize;
                    ActionInfoFirmware.Instance.New_converterReqMaxVersion = newConverterReqMaxVersion;
                    ActionInfoFirmware.Instance.New_paramBackupTime = newParamBackupTime;
                    ActionInfoFirmware.Instance.paramTransmitTime = newParamTransmitTime;
                    ActionInfoFirmware.Instance.New_firmwareTransmitTime = newFirmwareTransmitTime;
                    ActionInfoFirmware.Instance.New_firmwareUpdateTime = newFirmwareUpdateTime;
                    ActionInfoFirmware.Instance.New_DownReqVersion = newDownReqVersion;
                    ActionInfoFirmware.Instance.New_infoUrl = newInfoUrl;
                    ActionInfoFirmware.Instance.New_latestVersion = newLatestVersion;

                    // Set after all values are stored, so EXIST_ROM always comes with a complete
                    // set.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;
            }
            else
            {
                // No newer main firmware is available, and this is still a successful query.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM;
                ActionInfoFirmware.Instance.IsLatestFWVersion = true;
            }

            rtnStatus = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException mWsExcept)
            {
                mWsExcept.NtOutwithMode();
            }
            catch (Exception mWsExcept)
            {
                outExp.SetParameter(mWsExcept.Message);
                outExp.NtErrOutWithDialog();
            }
            finally
            {
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return rtnStatus;
        }

        /// <summary>
        /// Runs the same request and decryption as getFirmware but stores none of the New_ values;
        /// only the decrypted version is passed back through pr_NewFwVer. pr_NewFwVer changes only
        /// on success. True means a newer version was returned and every field decrypted; no newer
        /// firmware gives false with nothing reported.
        /// </summary>
        public bool checkFirmware(ref string pr_NewFwVer)
        {
            bool rtnStatus = false;

            bool result;

            string firmwareversion = null;
            string printerModelName = null;
            string fwupVersion = null;
            string romUrl = null;
            string romSize = null;
            string prmUrl = null;
            string prmSize = null;
            string convertarUrl = null;
            string convertarSize = null;
            string convertarRequireVersion = null;
            string UpdateTimePrint = null;
            string updateTimeParam = null;
            string UpdateTimeFirmware = null;
            string UpdateTimePrinter = null;
            string DownloadRequireVersion = null;
            string InfoUrl = null;
            string LatestVersion = null;

            string newRomVersion = null;
            string newModelName = null;
            string newVersionTitle = null;
            string newRomUrl = null;
            string newRomSize = null;
            string newPrmUrl = null;
            string newPrmSize = null;
            string newConverterUrl = null;
            string newConverterSize = null;
            string newConverterReqMaxVersion = null;
            string newParamBackupTime = null;
            string newParamTransmitTime = null;
            string newFirmwareTransmitTime = null;
            string newFirmwareUpdateTime = null;
            string newDownReqVersion = null;
            string newInfoUrl = null;
            string newLatestVersion = null;
            string message = null;
            string sslErrorID = null;

            RenteLio.EllerenExcept.EllerenException outExp =
                new RenteLio.EllerenExcept.EllerenException(url + (string)StringTable.DecodeSegment260());

            try
            {
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // This method never sets EXIST or NONE afterwards, so on success the status set
                // here stays in place; the outcome reaches the caller only through the return
                // value and pr_NewFwVer.
                ActionInfoFirmware.Instance.InitFirmwareInfo
                    (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                elleren.elleren elleren = NTCreateEllerenInstance();
                if (elleren == null)
                {
                    message = String.Format((string)StringTable.DecodeSegment254(), new object[0]);
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                    throw outExp;
                }

                // ネットワーク状態判定
                if (WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    outExp.SetParameter(
                        EllerenException.OUT_MODE_WARNDIALG,
                        PropLocalize.propMessage.getString((string)StringTable.DecodeSegment086()));
                    throw outExp;
                }

                firmwareversion = null;

                // Identical arguments to getFirmware, so both queries receive the same answer for
                // the same printer.
                firmwareversion = elleren.getFirmware(
                    this.modelName,
                    this._mainfirmwareKind,
                    this._firmwareIndex,
                    this.printerFWVersion,
                    this.localeId,
                    this.serialNumber,
                    out printerModelName,
                    out fwupVersion,
                    out romUrl,
                    out romSize,
                    out prmUrl,
                    out prmSize,
                    out convertarUrl,
                    out convertarSize,
                    out convertarRequireVersion,
                    out UpdateTimePrint,
                    out updateTimeParam,
                    out UpdateTimeFirmware,
                    out UpdateTimePrinter,
                    out DownloadRequireVersion,
                    out InfoUrl,
                    out LatestVersion,
                    out errorID,
                    out errorMessage);

                // A maintenance reply still sets the MAINTENANC status before throwing, so that
                // status is visible here too.
                if (errorID != null)
                {
                    if (CodeCtrl.DecryNW2Param(errorID, ref sslErrorID) == false)
                    {
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment255());
                        throw outExp;
                    }

                    if (sslErrorID.CompareTo((string)StringTable.DecodeSegment256()) == 0)
                    {
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment257());
                    }
                    else
                    {
                        message = String.Format((string)StringTable.DecodeSegment258(), sslErrorID);
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                    }
                    throw outExp;
                }

                if (firmwareversion != null)
                {
                    result = false;
                    if (CodeCtrl.DecryNW2Param(firmwareversion, ref newRomVersion) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(printerModelName, ref newModelName) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(fwupVersion, ref newVersionTitle) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(romUrl, ref newRomUrl) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(romSize, ref newRomSize) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(prmUrl, ref newPrmUrl) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(prmSize, ref newPrmSize) == false)
                    {
                        result = true;
                    }
                    // As in getFirmware, a converter field counts as failed only when the server
                    // actually sent a value.
                    if (CodeCtrl.DecryNW2Param(convertarUrl, ref newConverterUrl) == false && convertarUrl != null)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(convertarSize, ref newConverterSize) == false && convertarSize != null)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(convertarRequireVersion, ref newConverterReqMaxVersion) == false && convertarRequireVersion != null)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(UpdateTimePrint, ref newParamBackupTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(updateTimeParam, ref newParamTransmitTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(UpdateTimeFirmware, ref newFirmwareTransmitTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(UpdateTimePrinter, ref newFirmwareUpdateTime) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(DownloadRequireVersion, ref newDownReqVersion) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(InfoUrl, ref newInfoUrl) == false)
                    {
                        result = true;
                    }
                    if (CodeCtrl.DecryNW2Param(LatestVersion, ref newLatestVersion) == false)
                    {
                        result = true;
                    }

                    // Reports without resetting the info and leaves pr_NewFwVer unchanged.
                    if (result == true)
                    {
                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment259());
                        throw outExp;
                    }

                    // The only result kept; all other decrypted values are dropped when the method
                    // returns.
                    pr_NewFwVer = newRomVersion;
                    rtnStatus = true;
                }
            }
            catch (RenteLio.EllerenExcept.EllerenException mWsExcept)
            {
                // Reports in the mode chosen before the throw, as in the other queries.
                mWsExcept.NtOutwithMode();
            }
            catch (Exception mWsExcept)
            {
                // The message is copied into outExp and shown as an error dialog, so the failure
                // is told apart from the false return of no newer firmware.
                outExp.SetParameter(mWsExcept.Message);
                outExp.NtErrOutWithDialog();
            }
            finally
            {
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return rtnStatus;
        }

        /// <summary>
        /// Same flow as getFirmware for the interface firmware, sending _secondfirmwareKind and
        /// printerIFFWVersion and setting the EXIST_IFROM or NONE_IFROM status.
        /// DownloadRequireVersion is received but never decrypted, so New_DownReqVersion is not
        /// written by this query.
        /// </summary>
        public bool getIFFirmware()
        {

            bool rtnStatus = false;

            bool result;

            string firmwareversion = null;
            string printerModelName = null;
            string fwupVersion = null;
            string romUrl = null;
            string romSize = null;
            string prmUrl = null;
            string prmSize = null;
            string convertarUrl = null;
            string convertarSize = null;
            string convertarRequireVersion = null;
            string UpdateTimePrint = null;
            string updateTimeParam = null;
            string UpdateTimeFirmware = null;
            string UpdateTimePrinter = null;
            string DownloadRequireVersion = null;
            string InfoUrl = null;
            string LatestVersion = null;

            string newRomVersion = null;
            string newModelName = null;
            string newVersionTitle = null;
            string newRomUrl = null;
            string newRomSize = null;
            string newPrmUrl = null;
            string newPrmSize = null;
            string newConverterUrl = null;
            string newConverterSize = null;
            string newConverterReqMaxVersion = null;
            string newParamBackupTime = null;
            string newParamTransmitTime = null;
            string newFirmwareTransmitTime = null;
            string newFirmwareUpdateTime = null;
            string newInfoUrl = null;
            string newLatestVersion = null;
            string message = null;
            string sslErrorID = null;

            // The StringTable suffix here differs from getFirmware's, so reports can tell the
            // interface query apart.
            RenteLio.EllerenExcept.EllerenException outExp =
                new RenteLio.EllerenExcept.EllerenException(url + (string)StringTable.DecodeSegment253());

            try
            {

            outExp.NtLogOut(1, (string)StringTable.DecodeSegment006());

            // Starts from the same InitFirmwareInfo reset and ERROR_ROM status as the main
            // firmware query.
            ActionInfoFirmware.Instance.InitFirmwareInfo
                (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

            elleren.elleren elleren = NTCreateEllerenInstance();
            if (elleren == null)
            {
                message = String.Format((string)StringTable.DecodeSegment254(), new object[0]);
                outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                throw outExp;
            }

                // ネットワーク状態判定
            if (WinNetworkCtrl.IsNetworkAvailable() == false)
            {
                outExp.SetParameter(
                    EllerenException.OUT_MODE_WARNDIALG,
                    PropLocalize.propMessage.getString((string)StringTable.DecodeSegment086()));
                throw outExp;
            }

            firmwareversion = null;

            // Only the kind and version arguments differ from getFirmware; the outputs have the
            // same meaning and order.
            firmwareversion = elleren.getFirmware(
            this.modelName,
            this._secondfirmwareKind,
            this._firmwareIndex,
            this.printerIFFWVersion,
            this.localeId,
            this.serialNumber,
            out printerModelName,
            out fwupVersion,
            out romUrl,
            out romSize,
            out prmUrl,
            out prmSize,
            out convertarUrl,
            out convertarSize,
            out convertarRequireVersion,
            out UpdateTimePrint,
            out updateTimeParam,
            out UpdateTimeFirmware,
            out UpdateTimePrinter,
            out DownloadRequireVersion,
            out InfoUrl,
            out LatestVersion,
            out errorID,
            out errorMessage);

                if (errorID != null)
            {
                if (CodeCtrl.DecryNW2Param(errorID, ref sslErrorID) == false)
                {
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment255());
                    throw outExp;
                }

                if (sslErrorID.CompareTo((string)StringTable.DecodeSegment256()) == 0)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC;
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment257());
                }
                else
                {
                    message = String.Format((string)StringTable.DecodeSegment258(), sslErrorID);
                    outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, message);
                }
                throw outExp;
            }


            if (firmwareversion != null)
            {
                result = false;
                if (CodeCtrl.DecryNW2Param(firmwareversion, ref newRomVersion) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(printerModelName, ref newModelName) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(fwupVersion, ref newVersionTitle) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(romUrl, ref newRomUrl) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(romSize, ref newRomSize) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(prmUrl, ref newPrmUrl) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(prmSize, ref newPrmSize) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(convertarUrl, ref newConverterUrl) == false && convertarUrl != null)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(convertarSize, ref newConverterSize) == false && convertarSize != null)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(convertarRequireVersion, ref newConverterReqMaxVersion) == false && convertarRequireVersion != null)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(UpdateTimePrint, ref newParamBackupTime) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(updateTimeParam, ref newParamTransmitTime) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(UpdateTimeFirmware, ref newFirmwareTransmitTime) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(UpdateTimePrinter, ref newFirmwareUpdateTime) == false)
                {
                    result = true;
                }
                // DownloadRequireVersion is skipped between the times and InfoUrl, so only sixteen
                // values are checked here.
                if (CodeCtrl.DecryNW2Param(InfoUrl, ref newInfoUrl) == false)
                {
                    result = true;
                }
                if (CodeCtrl.DecryNW2Param(LatestVersion, ref newLatestVersion) == false)
                {
                    result = true;
                }

                    if (result == true)
                    {
                        ActionInfoFirmware.Instance.InitFirmwareVersionInfo
                            (ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM);

                        outExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment259());
                        throw outExp;
                    }

                    // Writes the same New_ fields as getFirmware, so the main and interface
                    // results replace each other in ActionInfoFirmware.
                    ActionInfoFirmware.Instance.New_romVersion = newRomVersion;
                    ActionInfoFirmware.Instance.ModelName = newModelName;
                    ActionInfoFirmware.Instance.New_versionTitle = newVersionTitle;
                    ActionInfoFirmware.Instance.New_romUrl = newRomUrl;
                    ActionInfoFirmware.Instance.New_romSize = newRomSize;
                    ActionInfoFirmware.Instance.New_prmUrl = newPrmUrl;
                    ActionInfoFirmware.Instance.New_prmSize = newPrmSize;
                    ActionInfoFirmware.Instance.New_converterUrl = newConverterUrl;
                    ActionInfoFirmware.Instance.New_converterSize = newConverterSize;
                    ActionInfoFirmware.Instance.New_converterReqMaxVersion = newConverterReqMaxVersion;
                    ActionInfoFirmware.Instance.New_paramBackupTime = newParamBackupTime;
                    ActionInfoFirmware.Instance.paramTransmitTime = newParamTransmitTime;
                    ActionInfoFirmware.Instance.New_firmwareTransmitTime = newFirmwareTransmitTime;
                    ActionInfoFirmware.Instance.New_firmwareUpdateTime = newFirmwareUpdateTime;
                    ActionInfoFirmware.Instance.New_infoUrl = newInfoUrl;
                    ActionInfoFirmware.Instance.New_latestVersion = newLatestVersion;

                    // The interface status is set after every value is stored.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM;
            }
            else
            {
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_IFROM;
                // IsLatestFWVersion is the same flag getFirmware sets, so it does not show which
                // firmware was current.
                ActionInfoFirmware.Instance.IsLatestFWVersion = true;
            }

            // Reached when the query completes, whether or not a newer interface firmware exists.
            rtnStatus = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException mWsExcept)
            {
                mWsExcept.NtOutwithMode();
            }
            catch (Exception mWsExcept)
            {
                outExp.SetParameter(mWsExcept.Message);
                // Shown as an error dialog, as in getFirmware.
                outExp.NtErrOutWithDialog();

            }
            finally
            {
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return rtnStatus;
        }

        #region プロパティ

        /// <summary>使用言語ロケール情報</summary>
        public string propLocaleID
        {
            get { return localeId; }
            set { localeId = value; }
        }

        /// <summary>シリアル番号</summary>
        public string propSerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        /// <summary>品番</summary>
        public string propProductNo
        {
            get { return productNumber; }
            set { productNumber = value; }
        }

        /// <summary>Fw用</summary>
        public string propfwupVersion
        {
            // Read only by getSoftware, which sends it to the service together with the product
            // number.
            get { return fwupVersion; }
            set { fwupVersion = value; }
        }

        /// <summary>プリンタモデル名</summary>
        public string PrinterModelName
        {
            get { return modelName; }
            // Sent as the model by every firmware query, but not by getSoftware.
            set { modelName = value; }
        }

        /// <summary>FirmUP用</summary>
        public string mainfirmwareKind
        {
            get { return _mainfirmwareKind; }
            set { _mainfirmwareKind = value; }
        }

        /// <summary>IF用</summary>
        public string secondfirmwareKind
        {
            get { return _secondfirmwareKind; }
            set { _secondfirmwareKind = value; }
        }

        /// <summary>配信地域</summary>
        public string firmwareIndex
        {
            get { return _firmwareIndex; }
            // Sent unchanged to all four firmware queries.
            set { _firmwareIndex = value; }
        }

        /// <summary>プリンタFWバージョン</summary>
        public string PrinterFWVersion
        {
            get { return printerFWVersion; }
            set { printerFWVersion = value; }
        }

        /// <summary>プリンタIFFWバージョン</summary>
        public string PrinterIFFWVersion
        {
            get { return printerIFFWVersion; }
            // Read only by getIFFirmware in place of PrinterFWVersion.
            set { printerIFFWVersion = value; }
        }

        /// <summary>エラーID</summary>
        public string propErrorID
        {
            // Holds the still-encrypted ID from the last service call; any value set here is
            // overwritten by the next query.
            get { return errorID; }
            set { errorID = value; }
        }

        /// <summary>エラーメッセージ</summary>
        public string propErrorMessage
        {
            // Stored exactly as the service returned it; no method here decrypts or reads it.
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        #endregion

        #region パーライベートメソッド

        /// <summary>
        /// miwsインスタンス生成
        /// </summary>
        /// <returns>miwsインスタンス</returns>

        private elleren.elleren NTCreateEllerenInstance()
        {
            // Builds a new client on every call and returns null after reporting any failure, so
            // every caller checks for null before use.
            System.Net.WebProxy ellerenProxy = null;
            XmlParamProxy proxyParam = null;
            elleren.elleren ellerenInstance = null;
            elleren.elleren rtnInstance = null;
            // Its own outExp, so a proxy error is reported with this helper's context rather than
            // the caller's.
            RenteLio.EllerenExcept.EllerenException outExp =
                    new RenteLio.EllerenExcept.EllerenException(url + (string)StringTable.DecodeSegment252());

            try
            {
                ellerenInstance = new elleren.elleren();
                // If the stored settings object is not an XmlParamProxy, or is null, the cast or
                // the propUse read throws into the general catch, and the method returns null.
                proxyParam = (XmlParamProxy)InitData.Instance.ParamProxyInstance;
                if (proxyParam.propUse == true)
                {
                    // When the proxy is enabled, a null result from GetProxyInfo counts as an
                    // error, and the client is never used without the proxy.
                    ellerenProxy = (System.Net.WebProxy)proxyParam.GetProxyInfo();
                    if (ellerenProxy == null)
                    {
                        outExp.SetParameter(
                            EllerenException.OUT_MODE_ERROUT,
                            (string)StringTable.DecodeSegment212());

                        throw outExp;

                    }
                    // When no proxy is enabled, this assignment is skipped and the client keeps
                    // its own default proxy setting.
                    ellerenInstance.Proxy = ellerenProxy;
                }
                // Assigned only after every step succeeds, so any failure returns null.
                rtnInstance = ellerenInstance;

            }
            catch (RenteLio.EllerenExcept.EllerenException outExp2)
            {
                // Reports in the mode set before the throw; rtnInstance stays null.
                outExp2.NtOutwithMode();
            }
            catch (Exception mWsExcept)
            {
                outExp.SetParameter(mWsExcept.Message);
                outExp.NtErrOutWithDialog();

            }
            finally
            {
                // Writes its own closing log entry, which appears between the caller's opening and
                // closing entries.
                outExp.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return rtnInstance;
        }

        #endregion
    }
}
