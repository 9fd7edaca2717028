/*
 * The proxy-option page that every wizard's manager registers. Its page shows the proxy settings
 * held in InitData's XmlParamProxy (read from the parameter file at start-up); Next stores the
 * edited values back into it and saves the parameter file, then goes to the page given to the
 * constructor. The manager sets the page's own number and its Back page with setPageNo.
 */
using System;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Initialize;
using RenteLio.XmlParam.EllerenProxy;

namespace SolmeBex
{
    /// <summary>
    /// プロキシ設定オプション画面制御
    /// </summary>
    public class WzdCtrlOptionProxy : AbWzdCtrl
    {
        /// <summary>
        /// Name of this class, used to label the log lines written by preProcessing and
        /// postProcessing.
        /// </summary>
        private string i_className = "WzdCtrlOptionProxy";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nextPage">次へで表示するパネルページ番号</param>
        public WzdCtrlOptionProxy(int nextPage)
        {
            // The page that Next leads to, as given by the manager at construction.
            this.wzdPnlPangeNextNo = nextPage;
            // Placeholder only: the manager gives the real number through setPageNo.
            this.wzdPnlPageNo = 0;
            this.isBackground = false;
            this.isLastPanel = false;
            this.isNextButton = true;
            this.isBackButton = true;
            this.isCancelButton = true;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = true;
            // Button captions come from the localized literal table, as do the labels set in
            // initPanelPage.
            this.nameNextButton = propLiteral.getString("btnNext");
            this.nameBackButton = propLiteral.getString("btnBack");
            this.nameCancelButton = propLiteral.getString("btnCancel");
            // With true, a forward move from this page records this page as the next page's Back
            // target, since movePanelPage reads isDisplayBackCtrl.
            this.isDisplayBackCtrl = true;
        }

        /// <summary>
        /// パネルページ番号の設定
        /// </summary>
        /// <param name="pageNo">自パネルページ番号</param>
        /// <param name="backPageNo">戻るで表示するパネルページ番号</param>
        public void setPageNo(int pageNo, int backPageNo)
        {
            this.wzdPnlPageNo = pageNo;
            // A forward move into this page overwrites this value with the page the user came
            // from, so backPageNo holds only until such a move.
            this.propPrevPanelPageNo = backPageNo;
        }

        /// <summary>
        /// movePanelPage calls this only while objUserControl is null, that is on the first visit
        /// or after a failed set-up.
        /// </summary>
        protected internal override bool createPanelPage()
        {
            this.objUserControl = new WzdPanelPageOptProxy();
            return true;
        }

        /// <summary>
        /// 項目名のローカライズ
        /// </summary>
        protected internal override bool initPanelPage()
        {
            // Runs right after createPanelPage, so the cast finds the page made there.
            WzdPanelPageOptProxy page = (WzdPanelPageOptProxy)this.objUserControl;

            page.chkUse.Text = propLiteral.getString("OptProxyUse");
            page.lbAddress.Text = propLiteral.getString("OptProxyAddress");
            page.lbPort.Text = propLiteral.getString("OptProxyPort");
            page.chkAccount.Text = propLiteral.getString("OptProxyAccount");
            page.lbUser.Text = propLiteral.getString("OptProxyUser");
            page.lbPassword.Text = propLiteral.getString("OptProxyPassword");
            return true;
        }

        /// <summary>
        /// 現在のプロキシ設定を表示する
        /// </summary>
        public override bool preProcessing()
        {
            // ret stays false when any step throws, and movePanelPage then puts back the previous
            // page number and stays where it was.
            bool ret = false;
            WzdPanelPageOptProxy page = (WzdPanelPageOptProxy)this.objUserControl;
            // The same shared instance that postProcessing writes into, so a later visit shows the
            // values last stored.
            XmlParamProxy proxy = InitData.Instance.ParamProxyInstance;
            EllerenException loge = new EllerenException(i_className + "(preProcessing)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // Only the switch is always set; with use off, the other boxes keep what they
                // showed on an earlier visit, because the page object is made once and reused.
                page.chkUse.Checked = proxy.propUse;
                // 未使用時はポート番号が空のため、使用時のみ表示する
                if (proxy.propUse)
                {
                    page.txtAddress.Text = proxy.propAddress;
                    page.txtPort.Text = proxy.propPortNumber.ToString();
                    page.chkAccount.Checked = proxy.propAccount;
                    page.txtUser.Text = proxy.propUser;
                    page.txtPassword.Text = proxy.propPassword;
                }
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /// <summary>
        /// 入力したプロキシ設定を保存する
        /// </summary>
        public override bool postProcessing()
        {
            bool ret = false;
            WzdPanelPageOptProxy page = (WzdPanelPageOptProxy)this.objUserControl;
            XmlParamProxy proxy = InitData.Instance.ParamProxyInstance;
            EllerenException loge = new EllerenException(i_className + "(postProcessing)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // ポート番号が数値でなければ、設定を変えずに留まる
                if (page.chkUse.Checked)
                {
                    // For example, "8080" stores 8080, while "" or "80a" throws FormatException
                    // and "99999999999" throws OverflowException, and the general catch reports
                    // both.
                    proxy.propPortNumber = Convert.ToInt32(page.txtPort.Text);
                    proxy.propAddress = page.txtAddress.Text;
                    proxy.propAccount = page.chkAccount.Checked;
                    proxy.propUser = page.txtUser.Text;
                    proxy.propPassword = page.txtPassword.Text;
                }
                // With use off, only this flag changes; the stored address, port and account stay
                // for the next time use is switched on.
                proxy.propUse = page.chkUse.Checked;

                // Saves the proxy set to the parameter file; an error code becomes an
                // EllerenException, which the first catch reports through its own mode while ret
                // stays false.
                if (InitData.Instance.XmlParmIOInstance.SaveXmlParam(proxy, true) == AbComConst.RET_XMLPM_ERROR)
                {
                    loge.SetParameter(EllerenException.OUT_MODE_ERROUT, "プロキシ設定の保存に失敗しました。");
                    throw loge;
                }
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }
    }
}
