/*
 * Holds the tool's shared settings as public static fields of an abstract class with no instance
 * members: encryption key and IV strings, Basic-auth credentials, registry keys, DLL, file and
 * folder names, and license, log and mode codes. Static initializers run once, top to bottom, when
 * the type is first used, and most of them read Properties.Resources. Composite paths such as
 * DOWNLOAD_FOLDER_PROFILE join earlier fields with a plain +, so any separator must already be in
 * the resource text, and the parts must be declared above them. No field is readonly, and a
 * derived path keeps its old text if a part is later reassigned. An exception from any
 * initializer, including the call that fills PARAM_KEY_NODEVAL, throws TypeInitializationException
 * for the whole class.
 */
using System;
using System.Windows.Forms;

namespace RenteLio.ComConst
{
    #region 定数クラス定義
    /// <summary>定数クラス</summary>
    public abstract class AbComConst
    {
        // ************************************ 
        // 暗号化解読関連定数 
        // ************************************ 
        /// <summary>暗号化:暗号化鍵</summary>
        public static string CODE_SEED_KEY1 = Properties.Resources.MISEED_KEY;

        /// <summary>暗号化:初期化ベクタ</summary>
        public static string CODE_SEED_IV1 = Properties.Resources.MISEED_IV;

        /// <summary>暗号化:暗号化鍵</summary>
        public static string CODE_SEED_KEY2 = Properties.Resources.MISEED_KEY;

        /// <summary>暗号化:初期化ベクタ</summary>
        public static string CODE_SEED_IV2 = Properties.Resources.MISEED_IV;

        /// <summary>暗号化:暗号化鍵</summary>
        public static string CODE_SEED_KEY3 = Properties.Resources.MISEED_KEY;

        /// <summary>暗号化:初期化ベクタ</summary>
        public static string CODE_SEED_IV3 = Properties.Resources.MISEED_IV;

        /// <summary>暗号化:ネットワーク</summary>
        public static int CODE_FLG1_NW = 0;

        /// <summary>暗号化:暗号化キー</summary>
        public static int CODE_FLG2_KEY = 1;

        /// <summary>暗号化:更新ファイル</summary>
        public static int CODE_FLG3_PARAM = 2;

        /// <summary>暗号化:暗号化キーサイズ</summary>
        public static int CODE_MAX_KEY_SIZE = 33;

        /// <summary>暗号化:初期化ベクタサイズ</summary>
        public static int CODE_MAX_IV_SIZE = 17;
        

        //
		// 公開アプレット
		//

		// 認証情報 

		public static string BASE_AUTH_USER1		= Properties.Resources.BASE_AUTH_USER;			// Basic認証用ユーザー名
		/// <summary>
		/// The 2 fields read the resource entries ending in _PS, while the 1 fields read the
		/// entries without it. Neither pair falls back to the other, so a proxy login built from
		/// the 2 fields uses only what the _PS entries hold. Each value is read once, when the
		/// class is initialized. Changing a resource afterwards does not change the field.
		/// Reassigning the field changes only that field.
		/// </summary>
		public static string BASE_AUTH_USER2		= Properties.Resources.BASE_AUTH_USER_PS;		// Basic認証用ユーザー名(プロキシ)
		/// <summary>
		/// Pairs with BASE_AUTH_USER1 by its trailing number. A caller building Basic credentials
		/// must take the user name and the password from the same number. Mixing 1 and 2 combines
		/// the user name of one set with the password of the other. Basic authentication sends the
		/// two values joined by a colon and Base64-encoded. A colon in the user name would
		/// therefore change where the receiving side splits the pair.
		/// </summary>
		public static string BASE_AUTH_PASSWD1	= Properties.Resources.BASE_AUTH_PASSWD;			// Basic認証用パスワード
		/// <summary>
		/// Pairs with BASE_AUTH_USER2, which also reads a _PS resource entry. Change this entry and
		/// the user entry together when the proxy account changes. Updating only one of them would
		/// send a password that does not match the user name.
		/// </summary>
		public static string BASE_AUTH_PASSWD2	= Properties.Resources.BASE_AUTH_PASSWD_PS;		// Basic認証用パスワード(プロキシ)

