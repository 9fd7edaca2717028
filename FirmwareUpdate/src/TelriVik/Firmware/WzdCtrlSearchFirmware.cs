/*
 * Runs the wizard page that looks up firmware for the connected printer. It fills a web-query
 * object from the shared ActionInfoFirmware data, then shows a progress panel while the query runs
 * off the UI thread. preProcessing converts each printer value into i_WebSeviceCtrl and starts the
 * waiter worker, which checks the network, starts the executer worker and ticks the bar until
 * i_IsbkWkExcuterRun goes false. The executer's normal completion sets the bar to 100 and clears
 * that flag, or the panel's Cancel click clears it and writes CANCEL. The waiter's completion then
 * reads ActionInfoFirmware.Instance.FirmwareUpdateInforStatus to move the wizard forward or back,
 * and postProcessing reads the same status to pick the next page. Most methods report failures
 * through an EllerenException named after themselves instead of rethrowing.
 */
using System ;
using System.Windows.Forms ;
using SolmeBex ;
using RenteLio.EllerenExcept ;
using RenteLio.Localize ;
using System.ComponentModel;
namespace TelriVik.Firmware
{
	// ====================================================================
	/// <summary>
	/// 検索
	/// </summary>
	// ====================================================================
	internal class WzdCtrlSearchFirmware:AbWzdCtrl
	{
		// --------------------------------------------------------
		// フィールド
		// --------------------------------------------------------
		//---------------- 接続確認バックグラウンド処理用
		private System.ComponentModel.BackgroundWorker 	i_BkWkWaitter;		// バックグラウンド用
		//---------------- バックグラウンド処理用
		private System.ComponentModel.BackgroundWorker 	i_BkWkExcuter;		// バックグラウンド用
		//---------------- WEBパラメータ
		private WebMethodInstance						i_WebSeviceCtrl;	// 通信パラメータ
		//---------------- Progress用
		private int				i_progressCount;	// 進捗バーの回数
		/// <summary>
		/// Set by the executer when its work starts, and cleared by the next waiter progress report
		/// after that report enables the panel's Cancel button, so the button becomes usable only
		/// once a query is running.
		/// </summary>
		private bool			i_CancelReady;		// 命令が帰ってきた場合
		//---------------- フィールド
		private string			i_className = "WzdCtrlSearchFirmware";		// クラス名
		/// <summary>
		/// True while the waiter should keep ticking; the executer's non-cancelled completion and
		/// any GenerateEvent call set it false, which ends the waiter loop.
		/// </summary>
		private bool			i_IsbkWkExcuterRun  = true ;	// i_BkWkExcuterの処理が終わっているか
			
		// --------------------------------------------------------
		//	初期化処理
		// --------------------------------------------------------
		public	WzdCtrlSearchFirmware()
		{
			// Page 7 with 8 as default successor; every wizard-frame button is disabled and
			// hidden, so the only way to cancel here is the progress panel's own Cancel button.
			wzdPnlPangeNextNo 		= 8 ; // 
			wzdPnlPageNo     		= 7 ; // 0から始まる画面番号
			isBackground			= true ;	// パネル別スレッド起動ﾌﾗｸﾞ(true:起動する)
			isLastPanel				= false ;	// 最終パネルﾌﾗｸﾞ(true:最終パネル)
			// ボタンのフラグ
			isNextButton			= false ;	// Nextボタン活性フラグ
			isBackButton			= false ;	// Backボタン活性フラグ
			isCancelButton			= false ;	// Cancelボタン活性フラグ
			// ボタンの表示
			isNextBtnVisible     	= false ;	// true : 表示
			isBackBtnVisible     	= false ;	// true : 表示
			isCancelBtnVisible   	= false ;	// true : 表示
			// ボタンの名称
			nameNextButton			= PropLocalize.propLiteral.getString("btnNext") ;
			nameBackButton			= PropLocalize.propLiteral.getString("btnBack") ;
			nameCancelButton		= PropLocalize.propLiteral.getString("btnCancel") ;
			isDisplayBackCtrl		= false ;	// true : パネルクリアして表示
		}

