/*
 * Entry point of the firmware tool. It allows one instance through a named mutex, sets up logging
 * and the shared parameters from the command-line arguments, and stops early when a pending update
 * archive exists, client init fails or the updater is running. It then reads the client install
 * directory from the registry and looks for undo files beside it. An entrance dialog uses those
 * files to choose the initial selection, and its result opens the wizard in update mode (0) or
 * undo mode (1), or exits. Errors funnel into two catches, and finally releases the client app and
 * the mutex.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Text;

using System.IO;
using RenteLio.Initialize;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.ConsoleLog;
using RenteLio.Localize;
using RenteLio.NtComDll;

namespace TelriVik.Firmware
{
    static class Program
    {
        /// <summary>
        /// Static so the mutex stays referenced for all of Main and stays held until the finally
        /// block releases it.
        /// </summary>
        static Mutex _mutex;

        [STAThread]
        static void Main(string[] args)
        {
            AppInitializeFirmware appInit = null;
            String strErr = null;
            bool mutextGet = false;
            ConsoleSetting con = null;

            int mode = 0;
            String ret_data = null;
            String f_path = null;
            String[] f_name = null;
            bool f_b = false;

            EllerenException m = new EllerenException("Firmware(Main)");
            try
            {
                // 多重起動チェック
                _mutex = new Mutex(false, AbComConst.MUTEX_NAME);
                // A zero timeout makes this a non-blocking check; if another instance holds the
                // mutex, the localized message is shown by the general catch, and mutextGet stays
                // false so no release is attempted.
                if (!_mutex.WaitOne(0, false))
                {
                    throw new Exception(PropLocalize.propMessage.getString("WCOM:001"));
                }
                mutextGet = true;

                //console logの出力先を設定。
                con = new ConsoleSetting();
                // If the log file cannot be set, the resulting exception is shown as a message
                // box.
                if (!con.SetLogFile(AbComConst.NT_LOG_ST_FIRM))
                {
                    strErr = string.Format(PropLocalize.propMessage.getString("ECOM:001"), "console");
                    throw new Exception(strErr);
                }

                // ---------------------------------------------------------------
                // 初期処理
                // ---------------------------------------------------------------
                appInit = new AppInitializeFirmware();
                appInit.setModuleName();

                //MiWS共通パラメタの設定。
                InitData.Instance.LogOutInstance = appInit;
                // Set before argument initialization; the same value is later the registry path
                // for the install directory lookup.
                InitData.Instance.RegWeb = AbComConst.REG_KEY_DEF_FWUP;
                if (!appInit.ArgNativeInitilize(AbComConst.NT_LOG_ST_FIRM, args))
                {
                    strErr = string.Format(PropLocalize.propMessage.getString("ECOM:001"), "");
                    throw new Exception(strErr);
                }

                m.NtLogOut(1, "*** Firmware exe start. ***");
                ActionInfoFirmware.Instance.Init(null);
                // Update Program実施を確認
                if (appInit.IsExistFWUPwithRLP())
                {
                    strErr = PropLocalize.propMessage.getString("WFW:003");
                    m.SetParameter(EllerenException.OUT_MODE_WARNDIALG, strErr);
                    // Thrown as an EllerenException so the first catch shows it in its
                    // warning-dialog mode; finally still runs FinalizeClientApp.
                    throw m;
                }
                // ファームウェアアップデートのためにレジストリエントリのArgを設定
                if (!appInit.InitilizeClientApp())
                {
                    strErr = string.Format(PropLocalize.propMessage.getString("ECOM:001"),"02");
                    m.SetParameter(EllerenException.OUT_MODE_ERRDIALG,strErr);
                    throw m;
                }
                // アップデートプログラム起動確認
                if (appInit.IsExecuteUpdateProgram())
                {
                    strErr = "Update program is exist. Update exe is running.";
                    m.SetParameter(EllerenException.OUT_MODE_LOGOUT, strErr);
                    // In log-only mode this exit is logged, with no dialog.
                    throw m;
                }

                // ---------------------------------------------------------------
                // Start - 通常の処理
                // ---------------------------------------------------------------
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //install pathを取得、こちらはclient installのを使う。
                StringBuilder InstPath = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // The buffer is sized to REG_MAX_KEY_SIZE, and any result other than NT_SUCCESS is
                // treated as a missing value.
                if (NtComDllCtrl.GetSzEntry(
                                    AbComConst.REG_LOCAL_MACHINE,
                                    InitData.Instance.RegWeb,
                                    AbComConst.REG_KEY_INSTALLDIR,
                                    InstPath) != AbComConst.NT_SUCCESS)
                {
                    ret_data = "Registry value not get.(" + AbComConst.REG_KEY_INSTALLDIR + ")";
                    m.SetParameter(EllerenException.OUT_MODE_ERROUT, ret_data);
                    throw m;    
                }
                //回復フォルダのパスを作る。client installの下に設置。
                f_path = InstPath + AbComConst.UNDO_FOLDER;
                // f_path is the install directory text joined directly to UNDO_FOLDER, with no
                // separator inserted.
                if (System.IO.Directory.Exists(f_path))
                {

                    // Only the top level of the undo folder is searched.
                    f_name = System.IO.Directory.GetFiles(f_path, "*." + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION);
                    if (f_name.Length > 0){
                        f_b = true;
                        for (int i = 0; i < f_name.Length; i++) {
                            ret_data = string.Format("Undo file Exist.[{0}]", f_name[i]);
                            // One log line per undo file found, so several files give several
                            // entries.
                            m.NtLogOut(EllerenException.OUT_MODE_LOGOUT, ret_data);
                        }
                    }else{
                        m.NtLogOut(EllerenException.OUT_MODE_LOGOUT, "Undo file Not Exist");
                        f_b = false;
                    }
                }else {
                    m.NtLogOut(EllerenException.OUT_MODE_LOGOUT, "Undo Folder Not Exist");
                    f_b = false;
                }

                //回復元ファイルが存在する場合とない場合では初期選択のラジオボタンが異なる。
                //回復元ファイルが存在する場合は、回復が初期値。
                //回復元ファイルがない場合は、アップデートが初期値。
                EntranceDialog d = new EntranceDialog(f_b, f_name);
                // f_name is null when the undo folder is missing, and an empty array when it holds
                // no undo file; f_b is false in both cases.
                d.ShowDialog();

                if (d.DialogResult == DialogResult.OK)
                {
                    //Firmware updateが選択された。
                    //Firmware updateを開始。
                    m.NtLogOut(1, "*** FW Update mode start ***");
                    // mode is 0 here, which selects update.
                    Application.Run(new WzdMainForm(mode));
                }else
                    if (d.DialogResult == DialogResult.Retry)
                {
                    //Firmware Undoが選択された。
                    //Firmware Undoを開始。
                    m.NtLogOut(1, "*** FW Undo mode start ***");
                    // mode + 1 = 1 selects undo.
                    Application.Run(new WzdMainForm(mode + 1));
                }else
                    if (d.DialogResult == DialogResult.Abort)
                {
                    // Any other result, such as Cancel, falls through with nothing logged.
                    m.NtLogOut(1, "*** Program exit ***");
                }
                // ---------------------------------------------------------------
                // End - 通常の処理
                // ---------------------------------------------------------------

            }
            catch (EllerenException exc)
            {
                // Shown or logged according to the mode set on the exception.
                exc.NtOutwithMode();
            }
            catch (Exception excCom)
            {
                // Plain exceptions, including the duplicate-start warning, are shown as an
                // exclamation message box.
                MessageBox.Show(excCom.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (appInit != null)
                {
                    // Runs after any failure that happened once appInit was created, including the
                    // early stops above.
                    appInit.FinalizeClientApp();
                }
                // Multi-start check ok 
                if (mutextGet == true)
                { 
                    // Released only when it was acquired; releasing a mutex this thread does not
                    // own would throw.
                    _mutex.ReleaseMutex(); 
                }
            }
        }
    }
}
