/*
 * Configures a model that uses the two-type power-switch layout. The constructor registers the
 * model name with StringTable.GetText149 through InitializeCondition. SetCondition then sets the switch
 * flag, the switch image name, the three error-information pages and the three power-switch text
 * keys.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model013301 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model013301(string modelName)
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
            // The image name joins three parts in order: the switch prefix, a StringTable segment
            // and conditionCode. So each condition code of this model gets its own image, and the
            // error-page names below end with the same code.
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
