/*
 * Supplies the update condition for one model: the constructor passes the model name and a
 * StringTable text to AbCondition, and SetCondition builds the three error page names by joining
 * fixed FileResourceCtrl prefixes to conditionCode.
 */
using System;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 条件クラス。
    /// </summary>
    public class Model060401 : AbCondition
    {
        #region Public メソッド

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public Model060401(String modelName)
        {
            InitializeCondition(modelName, (string)StringTable.TextAt840Of12());
        }

        /// <summary>
        /// 条件を設定する。
        /// </summary>
        public override void SetCondition()
        {
            // "060401" のパターン条件
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            // Each page name is a prefix constant followed by conditionCode, so the three names
            // differ only by their prefix.
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }
        #endregion
    }
}
