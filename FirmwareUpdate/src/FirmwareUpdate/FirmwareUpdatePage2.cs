/*
 * Drives the last page of the firmware update wizard. TryGoToEndPage stores a new WzdPanelPageEnd
 * in __n63c094373a4b57e1d7c51a7a, and preProcessing later casts that same field back to fill the
 * page's labels and text boxes, so preProcessing depends on that field already holding one.
 * preProcessing reads the outcome from the shared ActionInfoFirmware singleton, picks localized
 * messages, handles the undo record and clears the download folder on success, while
 * postProcessing sets a fixed next page number. Every method follows one pattern: a EllerenException
 * built from errorMnemonic serves as the logger, and failures are reported rather than rethrown,
 * with the bool methods returning false.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelriVik.Firmware;
using SolmeBex;
using RenteLio;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Initialize;
using RenteLio.XmlParam;
using RenteLio.NtComDll;
using RenteLio.Localize;

namespace FirmwareUpdate
{
    /// <summary>
    /// 画面の部分クラスです
    /// </summary>
    partial class FirmwareUpdatePage2 : AbWzdCtrl
    {
        /// <summary>
        /// エラーページのエラーニーモニック
        /// </summary>
        string errorMnemonic;

        /// <summary>
        /// ウィザードコントローラクラス コンストラクタ
        /// </summary>
        public FirmwareUpdatePage2()
        {
            // errorMnemonic prefixes the message of every EllerenException this class creates, so
            // each log line and error dialog carries this page's mnemonic plus a per-method
            // segment.
            this.errorMnemonic = (string)StringTable.GetText75();
            this.__n3fa3454d96333fde8d620741 = 22;
            this.__nc5383d74e734367e19be43f8 = 22;
            this.__n616640bdbdbc96da3e7e3c80 = false;
            this.__n3d3349087c730588af439d31 = true;
            this.__n533d2978eadb09ee0026ac71 = true;
            // Starts true and preProcessing sets it to false on both the success and failure
            // paths; if preProcessing throws before either branch, for example on a registry
            // failure, it keeps this value.
            this.__n401df8852b47f7aaf76f2d73 = true;
            this.__ndbc95e79fb9bd86347b16794 = false;
            this.__nb5da8e88f67daa8c2746bbdd = true;
            this.__ndfd7d29c05086126e73ea61d = true;
            this.__n9649ab416e87a58af2d1df7b = false;
            // These three texts are resolved once, at construction, so they reflect the
            // localizer's language at that moment.
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment205());
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());

            this.__nbfe45deaec55893893ba27fa = true;
        }

        /// <summary>
        /// プロナビ次へ処理関数  
        /// 次ページへ遷移処理することはコントローラクラスが行います
        /// 次ページへ遷移可否の結果をリターンします
        /// </summary>
        /// <returns>True (次ページへ遷移) or False (次ページへ遷移しない)</returns>
        protected override bool TryGoToEndPage()
        {
            // result becomes true only as the last step of the try, so any caught exception makes
            // the method return false.
            bool result = false;
            // Built before the try so the finally block can log the exit with it even when the try
            // fails; it also carries the message for exceptions that are not EllerenException.
            EllerenException ellerenException = new EllerenException(this.errorMnemonic + (string)StringTable.DecodeSegment044());
            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // A new end page is created on every call and replaces any earlier one in
                // __n63c094373a4b57e1d7c51a7a, which preProcessing reads back.
                WzdPanelPageEnd endPage = new WzdPanelPageEnd();
                this.__n63c094373a4b57e1d7c51a7a = endPage;

                result = true;
            }
            catch (EllerenException caught)
            {
                // A EllerenException already carries its own output mode, so it is reported as its
                // thrower set it rather than being forced into a dialog.
                caught.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped: their message becomes the parameter of this
                // method's EllerenException and is shown in an error dialog.
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                // The exit log runs on every path and pairs with the entry log above.
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return result;
        }

        /// <summary>
        /// プロナビ完了処理関数  
        /// 次ページに遷移せず、profinish関数へ進む場合には、本関数は呼ばれません
        /// 処理が正常に終了した場合はTrueを	
        /// 処理に失敗した場合にはFalseを返却します
        /// </summary>
        /// <returns>True (処理正常終了) or False (処理失敗)</returns>
        protected override bool TryGoBack()
        {
            bool result = false;
            EllerenException ellerenException = new EllerenException(this.errorMnemonic + (string)StringTable.DecodeSegment042());
            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // Nothing besides logging happens here, so going back succeeds unless the logging
                // itself throws.
                result = true;
            }
            catch (EllerenException caught)
            {
                caught.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return result;
        }

        /// <summary>
        /// 画面開始処理関数  
        /// goForwardするとこの関数が実行されます<br>
        /// 処理が正常に終了した場合はTrueを	
        /// 処理に失敗した場合にはFalseを返却します
        /// </summary>
        /// <returns>True (処理正常終了) or False (処理失敗)</returns>
        public override bool preProcessing()
        {
            bool result = false;
            WzdPanelPageEnd endPage = null;
            string pageMsg1 = null;
            string pageMsg2 = null;
            string pageMsg3 = null;
            string pageMsg4 = null;
            // pageMsg5, paramPath and serialNumber are never assigned below, so the page always
            // receives null for them; pageMsg6 stays null unless the update was an IF update.
            string pageMsg5 = null;
            string pageMsg6 = null;
            string modelName = null;
            string fwVersion = null;
            string paramPath = null;
            string serialNumber = null;
            EllerenException ellerenException = new EllerenException(this.errorMnemonic + (string)StringTable.DecodeSegment041());
            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment006());

                //インストールフォルダの取得
                StringBuilder installDir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // Reads the install directory from the registry location given by
                // REG_LOCAL_MACHINE and InitData.Instance.RegWeb; any return other than NT_SUCCESS
                // stops this method.
                if (NtComDllCtrl.GetSzEntry(
                    AbComConst.REG_LOCAL_MACHINE,
                    InitData.Instance.RegWeb,
                    AbComConst.REG_KEY_INSTALLDIR,
                    installDir) != AbComConst.NT_SUCCESS)
                {
                    string errorMessage = (string)StringTable.DecodeSegment066()
                                          + AbComConst.REG_KEY_INSTALLDIR
                                          + (string)StringTable.DecodeSegment067();
                    // The method's own exception object is thrown, so the EllerenException catch
                    // below reports it with OUT_MODE_ERROUT, the finally still logs the exit
                    // through that same object, the end page is not filled and result stays false.
                    ellerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMessage);
                    throw ellerenException;
                }

                // Plain concatenation with no separator added, so any path separator must already
                // be part of the registry value or of DOWNLOAD_FOLDER_FIRMWARE.
                string downloadFolder = installDir.ToString() + AbComConst.DOWNLOAD_FOLDER_FIRMWARE;

                ActionInfoFirmware.FIRMWARE_STATUS status = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;

                // Only DW_FWUP_STATUS_UPDATE_OK counts as success; every other status value falls
                // into the failure branch.
                if (status == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK)
                {
                    //FWアップデート成功
                    pageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment194());
                    // On success the second message is an empty string, not null.
                    pageMsg2 = "";
                    pageMsg3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment170());
                    pageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment171());
                    modelName = ActionInfoFirmware.Instance.PrinterModelName;
                    fwVersion = ActionInfoFirmware.Instance.New_romVersion;

                    //CBM/IFアップデートのとき
                    if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                    {
                        //SubPBC2アップデートのとき
                        if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
                        {
                            // For an IF update the pageMsg4 chosen above is overwritten with a
                            // variant that depends on IsSubPBC_Firmware, and pageMsg6 gets a
                            // matching extra line.
                            pageMsg6 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment196());
                            pageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment166());
                        }
                        //CBM/IFアップデートのとき
                        else
                        {
                            pageMsg6 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment197());
                            pageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment167());
                        }
                    }
                    //バージョンダウン以外のとき
                    else if (!StepConditionConfirm.IsVersionDownFW())
                    {
                        // The IF check comes first, so an IF update neither deletes nor passes on
                        // the undo record; otherwise a non-downgrade deletes it here and a
                        // downgrade hands it to paramFileUndoCtrl.
                        DeleteUndoFile();
                    }
                    //バージョンダウンのとき
                    else
                    {
                        paramFileUndoCtrl();
                    }

                    this.__n401df8852b47f7aaf76f2d73 = false;

                    //ダウンロードフォルダクリア
                    if (Directory.Exists(downloadFolder))
                    {
                        // The recursive delete followed by CreateDirectory leaves an empty folder
                        // whether or not it existed before; if the delete throws, the label
                        // updates and UpdateMainWindow below are skipped and result stays false.
                        Directory.Delete(downloadFolder, true);
                    }
                    Directory.CreateDirectory(downloadFolder);
                }
                else
                {
                    //FWアップデート失敗
                    pageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment202());
                    pageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment203());
                    pageMsg3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment170());
                    pageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment171());
                    // On failure the model and version boxes get empty strings rather than null.
                    modelName = "";
                    fwVersion = "";

                    this.__n401df8852b47f7aaf76f2d73 = false;
                }

                // The cast requires __n63c094373a4b57e1d7c51a7a to hold a WzdPanelPageEnd, as
                // TryGoToEndPage stores; a null there would throw at the first localize call and
                // end in the generic error dialog.
                endPage = (WzdPanelPageEnd)this.__n63c094373a4b57e1d7c51a7a;
                endPage.localizeLbPageMsg1(pageMsg1);
                endPage.localizeLbPageMsg2(pageMsg2);
                endPage.localizeLbPageMsg3(pageMsg3);
                endPage.localizeLbPageMsg4(pageMsg4);
                endPage.localizeLbPageMsg5(pageMsg5);
                endPage.localizeLbPageMsg6(pageMsg6);
                endPage.localizeTbxModelName(modelName);
                endPage.localizeTbxFWVersion(fwVersion);
                endPage.localizeTbxParamPath(paramPath);
                endPage.localizetbxSerialNumber(serialNumber);

                // The main window is refreshed only after every label and text box on the end page
                // has been set.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                result = true;
            }
            catch (EllerenException caught)
            {
                caught.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return result;
        }

        /// <summary>
        /// プロナビ終了処理関数  
        /// goBackするとこの関数が実行されます<br>
        /// 処理が正常に終了した場合はTrueを	
        /// 処理に失敗した場合にはFalseを返却します
        /// </summary>
        /// <returns>True (処理正常終了) or False (処理失敗)</returns>
        public override bool postProcessing()
        {
            bool result = false;
            EllerenException ellerenException = new EllerenException(this.errorMnemonic + (string)StringTable.DecodeSegment040());
            try
            {
                // Whatever the update outcome, the jump target set below is the same fixed page
                // number, and result is true unless logging or that assignment throws.
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment006());

                //プロジェクトごとのジャンプ先を指定する
                base.propNextPanelPageNo = 20;
                result = true;
            }
            catch (EllerenException caught)
            {
                caught.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return result;
        }

        /// <summary>
        ///  UNDOファイル削除処理関数 <br>
        /// </summary>
        private void DeleteUndoFile()
        {
            string undoFilePath = null;
            // Errors are reported through this method's own EllerenException and then swallowed, so
            // preProcessing carries on to clear the download folder even when the undo file cannot
            // be removed.
            EllerenException ellerenException = new EllerenException(this.errorMnemonic + (string)StringTable.DecodeSegment061());

            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment006());

                string[] pathParts = new string[] {
                                                ActionInfoFirmware.Instance.InstallFolderPath,
                                                AbComConst.UNDO_FOLDER,
                                                (string)StringTable.DecodeSegment062(),
                                                ActionInfoFirmware.Instance.PrinterModelName,
                                                (string)StringTable.DecodeSegment063(),
                                                ActionInfoFirmware.Instance.PrinterSerialNo,
                                                (string)StringTable.DecodeSegment064(),
                                                AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION
                                                };
                // string.Concat adds no separators: for model M1 and serial S9 the path is the
                // install folder, UNDO_FOLDER, a fixed segment, M1, a fixed segment, S9, a fixed
                // segment and FIRMWARE_UNDO_FILE_NAME_EXTENSION joined with nothing between, so
                // each model and serial pair has its own undo file.
                undoFilePath = string.Concat(pathParts);

                // A missing undo file is not an error; nothing is done in that case.
                if (File.Exists(undoFilePath))
                {
                    File.Delete(undoFilePath);
                }
            }
            catch (EllerenException caught)
            {
                caught.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
        }
    }
}