		// --------------------------------------------------------
		/// <summary>
		/// 画面クラスのインスタンスを作成する処理
		/// </summary>
		// --------------------------------------------------------
		protected override bool createPanelPage()
		{
			// Only creates the progress panel; initPanelPage casts objUserControl to
			// WzdPanelPageProgress, so this must run first, and ret stays false if construction
			// throws.
			bool					ret	   = false ;
			EllerenException e = new EllerenException(i_className + "(createPanelPage)");
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");
				objUserControl    = new WzdPanelPageProgress() ;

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
			bool					ret	   = false ;
			WzdPanelPageProgress	pnlPage1 = null ; // 
			EllerenException e = new EllerenException(i_className + "(initPanelPage)");
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");
				// ------------------ BackGroundWorker
				i_BkWkWaitter			= new BackgroundWorker() ;
				// Waiter worker: its progress reports drive the bar, and its completion handler
				// routes the wizard from the final status.
				i_BkWkWaitter.WorkerReportsProgress 			= true;
				i_BkWkWaitter.DoWork 							+= new DoWorkEventHandler(bkWkWaitter_DoWork);
				i_BkWkWaitter.RunWorkerCompleted 				+= new RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
				i_BkWkWaitter.ProgressChanged	 				+= new ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);
				i_BkWkWaitter.WorkerSupportsCancellation		= true; //キャンセルするか

