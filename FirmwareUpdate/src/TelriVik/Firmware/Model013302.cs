/*
 * Sets the same values as Model013301 for another model name. The constructor hands the name and
 * StringTable.GetText149 to InitializeCondition. SetCondition then turns on IsSwichButton_2Type, builds
 * the switch image and error-page names from conditionCode, and assigns the three power-switch
 * text keys.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model013302 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model013302(string modelName)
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
            // The switch image name is the switch prefix, then a StringTable segment, then
            // conditionCode. If conditionCode is null, the name ends after the segment, since null
            // concatenates as an empty string.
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
