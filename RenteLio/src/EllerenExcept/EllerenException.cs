/*
 * Carries a method name, output text, output mode and dialog buttons from the place an error is
 * found to the place it is reported. Callers construct it with a method name, optionally fill it
 * in through a SetParameter overload, then throw it or call NtOutwithMode or a dialog method
 * directly. All output goes through InitData.Instance.LogOutInstance, read on each call. When that
 * is null, log lines are dropped and only the dialog methods show anything, through MessageBox.
 */
using System;
using System.Windows.Forms;
using RenteLio.Initialize;

namespace RenteLio.EllerenExcept
{
    /// <summary>
    /// ログ出力とエラー表示を行う例外クラス.
    /// </summary>
    /// <remarks>
    /// ログとダイアログは InitData.Instance.LogOutInstance（アプリ初期化クラス）へ渡す。<br />
    /// ログ出力レベルの判定はアプリ初期化クラスが行う。<br />
    /// 初期化クラスが未設定のときはログを出力せず、ダイアログのみ表示する。<br />
    /// </remarks>
    public class EllerenException : Exception
    {
        #region 定数

        /// <summary>出力モード：ログ出力</summary>
        public const int OUT_MODE_LOGOUT = 0;

        /// <summary>出力モード：エラーログ出力</summary>
        public const int OUT_MODE_ERROUT = 1;

        /// <summary>出力モード：エラーログ出力＋エラーダイアログ表示</summary>
        public const int OUT_MODE_ERRDIALG = 2;

        /// <summary>出力モード：エラーログ出力＋警告ダイアログ表示</summary>
        public const int OUT_MODE_WARNDIALG = 3;

        /// <summary>ログレベル：情報</summary>
        public const int LOG_OUT_INFO = 1;

        /// <summary>ログレベル：情報</summary>
        public const int INFORMATION = 1;

        /// <summary>コンソール出力：例外メッセージの前</summary>
        public const string BEGIN = "Exception(";

        /// <summary>コンソール出力：例外メッセージの後</summary>
        public const string END = ")";

        /// <summary>モジュール名の接頭語</summary>
        public const string CLASS_TITLE = "RenteLio.";

        /// <summary>ログレベル</summary>
        public enum MODE
        {
            /// <summary>
            /// Value 1 matches LOG_OUT_INFO, the level NtOutwithMode passes in log-only mode.
            /// </summary>
            OUTLEVEL1 = 1,
        }

        /// <summary>ログレベル</summary>
        public enum logLevel
        {
            LOG_INFO = 1,
        }

        /// <summary>ログレベル</summary>
        public enum IndexLogoutLevel
        {
            LOG_I = 1,
        }

        #endregion 定数


        #region 変数

        /// <summary> モジュール名.関数名 </summary>
        private string m_MethodName;

        /// <summary> 出力メッセージ </summary>
        private string m_OutMessage;

        /// <summary> 出力モード </summary>
        private int m_OutMode;

        /// <summary> ダイアログのボタン </summary>
        private MessageBoxButtons m_Buttons;

        /// <summary> ダイアログの既定ボタン </summary>
        private MessageBoxDefaultButton m_DefaultButton;

        #endregion 変数


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodName">モジュール名.関数名</param>
        public EllerenException(string methodName)
        {
            // Defaults: Message stays "" until a SetParameter call, and the mode is error-log
            // only, so NtOutwithMode on an unconfigured instance writes just an error log entry.
            m_MethodName = methodName;
            m_OutMessage = "";
            m_OutMode = OUT_MODE_ERROUT;
            m_Buttons = MessageBoxButtons.OK;
            m_DefaultButton = MessageBoxDefaultButton.Button1;
        }

        #endregion コンストラクタ


        #region パブリック関数

        /// <summary>
        /// 出力メッセージ
        /// </summary>
        public override string Message
        {
            // Overrides the base message, so a catch reading ex.Message gets only the text set
            // here, which is empty if none was set.
            get { return m_OutMessage; }
        }

        /// <summary>
        /// 出力メッセージを設定する
        /// </summary>
        /// <param name="message">出力メッセージ</param>
        public void SetParameter(string message)
        {
            // Keeps the mode and buttons. LocaleID's general catches use this and then call
            // NtErrOutWithDialog directly, so the mode has no effect there.
            m_OutMessage = message;
        }

