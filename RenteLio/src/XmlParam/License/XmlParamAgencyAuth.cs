/*
 * Describes the parameters of a request with four child tags: serial, PC identifier, locale and
 * product number. Their names, like the root name, come from g. The constructor sets sDirFolder,
 * the root name and a new Hashtable, then setDefNode adds each tag with a null value. The
 * properties read and write those entries, so an unset property reads as null.
 */
using System.Collections;
using RenteLio.Localize;
using RenteLio.Properties;

namespace RenteLio.XmlParam.License {
	/// <summary>
	/// 認証代行XMLパラメーターを定義するクラス
	/// </summary>
	public class XmlParamAgencyAuth : AbXmlParam {
		// 必須
		public string XML_ROOTNAME = (string)RenteLio.Properties.g.mk();
		public static string XML_TAG_SERIAL = (string)RenteLio.Properties.g.lx();
		public static string XML_TAG_PCID = (string)RenteLio.Properties.g.mh();
		public static string XML_TAG_LOCALSEID = (string)RenteLio.Properties.g.mi();
		public static string XML_TAG_PRODUCTNO = (string)RenteLio.Properties.g.mj();

		private string hKeySerial;
		private string hKeyPcid;
		private string hKeyLocaleid;
		private string hKeyProductno;

		/// <summary>
		/// 認証代行XMLパラメーターの初期化メソッド
		/// </summary>
		public XmlParamAgencyAuth() {
			// The base constructor has already run and set this same value.
			sDirFolder = (string)RenteLio.Properties.g.mb();
			this.nodeName = XML_ROOTNAME;
			this.nodeData = new Hashtable();
			setDefNode();
		}
		/// <summary>
		/// 認証代行XMLパラメーターの初期化メソッド
		/// </summary>
		public void setDefNode() {
			// Calling this again on the same instance throws, because Hashtable.Add rejects a key
			// that is already present.
			this.nodeData.Add(XML_TAG_SERIAL, this.hKeySerial);
			this.nodeData.Add(XML_TAG_PCID, this.hKeyPcid);
			this.nodeData.Add(XML_TAG_LOCALSEID, this.hKeyLocaleid);
			this.nodeData.Add(XML_TAG_PRODUCTNO, this.hKeyProductno);
		}
		/// <summary>
		/// 製品シリアル
		/// </summary>
		public string SerialKey {
			get {return (string)this.nodeData[XML_TAG_SERIAL];}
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
		/// 製品番号
		/// </summary>
		public string ProductNo {
			// The cast succeeds for null, so an unset entry simply returns null.
			get {return (string)this.nodeData[XML_TAG_PRODUCTNO];}
			set {this.nodeData[XML_TAG_PRODUCTNO] = value;}
		}
	}
}
