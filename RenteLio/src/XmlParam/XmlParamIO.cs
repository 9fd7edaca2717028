/*
 * Reads and writes parameter files for callers that pass AbXmlParam or AbXmlArrayParam objects.
 * Key/value files are streamed element by element into or out of the caller's Hashtable, and
 * chosen values can be passed through CodeCtrl.CodeString on the way. List files are whole
 * ArrayLists handled by XmlSerializer. The four public methods only forward to private workers,
 * which all follow one pattern: build a EllerenException header, log start, do the I/O inside try,
 * route failures to the exception's output methods, then close the file and log end in finally.
 * Each returns an AbComConst result code instead of throwing, so callers must check it.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;


using RenteLio;
using RenteLio.Code;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

/*----------------------------------------------------------------------------
 *  名称      :  パラメータXMLファイルIOクラス
 *--------------------------------------------------------------------------*/
namespace RenteLio.XmlParam
{
    /// <summary>
    /// パラメータXMLファイルIOクラス
    /// </summary>
    public class XmlParamIO
    {

        /// <summary>
        /// Joined with the method name to form the header of each worker's EllerenException, so logged
        /// and shown messages identify where they came from.
        /// </summary>
        private string m_msgHeader;
        /// <summary>
        /// Protected, so derived classes can read it directly as well as through getRegkey.
        /// </summary>
        protected string m_regKey;

        /// <summary>
        /// コンストラクタ
        /// <param name="regkey"> レジストリキー</param>
        /// </summary>
        public XmlParamIO(string regkey)
        {
            m_msgHeader = "パラメータ：Nullです。\n";
            m_regKey = regkey;
        }

        /// <summary>
        ///  パラメータXMLファイルRead処理
        /// </summary>
        /// <param name="pr_xmlData">XML読み込みデータ</param>
        /// <param name="pr_readElementCount">読込XMLデータ件数</param>
        /// <param name="isCode">コードの有無フラグ true:有り false:無し</param>
        /// <returns>処理結果コード</returns>
        public int LoadXmlParam(ref AbXmlParam pr_xmlData, ref int pr_readElementCount, bool isCode)
        {
            // The caller's table entries are updated in place, and pr_readElementCount receives
            // the number of values stored.
            return this.LoadXml(ref pr_xmlData, ref pr_readElementCount, isCode);
        }

        /// <summary>
        ///  パラメータXMLファイルRead処理
        /// </summary>
        /// <param name="pr_xmlAryData">XML読み込みデータ</param>
        /// <param name="pr_et">Typeデータ配列</param>
        /// <returns>処理結果コード</returns>
        public int LoadArrayXmlParam(AbXmlArrayParam pr_xmlAryData, Type[] pr_et)
        {
            // pr_et must name every element type that can appear in the file, because
            // XmlSerializer will not deserialize items of types it was not given.
            return this.LoadArrayXml(ref pr_xmlAryData, pr_et);
        }

        /// <summary>
        ///  パラメータXMLファイルWrite処理
        /// </summary>
        /// <param name="pr_xmlData">XML読み込みデータ</param>
        /// <param name="isCode">コードの有無フラグ true:有り false:無し</param>
        /// <returns>処理結果コード</returns>
        public int SaveXmlParam(AbXmlParam pr_xmlData, bool isCode)
        {
            // isCode selects whether keys listed in PARAM_KEY_NODEVAL are passed through
            // CodeCtrl.CodeString before they are written.
            return this.SaveXml(pr_xmlData, isCode);
        }

        /// <summary>
        ///  パラメータXMLファイルWrite処理
        /// </summary>
        /// <param name="pr_xmlData">XML配列読み込みデータ</param>
        /// <returns>処理結果コード</returns>
        public int SaveArrayXmlParam(AbXmlArrayParam pr_xmlData)
        {
            // The file is overwritten with the serialized list, and the element types are taken
            // from the list itself.
            return this.SaveArrayXml(pr_xmlData);
        }

        /// <summary>
        /// レジストリキー取得
        /// </summary>
        public string getRegkey()
        {
            return m_regKey;
        }

        /// <summary>
        /// レジストリキー設定
        /// </summary>
        public void setRegKey(string regkey)
        {
            this.m_regKey = regkey;
        }

