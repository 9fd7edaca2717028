/*
 * Sets one model's two-type switch flag and error pages. The constructor passes the model name and
 * StringTable.GetText143 to InitializeCondition. SetCondition turns on IsSwichButton_2Type and assigns
 * the three conditionCode-suffixed page names.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model125001 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model125001(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText143());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// This model sets IsSwichButton_2Type without assigning PropPowerSwitch or the
        /// power-switch text keys. Those members keep whatever values they already hold.
        /// </summary>
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            IsSwichButton_2Type = true;
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }
    }
}
