/*
 * Holds the licensing properties (authorization mode, expiry date and usage date) in one shared
 * instance, which is created on the first read of Instance and reused afterwards. The three values
 * start from the INI_ constants in AbComConst and change only through their setters.
 */
namespace RenteLio.Properties.Resource
{
    using RenteLio.EllerenExcept;
    using RenteLio.ComConst;

    public class PropCopyCat : AbPropResouece
    {
        //【プロパティ】
        private string classname = null;
        /// <summary>
        /// Only the Instance getter assigns it, and the private constructor makes Instance the only
        /// way to get an object.
        /// </summary>
        private static PropCopyCat instance;
        private string authMode = null;
        private string expityDate = null;
        private string usageDate = null;

        //●［機　能］ プロパティの初期化
        private PropCopyCat()
        {
            // プロパティ領域の初期化
            classname = (string)ActionInfo.s.kx();
            // The defaults come from constants, so a fresh instance always reports the same values
            // until a setter runs.
            authMode = ComConst.AbComConst.INI_AUTHMODE;
            expityDate = ComConst.AbComConst.INI_EXPITYDATE;
            usageDate = ComConst.AbComConst.INI_USAGEDATE;

            // クラス名を設定
            base.m_Resource = classname;
          }

        //●［機　能］ インスタンスの実体取得
        public new static PropCopyCat Instance
        {
            // Declared with new, so it hides the base class Instance; code that reaches this type
            // through the base class gets the base member instead.
            get
            {
                // インスタンスを生成
                if (instance == null)
                {
                    instance = new PropCopyCat();
                }
                return instance;
            }
        }

        public string propAuthMode
        {
            set
            {
                authMode = value;
            }
            get
            {
                return authMode;
            }
        }

        public string propExpityDate
        {
            set
            {
                expityDate = value;
            }
            get
            {
                return expityDate;
            }
        }

        public string propUsageDate
        {
            set
            {
                usageDate = value;
            }
            get
            {
                return usageDate;
            }
        }

        public string propMyFormatVersion
        {
            get
            {
                // Returns the string that the constructor stored in classname, the same string it
                // gives to base.ar.
                return classname;
            }
        }

    }
}
