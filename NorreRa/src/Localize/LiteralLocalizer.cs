/*
 * Finds the literal-string localization file for the current locale and registers its full path
 * with the AbStrLocalizer base. The constructor first takes the base file name from resources,
 * then calls getLang, then builds the path and passes it to setLocalizeID. The path search reads
 * m_locale_filename, propLang and propTwoLang, so it must run after both of the earlier steps.
 */
using NorreRa.Properties;
using System;
using System.IO;
using System.Reflection;

namespace NorreRa.Localize
{
    /// <summary>
    /// リテラル用ローカライザ
    /// </summary>
    public class LiteralLocalizer : AbStrLocalizer
    {
        /// <summary>
        /// リテラルローカライズファイル 名称のProperty読込
        /// （デフォルト値はPropertyファイルより読込みm_bak_locale_filename）
        /// </summary>
        private string m_locale_filename;


        // コンストラクタ（指定なし：デフォルト値m_bak_filename項目を使用する）
        public LiteralLocalizer() :base()    
        {
            // リテラルローカライズファイル 名称のProperty読込
            m_locale_filename = Resource.Properties.LocalizeFolder.bak_literal_filename;
            // ロケール言語取得
            getLang();
            // ローカライズファイル名取得
            string fullPath = todo_getLocalizeFullPath();
            // ローカライズファイル名を設定
            setLocalizeID(fullPath);
        }


        /// <summary>
        /// プロパティ(フルパス)
        /// </summary>
        protected override string todo_getLocalizeFullPath()
        {
            string rtnVal = null // return value

                    , Path = null                // フルパス格納領域

                    , localizeFolderPath = getLocalizeFolderPath()  // ローカライズ言語用フォルダPATH

                    , strMsg = null;              // メッセージ格納領域

            // Three candidates are tried in order, each built as folder + LocaleIdentify + base
            // name + suffix, and the first one that exists on disk wins.
            try
            {
                // ロケール格納パスの優先順：   -xxロケール言語-（ex:-ja） ⇒ -xxロケール言語2-（ex:-ja-JP） ⇒ -en-
                Path = localizeFolderPath + Settings.LocaleIdentify + m_locale_filename + Resource.Properties.LocalizeFolder.bak_lang + propLang + Settings.compress_ext;
                if (File.Exists(Path) == false)
                {
                    // The second candidate uses propTwoLang in place of propLang and keeps the
                    // bak_lang separator.
                    Path = localizeFolderPath + Settings.LocaleIdentify + m_locale_filename + Resource.Properties.LocalizeFolder.bak_lang + propTwoLang + Settings.compress_ext;
                    if (File.Exists(Path) == false)
                    {
                        // The last candidate has no language part at all.
                        Path = localizeFolderPath + Settings.LocaleIdentify + m_locale_filename + Settings.compress_ext;
                        if (File.Exists(Path) == false)
                        {
                            strMsg = string.Format(Resource.Properties.Resource.FileExists_NO, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, Resource.Properties.LocalizeFolder.bak_folder, m_locale_filename);
                            // Thrown only to reach the catch below, so it never leaves this
                            // method.
                            throw new Exception(strMsg);
                        }
                    }
                }
                rtnVal = Path;
            }
            catch (Exception e)
            {
                // Any failure, including the one above, is only written to the console. Callers
                // get null, and the constructor passes that null to setLocalizeID unchanged.
                Console.WriteLine(NorreRa.EllerenExcept.EllerenException.BEGIN + e.Message + NorreRa.EllerenExcept.EllerenException.END);
                rtnVal = null;
            }

            return rtnVal;
        }

    }
}
