/*
 * Moves a wizard between the pages of its manager. The page shown is one of the manager's
 * controllers; moving to another one creates and initializes its page the first time (again after a
 * failed set-up), restores it when the user comes back to it, and runs its preProcessing. Going
 * forward records the page the user came from (skipping pages with isDisplayBackCtrl false), so
 * Back retraces the way taken.
 */
using System;
using RenteLio.EllerenExcept;

namespace SolmeBex
{
    /// <summary>
    /// ウィザードメインフォーム制御クラス
    /// </summary>
    public class AbWzdMainFormCtrl
    {
        private string i_className = "AbWzdMainFormCtrl";

        /// <summary>画面制御クラスのマネージャー</summary>
        private AbWzdCtrlManager m_wzdCtrlManager;

        /// <summary>表示中のパネルページ番号</summary>
        private int m_nowPanelPageNo;

        public AbWzdMainFormCtrl() { }

        /// <summary>
        /// 画面制御クラスのマネージャー
        /// </summary>
        public AbWzdCtrlManager propWzdCtrlManager
        {
            get { return this.m_wzdCtrlManager; }
            set { this.m_wzdCtrlManager = value; }
        }

        /// <summary>
        /// 表示中のパネルページの画面制御クラス
        /// </summary>
        public AbWzdCtrl propNowWzdCtrl
        {
            get { return this.m_wzdCtrlManager.getWzdCtrl(this.m_nowPanelPageNo); }
        }

        /// <summary>
        /// 画面制御クラスを生成し、最初(0)のパネルページを表示できる状態にする
        /// </summary>
        /// <returns>正常終了:true</returns>
        public bool startPanelPage()
        {
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(startPanelPage)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                if (this.m_wzdCtrlManager.createWzdCtrl())
                {
                    this.m_nowPanelPageNo = 0;
                    ret = this.movePanelPage(0, true);
                }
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
        /// 指定のパネルページへ移る
        /// </summary>
        /// <param name="pageNo">移り先のパネルページ番号</param>
        /// <param name="isForward">true:次へ(来たページを戻り先に記録) false:戻る(移り先を復元)</param>
        /// <returns>移った:true 留まる:false</returns>
        public bool movePanelPage(int pageNo, bool isForward)
        {
            bool ret = false;
            int nowPageNo = this.m_nowPanelPageNo;
            AbWzdCtrl nowCtrl = this.propNowWzdCtrl;
            AbWzdCtrl wzdCtrl = null;
            EllerenException loge = new EllerenException(i_className + "(movePanelPage)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                wzdCtrl = this.m_wzdCtrlManager.getWzdCtrl(pageNo);
                if (isForward)
                {
                    // 戻るで再表示しないページは戻り先にせず、そのページの戻り先を引き継ぐ
                    wzdCtrl.propPrevPanelPageNo = nowCtrl.isDisplayBackCtrl ? nowPageNo : nowCtrl.propPrevPanelPageNo;
                }
                else if (!wzdCtrl.RestorationPanelPage())
                {
                    return false;
                }

                // パネルページの生成・初期化は初回のみ
                if (wzdCtrl.objUserControl == null)
                {
                    if (!wzdCtrl.createPanelPage() || !wzdCtrl.initPanelPage())
                    {
                        // 初期化に失敗したページは次回も生成・初期化し直す
                        wzdCtrl.objUserControl = null;
                        return false;
                    }
                    // 前処理の前にページのコントロールを生成する(表示中と同じく、一覧の現在行などが有効になる)
                    wzdCtrl.objUserControl.CreateControl();
                }

                this.m_nowPanelPageNo = pageNo;
                if (!wzdCtrl.preProcessing())
                {
                    this.m_nowPanelPageNo = nowPageNo;
                    return false;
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
