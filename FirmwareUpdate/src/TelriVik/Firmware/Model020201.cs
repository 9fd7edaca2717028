/*
 * Defines one entry in the per-model table. Its constructor passes the model name and a fixed code
 * to InitializeCondition. SetCondition then forms three error-info page names by appending
 * conditionCode to base names from FileResourceCtrl.
 */
namespace TelriVik.Firmware
{
    /// <summary>
    /// 各モデルの対応表
    /// </summary>
    public class Model020201 : AbCondition
    {

        //--------------------------------------------------------------------
        // コンストラクタ、デストラクタ

        #region コンストラクタ、デストラクタ


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelName"></param>
        public Model020201(string modelName)
        {
            InitializeCondition(modelName, (string)FirmwareUpdate.StringTable.StringAt3720Length12());
        }
        #endregion
        //--------------------------------------------------------------------
        // アクセス

        #region アクセス

        /// <summary>
        /// 判定条件に必要な情報の追加関数
        /// </summary>
        public override void SetCondition()
        {


            /*初期化データの格納*/
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            // Each name is a FileResourceCtrl base name with conditionCode appended directly, so
            // the three pages for one condition differ only in that base name.
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;


        }

        #endregion
    }
}
