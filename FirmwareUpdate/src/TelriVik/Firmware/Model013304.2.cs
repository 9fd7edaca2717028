/*
 * Holds per-model settings for one printer model. The constructor passes the model name and a
 * fixed text to InitializeCondition. SetCondition marks the power switch as the two-button type
 * and derives each image resource name by appending conditionCode to a FileResourceCtrl base name.
 * It also fixes the resource keys that RestartWizardController.preProcessing reads for the
 * power-switch messages.
 */
using TelriVik.Firmware;
using FirmwareUpdate;

/// <summary>
/// 機種依存
/// 機種依存の定数定義クラス 
/// </summary>
namespace TelriVik.Firmware
{
    public class Model013304 : AbCondition
    {

        public Model013304(string modelName)
        {
            InitializeCondition(modelName, StringTable.DecodeText238());

        }

        public override void SetCondition()
        {
            IsSwichButton_2Type = true;
            // Depends on conditionCode already being set, presumably by InitializeCondition.
            PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + StringTable.DecodeText119() + conditionCode;
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode; //'エラー情報画面再起動１グループに表示する画像
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode; //'エラー情報画面ファーム異常グループに表示する画像
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode; //'エラー情報画面確認後ファームアップグループに表示する画像

            //	'電源スイッチの状態メッセージのリソースキー
            localizeKeyPowerSwitchtypeON = StringTable.DecodeText235();
            localizeKeyPowerSwitchtypeOFF = StringTable.DecodeText236();
            //	'電源スイッチのボタン下のメッセージキー
            localizeKeyPowerSwitch = StringTable.DecodeText237();

        }
    }
}
