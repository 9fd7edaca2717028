/*
 * Works out a culture code for finding message files from the application's current culture, and
 * holds the message file path that a subclass resolves through getLocalizeFilePath. getLang is the
 * only place that sets propLang and the value returned by getCurrentLang, so a subclass must call
 * it before it builds any path from propLang.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RenteLio.XmlParam;

namespace RenteLio.Localize
{
    public abstract class AbStrLocalizer
    {
        #region メンバ変数
        private String iLocalizeID;     // この値はサブクラス側から取得する。画面によって値が異なります。
        private String iGetLang;        // 言語・地域コードが取得されます。「ja-JP」または「en-US」を想定
        protected String propLang;       //「ja-JP」または「en-US」を設定しておく。
        protected String propTwoLang;    //「ja」または「en」を設定しておく
        /// <summary>
        /// Matches exactly two lowercase letters and nothing else, so "fr" matches while "fr_FR",
        /// "FR" and "enp" do not.
        /// </summary>
        private String reg = "^[a-z]{2}$";       //「ja」または「en」 この2文字を判定するための正規表現
        #endregion

        #region メソッド
        /// <summary>クラスが保持している使用する文字セットファイルのパスを取得する</summary>
        public String getLocalizeID()
        {
            return iLocalizeID;
        }

        /// <summary>クラスが保持している使用する文字セットファイルのパスを設定する</summary>
        protected void setLocalizeID(String localizeID)
        {
            iLocalizeID = localizeID;
        }

        /// <summary>クラスが保持しているカルチャを取得する</summary>
        public String getCurrentLang()
        {
            return iGetLang;
        }

        /// <summary>使用する文字セットファイルのパスを取得する</summary>
        protected abstract String getLocalizeFilePath();

        /// <summary>クラスが保持しているカルチャを設定する</summary>
        protected void getLang()
        {
            String culture = Application.CurrentCulture.IetfLanguageTag;
            if (culture == "en-US"){
                iGetLang = "en_US";
            }
            else if (culture == "enp")
            {
                iGetLang = "enp";
            }
            else if (culture == "ja-JP")
            {
                iGetLang = "ja_JP";
            }
            else
            {
                // Any other tag keeps its parts, joined by underscores, so "de-DE" becomes
                // "de_DE"; a bare tag such as "fr" passes through unchanged here and is mapped
                // below.
                iGetLang = culture.Replace("-", "_");
            }
            // propLang takes the value before the two-letter mapping below, so for "fr" propLang
            // stays "fr" while getCurrentLang later returns "en_US".
            propLang = iGetLang;


            //2文字かどうかを判定する
            //本処理は、propsファイルの言語コードのサーチ方法の違いによって切り分ける必要がある。
            //Resourcesをサーチする場合は以下だが、FileObjectを使用する場合は以下の条件でNG
            Match result = Regex.Match(iGetLang, reg);
            if (result.Success)
            {
                //対象2文字しか見ない
                String subIetfLang = iGetLang.Substring(0, 2);
                // Only a bare two-letter code reaches this switch: "ja" and "en" gain their
                // region, "zh" becomes "zh_CN", and every other code falls back to "en_US".
                switch (subIetfLang)
                {
                    case "ja":
                        iGetLang = "ja_JP";
                        break;
                    case "en":
                        iGetLang = "en_US";
                        break;
                    case "zh":
                        if (culture == "zh-Hant")
                        {
                            iGetLang = culture;
                        }
                        else
                        {
                            iGetLang = "zh_CN";
                        }
                        break;
                    default:
                        iGetLang = "en_US";
                        break;
                }
            }

        }

        /// <summary>使用する文字セットファイルのフォルダパスを取得する</summary>
        public String getLocalizeFolderPath()
        {
            // This uses the executable's folder, not the process working directory. Starting the
            // tool from another directory does not change where message files are looked for.
            String currentDirPath = Application.StartupPath;
            return currentDirPath;
        }


        #endregion
    }
}
