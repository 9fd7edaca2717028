/*
 * Follows the same pattern as the cancel parameters, but with a different root node constant and
 * only three tags: serial, authorization date and cancellation key. The constructor seeds each tag
 * with null, and the three properties read or replace those entries in the shared table.
 */
using System;
using System.Collections;
using RenteLio.ActionInfo;

namespace RenteLio.XmlParam.License
{
    /// <summary>
    /// 代理店ライセンスキー取得XMLパラメータクラス
    /// <summary>
    public class XmlParamAgencyLicenseKey  : AbXmlParam
    {
         /// <summary>XMLルートノード名</summary>
        public String XML_ROOTNAME;
        static public String XML_TAG_SERIAL = ActionInfoConst.XT_LCS_SERIAL;
        static public String XML_TAG_AUTHDATE = ActionInfoConst.XT_LCS_AUTHDATE;
        static public String XML_TAG_CANCELLATIONKEY = ActionInfoConst.XT_LCS_CANCELLATIONKEY;

        private String pr_XmlSerial;
        private String pr_XmlAuthdate;
        private String pr_XmlCancelationkey;

        /// <summary>
        /// 代理店ライセンスキー取得XMLパラメータクラスのオブジェクトを初期化する。
        /// <summary>
        public XmlParamAgencyLicenseKey() :base()
        {

            // The root name is chosen in the constructor for each instance, so it is fixed before
            // nodeName copies it.
            XML_ROOTNAME            = ActionInfoConst.XT_LCS_SQLINFO2;
            strXmlEncoding          = ActionInfoConst.XML_ENCODE;
            nodeName             = XML_ROOTNAME;

            //ルートノードHashTable作成
            nodeData           = new Hashtable();
            // This must come after the table is created; calling setDefNode again throws
            // ArgumentException because the keys are already present.
            setDefNode();
        }
        /// <summary>
        /// XMLDto用のノード情報を作成する。
        /// <summary>
        public void setDefNode()
        {
            nodeData.Add(XML_TAG_SERIAL, pr_XmlSerial);
            nodeData.Add(XML_TAG_AUTHDATE, pr_XmlAuthdate);
            nodeData.Add(XML_TAG_CANCELLATIONKEY, pr_XmlCancelationkey);

        }
        /// <summary>
        /// シリアルキーを設定または取得する。
        /// <summary>
        public String SerialKey
        {
            set
            {
                nodeData[XML_TAG_SERIAL] = value;
            }
            get
            {
                // Returns null until SerialKey has been set, since the seeded value is null.
                return (String)nodeData[XML_TAG_SERIAL];
            }
        }
        /// <summary>
        /// AuthDateを設定または取得する。
        /// <summary>
        public String AuthDate
        {
            set
            {
                nodeData[XML_TAG_AUTHDATE] = value;
            }
            get
            {
                return (String)nodeData[XML_TAG_AUTHDATE];
            }
        }
        /// <summary>
        /// CancelKeyを設定または取得する。
        /// <summary>
        public String CancelKey
        {
            set
            {
                // Setting null stores null, which then reads back the same as an unset key.
                nodeData[XML_TAG_CANCELLATIONKEY] = value;
            }
            get
            {
                return (String)nodeData[XML_TAG_CANCELLATIONKEY];
            }
        }

    }
}
