/*
 * Runs the firmware-update wizard step against a single printer identified by
 * ActionInfoFirmware.Instance.PrinterSerialNo. A derived step calls the protected methods in
 * sequence. WaitForPrinterReady brings the printer into update-idle state, RunFirmwareUpdate pulls
 * its parameters and system ROM through AcquireParameterAndRom, SendRomToPrinter transmits the new
 * ROM, and WaitForRomUpgrade polls until the printer reports update-idle again or a timeout
 * expires. Every method builds its own DeviceManager2 to read refresh status. Each reports
 * progress through progressWorker, and callbackfunc relays progress from the transfer calls.
 * Shared state lives in the ActionInfoFirmware singleton, whose FirmwareUpdateInforStatus is
 * checked for cancel throughout.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Properties;
using RenteLio.Localize;

using SolmeBex;

using FirmwareUpdate;
namespace TelriVik.Firmware.Step3
{
    /// <summary>
    /// Abstract wizard control for the update step. Each worker method returns a bool success flag
    /// instead of throwing, and reports its own errors through EllerenException before returning
    /// false.
    /// </summary>
    public abstract class AbWzdStep3UpdateFW : AbWzdCtrl
    {
        /// <summary>
        /// Prefix joined to a per-method suffix to name the context of every EllerenException
        /// created in this class.
        /// </summary>
        public string i_className;

        /// <summary>
        /// True only while RunFirmwareUpdate is executing; its finally block always clears it.
        /// </summary>
        protected bool IsRunning;
        /// <summary>
        /// Receives every progress report, from 0 to 100. BackgroundWorker.ReportProgress throws
        /// InvalidOperationException unless the worker's WorkerReportsProgress is true.
        /// </summary>
        protected BackgroundWorker progressWorker;

        /// <summary>
        /// Set once AcquireParameterAndRom has read printer status. It tells that method's catch
        /// block to clear OldPRMFileFullPath. No shown code resets it to false.
        /// </summary>
        protected bool parametersAcquired;

        /// <summary>
        /// True while SendRomToPrinter runs; cleared in its finally block after the closing 100
        /// report.
        /// </summary>
        protected bool romUpdating;
        /// <summary>
        /// Root of a temporary folder that DeleteTempDirectory removes recursively. While it is
        /// null, nothing is deleted.
        /// </summary>
        protected string tempDirectory = null;

        /// <summary>
        /// True while WaitForRomUpgrade polls; cleared in its finally block.
        /// </summary>
        protected bool progressRunning;

        protected bool SpareFlagOne;
        protected bool SpareFlagTwo;
        
        public override bool postProcessing()
        {
            return true;
        }

        protected override bool createPanelPage()
        {
            bool bRet = false;
            // The context name is built before the try block, so the catch and finally blocks can
            // always log through it.
            EllerenException oEllerenEx = new EllerenException(i_className + StringTable.DecodeSegment044());

            try
            {
                oEllerenEx.NtLogOut(1, StringTable.DecodeSegment006());
                // Stores the progress page in the inherited page field, which SetCancelButtonState
                // later casts back to WzdPanelPageProgress.
                objUserControl = new WzdPanelPageProgress();
                bRet = true;
                                  
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                oEllerenEx.SetParameter(ex.Message);
                oEllerenEx.NtErrOutWithDialog();
            }
            finally
            {
                oEllerenEx.NtLogOut(1, StringTable.DecodeSegment015());
            }
            
            return bRet;
        }
        
        /// <summary>
        /// Progress delegate handed to GetParam and SendROMToPrinter through NtComDllCtrl.callback.
        /// It returns false without reporting once the status is cancel, so the caller of the
        /// callback receives the cancel as a false result. Otherwise it forwards x to
        /// progressWorker and returns true.
        /// </summary>
        public bool callbackfunc(int x)
        {
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                return false;
            }

            // Serializes ReportProgress calls, in case the callback is invoked from more than one
            // thread. The finally block releases the lock even if ReportProgress throws.
            System.Threading.Monitor.Enter(syncObject);

            try
            {
                progressWorker.ReportProgress(x);
            }
            finally
            {
                System.Threading.Monitor.Exit(syncObject);
            }

            return true;

        }
        
        /// <summary>
        /// Lock object used only by callbackfunc.
        /// </summary>
        public object syncObject = new object();
        
        /// <summary>
        /// Waits in two phases and returns true once the printer reports update-idle. It returns
        /// false if status cannot be read or the user declines a retry. Phase one accepts either a
        /// ready printer, which is then switched with ChangeDeviceMode, or one that is already
        /// update-idle.
        /// </summary>
        protected bool WaitForPrinterReady()
        {
            bool bRet = false;
            bool state;
            Stopwatch currentTargetWaitingTimeLimitOverCheckStopwatch = null;
            
            bool bLoopFlag = false;

            bool bNextflag = false;

            DeviceManager2 cAptroAccess = null;

            PropDevice cPropDevice = null;

            String szErrW;

            EllerenException ellerenEx = new EllerenException(i_className + StringTable.GetText135());

            try
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment006());
                cAptroAccess = new DeviceManager2();
                currentTargetWaitingTimeLimitOverCheckStopwatch = new Stopwatch();

                bLoopFlag = true;

                // Phase one has no sleep between polls. When the printer is neither ready nor
                // update-idle, the retry dialog paces the loop.
                while (bLoopFlag)
                {
                    //リフレッシュ情報取得
                    state = cAptroAccess.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref cPropDevice);
                    // A failed status read throws right away with the serial number in the
                    // message, without offering a retry.
                    if (!state)
                    {
                        szErrW = string.Format((string)StringTable.GetText68(), ActionInfoFirmware.Instance.PrinterSerialNo);
                        ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, szErrW);
                        throw ellerenEx;
                    }

                    //リフレッシュ情報で判定(Idle状態)
                    if (cPropDevice.IsStatReady())
                    {
                        //印刷実行前処理
                        ChangeDeviceMode(cPropDevice);
                        ellerenEx.NtLogOut(1, (string)StringTable.GetText136());

                        bLoopFlag = false;
                        break;
                    }

                    //リフレッシュ情報で判定(update実行時のidle状態)
                    if (cPropDevice.IsStatUpdateIdole())
                    {
                        ellerenEx.NtLogOut(1, (string)StringTable.GetText137());

                        bLoopFlag = false;
                        break;
                    }
                    //リトライ機能
                    if (ShowConfirmDialog(string.Format(PropLocalize.propMessage.getString((string)StringTable.GetText138()), '\n'), ActionInfoFirmware.Instance.PrinterCondition.InitializeOperation) == DialogResult.Retry)
                    {
                        ellerenEx.NtLogOut(1, (string)StringTable.GetText139());
                        continue;
                    }
                    else
                    {
                        // Any result other than Retry ends the wait with failure. That includes
                        // DialogResult.None, which ShowConfirmDialog returns when its dialog image
                        // cannot be found.
                        ellerenEx.NtLogOut(1, (string)StringTable.GetText140());
                        bLoopFlag = false;
                        throw ellerenEx;
                    }
                }

                // After phase one succeeds, the printer gets one second before phase two polls. If
                // phase one ended on update-idle, phase two normally exits on its first poll.
                System.Threading.Thread.Sleep(1000);
                bNextflag = true;

                //プリンターセーブモード判定タイムアウトをリセット
                currentTargetWaitingTimeLimitOverCheckStopwatch.Start();
                // Phase two polls once a second until update-idle appears. The stopwatch bounds
                // each wait to about ten seconds before the user is asked.
                while (bNextflag)
                {
                    //リフレッシュ情報取得
                    state = cAptroAccess.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref cPropDevice);
                    if (!state)
                    {
                        szErrW = string.Format((string)StringTable.GetText68(), ActionInfoFirmware.Instance.PrinterSerialNo);
                        ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, szErrW);
                        throw ellerenEx;
                    }

                    //リフレッシュ情報で判定(Idle状態)
                    if (cPropDevice.IsStatUpdateIdole())
                    {
                        bNextflag = false;
                        break;
                    }

                    //一定時間経過した場合はリトライ
                    if (currentTargetWaitingTimeLimitOverCheckStopwatch.ElapsedMilliseconds > 10 * 1000)
                    {
                        // After more than 10 000 ms without update-idle, the same retry dialog is
                        // shown. The check runs after each 1 s sleep, so the prompt appears about
                        // 11 s in.
                        if (ShowConfirmDialog(string.Format(PropLocalize.propMessage.getString((string)StringTable.GetText138()), '\n'), ActionInfoFirmware.Instance.PrinterCondition.InitializeOperation) == DialogResult.Retry)
                        {
                            //印刷実行前処理
                            ChangeDeviceMode(cPropDevice);
                            // On Retry the mode change is sent again, and the stopwatch is zeroed
                            // and restarted so the next prompt waits a full ten seconds.
                            currentTargetWaitingTimeLimitOverCheckStopwatch.Stop();
                            currentTargetWaitingTimeLimitOverCheckStopwatch.Reset();
                            currentTargetWaitingTimeLimitOverCheckStopwatch.Start();

                            ellerenEx.NtLogOut(1, (string)StringTable.GetText141());
                        }
                        else
                        {
                            bLoopFlag = false;
                            throw ellerenEx;
                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                }
                bRet = true;
            }
            catch (EllerenException ellerenEx1)
            { 
                // Expected failures are output in whatever mode SetParameter chose, and the method
                // still returns false. Unexpected exceptions are shown in an error dialog.
                ellerenEx1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment015());
            }

            return bRet;
        }
        

        /// <summary>
        /// Acquires parameters and system ROM, retrying at the user's request. It returns true only
        /// after AcquireParameterAndRom succeeds. A cancel status or a declined retry ends it with
        /// false. The progress bar is set to 0 first and to 100 only on success.
        /// </summary>
        protected bool RunFirmwareUpdate(String i_szBflFileParameterPropertyList, String szRomForder)
        {
            string szErrW;

            bool bStatus;

            bool bRet = false;

            bool bLoopFlag = false;

            DeviceManager2 cAptroAccess = null;

            PropDevice cPropDevice = null;

            String szMsgBoxText;

            EllerenException ellerenEx = new EllerenException(i_className + StringTable.GetText132());

            try
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment006());

                cAptroAccess = new DeviceManager2();

                IsRunning = true;
                progressWorker.ReportProgress(0);

                System.Threading.Thread.Sleep(100);

                bLoopFlag = true;

                while (bLoopFlag)
                {
                    // bLoopFlag doubles as the success result, so a successful acquisition drops
                    // out through the else branch.
                    bLoopFlag = AcquireParameterAndRom(i_szBflFileParameterPropertyList, szRomForder);
                    // Cancel is checked after every attempt, even a successful one. It takes
                    // priority over the retry dialog and aborts the method.
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                    {
                        throw ellerenEx;
                    }
                    if (!bLoopFlag)
                    {
                        //リトライ確認
                        szMsgBoxText = string.Format(PropLocalize.propMessage.getString((string)StringTable.GetText133()), '\n');
                        // On Retry, printer status is read again. A fresh read is followed by a
                        // mode change before the next attempt. A failed read only shows an error
                        // box, and the loop still retries.
                        if (ShowConfirmDialog(szMsgBoxText, ActionInfoFirmware.Instance.PrinterCondition.InitializeOperation) == DialogResult.Retry)
                        {
                            bLoopFlag = true;

                            ellerenEx.NtLogOut(1, StringTable.DecodeSegment240());

                            //リフレッシュ情報取得
                            bStatus = cAptroAccess.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref cPropDevice);
                            if (!bStatus)
                            {
                                szErrW = string.Format((string)StringTable.GetText68(), ActionInfoFirmware.Instance.PrinterSerialNo);
                                ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, szErrW);
                                MessageBox.Show(PropLocalize.propMessage.getString(StringTable.DecodeSegment031()), PropLocalize.propLiteral.getString(StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                ChangeDeviceMode(cPropDevice);
                            }
                        }
                        else
                        {
                            ellerenEx.NtLogOut(1, (string)StringTable.GetText134());
                            throw ellerenEx;
                        }
                    }
                    else
                    {
                        //プログレスバーを正常終了
                        ellerenEx.NtLogOut(1, (string)StringTable.GetText59());

                        break;
                    }

                }
                // Reached only after a successful acquisition, because every failure path throws.
                progressWorker.ReportProgress(100);
                bRet = true;
            }
            catch (EllerenException ellerenEx1)
            {
                // Only a cancel gets its EllerenException output here. Other expected failures
                // return false silently, since the decline was already logged before the throw.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    ellerenEx1.NtOutwithMode();
                }

            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                IsRunning = false;

                ellerenEx.NtLogOut(1, StringTable.DecodeSegment015());
            }

            return bRet;
        }
        
        /// <summary>
        /// Reads printer status, then fetches the parameter file with GetPRM, then the system ROM
        /// with GetParam while callbackfunc reports progress. Each step runs only if the previous
        /// one succeeded. On success it marks PrinterCondition.IsParameteracquisited and returns
        /// true.
        /// </summary>
        private bool AcquireParameterAndRom(String i_szBflFileParameterPropertyList, String szRomForder)
        {
            string szLog;

            DeviceManager2 cAptroAccess = null;

            PropDevice cPropDevice = null;

            bool bStatus;

            bool bRet = false;

            EllerenException ellerenEx = new EllerenException(i_className + StringTable.GetText129());

            try
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment006());

                // The delegate is created before any call that uses it and lives as a local for
                // the whole transfer.
                NtComDllCtrl.callback CallBack = new NtComDllCtrl.callback(this.callbackfunc);

                cAptroAccess = new DeviceManager2();

                //プリンター状態を取得
                bStatus = cAptroAccess.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref cPropDevice);

                if (!bStatus)
                {
                    MessageBox.Show(PropLocalize.propMessage.getString(StringTable.DecodeSegment031()), PropLocalize.propLiteral.getString(StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    throw ellerenEx;
                }

                // Set before GetPRM, so any later failure in this call clears OldPRMFileFullPath.
                parametersAcquired = true;
                
                //プリンターからパラメーターを取得
                bStatus = cAptroAccess.GetPRM(cPropDevice, i_szBflFileParameterPropertyList);
                if (!bStatus)
                {
                    throw ellerenEx;
                }

                szLog = string.Format((string)StringTable.GetText130(), i_szBflFileParameterPropertyList);
                ellerenEx.NtLogOut(1, szLog);

                //プリンターファイルよりシステムROMを取得
                bStatus = cAptroAccess.GetParam(cPropDevice, i_szBflFileParameterPropertyList, szRomForder, CallBack);
                // A failed ROM fetch is given log-only output mode, unlike the bare throws above.
                if (!bStatus)
                {
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_LOGOUT, string.Format((string)StringTable.GetText131()));
                    throw ellerenEx;
                }

                szLog = string.Format(StringTable.DecodeSegment227(), ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                ellerenEx.NtLogOut(1, szLog);
                // Set only after all three steps succeed, so a partial acquisition never marks the
                // parameters as acquired.
                ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited = true;
                bRet = true;

            }
            catch (EllerenException ellerenEx1)
            {
                // The flag stays true from earlier successful calls too. Once status has been read
                // in any call, every later EllerenException clears the stored path.
                if (parametersAcquired)
                {
                    ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                }

                ellerenEx1.NtOutwithMode();

            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment015());
            }

            return bRet;
        }

        
        /// <summary>
        /// Shows a yes/no dialog with message and an image, and returns its result. The second
        /// argument is a resource key that FileResourceCtrl turns into the image path. If the file
        /// is missing, an error dialog is shown and DialogResult.None is returned.
        /// </summary>
        protected DialogResult ShowConfirmDialog(String message, String i_szBflFileToUpdatePropertyList)
        {
             //メッセージ画像パスの取得
            PictureDialogYESNO cDialog = null;
            String szFilePath = null;
            String szCnt;
            EllerenException ellerenEx = new EllerenException(i_className + StringTable.GetText128());

            try
            {
                // ShowDialog is modal, so the method returns only after the user closes the
                // dialog.
                szFilePath = FileResourceCtrl.Instance.GetResFileNamePath(i_szBflFileToUpdatePropertyList);
                if (File.Exists(szFilePath))
                {
                    using (Bitmap cImage = new Bitmap(szFilePath))
                    {
                        cDialog = new PictureDialogYESNO(cImage);
                        cDialog.localizelbl1(message);
                        cDialog.StartPosition = FormStartPosition.CenterParent;
                        cDialog.ShowDialog();
                    }
                }
                else
                {
                    szCnt = string.Format(StringTable.DecodeSegment049(), i_szBflFileToUpdatePropertyList);
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERRDIALG, szCnt);
                    throw ellerenEx;
                }
            }
            catch (EllerenException ellerenEx1)
            {
                ellerenEx1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }

            // cDialog stays null when the image is missing or construction throws, which gives
            // None. Callers treat None the same as declining.
            DialogResult cResult = (cDialog != null) ? cDialog.DialogResult : DialogResult.None;
            if (cDialog != null)
            {
                cDialog.Dispose();
            }
            return cResult;

        }
        
        /// <summary>
        /// Transfers the ROM at PrinterCondition.NewROMFileFullPath to the printer's port through
        /// NtComDllCtrl. It returns true only when SendROMToPrinter returns 0. A failed status read
        /// shows an error box and returns false.
        /// </summary>
        protected bool SendRomToPrinter()
        {
            bool bRet = false;

            NtComDllCtrl.callback CallBack = null;

            DeviceManager2 cAptroAccess = null;

            PropDevice cPropDevice = null;

            int nRetVal;

            EllerenException ellerenEx = new EllerenException(i_className + StringTable.GetText126());

            try
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment006());

                CallBack = new NtComDllCtrl.callback(this.callbackfunc);
                romUpdating = true;
                progressWorker.ReportProgress(0);

                cAptroAccess = new DeviceManager2();

                //リフレッシュ情報取得
                bRet = cAptroAccess.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref cPropDevice);
                if (!bRet)
                {
                    MessageBox.Show(PropLocalize.propMessage.getString(StringTable.DecodeSegment031()), PropLocalize.propLiteral.getString(StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    throw ellerenEx;
                }

                // Transfer progress reaches the worker through callbackfunc. After cancel, that
                // callback returns false on every invocation.
                nRetVal = NtComDllCtrl.SendROMToPrinter(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, cPropDevice.propPlotPort, ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath, CallBack);
                // Any nonzero code is logged with its value and yields false. For example, a
                // return of 3 is logged and the method returns false.
                if (nRetVal == 0)
                {
                    bRet = true;
                }
                else
                {
                    ellerenEx.NtLogOut(1, string.Format((string)StringTable.GetText127(), nRetVal));
                    bRet = false;
                }

            }
            catch (EllerenException ellerenEx1)
            {
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    ellerenEx1.NtOutwithMode();
                }

            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                // The bar is always driven to 100, even on failure, and held for one second before
                // romUpdating is cleared.
                progressWorker.ReportProgress(100);
                System.Threading.Thread.Sleep(1000);
                romUpdating = false;

                ellerenEx.NtLogOut(1, StringTable.DecodeSegment015());
            }

            return bRet;
        }
        
        /// <summary>
        /// Polls every five seconds until the printer reports update-idle after a ROM transfer. The
        /// argument a is the timeout in seconds, and it also scales the progress bar. On timeout it
        /// sets the status to DW_FWUP_STATUS_ERROR_ROM and fails with a message chosen from the
        /// last status read.
        /// </summary>
        protected bool WaitForRomUpgrade(int a)
        {
            bool bRet = false;
            NtComDllCtrl.callback CallBack = null;
            DeviceManager2 cAptroAccess = null;
            PropDevice cPropDevice = null;
            double allUpdateTime;
            double propDetecttime;
            double printerFwVersion;
            bool bLoopFlag;

            bool state;

            String szErrW;

            Stopwatch sw = null;

            EllerenException ellerenEx = new EllerenException(i_className + StringTable.GetText61());

            try
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment006());

                CallBack = new NtComDllCtrl.callback(this.callbackfunc);

                cAptroAccess = new DeviceManager2();
                sw = new Stopwatch();

                progressRunning = true;
                progressWorker.ReportProgress(0);

                bLoopFlag = true;
                sw.Start();
                while (bLoopFlag)
                {
                    // Cleared before each read, so a failed read leaves it null. The timeout
                    // branch relies on that to tell an unreachable printer apart.
                    cPropDevice = null;
                    state = cAptroAccess.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref cPropDevice);

                    if (state)
                    {
                        if (cPropDevice != null)
                        {
                            if (cPropDevice.IsStatUpdateIdole()) //リフレッシュ情報でプリンター状態を判定(ProgramUpdate完了を判定)
                            {

                                bLoopFlag = false;
                                break;

                            }
                        }
                    }

                    //アップデート所要時間の算出
                    allUpdateTime = sw.ElapsedMilliseconds / (((double)a) * 1000);
                    //実行進捗バーの表示
                    progressWorker.ReportProgress((int)(allUpdateTime * 100));
                    // Before this pause, progress is computed as elapsed time over a seconds. For
                    // example, with a = 300 and 60 000 ms elapsed, 60000 / 300000 = 0.2 is
                    // reported as 20.
                    System.Threading.Thread.Sleep(5000);

                    // The timeout is checked after the sleep. With a = 300 it fires on the first
                    // check past 300 000 ms.
                    if (sw.ElapsedMilliseconds > a * 1000)//タイムアウト判定
                    {
                        // No readable status at timeout gives an error naming the expected ROM
                        // version and the printer serial.
                        if (cPropDevice == null)
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM;
                            szErrW = string.Format((string)StringTable.GetText62(), ActionInfoFirmware.Instance.New_romVersion, ActionInfoFirmware.Instance.PrinterSerialNo);
                            ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, szErrW);
                            throw ellerenEx;
                        }
                        propDetecttime = Convert.ToDouble(ActionInfoFirmware.Instance.New_romVersion, System.Globalization.CultureInfo.InvariantCulture);
                        printerFwVersion = Convert.ToDouble(cPropDevice.propFWInfo.propFWVer, System.Globalization.CultureInfo.InvariantCulture);
                        // A printer already at the new version still counts as a ROM error at
                        // timeout, but only in log mode.
                        if (propDetecttime == printerFwVersion)
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM;
                            szErrW = string.Format((string)StringTable.GetText63());
                            ellerenEx.SetParameter(EllerenException.OUT_MODE_LOGOUT, szErrW);
                            throw ellerenEx;
                        }
                        // Otherwise the error reports the expected version against the version the
                        // printer reports.
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM;
                        szErrW = string.Format((string)StringTable.GetText64(), ActionInfoFirmware.Instance.New_romVersion, cPropDevice.propFWInfo.propFWVer);
                        ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, szErrW);
                        throw ellerenEx;
                    }
                }

                bRet = true;

            }
            catch (EllerenException ellerenEx1)
            {
                ellerenEx1.NtOutwithMode();

            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every exit path: progress is forced to 100 and held for a second before
                // progressRunning is cleared.
                progressWorker.ReportProgress(100);
                System.Threading.Thread.Sleep(1000);
                progressRunning = false;

                ellerenEx.NtLogOut(1, StringTable.DecodeSegment015());
            }

            return bRet;
        }

        /// <summary>
        /// Enables or disables the cancel button of the progress page and resets its default active
        /// control. The page must be the WzdPanelPageProgress built by createPanelPage; any
        /// other type makes the cast throw.
        /// </summary>
        protected void SetCancelButtonState(bool a)
        {
            WzdPanelPageProgress this_Panel;

            this_Panel = (WzdPanelPageProgress)this.objUserControl;
            this_Panel.cancelbtnEnabled(a);
            this_Panel.SetdefaultActive();
        }
        
        /// <summary>
        /// Deletes tempDirectory together with its contents. Directory.Exists returns false for
        /// null or missing paths, so those cases do nothing. Failures such as a locked file are
        /// shown in an error dialog, not rethrown.
        /// </summary>
        protected void DeleteTempDirectory()
        {
            EllerenException ellerenEx = new EllerenException(i_className + StringTable.DecodeSegment224());

            try
            {
                //バックアップした一時フォルダの削除(親フォルダを指定)
                if (Directory.Exists(tempDirectory))
                {
                    Directory.Delete(tempDirectory, true);
                }
            }
            catch (EllerenException ellerenEx1)
            {
                ellerenEx1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
        }


        /// <summary>
        /// Sends a mode-change command to the printer's port, using the command type that the
        /// device reports through GetManteCmdType. WaitForPrinterReady and RunFirmwareUpdate call
        /// it before the printer is polled again.
        /// </summary>
        protected Boolean ChangeDeviceMode(PropDevice Agent_cProPrinterDevices)
        {
            Boolean bRet = false;

            EllerenException ellerenEx = new EllerenException(i_className + StringTable.GetText125());

            try
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment006());
                
                // The NtComDllCtrl return value is discarded. Only exceptions are handled, and a
                // EllerenException is output only when the status is cancel.
                NtComDllCtrl.ModeChangeFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, Agent_cProPrinterDevices.propPlotPort, Agent_cProPrinterDevices.GetManteCmdType());
            }
            catch (EllerenException ellerenEx1)
            {
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    ellerenEx1.NtOutwithMode();
                }
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, StringTable.DecodeSegment015());
            }

            return bRet;
        }


        /// <summary>
        /// Formats PrinterFWVersion as its first dot segment followed by the second segment, parsed
        /// as an int and formatted with a StringTable pattern. It needs at least one dot and a
        /// numeric second segment; otherwise it throws IndexOutOfRangeException or FormatException.
        /// </summary>
        protected String BuildPrinterVersionString()
        {

            String prmOld = ActionInfoFirmware.Instance.PrinterFWVersion;
            String[] prmOldsplit = prmOld.Split('.');
            // Parsing drops leading zeros, so "2.05" and "2.5" both yield 5. Any third segment is
            // ignored.
            int prmOldvalue = int.Parse(prmOldsplit[1].ToString());

            String prmOldEne;
            prmOldEne = prmOldsplit[0] + String.Format(StringTable.DecodeSegment092(), prmOldvalue);

            return prmOldEne;
        }


        /// <summary>
        /// Same formatting as BuildPrinterVersionString, applied to New_romVersion, with the same
        /// dot and numeric requirements.
        /// </summary>
        protected String BuildNewRomVersionString()
        {

            String prmNew = ActionInfoFirmware.Instance.New_romVersion;
            String[] prmNewsplit = prmNew.Split('.');
            int prmNewvalue = int.Parse(prmNewsplit[1].ToString());

            String prmNewEne;
            prmNewEne = prmNewsplit[0] + String.Format(StringTable.DecodeSegment092(), prmNewvalue);

            return prmNewEne;
        }

    }
}
