using SolmeBex;
using RenteLio.Localize;

namespace App.ResourceHashing
{
    /// <summary>
    /// Pages 4 to 6 of the wizard. Their controllers are not among the parts, but the numbers the
    /// present controllers name (the setup-method page's next page 6, the select, download and end
    /// pages 7 to 9) need the places filled, so the manager registers this plain page there: it shows
    /// the framework's empty page and Next goes on to the end page (9), as the program-download
    /// wizard's file-create page does.
    /// </summary>
    internal class ProfilePlainPage : AbWzdCtrl
    {
        public ProfilePlainPage(int pageNo)
        {
            this.wzdPnlPangeNextNo = 9;
            this.wzdPnlPageNo = pageNo;
            this.isBackground = false;
            this.isLastPanel = false;
            this.isNextButton = true;
            this.isBackButton = true;
            this.isCancelButton = true;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = true;
            this.nameNextButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString040());
            this.nameBackButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());
            this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());
            this.isDisplayBackCtrl = true;
        }
    }
}
