using SolmeBex;

namespace TelriVik.Firmware
{
	// 条件別切り分け用の抽象クラス
	public abstract class AbCondition
	{
		/// <summary>
		/// These suffixes are static and not readonly, so one value is shared by every model. A
		/// change here alters the keys that InitializeCondition builds for all models created after
		/// it.
		/// </summary>
		protected  static string resourceKeySuffix = "RestartInfo";
		/// <summary>
		/// Used in two roles: as the suffix of the second restart-2 image key, and as the value
		/// IFFWUPConditionCode returns. Changing it changes both.
		/// </summary>
		protected  static string resourceKeySuffix2 = "ConfirmInfo";
		protected  static string parmResourceKeySuffix = "ConfirmParms";
		/// <summary>
		/// Returned as-is by SUBFWUPConditionCode. Nothing in the shown code puts it into a
		/// resource key.
		/// </summary>
		protected  static string subConditionCode = "UpdateConfirmMessage";
		/// <summary>
		/// モデル名
		/// </summary>
		protected string conditionNameText;
		/// <summary>
		/// 条件コード
		/// </summary>
		protected string conditionCodeText;
		/// <summary>
		/// 主制御リスタート1 リソースファイルキー
		/// </summary>
		protected string restart1ResFileKey;
		/// <summary>
		/// 主制御リスタート2 リソースファイルキー１
		/// </summary>
		protected string restart2ResFileKey1;
		/// <summary>
		/// 主制御リスタート2 リソースファイルキー２
		/// </summary>
		protected string restart2ResFileKey2;
		/// <summary>
		/// サブ制御ファームウェア書込開始前確認 リソースファイルキー
		/// </summary>
		protected string confirmUpdateResFileKey;
		/// <summary>
		/// パーム更新前確認 リソースファイルキー
		/// </summary>
		protected string confirmParmUpdateResFileKey;
		/// <summary>
		/// 電源スイッチ画像 リソースファイルキー
		/// </summary>
		protected string propPowerSwitch;
		/// <summary>
		/// 初期化操作画像 リソースファイルキー
		/// </summary>
		protected string initializeOperation;
		/// <summary>
		/// 印刷パス名
		/// </summary>
		protected static string statPathName;
		/// <summary>
		/// スキャンパス名
		/// </summary>
		protected static string plotPathName;
		/// <summary>
		/// 接続デバイス判定フラグ
		/// 65800002:USBデバイス
		/// 13940000:IEEE1394デバイス
		/// </summary>
		public static int i_USB2_Device_Flag = 65800002;
		/// <summary>
		/// The device flag values are arbitrary codes compared against Now_Device_Flag. They are
		/// public and mutable, so any code can reassign them.
		/// </summary>
		public static int i_IEEE1394_Device_Flag = 13940000;
		/// <summary>
		/// Zero matches neither device flag, so it means no device has been identified yet. Like
		/// the path and parameter flag fields that follow, it is static, so every AbCondition
		/// instance shares one value.
		/// </summary>
		protected static int nowDeviceFlag = 0;
		/// <summary>
		/// ダウンロード済みファームウェアイメージファイル格納フォルダ
		/// </summary>
		protected static string downloadFileExistFolderPath = null;
		/// <summary>
		/// 最新ROMファイルパス名
		/// </summary>
		protected static string oldRomFileFullPath = null;
		/// <summary>
		/// ダウンロード済ROMファイルパス名
		/// </summary>
		protected static string newRomFileFullPath = null;
		/// <summary>
		/// ダウンロード済PRMファイルパス名
		/// </summary>
		protected static string newPrmFileFullPath = null;
		/// <summary>
		/// 最新PRMファイルパス名
		/// </summary>
		protected static string oldPrmFileFullPath = null;
		/// <summary>
		/// 内部処理用一時フォルダ
		/// </summary>
		protected static string tmpFolderPath = null;
		/// <summary>
		/// ダウンロード済パラメータファイルパス名
		/// </summary>
		protected static string newParameterFileFullPath = null;
		/// <summary>
		/// 最新パラメータファイルパス名
		/// </summary>
		protected static string oldParameterFileFullPath = null;
		/// <summary>
		/// 主制御リスタートエラー情報ファイル
		/// </summary>
		protected string restart1ErrInfoPage;
		/// <summary>
		/// サブ制御ファームウェア書込開始前確認エラー情報ファイル
		/// </summary>
		protected string confirmUpdateErrInfoPage;
		/// <summary>
		/// 主制御リスタート2エラー情報ファイル
		/// </summary>
		protected string restart2ErrInfoPage;
		/// <summary>
		/// パラメータ変換済ファイルフラグ
		/// </summary>
		protected static bool isParamConverted = false;
		/// <summary>
		/// パラメータ取得済フラグ
		/// </summary>
		protected static bool isParameterAcquisited = false;
		/// <summary>
		/// ユーザ保存パラメータファイル格納複数フォルダパス
		/// </summary>
		protected static string savedParametrFolderPath = null;
		/// <summary>
		/// 電源スイッチに対応するローカライズキー「電源スイッチON」
		/// </summary>
		protected string localizeKeyOnText;
		/// <summary>
		/// 電源スイッチに対応するローカライズキー「電源スイッチOFF」
		/// </summary>
		protected string localizeKeyOffText;
		/// <summary>
		/// 電源スイッチに対応するローカライズキー「電源スイッチ」
		/// </summary>
		protected string localizeKeyPowerText;
		/// <summary>
		/// IFのFWUPの条件に該当するか
		/// </summary>
		protected static bool isIffwUpdate = false;
		/// <summary>
		/// エンターボタンでの自動リスタート実行が可能か
		/// </summary>
		protected bool isEnterButtonAutoRestart = false;
		/// <summary>
		/// サブPBCファームウェアが接続されているか
		/// </summary>
		protected static bool isSubPbcFirmware = false;
		/// <summary>
		/// 2電源ボタンタイプを切替えるか
		/// </summary>
		protected bool isSwitchButton2Type = false;
		/// <summary>
		/// IFF用ファームウェア更新条件コードの取得
		/// </summary>
		public string IFFWUPConditionCode
		{
			// This returns the suffix "ConfirmInfo", not a condition-specific code, so it is the
			// same for every model.
			get { return resourceKeySuffix2; }
		}

