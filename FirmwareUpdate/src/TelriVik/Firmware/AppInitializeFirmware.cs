/*
 * Supplies the firmware tool's overrides of the shared application initializer. InitilizeClientApp
 * runs the base environment check f() and then G(). G() sets the locale, loads resources from the
 * RegWeb key, creates the FirmwareUpdater and stores the result of extracting firmware.
 * IsExecuteUpdateProgram relies on that stored state, so it gives a meaningful answer only after
 * InitilizeClientApp. IsExistFWUPwithRLP reads install-mode values from the registry. Both public
 * checks log entry and exit through an EllerenException and report failures through it instead of
 * throwing to the caller.
 */
using System;
using System.Windows.Forms;

using RenteLio.Env.Locale;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Initialize;

namespace TelriVik.Firmware
{
    /// <summary>
    /// アプリケーション初期化を行うクラスです。
    /// </summary>
    public class AppInitializeFirmware : AbAppInitialize
    {

        private string thisClass;

        /// <summary>
        /// Created only in G(); it stays null until InitilizeClientApp has run that step.
        /// </summary>
        private FirmwareUpdate.FirmwareUpdater _firmwareUpdater;

        /// <summary>
        /// False by default, so IsExecuteUpdateProgram never touches the null updater if G() was
        /// not reached.
        /// </summary>
        private bool _bExtractResult;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AppInitializeFirmware()
        {
            this.thisClass = (string)FirmwareUpdate.StringTable.StringAt11896Length42();
        }


        
        /// <summary>
        /// ユーザプログラム(FWUP)を実行する際Trueを返す
        /// </summary>
        /// <returns></returns>
        public bool IsExecuteUpdateProgram()
        {

            // Starts from the extraction result, so a failed extraction returns false without
            // running anything.
            bool isExecute = this._bExtractResult;
            int intResult = 0;

            if (this._bExtractResult)
            {
                intResult = this._firmwareUpdater.RunFirmwareUpdate();
                // Only a return of exactly 1 counts as executed; 0, 2 or a negative value all give
                // false.
                isExecute = (intResult == 1);
            }

            return isExecute;

        }

        /// <summary>
        /// ローカル化リソース格納クラスの読込処理 メッセージのローカル化リソースの読込
        /// </summary>
        /// <returns>処理結果</returns>
        protected override bool G()
        {

            // ロケールIDを指定する
            ActionInfoFirmware.Instance.LocaleID = LocaleID.getInstance.ConvertRocaleID(LocaleID.programList.FWUP);

            // メッセージのローカル化リソースの読込
            FileResourceCtrl.Instance.Init(InitData.Instance.RegWeb);

            //ここからファーム独自処理を記述
            _firmwareUpdater = new FirmwareUpdate.FirmwareUpdater();
            // The extraction result is kept for later and does not affect G(), which returns true
            // whenever no exception occurs.
            _bExtractResult = _firmwareUpdater.ExtractFirmware();

            return true;

        }

        /// <summary>
        /// 使用中のDLL名称取得メソッド
        /// </summary>
        public override void setModuleName()
        {
            System.Reflection.Module[] modules = System.Reflection.Assembly.GetExecutingAssembly().GetModules();
            System.Reflection.Module module = modules[0];

            // The module file name is cut at its first dot: "FirmwareUpdate.exe" gives
            // "FirmwareUpdate", and "A.B.exe" gives just "A".
            string strOoutputName = module.Name;

            // 拡張子を取る
            string[] strArrys = strOoutputName.Split('.');

            //クラス内にメンバを設定。
            this.__nc5383d74e734367e19be43f8 = strArrys[0];

        }

        /// <summary>
        /// 親クラスInitilizeClientAppへのアクセス権限を与える
        /// </summary>
        /// <returns></returns>
        public override bool InitilizeClientApp()
        {

            bool blnRet = false;            // 処理結果
            // The class prefix from the constructor plus a method-specific part names this method
            // in its entry and exit log lines.
            EllerenException ellerenExc = new EllerenException(thisClass + (string)FirmwareUpdate.StringTable.StringAt3498Length40());           // ﾛｸﾞ出力

            try
            {

                // Entry(ﾛｸﾞ出力)
                ellerenExc.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeText005());

                // 環境変数チェック
                if (base.f() == false)
                {

                    // ログ出力
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.StringAt10354Length58());
                    throw ellerenExc;

                }

                //ローカル化リソース格納クラスの読込処理メソッド実行
                if (this.G() == false)
                {

                    // ログ出力
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.StringAt1330Length66());
                    throw ellerenExc;

                }

                // Reached only when both f() and G() return true; every failure leaves blnRet
                // false after the catch has output the message.
                blnRet = true;

            }
            catch (EllerenException tmpExc)
            {
                tmpExc.NtOutwithMode();
            }
            catch (Exception tmpException)
            {
                //その他の予期せぬエラー
                ellerenExc.SetParameter(tmpException.Message);

                // Unexpected exceptions are reported with an error dialog here and are not
                // rethrown, so the caller only sees false.
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // Exit（ﾛｸﾞ出力）
                ellerenExc.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeText006());
            }

            return blnRet;
        }

        /// <summary>
        /// FWUP+RLP実行
        /// </summary>
        /// <returns></returns>
        public bool IsExistFWUPwithRLP()
        {
            // Returns true when the install mode reads successfully as STANDALON and the WITH_RLP
            // value can be read under REG_KEY_ROOT. Only the read's success counts, not the value
            // read.
            bool   isExec    = false;                         // 追加ファイル存在フラグ
            string strRegKey = null;                            // レジストリキー
            uint   dwValue   = 0;                               // 出力結果
            EllerenException ellerenExc = new EllerenException(thisClass + (string)FirmwareUpdate.StringTable.StringAt7888Length40());

            try
            {
                // Entry(ﾛｸﾞ出力)
                ellerenExc.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeText005());

                // RegKeyNM取得
                strRegKey = InitData.Instance.RegWeb;

                // (インストールモード読込)
                if (NtComDllCtrl.GetDWordEntry(AbComConst.REG_LOCAL_MACHINE, strRegKey, AbComConst.REG_KEY_FWUP_INSTALLMODE, ref dwValue) != AbComConst.NT_SUCCESS)
                {

                    // ログ出力
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.StringAt12904Length62() + strRegKey + (string)FirmwareUpdate.StringTable.DecodeText216());
                    throw ellerenExc;

                }

                //(スタンダードアロンインストール:追加ファイルチェック)
                if (dwValue == AbComConst.FWUP_INSTALLMODE_STANDALON)
                {

                    // The second read uses the root key rather than RegWeb, and it overwrites
                    // dwValue, which is not used afterwards.
                    strRegKey = AbComConst.REG_KEY_ROOT;
                    if (NtComDllCtrl.GetDWordEntry(AbComConst.REG_LOCAL_MACHINE, strRegKey, AbComConst.REG_KEY_FWUP_WITH_RLP, ref dwValue) == AbComConst.NT_SUCCESS)
                    {
                        isExec = true;
                    }
                }
            }
            catch (EllerenException tmpExc)
            {
                // Registry failures and unexpected exceptions also return true, so Startup takes
                // the same warning branch as a real RLP install.
                isExec = true;
                tmpExc.NtOutwithMode();
            }
            catch (Exception tmpException)
            {
                isExec = true;


                //その他の予期せぬエラー
                ellerenExc.SetParameter(tmpException.Message);

                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // Exit(ﾛｸﾞ出力)
                ellerenExc.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeText006());
            }

            return isExec;
        }

    }
}
