/*
 * Runs the progress step of a wizard that checks whether a firmware undo is possible. It reads the
 * install folder from the registry and builds the per-model, per-serial save paths. It then loads
 * the saved undo record, confirms the backup files exist and that the printer's current firmware
 * version matches the version the record says was installed, and stores the old files and values
 * as the next update's targets. CreateProgressPage must build the progress panel and
 * SetupProgressPage must create and wire both BackgroundWorkers before preProcessing starts the
 * animation worker. That worker starts the check worker and moves the bar toward 90% until the
 * check's completion handler sets 100% and clears bThread. The result travels through the status
 * field of the shared ActionInfoFirmware singleton, which RunWorkerCompleted and postProcessing
 * turn into forward or back navigation.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;

using RenteLio;
using RenteLio.Initialize;
using RenteLio.XmlParam;
using RenteLio.XmlParam.Firmware;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Localize;

using SolmeBex;

using TelriVik.Firmware;

namespace FirmwareUpdate
{

	/// <summary>
	/// Wizard controller for the undo-check progress page; it keeps the panel in the base field
	/// m_DrumUpParamPanelPage and coordinates the two BackgroundWorkers through the bThread,
	/// iPercent and bStartThread fields.
	/// </summary>
	class FirmwareUpdateCtrl2 : SolmeBex.AbWzdCtrl
	{
		// 項目番号11(ここから)
		private string strClassName;                                                        // カレントのクラス名
		// 項目番号11(ここまで)

		private System.ComponentModel.BackgroundWorker backGroundParamDrumUp;               // 裏で動かすスレッドコントローラ

		// 項目番号11(ここから)
        private System.ComponentModel.BackgroundWorker backGroundMethodStartMessageGet;     // 裏で動かすスレッドコントローラ
		// 項目番号11(ここまで)

		private bool bThread;                                                               // スレッドが動いているかどうかのフラグ
		/// <summary>
		/// Shared between DoWork's loop and RunMethodStartCompleted: the loop only raises it, up to
		/// 90, and the value 100 is written only by the completion handler, which is the signal the
		/// loop waits for to show a full bar.
		/// </summary>
		private int iPercent;                                                               // プログレスバーに表示するパーセント
		/// <summary>
		/// Set to true by DoMethodStartWork as the check starts and cleared by the first
		/// ProgressChanged after that, so the cancel-button enable in that handler runs once per
		/// check.
		/// </summary>
		private bool bStartThread;                                                          // バックグラウンド開始フラグ(初回時での取消対策)

		/// <summary>
		/// Set by ReadFolderPath to the registry install directory plus SAVE_FOLDER; the three
		/// paths below extend it with the model/serial segment and a per-kind folder, and
		/// CheckPresentFirmwareVersionInfo appends file names from the undo record to them.
		/// </summary>
		private string PresentVersionFolderPath;
		private string ROMFileFullPath;
		private string PrmFileFullPath;
		private string ParameterFileFullPath;

		/// <summary>
		/// The next-page number set here is a default; postProcessing assigns propNextPanelPageNo 8
		/// or 21 according to the undo status.
		/// </summary>
		public FirmwareUpdateCtrl2()
		{
			// 項目番号11(ここから)
			this.strClassName = (string)StringTable.DecodeText167();
			// 項目番号11(ここまで)

			bThread = true;

			// 前画面ID
			m_BackPanelPageNo           = 8;

			// 次画面ID
			m_NextPanelPageNo           = 7;

			// メインフォームでパネル切り替え後に実行するかどうか
			m_isRunPostProcAfterChangePanel = true;

			// 各種ボタン表示設定
			m_BackBtnVisible			= false;
			// All wizard navigation buttons stay hidden and disabled on this page; the progress
			// panel's own cancel button, set visible and enabled in SetupProgressPage, is the
			// control offered instead.
			m_NextBtnVisible			= false;
			m_CancelBtnVisible			= false;
			m_FinishBtnVisible			= false;

			// 各種ボタン有効設定
			m_BackBtnEnabled			= false;
			m_NextBtnEnabled			= false;
			m_CancelBtnEnabled			= false;

			// i18n
			m_strBackButtonCaption		= PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
			m_strNextButtonCaption		= PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
			m_strCancelButtonCaption	= PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
			
			// MessageBoxの2回表示防止用
			m_isShow                    = false;
		}

		////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 表示前処理をオーバーライドします。
		/// 進捗画面に遷移する前に実行し、進捗画面を生成します。
		/// </summary>
		/// <returns>処理結果[True：成功、False：失敗]</returns>
		/// <history>
		///		2011.05.13	ver1.00	新規作成
		/// </history>
		////////////////////////////////////////////////////////////////////////
		protected override bool CreateProgressPage()
		{
			// パネルページ
			bool bret = false;

			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText015());

			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// The panel is stored in the base field that SetupProgressPage, SetProgress and
				// SetCancelEnabled cast back to WzdPanelPageProgress, so it must exist before any
				// of them runs.
				m_DrumUpParamPanelPage = new WzdPanelPageProgress();

				bret = true;    //正常
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			// 復帰値
			return bret;
		}

		////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 初期化(パネルページ)をオーバーライドします。
		/// 進捗画面に遷移した際に実行します。
		///  ・バックグラウンドワーカーを生成します
		///  ・進捗画面にインスタンスを登録します
		///  ・進捗画面の表示項目に値をセットします
		/// </summary>
		/// <returns>処理結果[True：成功、False：失敗]</returns>
		/// <history>
		///		2011.05.13	ver1.00	新規作成
		/// </history>
		////////////////////////////////////////////////////////////////////////
		protected override bool SetupProgressPage()
		{
			// パネルページ
			bool bret = false;
			WzdPanelPageProgress wzdpanelpageprogress = null;

			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText009());

			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// バックグラウンドワーカー初期化
				backGroundParamDrumUp = new System.ComponentModel.BackgroundWorker();                       //バックグラウンドワーカーインスタンス生成

				// Progress reporting must be on, since BackgroundWorker.ReportProgress throws
				// InvalidOperationException when WorkerReportsProgress is false and DoWork calls
				// it on every pass.
				backGroundParamDrumUp.WorkerReportsProgress = true;                                         // 途中経過を表示するかどうか
				backGroundParamDrumUp.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork);       // バックグラウンド処理の定義
				backGroundParamDrumUp.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompleted);  // バックグラウンドワーカー完了
				backGroundParamDrumUp.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ProgressChanged);  // バックグラウンドワーカー進捗状態
				// This worker is never cancelled through CancelAsync in this class; its loop ends
				// when bThread becomes false.
				backGroundParamDrumUp.WorkerSupportsCancellation = true;                                    // キャンセル非同期可能フラグを立てる

                // 項目番号11(ここから)
                backGroundMethodStartMessageGet = new System.ComponentModel.BackgroundWorker();                             //バックグラウンドワーカーインスタンス生成
                backGroundMethodStartMessageGet.WorkerReportsProgress = true;                                               // 途中経過を表示するかどうか
                // DoMethodStartWork runs the undo-record load and the file and version checks; it
                // is started from inside DoWork, not from the UI code.
                backGroundMethodStartMessageGet.DoWork += new System.ComponentModel.DoWorkEventHandler(DoMethodStartWork);  // バックグラウンド処理の定義
                backGroundMethodStartMessageGet.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RunMethodStartCompleted);  // バックグラウンドワーカー完了
                backGroundMethodStartMessageGet.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ProgressMethodStartChanged);  // バックグラウンドワーカー進捗状態
                // Required because GenerateEvent calls CancelAsync on this worker, which throws
                // InvalidOperationException when WorkerSupportsCancellation is false.
                backGroundMethodStartMessageGet.WorkerSupportsCancellation = true;                                          // キャンセル非同期可能フラグを立てる
                
				// 項目番号11(ここまで)

				wzdpanelpageprogress = (WzdPanelPageProgress)m_DrumUpParamPanelPage;                        //ダウンキャスト

				//画面の項目に値セット
				wzdpanelpageprogress.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeText019()));

				// The action label gets a localized caption and the detail and page message labels
				// are blanked, so text left over from an earlier use of the panel is cleared.
				wzdpanelpageprogress.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeText166()));
				wzdpanelpageprogress.localizeLbDetail("");                                      //メッセージ消去
				wzdpanelpageprogress.localizeLbPageMsg1("");                                    //メッセージ消去
				wzdpanelpageprogress.localizeLbPageMsg2("");                                    //メッセージ消去

				// The cancel button starts visible and enabled; GenerateEvent disables it on a
				// click, and ProgressChanged enables it again once a new check has started.
				wzdpanelpageprogress.cancelbtnVisible(true);
				wzdpanelpageprogress.cancelbtnEnabled(true);

				// setWzdCtrlInstance hands this controller to the panel; GenerateEvent is where
				// this class handles the panel's EVENTID_CANCEL_CLICK.
				wzdpanelpageprogress.setWzdCtrlInstance(this);                                  //wzdpanelpageteにワイザードコントローラのインスタンス設定

				bret = true;    //正常
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			// 復帰値
			return bret;
		}

		////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 前処理をオーバーライドします。
		/// 保存フォルダのパスを取得し、プログレスバー用のバックグラウンドワーカーを開始します。
		/// </summary>
		/// <returns>処理結果[True：成功、False：失敗]</returns>
		/// <history>
		///		2011.05.13	ver1.00	新規作成
		/// </history>
		////////////////////////////////////////////////////////////////////////
		public override bool preProcessing()
		{
			bool bret = false;

			// サブ実行前後付加情報
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText007());

			// ReadFolderPath must run before the worker starts, because CheckUndoInfo builds its
			// path from the InstallFolderPath it stores and CheckPresentFirmwareVersionInfo uses
			// the three path fields; its bool result is not checked here, and on a registry
			// failure it has already logged the error and left the path fields unassigned.
			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// 保存フォルダのパスを取得
				ReadFolderPath();

				// プログレスバー用のバックグラウンドワーカー開始
				backGroundParamDrumUp.RunWorkerAsync();

				// True means only that the worker was started; the check finishes later and its
				// outcome arrives through RunWorkerCompleted and the singleton status.
				bret = true;    //正常
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return bret;
		}

		////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 後処理をオーバーライドします。
		/// アンドゥ情報の取得結果により次画面を設定します。
		/// </summary>
		/// <returns>処理結果[True：成功、False：失敗]</returns>
		/// <history>
		///		2011.05.13	ver1.00	新規作成
		/// </history>
		////////////////////////////////////////////////////////////////////////
		public override bool postProcessing()
		{
			bool bret = false;

			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText004());

			// The status read here is written by CheckPresentFirmwareVersionInfo (OK),
			// DoMethodStartWork (NG) or GenerateEvent (cancelled).
			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// アンドゥ情報の取得結果を確認
				switch(TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
					//アンドゥ情報取得成功
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_OK:
						// Page 8 is the same number the constructor sets as the back page.
						propNextPanelPageNo = 8;
						break;

					//アンドゥ情報取得失敗
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG:
						// NG and every other status both lead to page 21.
						propNextPanelPageNo = 21;
						break;

					//上記以外
					default:
						propNextPanelPageNo = 21;
						// Any other status, including the cancelled status written by
						// GenerateEvent, additionally shows the localized error box and triggers a
						// back event.
						MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText165()), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
						break;
				}

				bret = true;    //正常
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return bret;
		}

		/// <summary>
		/// バックグラウンドワーカー処理
		/// アンドゥ情報確認用のバックグラウンドワーカーを開始し、プログレスバーを動かします。
		///  </summary>
		///  <param name="sender">イベントハンドラー</param>
		///  <param name="e">イベントパラメータ</param>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		private void DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText164());

			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// Reset on each run so that a false left by an earlier cancel or completion does
				// not end the new loop at once.
				bThread = true;             // スレッド継続フラグON
				iPercent = 0;               // パーセントを0%で初期化
				// The check worker is started from inside this worker, so the check and this
				// animation loop run at the same time.
				backGroundMethodStartMessageGet.RunWorkerAsync();	//アンドゥ情報確認のバックグラウンドワーカー開始


				// Each pass sleeps 100 ms, so from 0 the bar climbs one point per pass and reaches
				// 90 after about 90 passes, roughly nine seconds; if the check is still running it
				// then holds at 90 with no further reports.
				while (bThread)
				{
					// パーセントカウントを0%～90%で、プログレスバーを動かす
					int iCurrent = iPercent;
					if (iCurrent < 90)
					{
						// CompareExchange writes iCurrent + 1 only if iPercent still equals
						// iCurrent, so a 100 written meanwhile by RunMethodStartCompleted is not
						// replaced by a lower value; for example iCurrent 42 with iPercent already
						// 100 leaves 100 and skips this report.
						if (System.Threading.Interlocked.CompareExchange(ref iPercent, iCurrent + 1, iCurrent) == iCurrent)
						{
							backGroundParamDrumUp.ReportProgress(iCurrent + 1);
						}
					}
					else if (iPercent == 100)
					{
						// Once 100 is set, this reports 100 on each pass until bThread goes false
						// about one second later, so the panel shows a full bar before
						// RunWorkerCompleted changes the page.
						backGroundParamDrumUp.ReportProgress(iPercent);
					}

					//プログレスバーが動いているのを表示
					System.Windows.Forms.Application.DoEvents();

					// 次のイベント待ち
					System.Threading.Thread.Sleep(100);
				}
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
			}
		}

		/// <summary>
		/// バックグラウンドワーカー進捗状態
		/// 進捗状態(「ReportProgressメソッド」が呼ばれる度に発生する)
		/// プログレスバーの値を更新します。
		///  </summary>
		///  <param name="sender">イベントハンドラー</param>
		///  <param name="e">イベントパラメータ</param>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		private void ProgressChanged(Object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText163());

			try
			{
				// アンドゥ情報確認開始後の初回はキャンセルボタンを有効にする
				if (bStartThread)
				{
					// bStartThread is set at the start of DoMethodStartWork and cleared here, so
					// the enable and the SetdefaultActive call inside SetCancelEnabled happen on
					// the first report of each check only.
					SetCancelEnabled(true);
					bStartThread = false;
				}

				// パーセント更新
				SetProgress(e.ProgressPercentage);
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
		}

		/// <summary>
		/// バックグラウンドワーカー完了
		/// アンドゥ情報の取得結果により、次画面または前画面へ遷移します。
		///  </summary>
		///  <param name="sender">イベントハンドラー</param>
		///  <param name="e">イベントパラメータ</param>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		private void RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText161());

			// Runs after DoWork's loop has ended, which happens when bThread goes false in
			// RunMethodStartCompleted or in GenerateEvent.
			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				switch(TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
					//アンドゥ情報取得成功
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_OK:
						// OK and NG both move forward to the next page; they differ only in
						// ProgressWordID, FWUNDO for OK and NOTFWUNDO for NG, which is set before
						// UpdateMainWindow is called.
						TelriVik.Firmware.ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_FWUNDO;
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
						break;

					//アンドゥ情報取得失敗
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG:
						TelriVik.Firmware.ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NOTFWUNDO;
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
						break;

					//上記以外
					default:
						// Any other status, including DW_FWUP_STATUS_CANCEL from GenerateEvent,
						// shows the error box and returns to the previous page.
						MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText162()), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
						break;
				}
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
			}

		}

		/// <summary>
		/// プログレスバーの値を更新
		///  </summary>
		///  <param name="percent">パーセント</param>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		void SetProgress(int percent)
		{
			WzdPanelPageProgress wzdpanelpageprogress = null;
			wzdpanelpageprogress = (WzdPanelPageProgress)m_DrumUpParamPanelPage;

			//100%を超えた場合は補正
			if (percent > 100)
			{
				// Values above 100 are lowered to 100; negative values pass through unchanged.
				percent = 100;
			}
			wzdpanelpageprogress.setProgressValue(percent);
		}

		/// <summary>
		/// キャンセルボタンのEnable切り替え設定
		///  </summary>
		///  <param name="flg">(true->コントローラ有効、false->コントローラ無効)</param>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		protected void SetCancelEnabled(bool flg)
		{
			WzdPanelPageProgress wzdpanelpageprogress = null;
			// Like SetProgress, this requires CreateProgressPage to have stored a
			// WzdPanelPageProgress; a null field fails with NullReferenceException and another
			// panel type with InvalidCastException.
			wzdpanelpageprogress = (WzdPanelPageProgress)m_DrumUpParamPanelPage;

			// キャンセルボタン
			wzdpanelpageprogress.cancelbtnEnabled(flg);

			// ボタンのトグル操作を抑止するために、ActiveControlをはずす。
			wzdpanelpageprogress.SetdefaultActive();

		}

		/// <summary>
		/// イベント発生
		///  </summary>
		///  <param name="eventID">イベントID</param>
		///  <param name="sender">イベントハンドラー</param>
		///  <param name="e">イベントパラメータ</param>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		public override void GenerateEvent(int eventID, object sender, EventArgs e)
		{
			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText039());

			// Only EVENTID_CANCEL_CLICK has work inside the try; the button is disabled before
			// CancelAsync is called.
			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// 「取り消し」がクリックされた場合
				if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
				{
					//キャンセルボタンを無効にする
					SetCancelEnabled(false);

					//アンドゥ情報確認のバックグラウンドワーカーに終了を通知
					backGroundMethodStartMessageGet.CancelAsync();
					// The UI thread blocks for one second after asking the check worker to stop.
					// CancelAsync only sets CancellationPending, which DoMethodStartWork and
					// CheckPresentFirmwareVersionInfo read before they write any shared status or paths.
					System.Threading.Thread.Sleep(1 * 1000);
				}
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());

				// This finally block runs whatever eventID arrived: it ends DoWork's loop and
				// writes DW_FWUP_STATUS_CANCEL, which RunWorkerCompleted and postProcessing handle
				// with the error box and a back event.
				bThread = false;                                                        // スレッド停止
				
				// 処理状態→中断された
				TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
			}
		}

        // 項目番号11(ここから)
        
        /// <summary>
        /// アンドゥ情報確認用バックグラウンドワーカー処理
        ///  </summary>
        ///  <param name="sender">イベントハンドラー</param>
        ///  <param name="e">イベントパラメータ</param>
        ///  <history>
        ///      1.00           2011/05/24 初版作成
        ///  </history>
		private void DoMethodStartWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText158());

			// On success the OK status is written inside CheckPresentFirmwareVersionInfo, not
			// here; this method writes only the NG status.
			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// Set before the checks so that the next ProgressChanged enables the cancel
				// button.
				bStartThread = true;

				// アンドゥ情報の読込み
				if (!CheckUndoInfo())
				{
					// After a failed load, a pending cancel marks the worker result as cancelled
					// and returns without writing NG, leaving the status for GenerateEvent to set;
					// the return still passes through the finally log line.
					if (backGroundMethodStartMessageGet.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG;
					EllerenExceptObject.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText159());
					// Throwing the method's own EllerenException sends control to the EllerenException
					// catch, which logs it in the mode set just above. The NG status set first is
					// what RunWorkerCompleted acts on.
					throw EllerenExceptObject;
				}

				// 旧ファームウェア情報の確認
				if (!CheckPresentFirmwareVersionInfo())
				{
					// CheckPresentFirmwareVersionInfo also returns false when it sees a pending
					// cancel before writing results, and this test tells that case apart from a
					// real mismatch.
					if (backGroundMethodStartMessageGet.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					// NG here means a missing file or a version mismatch; RunWorkerCompleted still
					// moves forward, with PROGRESS_WORD_NOTFWUNDO.
					TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG;
					EllerenExceptObject.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText160());
					throw EllerenExceptObject;
				}
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
			}

		}

        /// <summary>
        /// アンドゥ情報確認用バックグラウンドワーカー完了
        /// プログレスバーを100%にしてスレッドを停止します。
        ///  </summary>
        ///  <param name="sender">イベントハンドラー</param>
        ///  <param name="e">イベントパラメータ</param>
        ///  <history>
        ///      1.00           2011/05/24 初版作成
        ///  </history>
		private void RunMethodStartCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText156());

			// Runs when the check worker ends, whether it succeeded, failed or was cancelled: it
			// sets 100 for DoWork's loop, waits one second so that loop can report 100 about ten
			// times at 100 ms per pass, then clears bThread in finally.
			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// パーセントを100%に設定
				iPercent = 100;

				//バックグランドワーカーの完了を1秒待つ
				System.Threading.Thread.Sleep(1 * 1000);
			}
			// EllerenException
			catch(EllerenException ellerenEx)
			{
				// ログ出力
				ellerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}
			finally
			{
				// サブ実行後ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());

				bThread = false;                                                        // スレッド停止
			}
		}

        /// <summary>
        /// アンドゥ情報確認用バックグラウンドワーカー進捗状態
        ///  </summary>
        ///  <param name="sender">イベントハンドラー</param>
        ///  <param name="e">イベントパラメータ</param>
        ///  <history>
        ///      1.00           2011/05/24 初版作成
        ///  </history>
		private void ProgressMethodStartChanged(Object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// サブ実行前後付加情報
			// 項目番号11↓
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText157());
		}
        // 項目番号11(ここまで)

        /// <summary>
		/// ファームウェアアンドゥ情報の読込み
		///  </summary>
		///  <returns>true->読込み成功、false->読込み失敗</returns>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		private bool CheckUndoInfo()
		{
			string UndoFilePath = null;                         // アンドゥ情報ファイルパス
			int ErrorLine = 0;
			XmlParamUndoInfo UndoInfo = null;
			AbXmlParam XmlParam = null;
			// Result starts at the error code, so a failure before LoadXmlParam returns cannot
			// leave a success value in it.
			int Result = AbComConst.RET_XMLPM_ERROR;
			bool RetValue = false;                              // 復帰値

			// サブ実行前後付加情報
			EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText152());

			// The path is InstallFolderPath + UNDO_FOLDER + DecodeText089 + model name +
			// DecodeText119 + serial number + DecodeText120 + FIRMWARE_UNDO_FILE_NAME_EXTENSION,
			// so InstallFolderPath must already have been set by ReadFolderPath.
			try
			{
				// サブ実行前ログ出力
				EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// アンドゥ情報ファイルパス作成
				UndoFilePath = string.Concat(new string[] {
					TelriVik.Firmware.ActionInfoFirmware.Instance.InstallFolderPath,
					AbComConst.UNDO_FOLDER,
					(string)StringTable.DecodeText089(),
					TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterModelName,
					(string)StringTable.DecodeText119(),
					TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterSerialNo,
					(string)StringTable.DecodeText120(),
					AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION });

				// アンドゥ情報の初期化
				UndoInfo = (XmlParamUndoInfo)InitData.Instance.ParamUndoInfoInstance;
				// UndoInfo is the shared instance held by InitData, so the values loaded into it
				// here are what CheckPresentFirmwareVersionInfo reads next.
				if (!UndoInfo.Init(UndoFilePath))
				{
					EllerenExceptObject.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText153());
					throw EllerenExceptObject;
				}

				// アンドゥ情報の読込み
				XmlParam = UndoInfo;
				// XmlParam is set to the same object as UndoInfo before the call, and LoadXmlParam
				// receives it and ErrorLine by ref.
				Result = ((XmlParamIO)InitData.Instance.XmlParmIOInstance).LoadXmlParam(ref XmlParam, ref ErrorLine, true);
				if (Result == AbComConst.RET_XMLPM_ERROR)
				{
					EllerenExceptObject.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText154());
					throw EllerenExceptObject;
				}
				// Both RET_XMLPM_ERROR and RET_XMLPM_NOTFILE count as failure; any other result
				// code is treated as a successful load.
				if (Result == AbComConst.RET_XMLPM_NOTFILE)
				{
					EllerenExceptObject.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText155());
					throw EllerenExceptObject;
				}

				RetValue = true;
			}
			// EllerenException
			catch (EllerenException EllerenEx)
			{
				EllerenEx.NtOutwithMode();
			}
			// 上記以外の例外
			catch (Exception ex)
			{
				// 付加情報設定
				EllerenExceptObject.SetParameter(ex.Message);
				// ログ出力・エラー情報処理
				EllerenExceptObject.NtErrOutWithDialog();
			}

			// RetValue becomes true only after Init and both result checks pass, so each failure
			// path returns false.
			return RetValue;
		}

        /// <summary>
		/// 旧ファームウェアの情報と、ファームウェアアンドゥ情報の比較
		///  </summary>
		///  <returns>true->比較した情報が正常、false->比較した情報に相違があり</returns>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		private bool CheckPresentFirmwareVersionInfo()
		{
            bool RetValue = false;                          // 復帰値
			string OldVersion = null;                       // アンドゥ情報 旧バージョン
			string OldStepInfo = null;                      // アンドゥ情報 旧ステップ番号
			string OldSendRomTime = null;                   // アンドゥ情報 旧ROM送信時刻
			string OldUpdateRomTime = null;                 // アンドゥ情報 旧ROM更新時刻
			string NewVersion = null;                       // アンドゥ情報 新バージョン
			string OldRomFileFullPath = null;
			string OldPrmFileFullPath = null;
			string OldParameterFileFullPath = null;
			string NewPrmFileFullPath = null;
			string[] ExistCheck = null;
			string Message = null;

            // サブ実行前後付加情報
            EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText147());

            try
            {
                // サブ実行前ログ出力
                EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// アンドゥ情報の取得
				XmlParamUndoInfo UndoInfo = (XmlParamUndoInfo)InitData.Instance.ParamUndoInfoInstance;
				// These values come from the shared undo instance filled by CheckUndoInfo, so this
				// method needs that load to have succeeded first.
				OldVersion = UndoInfo.Oldver;
				OldStepInfo = UndoInfo.OldStepInfo;
				OldSendRomTime = UndoInfo.OldSendROMTime;
				OldUpdateRomTime = UndoInfo.OldUpdateROMTime;
				NewVersion = UndoInfo.Newver;

				// 旧ファイルのパス作成
				OldRomFileFullPath = ROMFileFullPath + (string)StringTable.DecodeText089() + UndoInfo.OldROMname;
				OldPrmFileFullPath = PrmFileFullPath + (string)StringTable.DecodeText089() + UndoInfo.OldPRMname;
				OldParameterFileFullPath = ParameterFileFullPath + (string)StringTable.DecodeText089() + UndoInfo.OldPARMname;
				NewPrmFileFullPath = PrmFileFullPath + (string)StringTable.DecodeText089() + UndoInfo.NewPRMname;

                // All four files must exist: the old ROM, old PRM and old parameter files, plus
                // the new PRM file; the first missing one is logged with the DecodeText148 format
                // and ends the check with false, and each file found is logged with DecodeText149.
                ExistCheck = new string[4];
                ExistCheck[0] = OldRomFileFullPath;
                ExistCheck[1] = OldPrmFileFullPath;
                ExistCheck[2] = OldParameterFileFullPath;
                ExistCheck[3] = NewPrmFileFullPath;
                for (int Index = 0; Index < ExistCheck.Length; Index++)
                {
                    if (false == File.Exists(ExistCheck[Index]))
                    {
						Message = String.Format((string)StringTable.DecodeText148(), ExistCheck[Index]);
                        EllerenExceptObject.NtLogOut(EllerenException.OUT_MODE_ERROUT, Message);
                        throw EllerenExceptObject;
                    }
					Message = String.Format((string)StringTable.DecodeText149(), ExistCheck[Index]);
                    EllerenExceptObject.NtLogOut(EllerenException.OUT_MODE_LOGOUT, Message);
                }

				// 現在のファームウェアバージョンとアンドゥ情報の比較
				if (NewVersion == TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFWVersion)
				{
					Message = String.Format((string)StringTable.DecodeText150(), NewVersion, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFWVersion);
					EllerenExceptObject.NtLogOut(EllerenException.OUT_MODE_LOGOUT, Message);
				}
				else
				{
					Message = String.Format((string)StringTable.DecodeText151(), NewVersion, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFWVersion);
					EllerenExceptObject.NtLogOut(EllerenException.OUT_MODE_ERROUT, Message);
					throw EllerenExceptObject;
				}

				// Cancellation is checked once, after all reads and checks and before any shared
				// state is written, so a cancel that arrives earlier still lets the file and
				// version checks run but leaves PrinterCondition and the status untouched.
				if (backGroundMethodStartMessageGet.CancellationPending)
				{
					return (RetValue);
				}

				// 更新に使用するファイルと情報を設定
				TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = OldRomFileFullPath;
				TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = OldPrmFileFullPath;
				TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath = OldParameterFileFullPath;
				TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = NewPrmFileFullPath;
				// int.Parse throws FormatException on a non-numeric step and OverflowException on
				// an out-of-range one; either reaches the general catch, shows the dialog and
				// returns false with the first paths already written and the OK status not set.
				TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFW_StepNumber = int.Parse(OldStepInfo);
				TelriVik.Firmware.ActionInfoFirmware.Instance.New_romVersion = OldVersion;
				TelriVik.Firmware.ActionInfoFirmware.Instance.New_firmwareUpdateTime = OldUpdateRomTime;
				TelriVik.Firmware.ActionInfoFirmware.Instance.New_firmwareTransmitTime = OldSendRomTime;

                // 情報取得に成功
                RetValue = true;
    
                // アンドゥ情報取得完了
                TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_OK;
            }
            // EllerenException
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            // 上記以外の例外
            catch (Exception ex)
            {
                // 付加情報設定
                EllerenExceptObject.SetParameter(ex.Message);
                // ログ出力・エラー情報処理
                EllerenExceptObject.NtErrOutWithDialog();
            }

            return (RetValue);
			
		}

        /// <summary>
		/// 保存フォルダのパス取得
		/// レジストリからインストールフォルダを取得し、各ファイルの保存フォルダパスを作成します。
		///  </summary>
		///  <returns>true->取得成功、false->取得失敗</returns>
		///  <history>
		///      1.00           2011/05/24 初版作成
		///  </history>
		private bool ReadFolderPath()
		{
			bool RetValue = false;              // 復帰値
			string Message;
			string ModelSerialPath = null;      // モデル名・シリアルNo.のパス

            // サブ実行前後付加情報
            EllerenException EllerenExceptObject = new EllerenException(strClassName + (string)StringTable.DecodeText146());

            try
            {
                // サブ実行前ログ出力
                EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText005());

				// ModelSerialPath is DecodeText089 + model name + DecodeText089 + serial number;
				// the same DecodeText089 string also joins the folder and file names in
				// CheckPresentFirmwareVersionInfo.
				ModelSerialPath = (string)StringTable.DecodeText089() + TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterModelName + (string)StringTable.DecodeText089() + TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterSerialNo;

                // The StringBuilder, with capacity REG_MAX_KEY_SIZE, is passed as the buffer for
                // GetSzEntry's result; anything other than NT_SUCCESS is treated as a failed
                // registry read.
                StringBuilder WebSetupRegData = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);					// インストールディレクトリパス取得用
                
				// Webアプリケーションがインストールされているフォルダへの絶対パスを取得
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE,
                                            InitData.Instance.RegWeb,
                                            AbComConst.REG_KEY_INSTALLDIR,
                                            WebSetupRegData) != AbComConst.NT_SUCCESS)
                {
                    // レジストリ取得NG
					Message = (string)StringTable.DecodeText122() + AbComConst.REG_KEY_INSTALLDIR + (string)StringTable.DecodeText123();
					// The error message wraps REG_KEY_INSTALLDIR between DecodeText122 and
					// DecodeText123; the throw sends control to the EllerenException catch below.
					EllerenExceptObject.SetParameter(EllerenException.OUT_MODE_ERROUT, Message);
                    throw EllerenExceptObject;
                }

                // レジストリから取得したインストールディレクトリパスを保持
                TelriVik.Firmware.ActionInfoFirmware.Instance.InstallFolderPath = WebSetupRegData.ToString();

                // 保存フォルダパス作成
                PresentVersionFolderPath = WebSetupRegData + AbComConst.SAVE_FOLDER;
                
                // Example: with install directory D, ROMFileFullPath is D + SAVE_FOLDER +
                // ModelSerialPath + ROM_FOLDER; the PRM and parameter paths differ only in their
                // last part, PRM_FOLDER or UPPARM_FOLDER, and InstallFolderPath was stored in the
                // singleton just before.
                ROMFileFullPath = PresentVersionFolderPath + ModelSerialPath + AbComConst.ROM_FOLDER;
                PrmFileFullPath = PresentVersionFolderPath + ModelSerialPath + AbComConst.PRM_FOLDER;
                ParameterFileFullPath = PresentVersionFolderPath + ModelSerialPath + AbComConst.UPPARM_FOLDER;

                // On any failure the three path fields and PresentVersionFolderPath keep their
                // previous values, null on first use, and false is returned.
                RetValue = true;
            }
            // EllerenException
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            // 上記以外の例外
            catch (Exception ex)
            {
                // 付加情報設定
                EllerenExceptObject.SetParameter(ex.Message);
                // ログ出力・エラー情報処理
                EllerenExceptObject.NtErrOutWithDialog();
            }
            finally
            {
                // サブ実行後ログ出力
                EllerenExceptObject.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return (RetValue);
		}
	}
}
