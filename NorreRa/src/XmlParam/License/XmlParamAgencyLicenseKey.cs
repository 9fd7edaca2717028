/*
 * Stores three license fields, a serial key, an authorization date and a cancellation key, as
 * entries in the _addParam Hashtable inherited from AbXmlParam. The entries are keyed by tag names
 * that the static constructor takes from g.lx(), g.ly() and g.lz(). The instance constructor sets
 * the root name and the inherited _indKey and _replaceKey, gives _addParam a new empty table, and
 * calls setDefNode to add all three tags with null values. Each property then reads or overwrites
 * its entry through Accessor, so the values live only in the table and not in the private fields.
 */
using System.Collections;
using NorreRa.DescryptKey;
using NorreRa.EllerenExcept;
using NorreRa.Properties;
using NorreRa.ComConst;


namespace NorreRa.XmlParam.License
{
    public class XmlParamAgencyLicenseKey : AbXmlParam
    {
        /// <summary>
        /// An instance field, unlike the tag names; the constructor also copies it into
        /// _replaceKey.
        /// </summary>
        public string XML_ROOTNAME;
        public static string XML_TAG_SERIAL;
        public static string XML_TAG_AUTHDATE;
        public static string XML_TAG_CANCELLATIONKEY;

        /// <summary>
        /// These stay null: their only use is as the starting values in SetDefNode, and the
        /// properties never assign them.
        /// </summary>
        private string _serialKey;
        private string _authDate;
        private string _cancelKey;

        public XmlParamAgencyLicenseKey()
        {
            XML_ROOTNAME = g.ma();

            _indKey = g.mb();
            _replaceKey = XML_ROOTNAME;
            // Must be a new table before setDefNode runs, because Hashtable.Add throws
            // ArgumentException for a key that is already present.
            _addParam = new System.Collections.Hashtable();
            setDefNode();
        }


        /// <summary>
        /// Calling this a second time on the same object throws ArgumentException, since the three
        /// tags are already in _addParam. The property setters overwrite their entries through the
        /// indexer instead.
        /// </summary>
        public void setDefNode()
        {
            Accessor.SetDefNode((object)this);
        }


        public string SerialKey
        {
            get
            {
                return Accessor.GetSerialKey((object)this);
            }
            set
            {
                Accessor.SetSerialKey((object)this, value);
            }
        }


        public string AuthDate
        {
            get
            {
                return Accessor.GetAuthDate((object)this);
            }
            set
            {
                Accessor.SetAuthDate((object)this, value);
            }
        }


        public string CancelKey
        {
            get
            {
                return Accessor.GetCancelKey((object)this);
            }
            set
            {
                Accessor.SetCancelKey((object)this, value);
            }
        }
        /// <summary>
        /// Runs before the first instance constructor, so the tag keys already hold their values
        /// when setDefNode uses them.
        /// </summary>
        static XmlParamAgencyLicenseKey()
        {
            XML_TAG_SERIAL = g.lx();
            XML_TAG_AUTHDATE = g.ly();
            XML_TAG_CANCELLATIONKEY = g.lz();
        }
        internal class Accessor
        {
            public Accessor()
            {
            }


            internal static void AddSerialEntry(object table, object key, object value)
            {
                ((Hashtable)table).Add(key, value);
            }


            internal static void AddAuthDateEntry(object table, object key, object value)
            {
                ((Hashtable)table).Add(key, value);
            }


            internal static void AddCancelKeyEntry(object table, object key, object value)
            {
                ((Hashtable)table).Add(key, value);
            }


            /// <summary>
            /// The indexer adds the key if it is absent and overwrites it otherwise; reading a
            /// missing key returns null instead of throwing.
            /// </summary>
            internal static void SetSerialEntry(object table, object key, object value)
            {
                ((Hashtable)table)[key] = value;
            }


            internal static object GetSerialEntry(object table, object key)
            {
                return ((Hashtable)table)[key];
            }


            internal static void SetAuthDateEntry(object table, object key, object value)
            {
                ((Hashtable)table)[key] = value;
            }


            internal static object GetAuthDateEntry(object table, object key)
            {
                return ((Hashtable)table)[key];
            }


            internal static void SetCancelKeyEntry(object table, object key, object value)
            {
                ((Hashtable)table)[key] = value;
            }


            internal static object GetCancelKeyEntry(object table, object key)
            {
                return ((Hashtable)table)[key];
            }


            internal static void SetDefNode(object param)
            {
                AddSerialEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_SERIAL, (object)((XmlParamAgencyLicenseKey)param)._serialKey);
                AddAuthDateEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_AUTHDATE, (object)((XmlParamAgencyLicenseKey)param)._authDate);
                AddCancelKeyEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_CANCELLATIONKEY, (object)((XmlParamAgencyLicenseKey)param)._cancelKey);
            }


            internal static void SetSerialKey(object param, string value)
            {
                SetSerialEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_SERIAL, (object)value);
            }


            /// <summary>
            /// The cast yields null both when the entry holds null and when the tag is absent.
            /// </summary>
            internal static string GetSerialKey(object param)
            {
                return (string)GetSerialEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_SERIAL);
            }


            internal static void SetAuthDate(object param, string value)
            {
                SetAuthDateEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_AUTHDATE, (object)value);
            }


            internal static string GetAuthDate(object param)
            {
                return (string)GetAuthDateEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_AUTHDATE);
            }


            internal static void SetCancelKey(object param, string value)
            {
                SetCancelKeyEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_CANCELLATIONKEY, (object)value);
            }


            internal static string GetCancelKey(object param)
            {
                return (string)GetCancelKeyEntry((object)((AbXmlParam)param)._addParam, (object)XML_TAG_CANCELLATIONKEY);
            }
        }
    }
}
