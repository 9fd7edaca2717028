/*
 * Fills a WzdPanelPageEnd page with text chosen from the current firmware update status, and
 * tidies files on disk to match that status. MoveToEndPage stores a new WzdPanelPageEnd in an
 * inherited field, and RunPreProcessing later casts that same field back, writes ten labels and
 * boxes into it, then refreshes the main window. On the way, RunPreProcessing reads the install
 * folder from the registry, may delete the current printer's undo file through preProcessing1, and
 * for some statuses empties the download folder. RunPostProcessing only sets the next page number.
 * Every method first builds an EllerenException and uses it both to log entry and exit and to
 * report failures in a dialog instead of rethrowing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SolmeBex;
using RenteLio;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.XmlParam.Firmware;
using RenteLio.XmlParam;
using RenteLio.Localize;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
    partial class FirmwareUpdatePage : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every log and error context built in this class; each method appends its own
        /// decoded suffix to it.
        /// </summary>
        private string className;
        public FirmwareUpdatePage()
            : base()
        {
            // Must be set before any other member runs, because every method concatenates it into
            // its EllerenException message.
            className = (string)StringTable.DecodeText144();
            __n3fa3454d96333fde8d620741 = 20;
            __nc5383d74e734367e19be43f8 = 20;
            __n616640bdbdbc96da3e7e3c80 = false;
            __n3d3349087c730588af439d31 = true;
            __n533d2978eadb09ee0026ac71 = true;
            // __n401df8852b47f7aaf76f2d73 starts true here, and every status branch of
            // RunPreProcessing sets it false, so it stays true only when that method fails before
            // reaching its switch.
            __n401df8852b47f7aaf76f2d73 = true;
            __ndbc95e79fb9bd86347b16794 = false;
            __nb5da8e88f67daa8c2746bbdd = true;
            __ndfd7d29c05086126e73ea61d = true;
            __n9649ab416e87a58af2d1df7b = false;
            // These three localized strings are looked up once, at construction, not each time the
            // page is shown.
            __n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText145());
            __nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            __nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());

            __nbfe45deaec55893893ba27fa = true;

        }
        /// <summary>
        /// Replaces the page object in the inherited field with a fresh WzdPanelPageEnd;
        /// RunPreProcessing relies on that field holding this type, and any other type there would
        /// fail its cast. Returns true only when the assignment completes; errors are shown and
        /// produce false.
        /// </summary>
        protected override bool MoveToEndPage()
        {
            bool tBlRet = false;
            EllerenException tEllerenExc = new EllerenException(className + (string)StringTable.DecodeText015());
            try
            {
                // Entry log; the matching exit log in finally runs whether or not an exception was
                // reported.
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText005());
                // ｾｯｼｮﾝ情報更新
                __n63c094373a4b57e1d7c51a7a = new WzdPanelPageEnd();
                tBlRet = true;
            }
            catch (EllerenException tEllerenExcC)
            {
                // An EllerenException reports itself using the mode it carries, while any other
                // exception is wrapped into this method's own instance so the dialog carries this
                // method's context.
                tEllerenExcC.NtOutwithMode();
            }
            catch (Exception e)
            {
                tEllerenExc.SetParameter(e.Message);
                tEllerenExc.NtErrOutWithDialog();
            }
            finally
            {
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return tBlRet;
        }

        /// <summary>
        /// Only logs entry and exit; it changes no state and returns true unless logging itself
        /// throws.
        /// </summary>
        protected override bool RollbackUpdate()
        {
            bool tBlRet = false;
            EllerenException tEllerenExc = new EllerenException(className + (string)StringTable.DecodeText009());
            try
            {
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText005());
                tBlRet = true;
            }
            catch (EllerenException tEllerenExcC)
            {
                tEllerenExcC.NtOutwithMode();
            }
            catch (Exception e)
            {
                tEllerenExc.SetParameter(e.Message);
                tEllerenExc.NtErrOutWithDialog();
            }
            finally
            {
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return tBlRet;
        }

        /// <summary>
        /// Returns RunPreProcessing's result: true once the page has been filled, false after an
        /// error has been reported.
        /// </summary>
        public override bool preProcessing()
        {
            return this.RunPreProcessing();
        }

        /// <summary>
        /// Returns RunPostProcessing's result, which is false only if logging or the page-number
        /// assignment throws.
        /// </summary>
        public override bool postProcessing()
        {
            return this.RunPostProcessing();
        }

        /// <summary>
        /// Deletes the undo file for the current printer if one exists; errors are reported and
        /// swallowed, so RunPreProcessing carries on either way.
        /// </summary>
        private void preProcessing1()
        {
            string tSeviPath = null;
            EllerenException tEllerenExc = new EllerenException(className + (string)StringTable.DecodeText121());
            try
            {
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText005());
                // Path pieces in order: install folder, undo folder, a fixed segment, model name,
                // a fixed segment, serial number, a fixed segment, extension. string.Concat treats
                // a null piece as empty, so a missing model name or serial gives a shorter path
                // rather than an exception.
                string[] tSPath = new string[8] { ActionInfoFirmware.Instance.InstallFolderPath, AbComConst.UNDO_FOLDER, (string)StringTable.DecodeText089(), ActionInfoFirmware.Instance.PrinterModelName, (string)StringTable.DecodeText119(), ActionInfoFirmware.Instance.PrinterSerialNo, (string)StringTable.DecodeText120(), AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION };
                tSeviPath = string.Concat(tSPath);

                // Deletion is attempted only when the file exists, so having no undo file yet is
                // not an error.
                if (System.IO.File.Exists(tSeviPath)) System.IO.File.Delete(tSeviPath);
            }
            catch (EllerenException tEllerenExcC)
            {
                tEllerenExcC.NtOutwithMode();
            }
            catch (Exception ex)
            {
                tEllerenExc.SetParameter(ex.Message);
                tEllerenExc.NtErrOutWithDialog();
            }
        }


        /// <summary>
        /// Chooses up to ten display values from FirmwareUpdateInforStatus, writes all of them into
        /// the end page and refreshes the main window. Values a branch does not set stay null and
        /// are still passed to the page.
        /// </summary>
        private bool RunPreProcessing()
        {
            bool tBlRet = false;
            WzdPanelPageEnd tWritePage = null;
            string tlbPageMsg1 = null;
            string tlbPageMsg2 = null;
            string tlbPageMsg3 = null;
            string tlbPageMsg4 = null;
            string tlbPageMsg5 = null;
            string tlbPageMsg6 = null;
            string tPrinterModelName = null;
            string tPrinterFWVersion = null;
            string tParamPath = null;
            string tPrinterSerialNo = null;
            string tSPath = null;
            EllerenException tEllerenExc = new EllerenException(className + (string)StringTable.DecodeText007());
            try
            {
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText005());
                // Buffer with capacity REG_MAX_KEY_SIZE that GetSzEntry fills with the install
                // directory.
                StringBuilder tPath = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // A failed registry read aborts the whole method: the message names the key, the
                // exception is marked for error output and thrown, and the first catch reports it,
                // so no page text is written and false is returned.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, tPath) != AbComConst.NT_SUCCESS)
                {
                    tSPath = string.Concat((string)StringTable.DecodeText122(), AbComConst.REG_KEY_INSTALLDIR, (string)StringTable.DecodeText123());
                    tEllerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, tSPath);
                    throw tEllerenExc;
                }

                // No separator is inserted here, so with a registry value such as C:\App the
                // download folder constant must supply its own leading separator; this is the
                // folder some branches empty below.
                string tDw_path = String.Concat(tPath.ToString(), AbComConst.DOWNLOAD_FOLDER_FIRMWARE);
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // Batch-acquired firmware: only the version from fwupSoftwareVersion is shown,
                    // with no model name and no third message.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:
                        { // 一括FW得取得済み 
                            // 画面の表示を行う
                            tlbPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText124());
                            tlbPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText125());
                            tlbPageMsg3 = null;
                            tlbPageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText126());
                            tPrinterModelName = null;
                            tPrinterFWVersion = ActionInfoFirmware.Instance.fwupSoftwareVersion;
                            __n401df8852b47f7aaf76f2d73 = false;
                            break;
                        } 
                    // Missing ROM: shows the printer's current model and firmware version beneath
                    // four messages.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:
                        // ROM不在
                        {
                            // 画面の表示を行う
                            tlbPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText127());
                            tlbPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText128());
                            tlbPageMsg3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText129());
                            tlbPageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText130());
                            tPrinterModelName = ActionInfoFirmware.Instance.PrinterModelName;
                            tPrinterFWVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
                            __n401df8852b47f7aaf76f2d73 = false;
                            break;
                        }
                    // Message two is an empty string rather than null here, and the version shown
                    // comes from New_romVersion instead of PrinterFWVersion.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:
                        {
                            // ﾌｧｰﾑｳｪｱ取得済み
                            // 画面の表示を行う
                            tlbPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText131());
                            tlbPageMsg2 = "";
                            tlbPageMsg3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText129());
                            tlbPageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText130());
                            tPrinterModelName = ActionInfoFirmware.Instance.PrinterModelName;
                            tPrinterFWVersion = ActionInfoFirmware.Instance.New_romVersion;
                            {
                                // The parameter message and folder are shown only when parameters
                                // were acquired; otherwise the path box receives an empty string.
                                if (ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited == true)
                                {
                                    tlbPageMsg5 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText132());
                                    tParamPath = ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath;
                                }
                                else
                                {
                                    tlbPageMsg5 = null;
                                    tParamPath = "";
                                }
                                // In the IsIFFWUpdate case both message six and message four are
                                // replaced, overwriting the message four chosen above;
                                // IsSubPBC_Firmware picks which pair is used.
                                if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate == true)
                                {
                                    if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware == true)
                                    {
                                        tlbPageMsg6 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText133());
                                        tlbPageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText134());
                                    }
                                    else
                                    {
                                        tlbPageMsg6 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText135());
                                        tlbPageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText136());
                                    }
                                }
                                else
                                {
                                    // Otherwise the undo file is handled by version direction:
                                    // when IsVersionDownFW is false, preProcessing1 deletes any
                                    // existing undo file; when true, preProcessing2 runs instead.
                                    if (StepConditionConfirm.IsVersionDownFW() == false)
                                    {

                                        {
                                            preProcessing1();
                                        }

                                    }
                                    else
                                    {
                                        {
                                            preProcessing2();
                                        }
                                    }
                                }
                                __n401df8852b47f7aaf76f2d73 = false;

                                // Deleting recursively and then recreating leaves an existing,
                                // empty download folder; if Delete throws, the general catch
                                // reports it and the page is not filled.
                                if (Directory.Exists(tDw_path)) Directory.Delete(tDw_path, true);
                                Directory.CreateDirectory(tDw_path);
                            }
                            break;
                        }
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
                        {
                            // 特殊ROM
                            tlbPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText137());
                            tlbPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText138());
                            tlbPageMsg3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText129());
                            tlbPageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText130());
                            tPrinterModelName = ActionInfoFirmware.Instance.PrinterModelName;
                            tPrinterFWVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
                            // The serial label and box are filled only when a serial number
                            // exists; otherwise both stay null.
                            if (ActionInfoFirmware.Instance.PrinterSerialNo != null)
                            {
                                // シリアル番号があれば表示実施
                                tlbPageMsg6 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText139());
                                tPrinterSerialNo = ActionInfoFirmware.Instance.PrinterSerialNo;
                            }
                            {
                                __n401df8852b47f7aaf76f2d73 = false;
                                if (Directory.Exists(tDw_path)) Directory.Delete(tDw_path, true);
                                Directory.CreateDirectory(tDw_path);
                            }
                            break;
                        }
                    // Maintenance: only the first two messages are set, all other values stay
                    // null, and the download folder is emptied as in the two branches above.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
                        {
                            // メンテナンス時
                            tlbPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText140());
                            tlbPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText141());
                            {
                                __n401df8852b47f7aaf76f2d73 = false;
                                if (Directory.Exists(tDw_path)) Directory.Delete(tDw_path, true);
                                Directory.CreateDirectory(tDw_path);
                            }
                            break;
                        }
                    // Any other status: the model and version boxes get empty strings rather than
                    // null, and the download folder is left untouched.
                    default:
                        {
                            // その他の処理
                            tlbPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText142());
                            tlbPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText143());
                            tlbPageMsg3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText129());
                            tlbPageMsg4 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText130());
                            tPrinterModelName = "";
                            tPrinterFWVersion = "";
                            __n401df8852b47f7aaf76f2d73 = false;
                            break;
                        }
                }
                // If the inherited field holds another type, this cast throws
                // InvalidCastException; if it is null, the first call below throws
                // NullReferenceException; the general catch reports either one.
                tWritePage = (WzdPanelPageEnd)__n63c094373a4b57e1d7c51a7a;
                // 変数に情報格納後、画面情報を書き込む
                tWritePage.localizeLbPageMsg1(tlbPageMsg1);
                tWritePage.localizeLbPageMsg2(tlbPageMsg2);
                tWritePage.localizeLbPageMsg3(tlbPageMsg3);
                tWritePage.localizeLbPageMsg4(tlbPageMsg4);
                tWritePage.localizeLbPageMsg5(tlbPageMsg5);
                tWritePage.localizeLbPageMsg6(tlbPageMsg6);
                tWritePage.localizeTbxModelName(tPrinterModelName);
                tWritePage.localizeTbxFWVersion(tPrinterFWVersion);
                tWritePage.localizeTbxParamPath(tParamPath);
                tWritePage.localizetbxSerialNumber(tPrinterSerialNo);

                // The refresh runs only after all ten values are written, so the window shows the
                // finished page.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                tBlRet = true;
            }
            catch (EllerenException tEllerenExcC)
            {
                tEllerenExcC.NtOutwithMode();
            }
            catch (Exception e)
            {
                tEllerenExc.SetParameter(e.Message);
                tEllerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // The exit log is written even after the registry failure above has been thrown
                // and reported.
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return tBlRet;
        }

        /// <summary>
        /// Sets the next page number to 20, the same value the constructor gives two inherited
        /// fields, and returns true unless logging or the assignment throws.
        /// </summary>
        private bool RunPostProcessing()
        {
            bool tBlRet = false;
            EllerenException tEllerenExc = new EllerenException(className + (string)StringTable.DecodeText004());
            try
            {
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText005());
                // リターン値に遷移画面を格納する
                this.propNextPanelPageNo = 20;
                tBlRet = true;
            }
            catch (EllerenException tEllerenExcC)
            {
                tEllerenExcC.NtOutwithMode();
            }
            catch (Exception e)
            {
                tEllerenExc.SetParameter(e.Message);
                tEllerenExc.NtErrOutWithDialog();
            }
            finally
            {
                tEllerenExc.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return tBlRet;
        }
    }
}
