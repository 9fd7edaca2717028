/*
 * Updates the download page's progress panel each time the download worker reports progress.
 * Cancel stays enabled only until the download completes or a cancellation is requested. The
 * detail label shows the current file, and the bar gets the reported percentage capped at 100. An
 * EllerenException is output in its own mode, and any other exception is wrapped with its message
 * and shown as an error dialog.
 */
using System;
using System.ComponentModel;

using RenteLio.EllerenExcept;

using TelriVik.Program;

namespace App.ResourceHashing
{
    internal partial class ProfileDownloadWizard
    {
        /// <summary>
        /// ダウンロード・展開の進捗をパネルに表示する(ダウンロード中のみキャンセル可)
        /// </summary>
        private void workingDownloadProgressChanged(object x, ProgressChangedEventArgs y)
        {
            WzdPanelPageProgress objWzdPnlPageProgress = null;
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString093());
            try
            {
                // Rechecked on each report, so Cancel turns off from the first report after the
                // download completes or a cancellation is requested.
                SetCancelEnabled(!_flg_get_complete && !_backgrund_worker_download.CancellationPending);

                objWzdPnlPageProgress = (WzdPanelPageProgress)objUserControl;
                objWzdPnlPageProgress.localizeLbDetail(_work_download_file);
                objWzdPnlPageProgress.setProgressValue(Math.Min(y.ProgressPercentage, 100));
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
        }
    }
}