		//
		// ネットワーク診断メンテアプレット
		//

		// 共通

		/// <summary>ログレベル</summary>
		public enum NTLOG_LEVEL
		{
			/// <summary>情報</summary>
			LOG_INFO = 1,
		}

		/// <summary>ログ出力ID</summary>
		public enum ERORLOGID
		{
			/// <summary>既定のログ</summary>
			I_DEFAULTLOG = 1,
		}

		/// <summary>ログ：関数開始</summary>
		public static string MTH_ST = "START";

		/// <summary>ログ：関数終了</summary>
		public static string MTH_END = "END";

		/// <summary>空文字列</summary>
		public static string EMPTY_STRING = "";

		/// <summary>アンダースコア</summary>
		public static string USCORE = "_";

		/// <summary>名前用バッファサイズ</summary>
		public static int SIZE_NAME = 256;

		/// <summary>成功</summary>
		public static int NT_SUCCESS = 0;
		/// <summary>失敗</summary>
		public static int NT_FAILED = -1;

		/// <summary>キーコードA：作成処理</summary>
        public static int NT_SEC_KEY_CODE_A = 3905;
		/// <summary>キーコードB：作成処理</summary>
		public static int NT_SEC_KEY_CODE_B = 4018;
		/// <summary>キーコードC：作成処理</summary>
		public static int NT_SEC_KEY_CODE_C = 2677;
		/// <summary>キーコードD：作成処理</summary>
        public static int NT_SEC_KEY_CODE_D = 4120;
		/// <summary>キーコードE：作成処理</summary>
        public static int NT_SEC_KEY_CODE_E = 1647;
		/// <summary>キーコードF：作成処理</summary>
        public static int NT_SEC_KEY_CODE_F = 4572;
		/// <summary>キーコードG：作成処理</summary>
        public static int NT_SEC_KEY_CODE_G = 147;
		/// <summary>キーコードH：作成処理</summary>
        public static int NT_SEC_KEY_CODE_H = 2569;

		/// <summary>シリアルキー作成モード：作成処理</summary>
		public static int NT_SEC_KEY_CREATE_CREATE = 0;
		/// <summary>シリアルキー作成モード：PRNへ保存</summary>
		public static int NT_SEC_KEY_CREATE_PRN = 1;
		/// <summary>シリアルキー作成モード：CUTへ保存</summary>
		public static int NT_SEC_KEY_CREATE_CUT = 2;
		/// <summary>シリアルキー作成モード：WINへ保存</summary>
		public static int NT_SEC_KEY_CREATE_WIN = 3;

		// ログ 

		/// <summary>ネットワーク診断メンテ</summary>
		public static int NT_LOG_ST_NTCM = 0;

		/// <summary>ライセンス登録</summary>
		public static int NT_LOG_ST_LANC = 1;

		/// <summary>ライセンス情報</summary>
		public static int NT_LOG_ST_LISE = 2;

		/// <summary>プログラム更新</summary>
		public static int NT_LOG_ST_PROG = 3;

		/// <summary>リソース更新</summary>
		public static int NT_LOG_ST_UPDT = 4;

		/// <summary>プロファイル更新</summary>
		public static int NT_LOG_ST_PRFL = 5;

		/// <summary>リソースダウンロード</summary>
		public static int NT_LOG_ST_RESC = 6;

        /// <summary>ファームウェア更新</summary>
        public static int NT_LOG_ST_FIRM = 7;


		/// <summary>
		/// Each of the four cut DLL name fields, suffixes 1 to 4, reads the same MCUDL_NAME
		/// resource, so they all start with the same text. They are still separate static fields. A
		/// caller that reassigns one at runtime, for example to point its group at another DLL,
		/// leaves the other three holding the resource value. Code that compares a group's name
		/// with another group's name therefore stays equal only while nobody reassigns either
		/// field.
		/// </summary>
		public static string ZENRAVIK_CUTDLL_NAME1		= Properties.Resources.MCUDL_NAME;
		/// <summary>
		/// The printer DLL names 1, 3 and 4 read MPRDL_NAME_1, but ZENRAVIK_PRNDLL_NAME2 in the XML
		/// result group reads MPRDL_NAME_2. Check which group a caller uses before swapping one
		/// suffix for another, because the printer DLL it loads may differ.
		/// </summary>
		public static string ZENRAVIK_PRNDLL_NAME1		= Properties.Resources.MPRDL_NAME_1;

