/*
 * Configures a two-type power-switch model. The constructor passes the model name and
 * StringTable.GetText149 to InitializeCondition. SetCondition sets IsSwichButton_2Type, a switch image
 * and three error-information pages that all depend on conditionCode, and then the ON, OFF and
 * general power-switch text keys.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model120301 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model120301(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText149());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            IsSwichButton_2Type = true;
            // The image name is the switch prefix, a StringTable segment and conditionCode, in
            // that order. This is the per-code form used by Model013301, not the fixed-text form
            // used by Model103001.
            PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + StringTable.DecodeSegment063() + conditionCode;

            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;

            // Ⅰ－３．補足説明
            // Ⅰ－３－１．電源ボタン説明
            localizeKeyPowerSwitchtypeON = (string)StringTable.GetText144();
            localizeKeyPowerSwitchtypeOFF = (string)StringTable.GetText145();
            localizeKeyPowerSwitch = (string)StringTable.GetText146();
        }
    }
}
