/*
 * Sets the restart and update constraints for one device model. The constructor hands the model
 * name and this model's type constant to InitializeCondition. SetCondition then derives three
 * error-information page keys by appending base.conditionCode to the shared file-name prefixes. No
 * power-switch image, switch flag or switch localization keys are set here, so those base members
 * keep whatever the base class holds.
 */
using SolmeBex;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.Config;
using RenteLio.parser;


namespace TelriVik.Firmware
{
    /// \~Japanese
    /// <summary>
    /// 制約クラス
    /// </summary>
    /// 
    //////////////////////////////////////////////
    ///機種別　制約クラスの追加方法
    ///
    ///以下のフォルダに　機種名のフォルダを作成し　固有の制約クラスに置いてください。
    ///
    ///TelriVik　-　conditionFirmware
    ///
    /////////////////////////////////////////////
    ///
    /////////////////////////////////////////////
    ///　制約情報の書き換えについて
    ///  特に制約はありません。
    ///
    /////////////////////////////////////////////
    ///
    public class Model010301 : AbCondition
    {
        #region コンストラクタ
        /// \~Japanese
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelName">
        /// <para>モデル名 [例) MPC6000]</para>
        /// </param>
        /// <exception cref="RenteLio.EllerenExcept.EllerenException"> プロパティファイルの入力チェックエラー発生時</exception>
        public Model010301(string modelName)
        {
            //初期設定を行なう
            base.InitializeCondition(modelName, Constants.MODEL_010301_EW_MODELTYPE );
        }
        #endregion

        public override void SetCondition()
        {
                        // All three keys end with the same conditionCode, so the restart,
                        // confirmation and second-restart error pages resolve to one suffix for
                        // this model.
                        base.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + base.conditionCode;
            base.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + base.conditionCode;
            base.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + base.conditionCode;
        }
    }
}
