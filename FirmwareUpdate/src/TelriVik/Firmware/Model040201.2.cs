/*
 * Sets only the three error-info page names, each a FileResourceCtrl prefix followed by
 * conditionCode. IsSwichButton_2Type, PropPowerSwitch and the switch localization keys keep
 * whatever values the base class gives them.
 */
using SolmeBex;
using RenteLio.EllerenExcept;
using TelriVik.Firmware;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 負荷に応じたセットアップ条件指定クラス
    /// </summary>
    public class Model040201 : AbCondition
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelName">モデル名</param>
        public Model040201(string modelName)
        {
            // Passes DecodeText0352, whereas the power-switch models pass DecodeText238.
            InitializeCondition(modelName, StringTable.DecodeText0352());
        }

        /// <summary>
        /// 条件設定
        /// </summary>
        public override void SetCondition()
        {
            // プリンタ再始動案内文言
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;

            // 上書き更新案内
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;

            // プリンタ再始動案内文言
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;
        }
    }
}
