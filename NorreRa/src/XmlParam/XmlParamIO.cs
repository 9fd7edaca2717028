/*
 * Reads an XML parameter file into the element table of an AbXmlParam, and passes saves on to
 * SaveXmlData. The caller's data object supplies the file path, the start element name and a table
 * whose keys name the elements to take. LoadXmlData walks the file once, fills matching keys
 * (decoding their text through CodeCtrl when asked) and counts how many it filled. Keys the file
 * does not contain keep the values the table already held.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using NorreRa.ComConst;
using NorreRa.Code;
using NorreRa.EllerenExcept;
using System.IO;

namespace NorreRa.XmlParam
{
    /// <summary>
    /// XmlParamの入出力に関するクラス
    /// </summary>
    public partial class XmlParamIO
    {
        #region クラス定数
        // --- ログ出力用の名称
        private string mLogPrefix;
        #endregion

        #region メンバ変数
        /// <summary>
        /// レジストリ名
        /// </summary>
        protected string mRegKey;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="regkey">レジストリ名</param>
        public XmlParamIO(string regkey)
        {
            // The g.se() prefix names the exception objects this class uses for logging.
            mLogPrefix =
                (string)NorreRa.Properties.g.se();
            this.mRegKey = regkey;
        }
        #endregion

        #region パブリック メソッド
        /// <summary>
        /// Xml情報取得
        /// </summary>
        /// <param name="pr_xmlData">Xml情報保管領域</param>
        /// <param name="pr_readElementCount">Xmlの取得件数</param>
        /// <param name="isCode">コード復号有無</param>
        /// <returns>処理結果</returns>
        public int LoadXmlParam(ref AbXmlParam pr_xmlData, ref int pr_readElementCount, bool isCode)
        {
            // Returns RET_XMLPM_SUCCESS, RET_XMLPM_NOTFILE or RET_XMLPM_ERROR, as chosen in
            // LoadXmlData.
            return LoadXmlData(ref pr_xmlData, ref pr_readElementCount, isCode);
        }

        /// <summary>
        /// Xml情報の設定
        /// </summary>
        /// <param name="pr_xmlData">設定するXml情報</param>
        /// <param name="isCode">コード化有無</param>
        /// <returns>処理結果</returns>
        public int SaveXmlParam(AbXmlParam pr_xmlData, bool isCode)
        {
            return SaveXmlData(pr_xmlData, isCode);
        }

        /// <summary>
        /// レジストリ名の取得
        /// </summary>
        /// <returns>レジストリ名</returns>
        public string getRegkey()
        {
            return mRegKey;
        }

        /// <summary>
        /// レジストリ名の設定
        /// </summary>
        /// <param name="regkey">設定値</param>
        public void setRegKey(string regkey)
        {
            // ArgNativeInitilize calls this to replace the constructor's key with the one parsed
            // from the arguments.
            this.mRegKey = regkey;
        }
        #region 内部メソッド
        /// <summary>
        /// Xml情報取得
        /// </summary>
        /// <param name="pr_xmlData">Xml情報保管領域</param>
        /// <param name="pr_readElementCount">Xmlの取得件数</param>
        /// <param name="isCode">コード復号有無</param>
        /// <returns>処理結果</returns>
        private int LoadXmlData(ref AbXmlParam pr_xmlData, ref int pr_readElementCount, bool isCode)
        {
            //リターン値
            int ret =
                AbComConst.RET_XMLPM_ERROR;

            // Start要素ファウンドフラグ
            bool startElementFound =
                false;

            // ログアウト文字列
            string sLog;

            // 要素データ
            Hashtable elementData =
                null;

            // XMLリーダ
            XmlTextReader xmlReader =
                null;

            // エレメント要素からの情報
            string eText =
                null;

            // コード解除文字列
            string codestr =
                null;

            // エラー用エクセプション
            EllerenException miwse =
                new EllerenException(mLogPrefix +
                (string)NorreRa.Properties.g.sb());
            try
            {
                // --- ログインアウト出力
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lj());

                // 初期化ファイルの存在確認
                if (!File.Exists(pr_xmlData.propFilePath))
                {
                    // 定義ファイル存在エラー
                    ret = AbComConst.RET_XMLPM_NOTFILE;

                    // エラー情報の詳細出力
                    sLog = (string)(
                        (string)NorreRa.Properties.g.sc() + pr_xmlData.propFilePath +
                        (string)NorreRa.Properties.g.oz());
                    // ret is set before the throw, and the catch below leaves it alone, so the
                    // caller gets RET_XMLPM_NOTFILE after this error is output.
                    // pr_readElementCount is not reset on this path.
                    miwse.SetParameter(EllerenException.OUT_MODE_ERROUT, sLog);

                    // エラー出力
                    throw miwse;
                }

                // 読みこみ個数の初期化
                pr_readElementCount =
                    0;

                // XMLリーダの初期化
                xmlReader =
                    new XmlTextReader(pr_xmlData.propFilePath);
                // With no resolver, external DTDs or entities the file refers to are not fetched.
                xmlReader.XmlResolver = null;

                // 要素データを取得
                elementData =
                    pr_xmlData.propElementData;

                // XMLの読み込み
                while (xmlReader.Read())
                {
                    // Xml情報がエレメントならば
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // スタートエレメントならば
                        if (xmlReader.LocalName.Equals(
                            pr_xmlData.propStartElement))
                        {
                            // ファウンドフラグを立てる 
                            startElementFound =
                                true;

								// 定義ファイル内でファウンドフラグが立っていたら
                        }
                        else if (startElementFound)
                        {
                            // コードありの場合
                            if (isCode)
                            {
                                //エレメント要素が参照可能な要素に含まれていたら
                                if (elementData.ContainsKey(xmlReader.LocalName))
                                {
                                    // コード情報を取得
                                    eText =
                                       xmlReader.ReadString();

                                    // エレメント情報に文字があれば
                                    if (eText != null && !eText.Equals(""))
                                    {
                                        // コード復号
                                        if (!CodeCtrl.CodeString(false,
                                             AbComConst.CODE_FLG3_PARAM,
                                             eText,
                                             out codestr))
                                        {
                                            // A failed decode ends the read with RET_XMLPM_ERROR.
                                            // Keys stored before it keep their new values, and the
                                            // count keeps its partial total.
                                            miwse.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                                (string)NorreRa.Properties.g.sd());
                                            throw miwse;
                                        }
                                    }
                                    // エレメント情報に文字がなければ
                                    else
                                    {
                                        // エレメント情報をそのまま格納する
                                        codestr =
                                            eText;
                                    }

                                    // 複合化した文字を格納
                                    elementData[xmlReader.LocalName] =
                                        codestr;

                                    // 読み込み個数をインクリメント
                                    pr_readElementCount++;
                                }
                                // 参照可能なデータでない場合はIgnoreする。
                            }
                            // コードなしの場合
                            else
                            {
                                // 要素データに未登録の場合はIgnoreする。
                                // Missの場合はDefault設定値を使用する。
                                if (elementData.ContainsKey(xmlReader.LocalName))
                                {
                                    // ReadString takes the element's text. Each match adds one to
                                    // the count, and a repeated element overwrites the earlier
                                    // value. For example, with keys A and B and a file holding the
                                    // start element then A, C and A: A ends with the second value,
                                    // C is ignored, B keeps its old value and the count is 2.
                                    elementData[xmlReader.LocalName] =
                                        xmlReader.ReadString();

                                    // 読み込み個数をインクリメント
                                    pr_readElementCount++;
                                }
                            }
                        }
                    }
                }
                // Elements before the start element are skipped. The flag is never cleared, so
                // every matching element after it is taken, even outside the start element.
                ret = AbComConst.RET_XMLPM_SUCCESS;
            }
            catch (EllerenException miwse1)
            {
                miwse1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other error, such as malformed XML, leaves ret at RET_XMLPM_ERROR and is
                // shown in a dialog.
                miwse.SetParameter(ex.Message);
                miwse.NtErrOutWithDialog();
            }
            finally
            {
                // The null check covers the missing-file path, where the reader was never created.
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
                // ログアウト
                miwse.NtLogOut(1,
                    (string)NorreRa.Properties.g.lk());
            }

            return ret;
        }
        #endregion
        #endregion
    }
}
