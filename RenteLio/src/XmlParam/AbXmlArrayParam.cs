using System;
using System.Collections;

namespace RenteLio.XmlParam
{
    /// <summary>
    /// XML配列パラメーター抽象クラス
    /// </summary>
    /// <remarks>
    /// 要素の一覧は ArrayList で保持し、XmlParamIO が XmlSerializer で読み書きする。
    /// </remarks>
    public abstract class AbXmlArrayParam
    {
        /// <summary>要素の一覧</summary>
        protected ArrayList xmlAryEntryTop;

        /// <summary>XMLエンコード</summary>
        protected String strXmlEncoding;

        /// <summary>XMLファイルパス</summary>
        protected String devInfoPath;

        /// <summary>
        /// XMLファイルパスを返す
        /// </summary>
        public string propFilePath
        {
            get { return devInfoPath; }
            set { devInfoPath = value; }
        }

        /// <summary>
        /// 要素の一覧を返す
        /// </summary>
        public ArrayList propElementData
        {
            get { return xmlAryEntryTop; }
            set { xmlAryEntryTop = value; }
        }

        /// <summary>
        /// 要素を追加する
        /// </summary>
        public void addElement(Object element)
        {
            xmlAryEntryTop.Add(element);
        }

        /// <summary>
        /// 要素を削除する
        /// </summary>
        public void removeElement(Object element)
        {
            xmlAryEntryTop.Remove(element);
        }

        /// <summary>
        /// 全要素を削除する
        /// </summary>
        public void removeAllElement()
        {
            xmlAryEntryTop.Clear();
        }
    }
}