		/// <summary>
		/// サブ制御ファーム更新条件コードの取得
		/// </summary>
		public string SUBFWUPConditionCode
		{
			get { return subConditionCode; }
		}

		/// <summary>
		/// モデル名
		/// </summary>
		public string conditionName
		{
			get { return conditionNameText; }
			set { conditionNameText = value; }
		}

		/// <summary>
		/// 条件コード
		/// </summary>
		public string conditionCode
		{
			get { return conditionCodeText; }
			set { conditionCodeText = value; }
		}

		/// <summary>
		/// 主制御リスタート1 リソースファイルキー
		/// </summary>
		public string ReStart1_ResFileKey
		{
			get { return restart1ResFileKey; }
			set { restart1ResFileKey = value; }
		}

		/// <summary>
		/// 電源スイッチ画像 リソースファイルキー
		/// </summary>
		public string PropPowerSwitch
		{
			get { return propPowerSwitch; }
			set { propPowerSwitch = value; }
		}

		/// <summary>
		/// 初期化操作画像 リソースファイルキー
		/// </summary>
		public string InitializeOperation
		{
			get { return initializeOperation; }
			set { initializeOperation = value; }
		}

		/// <summary>
		/// 主制御リスタート2 リソースファイルキー１
		/// </summary>
		public string ReStart2_ResFileKey1
		{
			get { return restart2ResFileKey1; }
			set { restart2ResFileKey1 = value; }
		}

		/// <summary>
		///  主制御リスタート2 リソースファイルキー２
		/// </summary>
		public string ReStart2_ResFileKey2
		{
			get { return restart2ResFileKey2; }
			set { restart2ResFileKey2 = value; }
		}

		/// <summary>
		/// サブ制御ファームウェア書込開始前確認 リソースファイルキー
		/// </summary>
		public string ConfirmUpdate_ResFileKey
		{
			get { return confirmUpdateResFileKey; }
			set { confirmUpdateResFileKey = value; }
		}

		/// <summary>
		/// パーム更新前確認 リソースファイルキー
		/// </summary>
		public string ConfirmParmUpdate_ResFileKey
		{
			get { return confirmParmUpdateResFileKey; }
			set { confirmParmUpdateResFileKey = value; }
		}

