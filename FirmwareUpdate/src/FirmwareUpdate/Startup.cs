/*
 * Runs the firmware update tool's startup sequence. A named mutex acquired without waiting keeps a
 * second instance from running. Logging, the AppInitializeFirmware instance and the shared
 * InitData are then set up, and a chain of checks follows. Each check can end the run early by
 * throwing the shared EllerenException with an output mode. The last step reads the install folder
 * from the registry and looks for undo files. It then shows EntranceDialog and may run
 * WzdMainForm. The finally block finalizes the client app and releases the mutex only on paths
 * that actually own them.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using TelriVik.Firmware;
using RenteLio.Localize;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Env.Locale;
using RenteLio.ConsoleLog;
using RenteLio.Initialize;
using System.Text;

namespace FirmwareUpdate
{
    /// <summary>
    /// 初めに読み込まれるクラスです
    /// </summary>
    internal static class Startup
    {
        #region 変数定義部

        /// Mutex変数
        private static Mutex hMutex;
        #endregion
        #region エントリーポイント

        /// <summary>
        /// 起動時にコールされる関数です。メインフォームの呼び出し等を行います。
        /// </summary>
        [STAThread]
        static void Main(string[] s)
        {
            string strMessage;
            string strErrMsg = null;         // エラー文字列
            string strRegWeb = null;         // 戻すためのフォルダパス
            string[] exefileList = null;
            bool boolDmf = false;
            bool boolResult = false;
            // Passed to WzdMainForm when the dialog returns OK, while intNtReturnEx (1) is passed
            // on Retry; these two values are the only thing that differs between the two launches.
            int intNtReturn = 0;
            int intNtReturnEx = 1;

            AppInitializeFirmware appInit = null;
            ConsoleSetting conSetting = null;
            // エラー情報用
            EllerenException ellerenExc = new EllerenException((string)StringTable.StringAt2522Length28());

            try
            {
                // WaitOne(0, false) returns at once instead of blocking, so a second instance
                // fails immediately with the localized message and shows it through the generic
                // catch.
                hMutex = new Mutex(false, RenteLio.ComConst.AbComConst.MUTEX_NAME);		// ここではtry文中で宣言。finally文では解放指定のみ。
                if (!(hMutex.WaitOne(0, false)))
                {
                    // 多重起動防止
                    throw new Exception(PropLocalize.propMessage.getString((string)StringTable.StringAt1796Length16()));
                }
                // Set only after the mutex is owned, so the finally block never calls ReleaseMutex
                // on a mutex this thread does not hold, which would throw.
                boolDmf = true;

                conSetting = new ConsoleSetting();
                // A log-file setup failure is a plain Exception, not an EllerenException, so it
                // ends up in the MessageBox catch below.
                if ( conSetting.SetLogFile(AbComConst.NT_LOG_ST_FIRM) == false)
                {
                    strMessage = PropLocalize.propMessage.getString((string)StringTable.StringAt1436Length16());
                    strMessage = string.Format(strMessage, (string)StringTable.StringAt1076Length14());
                    throw new System.Exception(strMessage);
                }

                // アプリケーション初期化（取消以外）
                appInit = new AppInitializeFirmware();
                appInit.setModuleName();

                // アップデートで使用するために保存。
                InitData.Instance.LogOutInstance = appInit;
                // RegWeb must be set before IsExistFWUPwithRLP and InitilizeClientApp run, because
                // both read it; the resource loading inside InitilizeClientApp initializes from
                // this key.
                InitData.Instance.RegWeb = AbComConst.REG_KEY_DEF_FWUP;

                // アプリケーション初期化（取消以外）
                if (appInit.ArgNativeInitilize(AbComConst.NT_LOG_ST_FIRM, s) == false)
                {
                    strMessage = PropLocalize.propMessage.getString((string)StringTable.StringAt1436Length16());
                    strMessage = string.Format(strMessage, "");
                    throw new System.Exception(strMessage);
                }

                ellerenExc.NtLogOut(1, (string)StringTable.StringAt800Length54());

                // Actionクラス情報初期化
                ActionInfoFirmware.Instance.Init(null);

                // RLP起動
                if (appInit.IsExistFWUPwithRLP() == true)
                {
                    strMessage = PropLocalize.propMessage.getString((string)StringTable.StringAt21346Length14());
                    // The RLP case is not an error path in code terms: the exception only carries
                    // a warning-dialog mode, and the outer catch outputs it and ends the run.
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_WARNDIALG, strMessage);
                    throw ellerenExc;
                }

                // クライアントアプリケーションの初期化失敗
                if (appInit.InitilizeClientApp() == false)
                {
                    strMessage = PropLocalize.propMessage.getString((string)StringTable.StringAt1436Length16());
                    strMessage = string.Format(strMessage, (string)StringTable.StringAt3046Length4());
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERRDIALG, strMessage);
                    throw ellerenExc;
                }

                //ユーザプログラム起動
                if (appInit.IsExecuteUpdateProgram() == true)
                {
                    strMessage = (string)StringTable.StringAt20874Length94();
                    // When the update program ran and reported success, the run ends here in
                    // log-only mode, and no dialog or main form is shown.
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_LOGOUT, strMessage);
                    throw ellerenExc;

                }

                // コントロールの初期化に影響を及ぼす特定アプリケーションの設定を行う
                Application.EnableVisualStyles();
                // Both calls must come before any form is created;
                // SetCompatibleTextRenderingDefault throws if a window already exists.
                Application.SetCompatibleTextRenderingDefault(false);                

                // レジストリよりスタートアップ用のファイル該当情報取得
                System.Text.StringBuilder strBuiderKey = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                // The install directory string is read into the StringBuilder, sized to
                // REG_MAX_KEY_SIZE; any non-success return ends the run in error-output mode.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, strBuiderKey) != AbComConst.NT_SUCCESS)
                {
                    strErrMsg = (string)StringTable.DecodeText122() + AbComConst.REG_KEY_INSTALLDIR + (string)StringTable.DecodeText123();
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMsg);
                    throw ellerenExc;
                }

                // The StringBuilder is converted with ToString and joined directly to UNDO_FOLDER,
                // with no separator inserted between them.
                strRegWeb = strBuiderKey + AbComConst.UNDO_FOLDER;

                //戻すためのフォルダ存在チェック
                if (Directory.Exists(strRegWeb))
                {
                    // undoフォルダ存在時


                    // 戻すためのファイル存在チェック
                    exefileList = Directory.GetFiles(strRegWeb, (string)StringTable.StringAt10412Length4() + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION);

                    // GetFiles returns an empty array rather than null when nothing matches, so
                    // boolResult is true only for one or more undo files. exefileList stays null
                    // when the folder itself is missing.
                    if (exefileList.Length != 0)
                    {
                        boolResult = true;

                        for (int i = 0; i < exefileList.Length; i++)
                        {
                            strErrMsg = string.Format((string)StringTable.StringAt2728Length42(),exefileList[i]);
                            ellerenExc.NtLogOut(EllerenException.OUT_MODE_LOGOUT, strErrMsg);
                        }
                    }
                    else
                    {
                        //undoフォルダ内にファイルが無い
                        ellerenExc.NtLogOut(EllerenException.OUT_MODE_LOGOUT, (string)StringTable.StringAt17134Length38());
                        boolResult = false;

                    }
                }
                else
                {
                    //undoフォルダが存在しない
                    ellerenExc.NtLogOut(EllerenException.OUT_MODE_LOGOUT, (string)StringTable.StringAt21596Length42());
                    boolResult = false;

                }



                // FWUP起動時分岐処理
                EntranceDialog oEntranceDialog = new EntranceDialog(boolResult, exefileList);
                // ShowDialog blocks until the dialog closes; its DialogResult then picks the
                // branch below, and any result other than OK, Retry or Abort does nothing.
                oEntranceDialog.ShowDialog();

                switch (oEntranceDialog.DialogResult)
                {
                    // MainForm起動
                    case DialogResult.OK:

                        // ログ出力
                        ellerenExc.NtLogOut(1, (string)StringTable.StringAt132Length56());

                        // 再起動ページの表
                        Application.Run(new WzdMainForm(intNtReturn));

                        // Application.Run blocks until WzdMainForm closes, so finally runs only
                        // after the wizard ends.
                        break;

                    // MainForm起動
                    case DialogResult.Retry:

                        // ログ出力
                        ellerenExc.NtLogOut(1, (string)StringTable.StringAt14178Length52());

                        // 再起動ページの表
                        Application.Run(new WzdMainForm(intNtReturnEx));

                        break;

                    // アプリケーション終了
                    case DialogResult.Abort:

                        // ログ出力
                        ellerenExc.NtLogOut(1, (string)StringTable.StringAt13072Length40());

                        break;


                }

            }

            #region 例外処理
            catch (EllerenException tmpExc)
            {
                // Outputs the message in whatever mode the last SetParameter call chose, such as a
                // warning dialog, an error dialog or a log line.
                tmpExc.NtOutwithMode();
            }
            catch (System.Exception let)
            {
                // ユーザが分かるような、それなりのエラーメッセージを作る・・・
                MessageBox.Show(let.Message,(string) StringTable.StringAt438Length10(),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            #endregion

            #region リソースの解放
            finally
            {
                if (null != appInit)
                {
                    // Runs on every path once appInit exists, including the intentional
                    // EllerenException exits.
                    appInit.FinalizeClientApp();
                }

                if (true == boolDmf)
                {
                    hMutex.ReleaseMutex();	// Mutexロック解放
                }
            }
            #endregion
        }
        #endregion
    }
}