				// Executer worker: runs the web queries; supporting cancellation is what lets
				// CancelAsync show up as CancellationPending inside its DoWork.
				i_BkWkExcuter			= new BackgroundWorker() ;
				i_BkWkExcuter.WorkerReportsProgress 			= true;
				i_BkWkExcuter.DoWork 							+= new DoWorkEventHandler(bkWkExcuter_DoWork);
				i_BkWkExcuter.RunWorkerCompleted 				+= new RunWorkerCompletedEventHandler(bkWkExcuter_RunWorkerCompleted);
				i_BkWkExcuter.ProgressChanged	 				+= new ProgressChangedEventHandler(bkWkExcuter_ProgressChanged);
				i_BkWkExcuter.WorkerSupportsCancellation		= true; //キャンセルするか
				// ----------------------------------------------
				pnlPage1 			= (WzdPanelPageProgress)objUserControl ;	//
				pnlPage1.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));					// ボタンキャンセル
				pnlPage1.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchFWAction")); 		// Action
				pnlPage1.localizeLbDetail("");																	// detail
				pnlPage1.localizeLbPageMsg1("");								// ページMSG1
				pnlPage1.localizeLbPageMsg2("");								// ページMSG2
				// ダイアログボタン
				pnlPage1.cancelbtnVisible(true);
				// Cancel starts disabled and is enabled only after a query begins, through
				// i_CancelReady.
				pnlPage1.cancelbtnEnabled(false);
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
		/// パネルを表示する前に行う処理
		/// </summary>
		// --------------------------------------------------------
		public override bool preProcessing()
		{
			// Each printer value from the shared ActionInfoFirmware instance is converted through
			// CodeCtrl.CodeString with flag true and CODE_FLG1_NW; the first value that fails
			// throws an error naming it, later values are not converted, ret stays false and the
			// waiter is not started.
			bool					ret	   = false ;
			string codePrinterModelName	= null;
			string codemainfirmwareKind	= null;
			string codesecondfirmwareKind = null;
			string codefirmwareIndex = null;
			string codefirmwareUpVersion = null;
			string codelocaleID = null;
			string codeserialNo = null;
			string codeIFFW_Version = null;
			EllerenException e = new EllerenException( i_className + "(preProcessing)")  ;
			try {
				// ----------------------------------------------
				e.NtLogOut(1,"Start--->");
				// ----------------
				i_WebSeviceCtrl					= new WebMethodInstance() ;
				// ※「code」⇒「value」に変更。
				// int値⇒enumに合った名称を入れている
				// ModelName
				if ( !RenteLio.Code.CodeCtrl.CodeString(
						true,
						RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
						ActionInfoFirmware.Instance.PrinterModelName,
						ref codePrinterModelName))
				{
				    // The method's own EllerenException is configured and thrown, so the first
				    // catch below reports it through NtOutwithMode.
				    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"ModelName is not exist");
					throw e;
				}
				// mainfirmwareKind
				if ( !RenteLio.Code.CodeCtrl.CodeString(
						true,
						RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
						ActionInfoFirmware.Instance.mainfirmwareKind,
						ref codemainfirmwareKind))
				{
				    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"mainfirmwareKindID is not exist");
					throw e;
				}
				// secondfirmwareKind
				if ( !RenteLio.Code.CodeCtrl.CodeString(
						true,
						RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
						ActionInfoFirmware.Instance.secondfirmwareKind,
						ref codesecondfirmwareKind))
				{
				    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"secondfirmwareKindID is not exist");
					throw e;
				}
				// firmwareIndex
				if ( !RenteLio.Code.CodeCtrl.CodeString(
						true,
						RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
						ActionInfoFirmware.Instance.firmwareIndex,
						ref  codefirmwareIndex))
				{
				    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"firmwareIndexNo is not exist");
					throw e;
				}
				// firmwareUpVersion
				if ( !RenteLio.Code.CodeCtrl.CodeString(
						true,
						RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
						ActionInfoFirmware.Instance.PrinterFWVersion,
						ref  codefirmwareUpVersion))
				{
				    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"fwUpVersion is not exist");
					throw e;
				}
				// localeID
				if ( !RenteLio.Code.CodeCtrl.CodeString(
						true,
						RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
						ActionInfoFirmware.Instance.LocaleID,
						ref  codelocaleID))
				{
				    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"localeID is not exist");
					throw e;
				}
				// serialNo
				if ( !RenteLio.Code.CodeCtrl.CodeString(
						true,
						RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
						ActionInfoFirmware.Instance.PrinterSerialNo,
						ref  codeserialNo))
				{
				    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"SerialNumber is not exist");
					throw e;
				}
				//------------------------ ネットワークIFバージョン
				if( ActionInfoFirmware.Instance.PrinterIFFW_Version != null )
				{
					// The network IF version is optional: when it is null the conversion is
					// skipped and codeIFFW_Version stays null, which later makes the executer skip
					// the IF firmware query.
					if ( !RenteLio.Code.CodeCtrl.CodeString(
							true,
							RenteLio.ComConst.AbComConst.CODE_FLG1_NW,
							ActionInfoFirmware.Instance.PrinterIFFW_Version,
							ref  codeIFFW_Version))
					{
					    e.SetParameter( EllerenException.OUT_MODE_ERROUT,"iffwVersion is not exist");
						throw e;
					}
				}
				// 通信パラメータセット
				//------------------------ mainFW,secondFWの情報
				i_WebSeviceCtrl.PrinterModelName		= codePrinterModelName	;		// プリンタ名
				i_WebSeviceCtrl.mainfirmwareKind				= codemainfirmwareKind	;		// タイプ
				i_WebSeviceCtrl.secondfirmwareKind				= codesecondfirmwareKind	;		// タイプ
				i_WebSeviceCtrl.firmwareIndex				= codefirmwareIndex	;		// 
				i_WebSeviceCtrl.PrinterFWVersion				= codefirmwareUpVersion	;		//
				i_WebSeviceCtrl.propLocaleID				= codelocaleID	;		//
				i_WebSeviceCtrl.propSerialNumber				= codeserialNo	;		//
				// May be null; bkWkExcuter_DoWork tests this property for null before the IF
				// query.
				i_WebSeviceCtrl.PrinterIFFWVersion		= codeIFFW_Version;		// NWIFバージョン

				// Started only after every parameter is set, because the executer it launches
				// reads i_WebSeviceCtrl; a new WebMethodInstance is built on each call, so values
				// from an earlier visit are not reused.
				i_BkWkWaitter.RunWorkerAsync();	// 繰り返し用BackgroundWorker起動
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
				// Only the two ROM-found statuses continue to page 8; NONE_ROM, CANCEL and any
				// other status lead to page 20.
				switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM:				// if(condition.exist) rom.exist
						propNextPanelPageNo = 8;	// ネットワーク認証確認画面
						break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM:				// if(condition.exist) rom.exist
						propNextPanelPageNo = 8;	// ネットワーク認証確認画面
						break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:				// if(condition.exist) rom.none
						propNextPanelPageNo = 20;	// 終了
						break;
					default:
						propNextPanelPageNo = 20;	// 終了
						break;
				}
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
		//=====================================================
		// バックグラウンド関連
		//=====================================================
		// ------------------------ 
		/// <summary>
		/// バックグラウンド
		/// </summary>
		// ------------------------ 
		private void bkWkWaitter_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs on a worker thread. Without a network the status becomes CANCEL and a warning
			// is raised, so the completion handler sends the wizard back and no query is started.
			EllerenException ex = new EllerenException( i_className + "(bkWkWaitter_DoWork)")  ;
			try {
				// ----------------------------------------------
				ex.NtLogOut(1,"Start--->");
				if ( !RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable() )
				{
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
					//ネットワークに接続されていません。ネットワーク接続を確認してください。
					ex.SetParameter( EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));
					throw ex;
				}
				// -------------------------
				i_IsbkWkExcuterRun	  = true ;
				// Reset on each run so the bar restarts from 0 when the page is shown again.
				i_progressCount 	  = 0 ;
				// A query left running by an earlier cancel is waited for before a new one starts.
				while ( i_BkWkExcuter.IsBusy ) System.Threading.Thread.Sleep( 100 ) ;
				// Rechecked because a Cancel click during the wait above clears the flag; in that
				// case no query is started and the loop below is skipped.
				if ( i_IsbkWkExcuterRun ) i_BkWkExcuter.RunWorkerAsync();	// バックグランド処理
				while ( i_IsbkWkExcuterRun ) {
					// Ticks 1 per 100 ms up to 90 (about 9 s), then holds until the executer's
					// completion writes 100, which is reported on each pass until the flag clears.
					// The compare-exchange drops a tick if 100 was written in between: with 57
					// read and 100 then written, the exchange fails, 58 is never reported, and the
					// next pass reports 100.
					int current = i_progressCount ;
					if ( current < 90 )	{
						if ( System.Threading.Interlocked.CompareExchange( ref i_progressCount, current + 1, current ) == current ) {
							i_BkWkWaitter.ReportProgress( current + 1 );
						}
					} else if ( i_progressCount == 100 ) {
						i_BkWkWaitter.ReportProgress( i_progressCount );
					}
					Application.DoEvents() ;
					System.Threading.Thread.Sleep( 100 ) ;
				}
			}catch (EllerenException ex2){
				ex2.NtOutwithMode() ;
			}catch (Exception ex3) {
				ex.SetParameter( ex3.Message ) ;
				ex.NtErrOutWithDialog() ;
			}
			finally {
				ex.NtLogOut(1,"End <---");
			}
		}
		
		// ------------------------ 
		/// <summary>
		/// プロセスバー
		/// </summary>
		// ------------------------ 
		private void bkWkWaitter_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// BackgroundWorker delivers this through the context that called RunWorkerAsync, so
			// panel controls are updated here rather than in DoWork; the Cancel button is enabled
			// once, on the first report after the executer sets i_CancelReady.
			EllerenException ex = new EllerenException( i_className + "(bkWkWaitter_ProgressChanged)")  ;
			try {
				if ( i_CancelReady ) {
					// キャンセルボタンを起動
					_CancelbtnCtrl( true ) ;
					i_CancelReady = false ;
				}
				UpdateProgress( e.ProgressPercentage ) ;
			}catch (EllerenException ex2){
				ex2.NtOutwithMode() ;
			}catch (Exception ex3) {
				ex.SetParameter( ex3.Message ) ;
				ex.NtErrOutWithDialog() ;
			}
		}
		
		// ------------------------ 
		/// <summary>
		/// バックグラウンド処理
		/// </summary>
		// ------------------------ 
		private void bkWkWaitter_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Routes the wizard from the status left by the executer or a cancel: both ROM-found
			// cases set the NORMAL progress word and go forward, CANCEL goes back, the three
			// no-update cases set NOTFWUP and go forward, and any other value shows the EFW:001
			// error and goes back.
			EllerenException ex = new EllerenException( i_className + "(bkWkWaitter_RunWorkerCompleted)")  ;
			try {
				// ----------------------------------------------
				ex.NtLogOut(1,"Start--->");
				switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM:				// if(ネットワークIFfw有り):MAIN画面を最新状態に更新
						ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();		// 終了画面
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();	// 終了画面
						break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM:				// rom有り:MAIN画面を最新状態に・進捗20
						ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();		// 終了画面
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();	// 終了画面
						break;
					// Reached both after a failed network check and after a user cancel, since
					// both write CANCEL.
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:					// キャンセル、バックボタン
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
						break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:				// スタート画面へ
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:				// スタート画面へ
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:				// スタート画面へ
						ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NOTFWUP;
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();		// 終了画面
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();	// 終了画面
						break;
					default:
						// ファームの情報、ROM情報をを取得できません。
						System.Windows.Forms.MessageBox.Show(PropLocalize.propMessage.getString("EFW:001")
								,PropLocalize.propLiteral.getString("CaptionError"),
								MessageBoxButtons.OK,MessageBoxIcon.Error);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
						break;
				}
			}catch (EllerenException ex2){
				ex2.NtOutwithMode() ;
			}catch (Exception ex3) {
				ex.SetParameter( ex3.Message ) ;
				ex.NtErrOutWithDialog() ;
			}
			finally {
				ex.NtLogOut(1,"End <---");
			}
		}
		
		// ------------------------ 
		/// <summary>
		/// バックグラウンド 通信情報検索
		/// </summary>
		// ------------------------ 
		private void bkWkExcuter_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs the queries in order: the IF firmware query when an IF version was supplied,
			// then the version-info and firmware queries unless the status now says EXIST_IFROM. A
			// failed call throws a logged error and skips the remaining calls, and this method
			// leaves the status unchanged in that case unless a cancel is pending.
			EllerenException ex = new EllerenException( i_className + "(bkWkExcuter_DoWork)")  ;
			try {
				// ----------------------------------------------
				ex.NtLogOut(1,"Start--->");
				// Signals the waiter's next progress report to enable Cancel now that a query is
				// in progress.
				i_CancelReady	= true ;
				// web access
				if ( i_WebSeviceCtrl.PrinterIFFWVersion != null ){
					if ( !i_WebSeviceCtrl.getIFFirmware() )	{
						// エラー:web情報が取れない
						//ファームアップ アプリケーションのネットワークIFバージョンを取得できませんでした。
						ex.SetParameter( EllerenException.OUT_MODE_ERROUT,"Can not get update IF firmware information." );
						throw ex;
					}
				}
				// The status is read after the optional IF query, so it selects either IF-only
				// updating (IsIFFWUpdate true, no ROM queries) or a ROM update that needs both
				// further queries.
				if ( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM ){
					// ROM書き換え対象
					ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate 		= false;
					// プリンター状態情報取得
					if ( !i_WebSeviceCtrl.getFirmwareVerInfo() )	{
						// エラー:web情報が取れない
						//ファーム情報を取得できませんでした。
						ex.SetParameter( EllerenException.OUT_MODE_ERROUT,"Can not get firmware information.");
						throw ex;
					}
					if ( !i_WebSeviceCtrl.getFirmware() )	{
						// エラー:web情報が取れない
						//ファームアップ情報を取得できませんでした。
						ex.SetParameter( EllerenException.OUT_MODE_ERROUT,"Can not get update firmware information.");
						throw ex;
					}
				} else {
					// IFのみを更新
					ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate 		= true;
				}
			}catch (EllerenException ex2){
				ex2.NtOutwithMode() ;
			}catch (Exception ex3) {
				ex.SetParameter( ex3.Message ) ;
				ex.NtErrOutWithDialog() ;
			}
			finally {
				ex.NtLogOut(1,"End <---");
				// A cancel request keeps the CANCEL status whatever the queries wrote.
				if ( i_BkWkExcuter.CancellationPending ) {
					e.Cancel = true ;
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
				}
			}
		}
		
		// ------------------------ 
		/// <summary>
		/// プロスバー設定
		/// バックグランド　通信情報検索
		/// </summary>
		// ------------------------ 
		private void bkWkExcuter_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			EllerenException ex = new EllerenException( i_className + "(bkWkExcuter_ProgressChanged)")  ;
		}
		
		// ------------------------ 
		/// <summary>
		/// 終了時のバックグランド処理
		/// </summary>
		// ------------------------ 
		private void bkWkExcuter_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// On a normal end, sets progress to 100 and sleeps 1 s so the waiter loop, polling
			// every 100 ms, reports 100 before the flag is cleared in finally.
			EllerenException ex = new EllerenException( i_className + "(bkWkExcuter_RunWorkerCompleted)")  ;
			try {
				// ----------------------------------------------
				ex.NtLogOut(1,"Start--->");
				// A cancelled query leaves the progress state to the cancel and to any new run.
				if ( e.Cancelled ) return ;
				i_progressCount		  = 100  ;
				System.Threading.Thread.Sleep( 1000 ) ;
			}catch (EllerenException ex2){
				ex2.NtOutwithMode() ;
			}catch (Exception ex3) {
				ex.SetParameter( ex3.Message ) ;
				ex.NtErrOutWithDialog() ;
			}
			finally {
				ex.NtLogOut(1,"End <---");
				if ( !e.Cancelled ) i_IsbkWkExcuterRun		  = false  ;
			}
		}
		
		// ------------------------ 
		/// <summary> 
		/// progressバー更新メソッド 
		/// </summary> 
		// ------------------------ 
		private void UpdateProgress(int progress) 
		{
			// Caps the value at 100 before passing it to the panel; lower values pass unchanged.
			WzdPanelPageProgress pnlPage1		= null ; // 
			pnlPage1	 = (WzdPanelPageProgress)objUserControl ;
			
			if ( progress > 100 ) {
				progress = 100;
			}
			// プロスバー更新
			pnlPage1.setProgressValue( progress );
		}	

		// ------------------------ 
		/// <summary>
		///  キャンセルボタン
		/// 有効(value:true)
		/// </summary>
		// ------------------------ 
		protected void  _CancelbtnCtrl( bool value )
		{
			// Enables or disables the panel's Cancel button, then calls SetdefaultActive on the
			// panel; it touches controls directly, and its callers here are the progress handler
			// and the click event.
			WzdPanelPageProgress pnlPage1		= null ; // 
			pnlPage1	 = (WzdPanelPageProgress)objUserControl ;
			pnlPage1.cancelbtnEnabled( value );								//
			pnlPage1.SetdefaultActive() ;
		}
		// --------------------------------------------------------
		/// <summary>
		/// イベント実行
		/// </summary>
		// --------------------------------------------------------
		public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
		{
			// Only the cancel-click ID disables the button, requests executer cancellation and
			// waits 1 s, but the finally block runs for every event ID: it clears
			// i_IsbkWkExcuterRun, ending the waiter loop, and writes CANCEL, so the waiter's
			// completion then sends the wizard back.
			EllerenException ex = new EllerenException( i_className + "(GenerateEvent)") ;
			try {
				// ----------------------------------------------
				ex.NtLogOut(1,"Start--->");
				// キャンセルボタン押下
				if ( eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK ) {
					// The button is disabled first so a second click cannot cancel again. The
					// sleep gives the executer a moment; a web query still running finishes, and its
					// DoWork then keeps the CANCEL status.
					_CancelbtnCtrl( false ) ;
					//------- キャンセルボタン
					i_BkWkExcuter.CancelAsync() ;
					System.Threading.Thread.Sleep( 1000 ) ;
				}
			}catch (EllerenException ex2) {
				ex2.NtOutwithMode() ;
			}catch (Exception ex3) {
				ex.SetParameter( ex3.Message ) ;
				ex.NtErrOutWithDialog() ;
			}finally {
				ex.NtLogOut(1,"End <---");
				i_IsbkWkExcuterRun = false ;
				ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
			}
		}
		
	}
}
