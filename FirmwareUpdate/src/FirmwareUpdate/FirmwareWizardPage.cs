/*
 * Drives one page of the firmware update wizard. The constructor sets the step numbers, button
 * states and localized texts. createPanelPage builds the WzdPanelPageFirmwareInfo panel and hands
 * it this controller, and initPanelPage fills the panel's labels and agree buttons. preProcessing
 * reloads the info browser and grid, then picks status messages from ActionInfoFirmware's version
 * and printer condition. Clicks come back through GenerateEvent, which enables Next only for the
 * agree event; postProcessing queries the device's refresh status, shows an instruction picture
 * and sets wzdPnlPangeNextNo to 21 for a device IsStep3Device accepts, or shows a notice otherwise.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SolmeBex;

using TelriVik.Firmware;
using TelriVik.Firmware.Step3;

using RenteLio;
using RenteLio.Properties;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace FirmwareUpdate
{
    /// <summary>
    /// [INFO]Step2　FW自動更新指示メッセージ
    ///      ソフトウェア更新情報を自動取得して、取得した情報を元に、ユーザーにFW更新を
    ///      促すメッセージ表示とFW更新イベントへの制御ブリッジの役割を担います。
    /// </summary>
    class FirmwareWizardPage:AbWzdCtrl
    {
        /// <summary> クラスID </summary>
        string  classId  = StringTable.DecodeSegment060() ;
        /// <summary>
        /// Holds the instruction dialog from RunPostProcessing; it stays null until a device passes
        /// the Step3 check and its picture file exists.
        /// </summary>
        PictureDialog  pictureDialog  = null;

        /// <summary>
        /// 新しいインスタンスを初期化
        /// </summary>
        public FirmwareWizardPage()
        {
            // Initial next and own page numbers; RunPostProcessing later sets the next page to 21 for a
            // device that may proceed.
            wzdPnlPangeNextNo  = 9 ;
            wzdPnlPageNo  = 8 ;
            isBackground  = false;
            isLastPanel  = false;
            // Next starts disabled, and within this class only ProcessEvent enables it, when the
            // agree event arrives, so the page cannot be left forward without agreeing.
            isNextButton  = false;
            isBackButton  = true;
            isCancelButton  = true;
            isNextBtnVisible  = true;
            isBackBtnVisible  = true;
            isCancelBtnVisible  = true;
            // The three button names all come from the literal localizer, cast to
            // AbStrLocalizer; these casts run in the constructor, outside any try block.
            nameNextButton  = PropLocalize.propLiteral.getString(StringTable.DecodeSegment002());
            nameBackButton  = PropLocalize.propLiteral.getString(StringTable.DecodeSegment003());
            nameCancelButton  = PropLocalize.propLiteral.getString(StringTable.DecodeSegment004());
            isDisplayBackCtrl  = true;
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <returns>処理結果(成功／失敗)</returns>
        /// <history>
        ///      ソフトウェア更新情報を自動取得して、取得した情報を元に、ユーザーに
        ///      FW更新を促すメッセージ表示とFW更新イベントへの制御ブリッジの役割担当
        /// </history>
        protected override bool createPanelPage()
        {
            //WinInitの処理結果
            bool bInit = false;

            // Each method builds its own EllerenException up front, tagged with classId plus a
            // method-specific segment; it logs start and end, carries unexpected errors, and in
            // RunPostProcessing is itself thrown.
            EllerenException ellerenException
                = new EllerenException( classId + StringTable.DecodeSegment044() );
            try
            {
                //関数がスタートしました
                ellerenException.NtLogOut(1, StringTable.DecodeSegment006());

                // The panel is created here and stored in the inherited objUserControl; initPanelPage
                // and RunPreProcessing cast that field back to WzdPanelPageFirmwareInfo, so they
                // rely on this method having run first.
                objUserControl = new WzdPanelPageFirmwareInfo();
                WzdPanelPageFirmwareInfo wizard = (WzdPanelPageFirmwareInfo)objUserControl;
                // Passes this controller to the panel; the panel's event IDs, such as
                // EVENTID_CLICK_RBTB_AGREE, are what ProcessEvent compares against.
                wizard.setWzdCtrlInstance( this );

                //関数が終了しました
                bInit = true;

            }
            catch ( EllerenException msiwsEx )
            {
                // A EllerenException raised inside is reported in its own output mode; bInit stays
                // false, so the caller sees failure.
                msiwsEx.NtOutwithMode();
            }
            catch ( Exception ex )
            {
                // Any other exception has its message attached to this method's EllerenException and
                // is shown in an error dialog; bInit stays false.
                ellerenException.SetParameter( ex.Message );
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                //関数が終了しました
                ellerenException.NtLogOut( 1 , StringTable.DecodeSegment015() );
            }
            return bInit;
        }

        /// <summary>
        /// 文字列のローカライズ
        /// </summary>
        /// <returns>処理結果(成功／失敗)</returns>
        protected override bool initPanelPage()
        {
            //文字列のローカライズの処理結果
            bool bInit = false;

            EllerenException ellerenException
                = new EllerenException( classId + StringTable.DecodeSegment042() );
            try
            {
                //関数がスタートしました
                ellerenException.NtLogOut( 1 , StringTable.DecodeSegment006() );

                //画面のコントロールを更新.
                WzdPanelPageFirmwareInfo wizard = (WzdPanelPageFirmwareInfo)objUserControl;
                // Sets the fixed texts: message labels 1, 6 and 5 plus the agree and disagree
                // buttons. RunPreProcessing sets label 6 again and is the only place label 7 is
                // set.
                wizard.localizeLbPageMsg1(PropLocalize.propLiteral.getString(StringTable.DecodeSegment056()));
                wizard.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.DecodeSegment052()));
                wizard.localizeLbPageMsg5(PropLocalize.propLiteral.getString(StringTable.DecodeSegment057()));
                wizard.localizerbtnAgree(PropLocalize.propLiteral.getString(StringTable.DecodeSegment058()));
                wizard.localizerbtnNOAgree(PropLocalize.propLiteral.getString(StringTable.DecodeSegment059()));

                //関数が終了しました
                bInit = true;

            }
            catch ( EllerenException msiwsEx )
            {
                msiwsEx.NtOutwithMode();
            }
            catch ( Exception ex )
            {
                ellerenException.SetParameter( ex.Message );
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                //関数が終了しました
                ellerenException.NtLogOut( 1 , StringTable.DecodeSegment015() );
            }
            return bInit;
        }

        #region OVERRIDE PROCESS
        /// <summary>
        /// 共通に前処理
        /// </summary>
        /// <returns></returns>
        public override bool preProcessing()
        {
            // The wizard's common pre-step hook; all the work is in RunPreProcessing.
            return RunPreProcessing();
        }

        /// <summary>
        /// 共通に後処理
        /// </summary>
        /// <returns></returns>
        public override bool postProcessing()
        {
            return RunPostProcessing();
        }
        #endregion OVERRIDE PROCESS

        #region PROCESS
        /// <summary>
        /// イベントを発生する
        /// </summary>
        /// <param name="eventID"></param>
        public override void GenerateEvent(int eventID , Object sender , EventArgs e )
        {
            // Every panel event goes to ProcessEvent whatever its eventID; the distinction is made
            // there.
            ProcessEvent(eventID , sender , e );
        }
        /// <summary>
        /// [INFO]同意の選択を反映
        /// </summary>
        /// <param name="eventID"></param>
        private void ProcessEvent(int eventID , Object sender , EventArgs e )
        {
            EllerenException ellerenException
                = new EllerenException( classId + StringTable.DecodeSegment046() );
            try
            { 
                //関数がスタートしました
                ellerenException.NtLogOut(1, StringTable.DecodeSegment006());

                //Step2表示データの設定データ更新
                if( eventID == WzdPanelPageFirmwareInfo.EVENTID_CLICK_RBTB_AGREE )
                {
                    // Only the agree event enables Next.
                    isNextButton = true;
                } 
                else
                {
                    // Any other eventID, including the disagree button, disables Next, so
                    // switching back to disagree withdraws consent; afterwards the main window is
                    // refreshed so the button state appears.
                    isNextButton = false;
                }

                ((InstanceMainForm.WzdMainFormInterrupt)).UpdateMainWindow();
            }
            catch ( EllerenException msiwsEx )
            {
                msiwsEx.NtOutwithMode();
            }
            catch ( Exception ex )
            {
                ellerenException.SetParameter( ex.Message );
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                //関数が終了しました
                ellerenException.NtLogOut( 1 , StringTable.DecodeSegment015() );
            }
        }


        #region SubProcesing
        /// <summary>
        /// [INFO]概要情報を表示
        /// </summary>
        private bool RunPreProcessing()
        {
            // bLoad becomes true only after every display step below has succeeded.
            bool bLoad = false;
            EllerenException ellerenException
                = new EllerenException( classId + StringTable.DecodeSegment041() );
            try
            {
                //関数がスタートしました
                ellerenException.NtLogOut(1 , StringTable.DecodeSegment006());

                #region 画面表示
                // Refreshes the panel each time the page is entered: the browser loads
                // New_infoUrl, the grid is cleared before it is filled again, and its cells are
                // then auto-sized.
                WzdPanelPageFirmwareInfo wizard =
                    (WzdPanelPageFirmwareInfo)objUserControl;

                //ブラウザ制御の初期化
                wizard.Browserinit( ActionInfoFirmware.Instance.New_infoUrl );

                //GridViewの内容をクリアしーー
                wizard.CleanupGridViewData();
                //GridViewのデータをセット
                wizard.SetupGridViewData();
                //GridViewのセルの自動させる
                wizard.SetupGridViewCellAutSize();

                // Messages are chosen in three cases, in order. If New_latestVersion differs from
                // the segment-051 string, label 6 gets the segment-052 text. If it matches and
                // IsIFFWUpdate is set, label 6 depends on IsSubPBC_Firmware. Otherwise label 6 is
                // emptied and label 7 depends on the version-down check. In the first two cases
                // label 7 is cleared with null.
                if (ActionInfoFirmware.Instance.New_latestVersion.CompareTo(StringTable.DecodeSegment051()) != 0)
                {
                    wizard.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.DecodeSegment052()));
                    wizard.localizeLbPageMsg7(null);
                } 
                else if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                {
                    // The two sub-cases differ only in the label 6 text.
                    if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
                    {
                        wizard.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.DecodeSegment053()));
                        wizard.localizeLbPageMsg7(null);
                    }
                    else
                    {
                        wizard.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.DecodeSegment054()));
                        wizard.localizeLbPageMsg7(null);
                    }
                }
                else
                {
                    // Label 6 is emptied with an empty string here, while label 7 is cleared
                    // elsewhere with null.
                    wizard.localizeLbPageMsg6("");
                    // ダウンのバージョンかどうか判定し
                    //（最新のバージョンを取得できない場合以外）
                    if (!StepConditionConfirm.IsVersionDownFW())
                    {
                        // The label 7 text is shown only when IsVersionDownFW returns false.
                        wizard.localizeLbPageMsg7(PropLocalize.propLiteral.getString(StringTable.DecodeSegment055())); ;
                    }
                    else
                    {
                        wizard.localizeLbPageMsg7(null);
                    }
                }
                #endregion

                ((InstanceMainForm.WzdMainFormInterrupt)).UpdateMainWindow();

                // Reached only after the main window refresh, so a failure anywhere above leaves
                // the result false.
                bLoad = true;
            }
            catch ( EllerenException msiwsEx )
            {
                msiwsEx.NtOutwithMode();
            }
            catch ( Exception ex )
            {
                ellerenException.SetParameter( ex.Message );
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                //関数が終了しました
                ellerenException.NtLogOut( 1, StringTable.DecodeSegment015() );
            }
            return bLoad;
        }
        /// <summary>
        /// 終了前処理。条件を元に、各ステップに目的の処理に進めます
        /// </summary>
        /// <returns>処理結果(成功／失敗)</returns>
        private bool RunPostProcessing()
        {
            //関数の処理結果
            bool bPostParam = false;
            DeviceManager2 getRefleshStatus = null;
            PropDevice Pd = null;
            String imgFilePath = null;
            String message = null;
            EllerenException ellerenException
                = new EllerenException( classId + StringTable.DecodeSegment040() );
            try
            {
                //関数がスタートしました
                ellerenException.NtLogOut( 1 , StringTable.DecodeSegment006() );


                // Get Reflesh Status
                getRefleshStatus = new DeviceManager2();
                // Queries the device by PrinterSerialNo. The call's boolean result becomes this
                // method's return value, and Pd is filled through ref for the Step3 check below.
                bPostParam = getRefleshStatus.GetRefleshStatas( ActionInfoFirmware.Instance.PrinterSerialNo, ref Pd );

                // On failure an error box is shown and the method's own EllerenException is thrown
                // into the first catch; bPostParam stays false, so false is returned.
                if (bPostParam == false)
                {
                    MessageBox.Show(
                        PropLocalize.propMessage.getString(StringTable.DecodeSegment031()),
                        PropLocalize.propLiteral.getString(StringTable.DecodeSegment025()),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    throw ellerenException;
                }

                //遷移先がStep3の場合
                if (StepConditionConfirm.IsStep3Device(Pd.propMentCmd))
                {
                    // For a device whose propMentCmd passes IsStep3Device, the instruction image
                    // path is looked up from the printer condition's InitializeOperation.
                    imgFilePath = FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.InitializeOperation);

                    //ファイルが存在する場合
                    if (System.IO.File.Exists(imgFilePath))
                    {
                        // The image is shown modally, centred on the parent, with a label
                        // formatted from a localized template and a fixed argument; ShowDialog
                        // blocks until the user closes it.
                        using (Bitmap bitmap = new Bitmap(imgFilePath))
                        using (pictureDialog =
                            new PictureDialog(bitmap))
                        {
                            pictureDialog.localizelbl1(String.Format(PropLocalize.propLiteral.getString(StringTable.DecodeSegment047()), StringTable.DecodeSegment048()));

                            //スタート位置で親は画面中央に表示
                            pictureDialog.StartPosition = FormStartPosition.CenterParent;

                            pictureDialog.ShowDialog();
                        }
                    }
                    else
                    {
                        // A missing image file builds a message naming InitializeOperation and
                        // throws with the error-dialog output mode, which skips the wzdPnlPangeNextNo change
                        // below.
                        message = String.Format(StringTable.DecodeSegment049(), ActionInfoFirmware.Instance.PrinterCondition.InitializeOperation) ;

                        ellerenException.SetParameter(EllerenException.OUT_MODE_ERRDIALG,
                            message);

                        throw ellerenException;
                    }

                    // wzdPnlPangeNextNo becomes 21 only after the picture dialog has closed.
                    wzdPnlPangeNextNo = 21 ;
                }
                else
                {
                    // A device that fails the Step3 check only gets a notice, under the information
                    // caption as the program's other notices, and wzdPnlPangeNextNo keeps its value.
                    message = String.Format(PropLocalize.propLiteral.getString(StringTable.DecodeSegment050()));
                    MessageBox.Show(message,
                        PropLocalize.propLiteral.getString(StringTable.DecodeSegment023()),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch ( EllerenException msiwsEx )
            {
                // Catches both the exceptions thrown above and any raised by the called code,
                // reporting each in its own output mode.
                msiwsEx.NtOutwithMode();
            }
            catch ( Exception ex )
            {
                ellerenException.SetParameter( ex.Message );
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                //関数が終了しました
                ellerenException.NtLogOut( 1 , StringTable.DecodeSegment015() );
            }
            // Returns the status query's result.
            return bPostParam;
        }
        #endregion SubProcesing
        #endregion PROCESS
    }
}
