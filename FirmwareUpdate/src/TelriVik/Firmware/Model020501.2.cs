/*
 * Defines one printer model's condition. The constructor passes the model name and a fixed
 * condition code to InitializeCondition. SetCondition then builds three error info page names by
 * appending that code to shared base names.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model020501 : AbCondition
    {
        public Model020501(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.StringAt9994Length12());
        }
        /// <summary>
        /// 設定
        /// </summary>
        public override void SetCondition()
        {
            // Of the model classes shown, this is the only one that sets no power switch image or
            // switch keys.
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;
        }
    }
}
