/*
 * Holds the values of a license-cancellation request as a table keyed by tag name, under a fixed
 * root node and encoding. The constructor sets the root and encoding, creates the table and seeds
 * one entry per tag. Each property then reads or replaces the entry for its own tag, so the table
 * is the only state the properties share. A tag that is never set reads back as null.
 */
using System;
using System.Collections;
using RenteLio.ActionInfo;

namespace RenteLio.XmlParam.License
{
    /// <summary>
    /// 代理店取消XMLパラメータクラス
    /// <summary>
    public class XmlParamAgencyCancel : AbXmlParam
    {
         /// <summary>XMLルートノード名</summary>
        public String XML_ROOTNAME;
        /// <summary>
        /// The tag names are the table keys. These static fields are not readonly, so reassigning
        /// one after construction makes the properties read and write a different key from the one
        /// seeded in the constructor.
        /// </summary>
        static public String XML_TAG_SERIAL = ActionInfoConst.XT_LCS_SERIAL;
        static public String XML_TAG_PCID = ActionInfoConst.XT_LCS_PCID;
        static public String XML_TAG_LOCALSEID = ActionInfoConst.XT_LCS_LOCALEID;
        static public String XML_TAG_AUTHDATE = ActionInfoConst.XT_LCS_AUTHDATE;
        static public String XML_TAG_CANCELLATIONKEY = ActionInfoConst.XT_LCS_CANCELLATIONKEY;
        static public String XML_TAG_PRODUCT = ActionInfoConst.XT_LCS_PRODUCT;
        static public String XML_TAG_RIPVERSION = ActionInfoConst.XT_LCS_RIPVERSION;

        /// <summary>
        /// These fields are never assigned here, so each seeded entry starts as null.
        /// </summary>
        private String pr_XmlSerial;
        private String pr_XmlPcid;
        private String pr_XmlLocaleid;
        private String pr_XmlAuthdate;
        private String pr_XmlCancelationkey;
        private String pr_XmlProduct;
        private String pr_XmlRipVersion;

        /// <summary>
        /// 代理店取消XMLパラメータクラスのオブジェクトを初期化する。
        /// <summary>
        public XmlParamAgencyCancel() :base()
        {
            XML_ROOTNAME            = ActionInfoConst.XT_LCS_SQLINFO;
            strXmlEncoding          = ActionInfoConst.XML_ENCODE;
            nodeName             = XML_ROOTNAME;

            //ルートノードHashTable作成
            nodeData           = new Hashtable();
            // The table must exist before seeding. Running setDefNode a second time on the same
            // table throws ArgumentException, because Hashtable.Add rejects a key that is already
            // present.
            setDefNode();
        }
        /// <summary>
        /// XMLDto用のノード情報を作成する。
        /// <summary>
        public void setDefNode()
        {
            // Add also throws if two of the tag constants share a value, so the seven tags must be
            // distinct.
            nodeData.Add(XML_TAG_SERIAL, pr_XmlSerial);
            nodeData.Add(XML_TAG_PCID, pr_XmlPcid);
            nodeData.Add(XML_TAG_LOCALSEID, pr_XmlLocaleid);
            nodeData.Add(XML_TAG_AUTHDATE, pr_XmlAuthdate);
            nodeData.Add(XML_TAG_CANCELLATIONKEY, pr_XmlCancelationkey);
            nodeData.Add(XML_TAG_PRODUCT, pr_XmlProduct);
            nodeData.Add(XML_TAG_RIPVERSION, pr_XmlRipVersion);
        }
        /// <summary>
        /// シリアルキーを設定または取得する。
        /// <summary>
        public String SerialKey
        {
            set
            {
                // The indexer replaces the seeded entry, or adds one if the key is missing, and
                // never throws on a repeated set; a null value is stored as is.
                nodeData[XML_TAG_SERIAL] = value;
            }
            get
            {
                // The cast accepts only strings or null, and an unset tag returns null rather than
                // an empty string.
                return (String)nodeData[XML_TAG_SERIAL];
            }
        }
        /// <summary>
        /// PCIDを設定または取得する。
        /// <summary>
        public String PcID
        {
            set
            {
                nodeData[XML_TAG_PCID] = value;
            }
            get
            {
                return (String)nodeData[XML_TAG_PCID];
            }
        }
        /// <summary>
        /// LocaleIDを設定または取得する。
        /// <summary>
        public String LocaleID
        {
            set
            {
                nodeData[XML_TAG_LOCALSEID] =value;
            }
            get
            {
                return (String)nodeData[XML_TAG_LOCALSEID];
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
                nodeData[XML_TAG_CANCELLATIONKEY] = value;
            }
            get
            {
                return (String)nodeData[XML_TAG_CANCELLATIONKEY];
            }
        }
        /// <summary>
        /// ProductCodeを設定または取得する。
        /// <summary>
        public String ProductCode
        {
            set
            {
                nodeData[XML_TAG_PRODUCT] = value;
            }
            get
            {
                return (String)nodeData[XML_TAG_PRODUCT];
            }
        }
        /// <summary>
        /// RipVersionを設定または取得する。
        /// <summary>
        public String RipVersion
        {
            set
            {
                nodeData[XML_TAG_RIPVERSION] = value;
            }
            get
            {
                return (String)nodeData[XML_TAG_RIPVERSION];
            }
        }

    }
}
