/*
 * Model060501 passes the model name and a StringTable string to InitializeCondition, and
 * SetCondition builds three error-info page names by appending the inherited conditionCode to
 * FileResourceCtrl name prefixes.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model060501 : AbCondition
    {
        public Model060501(string modelName)
        {
            InitializeCondition(modelName, StringTable.DecodeText260());
        }

        public override void SetCondition()
        {
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;
        }
    }
}
