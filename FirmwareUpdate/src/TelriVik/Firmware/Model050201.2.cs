/*
 * Sets up the update conditions for one printer model. The constructor hands the model name and a
 * fixed table string to InitializeCondition. SetCondition then derives three error-page names and
 * turns on IsEnterButton_AutoRestart.
 */
namespace TelriVik.Firmware {
    
    
    /// <summary>
    /// <para>ファームアップを安全に完了する為に、アップデートの必要な条件を作成</para>
    /// <para>SYSTEMBUSY(0x80000004)発生の為、再起動を促す文言を追加した Modelへ変更</para>
    /// </summary>
    public class Model050201 : AbCondition {
        
        /// <summary>
        /// modelNameの機種のファームルールを作成する
        /// <param name="modelName">機種名</param>
        /// </summary>
        public Model050201(string modelName) {
            this.InitializeCondition(modelName, global::FirmwareUpdate.StringTable.StringAt15612Length12());
        }
        
        /// <summary>
        /// <para>ファームアップを安全に完了する為に、アップデートの必要な条件</para>
        /// <para>エラー情報ページ名は、ファイル名とconditionCodeの組み合わせで作成されます</para>
        /// </summary>
        public override void SetCondition() {
            // Each name is a FileResourceCtrl constant followed by conditionCode, so conditionCode
            // must be set before this runs; a null code concatenates as empty and leaves only the
            // bare constant.
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
            this.IsEnterButton_AutoRestart = true;
        }
    }
}
