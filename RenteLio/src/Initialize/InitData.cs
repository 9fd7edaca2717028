/*
 * Holds shared startup state as a lazily created singleton: XML parameter objects, a logging
 * object, mode strings, registry key parts and a products folder path. The constructor fills in
 * defaults, and callers may replace any object through its setter. The getters of the registry
 * properties return root plus suffix, but their setters replace only the suffix. For example,
 * setting RegWeb to "X" makes RegWeb return REG_KEY_ROOT + "X", while ArgRegWeb returns "X".
 */
namespace RenteLio.Initialize
{
	using RenteLio.ComConst;
	using RenteLio.EllerenExcept;
	using RenteLio.Properties;
	using RenteLio.XmlParam;
	using RenteLio.XmlParam.Firmware;
	using RenteLio.XmlParam.EllerenProxy;
	using System;
	using System.IO;

	public class InitData
	{
		private static InitData instance;
		private XmlParamProxy paramProxy;
		private XmlParamUndoInfo paramUndoInfo;
		private XmlParamFWNotify paramFWNotify;
		private XmlParamIO xmlParamIO;
		/// <summary>
		/// Stays null until it is assigned through LogOutInstance.
		/// </summary>
		private AbAppInitialize logOut;
		/// <summary>
		/// argBat and modeElleren stay null until they are assigned.
		/// </summary>
		private string argBat;
		private string modeElleren;
		private string regRoot;
		private string regRLP;
		private string regWeb;
		private string productsPath;

		private InitData()
		{
			this.regRoot = AbComConst.REG_KEY_ROOT;
			this.regRLP = AbComConst.REG_KEY_DEF_RLP;
			this.regWeb = AbComConst.REG_KEY_DEF_WEB;
			this.paramProxy = new XmlParamProxy();
			// XmlParamIO receives the default web suffix at construction, and setting RegWeb later
			// changes only this class's field.
			this.xmlParamIO = new XmlParamIO(this.regWeb);
			this.paramUndoInfo = new XmlParamUndoInfo();
			this.paramFWNotify = new XmlParamFWNotify();
			// GetPathRoot keeps only the drive part, so "D:\apps\x" becomes "D:\". An unset
			// variable gives null here, and Path.Combine then throws, so the constructor fails.
			var root = Path.GetPathRoot(Environment.GetEnvironmentVariable((string)g.sf()));
			this.productsPath = Path.Combine(root, AbComConst.GALTENEX_PRODUCTS_NAME);
		}

		public static InitData Instance {
			get {
				return instance ?? (instance = new InitData());
			}
		}

		public XmlParamProxy ParamProxyInstance {
			set {
				this.paramProxy = value;
			}
			get {
				return this.paramProxy;
			}
		}

		public XmlParamUndoInfo ParamUndoInfoInstance {
			set {
				this.paramUndoInfo = value;
			}
			get {
				return this.paramUndoInfo;
			}
		}

		public XmlParamFWNotify ParamFWNotifyInstance {
			set {
				this.paramFWNotify = value;
			}
			get {
				return this.paramFWNotify;
			}
		}

		public XmlParamIO XmlParmIOInstance {
			set {
				this.xmlParamIO = value;
			}
			get {
				return this.xmlParamIO;
			}
		}

		public AbAppInitialize LogOutInstance {
			set {
				this.logOut = value;
			}
			get {
				return this.logOut;
			}
		}

		public string ArgBat {
			get {
				return this.argBat;
			}
			set {
				this.argBat = value;
			}
		}

		public string ModeElleren {
			get {
				return this.modeElleren;
			}
			set {
				this.modeElleren = value;
			}
		}

		/// <summary>
		/// Setting this stores only the suffix, and REG_KEY_ROOT is added back when it is read.
		/// </summary>
		public string RegRLP {
			get {
				return this.regRoot + this.regRLP;
			}
			set {
				this.regRLP = value;
			}
		}

		public string ArgRegRLP {
			get {
				return this.regRLP;
			}
		}

		public string RegWeb {
			get {
				return this.regRoot + this.regWeb;
			}
			set {
				this.regWeb = value;
			}
		}

		public string ArgRegWeb {
			get {
				return this.regWeb;
			}
		}

		public string GaltenexProductsPath {
			get {
				return this.productsPath;
			}
		}

		static InitData()
		{
		}
	}
}
