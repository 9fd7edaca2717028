/*
 * C#: UTF-32
 * ファイル名	: AppWebcProgram.cs
 * 機能説明	: アプリ起臃à坤
 * 
 * 更新履M	: 2017.05.31	初O作成
 *		:
 */
using System;
using System.Windows.Forms;
using System.Threading;

using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Localize;
using RenteLio.ConsoleLog;

namespace Wizard
{
	/// <summary>
	/// Entry point that lets only one instance run at a time, sets up logging and application
	/// initialization, and then shows the wizard main form. Each setup failure throws: an
	/// EllerenException is reported through its own output mode, and anything else is shown in a
	/// warning message box. The finally block finalizes the client app whenever an initializer was
	/// created, and releases the mutex only if it was acquired.
	/// </summary>
	static class Launcher
	{
		/// <summary>
		/// Held in a static field so that the mutex stays referenced for as long as Main runs.
		/// </summary>
		private static System.Threading.Mutex _appMutex;

		//**
		//** アプリ起臃à毪筏瑜份帽`ゲ`ト
		//** メイン画面の表示制御
		//** アプリ^K朔e理
		//**
		[STAThread]
		static void Main(string[] args)
		{
			AbAppInitialize appInit = null;
			string strErrMsg = null;
			bool bMutexFlg = false;
			ConsoleSetting pConsoleSetting = null;
			EllerenException erEx = new EllerenException(StringDecoder.DecodeStringAt456());
			try
			{
				// ミュ`テックス
				// 重
            	_appMutex = new System.Threading.Mutex(false,RenteLio.ComConst.AbComConst.MUTEX_NAME );
				// A zero timeout polls without waiting; false means another process holds the
				// named mutex, so this instance stops.
				if ( ! _appMutex.WaitOne(0,false ) )
            	{
              		throw new System.Exception( PropLocalize.propMessage.getString( StringDecoder.DecodeStringAt5736()));
            	}
				// Set only after ownership is gained, because ReleaseMutex on a mutex this thread
				// does not own throws.
				bMutexFlg = true;

				// ConsoleSetting
				// コンソ`ル情螭蛉~定Oを行う
				pConsoleSetting = new ConsoleSetting();
				if ( !pConsoleSetting.SetLogFile(AbComConst.NT_LOG_ST_PROG))
				{
					strErrMsg = string.Format( PropLocalize.propMessage.getString( StringDecoder.DecodeStringAt2022()), StringDecoder.DecodeStringAt4998());
					throw new System.Exception( strErrMsg);
				}

				// appInit
				appInit = new TelriVik.Program.AppInitializeProgram();
				appInit.setModuleName();

				// 初期化データ格I用インタンスにappInitをO定
				InitData.Instance.LogOutInstance = appInit;

				// アプリケ`ション限定初期化
				if ( !(appInit.ArgNativeInitilize( AbComConst.NT_LOG_ST_PROG, args)))
				{
					strErrMsg = string.Format( PropLocalize.propMessage.getString( StringDecoder.DecodeStringAt2022()), "");
					throw new System.Exception( strErrMsg); // ErrorLogはMiwsException
				}
				erEx.NtLogOut(1, StringDecoder.DecodeStringAt4678());
				if ( ! appInit.InitilizeClientApp())
				{
					strErrMsg = string.Format( PropLocalize.propMessage.getString( StringDecoder.DecodeStringAt2022()), StringDecoder.DecodeStringAt3954());
					// This failure is raised as EllerenException so it is reported through its own
					// dialog mode rather than the plain message box.
					erEx.SetParameter( EllerenException.OUT_MODE_ERRDIALG,strErrMsg);
					throw erEx; // Exceptionエラ`を返す
				}

				// These must run before any window is created, because
				// SetCompatibleTextRenderingDefault throws once a window exists.
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				
				// ウィザ`ド処理を{整
				Application.Run(new TelriVik.Program.WzdMainForm());
			}
			catch( EllerenException erEx2)
			{
				// This catch must precede the general one, since EllerenException is an Exception
				// and would otherwise be unreachable.
				erEx2.NtOutwithMode();
			}
			catch( Exception ex)
			{
				MessageBox.Show(ex.Message , StringDecoder.DecodeStringAt2934(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally  //終理
			{
				if( appInit != null)
				{
					appInit.FinalizeClientApp();
				}
            	if (bMutexFlg ==  true ) 
				{
            		_appMutex.ReleaseMutex();
            	}
			}
		}
	}
}
