/*
 * Prepares and starts the firmware update wizard, or ends early depending on the start mode. Main
 * first ends other matching processes that were started in silent mode. It then takes a named
 * mutex so only one instance runs, sets up logging, initialization and registry settings, and
 * checks the install directory's undo folder for rollback files. Depending on
 * InitData.Instance.ModeElleren it shows the device manager, a silent-mode prompt or the entrance
 * dialog, and the entrance dialog's result selects a normal or rollback WzdMainForm run.
 * Intentional early exits throw the shared EllerenException, so that every path reaches the same
 * catch and finally cleanup.
 */
using System;
using System.IO;                                        // Directory
using System.Diagnostics;                               // Process
using System.Management;
using System.Text;                                      // StringBuilder
using System.Threading;
using System.Windows.Forms;                             // Application

using TelriVik.Firmware;
using TelriVik.Firmware.Manager;
using TelriVik.Firmware.Step3;
using RenteLio;
using RenteLio.Localize;
using RenteLio.Initialize;
using RenteLio.ConsoleLog;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.NtComDll;

namespace FirmwareUpdate
{
    // <summary>
    // ファームウェア更新 メイン処理
    // </summary>
    static class Program
    {
        // <summary>
        // 多重起動防止用ミューテックス
        // </summary>
        private static Mutex gMutex;

        // <summary>
        // メイン処理
        // </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            // 初期化オブジェクト
            AppInitializeFirmware initialize = null;
            string sMessage;
            bool bComplete = false;
            ConsoleSetting consoleSetting = null;
            string DLfolder;
            string[] matches = null;
            bool result = false;
            int outputmode = 0;