        //
        // アプリケーション・レジストリ関連
        //
        /// <summary>レジストリ：HKEY_CURRENT_USER</summary>
        public static int REG_CURRENT_USER = 0;

        /// <summary>レジストリ：HKEY_LOCAL_MACHINE</summary>
        public static int REG_LOCAL_MACHINE = 1;

        /// <summary>定義キー：　"InstallDir"</summary>
        public static string REG_KEY_INSTALLDIR = Properties.Resources.MKEY_INSTALLDIR;

        /// <summary>定義キー：　"BinDir"</summary>
        public static string REG_KEY_BINDIR = Properties.Resources.MKEY_BINDIR;

        /// <summary>定義キー：　ソフトウェア起動元</summary>
        public static string REG_KEY_ROOT = Properties.Resources.MKEY_ROOT;

        /// <summary>定義キー：　RasterLinkProのEXEファイル</summary>
        public static string REG_KEY_DEF_RLP = Properties.Resources.MKEY_DEF_RLP;

        /// <summary>定義キー：　ブラウザのEXEファイル</summary>
        public static string REG_KEY_DEF_WEB = Properties.Resources.MKEY_DEF_WEB;

        /// <summary>定義キー：　ファームウェア書込みツールのEXEファイル</summary>
        public static string REG_KEY_DEF_FWUP = Properties.Resources.MKEY_DEF_FWUP;
        

        /// <summary>定義キー：　更新フォルダ</summary>
        public static string REG_KEY_UPDATE_TMP = Properties.Resources.MKEY_UPDATE_TMP;

        /// <summary>定義キー：　プログラム更新先フォルダ</summary>
        public static string REG_KEY_UPDATE_BINDIR = Properties.Resources.MKEY_BINDIR;

        /// <summary>定義キー：　ネットワーク診断MTCの保管場所</summary>
        public static string REG_KEY_ELLEREN_SETTING = Properties.Resources.MKEY_ELLEREN_SETTING;

        /// <summary>定義キー："Version"</summary>
        public static string REG_KEY_RIP_VERSION = Properties.Resources.MKEY_VERSION;

        /// <summary>定義キー："PROFILE"</summary>
        public static string REG_KEY_PROFILE = Properties.Resources.MKEY_PROFILE;

        /// <summary>定義キー："PROSEARCH"</summary>
        public static string REG_KEY_PROFILE_SEARCH = Properties.Resources.MKEY_PROFILE_SEARCH;


        /// <summary>定義キー："FWUP_INSTALLMODE"</summary>
        public static string REG_KEY_FWUP_INSTALLMODE = Properties.Resources.MKEY_INSTALLMODE;
        /// <summary>定義キー："FWUP_WITH_RLP"</summary>
        public static string REG_KEY_FWUP_WITH_RLP = Properties.Resources.MKEY_FWUP_WITH_RLP;

        /// <summary>定義キー："INSTALLMODE"</summary>
        public static string REG_KEY_INSTALLMODE = Properties.Resources.MKEY_INSTALLMODE;
        /// <summary>スタンドアロン：　"1"</summary>
        public static int FWUP_INSTALLMODE_STANDALON = 1;
        /// <summary>RLP同梱：　"0"</summary>
        public static int FWUP_INSTALLMODE_WITHRLP = 0;

        /// <summary>レジストリキー末の最大長：　"255"</summary>
        public static int REG_MAX_KEY_SIZE = 256;

        //
        // XML処理結果
        //

        /// <summary>カット：ダウンロードDLL</summary>
        public static string ZENRAVIK_CUTDLL_NAME2 = Properties.Resources.MCUDL_NAME;


        /// <summary> プリンタ：ダウンロードDLL</summary>
        public static string ZENRAVIK_PRNDLL_NAME2 = Properties.Resources.MPRDL_NAME_2;
        
        /// <summary>処理正常終了</summary>
        public static int RET_XMLPM_SUCCESS = 0;

