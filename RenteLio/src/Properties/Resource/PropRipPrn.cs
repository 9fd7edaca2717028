/*
 * Single lazily created instance that reads the PRN format-version string from resources in its
 * private constructor. It exposes that string through propMyFormatVersion and through the base
 * field m_Resource.
 */
namespace RenteLio.Properties.Resource
{
    /// <summary>
    /// PRN用プロパティリソースライブラリ
    /// </summary>
    public class PropRipPrn : AbPropResouece 
	{
        private string m_jobticket_MyformatVersion = null;

        // シングルトンパターンインスタンスを格納
        private static PropRipPrn _instance = null;
        // コンストラクタ
        private PropRipPrn() : base()
        {
 	        // Formatバージョン取得
            m_jobticket_MyformatVersion = Properties.Resource.Resource.fVer_PrnFS;

            // The base field gets the same string, so code reading m_Resource through
            // AbPropResouece sees this version.
            m_Resource = m_jobticket_MyformatVersion;
        }
        /// <summary>
        /// インスタンスを返すメソッド
        /// </summary>
        public static PropRipPrn Instance
        {
            get
            {
                // Created on the first read of Instance; later reads return that same object, so
                // the resource is read once.
                if (_instance == null)
                    _instance = new PropRipPrn();
                return _instance;
            }
        }

        /// <summary>
        /// PR-RIPフォルダ構成バージョンの取得
        /// </summary>
        public string propMyFormatVersion
        {
            get { return m_jobticket_MyformatVersion; }
        }
	}
}