        /// <summary>
        /// 出力モードと出力メッセージを設定する
        /// </summary>
        /// <param name="mode">出力モード(OUT_MODE_*)</param>
        /// <param name="message">出力メッセージ</param>
        public void SetParameter(int mode, string message)
        {
            // Leaves the dialog buttons as the constructor or an earlier call set them.
            m_OutMode = mode;
            m_OutMessage = message;
        }

        /// <summary>
        /// 出力モード、出力メッセージとダイアログのボタンを設定する
        /// </summary>
        /// <param name="mode">出力モード(OUT_MODE_*)</param>
        /// <param name="message">出力メッセージ</param>
        /// <param name="buttons">ダイアログのボタン</param>
        /// <param name="defaultButton">ダイアログの既定ボタン</param>
        public void SetParameter(int mode, string message, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            m_OutMode = mode;
            m_OutMessage = message;
            m_Buttons = buttons;
            m_DefaultButton = defaultButton;
        }

        /// <summary>
        /// ログを出力する（出力レベルの判定は初期化クラスが行う）
        /// </summary>
        /// <param name="logLevel">ログレベル</param>
        /// <param name="message">ログに残す文字列</param>
        public void NtLogOut(int logLevel, string message)
        {
            // Read on each call, so a logger registered after this exception was built is still
            // used.
            AbAppInitialize logOut = InitData.Instance.LogOutInstance;
            // With no logger the line is dropped without any error.
            if (logOut != null)
            {
                logOut.NtLogOut(logLevel, message, m_MethodName);
            }
        }

        /// <summary>
        /// 設定された出力モードで出力する
        /// </summary>
        /// <returns>ダイアログの結果（ダイアログ無しは None）</returns>
        public DialogResult NtOutwithMode()
        {
            DialogResult ret = DialogResult.None;

            // The mode is matched by exact value. A value outside 0 to 3 produces no output and
            // returns None, as do both log-only modes.
            if (m_OutMode == OUT_MODE_LOGOUT)
            {
                NtLogOut(LOG_OUT_INFO, m_OutMessage);
            }
            else if (m_OutMode == OUT_MODE_ERROUT)
            {
                // With no logger, this mode produces no output at all.
                AbAppInitialize logOut = InitData.Instance.LogOutInstance;
                if (logOut != null)
                {
                    logOut.NtErrOut(m_OutMessage, m_MethodName);
                }
            }
            else if (m_OutMode == OUT_MODE_ERRDIALG)
            {
                // Only the two dialog modes return a real dialog result.
                ret = NtErrOutWithDialog();
            }
            else if (m_OutMode == OUT_MODE_WARNDIALG)
            {
                ret = NtWarnOutWithDialog();
            }

            return ret;
        }

        /// <summary>
        /// エラーログを出力し、エラーダイアログを表示する
        /// </summary>
        /// <returns>ダイアログの結果</returns>
        public DialogResult NtErrOutWithDialog()
        {
            // With a logger, the logger's own result is returned. Without one, no log is written
            // and a plain MessageBox with the Hand icon and an empty caption is shown.
            AbAppInitialize logOut = InitData.Instance.LogOutInstance;
            if (logOut != null)
            {
                return logOut.NtErrOutWithDialog(m_OutMessage, m_MethodName, m_Buttons, m_DefaultButton);
            }
            return MessageBox.Show(m_OutMessage, "", m_Buttons, MessageBoxIcon.Hand, m_DefaultButton);
        }

        /// <summary>
        /// エラーログを出力し、警告ダイアログを表示する
        /// </summary>
        /// <returns>ダイアログの結果</returns>
        public DialogResult NtWarnOutWithDialog()
        {
            // Same routing as NtErrOutWithDialog, but the fallback MessageBox uses the Warning
            // icon.
            AbAppInitialize logOut = InitData.Instance.LogOutInstance;
            if (logOut != null)
            {
                return logOut.NtWarnOutWithDialog(m_OutMessage, m_MethodName, m_Buttons, m_DefaultButton);
            }
            return MessageBox.Show(m_OutMessage, "", m_Buttons, MessageBoxIcon.Warning, m_DefaultButton);
        }

        #endregion パブリック関数
    }
}
