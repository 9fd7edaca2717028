/*
 * Searches for device profiles while a progress bar runs, then picks the next page from the
 * result. preProcessing sets the download status to ERROR, encrypts the product code and locale ID
 * into fields, and starts the progress worker. That worker checks the network, starts the search
 * worker, and steps the bar until the search completion sets progress to 100 and clears TaskAlive.
 * getDeviceProfile calls the web service, decrypts each returned profile into ActionInfoProfile,
 * and sets the status to EXIST or NONE. When the progress worker ends, doNextEvent is called, and
 * postProcessing sends the wizard to page 7 for EXIST or to page 9 otherwise.
 */
using System;
using System.ComponentModel;

using SolmeBex;
using RenteLio.Code;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Initialize;
using RenteLio.Localize;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.Properties.Resource;
using RenteLio.XmlParam.EllerenProxy;

using TelriVik.Program;
using TelriVik.Profile;

namespace App.ResourceHashing
{
    /// <summary>
    /// プロファイル検索ページ(3)の制御クラス。WizardPanelController(プログラムダウンロード)と同じページ:
    /// 進捗を表示しながら Web サービスのデバイスプロファイル取得を実行し、見つかったプロファイルを
    /// ActionInfoProfile に格納して、あればプロファイル選択(7)へ、なければ終了ページ(9)へ進む。
    /// </summary>
    internal class SearchProfileWizardPanel : AbWzdCtrl
    {
        private string classNameString;

        /// <summary>
        /// Drives the bar on its own thread; it starts backgroundWorker_1 and ends only after the
        /// search has finished, so its completion is what advances the wizard.
        /// </summary>
        private BackgroundWorker backgroundWorker_0;  //進捗表示タスク
        private BackgroundWorker backgroundWorker_1;  //プロファイル検索タスク

        /// <summary>
        /// Shared between the two worker threads: the search completion clears it to stop the
        /// progress loop.
        /// </summary>
        private bool TaskAlive;                         //バックグラウンドタスクの生存可否
        /// <summary>
        /// Written by the progress loop and by the search completion; the loop's CompareExchange
        /// keeps an increment from overwriting the 100 set at completion.
        /// </summary>
        private int progress;                           //プログレスバー状態値

        /// <summary>
        /// Filled through ref by preProcessing and read by getDeviceProfile on the search thread,
        /// so they must be set before the workers start.
        /// </summary>
        private string productCD;                       //製品コード(ネットワーク向け暗号)
        private string localeID;                        //ロケールID(ネットワーク向け暗号)