        /// <summary>
        ///  パラメータXMLファイルRead処理
        /// </summary>
        /// <param name="pr_xmlData">XML読み込みデータ</param>
        /// <param name="pr_readElementCount">読込XMLデータ件数</param>
        /// <param name="isCode">コードの有無フラグ true:有り false:無し</param>
        /// <returns>処理結果コード</returns>
        private int LoadXml(ref AbXmlParam pr_xmlData, ref int pr_readElementCount, bool isCode)
        {
            // Starts as the error code, so any exit through a catch reports failure unless a
            // branch has already set a more specific code.
            Int32 ret = ComConst.AbComConst.RET_XMLPM_ERROR;
            // Set when the start element is seen and never cleared, so every later element in the
            // document is considered, not only direct children.
            bool isStart = false;
            string msg;

            Hashtable elementTable = null;
            XmlTextReader reader = null;

            String readValue = null;
            String decodedValue = null;


            EllerenException ellerenEx = new EllerenException(this.m_msgHeader + "XmlParamIO.Load()");
            try
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[START]");

                // The missing-file case sets RET_XMLPM_NOTFILE before it throws. The catch blocks
                // leave ret untouched, so the caller gets NOTFILE rather than the generic error,
                // and pr_readElementCount is not reset on this path.
                if (!File.Exists(pr_xmlData.propFilePath))
                {
                    ret = ComConst.AbComConst.RET_XMLPM_NOTFILE;
                    msg = "ファイル " + pr_xmlData.propFilePath + " が見つかりません。";
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, msg);
                    throw ellerenEx;
                }