        /// <summary>ファイル無し</summary>
        public static int RET_XMLPM_NOTFILE = 1;

        /// <summary>処理異常終了</summary>
        public static int RET_XMLPM_ERROR = -1;

        //
        // プロキシ設定用ファイル 
        //

        /// <summary>プロキシに関する情報を保存するファイル名　'.dat'</summary>
        public static string PARAM_PROXY_FILE = Properties.Resources.PARAM_PROXY_FILE;

        /// <summary>デバイス一覧を保存するファイル名</summary>
        public static string PARAM_DEVICE_FILE = "Devices.xml";

        /// <summary>通知設定を保存するファイル名</summary>
        public static string PARAM_FE_NOTIFY_FILE = "fwNotify.xml";

        /// <summary>XMLパラメータ：コード変換する値のキー（識別対象キー）</summary>
        public static string[] PARAM_KEY_NODEVAL = { "TARGET", "USE", "ADDRESS", "PORTNO", "ACCOUNT", "USER", "PASSWORD",
            "OldVer", "OldStepInfo", "OldStepName", "OldPrmInfo", "OldPrmName", "OldStepDate", "OldPrmDate", "OldSysVer",
            "NewVer", "NewUpVer", "NewPrmName", "NewPrmDate", (string)ActionInfo.s.lr() };

        //
        // ライセンス認証ステータス
        //

        /// <summary>初期状態</summary>
        public static int LICENSE_STATUS_INIT = 0;

        /// <summary>未登録状態</summary>
        public static int LICENSE_STATUS_NONE = 1;

        /// <summary>認証済み状態</summary>
        public static int LICENSE_STATUS_OK = 2;

        /// <summary>プロキシ認証エラー状態</summary>
        public static int LICENSE_STATUS_PROXY = 3;

        /// <summary>デモ状態</summary>
        public static int LICENSE_STATUS_DEMO = 4;

        /// <summary>認証失敗状態</summary>
        public static int LICENSE_STATUS_ERR = 5;

        /// <summary>アプリケーションライセンス認証状態　【初期値】</summary>
        public static int APP_LICENSE_ERROR = 0;

        /// <summary>アプリケーションライセンス認証状態　【認証中】</summary>
        public static int APP_LICENSE_AUTHENTICATING = 1;

        /// <summary>アプリケーションライセンス認証状態　【キャンセル中】</summary>
        public static int APP_LICENSE_CANCELLING = 2;

        /// <summary>アプリケーションライセンス認証状態　【再認証依頼中】</summary>
        public static int APP_LICENSE_RE_AUTHENTICATING = 3;

		//
		//  ライセンス・登録ツール
		//
		/// <summary>RasterLinkPro 4　　　ダウンロードDLL</summary>
		public static string ZENRAVIK_CUTDLL_NAME3 = Properties.Resources.MCUDL_NAME;
		/// <summary>
		/// The printer DLL for the license and registration group reads MPRDL_NAME_1, like groups 1
		/// and 4. Groups 1, 3 and 4 therefore begin with identical text, while the XML result group
		/// reads MPRDL_NAME_2. As with the cut DLL names, each field is independent after
		/// initialization, so a caller that reassigns this field affects only callers that read the
		/// 3 suffix.
		/// </summary>
		public static string ZENRAVIK_PRNDLL_NAME3 = Properties.Resources.MPRDL_NAME_1;

        //
        // 機種情報ファイル *.INI 内の文字列定義
        //
        // 全て固定で、書き換えないこと！
        /// <summary>[NAME]主キー項目</summary>
        public static string INI_PRODUCTNO = Properties.Resources.FINI_PRODUCTNO;

        /// <summary>[NAME]世代</summary>
        public static string INI_RIPVERSION = Properties.Resources.FINI_RIPVERSION;

        /// <summary>[NAME]認証日</summary>
        public static string INI_AUTHDATE = Properties.Resources.FINI_AUTHDATE;

        /// <summary>[NAME]シリアルキー</summary>
        public static string INI_SERIALKEY = Properties.Resources.FINI_SERIALKEY;
        
        /// <summary>[NAME]PCID</summary>
        public static string INI_PCID = Properties.Resources.FINI_PCID;

