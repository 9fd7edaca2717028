namespace RenteLio.ActionInfo
{
    /// <summary>
    /// ライブラリ共通のアクション情報定数クラス
    /// </summary>
    public class ActionInfoConst
    {
        #region 初期化

        /// <summary>モジュール名の既定値</summary>
        public static string DEF_MODULENAME = "RenteLio.";

        /// <summary>引数：キーと値の区切り</summary>
        public static string ARG_SEPARATOR = "=";

        /// <summary>引数キー：バッチ</summary>
        public static string ARG_KEY_BAT = "BAT";

        /// <summary>引数：バッチの値から取り除く文字</summary>
        public static string ARG_BAT_REMOVE = "\"";

        /// <summary>引数キー：RIPのレジストリキー</summary>
        public static string ARG_KEY_RLP = "RLP";

        /// <summary>引数キー：起動モード</summary>
        public static string ARG_KEY_MODE = "MODE";

        /// <summary>引数キー：ツールのレジストリキー</summary>
        public static string ARG_KEY_WEB = "WEB";

        /// <summary>リテラルID：エラーダイアログのタイトル</summary>
        public static string ID_DEFAULT_CAPTION = "CaptionError";

        /// <summary>リテラルID：警告ダイアログのタイトル</summary>
        public static string ID_DEFAULT_WARNING = "CaptionWarn";

        /// <summary>エラーダイアログのタイトル（ローカライズ前）</summary>
        public static string MSG_COM_ERROR_CAPTION = "Error";

        /// <summary>引数エラー {0}:エラー内容</summary>
        public static string MSG_INIT_ARG_ERROR = "Argument error: {0}";

        /// <summary>ログ初期化エラー</summary>
        public static string MSG_NTLOG_INIT_ERROR = "Log initialization failed.";

        /// <summary>XMLパラメータ初期化エラー</summary>
        public static string MSG_INIT_XMLPARAM_ERROR = "XML parameter initialization failed.";

        /// <summary>Win情報依存部初期化エラー</summary>
        public static string MSG_INIT_WIN_ERROR = "Windows information initialization failed.";

        /// <summary>各アプリ固有初期化エラー</summary>
        public static string MSG_INIT_LAST_ERROR = "Application initialization failed.";

        /// <summary>XMLパラメータ読み書きエラー</summary>
        public static string MSG_XMLPARAM_ERROR = "XML parameter file error.";

        #endregion 初期化


        #region ローカライズ

        /// <summary>メッセージファイル名</summary>
        public static string localizeFileName = "Message";

        /// <summary>言語フォルダ名</summary>
        public static string languageFolderName = "Language\\";

        /// <summary>言語ファイルの拡張子</summary>
        public static string languageFileType = ".lang";

        /// <summary>ファイル無しエラー {0}:クラス名 {1}:関数名 {2}:名前空間 {3}:ファイル名</summary>
        public static string error1_0081 = "{0}.{1}: {2} {3} not found.";

        /// <summary>コンソール出力：例外メッセージの前</summary>
        public static string error1_0082 = "Exception(";

        /// <summary>コンソール出力：例外メッセージの後</summary>
        public static string error1_0083 = ")";

        #endregion ローカライズ


        #region XMLパラメータ

        /// <summary>XMLエンコード</summary>
        public static string XML_ENCODE = "utf-8";

        /// <summary>ログ：関数開始</summary>
        public static string CST_START = "START";

        /// <summary>ログ：関数終了</summary>
        public static string CST_END = "END";

        /// <summary>ライセンス：シリアルキー タグ</summary>
        public static string XT_LCS_SERIAL = "SerialKey";

        /// <summary>ライセンス：PCID タグ</summary>
        public static string XT_LCS_PCID = "PcID";

        /// <summary>ライセンス：LocaleID タグ</summary>
        public static string XT_LCS_LOCALEID = "LocaleID";

        /// <summary>ライセンス：認証日 タグ</summary>
        public static string XT_LCS_AUTHDATE = "AuthDate";

        /// <summary>ライセンス：認証解除キー タグ</summary>
        public static string XT_LCS_CANCELLATIONKEY = "CancellationKey";

        /// <summary>ライセンス：製品 タグ</summary>
        public static string XT_LCS_PRODUCT = "Product";

        /// <summary>ライセンス：RIPバージョン タグ</summary>
        public static string XT_LCS_RIPVERSION = "RipVersion";

        /// <summary>代理店取消 ルートノード名</summary>
        public static string XT_LCS_SQLINFO = "SqlInfo";

        /// <summary>代理店ライセンスキー取得 ルートノード名</summary>
        public static string XT_LCS_SQLINFO2 = "SqlInfo2";

        /// <summary>ファームウェア：メッセージ識別ID</summary>
        public static string FWL = "Firmware.";

        /// <summary>Undo情報：実行エレメント名</summary>
        public static string UNDO_INFO_EXEC_ELM = "UndoInfoExecElm";

        /// <summary>Undo情報：実行パラメータタグ</summary>
        public static string TAG_UNDO_INFO = "UndoInfo";

        /// <summary>Undo情報：旧Ver</summary>
        public static string VER_OLD = "OldVer";

        /// <summary>Undo情報：旧メインプログラム</summary>
        public static string PRM_OLD = "OldStepInfo";

        /// <summary>Undo情報：旧メインプログラム(商品名)</summary>
        public static string PGM_OLD = "OldStepName";

        /// <summary>Undo情報：旧プログラムパラメータ</summary>
        public static string PARMS_OLD = "OldPrmInfo";

        /// <summary>Undo情報：旧プログラムパラメータ(商品名)</summary>
        public static string PARMN_OLD = "OldPrmName";

        /// <summary>Undo情報：旧メインプログラム適応日時</summary>
        public static string PRM_TMO = "OldStepDate";

        /// <summary>Undo情報：旧プログラムパラメータ適応日時</summary>
        public static string PARM_TMO = "OldPrmDate";

        /// <summary>Undo情報：旧OSバージョン</summary>
        public static string SYS_OLD = "OldSysVer";

        /// <summary>Undo情報：新Ver</summary>
        public static string VER_NEW = "NewVer";

        /// <summary>Undo情報：新Ver(基準用)</summary>
        public static string VER_NEWUP = "NewUpVer";

        /// <summary>Undo情報：新プログラムパラメータ</summary>
        public static string PARMN_NEW = "NewPrmName";

        /// <summary>Undo情報：新プログラムパラメータ取得日時</summary>
        public static string PARM_NEW = "NewPrmDate";

        /// <summary>デバイス一覧 ルートノード名</summary>
        public static string PARAM_DEVICE_ROOT = "Devices";

        /// <summary>デバイス一覧：関数名</summary>
        public static string MLOG_DEVICE_GETDEVINFO = ".getSerialList";

        /// <summary>デバイス一覧：開始ログ</summary>
        public static string MLOG_INFO_STATEMENT_GETDEVICES_STR = "START";

        /// <summary>デバイス一覧：終了ログ</summary>
        public static string MLOG_INFO_STATEMENT_GETDEVICES_END = "END";

        /// <summary>デバイス一覧：レジストリ読込エラー（前）</summary>
        public static string PARAM_DEVICE_ERR_REG_GET_DIR = "Failed to read ";

        /// <summary>デバイス一覧：レジストリ読込エラー（キー）</summary>
        public static string PARAM_DEVICE_ERR_REG_KEY = " of key ";

        /// <summary>デバイス一覧：レジストリ読込エラー（後）</summary>
        public static string PARAM_DEVICE_ERR_REG_GET_FAILED = ".";

        /// <summary>デバイス一覧ファイルのフォルダ</summary>
        public static string DEV_LICENSE_PATH = "\\";

        #endregion XMLパラメータ
    }
}
