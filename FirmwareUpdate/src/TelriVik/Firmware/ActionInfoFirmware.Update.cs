/*
 * The rest of ActionInfoFirmware that its callers use: the start-up initialization behind Init, the
 * display forms of the ROM size and of the times the web service reports, the printer picked on the
 * silent-mode notice, and the names and localize keys of the device manager dialog.
 */
using System;
using RenteLio.ComConst;
using RenteLio.Properties;

namespace TelriVik.Firmware
{
	public partial class ActionInfoFirmware
	{
		/// 
		/// 通知画面で選択されたファームウェア
		/// 
		public PropFW SelctedNtifyFW;

		/// 
		/// 機器管理画面の名前と文言キー
		/// 
		public String propfrmDevManager = "DeviceManager";
		public String strFormTitle = "DeviceManager_Title";
		public String strOK = "btnOK";
		public String strCancel = "btnCancel";
		public String strRefresh = "btnRefresh";
		public String strRegDevice = "DeviceManager_RegDevice";
		public String strFirmWareList = "DeviceManager_FirmwareList";
		public String strFirmupChekbox = "DeviceManager_FirmupCheck";
		public String strModel = "DeviceManager_Model";
		public String strFcSerialNumber = "DeviceManager_SerialNumber";
		public String strFwVersion = "DeviceManager_FWVersion";
		public String strNodeLabel = "DeviceManager_Node";
		public String strRefreshImg = "Refresh.png";
		public String strNoErrThrow = "End <---";
		public String strAnlParameter = "Device parameter is invalid.";
		public String strRefreshEvent = "(RefreshEvent)";
		public String strSyncDevice2FW = "(SyncDevice2FW)";
		public String strAddFWProperties = "(AddFWProperties)";
		public String strUpdateFWProperties = "(UpdateFWProperties)";
		public String strSaveProperties = "(SaveProperties)";
		public String strGetDevice = "(GetDevice)";
		public String strGetDeviceList = "(GetDeviceList)";
		public String strGetStringArray = "(GetStringArray)";
		public String strClosedEvent = "(ClosedEvent)";

		/// 
		/// ファームウェア更新情報の初期化
		/// 
		/// チェック対象のプロダクトNo（nullなら既定のプロダクトNo）と、このプログラムのバージョン
		private Boolean InitFirmwareUpdate(String FirmwareUpdateProductNo)
		{
			InitProgramDownloadInfo(FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG);
			InitFirmwareInfo(FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG);
			InitPrinterInfo();
			this.productNumber = (FirmwareUpdateProductNo != null) ? FirmwareUpdateProductNo : AbComConst.FIRMWARE_UPDATE_PRODUCT_NO;
			this.transferFwVersion = typeof(ActionInfoFirmware).Assembly.GetName().Version.ToString();
			return (true);
		}

		/// 
		/// ROMサイズ（byte）の表示用文字列（KB、切り上げ）
		/// 
		private String GetSizeText(String size)
		{
			return (String.Format("{0:#,0} KB", (Convert.ToInt64(size) + 1023) / 1024));
		}

		/// 
		/// 所要時間の表示用文字列（未設定なら空）
		/// 
		private String AddUpdateTime(String time)
		{
			return ((time == null) ? "" : time);
		}
	}
}
