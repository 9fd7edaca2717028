/*
 * Configures one model's error-information pages and also turns on IsEnterButton_AutoRestart. The
 * constructor passes the model name and StringTable.GetText154 to InitializeCondition. SetCondition
 * sets the three page names from conditionCode before setting the flag.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model050201 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model050201(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText154());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Besides the three page names built from conditionCode, this model sets
        /// IsEnterButton_AutoRestart to true. Models such as Model040201 leave that flag as it is.
        /// </summary>
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;

            // Ⅰ－４．その他
            IsEnterButton_AutoRestart = true;

        }
    }
}