        /// <summary>[NAME]認証解除日</summary>
        public static string INI_CANCELLEY = Properties.Resources.FINI_PCID;

        /// <summary>[NAME]言語ID</summary>
        public static string INI_LOCALID = Properties.Resources.FINI_LOCALID;

        /// <summary>[NAME]認証方式</summary>
        public static string INI_AUTHMODE = Properties.Resources.FINI_AUTHMODE;

        /// <summary>[NAME]有効日数</summary>
        public static string INI_EXPITYDATE = Properties.Resources.FINI_EXPITYDATE;

        /// <summary>[NAME]有効日数</summary>
        public static string INI_USAGEDATE = Properties.Resources.FINI_EXPITYDATE;

        /// <summary>ライセンス関係で使用する文字列バッファの最大サイズ</summary>
        public static int RES_MAX_SIZE = 256;

        //
		//  ソフトウェア更新
		//
		/// <summary>カット：ダウンロードDLL</summary>
		public static string ZENRAVIK_CUTDLL_NAME4 = Properties.Resources.MCUDL_NAME;
		/// <summary>
		/// The software-update group's printer DLL also reads MPRDL_NAME_1, so it starts equal to
		/// the 1 and 3 fields. A caller that needs the resource behind ZENRAVIK_PRNDLL_NAME2 must
		/// use that field instead. Folder and path fields follow this line. The combined download
		/// and backup paths further down are built once, during class initialization, from folder
		/// names that this class must already have set by the time their initializers run.
		/// </summary>
		public static string ZENRAVIK_PRNDLL_NAME4 = Properties.Resources.MPRDL_NAME_1;
        
        /// <summary>Zipファイルのキーワード[Program]</summary>
        public static string UPDATE_FILE_NAME_KEY = Properties.Resources.MFILE_NAME_PROGRAM;

        /// <summary>Zipファイルのキーワード[Profile]</summary>
        public static string UPDATE_PROFILE_NAME_KEY = Properties.Resources.MFILE_NAME_PROFILE;
      
        /// <summary>保存ファイル名　拡張子</summary>
        public static string UPDATE_FILE_NAME_EXTENSION = Properties.Resources.MFILE_EXTENSION;

        /// <summary>Program　フォルダ名</summary>
        public static string PROGRAM_FOLDER = Properties.Resources.MPRODUCT_FOLDER;

        /// <summary>Profile　フォルダ名</summary>
        public static string PROFILE_FOLDER = Properties.Resources.MPROFILE_FOLDER;

        /// <summary>Firmware　フォルダ名</summary>
        public static string FIRMWARE_FOLDER = Properties.Resources.MFIRMWARE_FOLDER;

        /// <summary>Backup　フォルダ名</summary>
        public static string BACKUP_FOLDER = Properties.Resources.MBACKUP_FOLDER;

        /// <summary>Download　フォルダ名</summary>
        public static string DOWNLOAD_FOLDER = Properties.Resources.MDOWNLOAD_FOLDER;

        /// <summary>Save　フォルダ名</summary>
        public static string SAVE_FOLDER = Properties.Resources.MSAVE_FOLDER;

        /// <summary>Tmp　フォルダ名</summary>
        public static string TMP_FOLDER = Properties.Resources.MTMP_FOLDER;

        /// <summary>Log　フォルダ名</summary>
        public static string LOG_FOLDER = Properties.Resources.MLOG_FOLDER;

        /// <summary>Rom　フォルダ名</summary>
        public static string ROM_FOLDER = Properties.Resources.MROM_FOLDER;

        /// <summary>Prm　フォルダ名</summary>
        public static string PRM_FOLDER = Properties.Resources.MPRM_FOLDER;

        /// <summary>UpParm　フォルダ名</summary>
        public static string UPPARM_FOLDER = Properties.Resources.MUPPARM_FOLDER;

        /// <summary>UndoParm　フォルダ名</summary>
        public static string UNDOPARM_FOLDER = Properties.Resources.MUNDOPARM_FOLDER;

        /// <summary>Undo　フォルダ名</summary>
        public static string UNDO_FOLDER = Properties.Resources.MUNDO_FOLDER;

        

