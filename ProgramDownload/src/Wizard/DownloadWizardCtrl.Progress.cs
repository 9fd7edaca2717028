/*
 * Shows background worker progress on the progress panel, with the current file name and a
 * percentage capped at 100, and allows Cancel only outside the install phase.
 */
using System;
using System.ComponentModel;

using RenteLio.EllerenExcept;

using TelriVik.Program;

namespace Wizard
{
    internal partial class DownloadWizardCtrl
    {
        /**
         * ダウンロード・コピーの進捗をパネルに表示する(ダウンロード中のみキャンセル可)
         */
        private void activeBackgroundWorkerCheck_ProgressChanged(
            object sender,
            ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress wzdPanelPageProgress = null;
            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt5164());
            try
            {
                // Cancel is also turned off once a cancellation is pending, so it cannot be
                // pressed again.
                SetCancelEnabled(!installPhaseFlg && !actionBackgroundWorkerCheck.CancellationPending);

                // If the current page is not a progress page, this cast fails and the general
                // catch reports it.
                wzdPanelPageProgress =
                    (WzdPanelPageProgress)objUserControl;
                wzdPanelPageProgress.localizeLbDetail(fileName);
                // A report of 120 shows as 100.
                wzdPanelPageProgress.setProgressValue(Math.Min(e.ProgressPercentage, 100));
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
        }
    }
}
