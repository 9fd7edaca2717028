using System;
using System.Runtime.InteropServices;

namespace RenteLio.NtLogDll
{	
	/// <summary>
	/// NtLogDllのファンクションコールクラス.
	/// </summary>
	public class NtLogDllCtrl
	{
		#region NtWebClientLog "DLL functionImport"
		/// <summary>
		/// ログ機能を初期化する。
		/// </summary>
		/// <returns>{true : 正常, false : 異常}</returns>
		/// <remarks>
		/// NtWebClientLog_Initialize\n
		/// </remarks>
		/// <param name="Rootkey">コンフィグ情報ルートキー</param>
		[DllImport("NtWebClientLogFW.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool NtWebClientLog_Initialize(string Rootkey);

		/// <summary>
		/// ログ機能を終了する。
		/// </summary>
		/// <remarks>
		/// NtWebClientLog_Finalize\n
		/// </remarks>
		[DllImport("NtWebClientLogFW.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void NtWebClientLog_Finalize();

		/// <summary>
		/// Webブラウザ用ログを採取する(エラー時以外)。
		/// </summary>
		/// <remarks>
		/// WebClientMsgLogW\n
		/// </remarks>
		/// <param name="LogLvl">ログレベル</param>
		/// <param name="Msg">ログ内容</param>
		/// <param name="FileName">ログの吐き出しを行っているファイル名</param>
		/// <param name="LineNumber">ログの吐き出しを行っている行数(WebClientMsgLogが記述されている行番号)</param>
		/// <param name="RootObj">呼出し元となるオブジェクトのポインタ(未使用の場合はNULLを指定)</param>
		[DllImport("NtWebClientLogFW.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void WebClientMsgLogW(int LogLvl, string Msg, string FileName, int LineNumber, System.IntPtr RootObj);
		/// <summary>
		/// Webブラウザ用ログを採取する(エラー時)。
		/// </summary>
		/// <remarks>
		/// WebClientMsgErrW\n
		/// </remarks>
		/// <param name="ErrMsgId">エラーIDコード</param>
		/// <param name="ErrDetailCode">エラー詳細コード</param>
		/// <param name="Msg">ログ内容</param>
		/// <param name="FileName">ログの吐き出しを行っているファイル名</param>
		/// <param name="LineNumber">ログの吐き出しを行っている行数(WebClientMsgLogが記述されている行番号)</param>
		/// <param name="RootObj">呼出し元となるオブジェクトのポインタ(未使用の場合はNULLを指定)</param>
		[DllImport("NtWebClientLogFW.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void WebClientMsgErrW(int ErrMsgId, int ErrDetailCode, string Msg, string FileName, int LineNumber, System.IntPtr RootObj);
		#endregion
	}
}