        /// <summary>ダウンロードフォルダ　Profile名</summary>
        public static string DOWNLOAD_FOLDER_PROFILE = DOWNLOAD_FOLDER + PROFILE_FOLDER;

        /// <summary>ダウンロードフォルダ　Program名</summary>
        public static string DOWNLOAD_FOLDER_PROGRAM = DOWNLOAD_FOLDER + PROGRAM_FOLDER;

        /// <summary>ダウンロードフォルダ　Firmware名</summary>
        public static string DOWNLOAD_FOLDER_FIRMWARE = DOWNLOAD_FOLDER + FIRMWARE_FOLDER;
        

        /// <summary>テンポラリーフォルダ　フォルダ名</summary>
        public static string TEMP_FOLDER = Properties.Resources.MTMP_FOLDER;

        /// <summary>解凍用テンポラリーフォルダ</summary>
        public static string UNZIP_TEMP_FOLDER = Properties.Resources.MUNZIP_TEMP_FOLDER;

        /// <summary>解凍用テンポラリーフォルダ（ソフトウェア更新）</summary>
        public static string UNZIP_TEMP_FOLDER_FIRM_PROG  = Properties.Resources.MUNZIP_TEMP_FOLDER_FIRM_PROG;

        /// <summary>解凍用テンポラリーフォルダ（ファームウェア更新）</summary>
        public static string UNZIP_TEMP_FOLDER_FIRM = Properties.Resources.MUNZIP_TEMP_FOLDER_FIRM;

        /// <summary>バックアップ用フォルダのZip</summary>
        public static string BACKUP_PROGRAM_FOLDER = DOWNLOAD_FOLDER + BACKUP_FOLDER + PROGRAM_FOLDER;

        /// <summary>バックアップ用フォルダのZip</summary>
        public static string BACKUP_PROFILE_FOLDER = DOWNLOAD_FOLDER + BACKUP_FOLDER + PROFILE_FOLDER;

        /// <summary>プロファイルDBの名称</summary>
        public static string PROFILE_MDB_NAME = Properties.Resources.MPROFILE_MDB_NAME;

        /// <summary>プリンターフォルダ</summary>
        public static string PRINTER_FOLDER = Properties.Resources.MPRINTER_FOLDER;

        /// <summary>プロファイルインストールリストファイル</summary>
        public static string PROFILE_INSTALL_LIST = Properties.Resources.MPROFILE_INSTALL_LIST;

        /// <summary>コンバーターログファイル</summary>
        public static string CONVERTERLOG_FILE_NAME = Properties.Resources.MCONVERTERLOG_FILE_NAME;

        /// <summary>インクタイプ：抜染</summary>
        public static string INKTYPE_DISCHARGE = Properties.Resources.MINKTYPE_DISCHARGE;

        /// <summary>インクタイプ：ホワイト</summary>
        public static string INKTYPE_WHITE = Properties.Resources.MINKTYPE_WHITE;

        /// <summary>テーブル固有キー文字</summary>
        public static string DS_TBLKEY_MODEL = Properties.Resources.MDS_TBLKEY_MODEL;

        /// <summary>テーブル固有キー文字</summary>
        public static string DS_TBLKEY_AREA = Properties.Resources.MDS_TBLKEY_AREA;

        /// <summary>テーブル固有キー文字</summary>
        public static string DS_TBLKEY_COLORSET = Properties.Resources.MDS_TBLKEY_COLORSET;

        /// <summary>テーブル固有キー文字登録されている機種名一覧 "NAME"</summary>
        public static string DS_CLM_NAME_MODEL = Properties.Resources.MDS_CLM_NAME_MODEL;

        /// <summary>テーブル固有キー文字登録されている機種(サブ)名一覧 "NAME"</summary>
        public static string DS_CLM_NAME_MODELSUB = Properties.Resources.MDS_CLM_NAME_MODELSUB;

        /// <summary>テーブル固有キー文字登録されている機種識別名一覧 "MODELIN"</summary>
        public static string DS_CLM_NAME_MODELIN = Properties.Resources.MDS_CLM_NAME_MODELIN;

