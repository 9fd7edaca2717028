/*
 * Shows the final wizard page for the undo-related outcomes. preProcessing reads the install
 * directory from the registry and builds the download folder path from it. It then chooses
 * messages and printer details from ActionInfoFirmware's FirmwareUpdateInforStatus, pushes them
 * into a WzdPanelPageEnd and refreshes the main window. Depending on the status, it also wipes and
 * recreates the download folder or deletes the printer's undo file. WriteUndoFile saves shared old
 * and new firmware state as an XML undo record, and deleteUndoFile removes it; both build the same
 * path from model name and serial number. postProcessing sends the wizard to pnEnd.
 */
using System;
using System.Text;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using SolmeBex;
using System.IO;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.NtComDll;
using RenteLio.XmlParam.Firmware;

namespace TelriVik.Firmware
{
    class WzdCtrlEndUndo : AbWzdCtrl
    {
        /// <summary>
        /// Used as the prefix for every logger's context name in this class.
        /// </summary>
        string i_className = "WzdCtrlEndUndo";

        //*************************************************************************************
        // 定　義：コンストラクタ
        // 機　能：プロパティの設定
        // パラメータ：なし
        // 戻り値：なし
        // ノート：
        //*************************************************************************************
        public WzdCtrlEndUndo() : base()
        {
            // Both the page number and the next page number are 21, one more than the last member
            // of wzdPanelPage, whose pnEnd is 20.
            wzdPnlPangeNextNo = 21;
            wzdPnlPageNo = 21;

            isBackground = false;
            // This is marked as the last panel, and Next gets the Finish caption.
            isLastPanel = true;

            // Back starts enabled, but every branch of preProcessing's switch sets it to false. It
            // stays true only if preProcessing throws before the switch, for example when the
            // registry read fails.
            isNextButton = true;
            isBackButton = true;
            // Cancel is both disabled and hidden, so the only exits are Finish and the disabled
            // Back.
            isCancelButton = false;
            isNextBtnVisible = true;
            isBackBtnVisible = true;
            isCancelBtnVisible = false;

            nameNextButton = PropLocalize.propLiteral.getString("btnFinish");
            nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            isDisplayBackCtrl = true;
        }

