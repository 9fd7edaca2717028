/*
 * Supplies one model's error-information pages. The constructor registers the model name with
 * StringTable.GetText157 through InitializeCondition. SetCondition sets the three restart and
 * confirmation page names and nothing else.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model020501 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model020501(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText157());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Each name joins a FileResourceCtrl prefix with conditionCode. A null conditionCode
        /// leaves just the prefix, since null concatenates as empty.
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
