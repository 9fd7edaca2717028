/*
 * Describes the parameters of a request whose root element name is XML_ROOTNAME and whose seven
 * child tag names are static strings taken from g. The constructor sets the folder value, the root
 * name and a new Hashtable in fields it inherits, then setDefNode adds one entry per tag. The hKey
 * fields are not assigned in this class, so every entry starts as null. Each property reads or
 * writes its own tag's entry in that table, so the table is the only place the values live.
 */
using System.Collections;
using NorreRa.Localize;
using NorreRa.Properties;

namespace NorreRa.XmlParam.License {
	/// <summary>
	/// 認証解除代行XMLパラメーターを定義するクラス
	/// </summary>
	public class XmlParamAgencyCancel : AbXmlParam {
		// 必須
		public string XML_ROOTNAME = (string)NorreRa.Properties.g.mn();
		/// <summary>
		/// The tag names are static, so every instance keys its table with the same strings, while
		/// XML_ROOTNAME above is set per instance.
		/// </summary>
		public static string XML_TAG_SERIAL = (string)NorreRa.Properties.g.lx();
		public static string XML_TAG_PCID = (string)NorreRa.Properties.g.mh();
		public static string XML_TAG_LOCALSEID = (string)NorreRa.Properties.g.mi();
		public static string XML_TAG_AUTHDATE = (string)NorreRa.Properties.g.ly();
		public static string XML_TAG_CANCELLATIONKEY = (string)NorreRa.Properties.g.lz();
		public static string XML_TAG_PRODUCT = (string)NorreRa.Properties.g.ml();
		public static string XML_TAG_RIPVERSION = (string)NorreRa.Properties.g.mm();

		/// <summary>
		/// These fields are only read, by setDefNode, so they add null values to the table.
		/// </summary>
		private string hKeySerial;
		private string hKeyPcid;
		private string hKeyLocaleid;
		private string hKeyAuthdate;
		private string hKeyCancelkey;
		private string hKeyProduct;
		private string hKeyRipversion;

		/// <summary>
		/// 認証解除代行XMLパラメーターの初期化メソッド
		/// </summary>
		public XmlParamAgencyCancel() {
			sDirFolder = (string)NorreRa.Properties.g.mb();
			this.nodeName = XML_ROOTNAME;
			this.nodeData = new Hashtable();
			// setDefNode needs nodeData to exist first. Calling it a second time on the same table
			// throws, because Hashtable.Add rejects a key that is already present.
			setDefNode();
		}
		/// <summary>
		/// 認証解除代行XMLパラメーターの初期化メソッド
		/// </summary>
		public void setDefNode() {
			this.nodeData.Add(XML_TAG_SERIAL, this.hKeySerial);
			this.nodeData.Add(XML_TAG_PCID, this.hKeyPcid);
			this.nodeData.Add(XML_TAG_LOCALSEID, this.hKeyLocaleid);
			this.nodeData.Add(XML_TAG_AUTHDATE, this.hKeyAuthdate);
			this.nodeData.Add(XML_TAG_CANCELLATIONKEY, this.hKeyCancelkey);
			this.nodeData.Add(XML_TAG_PRODUCT, this.hKeyProduct);
			this.nodeData.Add(XML_TAG_RIPVERSION, this.hKeyRipversion);
		}
		/// <summary>
		/// 製品シリアル
		/// </summary>
		public string SerialKey {
			// A getter returns null until its setter has been called, because each key starts with
			// a null value.
			get {return (string)this.nodeData[XML_TAG_SERIAL];}
			// The indexer replaces the existing entry, or adds it if the key is missing, so
			// setters never throw on repeated calls.
			set {this.nodeData[XML_TAG_SERIAL] = value;}
		}
		/// <summary>
		/// PC識別子
		/// </summary>
		public string PcID {
			get {return (string)this.nodeData[XML_TAG_PCID];}
			set {this.nodeData[XML_TAG_PCID] = value;}
		}
		/// <summary>
		/// クライアントの文字コード・国・言語を識別する情報
		/// </summary>
		public string LocaleID {
			get {return (string)this.nodeData[XML_TAG_LOCALSEID];}
			set {this.nodeData[XML_TAG_LOCALSEID] = value;}
		}
		/// <summary>
		/// 認証日付
		/// </summary>
		public string AuthDate {
			get {return (string)this.nodeData[XML_TAG_AUTHDATE];}
			set {this.nodeData[XML_TAG_AUTHDATE] = value;}
		}
		/// <summary>
		/// 解除キー
		/// </summary>
		public string CancelKey {
			get {return (string)this.nodeData[XML_TAG_CANCELLATIONKEY];}
			set {this.nodeData[XML_TAG_CANCELLATIONKEY] = value;}
		}
		/// <summary>
		/// 製品コード
		/// </summary>
		public string ProductCode {
			get {return (string)this.nodeData[XML_TAG_PRODUCT];}
			set {this.nodeData[XML_TAG_PRODUCT] = value;}
		}
		/// <summary>
		/// RIPのバージョン番号
		/// </summary>
		public string RipVersion {
			get {return (string)this.nodeData[XML_TAG_RIPVERSION];}
			set {this.nodeData[XML_TAG_RIPVERSION] = value;}
		}
	}
}
