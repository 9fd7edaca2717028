/*
 * Fills the final page of a firmware update wizard with localized messages and printer details
 * that depend on the update status held in the ActionInfoFirmware singleton. The constructor sets
 * the page flags and titles. GoToNextPage creates the WzdPanelPageEnd panel and stores it in a
 * field. preProcessing later casts that same field back to fill the panel, so GoToNextPage must
 * run first. For some statuses preProcessing also empties the firmware download folder or deletes
 * a stored undo file. Every method logs entry and reports any exception through EllerenException,
 * and returns false when it catches one.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using TelriVik.Firmware;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.NtComDll;
using RenteLio.Initialize;
using RenteLio.Localize;

namespace FirmwareUpdate
{
    /// <summary>
    /// ファームウェアアシスタント-完了
    /// </summary>
    internal class FirmwareUpdatePage2 : AbWzdCtrl
    {
        private string _classname;

        /// <summary>
        /// ファームウェアアシスタント-完了
        /// </summary>
        public FirmwareUpdatePage2()
            : base()
        {
            // Each method appends its own suffix to this prefix when it creates its
            // EllerenException, so log and error output name the class and the method.
            this._classname = StringTable.StringAt5676Length28();

            this.__n3fa3454d96333fde8d620741 = 21;
            this.__nc5383d74e734367e19be43f8 = 21;
            //此頁面是否為上一步按鈕的目標頁面。
            // 是:true　否:false
            // Page is target when returning back by a previous button.
            this.__n616640bdbdbc96da3e7e3c80 = false;
            //檢查
            this.__n3d3349087c730588af439d31 = true;
            //此頁面是否有上一步
            // 是:true　否:false
            // Page has previous button.
            this.__n533d2978eadb09ee0026ac71 = true;
            //此頁面是否有下一步
            // 是:true 否:false
            // Page has next button.
            this.__n401df8852b47f7aaf76f2d73 = true;
            //此頁面是否不可退出
            // 是:true　否:false
            // Page is unavailable to exit.
            this.__ndbc95e79fb9bd86347b16794 = false;
            //此頁面是否有完成按鈕
            // 是:true 否:false
            // Page has finish button.
            this.__nb5da8e88f67daa8c2746bbdd = true;
            // True if LOGOUT should be executed when the current page is displayed.
            this.__ndfd7d29c05086126e73ea61d = true;
            // Page hold a window. 
            // True 
            //  1)Current page is hold its window.   
            //  or 
            //  2)Current page is showing a dialog window. 
            this.__n9649ab416e87a58af2d1df7b = false;
            // The title strings are looked up once, at construction, through the localization
            // table, so a language change after construction does not reach them.
            this.__n3804750dd9dabb8f909b2f7a =
                PropLocalize.propLiteral.getString
                (StringTable.DecodeText145());
            this.__nbb0cd9a692cca395308cff9a =
                PropLocalize.propLiteral.getString
                (StringTable.DecodeText018());
            this.__nbd8140fadb68551617b361fe =
                PropLocalize.propLiteral.getString
                (StringTable.DecodeText019());

            //ウィザード終了時の確認ポップアップメッセージの表示条件。
            // True:表示する
            // False::表示しない
            // Display conditions for confirmation pop-up messages when exiting the wizard.
            // True: Display it
            // False: Don't display
            this.__nbfe45deaec55893893ba27fa = true;
        }

        /// <summary>
        /// In order to transit to the next page, perform the operation to process the user's input, 
        /// If you should be transitioned (by validating your input), return true.
        /// </summary>
        /// <returns>true : transit to the next page.</returns>
        protected override  bool GoToNextPage()
        {
            //  Return  value
            bool retValue = false;

            //  A class for notifying error message.
            EllerenException clsNotifyErr =
                new EllerenException(this._classname + StringTable.DecodeText015());

            // Only the log call and the panel construction are guarded, so retValue stays false if
            // either of them throws.
            try
            {

                // Every method logs with the same pair of entry and exit texts, and the exit text
                // is written in the finally block.
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText005());

                //  Create page instance.
                this.__n63c094373a4b57e1d7c51a7a =
                    new WzdPanelPageEnd();

                //この頁面は一番後の頁面。ここから退出。
                //Returns true.
                retValue = true;

            }
            catch (EllerenException e)
            {
                // An EllerenException already carries its own output mode and message, so it
                // reports itself instead of being wrapped again.
                e.NtOutwithMode();
            }
            catch (Exception e2)
            {
                // Any other exception is wrapped into this method's notifier so that its message
                // is shown in an error dialog.
                clsNotifyErr.SetParameter(e2.Message);
                clsNotifyErr.NtErrOutWithDialog();

            }
            finally
            {
                // The exit log runs after any error reporting, whether or not the panel was
                // created.
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText006());
            }
            // False comes back only when one of the catch blocks ran.
            return retValue;
        }

        /// <summary>
        /// In order to return to the prev page, perform the operation to process the user's input, 
        /// If you should have transitioned, return true.
        /// </summary>
        /// <returns>true: transit to the previous page.</returns>
        protected override  bool ValidateInput()
        {
            bool retValue = false;

            EllerenException clsNotifyErr =
                new EllerenException(this._classname + StringTable.DecodeText009());

            try
            {
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText005());
                // Nothing here can reject input, so the result is true unless the entry log call
                // itself throws.
                retValue = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e2)
            {
                clsNotifyErr.SetParameter(e2.Message);
                clsNotifyErr.NtErrOutWithDialog();
            }
            finally
            {
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText006());
            }
            return retValue;
        }

        /// <summary>
        /// Implement processing performed before displaying current page.
        /// </summary>
        /// <returns>true if the page was prepared.</returns>
        public override bool preProcessing()
        {
            // Every message and detail starts as null, so a status case that does not assign one
            // passes null to the panel. For example, the maintenance case sets only pageMsg1 and
            // pageMsg2, so messages 3 to 6, model, version, parameter path and serial reach the
            // panel as null.
            bool retValue = false;
            WzdPanelPageEnd pageEnd = null;
            string pageMsg1 = null;
            string pageMsg2 = null;
            string pageMsg3 = null;
            string pageMsg4 = null;
            string pageMsg5 = null;
            string pageMsg6 = null;
            string modelName = null;
            string fwVersion = null;
            string paramPath = null;
            string serialNumber = null;
            string errorMessage = null;
            string downloadFolderPath = null;

            // Errors raised in this method are reported under the class prefix plus this method's
            // suffix.
            EllerenException clsNotifyErr =
                new EllerenException(this._classname + StringTable.DecodeText007());

            try
            {
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText005());

                // インストールフォルダをレジストリから取得する。
                StringBuilder installFolder = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // Reads the install directory string value under the InitData.Instance.RegWeb key
                // into a buffer of REG_MAX_KEY_SIZE capacity. Any result other than NT_SUCCESS
                // stops page preparation before the status switch runs.
                if (NtComDllCtrl.GetSzEntry(
                        AbComConst.REG_LOCAL_MACHINE,
                        InitData.Instance.RegWeb,
                        AbComConst.REG_KEY_INSTALLDIR,
                        installFolder) != AbComConst.NT_SUCCESS)
                {
                    // The error text combines the value name that could not be read with the
                    // surrounding localized texts.
                    errorMessage = StringTable.DecodeText122()
                        + AbComConst.REG_KEY_INSTALLDIR
                        + StringTable.DecodeText123();
                    clsNotifyErr.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMessage);
                    // This exception is caught by the EllerenException handler below, which reports
                    // it in the mode set by SetParameter; preProcessing then returns false.
                    throw clsNotifyErr;
                }
                // The two parts are joined without adding a separator, so any separator must come
                // from the registry value or from the constant.
                downloadFolderPath = installFolder.ToString() + AbComConst.DOWNLOAD_FOLDER_FIRMWARE;

                // Every branch, default included, clears the flag that the constructor set to true
                // at __n401df8852b47f7aaf76f2d73. After a successful pass that flag is therefore
                // false whatever the status.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // The version shown comes from fwupSoftwareVersion rather than from the
                    // printer, and no model name or third message is passed.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:
                        pageMsg1 = PropLocalize.propLiteral.getString(StringTable.DecodeText124());
                        pageMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText125());
                        pageMsg3 = null;
                        pageMsg4 = PropLocalize.propLiteral.getString(StringTable.DecodeText126());
                        modelName = null;
                        fwVersion = ActionInfoFirmware.Instance.fwupSoftwareVersion;
                        this.__n401df8852b47f7aaf76f2d73 = false;
                        break;

                    // The model name and firmware version are the ones read from the printer.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:
                        pageMsg1 = PropLocalize.propLiteral.getString(StringTable.DecodeText127());
                        pageMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText128());
                        pageMsg3 = PropLocalize.propLiteral.getString(StringTable.DecodeText129());
                        pageMsg4 = PropLocalize.propLiteral.getString(StringTable.DecodeText130());
                        modelName = ActionInfoFirmware.Instance.PrinterModelName;
                        fwVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
                        this.__n401df8852b47f7aaf76f2d73 = false;
                        break;

                    // pageMsg2 is an empty string here rather than null, and the version shown is
                    // New_romVersion. This is the only branch that fills pageMsg5 and the
                    // parameter path, which comes from PrinterCondition.SavedParametrFolderPath.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK:
                        pageMsg1 = PropLocalize.propLiteral.getString(StringTable.StringAt2080Length42());
                        pageMsg2 = "";
                        pageMsg3 = PropLocalize.propLiteral.getString(StringTable.DecodeText129());
                        pageMsg4 = PropLocalize.propLiteral.getString(StringTable.DecodeText130());
                        modelName = ActionInfoFirmware.Instance.PrinterModelName;
                        fwVersion = ActionInfoFirmware.Instance.New_romVersion;
                        pageMsg5 = PropLocalize.propLiteral.getString(StringTable.DecodeText132());
                        paramPath = ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath;
                        this.__n401df8852b47f7aaf76f2d73 = false;
                        // DeleteUndoFile catches and reports its own exceptions, so a failed
                        // delete shows a dialog but does not stop preProcessing from filling the
                        // panel and returning true.
                        this.DeleteUndoFile();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
                        pageMsg1 = PropLocalize.propLiteral.getString(StringTable.DecodeText137());
                        pageMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText138());
                        pageMsg3 = PropLocalize.propLiteral.getString(StringTable.DecodeText129());
                        pageMsg4 = PropLocalize.propLiteral.getString(StringTable.DecodeText130());
                        modelName = ActionInfoFirmware.Instance.PrinterModelName;
                        fwVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
                        // The serial label and the serial value are set together, and only when a
                        // serial number is known, so a null serial leaves both null.
                        if (ActionInfoFirmware.Instance.PrinterSerialNo != null)
                        {
                            pageMsg6 = PropLocalize.propLiteral.getString(StringTable.DecodeText139());
                            serialNumber = ActionInfoFirmware.Instance.PrinterSerialNo;
                        }
                        this.__n401df8852b47f7aaf76f2d73 = false;
                        // The Exists check avoids Directory.Delete throwing on a missing folder.
                        // The recursive delete followed by CreateDirectory leaves an empty
                        // download folder.
                        if (Directory.Exists(downloadFolderPath))
                        {
                            Directory.Delete(downloadFolderPath, true);
                        }
                        Directory.CreateDirectory(downloadFolderPath);
                        break;

                    // Only two messages are set in this branch. The download folder is emptied the
                    // same way as in the special ROM branch.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
                        pageMsg1 = PropLocalize.propLiteral.getString(StringTable.DecodeText140());
                        pageMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText141());
                        this.__n401df8852b47f7aaf76f2d73 = false;
                        if (Directory.Exists(downloadFolderPath))
                        {
                            Directory.Delete(downloadFolderPath, true);
                        }
                        Directory.CreateDirectory(downloadFolderPath);
                        break;

                    // This branch shows the printer's model and version together with the shared
                    // third and fourth messages. It empties the download folder, as the special
                    // ROM and maintenance branches also do.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG:
                        pageMsg1 = PropLocalize.propLiteral.getString(StringTable.StringAt1194Length38());
                        pageMsg2 = PropLocalize.propLiteral.getString(StringTable.StringAt2770Length38());
                        pageMsg3 = PropLocalize.propLiteral.getString(StringTable.DecodeText129());
                        pageMsg4 = PropLocalize.propLiteral.getString(StringTable.DecodeText130());
                        modelName = ActionInfoFirmware.Instance.PrinterModelName;
                        fwVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
                        this.__n401df8852b47f7aaf76f2d73 = false;
                        if (Directory.Exists(downloadFolderPath))
                        {
                            Directory.Delete(downloadFolderPath, true);
                        }
                        Directory.CreateDirectory(downloadFolderPath);
                        break;

                    // Unlisted statuses show empty strings rather than null for the model name and
                    // the version, and the download folder is left as it is.
                    default:
                        pageMsg1 = PropLocalize.propLiteral.getString(StringTable.DecodeText142());
                        pageMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText143());
                        pageMsg3 = PropLocalize.propLiteral.getString(StringTable.DecodeText129());
                        pageMsg4 = PropLocalize.propLiteral.getString(StringTable.DecodeText130());
                        modelName = "";
                        fwVersion = "";
                        this.__n401df8852b47f7aaf76f2d73 = false;
                        break;
                }

                // If GoToNextPage has not stored a WzdPanelPageEnd here, the cast or the first
                // setter call throws. The general catch then reports it, and the method returns
                // false.
                pageEnd = (WzdPanelPageEnd)this.__n63c094373a4b57e1d7c51a7a;
                pageEnd.localizeLbPageMsg1(pageMsg1);
                pageEnd.localizeLbPageMsg2(pageMsg2);
                pageEnd.localizeLbPageMsg3(pageMsg3);
                pageEnd.localizeLbPageMsg4(pageMsg4);
                pageEnd.localizeLbPageMsg5(pageMsg5);
                pageEnd.localizeLbPageMsg6(pageMsg6);
                pageEnd.localizeTbxModelName(modelName);
                pageEnd.localizeTbxFWVersion(fwVersion);
                pageEnd.localizeTbxParamPath(paramPath);
                pageEnd.localizetbxSerialNumber(serialNumber);

                ((IfWzdMainFormInterrupt)InstanceMainForm.WzdMainFormInterrupt).UpdateMainWindow();

                // Reached only after the registry read, the status branch and every panel setter
                // have succeeded.
                retValue = true;
            }
            catch (EllerenException e)
            {
                // This catch also receives the registry-failure exception thrown above, which is
                // reported in the ERROUT mode that SetParameter set.
                e.NtOutwithMode();
            }
            catch (Exception e2)
            {
                clsNotifyErr.SetParameter(e2.Message);
                clsNotifyErr.NtErrOutWithDialog();
            }
            finally
            {
                // The exit log is written even when the registry read failed.
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText006());
            }
            return retValue;
        }

        /// <summary>
        /// Implement processing performed after displaying current page.
        /// </summary>
        /// <returns>true if the processing succeeded.</returns>
        public override bool postProcessing()
        {
            bool retValue = false;

            EllerenException clsNotifyErr =
                new EllerenException(this._classname + StringTable.DecodeText004());

            try
            {
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText005());
                // The next page number is fixed here, whatever firmware status was shown.
                this.propNextPanelPageNo = 20;
                // True unless logging throws.
                retValue = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e2)
            {
                clsNotifyErr.SetParameter(e2.Message);
                clsNotifyErr.NtErrOutWithDialog();
            }
            finally
            {
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText006());
            }
            return retValue;
        }

        /// <summary>
        /// Undoファイルを削除する。
        /// </summary>
        private void DeleteUndoFile()
        {
            // The undo file path is rebuilt on each call from the current printer data in the
            // ActionInfoFirmware singleton.
            string tmp_set_toPrinter_Data_files_path = null;
            //通知及び処理実行結果情報の作成のための
            // クラス
            EllerenException clsNotifyErr =
                new EllerenException(this._classname + StringTable.DecodeText121());

            try
            {
                clsNotifyErr.NtLogOut(1, StringTable.DecodeText005());

                // The base comes from ActionInfoFirmware.Instance.InstallFolderPath, not from the
                // registry value that preProcessing reads. C# string concatenation treats a null
                // part as empty, so a null serial number still produces a path, just without that
                // part.
                tmp_set_toPrinter_Data_files_path =
                    ActionInfoFirmware.Instance.InstallFolderPath
                    + AbComConst.UNDO_FOLDER
                    + StringTable.DecodeText089()
                    + ActionInfoFirmware.Instance.PrinterModelName
                    + StringTable.DecodeText119()
                    + ActionInfoFirmware.Instance.PrinterSerialNo
                    + StringTable.DecodeText120()
                    + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;


                // When no file exists at the path, nothing is deleted and no error is reported.
                if (File.Exists(tmp_set_toPrinter_Data_files_path))
                {
                    File.Delete(tmp_set_toPrinter_Data_files_path);
                }
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e2)
            {
                // Any failure is shown in a dialog and goes no further, so the caller cannot tell
                // that the delete failed.
                clsNotifyErr.SetParameter(e2.Message);
                clsNotifyErr.NtErrOutWithDialog();
            }
        }
    }
}
