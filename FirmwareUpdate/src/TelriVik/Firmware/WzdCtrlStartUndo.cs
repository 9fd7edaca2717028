/*
 * Drives the first wizard page (number 0) for firmware undo. It builds the start panel, fills its
 * labels with localized undo texts, and chooses between the normal route to page 1 and a proxy
 * route to page 2. A proxy option click sets the next page to 2 and asks the main form to advance,
 * and postProcessing skips its network check on that route. RestorationPanelPage and preProcessing
 * set the successor back to 1.
 */
using System ;
using SolmeBex ;
using RenteLio.EllerenExcept ;
using RenteLio.Localize ;
namespace TelriVik.Firmware
{
	// ====================================================================
	/// <summary>
	/// Wizardのエントリーポイント画面処理
	/// </summary>
	// ====================================================================
	internal class WzdCtrlStartUndo:AbWzdCtrl
	{
		// --------------------------------------------------------
		// フィールド
		// --------------------------------------------------------
		//----------------
		private string      i_className = "WzdCtrlStartUndo";		// クラス名
		
		// --------------------------------------------------------
		//	初期化処理
		// --------------------------------------------------------
		public	WzdCtrlStartUndo()
		{
			// Page 0 runs without a background thread, with Next and Cancel usable and Back
			// disabled and hidden, since it is the entry page.
			wzdPnlPangeNextNo 		= 1 ; // 
			wzdPnlPageNo     		= 0 ; // 0から始まる画面番号
			isBackground			= false ;	// パネル別スレッド起動ﾌﾗｸﾞ(true:起動する)
			isLastPanel				= false ;	// 最終パネルﾌﾗｸﾞ(true:最終パネル)
			// ボタンのフラグ
			isNextButton			= true ;	// Nextボタン活性フラグ
			isBackButton			= false ;	// Backボタン活性フラグ
			isCancelButton			= true ;	// Cancelボタン活性フラグ
			// ボタンの表示
			isNextBtnVisible     	= true ;	// true : 表示
			isBackBtnVisible     	= false ;	// true : 表示
			isCancelBtnVisible   	= true ;	// true : 表示
			// ボタンの名称
			nameNextButton			= PropLocalize.propLiteral.getString("btnNext") ;
			nameBackButton			= PropLocalize.propLiteral.getString("btnBack") ;
			nameCancelButton		= PropLocalize.propLiteral.getString("btnCancel") ;
			isDisplayBackCtrl		= true ;	// true : パネルクリアして表示
		}

		// --------------------------------------------------------
		/// <summary>
		/// 画面クラスのインスタンスを作成する処理
		/// </summary>
		// --------------------------------------------------------
		protected override bool createPanelPage()
		{
			bool					ret	   = false ;
			WzdPanelPageStart		pnlPage1 = null ; // 
			EllerenException e = new EllerenException(i_className + "(createPanelPage)");
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");
				// Creates the start panel and registers this controller with it; initPanelPage
				// casts objUserControl to WzdPanelPageStart, so it must run after this.
				objUserControl		= new WzdPanelPageStart() ;
				pnlPage1 			= (WzdPanelPageStart)objUserControl ;	// 初期画面
				
				// 画面が制御用ｲﾝｽﾀﾝｽをセットする
				pnlPage1.setWzdCtrlInstance(this) ;	// 自分自信のインスタンス
				ret        = true ;
				
			}catch (EllerenException e2){
				e2.NtOutwithMode() ;
			}catch (Exception e3) {
				e.SetParameter( e3.Message ) ;
				e.NtErrOutWithDialog() ;
			}finally {
				e.NtLogOut(1,"End <---");
			}
			return ret ;
		}

