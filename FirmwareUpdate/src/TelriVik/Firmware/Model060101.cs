/*
 * Sets one model's restart and confirmation page names. The constructor registers the model name
 * with StringTable.GetText153 through InitializeCondition. SetCondition assigns the three
 * error-information pages and no other settings.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model060101 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model060101(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText153());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Each page name is a FileResourceCtrl prefix followed by conditionCode. With a null code,
        /// the name is just the prefix.
        /// </summary>
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }

    }
}
