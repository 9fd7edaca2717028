/*
 * Condition set for Model103001. The constructor passes the given model name and a string-table
 * value to InitializeCondition. SetCondition fills the inherited power-switch settings,
 * localization keys and error-page names.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Model103001に対する条件
    /// </summary>
    public class Model103001 : AbCondition
    {
        public Model103001(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.DecodeText238());
        }

        public override void SetCondition()
        {
            // The power switch image name is the shared switch base name plus a string-table
            // suffix.
            IsSwichButton_2Type = true;                                                                   //ボタンタイプ
            PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + (string)StringTable.DecodeText234(); //電源SW画像
            localizeKeyPowerSwitchtypeON = (string)StringTable.DecodeText235();                           //電源SWタイプON用のローカライズキー
            localizeKeyPowerSwitchtypeOFF = (string)StringTable.DecodeText236();                          //電源SWタイプOFF用のローカライズキー
            localizeKeyPowerSwitch = (string)StringTable.DecodeText237();                                 //電源SWボタンのテキスト用のローカライズキー
            // Each error information page name is a base file name with the inherited
            // conditionCode appended, so the three pages follow the same naming rule.
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;                //電源再起動要求(更新準備)のエラー文言のページ名
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;      //更新要件確認エラー文言のページ名
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;                //電源再起動要求のエラー文言のページ名
        }
    }
}
