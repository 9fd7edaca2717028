/*
 * Gives one model a two-type power switch with a fixed image. The constructor registers the name
 * with StringTable.GetText149 through InitializeCondition. SetCondition sets IsSwichButton_2Type, the
 * image name, three error pages from conditionCode and three power-switch text keys.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model103002 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model103002(string modelName)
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
            // The image name has no conditionCode suffix. It is the switch prefix joined with a
            // constant StringTable text, so it is the same for every condition code of this model,
            // unlike the error-page names below.
            PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + StringTable.GetText150();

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
