/*
 * Configures one model with the two-type power switch. The constructor registers the model name
 * with StringTable.GetText147 through InitializeCondition. SetCondition then sets the flag, a
 * conditionCode-based switch image, the three error-information pages and the three power-switch
 * text keys.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model123401 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model123401(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText147());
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
            // The image name follows the per-code form: switch prefix + StringTable segment +
            // conditionCode. The page names below end with the same code, so the image and pages
            // stay matched for each condition code.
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
