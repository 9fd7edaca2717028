/*
 * Applies the two-type power-switch settings for one model. The constructor registers the model
 * name and StringTable.GetText149 via InitializeCondition. SetCondition then fills the flag, the switch
 * image, the three error-information pages and the ON, OFF and general power-switch text keys, all
 * in inherited members.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model013303 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model013303(string modelName)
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
            // Appending conditionCode after the shared StringTable segment makes this image name
            // match the condition code that also ends each error-page name below.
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
