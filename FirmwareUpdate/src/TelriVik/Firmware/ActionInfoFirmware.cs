/*
 * Keeps, in one lazily created shared object, the state that a firmware-update run passes from
 * step to step: download and ROM details, printer identity, timestamps, progress settings and a
 * status code. Most members are plain get/set properties over instance fields; progress, flags and
 * folder paths live in static fields instead. The Init*Info methods clear groups of fields and set
 * the status, SetDownloadInfo fills the group that GetFwupDownloadInfo reads back, and
 * GetFirmwareDownloadInfo builds a display row that depends on CreatePrinterCondition having run
 * after PrinterModelName was set.
 */
using System;
using FirmwareUpdate;
using RenteLio.ActionInfo;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace TelriVik.Firmware
{

	/// 
	/// オブジェクトインスタンスを作成します。
	/// 
	/// 

	public partial class ActionInfoFirmware : AbActionInfo
	{
		//-----------------------------------
		// 定数定義または定数変数
		//-----------------------------------

		#region [ ステータス定義 ：上位EXE⇔FW更新EXE ]
		public enum FIRMWARE_STATUS                           // ステータス番号
		{
			/// <summary>
			/// Numbers are explicit and contiguous from 0 to 41, so any code that casts these to or
			/// from int depends on them; new entries belong at the end.
			/// </summary>
			DW_FWUP_STATUS_NONE_PRG						= 0,		// プログラムファイルなし
			DW_FWUP_STATUS_EXIST_PRG					= 1,		// プログラムファイルあり
			DW_FWUP_STATUS_NOGET_PRG					= 2,		// プログラムの取得に失敗
			DW_FWUP_STATUS_GETOK_PRG					= 3,		// プログラムの取得に成功
			DW_FWUP_STATUS_ERROR_PRG					= 4,		// プログラムに異常がある
			DW_FWUP_STATUS_NONE_ROM						= 5,		// ＲＯＭイメージなし
			DW_FWUP_STATUS_NONE_IFROM					= 6,		// ＩＦ用ＲＯＭイメージのみなし
			DW_FWUP_STATUS_EXIST_ROM					= 7,		// ＲＯＭイメージあり
			DW_FWUP_STATUS_EXIST_IFROM					= 8,		// ＩＦ用ＲＯＭイメージのみあり
			DW_FWUP_STATUS_NOGET_ROM					= 9,		// ＲＯＭイメージの取得に失敗
			DW_FWUP_STATUS_NOUNCOMP_ROM					= 10,		// ＲＯＭイメージの展開に失敗
			DW_FWUP_STATUS_GETOK_ROM					= 11,		// ＲＯＭイメージの取得に成功
			DW_FWUP_STATUS_ERROR_ROM					= 12,		// ＲＯＭイメージに異常がある
			DW_FWUP_STATUS_UPDATE_OK					= 13,		// バージョンアップ成功
			DW_FWUP_STATUS_UNDO_OK						= 14,		// バージョンアップ取り消し成功
			DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION	= 15,		// 「転送中止」エラー
			DW_FWUP_STATUS_NOT_SPECIAL_ROM				= 16,		// 「ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝｱｯﾌﾟが必須」通常ＲＯＭファイル
			DW_FWUP_STATUS_SPECIAL_ROM					= 17,		// 「ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝｱｯﾌﾟが必須」の特殊処理のＲＯＭファイル
			DW_FWUP_STATUS_DEVICE_PORTGETOK				= 18,		// デバイスポートの取得成功
			DW_FWUP_STATUS_DEVICE_GETOK					= 19,		// 出力デバイス情報の取得成功
			DW_FWUP_STATUS_DEVICE_GET_PLURAL			= 20,		// 出力デバイスの取得複数
			DW_FWUP_STATUS_DEVICE_GET_NOPRINTER			= 21,		// デバイスポートが取得出来ない 又はプリンタがOFF
			DW_FWUP_STATUS_DEVICE_GET_STATAS			= 22,		// プリンタが印刷中やエラー
			DW_FWUP_STATUS_FIRMWARE_SEND_OK				= 23,		// ﾌﾟﾛｸﾞﾗﾑ転送完了
			DW_FWUP_STATUS_FIRMWARE_SEND_NG				= 24,		// ﾌﾟﾛｸﾞﾗﾑ転送に失敗
			DW_FWUP_STATUS_PARAMETER_SEND_OK			= 25,		// パラメータ転送完了
			DW_FWUP_STATUS_PARAMETER_SEND_NG			= 26,		// パラメータ転送に失敗
			DW_FWUP_STATUS_PARAMETER_RECEIVE_OK			= 27,		// パラメータ受信成功
			DW_FWUP_STATUS_PARAMETER_RECEIVE_NG			= 28,		// パラメータ受信に失敗
			DW_FWUP_STATUS_PARAMETER_CONVERT_NG			= 29,		// パラメータの変換に失敗
			DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG		= 30,		// パラメータ受信データの検査に失敗
			DW_FWUP_STATUS_PARAMETER_HASH				= 31,		// パラメータハッシュ(JOB KILL衝突対策) XF3アップグレード用
			DW_FWUP_STATUS_PRMFILE_BADDATA				= 32,		// パラメータファイルに異常がある
			DW_FWUP_STATUS_MAINTENANC					= 33,		// ﾒﾝﾃﾅﾝｽﾓｰﾄﾞ実行
			DW_FWUP_STATUS_CANCEL						= 34,		// 「キャンセル」エラー
			DW_FWUP_STATUS_PROTOPENNG					= 35,		// プロトコルオープン失敗
			DW_FWUP_STATUS_NATIVE_FILEIO				= 36,		// ライブラリ・ファイルIOエラー
			DW_FWUP_STATUS_TRANSFER						= 37,		// 転送エラー
			DW_FWUP_STATUS_SYSTEM						= 38,		// システムエラー
			DW_FWUP_STATUS_TIMEOUT						= 39,		// タイムアウト
			DW_FWUP_STATUS_UNDOINFO_GET_OK				= 40,		// 取り消し情報ファイルの取得に成功
			DW_FWUP_STATUS_UNDOINFO_GET_NG				= 41		// 取り消し情報ファイルの取得に失敗
		}
		#endregion

		#region [ プログレス表示文言種別 ]
		/// <summary>
		/// Selects the progress wording; the chosen value is held in the static progressWord
		/// through ProgressWordID and starts at PROGRESS_WORD_NORMAL.
		/// </summary>
		public enum PROGRESS_WORD
		{
			PROGRESS_WORD_NORMAL					= 0,		// 通常なら への？の文字列
			PROGRESS_WORD_NORMAL_ENTERBTN			= 1,		// 通常なら への？の文字列（ファームUpdate用のボタンから入った場合）
			PROGRESS_WORD_PARAMUP					= 2,
			PROGRESS_WORD_PROGRAMUP					= 3,
			PROGRESS_WORD_PROGRAMUPUNDO				= 4,
			PROGRESS_WORD_NOTFWUP					= 5,		// 表示はUndo 関数はUpdate
			PROGRESS_WORD_FWUNDO					= 6,
			PROGRESS_WORD_NOTFWUNDO					= 7,		// 表示はUpdate　関数はUndO
			PROGRESS_WORD_NOTSUPORTPRN				= 8,		// 表示はUpdate　関数はUndO
			PROGRESS_WORD_MAINTENANC				= 9,		// 表示はUpdate　関数はﾒﾝﾃﾅﾝｽ用
			PROGRESS_WORD_MAINTENANCUNDO			= 10		// 表示はUndo 　　関数はﾒﾝﾃﾅﾝｽ用
		};
		#endregion

		//-----------------------------------
		// メンバ変数
		//-----------------------------------
		private string classNamePrefix;
		/// <summary>
		/// Set to DW_FWUP_STATUS_NONE_PRG by the constructor, replaced by each Init*Info method and
		/// by the FirmwareUpdateInforStatus setter; SetDownloadInfo and the getters leave it alone.
		/// </summary>
		private FIRMWARE_STATUS updateInfoStatus;
		/// <summary>
		/// The six download* fields are written together by SetDownloadInfo and cleared together by
		/// InitProgramDownloadInfo; downloadSize is kept as text and only parsed in
		/// GetFwupDownloadInfo.
		/// </summary>
		private string downloadSoftwareVersion;
		private string downloadRequireVersion;
		private string downloadUrl;
		private string downloadVersionTitle;
		private string downloadInfoUrl;
		private string downloadSize;
		/// <summary>
		/// The old ROM URL and size change only through their properties; no Init*Info method
		/// clears them, so they survive across resets.
		/// </summary>
		private string oldRomUrl;
		private string oldRomSize;
		private string oldPrmUrl;
		private string oldPrmSize;
		private string oldParamBackupTime;
		private string oldParamTransmitTime;
		private string oldFirmwareTransmitTime;
		private string oldFirmwareUpdateTime;
		private string newRomVersion;
		private string modelName;
		private string newVersionTitle;
		private string newRomUrl;
		private string newRomSize;
		private string newPrmUrl;
		private string newPrmSize;
		private string newConverterUrl;
		private string newConverterSize;
		private string newConverterReqMaxVersion;
		private string newParamBackupTime;
		/// <summary>
		/// Backs paramTransmitTime and feeds GetParamTransmitTime; it is separate from
		/// oldParamTransmitTime, which nothing here formats.
		/// </summary>
		private string currentParamTransmitTime;
		private string newFirmwareTransmitTime;
		private string newFirmwareUpdateTime;
		private string newInfoUrl;
		private string newLatestVersion;
		private string newDownReqVersion;
		private int printerFwStepNumber;
		private string printerModelName;
		private string printerFwVersion;
		private string mrlComandType;
		private string printerSerialNo;
		private string printerIfFwVersion;
		private string localeId;
		private string productNumber;
		private string transferFwVersion;
		private string mainFwKind;
		private string secondFwKind;
		private string fwIndex;
		/// <summary>
		/// Stays null until CreatePrinterCondition runs; GetFirmwareDownloadInfo reads it through
		/// PrinterCondition.
		/// </summary>
		private AbCondition printerCondition;

		//-----------------------------------
		// 静的変数 
		//-----------------------------------
		private static ActionInfoFirmware instance = null;
		/// <summary>
		/// Public and not readonly; GetFirmwareDownloadInfo sizes its array from it and always
		/// writes three slots, so it must stay at least 3.
		/// </summary>
		public static int DATA_CLOUMN_COUN		= 3;
		public static int UNDODATA_CLOUMN_COUN	= 2;


		//-----------------------------------
		// スタティック変数又はオブジェクト
		//-----------------------------------
		protected static int nowProgressAll					= 15;		// FwUpdate処理の結果ステータスが入ります
		/// <summary>
		/// Static, so the wording choice is not reset by the constructor or any Init*Info method;
		/// it keeps its value for the life of the process.
		/// </summary>
		protected static PROGRESS_WORD progressWord			= PROGRESS_WORD.PROGRESS_WORD_NORMAL;
		/// <summary>
		/// Both flags are static and are only changed through IsLatestFWVersion and
		/// IsSpecialFWVersion.
		/// </summary>
		protected static Boolean latestFwVersionFlag				= false;		// Trueなら最新のﾌｧｰﾑｳｪｱを持っている。Falseなら違うｖ
		protected static Boolean specialFwVersionFlag				= false;		// Trueならﾌｧｰﾑｳｪｱ更新が必須のフォーム(新機種)値
		/// <summary>
		/// Static paths start null and are set only through InstallFolderPath and
		/// UndoInfoFileFullPath.
		/// </summary>
		protected static String installFolder				= null;		//インストールフォルダ
		protected static String undoInfoFilePath				= null;		//パスにある Undo用iniファイル
		/// <summary>
		/// Read and written only through IsAlreadySendFW; no method here resets it.
		/// </summary>
		protected static bool alreadySendFlag					= false;		// アップデート取り消しを読み込んでいるか

		/// 
		/// コンストラクタ
		/// 
		private ActionInfoFirmware()
		{
			// The prefix is joined with a per-method text to name the context of the
			// EllerenException built in GetFwupDownloadInfo and GetFirmwareDownloadInfo.
			this.classNamePrefix = (String)StringTable.DecodeText1102();
			// mainFwKind and fwIndex start from the same table entry that GetFirmwareDownloadInfo
			// compares New_latestVersion against.
			this.mainFwKind = (String)StringTable.StringAt82Length2();
			this.secondFwKind = (String)StringTable.DecodeText1112();
			this.fwIndex = (String)StringTable.StringAt82Length2();

			// Until an Init*Info method or the status property runs, callers see
			// DW_FWUP_STATUS_NONE_PRG.
			this.updateInfoStatus = FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG;
		}

		/// 
		/// シングルトンパターンのために、実装
		///   
		/// The sole ActionInfoFirmware instance.

		public static ActionInfoFirmware Instance
		{
			// The object is created on first read and every later read returns that same object,
			// which is why ActionInfoFirmware.Instance inside this class refers to this.
			get
			{
				if (instance == null)
				{
					instance = new ActionInfoFirmware();
				}
				return (instance);
			}
		}

		/// 
		/// 情報の初期化
		/// 
		/// チェック対象のプロダクトNo
		public Boolean Init(String FirmwareUpdateProductNo)
		{
			// The result comes straight from InitFirmwareUpdate, with the product number passed
			// through unchanged.
			return (InitFirmwareUpdate(FirmwareUpdateProductNo));
		}


		/// 
		/// プログラム更新情報の初期化
		/// 
		/// ステータス
		public void InitProgramDownloadInfo(FIRMWARE_STATUS status)
		{
			// Clears exactly the fields SetDownloadInfo writes; a GetFwupDownloadInfo call before
			// the next SetDownloadInfo then returns a null URL with dataSize 0, since
			// Convert.ToUInt32 turns a null string into 0.
			this.downloadSoftwareVersion = null;
			this.downloadRequireVersion = null;
			this.downloadUrl = null;
			this.downloadVersionTitle = null;
			this.downloadInfoUrl = null;
			this.downloadSize = null;

			this.updateInfoStatus = status;
		}

		/// 
		/// プログラムバージョンの初期化
		/// 
		/// ステータス
		public void InitFirmwareVersionInfo(FIRMWARE_STATUS status)
		{
			// Only the old parameter URL and size are cleared here; the old ROM URL and size and
			// all timestamps are kept.
			this.oldPrmUrl = null;
			this.oldPrmSize = null;

			this.updateInfoStatus = status;
		}

		/// 
		/// プログラム更新情報の初期化
		/// 
		/// ステータス
		public void InitFirmwareInfo(FIRMWARE_STATUS status)
		{
			// Clears the new ROM, parameter and converter fields plus both backup times and the
			// new update time; newVersionTitle, newInfoUrl, newLatestVersion, newDownReqVersion,
			// newConverterReqMaxVersion and newFirmwareTransmitTime keep their values.
			this.newRomVersion = null;
			this.newRomUrl = null;
			this.newRomSize = null;
			this.newPrmUrl = null;
			this.newPrmSize = null;
			this.newConverterUrl = null;
			this.newConverterSize = null;
			this.newParamBackupTime = null;
			this.oldParamBackupTime = null;
			this.newFirmwareUpdateTime = null;

			this.updateInfoStatus = status;
		}

		/// 
		/// プリンタエラー状態の初期化
		/// 
		public void InitPrinterInfo()
		{
			// Clears model, firmware version and serial only; the IF firmware version, step
			// number, command type and the existing printerCondition are kept, so the condition
			// built for the old model stays until CreatePrinterCondition runs again.
			this.printerModelName = null;
			this.printerFwVersion = null;
			this.printerSerialNo = null;
		}


		/// 
		/// パラメータの設定
		/// 
		/// ソフトウェアバージョン
		/// 要求ロムバージョン
		/// ＵＲＬ
		/// バージョンアップタイトル
		/// 情報ページのＵＲＬ
		/// データ量
		public void SetDownloadInfo(String softwareVersion, String requireVersion, String updataUrl, String versionTitle, String infoUrl, String updataSize)
		{
			// Values are stored as given, without checks, and the status is not changed;
			// updataSize must be unsigned decimal text for GetFwupDownloadInfo to turn it into a
			// number.
			this.downloadSoftwareVersion = softwareVersion;
			this.downloadRequireVersion = requireVersion;
			this.downloadUrl = updataUrl;
			this.downloadVersionTitle = versionTitle;
			this.downloadInfoUrl = infoUrl;
			this.downloadSize = updataSize;
		}

		/// 
		/// プログラム情報の取得
		/// 
		/// 取得サイズ
		/// パラメータが設定されていない場合はNull
		/// 
		/// 
		public String GetFwupDownloadInfo(out Int64 dataSize)
		{
			string retString = null;
			dataSize = 0;

			// Built before the try so the entry log, the exit log in finally and the error report
			// all share one context.
			EllerenException ex = new EllerenException(classNamePrefix + ((String)StringTable.DecodeText1072()));

			try
			{
				// Entry and exit are logged at level 1; the exit log sits in finally so it is
				// written on every path, including after an error.
				ex.NtLogOut(1, (String)StringTable.DecodeText005());
				// The URL is taken before the size is parsed, so a size that fails to parse still
				// returns the URL, with dataSize left at 0.
				retString = downloadUrl;
				// For example "1048576" gives 1048576; null gives 0; "12ab" throws FormatException
				// and "-1" throws OverflowException, both handled by the general catch below.
				dataSize = Convert.ToUInt32(downloadSize);
			}
			catch (EllerenException handledEx)
			{
				// Exceptions already raised as EllerenException are reported in their own mode
				// instead of being wrapped in this method's exception.
				handledEx.NtOutwithMode();
			}
			catch (System.Exception unhandledEx)
			{
				// Other exceptions get their message attached and are shown in a dialog; the
				// method still returns normally, so callers never see the exception and must judge
				// success from the results.
				ex.SetParameter(unhandledEx.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (String)StringTable.DecodeText006());
			}
			return (retString);
		}


		/// 
		/// ファームウエア情報の取得
		/// 表示用
		/// 必要なファームウエアは必ずストリング型
		/// 
		public String[] GetFirmwareDownloadInfo()
		{
			String[] fwInfoString = null;
			int colCount = 0;

			EllerenException ex = new EllerenException(classNamePrefix + ((String)StringTable.DecodeText1022()));

			try
			{
				ex.NtLogOut(1, (String)StringTable.DecodeText005());

				// colCount advances once for each write, filling slots 0 to 2 in order: label,
				// version title, size text.
				fwInfoString = new String[DATA_CLOUMN_COUN];

				// The first slot picks one of four localized labels: when New_latestVersion
				// matches the table entry, the PrinterCondition IF flags choose among three;
				// otherwise the fourth is used. A null New_latestVersion throws here and the array
				// is returned with all slots null.
				if (newLatestVersion.CompareTo((String)StringTable.StringAt82Length2()) == 0)
				{

					// Needs CreatePrinterCondition to have run; with printerCondition still null
					// this throws, the general catch shows the dialog, and every slot stays null.
					if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
					{
						if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
						{
							fwInfoString[colCount++] = PropLocalize.propLiteral.getString((String)StringTable.DecodeText1032());
						}
						else
						{
							fwInfoString[colCount++] = PropLocalize.propLiteral.getString((String)StringTable.DecodeText1042());
						}
					}
					else
					{
						fwInfoString[colCount++] = PropLocalize.propLiteral.getString((String)StringTable.DecodeText1052());
					}
				}
				else
				{
					fwInfoString[colCount++] = PropLocalize.propLiteral.getString((String)StringTable.DecodeText1062());
				}

				// Taken as stored; InitFirmwareInfo does not clear it, so it can still hold a
				// title from an earlier run.
				fwInfoString[colCount++] = newVersionTitle;
				// The raw size text goes to GetSizeText for display; a null newRomSize after
				// InitFirmwareInfo is passed along as is.
				fwInfoString[colCount++] = this.GetSizeText(newRomSize);

			}
			catch (EllerenException handledEx)
			{
				handledEx.NtOutwithMode();
			}
			catch (System.Exception unhandledEx)
			{
				ex.SetParameter(unhandledEx.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (String)StringTable.DecodeText006());
			}

			// On success all three slots are filled; after an error the array comes back with the
			// slots written before the failure, or null if the failure came before the array was
			// allocated.
			return (fwInfoString);
		}


		/// 
		/// プリンタコンデショングクラスの作成
		/// 　EWS+対応
		/// 
		public void CreatePrinterCondition()
		{
			// The manager chooses the condition object from PrinterModelName, so that must be set
			// first; each call replaces the previous condition.
			AbConditionManager conditionManager	= new PrinterConditionManager();
			printerCondition										= conditionManager.create(PrinterModelName);
		}

		/// <summary>
		/// Each time getter passes the stored text through AddUpdateTime, which does the
		/// formatting; these getters store nothing.
		/// </summary>
		public String GetNewFWUpdateTime()
		{
			return (AddUpdateTime(New_firmwareUpdateTime));
		}

		public String GetNewFWTransmitTime()
		{
			return (AddUpdateTime(New_firmwareTransmitTime));
		}

		public String GetNewFWBackupTime()
		{
			return (AddUpdateTime(New_paramBackupTime));
		}

		public String GetOldFWBackupTime()
		{
			return (AddUpdateTime(Old_paramBackupTime));
		}

		/// <summary>
		/// Uses the current parameter transmit time (paramTransmitTime), not Old_paramTransmitTime.
		/// </summary>
		public String GetParamTransmitTime()
		{
			return (AddUpdateTime(paramTransmitTime));
		}

		/// <summary>
		/// Read-only; the only way to set it is CreatePrinterCondition.
		/// </summary>
		public AbCondition PrinterCondition
		{
			get
			{
				return (printerCondition);
			}
		}

		#region property

		/// 
		/// アップデート情報取得状態
		/// 
		public FIRMWARE_STATUS FirmwareUpdateInforStatus
		{
			set
			{
				this.updateInfoStatus = value;
			}
			get
			{
				return (this.updateInfoStatus);
			}
		}


		/// 
		/// ダウンロードソフトバージョン
		/// 
		public String fwupSoftwareVersion
		{
			set
			{
				this.downloadSoftwareVersion = value;
			}
			get
			{
				return (this.downloadSoftwareVersion);
			}
		}

		/// <summary>
		/// Setting an old ROM value is the only way to change it, and no reset in this class
		/// touches it.
		/// </summary>
		public String Old_romUrl
		{
			set
			{
				this.oldRomUrl = value;
			}
			get
			{
				return (this.oldRomUrl);
			}
		}

		public String Old_romSize
		{
			set
			{
				this.oldRomSize = value;
			}
			get
			{
				return (this.oldRomSize);
			}
		}

		public String Old_prmUrl
		{
			set
			{
				this.oldPrmUrl = value;
			}
			get
			{
				return (this.oldPrmUrl);
			}
		}

		public String Old_prmSize
		{
			set
			{
				this.oldPrmSize = value;
			}
			get
			{
				return (this.oldPrmSize);
			}
		}

		/// 
		/// ダウンロード要求ロムバージョン
		/// 
		public String New_romVersion
		{
			set
			{
				this.newRomVersion = value;
			}
			get
			{
				return (this.newRomVersion);
			}
		}

		public String ModelName
		{
			set
			{
				this.modelName = value;
			}
			get
			{
				return (this.modelName);
			}
		}

		/// 
		/// ダウンロードバージョンアップタイトル
		/// 
		public String New_versionTitle
		{
			set
			{
				this.newVersionTitle = value;
			}
			get
			{
				return (this.newVersionTitle);
			}
		}

		/// 
		/// ダウンロードROM URL
		/// 
		public String New_romUrl
		{
			set
			{
				this.newRomUrl = value;
			}
			get
			{
				return (this.newRomUrl);
			}
		}

		/// 
		/// ダウンロードROMサイズ
		/// 
		public String New_romSize
		{
			set
			{
				this.newRomSize = value;
			}
			get
			{
				return (this.newRomSize);
			}
		}

		/// 
		/// ダウンロードパラメータURL
		/// 
		public String New_prmUrl
		{
			set
			{
				this.newPrmUrl = value;
			}
			get
			{
				return (this.newPrmUrl);
			}
		}

		/// 
		/// ダウンロードパラメータサイズ
		/// 
		public String New_prmSize
		{
			set
			{
				this.newPrmSize = value;
			}
			get
			{
				return (this.newPrmSize);
			}
		}

		/// 
		/// ダウンロードコンバータURL
		/// 
		public String New_converterUrl
		{
			set
			{
				this.newConverterUrl = value;
			}
			get
			{
				return (this.newConverterUrl);
			}
		}

		/// 
		/// ダウンロードコンバータサイズ
		/// 
		public String New_converterSize
		{
			set
			{
				this.newConverterSize = value;
			}
			get
			{
				return (this.newConverterSize);
			}
		}

		/// 
		/// ダウンロードコンバータ要求マックスバージョン
		/// 
		public String New_converterReqMaxVersion
		{
			set
			{
				this.newConverterReqMaxVersion = value;
			}
			get
			{
				return (this.newConverterReqMaxVersion);
			}
		}

		/// 
		/// ダウンロード要求Downバージョン
		/// 
		public String New_DownReqVersion
		{
			set
			{
				this.newDownReqVersion = value;
			}
			get
			{
				return (this.newDownReqVersion);
			}
		}

		/// 
		/// 旧パラメータバックアップ時間（u-boot用）
		/// 
		public String Old_paramBackupTime
		{
			// Besides this setter, InitFirmwareInfo also resets this value to null.
			set
			{
				this.oldParamBackupTime = value;
			}
			get
			{
				return (this.oldParamBackupTime);
			}
		}

		/// 
		/// 旧パラメータ転送時間
		/// 
		public String Old_paramTransmitTime
		{
			set
			{
				this.oldParamTransmitTime = value;
			}
			get
			{
				return (this.oldParamTransmitTime);
			}
		}

		/// 
		/// 旧ROM転送時間
		/// 
		public String Old_firmwareTransmitTime
		{
			set
			{
				this.oldFirmwareTransmitTime = value;
			}
			get
			{
				return (this.oldFirmwareTransmitTime);
			}
		}

		/// 
		/// 旧ROM焼きこみ時間
		/// 
		public String Old_firmwareUpdateTime
		{
			set
			{
				this.oldFirmwareUpdateTime = value;
			}
			get
			{
				return (this.oldFirmwareUpdateTime);
			}
		}

		/// 
		/// 新パラメータバックアップ時間
		/// 
		public String New_paramBackupTime
		{
			set
			{
				this.newParamBackupTime = value;
			}
			get
			{
				return (this.newParamBackupTime);
			}
		}

		/// 
		/// 新ROM転送時間
		/// 
		public String New_firmwareTransmitTime
		{
			set
			{
				this.newFirmwareTransmitTime = value;
			}
			get
			{
				return (this.newFirmwareTransmitTime);
			}
		}

		/// 
		/// 新ROM焼きこみ時間
		/// 
		public String New_firmwareUpdateTime
		{
			set
			{
				this.newFirmwareUpdateTime = value;
			}
			get
			{
				return (this.newFirmwareUpdateTime);
			}
		}

		/// 
		/// ダウンロードバージョンアップ情報ページのURL
		/// 
		public String New_infoUrl
		{
			set
			{
				this.newInfoUrl = value;
			}
			get
			{
				return (this.newInfoUrl);
			}
		}


		/// 
		/// ダウンロード最新バージョン情報ページのURL
		/// 
		public String New_latestVersion
		{
			// GetFirmwareDownloadInfo compares this value against a table entry to choose the
			// first display label, so it must be set before that call.
			set
			{
				this.newLatestVersion = value;
			}
			get
			{
				return (this.newLatestVersion);
			}
		}


		/// 
		/// プリンタＦＷの最新確認番号
		/// 
		public int PrinterFW_StepNumber
		{
			set
			{
				this.printerFwStepNumber = value;
			}
			get
			{
				return (this.printerFwStepNumber);
			}
		}

		/// 
		/// Ｉ／ＦユニットＦＷバージョン
		/// 
		public String PrinterIFFW_Version
		{
			set
			{
				this.printerIfFwVersion = value;
			}
			get
			{
				return (this.printerIfFwVersion);
			}
		}


		/// 
		/// モデル名
		/// 
		public String PrinterModelName
		{
			// Setting a new model does not rebuild printerCondition; call CreatePrinterCondition
			// afterwards to match.
			set
			{
				this.printerModelName = value;
			}
			get
			{
				return (this.printerModelName);
			}
		}


		/// 
		/// プリンタＦＷバージョン
		/// 
		public String PrinterFWVersion
		{
			set
			{
				this.printerFwVersion = value;
			}
			get
			{
				return (this.printerFwVersion);
			}
		}


		/// 
		/// ＭＲＬコマンドタイプ
		/// 
		public String MrlComandType
		{
			set
			{
				this.mrlComandType = value;
			}
			get
			{
				return (this.mrlComandType);
			}
		}


		/// 
		/// プリンタシリアルNo
		/// 
		public String PrinterSerialNo
		{
			set
			{
				this.printerSerialNo = value;
			}
			get
			{
				return (this.printerSerialNo);
			}
		}


		/// 
		/// ロケール
		/// 
		public String LocaleID
		{
			set
			{
				this.localeId = value;
			}
			get
			{
				return (this.localeId);
			}
		}

		/// 
		/// 機種
		/// 
		public String productNo
		{
			set
			{
				this.productNumber = value;
			}
			get
			{
				return (this.productNumber);
			}
		}


		/// 
		/// 今回転送しているファームバージョン
		/// 
		public String fwupVersion
		{
			set
			{
				this.transferFwVersion = value;
			}
			get
			{
				return (this.transferFwVersion);
			}
		}


		/// 
		/// メインファームの種別
		/// 
		public String mainfirmwareKind
		{
			// Starts from the constructor's table value and changes only through this setter.
			set
			{
				this.mainFwKind = value;
			}
			get
			{
				return (this.mainFwKind);
			}
		}


		/// 
		/// ２次ファームの種別
		/// 
		public String secondfirmwareKind
		{
			set
			{
				this.secondFwKind = value;
			}
			get
			{
				return (this.secondFwKind);
			}
		}


		/// 
		/// ファームＤｏｗｎ状態
		/// 
		public String firmwareIndex
		{
			set
			{
				this.fwIndex = value;
			}
			get
			{
				return (this.fwIndex);
			}
		}


		/// 
		/// プログレスに表示するファーム全体の情報
		/// 
		public int NowProgressAll
		{
			// Looks like an instance property but writes a static field, and its starting value is
			// 15 rather than 0.
			set
			{
				ActionInfoFirmware.nowProgressAll = value;
			}
			get
			{
				return (ActionInfoFirmware.nowProgressAll);
			}
		}


		/// 
		/// 現プリンタのＦＷは最新完成かどうかの情報を保持させる
		/// 
		public Boolean IsLatestFWVersion
		{
			set
			{
				ActionInfoFirmware.latestFwVersionFlag = value;
			}
			get
			{
				return (ActionInfoFirmware.latestFwVersionFlag);
			}
		}

		/// 
		/// 現プリンタのＦＷは特例のＦＷがアップデートかｙであるか否か
		/// 
		public Boolean IsSpecialFWVersion
		{
			set
			{
				ActionInfoFirmware.specialFwVersionFlag = value;
			}
			get
			{
				return (ActionInfoFirmware.specialFwVersionFlag);
			}
		}

		public String paramTransmitTime
		{
			set
			{
				this.currentParamTransmitTime = value;
			}
			get
			{
				return (this.currentParamTransmitTime);
			}
		}

		
		/// 
		/// プログレス表示文言種別
		/// 
		public PROGRESS_WORD ProgressWordID
		{
			set
			{
				ActionInfoFirmware.progressWord = value;
			}
			get
			{
				return (ActionInfoFirmware.progressWord);
			}
		}

		/// 
		/// ファームアップデート進行確認用フラグ
		/// 
		public Boolean IsAlreadySendFW
		{
			// Static and only changed here; nothing in this class clears it between runs.
			set
			{
				ActionInfoFirmware.alreadySendFlag = value;
			}
			get
			{
				return (ActionInfoFirmware.alreadySendFlag);
			}
		}

		public String InstallFolderPath
		{
			set
			{
				ActionInfoFirmware.installFolder = value;
			}
			get
			{
				return (ActionInfoFirmware.installFolder);
			}
		}
		
		/// 
		/// Undo用iniファイルパス
		/// 
		public String UndoInfoFileFullPath
		{
			// Stores the given path without checking it; it stays null until it is set.
			set
			{
				ActionInfoFirmware.undoInfoFilePath = value;
			}
			get
			{
				return (ActionInfoFirmware.undoInfoFilePath);
			}
		}

		#endregion
	}

}
