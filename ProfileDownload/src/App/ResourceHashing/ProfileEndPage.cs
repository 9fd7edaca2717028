/*
 * Builds the last wizard page, which shows two result messages chosen from the shared download
 * status and then keeps the wizard on this same page. The constructor sets the page numbers and
 * button flags. createPanelPage stores a WzdPanelPageEnd in objUserControl, and initPanelPage and
 * preProcessing both cast that field back to set its two labels, so createPanelPage must have run
 * before either of them. Every override logs on entry and exit. Each sends EllerenException to its
 * own output mode and any other exception to an error dialog, and returns false unless its try
 * block reaches the end.
 */
using System;
using System.Windows.Forms;

using RenteLio.Localize;
using RenteLio.EllerenExcept;

using SolmeBex;
using TelriVik.Program;
using TelriVik.Profile;

namespace App.ResourceHashing
{
    /// <summary>
    /// Final wizard page; it picks the two result messages for the download outcome and hands them
    /// to the end panel held in objUserControl.
    /// </summary>
    internal class ProfileEndPage : AbWzdCtrl
    {
        /// <summary>
        /// Class-name prefix for the log context of each EllerenException this page creates; every
        /// method appends its own suffix to it.
        /// </summary>
        string CL_CLNAME;

        public ProfileEndPage()
        {
            // Assigned before anything else because every override concatenates this value into
            // its exception context; a null here would not throw, but the class part of the
            // context would be lost.
            CL_CLNAME = (string)StringTable.DecodeString084();

            // The next page number and the page number are both 9, so moving past the end stays on
            // this end page.
            this.wzdPnlPangeNextNo = 9;
            this.wzdPnlPageNo = 9;

            // As the last wizard page only Next (finish) is shown and enabled; Back and Cancel are
            // disabled and hidden.
            this.isBackground = false;
            this.isLastPanel = true;
            this.isNextButton = true;
            this.isBackButton = false;
            this.isCancelButton = false;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;

            // All three captions are looked up through the localization table, including Back and
            // Cancel, which are hidden; if the visibility flags are changed later, those buttons
            // already carry localized text.
            this.nameNextButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString085());
            this.nameBackButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());
            this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());

            this.isDisplayBackCtrl = true;
        }

        /*
         * 初期化処理
         */
        protected override bool createPanelPage()
        {
            // Starts false so that every exception path returns false to the wizard.
            bool bRet = false;

            //例外エラー定義部  
            EllerenException cl_Elleren = new EllerenException(CL_CLNAME + (string)StringTable.DecodeString038());

            try
            {
                // Entry log at level 1; the matching exit log in finally runs on success and on
                // both catch paths, so each call leaves a paired record.
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString002());

                /* function の設定*/
                this.objUserControl = new WzdPanelPageEnd();

                // Set only after objUserControl holds the panel, because the later message methods cast
                // objUserControl to WzdPanelPageEnd.
                bRet = true;

            }
            catch (EllerenException exElleren)
            {
                //エラーが発生した場合、ログアウトしてアプリケーションを終了する。
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped in this page's EllerenException so the message is
                // logged under this class and method name and shown in a dialog.
                cl_Elleren.SetParameter(ex.Message);
                cl_Elleren.NtErrOutWithDialog();
            }
            finally
            {
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return bRet;
        }

        /*
         * 終了メッセージ設定処理
         */
        protected override bool initPanelPage()
        {
            bool bRet = false;
            WzdPanelPageEnd panelEnd = null;
            string sPageMsg1 = null;
            string sPageMsg2 = null;

            //例外エラー定義部  
            EllerenException cl_Elleren = new EllerenException(CL_CLNAME + (string)StringTable.DecodeString036());

            try
            {
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString002());

                // These keys are the same pair preProcessing uses for an unknown status, so the
                // page shows this pair unless preProcessing later overwrites both labels.
                sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString082());
                sPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString083());

                // Throws InvalidCastException if objUserControl is not a WzdPanelPageEnd, and
                // NullReferenceException if it is still null; both land in the general catch and
                // the method returns false.
                panelEnd = (WzdPanelPageEnd)this.objUserControl;
                panelEnd.localizeLbPageMsg1(sPageMsg1);
                panelEnd.localizeLbPageMsg2(sPageMsg2);
                // Reached only when both label calls return without throwing.
                bRet = true;

            }
            catch (EllerenException exElleren)
            {
                //エラーが発生した場合、ログアウトしてアプリケーションを終了する。
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                cl_Elleren.SetParameter(ex.Message);
                cl_Elleren.NtErrOutWithDialog();
            }
            finally
            {
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return bRet;
        }//メソッド終了

        /*
         * 画面遷移準備処理
         */
        public override bool preProcessing()
        {
            // Starts false so any caught exception makes the wizard see a failed transition.
            bool bRet = false;
            WzdPanelPageEnd panelEnd = null;
            string sPageMsg1 = null;
            string sPageMsg2 = null;

            //例外エラー定義部  
            EllerenException cl_Elleren = new EllerenException(CL_CLNAME + (string)StringTable.DecodeString034());

            try
            {
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString002());

                // The status is read from a shared singleton and compared with each known constant
                // in turn. Every branch assigns both messages before the labels are set.
                if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_GETOK)
                {
                    //APIが実行された場合の表示
                    sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString069());
                    sPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString070());
                }
                else if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_NONE)
                {
                    //APIを適用できるダウンロードデータがなかった場合
                    string sStimeDate = PropLocalize.propLiteral.getString((string)StringTable.DecodeString071());
                    string sEtimeDate = PropLocalize.propLiteral.getString((string)StringTable.DecodeString072());
                    sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString073());
                    string sEnvName = PropLocalize.propLiteral.getString((string)StringTable.DecodeString074());
                    // sEtimeDate fills {0} and sStimeDate fills {1} of the format text. For
                    // example, a format "A {0} B {1}" with E and S gives "A E B S". If the format
                    // names an index above {1}, String.Format throws FormatException, which the
                    // general catch turns into a dialog and a false result.
                    sPageMsg2 = String.Format(sEnvName, sEtimeDate, sStimeDate);;
                }
                else if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_NOAUTH)
                {
                    //Webクライアントアカウントの該当環境の使用権限無しの場合
                    sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString075());
                    sPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString076());
                }
                else if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_NOGET)
                {
                    //該当環境を有していない場合
                    sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString077());
                    sPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString078());
                }
                else if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_MAINTENANCE)
                {
                    //メンテナンス中
                    sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString079());
                    sPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString080());
                }
                else if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_CANCEL)
                {
                    //起動ｷｬﾝｾﾙ
                    sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString081());
                    // This status has only one message; the second label gets an empty string so
                    // it does not keep text from an earlier call.
                    sPageMsg2 = "";
                }
                else
                {
                    //通常はありえないくる想定
                    sPageMsg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString082());
                    // Any value that matches none of the constants above falls back to the same
                    // pair that initPanelPage sets.
                    sPageMsg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeString083());
                }
                // If objUserControl is null or is not a WzdPanelPageEnd, the exception is thrown
                // here, so no label changes and the method returns false.
                panelEnd = (WzdPanelPageEnd)this.objUserControl;
                panelEnd.localizeLbPageMsg1(sPageMsg1);
                panelEnd.localizeLbPageMsg2(sPageMsg2);
                bRet = true;

            }//正常
            catch (EllerenException exElleren)
            {
                //エラーが発生した場合、ログアウトしてアプリケーションを終了する。
                exElleren.NtOutwithMode();
            }//MMK例外
            catch (Exception ex)
            {
                cl_Elleren.SetParameter(ex.Message);
                cl_Elleren.NtErrOutWithDialog();
            }//一般例外
            finally
            {
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return bRet;

        }//メソッド終了

        /*
       * 閉じた後の処理
       */
         public override bool postProcessing()
        {
            bool bRet = false;

            //例外エラー定義部  
            EllerenException cl_Elleren = new EllerenException(CL_CLNAME + (string)StringTable.DecodeString033());

            try
            {
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString002());

                // Matches the page number and next number set in the constructor, so finishing
                // never moves the wizard to a different page.
                this.propNextPanelPageNo = 9;//同一画面

                bRet = true;                 

            }
            catch (EllerenException exElleren)
            {
                //エラーが発生した場合、ログアウトしてアプリケーションを終了する。
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                cl_Elleren.SetParameter(ex.Message);
                cl_Elleren.NtErrOutWithDialog();
            }
            finally
            {
                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return bRet;
        }//メソッド終了
    }
}
