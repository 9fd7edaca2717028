/*
 * Finds the message property file for the task name read from configuration and stores its full
 * path as the localizer ID. The constructor fixes the order of calls: getLang runs first because
 * the path is built from the culture fields it sets, and the result of getLocalizeFilePath, which
 * may be null, is then stored through setLocalizeID.
 */
using System;
using System.IO;
using System.Reflection;
using RenteLio.XmlParam;

namespace RenteLio.Localize
{
    public class MsgLocalizer : AbStrLocalizer
    {
        private String tskName; // 画面の名前

        public MsgLocalizer()
        {
            // 親クラスの初期化は暗黙的に呼ばれる
            tskName = XmlParamReader.GetTskName();

            // 子クラス独自の初期化
            // クラスが保持する現在のカルチャを取得する
            getLang();
            // 使用する文字セットファイルのフルパスを取得する
            String localizeFullFilepath = getLocalizeFilePath();
            // 取得した文字セットファイルのフルパスを主キーに保持しておく
            setLocalizeID(localizeFullFilepath);
        }

        /// <summary>使用する文字セットファイルの存在をチェックし見つかったパスを返却する</summary>
        protected override String getLocalizeFilePath()
        {
            String wkDir = null;
            String localizeFullFilepath = null;
            String localizeFilePath_kcl = getLocalizeFolderPath();
            String msg = null;

            try
            {
                // propファイルのとき
                //   ファイル名Lang_XX-XX.prop  ex)：HCLSTATUS_ja-JP.prop
                localizeFullFilepath = localizeFilePath_kcl + XmlParamReader.SLASH + XmlParamReader.RESOURCES + XmlParamReader.DIR_SEPARATOR + tskName + XmlParamReader.DIR_SEPARATOR + propLang + XmlParamReader.PROP_FILE_SUFIX;
                if (!File.Exists(localizeFullFilepath))
                {
                    localizeFullFilepath = localizeFilePath_kcl + XmlParamReader.SLASH + XmlParamReader.RESOURCES + XmlParamReader.DIR_SEPARATOR + tskName + XmlParamReader.DIR_SEPARATOR + propTwoLang + XmlParamReader.PROP_FILE_SUFIX;
                    if (!File.Exists(localizeFullFilepath))
                    {
                        // default
                        localizeFullFilepath = localizeFilePath_kcl + XmlParamReader.SLASH + XmlParamReader.RESOURCES + XmlParamReader.DIR_SEPARATOR + tskName + XmlParamReader.PROP_FILE_SUFIX;
                        if (!File.Exists(localizeFullFilepath))
                        {
                            msg = String.Format(XmlParamReader.GetErrLocaleDifine(), MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, XmlParamReader.GetErrLocaleDifine2(), tskName);
                            // This throw only reaches the catch below, which writes the message to
                            // the current Console output.
                            throw new Exception(msg);
                        }
                    }
                }

                wkDir = localizeFullFilepath;
            }
            catch (Exception e)
            {
                Console.WriteLine(XmlParamReader.GetErrCatchMessage() + e.Message + XmlParamReader.GetErrCatchMessage2());
                // Any failure, including a missing file, gives null instead of an exception, so a
                // null localizer ID means no file was found.
                wkDir = null;
            }

            return wkDir;
        }
    }
}
