/*
 * Exposes ten AbComConst INI_ constants through read-only properties on a single shared object.
 * Instance creates that object on first read and returns it from then on. The private constructor
 * stops other code from making more instances. The fields are assigned only in the constructor and
 * have no setters, so each property always returns the same text as its constant.
 */
namespace RenteLio.Properties.Resource
{
    public class PropResourceDef
    {
        /// <summary>
        /// Stays null until Instance is first read, then holds the one object for the life of the
        /// process.
        /// </summary>
        private static PropResourceDef m_propResourceDef;

        private string m_USP_PRODUCTNO;
        private string m_USP_RIPVERSION;
        private string m_USP_AUTHDATE;
        private string m_USP_SERIALKEY;
        private string m_USP_PCID;
        private string m_USP_CANCELKEY;
        private string m_USP_LOCALEID;
        private string m_USP_AUTHMODE;
        private string m_USP_EXPITYDATE;
        private string m_USP_USAGEDATE;

        /// <summary>
        /// Called only from Instance; each field copies one constant, so the object's values are
        /// fixed as soon as it is built.
        /// </summary>
        private PropResourceDef()
        {
            this.m_USP_PRODUCTNO = RenteLio.ComConst.AbComConst.INI_PRODUCTNO;
            this.m_USP_RIPVERSION = RenteLio.ComConst.AbComConst.INI_RIPVERSION;
            this.m_USP_AUTHDATE = RenteLio.ComConst.AbComConst.INI_AUTHDATE;
            this.m_USP_SERIALKEY = RenteLio.ComConst.AbComConst.INI_SERIALKEY;
            this.m_USP_PCID = RenteLio.ComConst.AbComConst.INI_PCID;
            // Field and constant names differ here and on the next line (CANCELKEY from
            // INI_CANCELLEY, LOCALEID from INI_LOCALID); they are mapped exactly as written.
            this.m_USP_CANCELKEY = RenteLio.ComConst.AbComConst.INI_CANCELLEY;
            this.m_USP_LOCALEID = RenteLio.ComConst.AbComConst.INI_LOCALID;
            this.m_USP_AUTHMODE = RenteLio.ComConst.AbComConst.INI_AUTHMODE;
            this.m_USP_EXPITYDATE = RenteLio.ComConst.AbComConst.INI_EXPITYDATE;
            this.m_USP_USAGEDATE = RenteLio.ComConst.AbComConst.INI_USAGEDATE;
        }

        public static PropResourceDef Instance
        {
            get
            {
                // インスタンス生成
                if (PropResourceDef.m_propResourceDef == null)
                {
                    // Creating the object here rather than in a static initializer means the
                    // constants are first read when Instance is first accessed.
                    PropResourceDef.m_propResourceDef = new PropResourceDef();
                }
                // インスタンスを返す。
                return PropResourceDef.m_propResourceDef;
            }
        }

        /// <summary>
        /// Like every property in this class, this is get-only, so callers cannot change the value
        /// after construction.
        /// </summary>
        public string propProductNo
        {
            // プロパティ(製品番号)
            get
            {
                return this.m_USP_PRODUCTNO;
            }
        }

        public string propRipVersion
        {
            // プロパティ(RIPのバージョン情報)
            get
            {
                return this.m_USP_RIPVERSION;
            }
        }

        public string propAuthDate
        {
            // プロパティ(認証日)
            get
            {
                return this.m_USP_AUTHDATE;
            }
        }

        public string propSerialKey
        {
            // プロパティ(WM認証キー)
            get
            {
                return this.m_USP_SERIALKEY;
            }
        }

        public string propPcID
        {
            // プロパティ(コンピュータ情報)
            get
            {
                return this.m_USP_PCID;
            }
        }

        public string propCancelKey
        {
            get
            {
                // プロパティ(認証キー情報)
                return this.m_USP_CANCELKEY;
            }
        }

        public string propLocaleID
        {
            // プロパティ(ロケールID情報)
            get
            {
                return this.m_USP_LOCALEID;
            }
        }

        public string propAuthMode
        {
            // プロパティ(認証モード)
            get
            {
                return this.m_USP_AUTHMODE;
            }
        }

        /// <summary>
        /// The property keeps the Expity spelling of its field and constant, so it must be referred
        /// to by that name.
        /// </summary>
        public string propExpityDate
        {
            // プロパティ(有効期限)
            get
            {
                return this.m_USP_EXPITYDATE;
            }
        }

        public string propUsageDate
        {
            // プロパティ(使用日)
            get
            {
                return this.m_USP_USAGEDATE;
            }
        }

    }
}
