/*
 * Wraps two web service calls made through the elleren client: an authorization check and a fetch
 * of the software list. The caller sets the input properties first, then calls chkCancelKey or
 * getSoftware. Each call resets ActionInfoProgram's download info to the error status, builds a
 * client with the optional proxy, checks the network, calls the server and decrypts every returned
 * value with DecryNW2Param. On success it sets the download status and returns true. A failure is
 * reported through EllerenException and the call returns false instead of throwing.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using RenteLio;
using RenteLio.Initialize;
using RenteLio.XmlParam.EllerenProxy;
using Wizard;


namespace TelriVik.Program
{
	public class WebMethodInstance
	{
		/// <summary>
		/// Prefixed to a per-method suffix to name the source in each method's EllerenException.
		/// </summary>
		private        string    className;	//	（ローカライズで使用する）クラス名
		private        string    serialKey;
		private        string    pcId;
		private        string    localeId;
		private        string    productNo;
		private        string    ripVersion;
		private        string    authFlg;
		/// <summary>
		/// errorId and errorMessage are filled by the web calls as out parameters, so after a call
		/// they hold that call's server values, which can be null.
		/// </summary>
		private        string    errorId;
		private        string    errorMessage;

		
		#region  Construct
		/// <summary>
		/// 　コンストラクタ（プロパティー初期化）
		/// </summary>
		public  WebMethodInstance()
		{
			className           = (string)StringDecoder.DecodeStringAt1820();
		}
		#endregion  Construct

		#region  プロパティー
		//-------------------------------------------------------
		///<summary>		シリアルナンバー（プロパティー：属性：SET）		</summary>
		//-------------------------------------------------------
		public string propSerialKey
		{
			set
			{
				serialKey			= value;
			}
			get
			{
				return ( serialKey);
			}
		}
		//-------------------------------------------------------
		///<summary>		ＰＣ識別ＩＤ（プロパティー：属性：SET）	</summary>
		//-------------------------------------------------------
		public string propPcID
		{
			set
			{
				pcId			= value;
			}
			get
			{
				return ( pcId);
			}
		}
		//-------------------------------------------------------
		///<summary>		サーバ言語ＩＤ（プロパティー：属性：SET）	</summary>
		//-------------------------------------------------------
		public string propLocaleID
		{
			set
			{
				localeId			= value;
			}
			get
			{
				return ( localeId);
			}
		}
		//-------------------------------------------------------
		///<summary>		機種名（プロパティー：属性：SET）	</summary>
		//-------------------------------------------------------
		public string propProductNo
		{
			set
			{
				productNo			= value;
			}
			get
			{
				return ( productNo);
			}
		}
		//-------------------------------------------------------
		///<summary>		バージョン（プロパティー：属性：SET）	</summary>
		//-------------------------------------------------------
		public string propRipVersion
		{
			set
			{
				ripVersion			= value;
			}
			get
			{
				return ( ripVersion);
			}
		}
		//-------------------------------------------------------
		///<summary>		認証ＦＬＧ（プロパティー：属性：SET）	</summary>
		//-------------------------------------------------------
		public string propAuthFlg
		{
			set
			{
				authFlg			= value;
			}
			get
			{
				return ( authFlg);
			}
		}
		//-------------------------------------------------------
		///<summary>		エラーID（プロパティー：属性：SET）</summary>
		//-------------------------------------------------------
		public string propErrorID
		{
			set
			{
				errorId			= value;
			}
			get
			{
				return ( errorId);
			}
		}

		//-------------------------------------------------------
		///<summary>		エラーメッセージ（プロパティー：属性：SET）</summary>
		//-------------------------------------------------------
		public string propErrorMessage
		{
			set
			{
				errorMessage			= value;
			}
			get
			{
				return ( errorMessage);
			}
		}


		#endregion  プロパティー

		#region パブリックメソッド
		/// <summary>
		/// 認証チェック
		/// </summary>
		/// <returns></returns>
		public	bool	chkCancelKey()
		{
			bool							ret				 = false;
			string							errorIDDecrypt	 = null;
			string							wk				 = null;
			RenteLio.EllerenExcept.EllerenException
					ellerenEx		= new RenteLio.EllerenExcept.EllerenException(
					className + (string)StringDecoder.DecodeStringAt774());

			try
			{
				// This logs the same decoded text as MiDEBUGMSG.STARTSUB, and the finally block
				// logs the text of ENDSUB, so each call is bracketed in the log even when it
				// fails.
				ellerenEx.NtLogOut(					1	,(string)StringDecoder.DecodeStringAt2106());


				//	解析状況、ユーザー情報ＤＬ WebMethod のセット初期化
				ActionInfoProgram.Instance.InitDownloadInfo(ActionInfoProgram.DW_DATA_STATUS_ERROR);
				// Clearing the flag means a failure before the web call leaves no result from an
				// earlier call.
				authFlg = null;


				//	ＭＩＷＳ-Ｍ インスタンス作成
				TelriVik.Program.elleren.elleren	ellerenMethod	=  this.getEllerenIntanse();

				// getEllerenIntanse returns null after reporting its own error, so reaching this
				// branch puts a second report on top of it.
				if (ellerenMethod == null)
				{
                    //'プロキシ情報取得に失敗しました（内容不正、または取得エラー）
					wk = string.Format((string)StringDecoder.DecodeStringAt3030(), new object[] { });
					ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, wk); 

					throw  ellerenEx;
				}

                // No network is reported with a warning dialog rather than an error output.
                if (!RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable())
				{
					ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_WARNDIALG, 
                        RenteLio.Localize.PropLocalize.propMessage.getString( (string)StringDecoder.DecodeStringAt724() ) );

					throw  ellerenEx;
				}

				//------------------------
				//	ＷＥＢメソッド実行
				//------------------------
				authFlg	= ellerenMethod.chkCancelKey( serialKey, pcId, localeId, out  errorId, out  errorMessage);

				// A null errorId means the server returned an answer. Otherwise errorId carries an
				// encrypted error code.
				if (errorId == null)
				{
					if (!RenteLio.Code.CodeCtrl.DecryNW2Param(authFlg, ref errorIDDecrypt))
					{
						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							(string)StringDecoder.DecodeStringAt4800());

						throw  ellerenEx;
					}

					// Only a decrypted value of 1 passes. For example, a decrypted "0" sets the
					// status to NOAUTH and fails. Text that is not a number makes Convert.ToInt32
					// throw, and the general catch reports it.
					if (Convert.ToInt32( errorIDDecrypt) != 1)
					{
						ActionInfoProgram.Instance.DownloadInforStatus	= ActionInfoProgram.DW_DATA_STATUS_NOAUTH;

						wk = string.Format((string)StringDecoder.DecodeStringAt234Len76(),errorIDDecrypt);
						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, wk);

						throw  ellerenEx;
					}
				}
				else
				{
					if (!RenteLio.Code.CodeCtrl.DecryNW2Param(errorId, ref  wk))
					{
						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							(string)StringDecoder.DecodeStringAt1300());

						throw  ellerenEx;
					}

					// One particular decrypted code means maintenance and sets that status. Any
					// other code is put into the message.
					if (wk.CompareTo((string)StringDecoder.DecodeStringAt140()) 	== 0)
					{
						ActionInfoProgram.Instance.DownloadInforStatus	= ActionInfoProgram.DW_DATA_STATUS_MAINTENANCE;

						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							(string)StringDecoder.DecodeStringAt5752());
					}
                    else
                    {
                        wk = string.Format((string)StringDecoder.DecodeStringAt4474(), wk);
                        ellerenEx.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, wk);
                    }
					// This throw covers both branches, so any server error code ends the call with
					// a false result.
					throw  ellerenEx;
				}

				// This is reached only when errorId was null and the decrypted flag was 1.
				ret	= true;
			}
			catch (RenteLio.EllerenExcept.EllerenException e1)
			{
				// Each expected failure was thrown after SetParameter chose its output mode, and
				// NtOutwithMode reports it in that mode.
				e1.NtOutwithMode();
			}
			catch (Exception e2)
			{
				// Any other exception, such as a format or index error, has its message reported
				// through the error dialog.
				ellerenEx.SetParameter( e2.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt1612());
			}

			return  ret;
		}

		/// <summary>
		/// ソフトウェア情報取得
		/// </summary>
		/// <returns></returns>
		public	bool	getSoftware()
		{
			bool							ret				 = false;
			string							wkErrCode		 = null;

			string[]						upDate;			//	アップデート日付
			string[]						size;			//	サイズ
			string[]						messageA;		//	メッセージながい
			string[]						message;		//	メッセージ
			string[]						type;			//	ソフトウェア識別種類

			string							fileNameItr		 = null;		//	ファイル名
			string							updateDateItr	 = null;		//	アップデート日付
			string							sizeItr			 = null;			//	サイズ
			string							messageAItr		 = null;		//	メッセージながい
			string							messageItr		 = null;		//	メッセージ
			string							typeItr			 = null;		//	ソフトウェア識別種類

			string							wk				 = null;
			RenteLio.EllerenExcept.EllerenException
					ellerenEx		= new RenteLio.EllerenExcept.EllerenException(
					className + (string)StringDecoder.DecodeStringAt2944());

			try
			{
				ellerenEx.NtLogOut(					1	,(string)StringDecoder.DecodeStringAt2106());


				//	解析状況、ユーザー情報ＤＬ WebMethod のセット初期化
				ActionInfoProgram.Instance.InitDownloadInfo(ActionInfoProgram.DW_DATA_STATUS_ERROR);


				//	ＭＩＷＳ-Ｍ インスタンス作成
				TelriVik.Program.elleren.elleren	ellerenMethod	=  this.getEllerenIntanse();

				if (ellerenMethod == null)
				{
					wk = string.Format((string)StringDecoder.DecodeStringAt3030(), new object[] { });
					ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							wk);

					throw  ellerenEx;
				}

                if (!RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable())
				{
					ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_WARNDIALG, 
                        RenteLio.Localize.PropLocalize.propMessage.getString( (string)StringDecoder.DecodeStringAt724() ) );

					throw  ellerenEx;
				}

				//------------------------
				//	ＷＥＢメソッド実行
				//------------------------
				string[]	result	=ellerenMethod.getSoftware( productNo, ripVersion, localeId,
						out  upDate,		out  size, out  messageA, out  message, out  type,
						out  errorId, out  errorMessage);

				// The error code is checked before the rows, so a call that returns both an error
				// and rows stores no rows.
				if (errorId != null)
				{
					if (!RenteLio.Code.CodeCtrl.DecryNW2Param(errorId, ref  wkErrCode))
					{
						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							(string)StringDecoder.DecodeStringAt1300());

						throw  ellerenEx;
					}

					if (wkErrCode.CompareTo((string)StringDecoder.DecodeStringAt140()) 	== 0)
					{
						ActionInfoProgram.Instance.DownloadInforStatus	= ActionInfoProgram.DW_DATA_STATUS_MAINTENANCE;

						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							(string)StringDecoder.DecodeStringAt5752());
					}
                    else
                    {
                        wk = string.Format((string)StringDecoder.DecodeStringAt2324(), wkErrCode);
                        ellerenEx.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, wk);
                    }

					throw  ellerenEx;
				}

				// A null result throws NullReferenceException here, which the general catch
				// reports.
				if (result.Length > 0)
				{
					bool	error	= false;

					// The out arrays are read in parallel with result at the same index, so each
					// must be at least as long as result; a shorter one throws
					// IndexOutOfRangeException.
					for (int inx = 0; inx < result.Length; inx++)
					{
						if (!RenteLio.Code.CodeCtrl.DecryNW2Param(result   [inx], ref  fileNameItr))
						{
							error	= true;
							break;
						}
						if (!RenteLio.Code.CodeCtrl.DecryNW2Param(upDate   [inx], ref  updateDateItr))
						{
							error	= true;
							break;
						}
						if (!RenteLio.Code.CodeCtrl.DecryNW2Param(size     [inx], ref  sizeItr))
						{
							error	= true;
							break;
						}
						if (!RenteLio.Code.CodeCtrl.DecryNW2Param(messageA [inx], ref  messageAItr))
						{
							error	= true;
							break;
						}
						if (!RenteLio.Code.CodeCtrl.DecryNW2Param(message  [inx], ref  messageItr))
						{
							error	= true;
							break;
						}
						if (!RenteLio.Code.CodeCtrl.DecryNW2Param(type     [inx], ref  typeItr))
						{
							error	= true;
							break;
						}

						// Each row is stored as soon as all six of its fields decrypt, before the
						// next row is read.
						ActionInfoProgram.Instance.SetDownloadInfo(
								fileNameItr, updateDateItr, sizeItr,
								messageAItr, messageItr, typeItr);
					}

					// Rows stored before a failure are discarded. For example, with three rows and
					// a failed size at index 2, rows 0 and 1 are stored and then wiped by
					// InitDownloadInfo.
					if (error)
					{
						//	ＤＬ情報取得に失敗しました（内容不正）
						ActionInfoProgram.Instance.InitDownloadInfo(ActionInfoProgram.DW_DATA_STATUS_ERROR);

						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							(string)StringDecoder.DecodeStringAt528());

						throw  ellerenEx;
					}

					ActionInfoProgram.Instance.DownloadInforStatus	= ActionInfoProgram.DW_DATA_STATUS_EXIST;
				}
				else
				{
					// An empty list still counts as success: the status becomes NONE and the
					// method returns true.
					ActionInfoProgram.Instance.DownloadInforStatus	= ActionInfoProgram.DW_DATA_STATUS_NONE;
				}

				ret	= true;
			}
			catch (RenteLio.EllerenExcept.EllerenException e1)
			{
				e1.NtOutwithMode();
			}
			catch (Exception e2)
			{
				ellerenEx.SetParameter( e2.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt1612());
			}

			return  ret;
		}

		#endregion  パブリックメソッド
		#region  プライベートメソッド
		//-------------------------------------------------------
		///<summary>
		///	ＭＩＷＳインスタンス作成
		///</summary>
		//-------------------------------------------------------
		private  TelriVik.Program.elleren.elleren		getEllerenIntanse()
		{
			System.Net.WebProxy						proxy;				//	ＨＴＴＰプロキシココから
			XmlParamProxy							xmlParamProxy;		//	ＰＡＲＡＭプロキシ情報	
			TelriVik.Program.elleren.elleren			retInstance = null;				//	戻り値用

			TelriVik.Program.elleren.elleren			converInstance;		//	ＷＥＢメソッド参照インスタンス
			RenteLio.EllerenExcept.EllerenException
					ellerenEx		= new RenteLio.EllerenExcept.EllerenException(
					className + (string)StringDecoder.DecodeStringAt1652());

			try
			{
				converInstance				= new TelriVik.Program.elleren.elleren();

				//----------------------------------------------
				//	プロキシ設定コードここから
				//	Parm　ファイル参照
				//----------------------------------------------
				xmlParamProxy		= (XmlParamProxy)RenteLio.Initialize.InitData.Instance.ParamProxyInstance;

				//	使用する場合のみ設定
				if (xmlParamProxy.propUse)
				{
					// The explicit cast throws InvalidCastException if GetProxyInfo returns any
					// other proxy type, and the general catch reports it.
					proxy				= (System.Net.WebProxy)xmlParamProxy.GetProxyInfo();
					if (proxy == null)
					{
						ellerenEx.SetParameter( RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, 
							(string)StringDecoder.DecodeStringAt3848());

						throw  ellerenEx;
					}
					// When propUse is false, Proxy is left as the client's default.
					converInstance.Proxy	= proxy; 
				}

				// retInstance is set only after proxy setup succeeds, so every failure returns
				// null, which both callers check.
				retInstance	= converInstance;
			}
			catch (RenteLio.EllerenExcept.EllerenException e1)
			{
				e1.NtOutwithMode();
			}
			catch (Exception e2)
			{
				ellerenEx.SetParameter( e2.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut( 1, (string)StringDecoder.DecodeStringAt1612());
			}

			return  retInstance;
		}
        #endregion  プライベートメソッド
    }
}