		/// <summary>
		/// 印刷パス名
		/// </summary>
		public string StatPath_Name
		{
			// The property is per instance but the field behind it is static. Setting it through
			// one model object changes what every other model object reads.
			get { return statPathName; }
			set { statPathName = value; }
		}

		/// <summary>
		/// スキャンパス名
		/// </summary>
		public string PlotPath_Name
		{
			get { return plotPathName; }
			set { plotPathName = value; }
		}

		/// <summary>
		/// 接続デバイス判定フラグ
		/// 65800002:USBデバイス
		/// 13940000:IEEE1394デバイス
		/// </summary>
		public int Now_Device_Flag
		{
			// Shared static state. A value set while handling one model stays visible after
			// switching to another model instance.
			get { return nowDeviceFlag; }
			set { nowDeviceFlag = value; }
		}

		/// <summary>
		/// ダウンロード済みファームウェアイメージファイル格納フォルダ
		/// </summary>
		public string DownloadFileExistFolder_Path
		{
			get { return downloadFileExistFolderPath; }
			set { downloadFileExistFolderPath = value; }
		}
		/// <summary>
		/// 最新ROMファイルパス名
		/// </summary>
		public string OldROMFileFullPath
		{
			get { return oldRomFileFullPath; }
			set { oldRomFileFullPath = value; }
		}
		/// <summary>
		/// ダウンロード済ROMファイルパス名
		/// </summary>
		public string NewROMFileFullPath
		{
			get { return newRomFileFullPath; }
			set { newRomFileFullPath = value; }
		}
		/// <summary>
		/// ダウンロード済PRMファイルパス名
		/// </summary>
		public string NewPRMFileFullPath
		{
			get { return newPrmFileFullPath; }
			set { newPrmFileFullPath = value; }
		}
		/// <summary>
		/// 最新PRMファイルパス名
		/// </summary>
		public string OldPRMFileFullPath
		{
			get { return oldPrmFileFullPath; }
			set { oldPrmFileFullPath = value; }
		}

		/// <summary>
		/// 内部処理用一時フォルダ
		/// </summary>
		public string tmpFolder
		{
			get { return tmpFolderPath; }
			set { tmpFolderPath = value; }
		}
		/// <summary>
		/// ダウンロード済パラメータファイルパス名
		/// </summary>
		public string NewParameterFileFullPath
		{
			get { return newParameterFileFullPath; }
			set { newParameterFileFullPath = value; }
		}
		/// <summary>
		/// 最新パラメータファイルパス名
		/// </summary>
		public string OldParameterFileFullPath
		{
			get { return oldParameterFileFullPath; }
			set { oldParameterFileFullPath = value; }
		}
		/// <summary>
		/// 主制御リスタートエラー情報ファイル
		/// </summary>
		public string ReStart1_ErrInfopage
		{
			get { return restart1ErrInfoPage; }
			set { restart1ErrInfoPage = value; }
		}
		/// <summary>
		/// サブ制御ファームウェア書込開始前確認エラー情報ファイル
		/// </summary>
		public string ConfirmUpdate_ErrInfopage
		{
			get { return confirmUpdateErrInfoPage; }
			set { confirmUpdateErrInfoPage = value; }
		}
		/// <summary>
		/// 主制御リスタート2エラー情報ファイル
		/// </summary>
		public string ReStart2_ErrInfopage
		{
			get { return restart2ErrInfoPage; }
			set { restart2ErrInfoPage = value; }
		}
		/// <summary>
		/// パラメータ変換済フラグ
		/// </summary>
		public bool IsParamConverted
		{
			// Static flag, never reset by InitializeCondition. Once set to true it stays true for
			// later instances until code sets it back.
			get { return isParamConverted; }
			set { isParamConverted = value; }
		}
		/// <summary>
		/// パラメータ取得済みフラグ
		/// </summary>
		public bool IsParameteracquisited
		{
			get { return isParameterAcquisited; }
			set { isParameterAcquisited = value; }
		}

		/// <summary>
		/// ユーザ保存パラメータファイル格納複数フォルダパス
		/// </summary>
		public string SavedParametrFolderPath
		{
			get { return savedParametrFolderPath; }
			set { savedParametrFolderPath = value; }
		}

