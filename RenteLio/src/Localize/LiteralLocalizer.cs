/*
 * Finds the resource file for localizing the strings of the class named by XmlParams.strClassName
 * and passes its path to setLocalizeID. The constructor first calls getLang, then
 * getLocalizeFileName, which tries the name suffixed with propLang, then with propTwoLang, then
 * with no language suffix. It returns the first of these that exists. When none exists, the
 * failure is written to the console and setLocalizeID receives null.
 */
using System;
using System.Reflection;
using System.IO;

using RenteLio.XmlParam;

namespace RenteLio.Localize
{
    /// <summary>
    /// リソースの取得および文字列ローカライズを行うクラス。
    /// </summary>
    public class LiteralLocalizer : AbStrLocalizer
    {
        /// <summary>
        /// クラス名
        /// </summary>
        private string classname;

        #region コンストラクタ
       
        /// <summary>
        /// 初期化処理。
        /// 処理対象となる実行アセンブリファイルの設定を行うとともに、ローカライズを行うためのリソースの
        /// パスを取得します。
        /// </summary>
        public LiteralLocalizer()
        {
            this.classname = XmlParams.getInstance().strClassName;
            // getLang must run before getLocalizeFileName, because the path built there uses propLang
            // and propTwoLang.
            getLang();
            string str = getLocalizeFileName();
            setLocalizeID(str);
        }

        #endregion


        protected override string getLocalizeFileName()
        {


            String LocalizeID = null;
            String errMsg = null;
            String strFolderName = getLocalizeFolderPath();
            String rtnPath = null;
            try
            {
                // Each name joins the folder, FOLDER_SLASH, the class name, FOLDER_LANGR, the
                // language and RES_EXET, so the candidates differ only in their language part.
                LocalizeID = strFolderName + XmlParams.getInstance().FOLDER_SLASH + this.classname + XmlParams.getInstance().FOLDER_LANGR + this.propLang + XmlParams.getInstance().RES_EXET;
                // フォルダ(1Level)チェック
                if (!File.Exists(LocalizeID))
                {
                    LocalizeID = strFolderName + XmlParams.getInstance().FOLDER_SLASH + this.classname + XmlParams.getInstance().FOLDER_LANGR + this.propTwoLang + XmlParams.getInstance().RES_EXET;
                    // フォルダ(2Level)チェック、
                    if (!File.Exists(LocalizeID))
                    {
                        LocalizeID = strFolderName + XmlParams.getInstance().FOLDER_SLASH + this.classname + XmlParams.getInstance().RES_EXET;
                        // 固有ロケールファイルチェック
                        if (!File.Exists(LocalizeID))
                        {
                            // 固有ロケールファイルが存在しない時
                            errMsg = String.Format(XmlParams.getInstance().ERRLOC_CHECKERR, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, XmlParams.getInstance().ERRLOC_TARGET, this.classname);
                            // This is thrown only to reach the catch below, which prints the
                            // message and returns null instead of passing the exception on.
                            throw new Exception(errMsg);

                        }
                    }
                }
                rtnPath = LocalizeID;

            }
            catch (Exception ex)
            {
                // 例外が発生しました。(Exception = {0})
                Console.WriteLine(XmlParams.getInstance().EXP_RES_LOAD_ERR + ex.Message + XmlParams.getInstance().NEW_LINE);
                rtnPath = null;
            }

            return rtnPath;
        }
    }

}
