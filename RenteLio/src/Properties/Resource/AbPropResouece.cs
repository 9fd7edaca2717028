/*
 * Holds eight authentication values as plain string fields, each behind a read/write property with
 * no checks, so any value, null included, is stored as given. Subclasses also get the protected
 * m_Resource string, which no member here reads or writes.
 */
namespace RenteLio.Properties.Resource
{
    /// <summary>
    /// プロパティリソース抽象クラス
    /// </summary>
    /// <remarks>
    /// 認証情報（製品番号、RIPバージョン、認証日、シリアルキー、PCID、解除キー、
    /// LocaleID、フォーマットバージョン）を保持する。
    /// </remarks>
    public abstract class AbPropResouece
    {
        /// <summary>リソース（フォーマットバージョン）</summary>
        protected string m_Resource;

        /// <summary>
        /// Each backing field stays null until its property is set, because nothing in this class
        /// assigns a default.
        /// </summary>
        private string productNo;
        private string ripVersion;
        private string authDate;
        private string serialKey;
        private string pcID;
        private string cancelKey;
        private string localeID;
        private string formatVersion;

        public string propProductNo
        {
            set { productNo = value; }
            get { return productNo; }
        }

        public string propRipVersion
        {
            set { ripVersion = value; }
            get { return ripVersion; }
        }

        public string propAuthDate
        {
            set { authDate = value; }
            get { return authDate; }
        }

        public string propSerialKey
        {
            set { serialKey = value; }
            get { return serialKey; }
        }

        public string propPcID
        {
            set { pcID = value; }
            get { return pcID; }
        }

        public string propCancelKey
        {
            set { cancelKey = value; }
            get { return cancelKey; }
        }

        public string propLocaleID
        {
            set { localeID = value; }
            get { return localeID; }
        }

        /// <summary>
        /// Reads and writes only formatVersion. m_Resource is a separate field, so setting this
        /// property leaves m_Resource unchanged, and setting m_Resource leaves this property
        /// unchanged.
        /// </summary>
        public string propFormatVersion
        {
            set { formatVersion = value; }
            get { return formatVersion; }
        }
    }
}
