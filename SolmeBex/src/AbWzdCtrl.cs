/*
 * Base of every wizard page controller. A controller's constructor sets the fourteen public fields
 * (page numbers, button states and captions); the main form reads them to lay out its buttons and
 * calls the hooks below: createPanelPage and initPanelPage once, when the page is first shown,
 * preProcessing each time it is shown, postProcessing on Next, RestorationPanelPage when the user
 * comes back to it. The page itself is the UserControl held in objUserControl.
 */
using System;
using System.Windows.Forms;
using RenteLio.Localize;

namespace SolmeBex
{
    /// <summary>
    /// ウィザード画面制御の基底クラス
    /// </summary>
    public abstract class AbWzdCtrl
    {
        /// <summary>次に表示するパネルページ番号</summary>
        public int wzdPnlPangeNextNo;
        /// <summary>自パネルページ番号</summary>
        public int wzdPnlPageNo;
        /// <summary>背景処理(バックグラウンド)ページか</summary>
        public bool isBackground;
        /// <summary>最後のパネルページか(次へで終了する)</summary>
        public bool isLastPanel;
        /// <summary>次へボタン有効</summary>
        public bool isNextButton;
        /// <summary>戻るボタン有効</summary>
        public bool isBackButton;
        /// <summary>キャンセルボタン有効</summary>
        public bool isCancelButton;
        /// <summary>次へボタン表示</summary>
        public bool isNextBtnVisible;
        /// <summary>戻るボタン表示</summary>
        public bool isBackBtnVisible;
        /// <summary>キャンセルボタン表示</summary>
        public bool isCancelBtnVisible;
        /// <summary>次へボタン名称</summary>
        public string nameNextButton;
        /// <summary>戻るボタン名称</summary>
        public string nameBackButton;
        /// <summary>キャンセルボタン名称</summary>
        public string nameCancelButton;
        /// <summary>戻るで再表示するページか(false のページは戻る時に飛ばす)</summary>
        public bool isDisplayBackCtrl;

        /// <summary>パネルページ(createPanelPage で生成する)</summary>
        public UserControl objUserControl;

        /// <summary>戻る先のパネルページ番号</summary>
        private int m_prevPanelPageNo;

        /// <summary>
        /// 次に表示するパネルページ番号(wzdPnlPangeNextNo と同じ値)
        /// </summary>
        public int propNextPanelPageNo
        {
            get { return this.wzdPnlPangeNextNo; }
            set { this.wzdPnlPangeNextNo = value; }
        }

        /// <summary>
        /// 戻るで表示するパネルページ番号。メインフォームがこのページへ進んだときに、来たページの番号を設定する。
        /// </summary>
        public int propPrevPanelPageNo
        {
            get { return this.m_prevPanelPageNo; }
            set { this.m_prevPanelPageNo = value; }
        }

        /// <summary>文言のローカライザ</summary>
        protected static LiteralLocalizer propLiteral
        {
            get { return PropLocalize.propLiteral; }
        }

        /// <summary>メッセージのローカライザ</summary>
        protected static MsgLocalizer propMessage
        {
            get { return PropLocalize.propMessage; }
        }

        /// <summary>
        /// パネルページ作成(初回表示時に一度)。既定では空のページを作る。
        /// </summary>
        protected internal virtual bool createPanelPage()
        {
            this.objUserControl = new UserControl();
            return true;
        }

        /// <summary>
        /// パネルページ初期化(createPanelPage の後に一度)
        /// </summary>
        protected internal virtual bool initPanelPage()
        {
            return true;
        }

        /// <summary>
        /// 前処理(表示のたび)
        /// </summary>
        public virtual bool preProcessing()
        {
            return true;
        }

        /// <summary>
        /// 後処理(次へ)。false を返すとページに留まる。
        /// </summary>
        public virtual bool postProcessing()
        {
            return true;
        }

        /// <summary>
        /// パネルページからのイベント
        /// </summary>
        public virtual void GenerateEvent(int eventID, object sender, EventArgs e)
        {
        }

        /// <summary>
        /// パネルページの復元(戻るでこのページへ戻る際)
        /// </summary>
        public virtual bool RestorationPanelPage()
        {
            return true;
        }
    }
}