        //*************************************************************************************
        // 定　義：createPanelPage()
        // 機　能：
        // パラメータ：なし
        // 戻り値：bool	削除失敗：fals	削除成功：true
        // ノート：
        //*************************************************************************************
        override protected bool createPanelPage()
        {
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(createPanelPage)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // No controller is handed to this panel. All of its content is pushed in
                // preProcessing, once the update status is known.
                objUserControl = new WzdPanelPageEnd();

                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：initPanelPage()
        // 機　能：モデル初期化の実行
        // パラメータ：なし
        // 戻り値：bool	初期化失敗：fals	初期化成功：true
        // ノート：
        //*************************************************************************************
        override protected bool initPanelPage()
        {
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(initPanelPage)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // Only logs and returns true, because the page content depends on the status at
                // display time and is filled in preProcessing.
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：preProcessing()
        // 機　能：パネル表示前の処理
        // パラメータ：なし
        // 戻り値：bool	失敗：false	成功：true
        // ノート：
        //*************************************************************************************
        override public bool preProcessing()
        {
            // Stays false if the registry read fails or any exception occurs, and in those cases
            // the panel is not updated.
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(preProcessing)");
            // Every display value starts as null. A slot that a status branch does not set is
            // passed to the panel as null; for example, msg5 and the parameter folder path are set
            // only on undo success.
            WzdPanelPageEnd wzdpanel = null;
            string displaymsg1 = null;
            string displaymsg2 = null;
            string displaymsg3 = null;
            string displaymsg4 = null;
            string displaymsg5 = null;
            string displaymsg6 = null;
            string displaymodellname = null;
            string displayfwversion = null;
            string displayserialnumber = null;
            string displayparamFolderpath = null;
            string installFolderPath = null;
            string registryDir;
            try
            {
                loge.NtLogOut(1, "Start--->");

                // The buffer is sized to REG_MAX_KEY_SIZE for the registry string that GetSzEntry
                // fills.
                StringBuilder strDir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                //インストールフォルダを取得
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, strDir) != AbComConst.NT_SUCCESS)
                {
                    // 失敗時
                    registryDir = "Registry value not get.(" + AbComConst.REG_KEY_INSTALLDIR + ")";
                    // A failed registry read becomes an EllerenException in error-output mode
                    // whose message names the key.
                    loge.SetParameter(EllerenException.OUT_MODE_ERROUT, registryDir);
                    // The exception thrown here is caught by this method's own EllerenException
                    // handler, so the switch and the panel update are skipped.
                    throw (loge);
                }
                // The StringBuilder's text is joined directly with DOWNLOAD_FOLDER_FIRMWARE, and
                // no separator is added between them.
                installFolderPath = strDir + AbComConst.DOWNLOAD_FOLDER_FIRMWARE;

                // Each status chooses the message set and which printer details are shown. Every
                // branch disables Back, and three branches also reset the download folder.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // Program update already fetched: the third message and the model name are
                    // null, and the version shown is the downloaded software version, not the
                    // printer's.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG: //プログラムアップデートが取得済みの場合
                        displaymsg1 = PropLocalize.propLiteral.getString("FW_PageEndProgramUpMsg1");
                        displaymsg2 = PropLocalize.propLiteral.getString("FW_PageEndProgramUpMsg2");
                        displaymsg3 = null; //モデル名
                        displaymsg4 = PropLocalize.propLiteral.getString("FW_PageEndProgramUpMsg4");
                        displaymodellname = null;    //モデル名
                        displayfwversion = ActionInfoFirmware.Instance.fwupSoftwareVersion;  //ファームウエアバージョン
                        isBackButton = false;       //戻るボタン
                        break;

                    // The printer already has the latest firmware: its current model name and
                    // firmware version are shown.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:  //ファームウエア取得で最新ファームと判断された場合
                        displaymsg1 = PropLocalize.propLiteral.getString("FW_PageEndlatestMsg1");
                        displaymsg2 = PropLocalize.propLiteral.getString("FW_PageEndlatestMsg2");
                        displaymsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        displaymsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        displaymodellname = ActionInfoFirmware.Instance.PrinterModelName;    //モデル名
                        displayfwversion = ActionInfoFirmware.Instance.PrinterFWVersion;  //ファームウエアバージョン
                        isBackButton = false;       //戻るボタン
                        break;

                    // Undo succeeded: the second message is an empty string rather than null, and
                    // the version shown is New_romVersion. The folder where parameters were saved
                    // is shown as well.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK: //アンドゥファームウエア更新に成功した場合
                        displaymsg1 = PropLocalize.propLiteral.getString("FW_PageEndSuccessMsg4");
                        displaymsg2 = "";
                        displaymsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        displaymsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        displaymodellname = ActionInfoFirmware.Instance.PrinterModelName;    //モデル名
                        displayfwversion = ActionInfoFirmware.Instance.New_romVersion;  //ファームウエアバージョン
                        displaymsg5 = PropLocalize.propLiteral.getString("FW_PageEndSuccessMsg2");
                        displayparamFolderpath = ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath;
                        isBackButton = false;       //戻るボタン

                        // The printer's undo file is removed once the undo has succeeded.
                        // deleteUndoFile catches its own errors, so a failed delete shows a dialog
                        // but the page is still filled.
                        deleteUndoFile();   //undoファイルを削除する
                        break;

                    // The update fetch was interrupted: the printer's current model and version
                    // are shown, and the download folder is reset.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG: //アプデ取得の中断によるエラー
                        displaymsg1 = PropLocalize.propLiteral.getString("FW_PageEndErrorMsg3");
                        displaymsg2 = PropLocalize.propLiteral.getString("FW_PageEndErrorMsg4");
                        displaymsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        displaymsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        displaymodellname = ActionInfoFirmware.Instance.PrinterModelName;    //モデル名
                        displayfwversion = ActionInfoFirmware.Instance.PrinterFWVersion;  //ファームウエアバージョン
                        isBackButton = false;       //戻るボタン
                        // Recursive delete followed by create leaves an empty download folder. If
                        // the delete throws, for example because a file is in use, the generic
                        // catch below returns false and the panel is not updated.
                        if (Directory.Exists(installFolderPath))    //ダウンロードファイルの削除
                        {
                            // 存在したら削除
                            Directory.Delete(installFolderPath, true);
                        }
                        Directory.CreateDirectory(installFolderPath);
                        break;

                    // The model has an update-only file: the page reports this and shows the
                    // printer's details.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM: //機種にアップデート専用ファイルが存在する場合
                        displaymsg1 = PropLocalize.propLiteral.getString("FW_PageEndSpecialRomMsg1");
                        displaymsg2 = PropLocalize.propLiteral.getString("FW_PageEndSpecialRomMsg2");
                        displaymsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        displaymsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        displaymodellname = ActionInfoFirmware.Instance.PrinterModelName;    //モデル名
                        displayfwversion = ActionInfoFirmware.Instance.PrinterFWVersion;  //ファームウエアバージョン
                        // The serial row and its caption are filled only when a serial number is
                        // known. Otherwise both stay null.
                        if (ActionInfoFirmware.Instance.PrinterSerialNo != null)
                        {
                            displaymsg6 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg6");
                            displayserialnumber = ActionInfoFirmware.Instance.PrinterSerialNo;  //プリンタ機器シリアル
                        }
                        isBackButton = false;       //戻るボタン
                        if (Directory.Exists(installFolderPath))    //ダウンロードファイルの削除
                        {
                            // 存在したら削除
                            Directory.Delete(installFolderPath, true);
                        }
                        Directory.CreateDirectory(installFolderPath);
                        break;

                    // Server under maintenance: only the first two messages are set, so the model,
                    // version and other slots are passed as null. The download folder is still
                    // reset.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC://サーバがメンテナンス中の場合
                        displaymsg1 = PropLocalize.propLiteral.getString("FW_PageEndMaintenanceMsg1");
                        displaymsg2 = PropLocalize.propLiteral.getString("FW_PageEndMaintenanceMsg2");
                        isBackButton = false;       //戻るボタン
                        if (Directory.Exists(installFolderPath))    //ダウンロードファイルの削除
                        {
                            // 存在したら削除
                            Directory.Delete(installFolderPath, true);
                        }
                        Directory.CreateDirectory(installFolderPath);
                        break;

                    // A program-fetch error and any status not listed above share this branch. The
                    // model and version are empty strings rather than null.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG: //プログラムアプデ取得時にエラーが発生した場合
                    default:
                        displaymsg1 = PropLocalize.propLiteral.getString("FW_PageEndErrorMsg1");
                        displaymsg2 = PropLocalize.propLiteral.getString("FW_PageEndErrorMsg2");
                        displaymsg3 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg3");
                        displaymsg4 = PropLocalize.propLiteral.getString("FW_PagePrintInfoMsg4");
                        displaymodellname = "";    //モデル名
                        displayfwversion = "";  //ファームウエアバージョン
                        isBackButton = false;       //戻るボタン
                        break;
                }

                // The cast assumes createPanelPage stored a WzdPanelPageEnd. Otherwise it throws
                // and the method returns false.
                wzdpanel = (WzdPanelPageEnd)objUserControl;
                wzdpanel.localizeLbPageMsg1(displaymsg1);
                wzdpanel.localizeLbPageMsg2(displaymsg2);
                wzdpanel.localizeLbPageMsg3(displaymsg3);
                wzdpanel.localizeLbPageMsg4(displaymsg4);
                wzdpanel.localizeLbPageMsg5(displaymsg5);
                wzdpanel.localizeLbPageMsg6(displaymsg6);
                wzdpanel.localizeTbxModelName(displaymodellname);
                wzdpanel.localizeTbxFWVersion(displayfwversion);
                wzdpanel.localizeTbxParamPath(displayparamFolderpath);
                wzdpanel.localizetbxSerialNumber(displayserialnumber);
                // Redraws the main window so that Back, now disabled by the switch, and the new
                // texts are shown.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：postProcessing()
        // 機　能：パネル表示後の処理
        // パラメータ：なし
        // 戻り値：bool	失敗：false	成功：true
        // ノート：
        //*************************************************************************************
        override public bool postProcessing()
        {
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(postProcessing)");
            try
            {
                loge.NtLogOut(1, "Start--->");
                // Leaving this page routes the wizard to pnEnd, which is 20 in wzdPanelPage.
                propNextPanelPageNo = (int)WzdCtrlManager.wzdPanelPage.pnEnd;

                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：deleteUndoFile()
        // 機　能：Undoファイル削除
        // パラメータ：
        // 戻り値：
        // ノート：undoファイルの削除処理も行う
        //*************************************************************************************
        private void deleteUndoFile()
        {
            // Logs only its start; no end line is written because there is no finally block.
            string loadPathUndoFile = null;
            EllerenException loge = new EllerenException(i_className + "(deleteUndoFile)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // The path is built from InstallFolderPath, UNDO_FOLDER, a backslash, then model
                // name, underscore and serial number, and finally a dot and
                // FIRMWARE_UNDO_FILE_NAME_EXTENSION. For example, model "M" and serial "S" give
                // "...\M_S." plus that extension, and a null serial gives "M_.". WriteUndoFile
                // uses the same formula, so this deletes what it writes.
                loadPathUndoFile = ActionInfoFirmware.Instance.InstallFolderPath   // 保存先：作業フォルダ
                    + AbComConst.UNDO_FOLDER                                       // undoフォルダ
                    + "\\"
                    + ActionInfoFirmware.Instance.PrinterModelName                                    // 機種名
                    + "_"
                    + ActionInfoFirmware.Instance.PrinterSerialNo                                     // シリアルNo
                    + "."
                    + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;                // undoファイル拡張子
                // ファイルの存在チェック
                if (File.Exists(loadPathUndoFile))
                {
                    // ファイルを削除
                    File.Delete(loadPathUndoFile);
                }
            }
            catch (EllerenException miwsex)
            {
                // Errors are reported here and not rethrown, so preProcessing continues with its
                // undo-success branch.
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
        }

        //*************************************************************************************
        // 定　義：WriteUndoFile()
        // 機　能：Undoファイルを保存する
        // パラメータ：
        // 戻り値：
        // ノート：
        //*************************************************************************************
        private void WriteUndoFile()
        {
            // The Old and New strings hold values copied from ActionInfoFirmware before they are
            // placed in the XML record.
            string undofileFullPath = null;
            string Oldver = null;
            string OldStepInfo = null;
            string OldROMname = null;
            string OldPRMname = null;
            string OldPARMname = null;
            string OldSendROMTime = null;
            string OldUpdateROMTime = null;
            string OldSendPARMTime = null;
            string Newver = null;
            string NewUpver = null;
            string NewPRMname = null;
            string NewGetPARMTime = null;
            EllerenException loge = new EllerenException(i_className + "(WriteUndoFile)");
            try
            {
                // The XML record that receives the old and new firmware state and knows its own
                // file path.
                XmlParamUndoInfo undoParam = new XmlParamUndoInfo();

                // UpdateXMLパス=「作業フォルダパス」[\]＋「機種名」＋「_」＋「シリアル番号」＋「.undoファイル拡張子」
                undofileFullPath = ActionInfoFirmware.Instance.InstallFolderPath                      
                    + AbComConst.UNDO_FOLDER                                                       
                    + "\\"
                    + ActionInfoFirmware.Instance.PrinterModelName                                                    
                    + "_"
                    + ActionInfoFirmware.Instance.PrinterSerialNo                                                     // シリアルNo
                    + "."
                    + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;                 // undoファイル拡張子
                // Same path formula as deleteUndoFile, so the two stay paired on model name and
                // serial number.
                undoParam.propFilePath = undofileFullPath;

                //ディレクトリが無い場合は作成する
                if (!Directory.Exists(Path.GetDirectoryName(undofileFullPath)))
                {
                    // The undo folder is created on first use, so SaveXmlParam is given a path
                    // whose directory exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(undofileFullPath));
                }

                // The printer's current state before the update is recorded under the Old fields.
                Oldver = ActionInfoFirmware.Instance.PrinterFWVersion;  //旧ファイル用バージョン
                // The step number is stored as text, for example step 2 becomes "2".
                OldStepInfo = ActionInfoFirmware.Instance.PrinterFW_StepNumber.ToString();   //旧ステップ情報
                // Only the file names are kept, not their folders. Path.GetFileName returns null
                // for a null path, so an unset path is saved as null.
                OldROMname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath);   //旧ROMファイル名
                OldPRMname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath);   //旧PRMファイル名
                OldPARMname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath); //旧PARMファイル名
                OldSendROMTime = ActionInfoFirmware.Instance.Old_firmwareTransmitTime;  //旧ROM送信時間
                OldUpdateROMTime = ActionInfoFirmware.Instance.Old_firmwareUpdateTime;   //旧ROM更新日時
                OldSendPARMTime = ActionInfoFirmware.Instance.Old_paramTransmitTime; // 旧パラメータ送信日時
                // New-side values come from the versions requested and fetched for this update.
                // The PRM name comes from the path that FileDataNewPRM.MakeUnCompdFilename stored.
                Newver = ActionInfoFirmware.Instance.New_romVersion;  //新ファイル用バージョン(emac用)
                NewUpver = ActionInfoFirmware.Instance.New_DownReqVersion;     // 新アップデートバージョン
                NewPRMname = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);   //新PRMファイル名
                NewGetPARMTime = ActionInfoFirmware.Instance.New_paramBackupTime;    // 新パラメータ取得日時


                // Copies each collected value into the matching field of the XML record.
                undoParam.Oldver = Oldver;
                undoParam.OldStepInfo = OldStepInfo;
                undoParam.OldROMname = OldROMname;
                undoParam.OldPRMname = OldPRMname;
                undoParam.OldPARMname = OldPARMname;
                undoParam.OldSendROMTime = OldSendROMTime;
                undoParam.OldUpdateROMTime = OldUpdateROMTime;
                undoParam.OldSendPARMTime = OldSendPARMTime;
                undoParam.Newver = Newver;
                undoParam.NewUpver = NewUpver;
                undoParam.NewPRMname = NewPRMname;
                undoParam.NewGetPARMTime = NewGetPARMTime;

                //書込み処理実施
                if (InitData.Instance.XmlParmIOInstance.SaveXmlParam(undoParam, true) == AbComConst.RET_XMLPM_ERROR)
                {
                    // エラーログ出力を行い、処理終了
                    loge.SetParameter(EllerenException.OUT_MODE_ERROUT, "error");
                    // Only RET_XMLPM_ERROR counts as failure, and every other return value is
                    // treated as success. The thrown logger is caught by this method's
                    // EllerenException handler and reported there.
                    throw loge;
                }
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
        }
    }

}
