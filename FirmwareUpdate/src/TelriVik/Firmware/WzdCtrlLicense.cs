/*
 * Runs the license-agreement page of the setup wizard as page 1, with page 3 as its successor.
 * createPanelPage builds a WzdPanelPageLicense and stores it in objUserControl. initPanelPage
 * later casts that same object to fill in the localized texts and the license file path, so the
 * create step has to run first. GenerateEvent turns the agree and disagree radio events into the
 * isNextButton flag and then asks the main window to update. Each bool method returns true only if
 * its try block finishes; any exception is reported and leaves the result false.
 */
using System;
using System.Resources;

using SolmeBex;

using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace TelriVik.Firmware
{
	/// <summary>
	/// セットアップウィザードのページコントロールクラス
	/// インストール確認ページコントロールクラス
	/// </summary>
	internal class WzdCtrlLicense:AbWzdCtrl
	{
        /// <summary>
        /// Prefix for the context name each method gives its EllerenException, for example
        /// "WzdCtrlLicense(initPanelPage)".
        /// </summary>
        private string i_className = "WzdCtrlLicense";
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WzdCtrlLicense()
		{
			//次のページコントロール番号
			this.wzdPnlPangeNextNo	=	3;
			//自分のページコントロール番号
			this.wzdPnlPageNo		=	1;
			//背景モードはFALSE固定
			this.isBackground		=	false;
			//終了ページフラグ。本ページではFALSE固定
			this.isLastPanel		=	false;
			//次へボタンが押下されているか（UI操作で抑止するためこのフラグは使用しない）
			this.isNextButton		=	false;
			//戻るボタンが押下されているか（UI操作で抑止するためこのフラグは使用しない）
			this.isBackButton		=	true;
			//Cancelボタンが押下されているか（UI操作で抑止するためこのフラグは使用しない）
            this.isCancelButton = true;
			//次へボタンの可視/不可視（Trueで可視）
			this.isNextBtnVisible	=	true;
			//戻るボタンの可視/不可視（Trueで可視）
			this.isBackBtnVisible	=	true;
			//Cancelボタンの可視/不可視（Trueで可視）
			this.isCancelBtnVisible	=	true;
			//"btnNext"文言
			this.nameNextButton		=	PropLocalize.propLiteral.getString("btnNext");
			//"btnBack"文言
			this.nameBackButton		=	PropLocalize.propLiteral.getString("btnBack");
			//"btnCancel"文言
			this.nameCancelButton	=	PropLocalize.propLiteral.getString("btnCancel");

            // 戻るボタンコントロールを表示する場合はtrue、非表示にする場合はfalse
            this.isDisplayBackCtrl = true;

        }

		/// <summary>
		/// ページインスタンス
		/// </summary>
		/// <returns>結果（true:正常、false:エラー）</returns>
		protected override bool createPanelPage()
		{
			// ret becomes true only as the last step of the try block, so an exception anywhere
			// before it leaves false for the caller.
			bool	           ret      = false;
			WzdPanelPageLicense   panel    = null;
            EllerenException ex = new EllerenException(i_className + "(createPanelPage)");

			try
			{
				ex.NtLogOut(1, "Start--->");

				//ページコントロールインスタンスを生成
				this.objUserControl = new WzdPanelPageLicense();

				//WzdPanelPageLicenseクラスにアップキャスト
				panel = (WzdPanelPageLicense)this.objUserControl;

				//ページコントロールインスタンスをセット
				panel.setWzdCtrlInstance(this);

				ret = true;
			}
			catch (EllerenException ey)
			{
				// An EllerenException raised by a callee already carries its own context, so it is
				// output through its own mode handling and not wrapped again.
				ey.NtOutwithMode();
			}
			catch (Exception e)
			{
				ex.SetParameter(e.Message);
				// For any other exception, the message is attached to this method's
				// EllerenException, which then reports through a dialog.
				ex.NtErrOutWithDialog();
			}
			finally
			{
				// The End trace is written whether the try block succeeded or threw.
				ex.NtLogOut(1, "End <---");
			}
			return ret;
		}

		/// <summary>
		/// ページインスタンスを初期化
		/// </summary>
		/// <returns>結果（true:正常、false:エラー）</returns>
		protected override bool initPanelPage()
		{
			bool	           ret      = false;
			WzdPanelPageLicense   panel    = null;
            EllerenException ex = new EllerenException(i_className + "(initPanelPage)");

			// The cast below needs createPanelPage to have stored a WzdPanelPageLicense in
			// objUserControl. If it has not, the failure lands in the general catch and false is
			// returned. The license is passed as a file path resolved from the FILE_NAME_LICENSE
			// resource key, not as text.
			try
			{
				//トレースアウト
				ex.NtLogOut(1, "Start--->");
				//WzdPanelPageLicenseクラスにアップキャスト
				panel = (WzdPanelPageLicense)this.objUserControl;

				//"使用許諾契約"
				panel.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageLicenseMsg1"));
				//"使用許諾契約に同意する"
				panel.localizeRbtnAgree(PropLocalize.propLiteral.getString("FW_PageLicenseAgree"));
				//"使用許諾契約に同意しない"
				panel.localizeRbtnNotAgree(PropLocalize.propLiteral.getString("FW_PageLicenseNotAgree"));

                //使用許諾ファイルのフルパスを渡す
                panel.localizeRctbxLicense(FileResourceCtrl.Instance.GetResFileNamePath(FileResourceCtrl.FILE_NAME_LICENSE));

				ret = true;
			}
			catch (EllerenException ey)
			{
				ey.NtOutwithMode();
			}
			catch (Exception e)
			{
				ex.SetParameter(e.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				//トレースアウト
				ex.NtLogOut(1, "End <---");
			}
			return ret;
		}

		/// <summary>
		/// 前処理
		/// </summary>
		/// <returns>結果（true:正常、false:異常）</returns>
		public override bool preProcessing()
		{
			bool	ret		=	false;
            EllerenException ex = new EllerenException(i_className + "(preProcessing)");

			try
			{
 				//トレースアウト
				ex.NtLogOut(1, "Start--->");

				// Nothing is prepared before this page is shown; the method only traces and
				// returns true.
				ret = true;
			}
			catch (EllerenException ey)
			{
				ey.NtOutwithMode();
			}
			catch (Exception e)
			{
				ex.SetParameter(e.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				//トレースアウト
				ex.NtLogOut(1, "End <---");
			}
			return ret;
		}
		
		/// <summary>
		/// 後処理
		/// </summary>
		/// <returns>結果（true:正常、false:異常）</returns>
		public override bool postProcessing()
		{
			bool	ret		=	false;
            EllerenException ex = new EllerenException(i_className + "(postProcessing)");

			try
			{
 				//トレースアウト
				ex.NtLogOut(1, "Start--->");

				// Likewise, nothing is released when the page is left; only the trace and a true
				// result.
				ret = true;
			}
			catch (EllerenException ey)
			{
				ey.NtOutwithMode();
			}
			catch (Exception e)
			{
				ex.SetParameter(e.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				//トレースアウト
				ex.NtLogOut(1, "End <---");
			}
			return ret;
		}

		/// <summary>
		/// 入力チェック処理を呼ぶイベントです
		/// <remarks>
		/// アストユーザコントロールでイベント通知されるので、
		/// ここで各種の処理のメソッドを呼びます<br/>
		/// </remarks>
		/// </summary>
		/// <param name="eventID">処理ID</param>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		public override void GenerateEvent(int eventID, object sender, EventArgs e)
		{
            EllerenException ex = new EllerenException(i_className + "(GenerateEvent)");
			try
			{
				ex.NtLogOut(1, "Start--->");

				//同意するのイベント検出
				if (eventID	==	WzdPanelPageLicense.EVENTID_CLICK_RBTB_AGREE)
				{
					// Only the agree event ID sets the flag. Any other ID, not just disagree,
					// clears it, so isNextButton starts false from the constructor and becomes
					// true only here.
					this.isNextButton	=	true;
				}
				else
				{
					//同意しないのイベント検出
					this.isNextButton	=	false;
				}

				// The main window update follows every event, whichever way the flag went.
				InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
			}
			catch (EllerenException ey)
			{
				ey.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				// The End trace is written even when the update or the flag change threw.
				ex.NtLogOut(1,"End <---");
			}
		}
	}
}
