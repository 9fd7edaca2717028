/*
 * Drives the wizard page that asks the user to work the printer's power switch before a restart.
 * The constructor sets the page numbering, hides the dialog OK and Cancel buttons, shows the five
 * message labels and the user reset control, and loads text for the first three labels.
 * TryGoToRestartPage creates the WzdPanelPageReStart4 panel in wzdPanel. TryLocalizeRestartPage,
 * preProcessing and postProcessing cast wzdPanel to that panel type, so they need it to have been
 * created first. Each method logs its entry and exit, reports any exception, and returns false
 * unless its whole try block finishes.
 */
namespace FirmwareUpdate
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using TelriVik.Firmware;
	using RenteLio;
	using RenteLio.Localize;
	using RenteLio.EllerenExcept;
	using RenteLio.Util;
	using SolmeBex;

    internal class RestartPowerSwitchPage : AbWzdCtrl
    {
		#region メンバ定義

		/// <summary>
		/// Set once in the constructor and put in front of each method's log context text, so every
		/// log line from this page carries the same prefix.
		/// </summary>
		private string logPrefix;

		#endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RestartPowerSwitchPage()
        {
			this.logPrefix = (string)StringTable.DecodeText016();


			#region ページ情報
            // Values read by the base wizard control; this page is given start number 15 and a
            // maximum count of 19.
            this.pageStartNo = 15;
            this.maxPageCount = 19;
			#endregion

			#region ダイアログ表示制御情報
			this.dialogOkVisible = false;     // ダイアログ表示ＯＫボタンの可視情報設定

			this.dialogCancelVisible = false;     // ダイアログ表示cancelボタンの可視情報設定


			#endregion

			#region コントロール制御情報
			this.userResetVisible = true;     // ユーザ再設定可能可視設定
			this.msgLabel1Visible = true;     // メッセージ表示のラベル１可視情報設定
			this.msgLabel2Visible = true;     // メッセージ表示のラベル２可視情報設定
			this.msgLabel3Visible = true;     // メッセージ表示のラベル３可視情報初期化
			this.msgLabel4Visible = true;     // メッセージ表示のラベル４可視情報設定
			this.msgLabel5Visible = true;     // メッセージ表示のラベル５可視情報設定

			#endregion

			#region ローカライズ情報
			// Only labels 1 to 3 get their text here; labels 4 and 5 get theirs from
			// TryLocalizeRestartPage, and preProcessing then replaces label 4.
			this.msgLabel1Localize = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());			// メッセージ表示のラベル１ローカライズ初期化
			this.msgLabel2Localize = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());        // メッセージ表示のラベル２ローカライズ初期化
			this.msgLabel3Localize = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());        // メッセージ表示のラベル３ローカライズ初期化
			#endregion

			this.powerSwitchHandled = true;        // 電源スイッチ切替時の処理フラグ

        }

		/// <summary>
		/// 再起動ページの生成
		/// </summary>
		/// <returns>成功したかどうかを返す</returns>
        protected override bool TryGoToRestartPage()
        {

			// Becomes true only as the last step of the try block, so any exception leaves the
			// method returning false.
			bool lResult = false;

			// Acts both as logger and as error reporter; its context is logPrefix plus this
			// method's name text.
			EllerenException lTask = new EllerenException(logPrefix
										+ (string)StringTable.DecodeText015());


			try
			{
				// The matching exit log is in finally, so it is written on success and on failure
				// alike.
				lTask.NtLogOut(1, (string)StringTable.DecodeText005());
                // The other three methods cast wzdPanel to this type, so they depend on this
                // assignment having run.
                this.wzdPanel = new WzdPanelPageReStart4();  // WzdPanel_Page_ReStart4取得

				lResult = true;
			}	// 業務エラーを内包したMWSEx
			catch (EllerenException mwsEx)
			{
				// An EllerenException already carries its own error details and writes them out by
				// its own mode, so nothing is added to lTask here.
				mwsEx.NtOutwithMode();

			}
			catch (Exception ex)
			{
				// 該当箇所の情報をログとして出力します。
                lTask.SetParameter(ex.Message);
				// メッセージボックスの表示
                lTask.NtErrOutWithDialog();

			}
			finally
			{
				lTask.NtLogOut(1, (string)StringTable.DecodeText006());
			}
            return lResult;
        }

		/// <summary>
		/// 再起動ページのローカライズ
		/// </summary>
		/// <returns>成功したかどうかを返す</returns>
        protected override bool TryLocalizeRestartPage()
        {
			bool lResult = false;

			WzdPanelPageReStart4 lReStart4 = null;

			EllerenException lTask = new EllerenException(logPrefix + (string)StringTable.DecodeText009());

			try
			{
				lTask.NtLogOut(1, (string)StringTable.DecodeText005());

				// If wzdPanel is of another type the cast throws InvalidCastException; if it is
				// null the first label call fails. In both cases the general catch shows the error
				// dialog and false is returned.
				lReStart4 = (WzdPanelPageReStart4)this.wzdPanel;

				#region ローカライズ処理
				lReStart4.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeText010()));				// メッセージ表示のラベル１にローカライズ文字列を適用
				lReStart4.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeText011()));			// メッセージ表示のラベル２にローカライズ文字列を適用
				lReStart4.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeText012()));			// メッセージ表示のラベル３にローカライズ文字列を適用
				// Puts the raw text for label 4 in place; preProcessing later formats the same
				// text with the power switch name and overwrites it.
				lReStart4.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.DecodeText008()));        // メッセージ表示のラベル４にローカライズ文字列を適用
				lReStart4.localizeLbPageMsg5(PropLocalize.propLiteral.getString((string)StringTable.DecodeText013())); // メッセージ表示のラベル５にローカライズ文字列を適用
				lReStart4.localizeBtnPowerSwitch(PropLocalize.propLiteral.getString((string)StringTable.DecodeText014()));        // ユーザ再設定ボタンにローカライズ文字列を適用
                #endregion
				lResult = true;

			} // 業務エラーを内包したMWSEx
			catch (EllerenException mwsEx)
			{
				mwsEx.NtOutwithMode();

			}
			catch (Exception ex)
			{
				// 該当箇所の情報をログとして出力します。
                lTask.SetParameter(ex.Message);

				// メッセージボックスの表示
                lTask.NtErrOutWithDialog();
			}
			finally
			{
				lTask.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return lResult;

        }

		/// <summary>
		/// プリ処理
		/// </summary>
		/// <returns>成功したかどうかを返す</returns>
        public override bool preProcessing()
        {
            bool lResult = false;

			WzdPanelPageReStart4 lReStart4 = null;

            string lPowerKey = null;
            string lMessage = null;

			EllerenException lTask = new EllerenException(logPrefix
										+ (string)StringTable.DecodeText007());

			try
			{
				lTask.NtLogOut(1, (string)StringTable.DecodeText005());
                lReStart4 = (WzdPanelPageReStart4)this.wzdPanel;
                // The power switch name comes from the printer condition for the current model and
                // is then localized.
                lPowerKey = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);
                lMessage = PropLocalize.propLiteral.getString((string)StringTable.DecodeText008()) ;
                // string.Format puts lPowerKey in the {0} slot of the localized text; if the text
                // holds a slot it cannot fill, FormatException goes to the general catch.
                lReStart4.localizeLbPageMsg4((string.Format(lMessage, lPowerKey)));        // メッセージ表示のラベル４にローカライズ文字列を適用

				// The switch image path also depends on the printer condition; if the file cannot
				// be loaded, the Bitmap constructor throws and the general catch handles it.
				lReStart4.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));   // 主電源スイッチチェンジ画像ローカライズ

				// The power switch control is shown only on models with the 2-type switch;
				// postProcessing checks the same flag to close the switch picture dialog.
				if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
				{
					lReStart4.PowerSwtVisible(true);

				}
				else
				{
					lReStart4.PowerSwtVisible(false);
				}
				


				lResult = true;
				
			}
			catch (EllerenException mwsEx)
			{
				mwsEx.NtOutwithMode();

			}
			catch (Exception ex)
			{
				// 該当箇所の情報をログとして出力します。
                lTask.SetParameter(ex.Message);

				// メッセージボックスの表示
                lTask.NtErrOutWithDialog();

			}
			finally
			{
				lTask.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return lResult;

        }

		/// <summary>
		/// ポスト処理
		/// </summary>
		/// <returns>成功したかどうかを返す</returns>
        public override bool postProcessing()
        {
			bool lResult = false;

			WzdPanelPageReStart4 lReStart4 = null;

			EllerenException lTask = new EllerenException(logPrefix
										+ (string)StringTable.DecodeText004());

			try
			{
				lTask.NtLogOut(1, (string)StringTable.DecodeText005());
				lReStart4 = (WzdPanelPageReStart4)this.wzdPanel;

				// Only the 2-type switch opens the picture dialog, so only it needs closing here;
				// other models go straight to success.
				if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
				{
					lReStart4.SWPicDigClose();
				}

				lResult = true;
			} // 業務エラーを内包したMWSEx
			catch (EllerenException mwsEx)
			{
				mwsEx.NtOutwithMode();

			}
			catch (Exception ex)
			{
				// 該当箇所の情報をログとして出力します。
                lTask.SetParameter(ex.Message);

				// メッセージボックスの表示
                lTask.NtErrOutWithDialog();
			}
			finally
			{
				lTask.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return lResult;
        }
    }
}