            // サイレント画面のインスタンス
            SilentForm silentForm = null;
            EllerenException iwsex = new EllerenException((string)StringTable.GetText106());
            try
            {
                // Runs before the mutex check. Each kill is followed by a five-second pause, so
                // matching processes are ended before this instance tests for ownership.
                KillSilentProcesses();
                gMutex = new Mutex( false,AbComConst.MUTEX_NAME );
                // A zero timeout makes a second instance fail at once instead of waiting. The
                // thrown plain Exception is shown by the warning message box below.
                if( gMutex.WaitOne( 0,false ) == false )
                {
                    throw new Exception( PropLocalize.propMessage.getString( (string)StringTable.GetText107() ));
                }
                // Set only after the mutex is owned, so finally releases only a mutex this process
                // acquired.
                bComplete = true;

                consoleSetting = new ConsoleSetting();

                // 実行ログ出力先を指定する。
                if (consoleSetting.SetLogFile(AbComConst.NT_LOG_ST_FIRM) == false)
                {
                    sMessage = string.Format(PropLocalize.propMessage.getString((string)StringTable.GetText108()), StringTable.GetText109());
                    throw new Exception(sMessage);
                }

                // The module name is set before ArgNativeInitilize and InitilizeClientApp run.
                initialize = new AppInitializeFirmware();
                initialize.setModuleName();

                // 制御情報の保存クラスにログ出力用のインスタンスを設定する。
                InitData.Instance.LogOutInstance = initialize;

                // ファームウェア更新用のレジストリキーを設定する。
                InitData.Instance.RegWeb = AbComConst.REG_KEY_DEF_FWUP;

                // 起動パラメータによる初期化
                if(initialize.ArgNativeInitilize(AbComConst.NT_LOG_ST_FIRM,arg) == false)
                {
                    sMessage = string.Format(PropLocalize.propMessage.getString((string)StringTable.GetText108()), "");
                    throw new Exception(sMessage);
                }

                // 開始ログの出力
                iwsex.NtLogOut(1, (string)StringTable.GetText110());

                //ファームウェア更新の情報クラスの初期化
                ActionInfoFirmware.Instance.Init(null);

                // ファームウェア更新の型番情報を設定
                if (initialize.IsStandAlone())
                {
                    // Set after Init(null). When the instance is not stand-alone, productNo keeps
                    // whatever Init left.
                    ActionInfoFirmware.Instance.productNo = AbComConst.FIRMWARE_UPDATE_PRODUCT_NO_SA;
                }

                // 各モジュールの初期化処理
                if ( initialize.InitilizeClientApp() == false)
                {
                    sMessage = string.Format(PropLocalize.propMessage.getString((string)StringTable.GetText108()), StringTable.GetText111());
                    iwsex.SetParameter(EllerenException.OUT_MODE_ERRDIALG, sMessage);
                    // OUT_MODE_ERRDIALG makes NtOutwithMode in the catch report this failure in an
                    // error dialog.
                    throw iwsex;
                }
                // 更新で再起動する場合
                if(initialize.IsExecuteUpdateProgram() == true)
                {
                    sMessage = (string)StringTable.GetText112();
                    iwsex.SetParameter(EllerenException.OUT_MODE_LOGOUT, sMessage);
                    // This is not a failure: the log-only mode records that the update program
                    // runs, and no window is shown.
                    throw iwsex;
                }

                // Both calls must come before the first window is created, which may be
                // DeviceManager, SilentForm or EntranceDialog.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // ここで、ロールバックUNDOフォルダがあるかどうかをチェックしておく。
                StringBuilder installDir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // Reads the install directory from the local machine registry under RegWeb. If
                // that fails, the error is output and start-up ends.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, installDir) != AbComConst.NT_SUCCESS)
                {
                    sMessage = (string)StringTable.DecodeSegment066() + AbComConst.REG_KEY_INSTALLDIR + (string)StringTable.DecodeSegment067();
                    iwsex.SetParameter(EllerenException.OUT_MODE_ERROUT, sMessage);
                    throw iwsex;
                }
                // The concatenation turns the StringBuilder into its text and adds no separator,
                // so UNDO_FOLDER is appended directly.
                DLfolder = installDir + AbComConst.UNDO_FOLDER;

                if (Directory.Exists(DLfolder))
                {
                    // GetFiles searches only the top level of the folder. matches stays null when
                    // the folder is missing, and it is passed to EntranceDialog in either case.
                    matches = Directory.GetFiles(DLfolder, (string)StringTable.GetText113() + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION);
                    if (matches.Length > 0)
                    {
                        // result is true only when at least one undo file was found, and each such
                        // file is logged.
                        result = true;
                        for (int i = 0; i < matches.Length; i++)
                        {
                            sMessage = string.Format((string)StringTable.GetText114(), matches[i]);
                            iwsex.NtLogOut(EllerenException.OUT_MODE_LOGOUT, sMessage);
                        }
                    }
                    else
                    {
                        iwsex.NtLogOut(EllerenException.OUT_MODE_LOGOUT, (string)StringTable.GetText115());
                        result = false;
                    }
                }
                else
                {
                    iwsex.NtLogOut(EllerenException.OUT_MODE_LOGOUT, (string)StringTable.GetText116());
                    result = false;
                }

                // 通知設定モードで動作させるかどうかの判定をする
                if (InitData.Instance.ModeElleren == AbComConst.MODE_FWUP_NOTIFY_SETTING)
                {
                    // UIの初回起動のフラグ値を確認する。
                    initialize.IsExistInitFlag( InitData.Instance.RegWeb );

                    // In notification-setting mode the device manager runs modally. The throw that
                    // follows skips the entrance dialog and goes to cleanup. No SetParameter has
                    // been called on this path.
                    DeviceManager frmDeviceManager = null;
                    frmDeviceManager = new DeviceManager();
                    frmDeviceManager.StartPosition = FormStartPosition.CenterScreen;
                    frmDeviceManager.ShowDialog();
                    throw iwsex;
                }
                // サイレントモードで動作させるかどうかの判定をする
                if (InitData.Instance.ModeElleren == AbComConst.MODE_FWUP_SILENT)
                {
                    // In silent mode the prompt is shown only when the notify flag is set.
                    // Otherwise the run ends straight away through the throw.
                    if (InitData.Instance.ParamFWNotifyInstance.propbnotify == true)
                    {
                        // 画面を起動し、OK以外の場合は処理終了
                        silentForm = new SilentForm();
                        silentForm.ShowDialog();
                        if (silentForm.DialogResult == DialogResult.OK)
                        {
                            // When the prompt returns OK, exit() is called and execution continues
                            // to the entrance dialog.
                            silentForm.exit();
                        }
                        else
                        {
                            throw iwsex;
                        }
                    }
                    else
                    {
                        // サイレントモードで、通知画面を起動する指定がなかった場合
                        //  処理終了
                        throw iwsex;
                    }
                }
                //入口ダイアログを実行 ロールバック情報の有無を引数として渡す

                EntranceDialog eDialog = new EntranceDialog(result, matches);
                // センタリング
                eDialog.StartPosition = FormStartPosition.CenterScreen;
                // Results other than OK, Retry or Abort match no branch and end the program
                // without a log entry.
                eDialog.ShowDialog();
                //入口ダイアログの結果に応じてメインフォームを実行する。
                if (eDialog.DialogResult == DialogResult.OK)
                {
                    iwsex.NtLogOut(1, (string)StringTable.GetText117());
                    // outputmode 0 starts the wizard for a normal update.
                    Application.Run(new WzdMainForm(outputmode));
                }
                else if (eDialog.DialogResult == DialogResult.Retry)
                {
                    // ロールバック実行
                    iwsex.NtLogOut(1, (string)StringTable.GetText118());
                    // outputmode 1 starts the same wizard in rollback mode.
                    outputmode = 1;
                    Application.Run(new WzdMainForm(outputmode));
                }
                else if (eDialog.DialogResult == DialogResult.Abort)
                {
                    iwsex.NtLogOut(1, (string)StringTable.GetText119());
                }
            }
            catch (EllerenException ex)
            {
                // Reports both real errors and the intentional exits, using the mode last set on
                // the exception.
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Covers the plain Exceptions thrown above, such as a duplicate instance or a log
                // file setup failure.
                MessageBox.Show(ex.Message, (string)StringTable.GetText120(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            finally
            {
                if (initialize != null)
                {
                    // Runs on every path once initialize exists, including the intentional
                    // EllerenException exits.
                    initialize.FinalizeClientApp();
                }
                if (bComplete == true)
                {
                    // Release is skipped when ownership was never acquired, such as for a
                    // duplicate instance.
                    gMutex.ReleaseMutex();
                }
                if (silentForm != null)
                {
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    silentForm.Dispose();
                }

                /** 2014/07/28 アップデート処理中のプロセスキル対策用コード */
                if (ActionInfoFirmware.Instance != null && (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG))
                {
                    /** アップデート途中のプロセスは再起動して、アップデートを進めるように変更 */
                    Application.Restart();
                }
            }
        }
        /// <summary>
        /// Returns true only when the text contains MODE_FWUP_SILENT. Any exception, such as one
        /// from a null argument, is swallowed and gives false.
        /// </summary>
        private static bool IsSilentProcess(string sProcessName)
        {
            bool bResult = false;
            try
            {
                if (sProcessName.Contains(AbComConst.MODE_FWUP_SILENT))
                {
                    bResult = true;
                }
            }
            catch (Exception)
            {

            }
            return bResult;
        }

        /// <summary>
        /// Asks WMI for processes that match this application's product name. Every match other
        /// than the current process whose queried property passes IsSilentProcess is killed. All
        /// errors are swallowed.
        /// </summary>
        private static void KillSilentProcesses()
        {
            string sWMIQuery;
            Process vOtherProcess = null;
            ManagementObjectSearcher vWMIProcess = null;
            ManagementObjectCollection collection = null;
            int ProsessIDDarw;
            int ProssIDWMI;
            string PVPID;
            string PWPPN;
            try
			{
				sWMIQuery = string.Format((string)StringTable.GetText102(), Application.ProductName + (string)StringTable.GetText103());
				vWMIProcess = new ManagementObjectSearcher(sWMIQuery);
				collection = vWMIProcess.Get();
				// The current process id is excluded, so this instance never kills itself.
				ProsessIDDarw = Process.GetCurrentProcess().Id;
				foreach (ManagementObject wmiNote in collection)
				{
					PVPID = wmiNote[(string)StringTable.GetText104()].ToString();
					// If parsing fails, the exception reaches the outer catch and the rest of the
					// scan is skipped.
					ProssIDWMI = int.Parse(PVPID);
					// Reset for each process, so a null property value leaves PWPPN as
					// EMPTY_STRING rather than the previous process's value.
					PWPPN = AbComConst.EMPTY_STRING;
					if (ProssIDWMI != ProsessIDDarw)
					{
						if (wmiNote[(string)StringTable.GetText105()] != null)
						{
							PWPPN = wmiNote[(string)StringTable.GetText105()].ToString();
						}
						if (PWPPN != null)
						{
							if (IsSilentProcess(PWPPN))
							{
								try
								{
									vOtherProcess = Process.GetProcessById(ProssIDWMI);
									// A failed lookup or kill, for example when the process has
									// already exited, is ignored and the loop goes on. The
									// five-second pause runs only after a kill succeeds.
									vOtherProcess.Kill();
									Thread.Sleep(5000);
								}
								catch (Exception)
								{
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{

			}
			finally
			{
				// Both WMI objects are disposed even when the scan ended early through an
				// exception.
				if (collection != null)
				{
					collection.Dispose();
				}
				if (vWMIProcess != null)
				{
					vWMIProcess.Dispose();
				}
			}

        }
    }

}