		// --------------------------------------------------------
		/// <summary>
		/// 画面初期化処理
		/// </summary>
		// --------------------------------------------------------
		protected override bool initPanelPage()
		{
			// Besides localizing the labels, sets the shared ProgressWordID to FWUNDO; the search
			// page later replaces it with NORMAL or NOTFWUP once its lookup ends.
			bool					ret	   = false ;
			WzdPanelPageStart		pnlPage1 = null ; // 
			EllerenException e = new EllerenException(i_className + "(initPanelPage)");
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");
				pnlPage1 			= (WzdPanelPageStart)objUserControl ;	// 初期画面

				// ----------------------------------------------
				// 1ページ
				pnlPage1.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageUndoStartMsg1")) ;
				pnlPage1.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageStartMsg2Undo")) ;
				pnlPage1.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageUndoStartMsg3")) ;
				pnlPage1.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PageStartMsg4")) ;
				pnlPage1.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageStartMsg5")) ;
				pnlPage1.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageStartMsg6")) ;
				pnlPage1.localizeLbPageMsg7(PropLocalize.propLiteral.getString("FW_PageStartMsg7")) ;
				pnlPage1.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PageCommonMsg1")) ;
				pnlPage1.localizeLbPageMsg9(PropLocalize.propLiteral.getString("FW_PageStartMsg8")) ;
				pnlPage1.localizeLbPageMsg10(PropLocalize.propLiteral.getString("FW_PageStartMsg9")) ;
				pnlPage1.localizeLbPageMsg11(PropLocalize.propLiteral.getString("FW_PageStartMsg10")) ;
			    // Label for the proxy option whose click is handled in GenerateEvent.
			    pnlPage1.localizeLbOptProxy(PropLocalize.propLiteral.getString("OptProxy")) ;
			    
				// ----------------------------------------------
				// 進捗画面の単語
			    ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_FWUNDO;
				// ----------------------------------------------
				ret        = true ;
				
			}catch (EllerenException e2){
				e2.NtOutwithMode() ;
			}catch (Exception e3) {
				e.SetParameter( e3.Message ) ;
				e.NtErrOutWithDialog() ;
			}finally {
				e.NtLogOut(1,"End <---");
			}
			return ret ;
		}
		
		// --------------------------------------------------------
		/// <summary>
		/// パネルを表示する前に行う処理
		/// </summary>
		// --------------------------------------------------------
		public override bool preProcessing()
		{
			bool					ret	   = false ;
			EllerenException e = new EllerenException( i_className + "(preProcessing)") ;
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");
				// Restores page 1 as the default successor each time before the panel is shown.
				wzdPnlPangeNextNo = 1 ; 	// 次画面番号
				ret = true ;
				
			}catch (EllerenException e2){
				e2.NtOutwithMode() ;
			}catch (Exception e3) {
				e.SetParameter( e3.Message ) ;
				e.NtErrOutWithDialog() ;
			}
			finally {
				e.NtLogOut(1,"End <---");
			}
			return ret ;
		}
		
		// --------------------------------------------------------
		/// <summary>
		/// パネルを表示した後に行う処理
		/// </summary>
		// --------------------------------------------------------
		public override bool postProcessing()
		{
			bool					ret	   = false ;
			EllerenException e = new EllerenException(i_className + "(postProcessing)");
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");

				// The network check applies to every route except page 2, the proxy route set by
				// GenerateEvent; without a network the warning dialog is raised and ret stays
				// false.
				if( propNextPanelPageNo != 2 )
				{
					// ブラウザ(Proxy)起動時はネットワーク断を行うため
					// ネットワーク接続がない場合はエラーメッセージ
					if ( !RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable() )
					{
					    //ネットワークに接続されていません。ネットワーク接続を確認してください。
						e.SetParameter( EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));
						throw e;
					}
				}
				ret = true ;
			}catch (EllerenException e2){
				e2.NtOutwithMode() ;
			}catch (Exception e3) {
				e.SetParameter( e3.Message ) ;
				e.NtErrOutWithDialog() ;
			}
			finally {
				e.NtLogOut(1,"End <---");
			}
			return ret ;
		}
		
		// --------------------------------------------------------
		/// <summary>
		/// 画面を戻す処理
		/// </summary>
		// --------------------------------------------------------
		public override bool RestorationPanelPage()
		{
			bool					ret	   = false ;
			EllerenException e = new EllerenException(i_className + "(RestorationPanelPage)");
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");

				// Coming back to this page resets the route to page 1, so after a proxy detour the
				// next Next goes to page 1 and the network check applies again.
				propNextPanelPageNo = 1;
				ret = true ;
				
			}catch (EllerenException e2){
				e2.NtOutwithMode() ;
			}catch (Exception e3) {
				e.SetParameter( e3.Message ) ;
				e.NtErrOutWithDialog() ;
			}finally {
				e.NtLogOut(1,"End <---");
			}
			return ret ;
		}

		// --------------------------------------------------------
		/// <summary>
		/// イベント実行
		/// </summary>
		// --------------------------------------------------------
		public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
		{
			EllerenException ex = new EllerenException( i_className + "(GenerateEvent)") ;
			try {
				// ----------------------------------------------
				ex.NtLogOut(1,"Start--->");
				// プロキシイベント
				if ( eventID == WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY ) { 
					// The proxy option advances at once instead of waiting for Next; setting 2
					// first makes that advance go to page 2 and skip the network check in
					// postProcessing. Other event IDs do nothing here.
					propNextPanelPageNo = 2;
					InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
				}
				
			}catch (EllerenException ex2) {
				ex2.NtOutwithMode() ;
			}catch (Exception ex3) {
				ex.SetParameter( ex3.Message ) ;
				ex.NtErrOutWithDialog() ;
			}finally {
				ex.NtLogOut(1,"End <---");
			}
		}
	}
}
