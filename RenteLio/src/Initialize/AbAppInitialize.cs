/*
 * Runs the start-up and shutdown sequence that client programs share, through an abstract base
 * class. ArgNativeInitilize comes first: it parses the command line into the InitData singleton
 * and starts the native log and common libraries with the web registry key. InitilizeClientApp
 * then loads the XML parameters, repairs Windows ini and property data, builds property XML data
 * and runs an overridable last step. FinalizeClientApp shuts the libraries down again. Most steps
 * catch their own exceptions, report them through EllerenException and return false. The logging
 * helpers share the job value and level that the argument step stores.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RenteLio.EllerenExcept;
using RenteLio.RegFile;
using RenteLio.ComConst;
using RenteLio.XmlParam;
using RenteLio.XmlParam.EllerenProxy;
using RenteLio.NtComDll;
using RenteLio.NtLogDll;
using RenteLio.Localize;
using RenteLio.ActionInfo;
using RenteLio.Properties.Resource;
using RenteLio.Env.Locale;
using System.Security.Principal;


namespace RenteLio.Initialize
{
    /// <summary>
    /// 各アプリ用アプリケーション初期化クラスの親
    /// </summary>
    public abstract class AbAppInitialize
    {
        #region 変数

        /// <summary> アプリケーション名 </summary>
        protected string m_ModuleName;

        /// <summary> ログ用ジョブ単位固有値 </summary>
        private int m_XvalNum;

        /// <summary> ログ出力レベル </summary>
        private int m_LevelNum;

        /// <summary> NtLogモジュール名 </summary>
        protected string m_NtLogModName;

        #endregion 変数


        #region 抽象関数

        /// <summary>
        /// モジュール名を設定する
        /// </summary>
        public abstract void setModuleName();

        #endregion 抽象関数


        #region コンストラクタ

        /// <summary>
        /// 呼び出し元のアプリケーション名を指定します。
        /// </summary>
        public AbAppInitialize()
        {
            // This default module name prefixes every EllerenException method label until a derived
            // class changes it.
            m_ModuleName = ActionInfoConst.DEF_MODULENAME;
            // Level 1 is the filter until ArgNativeInitilize reads the configured level, so before
            // then NtLogOut passes only level-1 messages.
            m_LevelNum = 1;

            // ユーザーグループの権限を更新
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
        }

        #endregion コンストラクタ


        #region パブリック関数

        /// <summary>
        /// クライアントアプリケーション 全初期化処理
        /// 呼び出し元クライアントアプリケーションが設定した値をクリアする処理や
        /// クライアントアプリ設定のリソース開放処理をを記述する。
        /// 処理終了時はログファイルをクローズしておくこと。
        /// </summary>
        public virtual void FinalizeClientApp()
        {

            // The START entry is written while the log is still open, before either native library
            // is shut down.
            EllerenException ellerenExcept = new EllerenException(m_ModuleName + "AbAppInitialize.FinalizeClientApp");
            ellerenExcept.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "START");

            // Shutdown reverses the start-up order, in which the log is initialized before the
            // common library; no END entry follows because the log is closed last.
            NtComDllCtrl.NtWebClientCom_Finalize();
            //ログファイルのクローズ
            NtLogDllCtrl.NtWebClientLog_Finalize();
        }


        /// <summary>
        /// アプリケーションのメイン引数から初期化情報を取得し、
        /// ログファイル初期化処理と他関連ユーティリティ初期化処理を呼び出す
        /// </summary>
        /// <param name="logStringID">NtLogで出力する情報文字列の登録ID</param>
        /// <param name="arg">コマンドライン引数配列</param>
        /// <returns>true:成功 false:失敗</returns>
        public virtual bool ArgNativeInitilize(int logStringID, string[] arg)
        {
            // This stays false unless every step succeeds; the catch below shows a warning box and
            // leaves it false.
            Boolean UtRet = false;
            string errmsg = null;
            string retmsg = null;

            try
            {
                // This is stored first so that every later NtLogOut, NtErrOut and dialog helper
                // tags its entries with this job value, passed as an IntPtr.
                m_XvalNum = logStringID;

                //引数取得処理
                errmsg = GetArg(arg);

                // GetArg returns null on success, otherwise the message of the exception it
                // caught; that message is wrapped in the argument-error text and thrown so the
                // shared catch reports it.
                if (errmsg != null)
                {
                    retmsg = string.Format(ActionInfoConst.MSG_INIT_ARG_ERROR, errmsg);
                    throw new Exception(retmsg);
                }

                //XMLパラメータのレジストリキー設定
                InitData.Instance.XmlParmIOInstance.setRegKey(InitData.Instance.RegWeb);

                //ローカライズ情報キー値の取得
                LocaleID.getInstance.propRegKey = InitData.Instance.RegWeb;

                //NtLog初期化処理
                UtRet = NtLogDllCtrl.NtWebClientLog_Initialize(InitData.Instance.RegWeb);

                // RegWeb must already be set by GetArg here, since the XML parameter key, the
                // locale key and the log library all take it.
                if (UtRet == false)
                {
                    retmsg = ActionInfoConst.MSG_NTLOG_INIT_ERROR;
                    throw new Exception(retmsg);
                }

                //Log出力レベル取得
                m_LevelNum = NtComDllCtrl.GetLogLevel(m_NtLogModName);

                // The level read just before from m_NtLogModName, which this class never assigns,
                // replaces the default of 1 (for example, a level-2 message is dropped while the
                // level is 1); the common library starts last with the same key.
                NtComDllCtrl.NtWebClientCom_Initialize(InitData.Instance.RegWeb);

                UtRet = true;
            }
            catch (Exception errEx)
            {
                // Failures are shown with a plain MessageBox rather than through EllerenException,
                // since they can happen before the log is initialized; the method then returns
                // false.
                MessageBox.Show(
                            errEx.Message,
                            ActionInfoConst.MSG_COM_ERROR_CAPTION,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            }

            return UtRet;
        }

        /// <summary>
        /// ルーツアプリケーションの初期化処理
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public virtual bool InitilizeClientApp()
        {

            // One EllerenException instance both logs START and END and is the error thrown out of
            // the try when a step fails.
            EllerenException ellerenExcept = new EllerenException(m_ModuleName + "AbAppInitialize.Initialize");
            bool ret = false;

            try
            {
                // The steps run in a fixed order: XML parameters, Windows ini and registry repair,
                // property XML setup, then the overridable utInitializeLast; a failing step stops
                // the rest.
                ellerenExcept.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "START");

                //XMLパラメータ初期化
                if (InitXmlParam() == false)
                {
                    //Xmlパラメータ初期化失敗
                    //システムエラー
                    ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_INIT_XMLPARAM_ERROR);
                    // Each step logs its own errors and returns false; throwing here adds a
                    // system-error entry whose output mode SetParameter chooses and the
                    // EllerenException catch applies.
                    throw ellerenExcept;
                }

                //Win情報依存部初期化
                if (utWinInitialize() == false)
                {
                    //Win情報依存部初期化失敗
                    //システムエラー
                    ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_INIT_WIN_ERROR);
                    throw ellerenExcept;
                }

                //PrpResource関連のxmlファイルを整える
                utPrpCopyCatXml();

                //各アプリ固有初期化
                if (utInitializeLast() == false)
                {
                    //各アプリ固有初期化失敗
                    //システムエラー
                    ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_INIT_LAST_ERROR);
                    throw ellerenExcept;
                }

                // This is reached only when all three checked steps return true; utPrpCopyCatXml
                // returns nothing and handles its own errors, so its failures do not stop
                // start-up.
                ret = true;
            }
            catch (EllerenException MExc)
            {
                // NtOutwithMode reports the exception in the mode that was set before it was
                // thrown.
                MExc.NtOutwithMode();
            }
            catch (Exception Exc)
            {
                // Any other exception is logged as an error and shown in a dialog.
                ellerenExcept.SetParameter(Exc.Message);
                ellerenExcept.NtErrOutWithDialog();
            }
            finally
            {
                // END is logged on success and failure alike.
                ellerenExcept.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "END");
            }

            return ret;
        }
        #endregion パブリック関数


        #region プロテクトな関数

        /// <summary>
        /// コマンドライン引数から初期化情報を取得する
        /// </summary>
        /// <param name="arg">コマンドライン引数配列</param>
        /// <returns>null:成功 null以外:エラーメッセージ</returns>
        protected virtual string GetArg(string[] arg)
        {
            // A null array throws inside the try, and its message comes back as the error text.
            string[] argPair;
            string[] separator = new string[] { ActionInfoConst.ARG_SEPARATOR };
            string errmsg = null;

            try
            {
                argPair = new string[2];

                for (int i = 0; i < arg.Length; i++)
                {
                    //キーと値に分割
                    argPair = arg[i].Split(separator, 2, StringSplitOptions.RemoveEmptyEntries);

                    // Split keeps at most two parts, so with separator S, "kSaSb" gives key "k"
                    // and value "aSb". Empty parts are dropped, so an empty argument leaves no
                    // element and [0] throws, and a known key without a value throws on [1]; both
                    // come back as the error message.
                    string key = argPair[0];

                    // Keys are compared exactly and case-sensitively; unknown keys are skipped,
                    // and a repeated key overwrites the earlier value in InitData.
                    if (key == ActionInfoConst.ARG_KEY_BAT)
                    {
                        // Every occurrence of ARG_BAT_REMOVE is stripped from the value before it
                        // is stored.
                        InitData.Instance.ArgBat = argPair[1].Replace(ActionInfoConst.ARG_BAT_REMOVE, "");
                    }
                    else if (key == ActionInfoConst.ARG_KEY_RLP)
                    {
                        InitData.Instance.RegRLP = argPair[1];
                    }
                    else if (key == ActionInfoConst.ARG_KEY_MODE)
                    {
                        InitData.Instance.ModeElleren = argPair[1];
                    }
                    else if (key == ActionInfoConst.ARG_KEY_WEB)
                    {
                        // RegWeb is the registry key that the rest of start-up reads.
                        InitData.Instance.RegWeb = argPair[1];
                    }
                }
            }
            catch (Exception errEx)
            {
                // Only the first failing argument is reported; values already stored from earlier
                // arguments stay in InitData.
                errmsg = errEx.Message;
            }

            return errmsg;
        }

        /// <summary>
        ///  XMLパラメータ初期化
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        protected virtual Boolean InitXmlParam()
        {
            bool ret = false;
            int result = AbComConst.RET_XMLPM_ERROR;
            int version = 0;
            XmlParamProxy socketXmlParameter = null;
            AbXmlParam AbParameter = null;

            EllerenException ellerenExcept = new EllerenException(m_ModuleName + "AbAppInitialize.initXmlParam");

            try
            {
                ellerenExcept.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "START");


                //***1.共通エリア XML読み込み処理
                socketXmlParameter = InitData.Instance.ParamProxyInstance;

                //レジストリ情報の初期化を行う。
                if (socketXmlParameter.Init(InitData.Instance.RegWeb) == false)
                {
                    //設定失敗
                    //内部エラー
                    ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_XMLPARAM_ERROR);
                    throw ellerenExcept;
                }

                // The shared proxy object is passed by ref as its base type, so LoadXmlParam can
                // fill or replace it, and AbParameter is the object saved below.
                AbParameter = socketXmlParameter;
                // Any code other than the error and not-found constants falls through to success.
                result = InitData.Instance.XmlParmIOInstance.LoadXmlParam(ref AbParameter, ref version, true);

                //LoadXmlParam関数終了ｺｰﾄﾞ
                //0：正常終了   -1：異常終了     -2：ファイルなし
                if (result == AbComConst.RET_XMLPM_ERROR)
                {
                    //内部エラー
                    ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_XMLPARAM_ERROR);
                    throw ellerenExcept;
                }
                else if (result == AbComConst.RET_XMLPM_NOTFILE)
                {
                    //コード上はエラーとしないが、XMLファイルがインストール
                    //されていない状態で起動されている。
                    if (InitData.Instance.XmlParmIOInstance.SaveXmlParam(AbParameter, true) == AbComConst.RET_XMLPM_ERROR)
                    {
                        // When the file is missing, the object is written back with SaveXmlParam,
                        // and only a failed save turns this case into an error.
                        ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_XMLPARAM_ERROR);
                        throw ellerenExcept;
                    }
                }
                ret = true;
            }
            catch (EllerenException MExc)
            {
                MExc.NtOutwithMode();
            }
            catch (Exception Exc)
            {
                ellerenExcept.SetParameter(Exc.Message);
                ellerenExcept.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExcept.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "END");
            }

            return ret;
        }

        /// <summary>
        /// 通知用XMLパラメータ初期化
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        protected virtual Boolean InitXmlParamFWNotify()
        {
            // This follows the same load-or-create flow as InitXmlParam, applied to the shared
            // FWNotify parameter object; nothing in this class calls it, so derived classes call
            // it themselves.
            bool ret = false;
            int result = AbComConst.RET_XMLPM_ERROR;
            int version = 0;
            XmlParamFWNotify FWNotifyXmlParameter = null;
            AbXmlParam AbParameter = null;

            EllerenException ellerenExcept = new EllerenException(m_ModuleName + "AbAppInitialize.InitXmlParamFWNotify");

            try
            {
                ellerenExcept.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "START");


                //***1.共通エリア XML読み込み処理
                FWNotifyXmlParameter = InitData.Instance.ParamFWNotifyInstance;

                //レジストリ情報の初期化を行う。
                if (FWNotifyXmlParameter.Init(InitData.Instance.RegWeb) == false)
                {
                    //設定失敗
                    //内部エラー
                    ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_XMLPARAM_ERROR);
                    throw ellerenExcept;
                }

                AbParameter = FWNotifyXmlParameter;
                // Load and save go through the same XmlParmIOInstance as the proxy parameters;
                // only the parameter object differs.
                result = InitData.Instance.XmlParmIOInstance.LoadXmlParam(ref AbParameter, ref version, true);

                //LoadXmlParam関数終了ｺｰﾄﾞ
                //0：正常終了   -1：異常終了     -2：ファイルなし
                if (result == AbComConst.RET_XMLPM_ERROR)
                {
                    //内部エラー
                    ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_XMLPARAM_ERROR);
                    throw ellerenExcept;
                }
                else if (result == AbComConst.RET_XMLPM_NOTFILE)
                {
                    //コード上はエラーとしないが、XMLファイルがインストール
                    //されていない状態で起動されている。
                    if (InitData.Instance.XmlParmIOInstance.SaveXmlParam(AbParameter, true) == AbComConst.RET_XMLPM_ERROR)
                    {
                        ellerenExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, ActionInfoConst.MSG_XMLPARAM_ERROR);
                        throw ellerenExcept;
                    }
                }


                ret = true;
            }
            catch (EllerenException MExc)
            {
                MExc.NtOutwithMode();
            }
            catch (Exception Exc)
            {
                ellerenExcept.SetParameter(Exc.Message);
                ellerenExcept.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExcept.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "END");
            }

            return ret;

        }

        /// <summary>
        /// WC共有情報 Win情報依存部初期化処理
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        protected bool utWinInitialize()
        {
            // Unlike the other steps, this method is not virtual, so derived classes cannot
            // replace the repair.
            Boolean UtRet = false;
            Boolean Restore = false;

            string StrWinPath = null;
            string StrWinPropPath = null;

            EllerenException MWex = new EllerenException(m_ModuleName + "AbAppInitialize.utWinInitialize");

            try
            {
                // Both paths are templates filled with the product install path from InitData.
                StrWinPath = string.Format(WinIniConst.MimWinIniAppPath, InitData.Instance.GaltenexProductsPath);
                StrWinPropPath = string.Format(WinIniConst.MimPropPath, InitData.Instance.GaltenexProductsPath);

                PropResourceIO PropIO = new PropResourceIO();

                // WinPathWindow情報の更新&リトライがかかったかのチェック
                if (PropIO.CheckWinInfo())
                {
                    // A restore runs when CheckWinInfo is true and either the ini is missing or
                    // the property file exists; for example, an ini that is present with no
                    // property file skips the restore.
                    if ((File.Exists(StrWinPath) == false) || File.Exists(StrWinPropPath))
                    {
                        Restore = true;
                    }

                    // The ini is written first, then the property file is saved, both from the
                    // same PropResourceIO instance.
                    if (Restore == true)
                    {
                        //WC情報書き込み
                        PropIO.SetupPropCopyCatinWinIni();

                        //prpファイルにも書き込む
                        PropIO.SavePropCopyCat();
                    }
                }

                // The property file is deleted whether or not a restore ran, so on the next start
                // its presence no longer forces a restore unless it is created again.
                if (File.Exists(StrWinPropPath))
                {
                    File.Delete(StrWinPropPath);
                }

                //レジストリ情報書き込み処理
                StringBuilder PropCopyCat = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // The value is read into a buffer of REG_MAX_KEY_SIZE capacity. Only when the read
                // returns NT_SUCCESS is it written back to the same key and value name through
                // RegFileAccess, with RLP_ADMIN_CHECK_USERS as the first argument; a failed read
                // writes nothing and is not treated as an error.
                RegFileAccess SetPropCopyCat = new RegFileAccess();

                //ユーザーキーを検索する場合
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_PROFILE_SEARCH, PropCopyCat) == AbComConst.NT_SUCCESS)
                {
                    //ユーザーキー検索先に格納しておく
                    SetPropCopyCat.SetSzEntry(AbComConst.RLP_ADMIN_CHECK_USERS, AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_PROFILE_SEARCH, PropCopyCat.ToString());
                }

                UtRet = true;
            }
            catch (EllerenException Miwsex)
            {
                Miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                MWex.SetParameter(ex.Message);
                MWex.NtErrOutWithDialog();
            }
            finally
            {
                MWex.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "END");
            }

            return UtRet;
        }

        /// <summary>
        /// PrpResource関連のxmlファイルを整える
        /// </summary>
        protected virtual void utPrpCopyCatXml()
        {
            // The copy-cat data is built before the two ripping entries, and any error is logged
            // here instead of being returned.
            EllerenException MWex = new EllerenException(m_ModuleName + "AbAppInitialize.utPrpCopyCatXml");

            try
            {
                //***保存できなかったxmlから作成
                PropResourceIO PropIO = new PropResourceIO();

                //****CopyCatのプロパティファイルの対応するxmlデータの作成
                PropIO.SetupPropCopyCat();

                //****Rippingのプロパティファイルのxmlデータの作成
                PropIO.SetupPropRipPrn(InitData.Instance.RegRLP);
                // Both ripping setups take RegRLP, which GetArg sets only when the command line
                // contains the RLP key.
                PropIO.SetupPropRipCut(InitData.Instance.RegRLP);
            }
            catch (EllerenException Miwsex)
            {
                Miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                MWex.SetParameter(ex.Message);
                MWex.NtErrOutWithDialog();
            }
            finally
            {
                MWex.NtLogOut((int)LOG_LEVEL_VALUE.LEVEL_01, "END");
            }

        }

        /// <summary>
        /// UtWinInitialize後の各アプリ固有初期化処理
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        protected virtual Boolean utInitializeLast()
        {
            // The default succeeds; an override that returns false makes InitilizeClientApp log
            // the last-step error.
            return true;
        }

        #endregion プロテクトな関数


        #region NtLogFunction

        //------------------------------------------------------------------//
        //　【引　数】   logLevel: ログのレベル(１～３)                      //
        //                message: ログに残す文字列                         //
        //                MethodName:メソッド名                             //
        //　【戻り値】   無し                                               //
        //------------------------------------------------------------------//
        public void NtLogOut(int logLevelNumber, string message, string MethodName)
        {

            //出力を行うかどうか
            if (logLevelNumber <= m_LevelNum)
            {
                //LOGファイルに出力
                NtLogDllCtrl.WebClientMsgLogW(logLevelNumber, message, MethodName, 0, new IntPtr(m_XvalNum));
            }
        }

        //------------------------------------------------------------------//
        //　【引　数】   message: エラーログに残す文字列                    //
        //                MethodName:メソッド名                             //
        //　【戻り値】   無し                                               //
        //------------------------------------------------------------------//
        public void NtErrOut(string message, string MethodName)
        {

            //エラー出力は常に１
            NtLogDllCtrl.WebClientMsgErrW(0, 0, message, MethodName, 0, new IntPtr(m_XvalNum));
        }

        //------------------------------------------------------------------//
        //　【引　数】   message: エラーメッセージとして出力する文字列      //
        //                MethodName:メソッド名                             //
        //　【戻り値】   なし                                               //
        //------------------------------------------------------------------//
        public DialogResult NtErrOutWithDialog(string message, string MethodName, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {

            // エラーをログに出力する
            NtLogDllCtrl.WebClientMsgErrW(0, 0, message, MethodName, 0, new IntPtr(m_XvalNum));

            // エラーメッセージ(表示用)
            DialogResult MboxRet;

            // 言語取得
            string Caption = PropLocalize.propLiteral.getString(ActionInfoConst.ID_DEFAULT_CAPTION);


            // ダイアログ表示
            MboxRet = MessageBox.Show(
                            message,
                            Caption,
                            buttons,
                            MessageBoxIcon.Hand,
                            defaultButton);

            // Returns the button the user chose; the error is logged before the box appears,
            // whatever the log level, and the caption is the localized literal ID_DEFAULT_CAPTION.
            return MboxRet;
        }

        //------------------------------------------------------------------//
        //　【引　数】   message: 警告メッセージとして出力する文字列        //
        //                MethodName:メソッド名                             //
        //　【戻り値】   なし                                               //
        //------------------------------------------------------------------//
        public DialogResult NtWarnOutWithDialog(string message, string MethodName, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {

            // 警告をログに出力する
            NtLogDllCtrl.WebClientMsgErrW(0, 0, message, MethodName, 0, new IntPtr(m_XvalNum));

            // 警告メッセージ(表示用)
            DialogResult MboxRet;

            // 言語取得
            string Caption = PropLocalize.propLiteral.getString(ActionInfoConst.ID_DEFAULT_WARNING);

            // ダイアログ表示
            MboxRet = MessageBox.Show(
                            message,
                            Caption,
                            buttons,
                            MessageBoxIcon.Warning,
                            defaultButton);
            // The warning goes through the same error-log call as NtErrOutWithDialog, so it also
            // skips the level filter; only the caption ID and the Warning icon differ.
            return MboxRet;
        }
        #endregion NtLogFunction
    }
}
