/*
 * Configures one wizard page's controller in its constructor: the page is number 4 and Next leads
 * to page 7, it is neither a background nor the last panel, and all three navigation buttons are
 * enabled, visible and captioned from the localized literal table.
 */
using SolmeBex;
using RenteLio.Localize;

namespace Wizard
{
    /// <summary>
    /// 「ファイル作成」(PanelPage.pnFileCreate) の制御クラス。オプション選択方法のページ(2)から進み、
    /// 既定の空ページを表示して、次へで終了ページ(7)へ進む。
    /// </summary>
    internal class d : AbWzdCtrl
    {
        public d()
        {
            this.wzdPnlPangeNextNo = 7;
            this.wzdPnlPageNo = 4;
            this.isBackground = false;
            this.isLastPanel = false;
            this.isNextButton = true;
            this.isBackButton = true;
            this.isCancelButton = true;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = true;
            // Captions are looked up once, here in the constructor, and stored in the fields.
            this.nameNextButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt410());
            this.nameBackButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());
            this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());
            this.isDisplayBackCtrl = true;
        }
    }
}
