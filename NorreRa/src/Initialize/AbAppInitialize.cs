/*
 * Starts up and shuts down a client tool built on two native DLLs and an XML parameter file, and
 * gives derived classes level-filtered logging and dialog output. A host first calls
 * ArgNativeInitilize. It parses the arguments into the shared InitData singleton, hands the
 * registry key from them to the XML reader and the locale object, and starts the log and
 * communication DLLs. InitilizeClientApp then loads or creates the XML parameter file, sets up
 * resources and runs the InitializeOther hook. FinalizeClientApp shuts the two DLLs down. The
 * initialization steps catch their own exceptions and report them by log or dialog, so callers
 * normally see only a false result.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;
using NorreRa.NtLogDll;
using NorreRa.NtComDll;
using NorreRa.ComConst;
using NorreRa.Localize;
using NorreRa.XmlParam;
using NorreRa.XmlParam.EllerenProxy;
using NorreRa.Env.Locale;
using NorreRa.EllerenExcept;
using NorreRa.Properties.Resource;
using NorreRa.RegFile;

namespace NorreRa.Initialize
{
    /// <summary>
    /// クライアントツールの初期化処理を行うクラス
    /// </summary>
    abstract public class AbAppInitialize
    {
        #region クラス変数
        // --- アプリケーション名称
        private string mAppName;
        #endregion

        #region メンバ
        // 初期化で使用したLogLvl
        private int mLogLvl =
            0;

        // InitializeClientApp()で呼ばれたActionのrootObj
        private Int32 mRootObj =
                0;
        #endregion

        #region 派生するクラスで定義しなければならないメソッド
        ///********************************
        ///* 派生するクラスで実装しなければならないメソッド
        ///********************************
        /// <summary>
        /// モジュール名を設定する.
        /// </summary>
        public abstract void setModuleName();
        #endregion

        #region 派生するクラスで定義したほうが良いメソッド
        /// <summary>
        /// 派生するクラスで設定するモジュール名
        /// </summary>
        protected string mModuleName;
        #endregion 

        # region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AbAppInitialize()
        {
            // デフォルトの設定
            mAppName = (string)NorreRa.Properties.g.ry();
            // mLogLvl starts at 1, so level-1 messages pass NtLogOut until ArgNativeInitilize
            // replaces it with the level read for mModuleName.
            mLogLvl = 1;

            // Application.CurrentDomain.SetPrincipalPolicy
            // WindowsIdentity.GetCurrent().IsAdministratorを可能にする
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
        }
        #endregion

        #region パブリック メソッド
        #region メソッド群
        /// <summary>
        /// クライアントツールの終了メソッド
        /// </summary>
        public virtual void FinalizeClientApp()
        {
            // Here the exception object serves only as a named logging channel; it is never
            // thrown.
            EllerenException miwse = 
                new EllerenException(mAppName + 
                (string)NorreRa.Properties.g.rw());

            // ログイン：終了メソッド
            miwse.NtLogOut(1,
                (string)NorreRa.Properties.g.rx());

            // The communication DLL is finalized before the log DLL, the reverse of the order in
            // which ArgNativeInitilize starts them.
            NtComDllCtrl.NtWebClientCom_Finalize();
            NtLogDllCtrl.NtWebClientLog_Finalize();            
        }

        /// <summary>
        /// 内部用メソッド（Nj ArgNativeInitilize()から呼ばれる）
        /// </summary>
        /// <param name="arg">引数配列</param>
        /// <returns>処理結果（成功なら(null)）</returns>
        virtual protected string SetArgument(String[] arg)
        {
            // 引数の処理
            String[] Prm = new String[2];
            // Each argument is split on the g.rr() resource string into a name and a value.
            String[] Delimiter = { (string)NorreRa.Properties.g.rr() };
            // Stays null unless an exception is caught, and ArgNativeInitilize treats null as
            // success.
            String Ret = null;

            try
            {
                // Arguments are handled in order, so a repeated name leaves its last value in
                // InitData. Names matching none of the four keys are ignored.
                foreach (string setPrmStr in arg)
                {
                    // With a count of 2 only the first delimiter splits, so a value may itself
                    // contain the delimiter. An empty argument gives an empty array and Prm[0]
                    // throws. A matching name with no value leaves Prm[1] out of range. Both
                    // exceptions are caught below.
                    Prm = setPrmStr.Split(Delimiter
                                         , 2
                                         , StringSplitOptions.RemoveEmptyEntries);

                    if (Prm[0] == (string)NorreRa.Properties.g.rs())
                    {
                        // Every occurrence of the g.ou() string is removed from the value before
                        // it is stored.
                        InitData.Instance.ArgBat = Prm[1].Replace((string)NorreRa.Properties.g.ou(), "");
                    }
                    else if (Prm[0] == (string)NorreRa.Properties.g.rt())
                    {
                        InitData.Instance.RegRLP = Prm[1];
                    }
                    else if (Prm[0] == (string)NorreRa.Properties.g.ru())
                    {
                        InitData.Instance.ModeElleren = Prm[1];
                    }
                    else if (Prm[0] == (string)NorreRa.Properties.g.rv())
                    {
                        // RegWeb is the registry key that the rest of ArgNativeInitilize and
                        // CreateXmlParamFile read. If no argument sets it, those steps use
                        // whatever InitData already holds.
                        InitData.Instance.RegWeb = Prm[1];
                    }
                }
            }
            catch (Exception Nre)
            {
                // Only the first failure is reported. Later arguments are not processed, but
                // values stored before the failure stay in InitData.
                Ret = Nre.Message;
            }
            return Ret;
        }

        /// <summary>
        /// 引数に値を設定する.
        /// </summary>
        /// <param name="logStringID">モジュール文字列ID</param>
        /// <param name="arg">NjActionの引数ポインタ</param>
        /// <returns>ture:成功、false:失敗</returns>
        public virtual bool ArgNativeInitilize(int logStringID, String[] arg)
        {
            Boolean RetBool = false;

            try
            {
                // Stored first so that NtLogOut, NtErrOut and the dialog helpers pass it to the
                // log DLL as the root object, widened to IntPtr.
                mRootObj = logStringID;

		        // 引数の設定
                String Exc = this.SetArgument(arg);
		        if(Exc != null){
			        // The parse error text is put into the g.ro() format string, and the catch
			        // below shows the result in a message box.
			        String Err = string.Format((string)NorreRa.Properties.g.ro(), Exc);
			        throw new Exception(Err);
		        }

                // XMLパラメータのレジストリ設定
                InitData.Instance.XmlParmIOInstance.setRegKey(InitData.Instance.RegWeb);
                // The XML reader and the locale object both get the parsed key. InitilizeClientApp
                // reads RegWeb again through CreateXmlParamFile, so it relies on this method
                // having run first.
                NorreRa.Env.Locale.LocaleID.getInstance.propRegKey = InitData.Instance.RegWeb;

                // ログDLL初期化
                if (!NtLogDllCtrl.NtWebClientLog_Initialize(InitData.Instance.RegWeb))
                {
                    // A false result from the log DLL aborts the method before the log level is
                    // read or the communication DLL is started.
                    String Err = (string)NorreRa.Properties.g.rp();
                    throw new Exception(Err);
                }

                // ログレベル取得
                mLogLvl = NtComDllCtrl.GetLogLevel(mModuleName);

                // NtWebClientCom.dll初期化
                NtComDllCtrl.NtWebClientCom_Initialize(InitData.Instance.RegWeb);

                // Reached only after the arguments parse and the log DLL starts. By then mLogLvl
                // holds what GetLogLevel returned for mModuleName, a field this class never
                // assigns; derived classes set it.
                RetBool = true;
            }
            catch(Exception e){
                // Every failure, including a bad argument, is shown with the g.rq() caption and
                // becomes a false result. Nothing is logged here.
                MessageBox.Show(e.Message
                            ,(string)NorreRa.Properties.g.rq()
                            ,MessageBoxButtons.OK
                            ,MessageBoxIcon.Exclamation);
            }
            return RetBool;
        }
            
        /// <summary>
        /// クライアントツールの初期化方法
        /// </summary>
        /// <returns>正常終了の場合、Trueそれ以外はFalse</returns>
        public virtual bool InitilizeClientApp()
        {
            EllerenException miwse =
                new EllerenException(mAppName +
                (string)NorreRa.Properties.g.rl());

            bool ret = false;

            try
            {
                //ログアウト
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lj());

                // JNi通信コマンドの初期設定
                if (!this.CreateXmlParamFile())
                {
                    miwse.SetParameter(EllerenException.OUT_MODE_ERROUT,
                        (string)NorreRa.Properties.g.rm());
                    // The same object is caught by the EllerenException handler below, where
                    // NtOutwithMode outputs it with the mode and text just set.
                    throw miwse;
                }

                // 追加の初期化処理
                this.InitializeResource();

                // InitializeResource returns nothing and handles its own errors, so a failure
                // there does not stop initialization. Only a false from InitializeOther fails it
                // at this point, and the base version never returns false.
                if (!this.InitializeOther())
                {
                    miwse.SetParameter(EllerenException.OUT_MODE_ERROUT,
                        (string)NorreRa.Properties.g.rn());
                    throw miwse;
                }

                // 終了
                ret = true;
            }
            catch (EllerenException miwse1)
            {
                miwse1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Unexpected exceptions get their message attached to this method's exception
                // object and are shown in a dialog.
                miwse.SetParameter(ex.Message);
                miwse.NtErrOutWithDialog();
            }
            finally
            {
                // ログアウト
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lk());
            }
            // True only when every step above succeeded. The exit log entry in finally is written
            // either way.
            return ret;
        }
        #endregion

        #region 内部メソッド    
        /// <summary>
        /// JNi連携の定義ファイルを作成する。
        /// </summary>
        /// <returns>結果 正常の場合、trueそれ以外はfalse</returns>
        virtual protected bool CreateXmlParamFile()
        {
            bool ret = false;
            int readResult =
                AbComConst.RET_XMLPM_ERROR;
            int readElementCounter =
                0;

            // Initialize Proxy
            XmlParamProxy xpp = null;

            // 保存用データ
            AbXmlParam saveData = null;

            // Proxyクラスを使って
            // JNi通信の定義ファイルの情報を取得
            EllerenException miwse =
                new EllerenException(
                mAppName + 
                (string)NorreRa.Properties.g.rj());

            try
            {
                // --- ログインアウト出力
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lj());

                // XMLプロキシの初期化
                xpp = InitData.Instance.ParamProxyInstance;

                // 初期化処理
                if (!xpp.Init(InitData.Instance.RegWeb))
                {
                    miwse.SetParameter(EllerenException.OUT_MODE_ERROUT,
                        (string)NorreRa.Properties.g.rk());
                    throw miwse;
                }

                // 保存用データの設定
                saveData = xpp;

                // Xml情報を取得
                readResult = InitData.Instance.XmlParmIOInstance.LoadXmlParam(ref saveData, ref readElementCounter, true);

                // LoadXmlParam fills the proxy's element table in place through saveData. On
                // RET_XMLPM_ERROR that table may already be partly updated.
                if (readResult == AbComConst.RET_XMLPM_ERROR)
                {
                    miwse.SetParameter(EllerenException.OUT_MODE_ERROUT,
                        (string)NorreRa.Properties.g.rk());
                    throw miwse;
                }

                // 定義ファイルなし
                if (readResult == AbComConst.RET_XMLPM_NOTFILE)
                {
                    // Xml情報を保存
                    if (InitData.Instance.XmlParmIOInstance.SaveXmlParam(saveData, true) ==
                        AbComConst.RET_XMLPM_ERROR)
                    {
                        // A missing file makes LoadXmlData return RET_XMLPM_NOTFILE, after an
                        // error output, before reading anything. The values saved here are
                        // therefore the proxy's current ones, encoded because isCode is true.
                        miwse.SetParameter(EllerenException.OUT_MODE_ERROUT,
                            (string)NorreRa.Properties.g.rk());
                        throw miwse;
                    }
                }
                // 終了
                ret = true;
            }
            catch (EllerenException miwse1)
            {
                miwse1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                miwse.SetParameter(ex.Message);
                miwse.NtErrOutWithDialog();
            }
            finally
            {
                // ログアウト
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lk());
            }
            return ret;
        }

        /// <summary>
        /// コピーキャット定義ファイルの設定
        /// </summary>
        /// <returns>結果</returns>
        protected bool SetupCopyCat()
        {
            string pathdercopycat, pathdercopycatbak;
            bool resultCopycatbak = false;

            EllerenException miwse =
                new EllerenException(
                mAppName + 
                (string)NorreRa.Properties.g.rg());
            try
            {
                // Rip Tool定義ファイルパス作成
                pathdercopycat = string.Format((string)NorreRa.Properties.g.rh(),
                                        InitData.Instance.GaltenexProductsPath);
                // Both paths are built by filling format strings with GaltenexProductsPath; the
                // second is the backup.
                pathdercopycatbak = string.Format((string)NorreRa.Properties.g.ri(),
                                            InitData.Instance.GaltenexProductsPath);

                //--バックアップ用のファイルコピーキャットファイルの有無取得
                PropResourceIO propResourceIO = new PropResourceIO();
                // Setup and save run only when CheckWinInfo is true and either the main file is
                // missing or both files exist. For example, with the main file present and the
                // backup absent, resultCopycatbak stays false and both calls are skipped.
                if (propResourceIO.CheckWinInfo())
                {
                    if (System.IO.File.Exists(pathdercopycat))
                    {
                        if (System.IO.File.Exists(pathdercopycatbak))
                        {
                            resultCopycatbak = true;
                        }
                    }
                    else
                    {
                        resultCopycatbak = true;
                    }

                    if (resultCopycatbak)
                    {
                        propResourceIO.SetupPropCopyCatinWinIni();
                        propResourceIO.SavePropCopyCat();
                    }
                }

                // 過去ファイルの存在チェック
                if (System.IO.File.Exists(pathdercopycatbak))
                {
                    // copycatのバックアップファイル
                    // 削除処理
                    System.IO.File.Delete(pathdercopycatbak);
                }

                // 管理者アカウントの復元
                StringBuilder rlpadmincheck = new StringBuilder(
                    AbComConst.REG_MAX_KEY_SIZE);
                // By this point the backup file is gone, whether or not CheckWinInfo passed.
                RegFileAccess regFileAccess = new RegFileAccess();
                // The REG_KEY_PROFILE_SEARCH value under RegWeb is read into a buffer sized
                // REG_MAX_KEY_SIZE. Only on NT_SUCCESS is it written through RegFileAccess with
                // RLP_ADMIN_CHECK_USERS.
                if (NtComDllCtrl.GetSzEntry(
                    AbComConst.REG_LOCAL_MACHINE,
                        InitData.Instance.RegWeb,
                        AbComConst.REG_KEY_PROFILE_SEARCH,
                        rlpadmincheck) == AbComConst.NT_SUCCESS)
                {
                    regFileAccess.SetSzEntry(
                        AbComConst.RLP_ADMIN_CHECK_USERS,
                        AbComConst.REG_LOCAL_MACHINE,
                            InitData.Instance.RegWeb,
                            AbComConst.REG_KEY_PROFILE_SEARCH,
                            rlpadmincheck.ToString());
                }
                // Returning from inside try still runs finally, so the exit log entry is written
                // on success too. False comes only after a caught exception.
                return true;
            }
            catch (EllerenException miwse1)
            {
                miwse1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                miwse.SetParameter(ex.Message);
                miwse.NtErrOutWithDialog();
            }
            finally
            {
                // ログアウト
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lk());
            }
            return false;
        }

        /// <summary>
        /// その他の初期化処理
        /// </summary>
        virtual protected void InitializeResource(){
            EllerenException miwse =
                new EllerenException(
                mAppName + 
                (string)NorreRa.Properties.g.rf());

            try
            {
                // The three setups run in this order, and an exception in one skips the rest. The
                // error is output here and not passed on, since the method has no result.
                PropResourceIO propresourceio = new PropResourceIO();
                propresourceio.SetupPropCopyCat();
                // RegRLP, parsed from the arguments in SetArgument, feeds both this setup and the
                // next.
                propresourceio.SetupPropRipPrn(InitData.Instance.RegRLP);
                propresourceio.SetupPropRipCut(InitData.Instance.RegRLP);
            }
            catch (EllerenException miwse1)
            {
                miwse1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                miwse.SetParameter(ex.Message);
                miwse.NtErrOutWithDialog();
            }
            finally
            {
                // ログアウト
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lk());
            }
        }

        /// <summary>
        /// その他の初期化処理
        /// </summary>
        /// <returns>成否結果</returns>
        virtual protected bool InitializeOther()
        {
            // 初期化結果
            bool Result = true;

            // Hook for derived classes. The base version always succeeds.
            return Result;
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="logLevelNumber">ログレベル数値</param>
        /// <param name="message">出力文</param>
        /// <param name="MethodName">メソッド名</param>
        public void NtLogOut(Int32 logLevelNumber
                          , String message
                          , String MethodName)
        {
            // Only messages at or below the current level go out. With mLogLvl 1, level 1 is
            // logged and level 2 is dropped.
            if (logLevelNumber <= mLogLvl)
            {
                // MethodName goes into the DLL's file-name slot with line number 0.
                NtLogDllCtrl.WebClientMsgLogW(logLevelNumber
                                            ,message
                                            ,MethodName
                                            , 0
                                            , (IntPtr)mRootObj);
            }
        }

        /// <summary>
        /// エラー出力
        /// </summary>
        /// <param name="message">出力文</param>
        /// <param name="MethodName">メソッド名</param>
        public void NtErrOut(String message, String MethodName)
        {
            // Errors are not filtered by mLogLvl. Message id, detail code and line number are all
            // passed as 0.
            NtLogDllCtrl.WebClientMsgErrW(0
                                        , 0
                                        , message
                                        , MethodName
                                        , 0
                                        , (IntPtr)mRootObj);
        }

        /// <summary>
        /// ダイアログ表示付きエラー出力
        /// </summary>
        /// <param name="message">出力文</param>
        /// <param name="MethodName">メソッド名</param>
        /// <param name="buttons">メッセージボックスで表示するボタン</param>
        /// <param name="defaultButton">メッセージボックスの既定値</param>
        /// <returns>ダイアログの結果</returns>
        public DialogResult NtErrOutWithDialog(String message
                                                , String MethodName
                                                , MessageBoxButtons buttons
                                                , MessageBoxDefaultButton defaultButton)
        {
            
            // The error is logged before the dialog opens, so it is recorded whatever the user
            // then does.
            NtLogDllCtrl.WebClientMsgErrW(0
                                        , 0
                                        , message
                                        , MethodName
                                        , 0
                                        , (IntPtr)mRootObj);

            DialogResult ret;
            // The caption is looked up through PropLocalize with the g.re() key.
            String caption = PropLocalize.propLiteral.getString(
                (string)NorreRa.Properties.g.re());
            ret = MessageBox.Show(
                 message
                 , caption
                 , buttons
                 , MessageBoxIcon.Error
                 , defaultButton);
            return ret;
        }
        
        /// <summary>
        /// ダイアログ表示付き警告出力
        /// </summary>
        /// <param name="message">出力本文</param>
        /// <param name="MethodName">メソッド名</param>
        /// <param name="buttons">メッセージボックスで表示するボタン</param>
        /// <param name="defaultButton">メッセージボックスの既定値</param>
        /// <returns>ダイアログの結果</returns>
        public DialogResult NtWarnOutWithDialog(String message
                                                , String MethodName
                                                , MessageBoxButtons buttons
                                                , MessageBoxDefaultButton defaultButton)
        {
            // Warnings use the same DLL error entry point as NtErrOutWithDialog; only the caption
            // key and the icon differ.
            NtLogDllCtrl.WebClientMsgErrW(0
                                        , 0
                                        , message
                                        , MethodName
                                        , 0
                                        , (IntPtr)mRootObj);

            DialogResult ret;
            String caption = PropLocalize.propLiteral.getString(
                (string)NorreRa.Properties.g.rd());
            ret = MessageBox.Show(
                message
                , caption
                , buttons
                , MessageBoxIcon.Warning
                , defaultButton);
            return ret;
        }
        #endregion
        #endregion
    }
}
