/*
 * Sets up the wizard main form and, through two factory overrides, creates its controller and a
 * page manager chosen by the mode stored at construction.
 */
using SolmeBex;

namespace TelriVik.Firmware
{
    /// <summary>
    /// ファームウェア更新ウィザードのメインフォーム: mode 0 shows the update pages (WzdCtrlManager),
    /// mode 1 the undo pages (WzdCtrlManagerUndo).
    /// </summary>
    public class WzdMainForm : AbWzdMainForm
    {
        private int mode;

        public WzdMainForm(int mode)
        {
            this.mode = mode;
        }

        public override void CreateWzdMainFormCtrl()
        {
            this.wzdMainFormCtrl = new WzdCtrlMainForm();
        }

        public override void CreateWzdCtrlManager()
        {
            // Only 1 selects the undo manager; 0 and any other value fall through to the update
            // pages.
            if (this.mode == 1)
            {
                this.wzdCtrlManager = new WzdCtrlManagerUndo();
            }
            else
            {
                this.wzdCtrlManager = new WzdCtrlManager();
            }
        }
    }
}