        /// <summary>テーブル固有キー文字登録されている機種識別名一覧 "MODELIN_NAME"</summary>
        public static string DS_CLM_NAME_MODELIN_NAME = Properties.Resources.MDS_CLM_NAME_MODELIN_NAME;

        /// <summary>テーブル固有キー文字登録されている名称一覧 "NAME"</summary>
        public static string DS_CLM_NAME_NAME = Properties.Resources.MDS_CLM_NAME_NAME;

        /// <summary>テーブル固有キー文字登録されている地域コード一覧 "AREACD"</summary>
        public static string DS_CLM_NAME_AREACD = Properties.Resources.MDS_CLM_NAME_AREACD;

        /// <summary>テーブル固有キー文字登録されているインクバリエーション一覧 "INKVARIATION"</summary>
        public static string DS_CLM_NAME_INKVARIATIONCD = Properties.Resources.MDS_CLM_NAME_INKVARIATIONCD;

        

        // メニューからコールする処理

        // ライセンス認証・解除・再認証
        public static string MODE_LICENSE = Properties.Resources.MODE_LICENSE;

        // プログラムダウンロード処理
        public static string MODE_PROGRAMDL = Properties.Resources.MODE_PROGRAMDL;

        // プロファイルダウンロード処理
        public static string MODE_PROFILEDL = Properties.Resources.MODE_PROFILEDL;

        // RasterLinkProのプログラム起動
        public static string MODE_RIPEXE = Properties.Resources.MODE_RIPEXE;

        // プリンタ管理ツールの起動
        public static string MODE_PRINTERMANAGER = Properties.Resources.MODE_PRINTERMANAGER;

        // プロファイル管理ツールの起動
        public static string MODE_PROFILEMANAGER = Properties.Resources.MODE_PROFILEMANAGER;

        // プログラム更新処理
        public static string MODE_PROGRAMUP = Properties.Resources.MODE_PROGRAMUP;

        // ライセンス認証・解除・再認証
        public static string MODE_AGLICENSEPAGE = Properties.Resources.MODE_AGLICENSEPAGE;

        // ライセンス認証・解除・再認証
        public static string MODE_CONFIRMLICENSE = Properties.Resources.MODE_CONFIRMLICENSE;

        // ファームウェア更新処理
        public static string MODE_FWUP_PRG_UP = Properties.Resources.MODE_FWUP_PRG_UP;

        // ファームウェア更新処理（サイレント）
        public static string MODE_FWUP_SILENT = "FwupSilent";

        // ファームウェア更新の通知設定
        public static string MODE_FWUP_NOTIFY_SETTING = "FwupNotifySetting";

        // TALLATIA Toolの多重起動防止名
        public static string MUTEX_NAME = Properties.Resources.MUTEX_NAME;


        /// <summary>ファームウェアの更新対象：ファームウェア更新対象の中に記録しているｐｒｏｄｕｃｔｎｏ</summary>
        public static string FIRMWARE_UPDATE_PRODUCT_NO = Properties.Resources.MPRODUCTNO;

        /// <summary>ファームウェアの更新対象：スタンドアロン時のｐｒｏｄｕｃｔｎｏ</summary>
        public static string FIRMWARE_UPDATE_PRODUCT_NO_SA = "FWUP_SA";

        /// <summary>初期化フラグファイル名</summary>
        public static string FLAG_INIT_FILE = "Init.flg";

        /// <summary>ファームウェアファイル名　拡張子（.lpb）</summary>
        public static string FIRMWARE_ROM_FILE_NAME_EXTENSION = Properties.Resources.MROM_EXTENSION;

        /// <summary>ファームウェアファイル名　拡張子（.prm）</summary>
        public static string FIRMWARE_PRM_FILE_NAME_EXTENSION = Properties.Resources.MPRM_EXTENSION;

        /// <summary>ファームウェアファイル名　拡張子（.lpc）</summary>
        public static string FIRMWARE_COMVERTER_FILE_NAME_EXTENSION = Properties.Resources.MLPC_EXTENSION;

        /// <summary>Uparam.txt Undoparam.txt 拡張子　.txt </summary>
        public static string FIRMWARE_PARAMETER_EXTENSION = Properties.Resources.MPARAMETER_EXTENSION;