                // Reset only after the file is known to exist. It counts stored values, so a key
                // repeated in the file is counted each time and its last value wins.
                pr_readElementCount = 0;
                reader = new XmlTextReader(pr_xmlData.propFilePath);
                // A null resolver stops the reader from fetching external resources, such as DTDs,
                // that the file refers to.
                reader.XmlResolver = null;
                // Values are written straight into the caller's Hashtable, so a failure part way
                // through leaves the values read so far in place.
                elementTable = pr_xmlData.propElementData;
                while (reader.Read())
                {
                    //XMLデータ読込
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Elements before the start element are skipped even when their names
                        // match table keys.
                        if (reader.LocalName.Equals(pr_xmlData.propStartElement) == true)
                        {
                            isStart = true;
                        }
                        else
                        {
                            if (isStart == true)
                            {
                                // Only names already present as keys are read and unknown elements
                                // are ignored, so the table's preset keys decide what is loaded.
                                // Example: table keys USE and PORTNO with file elements USE,
                                // PORTNO and EXTRA give a count of 2.
                                if (isCode)
                                {
                                    //項目存在チェック
                                    if (elementTable.ContainsKey(reader.LocalName) == true)
                                    {
                                        // ReadString returns the element's text content, which is
                                        // an empty string for an empty element.
                                        readValue = reader.ReadString();

                                        // Empty text is stored as it is because there is nothing
                                        // to decode. Any non-empty value must decode, or the whole
                                        // load ends with RET_XMLPM_ERROR.
                                        if ((readValue != null) && (readValue.Equals("") == false))
                                        {
                                            //コード変換
                                            if (CodeCtrl.CodeString(false,
                                                                    ComConst.AbComConst.CODE_FLG3_PARAM,
                                                                    readValue,
                                                                    ref decodedValue) == false)
                                            {
                                                //ERROR
                                                ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "コードの解読に失敗しました。[Parameter]");
                                                throw ellerenEx;
                                            }
                                        }
                                        else
                                        {
                                            // decodedValue is shared across iterations, so this
                                            // branch reassigns it to keep the previous element's
                                            // value from carrying over.
                                            decodedValue = readValue;
                                        }

                                        //設定
                                        elementTable[reader.LocalName] = decodedValue;
                                        pr_readElementCount = pr_readElementCount + 1;
                                    }
                                }
                                else
                                {
                                    //項目存在チェック
                                    if (elementTable.ContainsKey(reader.LocalName) == true)
                                    {
                                        //データ読込
                                        elementTable[reader.LocalName] = reader.ReadString();
                                        pr_readElementCount = pr_readElementCount + 1;
                                    }
                                }
                            }
                        }
                    }
                }

                // Success is reported even when no start element or no matching element was found.
                // Callers can detect that case because pr_readElementCount is 0.
                ret = ComConst.AbComConst.RET_XMLPM_SUCCESS;

            }
            catch (EllerenException me)
            {
                // Failures raised on purpose above arrive here with their message and output mode
                // already set.
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Unexpected errors, such as malformed XML, take their message from the original
                // exception and are shown in a dialog.
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                if (reader != null)
                {
                    // Closed in finally so the file is released on every path. On the early
                    // missing-file throw, reader is still null and is skipped.
                    reader.Close();
                }

                //LOG OUT
                ellerenEx.NtLogOut(1, "[END]");
            }

            return ret;
        }

        /// <summary>
        ///  パラメータXMLファイルWrite処理
        /// </summary>
        /// <param name="pr_xmlData">XML読み込みデータ</param>
        /// <param name="isCode">コードの有無フラグ true:有り false:無し</param>
        /// <returns>処理結果コード</returns>
        private int SaveXml(AbXmlParam pr_xmlData, bool isCode)
        {
            Int32 ret = ComConst.AbComConst.RET_XMLPM_ERROR;

            StreamWriter streamWriter = null;
            XmlTextWriter xmlWriter = null;

            Hashtable elementTable = null;
            string key;
            string value;

            EllerenException ellerenEx = new EllerenException(this.m_msgHeader + "XmlParamIO.Save()");
            try
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[START]");

                // append is false, so an existing file is overwritten. The XML declaration written
                // next takes its encoding from this UTF-8 writer.
                streamWriter = new StreamWriter(pr_xmlData.propFilePath, false, System.Text.Encoding.UTF8);
                xmlWriter = new XmlTextWriter(streamWriter);
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                // The argument true writes standalone="yes" into the XML declaration.
                xmlWriter.WriteStartDocument(true);
                // All entries are written as children of this one element, which is the same name
                // LoadXml waits for before it reads values.
                xmlWriter.WriteStartElement(pr_xmlData.propStartElement);

                //構成XMLファイル書き込み(各項目)
                elementTable = pr_xmlData.propElementData;
                // Hashtable enumeration order is not defined, so element order in the file can
                // change between saves. LoadXml matches by name and does not depend on the order.
                foreach (Object keyObj in elementTable.Keys)
                {
                    key = keyObj.ToString();
                    // Null entries are written as empty elements, which LoadXml reads back as
                    // empty strings, not as null.
                    if (elementTable[key] == null)
                    {
                        value = "";
                    }
                    else
                    {
                        value = elementTable[key].ToString();
                    }

                    // Only keys listed in PARAM_KEY_NODEVAL are encoded. All other keys, and empty
                    // values (LoadXml keeps those as they are), are written as plain text.
                    if (isCode && value.Length > 0)
                    {
                        //暗号化する値であれば暗号化

                        for (int i = 0; i < ComConst.AbComConst.PARAM_KEY_NODEVAL.Length; i++)
                        {
                            // An empty value is written as it is, as LoadXml reads it back
                            // without decoding.
                            if (key.Equals(ComConst.AbComConst.PARAM_KEY_NODEVAL[i]) && value.Length > 0)
                            {
                                // value is both the input and the out argument, so the encoded
                                // form replaces the plain one for the write below.
                                if (!(CodeCtrl.CodeString(true,
                                                        ComConst.AbComConst.CODE_FLG3_PARAM,
                                                        value,
                                                        ref value)))
                                {
                                    //ERROR
                                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "コードのエンコードに失敗しました。[Parameter]");
                                    throw ellerenEx;
                                } 
                                // Stops at the first match, so a key listed twice is encoded only
                                // once.
                                break;
                            }
                        }
                    }

                    xmlWriter.WriteElementString(key, value);
                }

                xmlWriter.WriteEndElement();
                // Closes the root element. Close in finally then flushes and closes the writer
                // along with its StreamWriter.
                xmlWriter.WriteEndDocument();

                //終了
                ret = ComConst.AbComConst.RET_XMLPM_SUCCESS;
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }

                //LOG OUT
                ellerenEx.NtLogOut(1, "[END]");
            }

            return ret;
        }

        /// <summary>
        ///  パラメータXMLファイルWrite処理
        /// </summary>
        /// <param name="pr_xmlData">XML配列読み込みデータ</param>
        /// <returns>処理結果コード</returns>
        private int SaveArrayXml(AbXmlArrayParam pr_xmlData)
        {
            Int32 ret = ComConst.AbComConst.RET_XMLPM_ERROR;
            Int32 count = 0;
            Int32 idx = 0;

            ArrayList elementList = null;

            Type[] types = null;

            XmlSerializer serializer = null;
            FileStream stream = null;

            EllerenException ellerenEx = new EllerenException(this.m_msgHeader + "XmlParamIO.SaveArray()");
            try
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[START]");

                elementList = pr_xmlData.propElementData;
                // An empty list gives an empty types array and still produces a file.
                count = elementList.Count;
                types = new Type[count];

                //型取得
                for (idx = 0; idx < count; idx++)
                {
                    // Each item's runtime type is passed as an extra type so XmlSerializer can
                    // write ArrayList items of that type. A null item makes GetType throw, and the
                    // save fails through the general catch.
                    types[idx] = (Type)elementList[idx].GetType();
                }

                serializer = new XmlSerializer(typeof(System.Collections.ArrayList), types);
                // FileMode.Create truncates an existing file or creates a new one.
                stream = new FileStream(pr_xmlData.propFilePath, FileMode.Create);

                serializer.Serialize(stream, elementList);

                ret = ComConst.AbComConst.RET_XMLPM_SUCCESS;

            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                if (stream != null)
                {
                    // Only the FileStream has to be closed, because the serializer holds no file.
                    stream.Close();
                }

                //LOG OUT
                ellerenEx.NtLogOut(1, "[END]");
            }

            return ret;
        }

        /// <summary>
        ///  パラメータXMLファイルRead処理
        /// </summary>
        /// <param name="pr_xmlAryData">XML配列読み込みデータ</param>
        /// <param name="pr_et">Typeデータ配列</param>
        /// <returns>処理結果コード</returns>
        private int LoadArrayXml(ref AbXmlArrayParam pr_xmlAryData, Type[] pr_et)
        {
            Int32 ret = ComConst.AbComConst.RET_XMLPM_ERROR;
            XmlSerializer serializer = null;
            FileStream stream = null;
            string msg;
            object result = null;

            EllerenException ellerenEx = new EllerenException(this.m_msgHeader + "XmlParamIO.LoadArray()");
            try
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[START]");

                // As in LoadXml, a missing file returns RET_XMLPM_NOTFILE, because the catch does
                // not overwrite ret.
                if (!File.Exists(pr_xmlAryData.propFilePath))
                {
                    ret = ComConst.AbComConst.RET_XMLPM_NOTFILE;
                    msg = "ファイル " + pr_xmlAryData.propFilePath + " が見つかりません。";
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, msg);
                    throw ellerenEx;
                }

                // The same extra types that were used when saving must be supplied here. Otherwise
                // items of an unlisted type make Deserialize throw.
                serializer = new XmlSerializer(typeof(System.Collections.ArrayList), pr_et);
                // FileMode.Open requires the file to exist, which the check above has confirmed.
                stream = new FileStream(pr_xmlAryData.propFilePath, FileMode.Open);

                result = serializer.Deserialize(stream);

                // Guards the cast below. On this failure the error code is returned and
                // propElementData keeps its previous list.
                if (!(result is System.Collections.ArrayList))
                {
                    ret = ComConst.AbComConst.RET_XMLPM_ERROR;
                    msg = "ファイル " + pr_xmlAryData.propFilePath + " の形式が正しくありません。";
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, msg);
                    throw ellerenEx;
                }

                // Replaces the caller's list object with the deserialized one rather than filling
                // the old list.
                pr_xmlAryData.propElementData = (System.Collections.ArrayList)result;
                ret = ComConst.AbComConst.RET_XMLPM_SUCCESS;
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }

                //LOG OUT
                ellerenEx.NtLogOut(1, "[END]");
            }

            return ret;
        }
    }
}
