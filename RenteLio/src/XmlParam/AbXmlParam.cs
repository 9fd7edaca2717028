/*
 * Base for XML parameter classes. Subclasses fill nodeName and nodeData, a Hashtable from tag name
 * to value, and this base exposes them together with a file path and a version value. The
 * constructor sets sDirFolder from g.mb(), and propCurrentVersion returns it. CheckVersion
 * replaces the entry under XML_VERSION with sDirFolder when that entry equals the same g.mb()
 * string.
 */
using System;
using System.Collections;
using RenteLio.FileFolder.Confirm;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using RenteLio.Properties;

namespace RenteLio.XmlParam {
	/// <summary>
	/// XMLパラメーター抽象クラス
	/// </summary>
	public abstract class AbXmlParam {
		protected static string XML_TAG_BASE = (string)RenteLio.Properties.g.mp();
		protected static string XML_VERSION = (string)RenteLio.Properties.g.mo();
		protected static string XML_ENCODE = (string)RenteLio.Properties.g.mq();

		/// <summary>識別対象キー</summary>
		protected static string KEY_TARGET = "TARGET";
		/// <summary>設定値：有効</summary>
		protected static string VALUE_TRUE = "true";
		/// <summary>設定値：無効</summary>
		protected static string VALUE_FALSE = "false";

		protected string nodeName;

		protected string authFilePath;

		protected Hashtable nodeData;

		protected string sDirFolder;

		protected string strXmlEncoding;

		public AbXmlParam () {
			this.sDirFolder = (string)RenteLio.Properties.g.mb();
		}

		/// <summary>
		/// バージョンが未設定なら既定値を設定する
		/// </summary>
		public void CheckVersion() {
			this.SetDefaultVersion();
		}

		/// <summary>
		/// ノード名称をセットする
		/// </summary>
		public string propStartElement {
			get { return nodeName; }
			set { nodeName = value; }
		}

		/// <summary>
		/// XMLファイルパスを返す
		/// </summary>
		public string propFilePath {
			get { return authFilePath; }
			set { authFilePath = value; }
		}

		/// <summary>
		/// エレメント取得情報を返す
		/// </summary>
		public Hashtable propElementData {
			// Returns the live table, so changes made through it are seen by the subclass
			// properties.
			get { return (Hashtable)nodeData; }
		}

		/// <summary>
		/// エレメント取得情報の件数を返す
		/// </summary>
		public int propElementDataCount {
			get { return nodeData.Count; }
		}

		/// <summary>
		/// カレントバージョンを返す
		/// </summary>
		public string propCurrentVersion {
			get { return this.sDirFolder; }
		}

		/// <summary>
		/// バージョンが未設定なら既定値を設定する
		/// </summary>
		protected void SetDefaultVersion() {
			// A non-null entry under XML_VERSION must exist here, because Equals is called on it.
			string wkver = (string)this.nodeData[AbXmlParam.XML_VERSION];
			if ( wkver.Equals((string)RenteLio.Properties.g.mb()) ) {
				this.nodeData[AbXmlParam.XML_VERSION] = this.sDirFolder;
			}
		}
	}
}
