/*
 * Prepares the firmware web client at startup and answers questions about how it is installed.
 * InitilizeClientApp runs two base-class checks and then utInitializeLast. That method
 * sets the locale, loads file resources from the RegWeb registry path and asks a new
 * FirmwareUpdater whether a downloaded program is present, caching the answer for
 * IsExecuteUpdateProgram. IsStandAlone and IsExistFWUPwithRLP read install-mode DWORDs from the
 * local-machine hive, and IsExistInitFlag looks for a flag file in the install folder and deletes
 * it once seen. Every method logs entry and exit through a EllerenException carrying the class log
 * prefix, and the three query methods answer true whenever anything fails.
 */
#region USING
using System;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using System.Text;
using System.Web.Services.Description;
using System.CodeDom;
using System.Drawing.Imaging;
using System.Windows.Forms;

using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.ComConst;
using RenteLio.Env.Locale;
using RenteLio.Initialize;

#endregion

namespace TelriVik.Firmware {
    public class AppInitializeFirmware : AbAppInitialize {
        /// <summary>
        /// Log prefix from the string table, put in front of every EllerenException message this class
        /// builds.
        /// </summary>
        string _LocalLog;
        /// <summary>
        /// Created only in utInitializeLast and null until then.
        /// </summary>
        FirmwareUpdate.FirmwareUpdater _obFWManager;
        /// <summary>
        /// Defaults to false, so before initialization IsExecuteUpdateProgram returns false without
        /// touching the still-null _obFWManager.
        /// </summary>
        bool _UpdateProgram;

        //--------------------------------------------------------------------------------------
        public AppInitializeFirmware()
            : base() {
            this._LocalLog = (string)FirmwareUpdate.StringTable.GetText219();
        }
        //--------------------------------------------------------------------------------------
        /// <summary>更新プログラムを起動するか?</summary>
        /// <remarks>
        /// 更新プログラムを起動するか?
        /// </remarks>
        /// <returns>true:起動する false:起動しない
        /// .
        /// </returns>
        public bool IsExecuteUpdateProgram() {
            // When no update program was found, the cached false is returned unchanged and the
            // updater is never started.
            bool bRet = this._UpdateProgram;
            int iResult = 0;

            if (this._UpdateProgram == true) {
                iResult = this._obFWManager.UpdaterStart();
                // Only a return of 1 from UpdaterStart counts as started; any other code, for
                // example 0, makes the method return false so the caller carries on without the
                // updater.
                bRet = (iResult == 1) ? true : false;       // 起動に成功したら起動完了、起動に失敗したら起動無しで戻る)
            }

            return bRet;
        }
        //--------------------------------------------------------------------------------------
        protected override bool utInitializeLast() {
            // Stores the converted locale ID for the firmware web client on the ActionInfoFirmware
            // singleton, which the rest of the program shares.
            ActionInfoFirmware.Instance.LocaleID = LocaleID.getInstance.ConvertRocaleID(LocaleID.programList.firmware);
            // File resources are initialised from the same RegWeb registry path that the
            // install-mode checks read.
            FileResourceCtrl.Instance.Init(InitData.Instance.RegWeb);

            //------------------------------
            // FW更新マネジャー初期化処理
            //------------------------------
            this._obFWManager = new FirmwareUpdate.FirmwareUpdater();

            // The result of checkDLProgram is kept here and read only by IsExecuteUpdateProgram.
            this._UpdateProgram = this._obFWManager.checkDLProgram();

            // Always true in this override, so step 3 of InitilizeClientApp can fail only through
            // an exception.
            return true;
        }
        //--------------------------------------------------------------------------------------
        public override void setModuleName() {
            Assembly objAssembly;
            Module[] arrModuleList;
            String sModuleName;

            objAssembly = Assembly.GetExecutingAssembly();
            
            arrModuleList = objAssembly.GetModules();
            // Takes the name of the first module of the executing assembly.
            sModuleName = arrModuleList[0].Name;
            
            // Keeps the text before the first dot, for example "AppWebc.exe" gives "AppWebc"; a
            // name without a dot is kept whole.
            this.m_ModuleName = sModuleName.Split('.')[0];
        }
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Initialize client application.
        /// </summary>
        /// <remarks>
        /// Initialize client application.
        /// </remarks>
        /// <returns>true:初期化アプリケーション起動　false:初期化アプリケーション終了
        /// .
        /// </returns>
        public override bool InitilizeClientApp() {
            bool bRetValue = false;
            // One EllerenException is built up front and reused: it writes the entry and exit log
            // lines and carries the message of whichever step fails.
            EllerenException EllerenEx = new EllerenException(_LocalLog + (string)FirmwareUpdate.StringTable.GetText215());
            
            try {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment006());

                // ------------------------------
                // 1.
                // ------------------------------
                if (this.InitXmlParam() == false || this.InitXmlParamFWNotify() == false) {
                    EllerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.GetText216());

                    throw EllerenEx;
                }

