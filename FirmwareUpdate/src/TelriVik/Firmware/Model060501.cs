/*
 * Supplies the update condition for another model in the same way: the constructor hands the model
 * name and a StringTable text to AbCondition, and SetCondition sets the restart and confirm-update
 * error page names from conditionCode.
 */
using System;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 条件クラス。
    /// </summary>
    public class Model060501 : AbCondition
    {
        #region Public メソッド

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public Model060501(String modelName)
        {
            InitializeCondition(modelName, (string)StringTable.TextAt22006Of12());
        }

        /// <summary>
        /// 条件を設定する。
        /// </summary>
        public override void SetCondition()
        {
            // "060501" のパターン条件
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            // For a conditionCode C, this yields FILE_NAME_ERRORINFO_CONFIRMUPDATE followed by C,
            // with no separator added between them.
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }
        #endregion
    }
}
