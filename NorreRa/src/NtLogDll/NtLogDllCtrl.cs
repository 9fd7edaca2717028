using System;
using System.Runtime.InteropServices;

namespace NorreRa.NtLogDll
{
    /// <summary>
    /// ログUtilityコントローラクラス.
    /// </summary>
    public class NtLogDllCtrl
    {
        /************************/
        /** DLL インポート定義 **/
        /************************/
        #region  //--- (static) NtWebClientLog_Initialize-.
        /// <summary>
        /// NtWebClientLog Dllのイニシャライズ.
        /// </summary>
        /// <param name="Rootkey">レジストリキー</param>
        /// <returns>成否</returns>
        [DllImport("NtWebClientLog.dll",
                   CallingConvention = CallingConvention.StdCall,
                   CharSet = CharSet.Unicode)]
        public extern static bool NtWebClientLog_Initialize(String Rootkey);
        #endregion

        #region  //--- (static) NtWebClientLog_Finalize.
        /// <summary>
        /// NtWebClientLog Dllのファイナライズ.
        /// </summary>
        [DllImport("NtWebClientLog.dll",
                   CallingConvention = CallingConvention.StdCall,
                   CharSet = CharSet.Unicode)]
        public extern static void NtWebClientLog_Finalize();
        #endregion

        #region  //--- (static) WebClientMsgLog.
        /// <summary>
        /// ログ出力.
        /// </summary>
        /// <param name="LogLvl">レベル.</param>
        /// <param name="Msg">出力文字列.</param>
        /// <param name="FileName">ファイル名.</param>
        /// <param name="LineNumber">行数.</param>
        /// <param name="RootObj">オブジェクト.</param>
        [DllImport("NtWebClientLog.dll",
                   CallingConvention = CallingConvention.StdCall,
                   CharSet = CharSet.Unicode)]
        public extern static void WebClientMsgLogW(Int32 LogLvl,
                                                   String Msg,
                                                   String FileName,
                                                   Int32 LineNumber,
                                                   IntPtr RootObj);
        #endregion

        #region  //--- (static) WebClientMsgErrW.
        /// <summary>
        /// エラー出力.
        /// </summary>
        /// <param name="ErrMsgId">エラーメッセージID</param>
        /// <param name="ErrDetailCode">エラーコード</param>
        /// <param name="Msg">出力文字列</param>
        /// <param name="FileName">ファイル名</param>
        /// <param name="LineNumber">行数</param>
        /// <param name="RootObj">オブジェクト</param>
        [DllImport("NtWebClientLog.dll",
                  CallingConvention = CallingConvention.StdCall,
                  CharSet = CharSet.Unicode)]
        public extern static void WebClientMsgErrW(Int32 ErrMsgId,
                                                   Int32 ErrDetailCode,
                                                   String Msg,
                                                   String FileName,
                                                   Int32 LineNumber,
                                                   IntPtr RootObj);
        #endregion
    }
}