        /// <summary>Prm Undo　拡張子　.zip</summary>
        public static string FIRMWARE_UNDO_FILE_NAME_EXTENSION = Properties.Resources.MUNDO_EXTENSION;

        /// <summary>機種状態（JF1631）</summary>
        public static string STATUS_MODEL_JF1631 = Properties.Resources.MMODEL_JF1631;

        /// <summary>機種状態（JF1610）</summary>
        public static string STATUS_MODEL_JF1610 = Properties.Resources.MMODEL_JF1610;

        /// <summary>
        /// プログレスバーの処理単位（コンバーターアップなし時）　【ソフトウェア更新】
        /// </summary>
        public static int PROGRESS_STEP1 = 15;

        /// <summary>
        /// プログレスバーの処理単位（コンバーターアップあり時）　【ソフトウェア更新】
        /// </summary>
        public static int PROGRESS_STEP1_CONV = 18;

        /// <summary>
        /// プログレスバーの処理単位（コンバーターアップなし時）　【ファームウェア更新】
        /// </summary>
        public static int PROGRESS_STEP2 = 15;
        /// <summary>
        /// プログレスバーの処理単位（コンバーターアップあり時）　【ファームウェア更新】
        /// </summary>
        public static int PROGRESS_STEP2_CONV = 18;

        /// <summary>通信形式（プリンタメンテ）</summary>
        public static int FIRMWARE_COMTYPE_MAINTENANCE = 1;
        /// <summary>通信形式（WinXP）</summary>
        public static int FIRMWARE_COMTYPE_XP = 2;
        /// <summary>通信形式（WinVISTA, WinXPx64SP2, WinVISTAx64SP1, Win7x64）</summary>
        public static int FIRMWARE_COMTYPE_WQ = 3;
        /// <summary>通信コマンド形式（MRL3）</summary>
        public static string FIRMWARE_COMTYPE_STR_MRL3 = "MRL3";
        /// <summary>通信コマンド形式（MGL2C）</summary>
        public static string FIRMWARE_COMTYPE_STR_MGL2C = "MGL2C";

        /// <summary> 1394　Stat動作文字列</summary>
        public static string FIRMWARE_1394_STAT = Properties.Resources.MFIRM1394_STAT;

        /// <summary> 1394　Plot動作文字列</summary>
        public static string FIRMWARE_1394_PLOT = Properties.Resources.MFIRM1394_PLOT;
        /// <summary>プリンター最大台数分確認で確認するシリアルナンバー初期値</summary>
        public static string FIRMWARE_NO_SERIALNUMBER = Properties.Resources.MNOSERIALNUMBER;
        /// <summary>パラメータ値(シリアル番号)で必要な数値[$PARAM=serialnumber,1234]</summary>
        public static int FIRMWARE_PARAMETER_LINE = 4;

        /// <summary>MIMAKI製品の名称</summary>
        public static string GALTENEX_PRODUCTS_NAME = Properties.Resources.MPRODUCTS_NAME;


        /// <summary>RasterLink6 インストールモード 管理者権限専用</summary>
        public static int RLP_INSTALL_MODE_ADMIN = 544;

        /// <summary>RasterLink6 インストールモード ユーザー権限可能</summary>
        public static int RLP_INSTALL_MODE_USER = 545;

        /// <summary>RasterLink6 インストールモード 管理者権限専用（パラメータ）</summary>
        public static string RLP_ARG_G_ADMIN = Properties.Resources.MARG_G_ADMIN;

        /// <summary>RasterLink6 インストールモード ユーザー権限可能（パラメータ）</summary>
        public static string RLP_ARG_G_USERS = Properties.Resources.MARG_G_USERS;

        /// <summary>アプリケーション実行権限</summary>
        public static int RLP_ADMIN_CHECK_ON = 1;

        /// <summary>アプリケーション実行権限　管理者</summary>
        public static int RLP_ADMIN_CHECK_ADMIN = 2;

        /// <summary>アプリケーション実行権限　ユーザ</summary>
        public static int RLP_ADMIN_CHECK_USERS = 3;

    }
    #endregion
}