                // ------------------------------
                // 2.
                // ------------------------------
                if (this.utWinInitialize() == false) {
                    EllerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.GetText217());

                    throw EllerenEx;
                }

                // ------------------------------
                // 3.
                // ------------------------------
                if (this.utInitializeLast() == false) {
                    EllerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.GetText218());

                    throw EllerenEx;
                }

                // Reached only when all three steps succeed.
                bRetValue = true;
            }

            catch (EllerenException e) {
                // Known failures are output in the mode given to SetParameter, here
                // OUT_MODE_ERROUT.
                e.NtOutwithMode();
            }

            catch (Exception e) {
                // Any other exception has its message shown in an error dialog, and the method
                // returns false.
                EllerenEx.SetParameter(e.Message);
                EllerenEx.NtErrOutWithDialog();
            }

            finally {
                // The exit log line is written on every path, success or failure.
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            return (bRetValue);
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Firmware Update with RLP　か
        /// </summary>
        /// <remarks>
        /// Firmware Update with RLP　か
        /// </remarks>
        /// <returns>true :  false :　
        /// .
        /// </returns>
        public bool IsExistFWUPwithRLP() {
            bool bRetValue = false;
            string sRegData = null;
            uint iInstallMode = 0;
            EllerenException EllerenEx = new EllerenException(this._LocalLog + (string)FirmwareUpdate.StringTable.GetText213());

            try {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment006());

                sRegData = InitData.Instance.RegWeb;

                // Install mode is read as a DWORD from the RegWeb key; a failed read is thrown
                // and, like any other error, makes the method return true.
                if (NtComDllCtrl.GetDWordEntry(AbComConst.REG_LOCAL_MACHINE,
                    sRegData,
                    AbComConst.REG_KEY_FWUP_INSTALLMODE,
                    ref iInstallMode) != AbComConst.NT_SUCCESS) {

                    // 異常終了

                    EllerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, 
                        (string)FirmwareUpdate.StringTable.GetText214() + 
                        sRegData +
                        (string)FirmwareUpdate.StringTable.GetText190() );

                    throw EllerenEx;
                }

                // The second value is checked only in standalone mode.
                if (iInstallMode == AbComConst.FWUP_INSTALLMODE_STANDALON) {

                    sRegData = AbComConst.REG_KEY_ROOT;

                    // Only whether the read succeeds decides the result, because the value read
                    // into iInstallMode is not inspected afterwards.
                    if (NtComDllCtrl.GetDWordEntry(AbComConst.REG_LOCAL_MACHINE,
                        sRegData,
                        AbComConst.REG_KEY_FWUP_WITH_RLP,
                        ref iInstallMode) == AbComConst.NT_SUCCESS) {
                        bRetValue = true;
                    }
                }
            }

            catch (EllerenException e) {
                // Errors count as true, so an unreadable install mode gives the same answer as a
                // present entry.
                bRetValue = true;
                e.NtOutwithMode();
            }

            catch (Exception e) {
                bRetValue = true;
                EllerenEx.SetParameter(e.Message);
                EllerenEx.NtErrOutWithDialog();
            }

            finally {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            return bRetValue;
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Firmware Up StandAlone　か
        /// </summary>
        /// <remarks>
        /// Firmware Up StandAlone? 
        /// </remarks>
        /// <returns>true :  false :　
        /// .
        /// </returns>
        public bool IsStandAlone() {
            bool bRetValue = false;
            string sRegData = null;
            uint iInstallMode = 0;
            EllerenException EllerenEx = new EllerenException(this._LocalLog + (string)FirmwareUpdate.StringTable.GetText213());
            
            try {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment006());
                
                sRegData = InitData.Instance.RegWeb;

                // Same install-mode read as IsExistFWUPwithRLP; a failed read makes the method
                // return true, so an unreadable registry reports standalone.
                if (NtComDllCtrl.GetDWordEntry(AbComConst.REG_LOCAL_MACHINE,
                    sRegData,
                    AbComConst.REG_KEY_FWUP_INSTALLMODE,
                    ref iInstallMode) != AbComConst.NT_SUCCESS) {

                    // 異常終了

                    EllerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT,
                        (string)FirmwareUpdate.StringTable.GetText214() +
                        sRegData +
                        (string)FirmwareUpdate.StringTable.GetText190() );

                    throw EllerenEx;
                }

                // Any mode other than FWUP_INSTALLMODE_STANDALON leaves the result false.
                if (iInstallMode == AbComConst.FWUP_INSTALLMODE_STANDALON) {
                    bRetValue = true;
                }
            }

            catch (EllerenException e) {
                bRetValue = true;
                e.NtOutwithMode();
            }

            catch (Exception e) {
                bRetValue = true;
                EllerenEx.SetParameter(e.Message);
                EllerenEx.NtErrOutWithDialog();
            }

            finally {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            return bRetValue;
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Registry Initial Flag　か
        /// </summary>
        /// <remarks>
        /// Registry Initial Flag　か
        /// </remarks>
        /// <returns>true :  false :　
        /// .
        /// </returns>
        public bool IsExistInitFlag(string pr_regkey) {
            bool bRetValue = false;
            string sRegPathName = null;
            string sErrMsg = null;
            EllerenException EllerenEx = new EllerenException(this._LocalLog + (string)FirmwareUpdate.StringTable.GetText211());

            try {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.GetText25());

                // Windowsレジストリよりインストール先のフォルダパス名取得
                StringBuilder sInstPath = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                {
                    // The InstallDir string of pr_regkey is read into a buffer sized
                    // REG_MAX_KEY_SIZE; on failure the message names the value and the key, and
                    // the method returns true as the other checks do.
                    if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE
                        , pr_regkey
                        , AbComConst.REG_KEY_INSTALLDIR
                        , sInstPath) != AbComConst.NT_SUCCESS) {
                        sErrMsg = (string)FirmwareUpdate.StringTable.DecodeSegment066() 
                            + AbComConst.REG_KEY_INSTALLDIR
                            + (string)FirmwareUpdate.StringTable.GetText33()
                            + pr_regkey 
                            + (string)FirmwareUpdate.StringTable.DecodeSegment067();
                        EllerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, sErrMsg);

                        throw EllerenEx;
                    }
                }

                // 初期化完了フラグのパスを作成
                sRegPathName = sInstPath + (string)FirmwareUpdate.StringTable.GetText212() + AbComConst.FLAG_INIT_FILE;

                // 初期化完了フラグの存在確認
                if (File.Exists(sRegPathName)) {
                    bRetValue = true;
                    // If Delete throws, the result is already true and the catch below keeps it
                    // true.
                    File.Delete(sRegPathName);
                }

            }

            catch (EllerenException e) {
                bRetValue = true;
                e.NtOutwithMode();
            }

            catch (Exception e) {
                bRetValue = true;
                EllerenEx.SetParameter(e.Message);
                EllerenEx.NtErrOutWithDialog();
            }

            finally {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            return bRetValue;
        }
        //-----------------------------------------------------------------------------
    }
}
