/*
 * Runs one page of a wizard whose panel is a WzdPanelPageUpdateFW. The constructor fixes the
 * page's place in the wizard and its buttons. CreatePageInstance builds the panel, and
 * LocalizePageText then fills in its texts. When the user picks an option on the panel,
 * GenerateEvent records whether they agreed and refreshes the main window. preProcessing loads the
 * panel image and postProcessing sets the next page. Each method logs its entry and exit, reports
 * errors instead of throwing them, and returns false if its work did not finish.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Communication;
using RenteLio.Localize;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
    /// <summary>
    /// Wizard page controller; the base class AbWzdCtrl holds the shared page fields (__wpnl,
    /// __isWzdAgree, the page numbers) that these methods read and set.
    /// </summary>
    class FirmwareUpdatePage3 : AbWzdCtrl
    {
        #region Field
          // Class name (to output on log)
        string __className;
        #endregion

        #region Constructor
        public FirmwareUpdatePage3() : base()
        {
            // Used as the prefix of every log and error message built in this class.
            __className = (string)StringTable.DecodeText082();
            // This page is number 13 and leads to page 14; __postprocessing sets the next page to
            // 14 again.
            __nextPanelPageNo = 14;
            __panelPageNo = 13;
            __isFirstPage = false;
            __isLastPage = false;
            // Starts as not agreed; only an agree-button event in __generateEvent sets it to true.
            __isWzdAgree = false;
            __isWzdSkip = false;
            __visibleBackButton = true;
            __visibleNextButton = true;
            __visibleFinishButton = false;
            __visibleCancelButton = true;
            __pageTitle = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            __pageSubTitle = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            __pageDescription = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            __enableNavigation = true;
        }
        #endregion

        #region Event
        protected override bool CreatePageInstance()
        {
            // Stays false unless the whole try block completes, so any caught exception makes the
            // method return false.
            bool retFlg = false;
            //ファ`ムウエア更新で使用するパネル。
            WzdPanelPageUpdateFW pnl = null;

            EllerenException msg =
                new EllerenException(__className + (string)StringTable.DecodeText015());

            try
            {
                // The entry log here is matched by the exit log in finally, which is written
                // whether or not an exception occurs.
                msg.NtLogOut(1, (string)StringTable.DecodeText005());

                // The panel is stored in the base field __wpnl, which LocalizePageText and
                // __preprocessing later cast back to WzdPanelPageUpdateFW, so this method has to
                // run before them.
                __wpnl = new WzdPanelPageUpdateFW();

                pnl = (WzdPanelPageUpdateFW)__wpnl;
                // Gives the panel a reference to this page controller.
                pnl.setWzdCtrlInstance(this);

                retFlg = true;
            }
            catch (EllerenException ex)
            {
                // Exceptions of this type report themselves; any other exception is wrapped into
                // msg with its message and shown in an error dialog.
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                msg.SetParameter(e.Message);
                msg.NtErrOutWithDialog();
            }
            finally
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return retFlg;
        }

        protected override bool LocalizePageText()
        {
            bool retFlg = false;
            //ファ`ムウエア更新で使用するパネル。
            WzdPanelPageUpdateFW pnl = null;

            EllerenException msg =
                new EllerenException(__className + (string)StringTable.DecodeText009());

            try
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText005());

                pnl = (WzdPanelPageUpdateFW)__wpnl;

                // Each panel text is looked up through PropLocalize by a key from the string
                // table, so the texts follow the current language.
                pnl.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeText075()));

                pnl.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeText011()));

                pnl.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeText076()));

                pnl.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.DecodeText077()));

                pnl.localizeLbPageMsg5(PropLocalize.propLiteral.getString((string)StringTable.DecodeText078()));

                // The agree and no-agree choices get their captions here; the events they raise
                // are handled in __generateEvent.
                pnl.localizerbtnAgree(PropLocalize.propLiteral.getString((string)StringTable.DecodeText079()));

                pnl.localizerbtnNOAgree(PropLocalize.propLiteral.getString((string)StringTable.DecodeText080()));

                pnl.localizeBtnErrorInfo(PropLocalize.propLiteral.getString((string)StringTable.DecodeText081()));

                retFlg = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                msg.SetParameter(e.Message);
                msg.NtErrOutWithDialog();
            }
            finally
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return retFlg;
        }

        public override bool preProcessing()
        {
            // Passes this instance to the private worker, which does the work inside the shared
            // logging and error handling.
            return __preprocessing(this);
        }

        public override bool postProcessing()
        {
            return __postprocessing(this);
        }

        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            __generateEvent(this, eventID, sender, e);
        }

        /// <summary>
        /// The agreement flag is set from the event ID alone: the agree-click ID sets it to true,
        /// and every other ID, including the no-agree choice, clears it.
        /// </summary>
        private void __generateEvent(FirmwareUpdatePage3 inst, int eventID, object sender, EventArgs e)
        {
            EllerenException msg =
                new EllerenException(inst.__className + (string)StringTable.DecodeText039());

            try
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText005());

                if (eventID == WzdPanelPageUpdateFW.EVENTID_CLICK_RBTB_AGREE)
                {
                    inst.__isWzdAgree = true;
                }
                else
                {
                    inst.__isWzdAgree = false;
                }
                // Called after every event, whichever branch ran, so the main window shows the new
                // agreement state.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception err)
            {
                msg.SetParameter(err.Message);
                msg.NtErrOutWithDialog();
            }
            finally
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText006());
            }
        }

        private bool __preprocessing(FirmwareUpdatePage3 inst)
        {
            bool retFlg = false;
            EllerenException msg =
                new EllerenException(inst.__className + (string)StringTable.DecodeText007());
            try
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText005());
                WzdPanelPageUpdateFW pnl = (WzdPanelPageUpdateFW)inst.__wpnl;
                //独I画像をO定。
                pnl.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ConfirmUpdate_ResFileKey)));

                PropLocalize.propLiteral.getString((string)StringTable.DecodeText073());

                PropLocalize.propLiteral.getString((string)StringTable.DecodeText074());

                retFlg = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                msg.SetParameter(e.Message);
                msg.NtErrOutWithDialog();
            }
            finally
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return retFlg;
        }

        private bool __postprocessing(FirmwareUpdatePage3 inst)
        {
            bool retFlg = false;
            EllerenException msg =
                new EllerenException(inst.__className + (string)StringTable.DecodeText004());
            try
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText005());

                // Refreshes the main window before moving on, then sets the next page to 14, the
                // same value as in the constructor.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                inst.propNextPanelPageNo = 14;
                retFlg = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                msg.SetParameter(e.Message);
                msg.NtErrOutWithDialog();
            }
            finally
            {
                msg.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return retFlg;
        }
        #endregion
    }
}
