/*
 * Picks the localized message file for the current language and passes it to the base class as the
 * localize ID. The constructor reads the base file name from ActionInfo, calls getLang, then
 * getLocalizeFileName, and hands the result to setLocalizeID. getLang must run first because the
 * lookup reads propLang and propTwoLang. The lookup tries the full-language file, then the
 * propTwoLang file, then the unsuffixed file, and returns null instead of throwing when none
 * exists.
 */
using System;
using RenteLio.ActionInfo;

namespace RenteLio.Localize
{
	/// <summary>
	/// メッセージ文字列のローカライズを行うクラス.
	/// </summary>
	/// <remarks>
	/// ローカルIDと言語からローカライズしたメッセージ文字列を取得する。<br />
	/// ローカライズを行うと、ローカルID、言語などがセットされる。<br />
	/// ローカライズ情報はAbStrLocalizerから継承したクラス独自で持っている。<br />
	/// 他クラスで、クラスの持つ独自メンバにアクセスするために、<br />
	/// AbStrLocalizerのメンバを参照で持つようにしている。<br />
	/// </remarks>
    public class MsgLocalizer :
        AbStrLocalizer
    {
        #region private member variable implementation

        /// <summary>
        /// Base name shared by all three candidate paths; it is set once in the constructor, before
        /// the lookup runs.
        /// </summary>
        private String m_strFilename; // ローカライズファイル名は継承クラスにて実装

        #endregion

        #region constructor implementation

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public MsgLocalizer()
        {
            this.m_strFilename = ActionInfoConst.localizeFileName; // ファイル名設定
            getLang();
            // ファイル名
            string localizeFileName = getLocalizeFileName();
            // LocalizeIdにセットする
            setLocalizeID(localizeFileName);
        }

        #endregion

        #region public method implementation

        /// <summary>
        /// ローカライズファイル名を取得する.
        /// </summary>
        /// <returns>ローカライズファイル名</returns>
        /// <remarks>
        /// languageフォルダからローカライズファイルを探し、<br />
        /// ローカライズファイルを決定する。<br />
        /// ローカライズ情報設定に使用する。<br />
        /// 見つからなかった場合、使用していた言語を使って<br />
        /// ローカライズできるファイルを選ぶ。<br />
        /// </remarks>
        protected override String getLocalizeFileName()
        {
            String ImportFilePath = "";
            String errMessage = "";

            // 戻り値
            String redirectFile = null;

            // localizeファイルのパス
            String path = getLocalizeFolderPath();
            // The throw for a missing file is caught by the catch below, so any failure ends as a
            // console message and a null result.
            try
            {
                // 切替指定ファイル"a_whole_ja.lang"を読み込む
                ImportFilePath = path + ActionInfoConst.languageFolderName + this.m_strFilename + "_" + this.propLang + ActionInfoConst.languageFileType;
                if (System.IO.File.Exists(ImportFilePath))
                {
                    // 指定されている言語リソースファイルが存在した場合はそれを使用する
                    redirectFile = ImportFilePath;
                }
                else
                {
                    // Reached only when the propLang file is absent; builds the same path with
                    // propTwoLang in place of propLang.
                    ImportFilePath = path + ActionInfoConst.languageFolderName + this.m_strFilename + "_" + this.propTwoLang + ActionInfoConst.languageFileType;
                    if (System.IO.File.Exists(ImportFilePath))
                    {
                        // 指定されている言語リソースファイルが存在した場合はそれを使用する
                        redirectFile = ImportFilePath;
                    }
                    else
                    {
                        // 指定されている言語リソースファイルが存在しない
                        // 言語リソースファイルが存在していない
                        ImportFilePath = path + ActionInfoConst.languageFolderName + this.m_strFilename + ActionInfoConst.languageFileType;
                        // Last resort is the file with no language suffix, so a base message file
                        // alone is enough for any language.
                        if (System.IO.File.Exists(ImportFilePath))
                        {
                            redirectFile = ImportFilePath;
                        }
                        else
                        {
                            errMessage = String.Format(ActionInfoConst.error1_0081, new object[] { System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Namespace, this.m_strFilename});
                            throw new System.Exception(errMessage);
                        }
                    }
                }
            }
            catch (Exception e) // 読込に失敗しても続行する
            {
                Console.WriteLine(ActionInfoConst.error1_0082 + e.Message + ActionInfoConst.error1_0083);
                // setLocalizeID receives null when no candidate file exists or when building a
                // path fails.
                redirectFile = null;
            }

            return redirectFile;
        }

        #endregion
    }
}
