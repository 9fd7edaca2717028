/*
 * Holds the error-page setup for one model. The constructor hands the model name and
 * StringTable.GetText155 to InitializeCondition. SetCondition builds the three error-information page
 * names from FileResourceCtrl prefixes and conditionCode.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model040201 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model040201(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText155());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// A null conditionCode gives names equal to the bare prefixes, because string
        /// concatenation treats null as empty.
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
