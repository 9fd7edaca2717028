/*
 * Sets one model's error-information pages. The constructor passes the model name and
 * StringTable.GetText148 to InitializeCondition. SetCondition assigns the three restart and
 * confirmation page names, each a FileResourceCtrl prefix followed by conditionCode.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model120501 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model120501(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText148());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Only the three page names are set here. Switch flags, images and text keys keep their
        /// existing values.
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