		/// <summary>
		/// 電源スイッチに対応するローカライズキーのプロパティ「電源スイッチON」
		/// </summary>
		public string localizeKeyPowerSwitchtypeON
		{
			get { return localizeKeyOnText; }
			set { localizeKeyOnText = value; }
		}
		/// <summary>
		/// 電源スイッチに対応するローカライズキーのプロパティ「電源スイッチOFF」
		/// </summary>
		public string localizeKeyPowerSwitchtypeOFF
		{
			get { return localizeKeyOffText; }
			set { localizeKeyOffText = value; }
		}
		/// <summary>
		/// 電源スイッチに対応するローカライズキーのプロパティ「電源スイッチ」
		/// </summary>
		public string localizeKeyPowerSwitch
		{
			get { return localizeKeyPowerText; }
			set { localizeKeyPowerText = value; }
		}
		/// <summary>
		/// IFのFWUPの条件に該当するか
		/// </summary>
		public bool IsIFFWUpdate
		{
			get { return isIffwUpdate; }
			set { isIffwUpdate = value; }
		}
		/// <summary>
		/// エンターボタンでの自動リスタート実行可否
		/// </summary>
		public bool IsEnterButton_AutoRestart
		{
			// Instance field, unlike the static IF/SubPBC flags around it. Each model starts at
			// false and InitializeCondition forces it back to false.
			get { return isEnterButtonAutoRestart; }
			set { isEnterButtonAutoRestart = value; }
		}
		/// <summary>
		/// サブPBCファームウェア接続有無
		/// </summary>
		public bool IsSubPBC_Firmware
		{
			get { return isSubPbcFirmware; }
			set { isSubPbcFirmware = value; }
		}
		/// <summary>
		/// 2電源ボタンタイプを切替えるか
		/// </summary>
		public bool IsSwichButton_2Type
		{
			// Instance field, false unless a subclass's SetCondition turns it on.
			get { return isSwitchButton2Type; }
			set { isSwitchButton2Type = value; }
		}

		/// <summary>
		/// 条件別設定値読込
		/// </summary>
		public abstract void SetCondition();

		/// <summary>
		/// 共通コンストラクタ
		/// </summary>
		public AbCondition()
		{
			
		}

		/// <summary>
		/// 共通処理
		/// </summary>
		protected void InitializeCondition(string modelName, string conditionCode)
		{
			//モデル名設定
			this.conditionName = modelName;

			//条件コード設定
			this.conditionCode = conditionCode;

			//電源スイッチに対応するローカライズキーの設定
			this.localizeKeyPowerSwitchtypeON = LF_STRING.POWER_SWITCH_ON;
			// These store localization keys, not display text. The text is looked up later from
			// these keys.
			this.localizeKeyPowerSwitchtypeOFF = LF_STRING.POWER_SWITCH_OFF;
			this.localizeKeyPowerSwitch = LF_STRING.POWER_SWITCH;

			//画像格納ファイルを指定しておく
			this.ReStart1_ResFileKey = FileResourceCtrl.FILE_NAME_IMG_RESTART1 + resourceKeySuffix;
			// Keys are a file-name prefix plus a suffix, for example FILE_NAME_IMG_RESTART1 +
			// "RestartInfo". Restart 2 gets two keys from the same prefix with different suffixes.
			this.ReStart2_ResFileKey1 = FileResourceCtrl.FILE_NAME_IMG_RESTART2 + resourceKeySuffix;
			this.ReStart2_ResFileKey2 = FileResourceCtrl.FILE_NAME_IMG_RESTART2 + resourceKeySuffix2;
			this.ConfirmUpdate_ResFileKey = FileResourceCtrl.FILE_NAME_IMG_CONFIRMUPDATE + resourceKeySuffix;
			// Uses the same prefix as ConfirmUpdate_ResFileKey. Only the "ConfirmParms" suffix
			// tells the parameter-confirm image apart from the firmware-confirm image.
			this.ConfirmParmUpdate_ResFileKey = FileResourceCtrl.FILE_NAME_IMG_CONFIRMUPDATE + parmResourceKeySuffix;
			// Written to the field directly rather than through the property. The effect is the
			// same: every model starts with auto-restart off.
			this.isEnterButtonAutoRestart = false;

			// The power-switch image key is built from the OFF localization key, so the initial
			// image is the OFF state. The key is prefix + POWER_SWITCH_OFF + "RestartInfo".
			this.PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + LF_STRING.POWER_SWITCH_OFF + resourceKeySuffix;
		}

	}
}