        public SearchProfileWizardPanel()
        {
            classNameString = (string)StringTable.DecodeString101();

            TaskAlive = true;

            // A default; postProcessing sets 7 or 9 from the search result.
            this.wzdPnlPangeNextNo = 7;
            this.wzdPnlPageNo = 3;
            // A background page with no visible buttons: it moves on by itself through doNextEvent
            // once the progress worker completes.
            this.isBackground = true;
            this.isLastPanel = false;
            this.isNextButton = false;
            this.isBackButton = false;
            this.isCancelButton = true;
            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;
            this.nameNextButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString040());
            this.nameBackButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());
            this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());
            this.isDisplayBackCtrl = false;
        }

        protected override bool createPanelPage()
        {
            bool success = false;
            EllerenException oce = new EllerenException(classNameString + (string)StringTable.DecodeString038());
            try
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString002());

                objUserControl = new WzdPanelPageProgress();

                success = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return success;
        }

        protected override bool initPanelPage()
        {
            bool success = false;
            WzdPanelPageProgress panelPage = null;
            EllerenException oce = new EllerenException(classNameString + (string)StringTable.DecodeString036());
            try
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString002());

                // The workers are created and their handlers attached here, so initPanelPage must
                // run before preProcessing calls RunWorkerAsync; only the progress worker reports
                // progress.
                backgroundWorker_0 = new BackgroundWorker();
                backgroundWorker_0.WorkerReportsProgress = true;
                backgroundWorker_0.DoWork += new DoWorkEventHandler(this.WorkerPreProcessingDoWork);
                backgroundWorker_0.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.WorkerPreProcessingRunWorkerCompleted);
                backgroundWorker_0.ProgressChanged += new ProgressChangedEventHandler(this.WorkerPreProcessingProgressChanged);

                backgroundWorker_1 = new BackgroundWorker();
                backgroundWorker_1.DoWork += new DoWorkEventHandler(this.WorkerSearchDoWork);
                backgroundWorker_1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.WorkerSearchRunWorkerCompleted);

                panelPage = (WzdPanelPageProgress)this.objUserControl;
                panelPage.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeString102()));
                // Cleared so no detail text shows under the action label.
                panelPage.localizeLbDetail("");

                success = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString003());
            }
            return success;
        }

        /// <summary>
        /// 前処理: 製品コードとロケールIDをネットワーク向けに暗号化し、検索を開始する
        /// </summary>
        public override bool preProcessing()
        {
            bool success = false;
            EllerenException oce = new EllerenException(classNameString + (string)StringTable.DecodeString034());
            try
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString002());

                // Starts as error, so postProcessing goes to the list only when the search has since
                // set exist.
                ActionInfoProfile.Instance.InitDownloadInfo(ActionInfoProfile.DW_DATA_STATUS_ERROR);

                // Both values are encrypted for sending and kept in fields for the search thread.
                CodeCtrl.EncryParam2NW(PropResource.propCopyCat.propProductNo, AbComConst.INI_PRODUCTNO, ref productCD);
                CodeCtrl.EncryParam2NW(PropResource.propCopyCat.propLocaleID, AbComConst.INI_LOCALID, ref localeID);

                // Started last, after the status reset and both codes are ready; preProcessing
                // returns at once while the work continues on the worker threads.
                backgroundWorker_0.RunWorkerAsync();

                success = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return success;
        }

        /// <summary>
        /// 後処理: 検索結果から次パネルページを決定する
        /// </summary>
        public override bool postProcessing()
        {
            // Only EXIST goes to selection; NONE from an empty answer and the ERROR left by a
            // failure both go to the end page.
            if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_EXIST)
            {
                this.propNextPanelPageNo = 7;
            }
            else
            {
                this.propNextPanelPageNo = 9;
            }
            return true;
        }

        /// <summary>
        /// 進捗表示プロセス: 検索タスクを開始し、終わるまでプログレスバーを進める
        /// </summary>
        private void WorkerPreProcessingDoWork(object sender, DoWorkEventArgs e)
        {
            EllerenException oce = new EllerenException(classNameString + (string)StringTable.DecodeString103());
            try
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString002());

                // On failure the search is never started and the status stays ERROR from
                // preProcessing; completion still calls doNextEvent, which leads to page 9.
                if (WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    oce.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString((string)StringTable.DecodeString021()));
                    throw oce;
                }

                // Reset so a second run of the page starts from an empty bar with the loop
                // enabled.
                TaskAlive = true;
                progress = 0;

                backgroundWorker_1.RunWorkerAsync();

                // Creeps up to 90 while the search runs; the search's end sets 100 and stops the
                // loop.
                while (TaskAlive)
                {
                    int current = progress;
                    // Below 90 the bar steps up by one per pass; from 90 until completion nothing
                    // is reported, so the bar holds at 90; once progress is 100, it is reported on
                    // each pass until TaskAlive turns false.
                    if (current < 90)
                    {
                        // Example: with progress at 42, the exchange writes 43 and reports 43; if
                        // the completion set 100 between the read and the exchange, the exchange
                        // fails, nothing is reported, and the next pass sees 100.
                        if (System.Threading.Interlocked.CompareExchange(ref progress, current + 1, current) == current)
                        {
                            backgroundWorker_0.ReportProgress(current + 1);
                        }
                    }
                    else if (progress == 100)
                    {
                        backgroundWorker_0.ReportProgress(progress);
                    }
                    // At 100 ms per pass, the bar reaches 90 after about nine seconds if the
                    // search is still running.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                oce.SetParameter(ex.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString003());
            }
        }

        /// <summary>
        /// Handles each ReportProgress from the progress worker and caps the value at 100 before
        /// setting the bar.
        /// </summary>
        private void WorkerPreProcessingProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ((WzdPanelPageProgress)this.objUserControl).setProgressValue(Math.Min(e.ProgressPercentage, 100));
        }

        /// <summary>
        /// 進捗表示プロセス終了: メインに次へを通知する
        /// </summary>
        private void WorkerPreProcessingRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException oce = new EllerenException(classNameString + (string)StringTable.DecodeString104());
            try
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString002());

                // Runs once the progress loop has ended or thrown, so the wizard moves on either
                // way, and postProcessing picks the page from the status.
                InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                oce.SetParameter(ex.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringTable.DecodeString003());
            }
        }

        /// <summary>
        /// プロファイル検索タスク
        /// </summary>
        private void WorkerSearchDoWork(object sender, DoWorkEventArgs e)
        {
            // getDeviceProfile catches its own exceptions, so a failed search still completes
            // normally and stops the progress loop.
            getDeviceProfile();
        }

        private void WorkerSearchRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Sets 100 first and waits a second before clearing TaskAlive, so the loop gets passes
            // in which it reports 100 and the bar is seen full.
            progress = 100;
            System.Threading.Thread.Sleep(1000);
            TaskAlive = false;
        }

        /// <summary>
        /// デバイスプロファイル取得 WebMethod を実行し、結果を ActionInfoProfile に格納する。
        /// The printer's codes are not known to this wizard, so they are sent empty and the service
        /// answers with every profile for the product.
        /// </summary>
        private bool getDeviceProfile()
        {
            // The service returns parallel arrays, one entry per profile at the same index as in
            // result.
            bool ret = false;
            string[] machineSubCD, machineInnerCD, inkVariationCD, colorSetCD, outputSettingCD;
            string[] fileSize, infoUrl, openDate, profileVersion, mediaCD;
            string[] reqVersionFarm, maxVeresionFarm, reqVersionRL, maxVersionRL;
            string[] mediaName, mediaMaterialName, mediaMakerName;
            string errorId = null;
            string errorMessage = null;
            string mediaNameItr = null;
            string mediaMakerNameItr = null;
            string profileVersionItr = null;
            string infoUrlItr = null;
            string fileSizeItr = null;

            EllerenException ellerenEx = new EllerenException(classNameString + (string)StringTable.DecodeString105());
            try
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeString002());

                TelriVik.Program.elleren.elleren ellerenMethod = new TelriVik.Program.elleren.elleren();

                // 使用する場合のみプロキシを設定
                XmlParamProxy xmlParamProxy = (XmlParamProxy)InitData.Instance.ParamProxyInstance;
                // Without proxy use, the call goes out with default settings; with it, a missing
                // proxy definition stops the search with error output before any call.
                if (xmlParamProxy.propUse)
                {
                    System.Net.WebProxy proxy = (System.Net.WebProxy)xmlParamProxy.GetProxyInfo();
                    if (proxy == null)
                    {
                        ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeString020());
                        throw ellerenEx;
                    }
                    ellerenMethod.Proxy = proxy;
                }

                string[] result = ellerenMethod.getDeviceProfile(null, null, null, productCD, null, null, localeID,
                        out machineSubCD, out machineInnerCD, out inkVariationCD, out colorSetCD, out outputSettingCD,
                        out fileSize, out infoUrl, out openDate, out profileVersion, out mediaCD,
                        out reqVersionFarm, out maxVeresionFarm, out reqVersionRL, out maxVersionRL,
                        out mediaName, out mediaMaterialName, out mediaMakerName,
                        out errorId, out errorMessage);

                // A non-null errorId means the service reported an error; its ID and message are
                // output, and the status stays ERROR.
                if (errorId != null)
                {
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, errorId + (string)StringTable.DecodeString106() + errorMessage);
                    throw ellerenEx;
                }

                // Each index gives one profile whose five fields are decrypted and added; for
                // example, an answer with three entries adds three sets and ends with EXIST, while
                // an empty answer adds nothing and gives NONE.
                for (int inx = 0; inx < result.Length; inx++)
                {
                    if (!CodeCtrl.DecryNW2Param(mediaName[inx], ref mediaNameItr)
                        || !CodeCtrl.DecryNW2Param(mediaMakerName[inx], ref mediaMakerNameItr)
                        || !CodeCtrl.DecryNW2Param(profileVersion[inx], ref profileVersionItr)
                        || !CodeCtrl.DecryNW2Param(infoUrl[inx], ref infoUrlItr)
                        || !CodeCtrl.DecryNW2Param(fileSize[inx], ref fileSizeItr))
                    {
                        // プロファイル情報取得に失敗しました（内容不正）
                        ActionInfoProfile.Instance.InitDownloadInfo(ActionInfoProfile.DW_DATA_STATUS_ERROR);
                        // Reset with the ERROR status before throwing, so postProcessing goes to
                        // the end page even when earlier indices were already added.
                        ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeString107());
                        throw ellerenEx;
                    }
                    ActionInfoProfile.Instance.SetDownloadInfo(mediaNameItr, mediaMakerNameItr, profileVersionItr, infoUrlItr, fileSizeItr);
                }

                // Reached only after every entry was decrypted, so EXIST is never set for a partly
                // failed answer.
                ActionInfoProfile.Instance.DownloadInforStatus = (result.Length > 0)
                    ? ActionInfoProfile.DW_DATA_STATUS_EXIST : ActionInfoProfile.DW_DATA_STATUS_NONE;

                ret = true;
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception e2)
            {
                ellerenEx.SetParameter(e2.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            // WorkerSearchDoWork ignores this value; the outcome reaches the wizard only through
            // DownloadInforStatus.
            return ret;
        }
    }
}
