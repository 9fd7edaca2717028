/*
 * Supplies the condition for a model with a two-type power switch: SetCondition sets the switch
 * flag, builds the switch image and error page names from conditionCode, and sets three localize
 * keys from StringTable texts. The assignments do not depend on each other, so their order does
 * not matter.
 */
using System;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 条件クラス。
    /// </summary>
    public class Model013402 : AbCondition
    {
        #region Public メソッド

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public Model013402(String modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText147());
        }

        /// <summary>
        /// 条件を設定する。
        /// </summary>
        public override void SetCondition()
        {
            // "013402" のパターン条件
            this.IsSwichButton_2Type = true;

            // Unlike the error pages, the switch image name puts a StringTable segment between the
            // image prefix and conditionCode.
            this.PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + (string)StringTable.DecodeSegment063() + this.conditionCode;
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
            // The three localize keys come straight from StringTable and are not built from
            // conditionCode.
            this.localizeKeyPowerSwitchtypeON = (string)StringTable.GetText144();
            this.localizeKeyPowerSwitchtypeOFF = (string)StringTable.GetText145();
            this.localizeKeyPowerSwitch = (string)StringTable.GetText146();
        }
        #endregion
    }
}
