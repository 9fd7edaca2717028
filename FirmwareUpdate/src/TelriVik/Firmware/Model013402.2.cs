/*
 * Per-model settings for another printer model. SetCondition is identical to Model013304's, so
 * this model differs only in the text passed to InitializeCondition and in any conditionCode that
 * follows from it. It marks a two-button power switch, appends conditionCode to each
 * FileResourceCtrl image base name, and sets the resource keys for the power-switch messages.
 */
using TelriVik.Firmware;
using FirmwareUpdate;

/// <summary>
/// 機種依存
/// 機種依存の定数定義クラス 
/// </summary>
namespace TelriVik.Firmware
{
    public class Model013402 : AbCondition
    {
        public Model013402(string modelName)
        {
            InitializeCondition(modelName, StringTable.StringAt5742Length12());

        }

        public override void SetCondition()
        {
            IsSwichButton_2Type = true;
            PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + StringTable.DecodeText119() + conditionCode;
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode; //'エラー情報画面再起動１グループに表示する画像
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;//'エラー情報画面ファーム異常グループに表示する画像
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode; //'エラー情報画面確認後ファームアップグループに表示する画像

            	//'電源スイッチの状態メッセージのリソースキー
		localizeKeyPowerSwitchtypeON = StringTable.DecodeText235(); 
		localizeKeyPowerSwitchtypeOFF = StringTable.DecodeText236(); 
		//'電源スイッチのボタン下のメッセージキー 
		localizeKeyPowerSwitch = StringTable.DecodeText237();
        }
    }
}
