/*
 * Runs the wizard's final page, numbered 20: it builds a WzdPanelPageEnd, and when the page is
 * filled it picks result messages and printer details from the update status held in the
 * ActionInfoFirmware singleton, pushes them into the page and refreshes the main window. After a
 * successful update it also writes or removes a per-printer undo file, and on several outcomes it
 * empties the firmware download folder under the install directory read from the registry.
 * createPanelPage must run before preProcessing, which casts the page it created. The overridden
 * methods log entry and exit through EllerenException and return false when they catch an
 * exception.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.XmlParam.Firmware;

namespace TelriVik.Firmware
{ 
    /// <summary>
    /// 終了画面表示制御
    /// </summary>
    internal class WzdCtrlEnd : AbWzdCtrl
    { 
        /// <summary>
        /// Prefix for the context text each EllerenException in this class is built with, followed
        /// by the method name in parentheses.
        /// </summary>
        private string i_className = "WzdCtrlEnd";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WzdCtrlEnd()
        {
            // Current and next page numbers are both 20 and isLastPanel marks this as the final
            // page; Next carries the Finish label, while Cancel is disabled and hidden.
            this.wzdPnlPangeNextNo = 20;
            this.wzdPnlPageNo = 20;
            this.isBackground = false;
            this.isLastPanel = true;
            this.isNextButton = true;
            this.isBackButton = true;
            this.isCancelButton = false;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = false;
            this.nameNextButton = PropLocalize.propLiteral.getString("btnFinish");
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

                // preProcessing casts objUserControl back to WzdPanelPageEnd, so changing the type
                // here needs the same change there.
                this.objUserControl = new WzdPanelPageEnd();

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

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(initPanelPage)");

            try
            {
                tEllerenExcept.NtLogOut(1, "Start--->");

                // Nothing is prepared here; all page content is set in preProcessing.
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
        /// 前処理
        /// </summary>
        /// <returns>bool: true-正常に処理終了 false-異常終了</returns>
        public override bool preProcessing()
        {
            // Stays false unless every step up to the main-window refresh completes; an exception
            // anywhere, including the registry failure below, leaves the labels unset.
            bool retc = false;

            WzdPanelPageEnd pPageEnd;
            string strMessage1 = null;
            string strMessage2 = null;
            string strPrntMsg3 = null;
            string strPrntMsg4 = null;
            string strSubMsg2 = null;
            string strSubMsg3 = null;
            string strModelName = null;
            string strFWVersion = null;
            string strParamPath = null;
            string strSerialnum = null;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(preProcessing)");

            try
            {
                tEllerenExcept.NtLogOut(1, "Start--->");

                //-------------------------------------------------------
                //ダウンロードファームフォルダパス生成
                //-------------------------------------------------------
                System.Text.StringBuilder valueSB = new System.Text.StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // The download folder lives under the install directory read from the registry;
                // without it the page cannot clean the folder, so failure is raised as a
                // EllerenException and the page reports false.
                int retic = NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, valueSB);
                if (retic != AbComConst.NT_SUCCESS)
                {
                    string msgLogOut;
                    msgLogOut = "Registry value not get.(" + AbComConst.REG_KEY_INSTALLDIR + ")";
                    tEllerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, msgLogOut);
                    // Goes to the EllerenException catch below, which reports it in the
                    // error-output mode set just before; retc stays false.
                    throw tEllerenExcept;
                }

                // The registry text and the download-folder constant are joined as they are, with
                // no separator added, so the folder path is exactly the two texts end to end.
                string strDLFolder = valueSB + AbComConst.DOWNLOAD_FOLDER_FIRMWARE;

                //-------------------------------------------------------
                //終了画面表示処理
                //-------------------------------------------------------

                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // Every branch sets isBackButton to false, overriding the constructor, so it
                    // is false on every path that reaches the labels. Here the version shown comes
                    // from fwupSoftwareVersion, message 3 and the model name stay null, and the
                    // download folder is left untouched.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:      // 新Ver番号ファーム取得/アップデート実施
                        strMessage1 = PropLocalize.propLiteral.getString("FW_PageEndProgramUpMsg1");
                        strMessage2 = PropLocalize.propLiteral.getString("FW_PageEndProgramUpMsg2");
                        strPrntMsg3 = null;
                        strPrntMsg4 = PropLocalize.propLiteral.getString("FW_PageEndProgramUpMsg4");
                        strModelName = null;
                        strFWVersion = ActionInfoFirmware.Instance.fwupSoftwareVersion;
                        isBackButton = false;
                        break;
                    // Shows PrinterModelName and PrinterFWVersion as they stand, with no folder
                    // cleanup.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:       // ファームデータなし
                        strMessage1 = PropLocalize.propLiteral.getString("FW_PageEndlatestMsg1");
                        strMessage2 = PropLocalize.propLiteral.getString("FW_PageEndlatestMsg2");
                        strPrntMsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        strPrntMsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        strModelName = ActionInfoFirmware.Instance.PrinterModelName;
                        strFWVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
                        isBackButton = false;
                        break;
                    // Reports the newly installed version from New_romVersion rather than
                    // PrinterFWVersion. The saved-parameter folder is shown only when
                    // IsParameteracquisited is true; otherwise the path box gets an empty string
                    // and message 5 stays null.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:      // アップデート成功
                        strMessage1 = PropLocalize.propLiteral.getString("FW_PageEndSuccessMsg1");
                        strMessage2 = "";
                        strPrntMsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        strPrntMsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        strModelName = ActionInfoFirmware.Instance.PrinterModelName;
                        strFWVersion = ActionInfoFirmware.Instance.New_romVersion;
                        if (ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited == true)
                        {
                            strSubMsg2 = (PropLocalize.propLiteral.getString("FW_PageEndSuccessMsg2"));
                            strParamPath = (ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath);
                        }
                        else
                        {
                            strSubMsg2 = (null);
                            strParamPath = "";
                        }
                        // When IsIFFWUpdate is set the undo file is neither written nor deleted;
                        // instead IsSubPBC_Firmware picks which sub-message and message 4 pair is
                        // shown.
                        if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                        {
                            if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware == true)
                            {
                                strSubMsg3 = (PropLocalize.propLiteral.getString("FW_PageEndSuccessMsg5"));
                                strPrntMsg4 = (PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg9"));
                            }
                            else
                            {
                                strSubMsg3 = (PropLocalize.propLiteral.getString("FW_PageEndSuccessMsg3"));
                                strPrntMsg4 = (PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg8"));
                            }
                        }
                        else
                        {
                            // Otherwise the undo record follows the direction of the update: when
                            // IsVersionDownFW is false the printer's undo file is removed, and
                            // when true a fresh one is written. Both helpers catch and report
                            // their own errors, so a failure there does not stop this page.
                            if (StepConditionConfirm.IsVersionDownFW() == false)
                            {
                                deleteUndoFile();
                            }
                            else
                            {
                                WriteUndoFile();
                            }
                        }
                        isBackButton = false;

                        /* ダウンロードディレクトリを掃除する。 */
                        if (Directory.Exists(strDLFolder))
                        {
                            // Recursive delete then recreate leaves an empty folder; if anything
                            // in it cannot be removed, the exception skips the label setting below
                            // and the method returns false.
                            Directory.Delete(strDLFolder, true);
                        }
                        System.IO.Directory.CreateDirectory(strDLFolder);
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:     // 特殊ROM
                        strMessage1 = PropLocalize.propLiteral.getString("FW_PageEndSpecialRomMsg1");
                        strMessage2 = PropLocalize.propLiteral.getString("FW_PageEndSpecialRomMsg2");
                        strPrntMsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        strPrntMsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        strModelName = ActionInfoFirmware.Instance.PrinterModelName;
                        strFWVersion = ActionInfoFirmware.Instance.PrinterFWVersion;

                        // The serial number and its label are filled only when a serial is known;
                        // otherwise both stay null.
                        if (ActionInfoFirmware.Instance.PrinterSerialNo != null)
                        {
                            strSubMsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg6");
                            strSerialnum = ActionInfoFirmware.Instance.PrinterSerialNo; ;
                        }
                        isBackButton = false;

                        /* ダウンロードディレクトリを掃除する。 */
                        if (Directory.Exists(strDLFolder))
                        {
                            Directory.Delete(strDLFolder, true);
                        }
                        System.IO.Directory.CreateDirectory(strDLFolder);
                        break;
                    // Only the two top messages are set; model, version, serial and the other
                    // messages stay null.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:      // 作業員モード
                        strMessage1 = PropLocalize.propLiteral.getString("FW_PageEndMaintenanceMsg1");
                        strMessage2 = PropLocalize.propLiteral.getString("FW_PageEndMaintenanceMsg2");
                        isBackButton = false;

                        /* ダウンロードディレクトリを掃除する。 */
                        if (Directory.Exists(strDLFolder))
                        {
                            Directory.Delete(strDLFolder, true);
                        }
                        System.IO.Directory.CreateDirectory(strDLFolder);
                        break;
                    // Any other status is shown as an error, with model and version boxes set to
                    // empty strings rather than null.
                    default:
                        strMessage1 = PropLocalize.propLiteral.getString("FW_PageEndErrorMsg1");
                        strMessage2 = PropLocalize.propLiteral.getString("FW_PageEndErrorMsg2");
                        strPrntMsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        strPrntMsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        strModelName = "";
                        strFWVersion = "";
                        isBackButton = false;
                        break;
                }

                // Needs the WzdPanelPageEnd built by createPanelPage; any other object makes the
                // cast throw, which is caught below as a general exception.
                pPageEnd = (WzdPanelPageEnd)this.objUserControl;

                /* メッセージ設定 */
                pPageEnd.localizeLbPageMsg1(strMessage1);
                pPageEnd.localizeLbPageMsg2(strMessage2);
                pPageEnd.localizeLbPageMsg3(strPrntMsg3);
                pPageEnd.localizeLbPageMsg4(strPrntMsg4);
                // Messages 5 and 6 take the sub-message texts; nulls from branches that never set
                // them are passed through as they are.
                pPageEnd.localizeLbPageMsg5(strSubMsg2);
                pPageEnd.localizeLbPageMsg6(strSubMsg3);
                
                pPageEnd.localizeTbxModelName(strModelName);
                pPageEnd.localizeTbxFWVersion(strFWVersion);
                pPageEnd.localizeTbxParamPath(strParamPath);
                pPageEnd.localizetbxSerialNumber(strSerialnum);

                // Called after every label and box is set, so the refreshed main window reflects
                // this page's content.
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
        /// 後処理
        /// </summary>
        /// <returns>bool: true-正常に処理終了 false-異常終了</returns>
        public override bool postProcessing()
        {
            bool retc = false;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(postProcessing)");

            try
            {
                tEllerenExcept.NtLogOut(1, "Start--->");

                // Keeps the next page number at 20, the same as this page's own number.
                this.propNextPanelPageNo = 20;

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
        /// 作業領域ファイル削除
        /// </summary>
        private void deleteUndoFile()
        {
            string strFilePath = null;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(deleteUndoFile)");

            try
            {
                // The path is built exactly as in WriteUndoFile, so both act on the same
                // per-printer file: for model M1 and serial S9 it is the install folder,
                // UNDO_FOLDER, a backslash, then M1_S9, a dot and the undo extension. A null
                // serial joins as empty, giving M1_.
                tEllerenExcept.NtLogOut(1, "Start--->");

                // 復活ファイルのパスを生成
                strFilePath = ActionInfoFirmware.Instance.InstallFolderPath
                            + AbComConst.UNDO_FOLDER + "\\" + ActionInfoFirmware.Instance.PrinterModelName
                            + "_" + ActionInfoFirmware.Instance.PrinterSerialNo + "." + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;

                // 復活ファイル削除
                if (File.Exists(strFilePath) == true)
                {
                    // A missing undo file is simply left alone.
                    File.Delete(strFilePath);
                }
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
        }

        /// <summary>
        /// 作業場領域ファイル書き込み処理
        /// </summary>
        private void WriteUndoFile()
        {
            string strFilePath = null;
            XmlParamUndoInfo undoInfo = null;

            string oldVersion;
            string oldStepInfo;
            string oldromname;
            string oldprmname;
            string oldparmname;
            string oldSendRomTime;
            string oldUpdateRomTime;
            string oldSendParmTime;
            string newVersion;
            string newUpVersion;
            string newprmname;
            string newGetParmTime;

            EllerenException tEllerenExcept = new EllerenException(this.i_className + "(WriteUndoFile)");

            try
            {
                // Collects what is needed to return to the previous firmware: old version, step
                // number, old ROM, PRM and parameter file names with their send and update times,
                // plus the new version, requested version, new PRM name and parameter backup time.
                undoInfo = new XmlParamUndoInfo();

                // 復活ファイルのパスを生成
                strFilePath = ActionInfoFirmware.Instance.InstallFolderPath
                            + AbComConst.UNDO_FOLDER + "\\" + ActionInfoFirmware.Instance.PrinterModelName
                            + "_" + ActionInfoFirmware.Instance.PrinterSerialNo + "." + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;
                // Same path as deleteUndoFile builds, so a later delete finds the file written
                // here.
                undoInfo.propFilePath = strFilePath;

                // 復活フォルダが存在しなければ作成する
                if (!Directory.Exists(Path.GetDirectoryName(strFilePath)))
                {
                    // GetDirectoryName strips the file name, so the undo folder itself is created
                    // when missing, along with any missing parent folders.
                    Directory.CreateDirectory(Path.GetDirectoryName(strFilePath));
                }

                //　保存を行う旧Ver情報ファイルの作成
                oldVersion = ActionInfoFirmware.Instance.PrinterFWVersion;         // 旧ファームVer
                oldStepInfo = ActionInfoFirmware.Instance.PrinterFW_StepNumber.ToString();
                // Only file names are kept, not folders; OldROMFileFullPath is the path
                // FileDataOldROM.MakeUnCompdFilename stored. A null path gives a null name.
                oldromname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath);
                oldprmname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath);
                oldparmname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                oldSendRomTime = ActionInfoFirmware.Instance.Old_firmwareTransmitTime;
                oldUpdateRomTime = ActionInfoFirmware.Instance.Old_firmwareUpdateTime;
                oldSendParmTime = ActionInfoFirmware.Instance.Old_paramTransmitTime;
                newVersion = ActionInfoFirmware.Instance.New_romVersion;
                newUpVersion = ActionInfoFirmware.Instance.New_DownReqVersion;
                newprmname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);
                newGetParmTime = ActionInfoFirmware.Instance.New_paramBackupTime;

                undoInfo.Oldver = oldVersion;
                undoInfo.OldStepInfo = oldStepInfo;
                undoInfo.OldROMname = oldromname;
                undoInfo.OldPRMname = oldprmname;
                undoInfo.OldPARMname = oldparmname;
                undoInfo.OldSendROMTime = oldSendRomTime;
                undoInfo.OldUpdateROMTime = oldUpdateRomTime;
                undoInfo.OldSendPARMTime = oldSendParmTime;
                undoInfo.Newver = newVersion;
                undoInfo.NewUpver = newUpVersion;
                undoInfo.NewPRMname = newprmname;
                undoInfo.NewGetPARMTime = newGetParmTime;
                //　退避用の情報ファイル作成
                InitData.Instance.XmlParmIOInstance.SaveXmlParam(undoInfo, true);

            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Failures are shown in a dialog and not rethrown, so preProcessing carries on and
                // the end page still completes.
                tEllerenExcept.SetParameter(ex.Message);
                tEllerenExcept.NtErrOutWithDialog();
            }
        }
    }
}
