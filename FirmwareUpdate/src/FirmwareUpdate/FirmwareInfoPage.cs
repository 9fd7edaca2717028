/*
 * Drives one firmware-update wizard page that shows firmware information and asks the user to
 * agree before moving on. The constructor sets the page numbers and which buttons are enabled in
 * each mode. CreatePageInfo builds the panel and stores it in the inherited
 * ins_WzdPanelPageGeneral field; LocalizePageLabels, preProcessing and GenerateEvent cast that
 * field back, so they depend on CreatePageInfo having run first. preProcessing fills the browser
 * and grid from the ActionInfoFirmware singleton and picks the message texts from version and
 * printer state. Every override logs entry and exit and turns any exception into a logged or
 * dialog error, returning false where it has a result.
 */
using System;
using System.Windows.Forms;

using RenteLio;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using SolmeBex;

using TelriVik;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
    /// <summary>
    /// ファームウェアアップデートウィザード:ファームウェア情報表示
    /// </summary>
    /// <remarks>
    /// </remarks>
    internal class FirmwareInfoPage : AbWzdCtrl
    {
        /// <summary>
        /// 例外メッセージに付ける処理名
        /// </summary>
        private string processName;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>
        /// コントロール/メッセージの文字列設定を行う。
        /// </remarks>
        public FirmwareInfoPage()
            : base()
        {
            // Each method adds its own suffix to this prefix when it creates its EllerenException,
            // so errors and log lines show which step failed.
            this.processName = StringTable.StringAt13816Length42();

            // BackPageNo is set to 8, one below this page's number of 9.
            this.PageNo = 9;
            this.BackPageNo = 8;

            // In Wzd mode only Cancel starts enabled; Next stays off until GenerateEvent sees the
            // agree click.
            this.BackAbleWhenWzdModeNt = false;
            this.UndoAbleWhenWzdModeNt = false;
            this.NextAbleWhenWzdModeNt = false;
            this.CancelAbleWhenWzdModeNt = true;

            // In Srv mode Back, Next, Cancel and Finish are all enabled, and no method in this
            // class changes them later.
            this.BackAbleWhenSrvModeNt = true;
            this.NextAbleWhenSrvModeNt = true;
            this.CancelAbleWhenSrvModeNt = true;
            this.FinishAbleWhenSrvModeNt = true;

            // ＧＵＩアイテムの文字列設定
            this.localizeBtnBack = PropLocalize.propLiteral.getString(StringTable.DecodeText017());
            // Button captions come from the localized string lookup, and UseCustomizedCaption
            // marks them as set by this page.
            this.localizeBtnNext = PropLocalize.propLiteral.getString(StringTable.DecodeText018());
            this.localizeBtnCancel = PropLocalize.propLiteral.getString(StringTable.DecodeText019());
            this.UseCustomizedCaption = true;
        }

        // **************************************************
        // 仮想メソッド群
        // **************************************************
        /// <summary>
        /// 各ウィザードページの設定と表示
        /// </summary>
        /// <returns>
        /// 結果在的中はfalse,それ以外はtrue
        /// </returns>
        protected override bool CreatePageInfo()
        {
            // ret is set to true only as the last step of the try block, so any exception leaves
            // the method returning false.
            bool ret = false;    // この処理の返し値
            TelriVik.Firmware.WzdPanelPageFirmwareInfo ins_WzdPanelPage = null;
            // The exception object is created before the try so both catch blocks and the finally
            // block can use it.
            EllerenException except = new EllerenException(this.processName + StringTable.DecodeText015());
            try
            {
                except.NtLogOut(1, StringTable.DecodeText005());

                // The panel is kept in the base-class field; the other methods cast it back to
                // WzdPanelPageFirmwareInfo. If it is null or another type there, the cast or call
                // throws and the general catch reports it.
                this.ins_WzdPanelPageGeneral = new TelriVik.Firmware.WzdPanelPageFirmwareInfo();
                ins_WzdPanelPage = (TelriVik.Firmware.WzdPanelPageFirmwareInfo)this.ins_WzdPanelPageGeneral;
                // Gives the panel a reference to this page controller.
                ins_WzdPanelPage.setWzdCtrlInstance(this);
                ret = true;
            }
            catch (EllerenException err)
            {
                // An EllerenException raised inside the try reports itself through NtOutwithMode
                // instead of going through the local except object.
                err.NtOutwithMode();
            }
            catch(Exception err)
            {
                // Any other exception has its message attached to the local except object and is
                // shown in an error dialog.
                except.SetParameter(err.Message);
                except.NtErrOutWithDialog();
            }
            finally
            {
                // The exit log is written on every path, whether the try succeeded or threw.
                except.NtLogOut(1, StringTable.DecodeText006());
            }

            // 各ウィザードページの設定と表示を行う
            return ret;
        }

        /// <summary>
        /// カスタマイズされた文字列を設定する
        /// </summary>
        /// <returns>
        /// 結果在的中はfalse,それ以外はtrue
        /// </returns>
        protected override bool LocalizePageLabels()
        {
            bool ret = false;    // この処理の返し値
            TelriVik.Firmware.WzdPanelPageFirmwareInfo ins_WzdPanelPage = null;
            EllerenException except = new EllerenException(this.processName + StringTable.DecodeText009());
            try
            {
                except.NtLogOut(1, StringTable.DecodeText005());
                ins_WzdPanelPage = (TelriVik.Firmware.WzdPanelPageFirmwareInfo)this.ins_WzdPanelPageGeneral;
                // Sets the first and fifth messages and the agree and do-not-agree button texts.
                // Message 6 receives the same text that the first branch of preProcessing sets,
                // and preProcessing may overwrite it before the page is shown.
                ins_WzdPanelPage.localizeLbPageMsg1(PropLocalize.propLiteral.getString(StringTable.StringAt578Length34()));
                ins_WzdPanelPage.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.StringAt20310Length34()));
                ins_WzdPanelPage.localizeLbPageMsg5(PropLocalize.propLiteral.getString(StringTable.StringAt11428Length34()));
                ins_WzdPanelPage.localizerbtnAgree(PropLocalize.propLiteral.getString(StringTable.StringAt18818Length40()));
                ins_WzdPanelPage.localizerbtnNOAgree(PropLocalize.propLiteral.getString(StringTable.StringAt18038Length40()));
                ret = true;
            }
            catch (EllerenException err)
            {
                err.NtOutwithMode();
            }
            catch(Exception err)
            {
                except.SetParameter(err.Message);
                except.NtErrOutWithDialog();
            }
            finally
            {
                except.NtLogOut(1, StringTable.DecodeText006());
            }

            // カスタマイズされた文字列を設定する
            return ret;
        }

        /// <summary>
        /// 各ウィザードページの表示前に実行される固有処理
        /// </summary>
        /// <remarks>
        /// ファームウェア情報の表示とバージョン状態に応じたメッセージ設定を行う
        /// </remarks>
        /// <returns>
        /// 結果在的中はfalse,それ以外はtrue
        /// </returns>
        public override bool preProcessing()
        {
            bool ret = false;    // この処理の返し値
            TelriVik.Firmware.WzdPanelPageFirmwareInfo ins_WzdPanelPage = null;
            EllerenException except = new EllerenException(this.processName + StringTable.DecodeText007());
            try
            {
                except.NtLogOut(1, StringTable.DecodeText005());
                ins_WzdPanelPage = (TelriVik.Firmware.WzdPanelPageFirmwareInfo)this.ins_WzdPanelPageGeneral;
                // Loads the browser from the info URL that ActionInfoFirmware holds.
                ins_WzdPanelPage.Browserinit(ActionInfoFirmware.Instance.New_infoUrl);
                // The grid is cleared before it is filled and auto-sized again, so a repeat visit
                // does not add to rows from an earlier one.
                ins_WzdPanelPage.CleanupGridViewData();
                ins_WzdPanelPage.SetupGridViewData();
                ins_WzdPanelPage.SetupGridViewCellAutSize();

                // The latest-version value is compared with a fixed table string. Three outcomes
                // follow. If they differ, message 6 gets the default text and message 7 gets null.
                // If they match and IsIFFWUpdate is true, message 6 depends on IsSubPBC_Firmware.
                // Otherwise message 6 is emptied and message 7 gets text only when IsVersionDownFW
                // is false.
                if (ActionInfoFirmware.Instance.New_latestVersion.CompareTo(StringTable.StringAt82Length2()) != 0)
                {
                    ins_WzdPanelPage.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.StringAt20310Length34()));
                    // Every branch sets both message 6 and message 7, so no text from an earlier
                    // visit remains.
                    ins_WzdPanelPage.localizeLbPageMsg7(null);
                }
                else if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                {
                    if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
                    {
                        ins_WzdPanelPage.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.StringAt17354Length36()));
                        ins_WzdPanelPage.localizeLbPageMsg7(null);
                    }
                    else
                    {
                        ins_WzdPanelPage.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.StringAt16524Length34()));
                        ins_WzdPanelPage.localizeLbPageMsg7(null);
                    }
                }
                else
                {
                    // This branch passes an empty string for message 6 but null for message 7 when
                    // IsVersionDownFW is true.
                    ins_WzdPanelPage.localizeLbPageMsg6("");
                    if (!StepConditionConfirm.IsVersionDownFW())
                    {
                        ins_WzdPanelPage.localizeLbPageMsg7(PropLocalize.propLiteral.getString(StringTable.StringAt15774Length34()));
                    }
                    else
                    {
                        ins_WzdPanelPage.localizeLbPageMsg7(null);
                    }
                }

                // The main window is refreshed only after all labels are set, so the page appears
                // with its final text.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                ret = true;
            }
            catch (EllerenException err)
            {
                err.NtOutwithMode();
            }
            catch (Exception err)
            {
                except.SetParameter(err.Message);
                except.NtErrOutWithDialog();
            }
            finally
            {
                except.NtLogOut(1, StringTable.DecodeText006());
            }

            return ret;
        }

        /// <summary>
        /// 各ウィザードページの[次へ]ボタン押下で実行される固有処理
        /// </summary>
        /// <returns>
        /// 結果在的中はfalse,それ以外はtrue
        /// </returns>
        public override bool postProcessing()
        {
            bool ret = false;    // この処理の返し値
            EllerenException except = new EllerenException(this.processName + StringTable.DecodeText004());
            try
            {
                // The Next step does no work of its own here; it returns true unless logging
                // throws.
                except.NtLogOut(1, StringTable.DecodeText005());
                ret = true;
            }
            catch (EllerenException err)
            {
                err.NtOutwithMode();
            }
            catch (Exception err)
            {
                except.SetParameter(err.Message);
                except.NtErrOutWithDialog();
            }
            finally
            {
                except.NtLogOut(1, StringTable.DecodeText006());
            }

            return ret;
        }

        /// <summary>
        /// ウィザードページで発生したイベントの処理
        /// </summary>
        /// <remarks>
        /// 同意が選択された場合のみ[次へ]を有効にする
        /// </remarks>
        /// <param name="eventID">イベントID</param>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException except = new EllerenException(this.processName + StringTable.DecodeText039());
            try
            {
                except.NtLogOut(1, StringTable.DecodeText005());
                // Any event ID other than the agree click, including the do-not-agree button,
                // turns Next off. This way the user can only move on while agree is the latest
                // choice.
                if (eventID == TelriVik.Firmware.WzdPanelPageFirmwareInfo.EVENTID_CLICK_RBTB_AGREE)
                {
                    this.NextAbleWhenWzdModeNt = true;
                }
                else
                {
                    this.NextAbleWhenWzdModeNt = false;
                }
                // The main window is refreshed so the change to the Next button takes effect on
                // screen.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
            }
            catch (EllerenException err)
            {
                err.NtOutwithMode();
            }
            catch (Exception err)
            {
                except.SetParameter(err.Message);
                except.NtErrOutWithDialog();
            }
            finally
            {
                except.NtLogOut(1, StringTable.DecodeText006());
            }
        }
    }
}
