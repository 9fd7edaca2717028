/*
 * Drives the printer information page of the firmware update wizard. The constructor sets button
 * visibility and captions, and CreatePanel builds the WzdPanelPagePrinterInfo page into
 * m_WzdPagePrinterInfo. LocalizePanel then fills its label texts, and preProcessing copies model,
 * firmware versions and serial number from the shared ActionInfoFirmware singleton into the page.
 * postProcessing writes a serial number back and calls CreatePrinterCondition. The later three
 * methods cast m_WzdPagePrinterInfo, so they rely on CreatePanel having run first, and each
 * follows one shape: log entry, do the work, report any exception, log exit, return true only if
 * the work finished.
 */
using SolmeBex;             
using TelriVik.Firmware;
using System.Windows.Forms;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

using RenteLio;
using System;

namespace FirmwareUpdate
{
    /// <summary>
    /// Wizard step derived from AbWzdCtrl that overrides the panel hooks and the pre- and
    /// post-processing hooks; its only state of its own is className.
    /// </summary>
    internal class FirmwarePrinterInfoWizard : AbWzdCtrl
    {
        /// <summary>
        /// Set once in the constructor from the string table and prefixed to each method's
        /// EllerenException context text.
        /// </summary>
        private string className;

        public FirmwarePrinterInfoWizard()
        {
            className = (string)StringTable.DecodeSegment173();

//╒━━━┿━━━━━┿━━━━━┿━━━━━┿━━━━┿━━━━━━━━━╤━━━━━━━━━━┓
//│ No.│ TITLE │ BTNONE│ BTNTWO│ BTNEND│ BTNSHOW         │ BTNTHREE │           ┃
//┝━━━┿━━━━━┿━━━━━┿━━━━━┿━━━━┿━━━━━━━━━┿━━━━━━━━━━┫
//│ 0  │ ログイン │ 戻る │          │ 次へ  │                    │ 使用しない │ （専用）  ┃                               
//│ 1   │ 設定        │ 戻る │ URL確認│ 次へ  │                    │ 使用しない │ 再読込　  ┃ 
//│ 2   │ 設定        │ 戻る │ URL確認│ 次へ  │                    │ 使用しない │ 再読込　  ┃ 
//│ 3   │ 設定        │ 戻る │          │ 次へ  │                    │ 使用しない │            　  ┃                                 
//│ 4   │ 設定        │ 戻る │ テスト   │ 次へ  │                    │ 使用しない │            　  ┃   
//│ 5   │ 設定        │ 戻る │          │         │                    │ 使用しない │            　  ┃ 
//│ 6   │ 完了          │ 終了 │          │         │ 使い方NAVI  │ 使用しない │ （専用）  ┃
//│ 7   │ 情報        │ 戻る │ （非表示）│ 再読込  │                    │ 使用しない │ （非表示）┃
//┝━━━┷━━━━━┷━━━━━┷━━━━━┷━━━━┷━━━━━━━━━┷━━━━━━━━━━┛
            /** デフォルトボタンの表示有無設定 */ 
            ButtonNoneView  = 7;                //  使用しない
            ButtonTwoView = 6;                  //  使用しない
            
            /** ボタンの表示 */
            ButtonNoneShow = false;              //  戻る
            ButtonTwoShow = false;               //  URL確認
            ButtonTwoIndepenShow = true;        //  テスト
            ButtonEndShow = true;                //  次へ
            ButtonOthShow = true;                //   使い方NAVI
            ButtonThreeShow = true;             //   使用しない（専用）
            // The Indepen flags are set alongside the plain Show flags; every show flag here is
            // true except ButtonNoneShow and ButtonTwoShow.
            ButtonEndIndepenShow = true;
            ButtonThreeIndepenShow = true;
            
            /**ボタン文字列定義値*/     
            ButtonNoneTX = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
            ButtonTwoTX = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
            ButtonEndTX = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());
            ButtonEndShowInitBln = true;
        }

        /// <summary>
        /// 画面コントロールの前処理を行う。
        /// </summary>
        /// <returns>処理の成否。実行に成功した場合にTrueを、失敗した場合にFalseを返す。</returns>
        protected override bool CreatePanel()
        {
            bool result = false;
            // The exception object is created up front only as a logger and error carrier; this
            // method never throws it.
            EllerenException error = new EllerenException(className + (string)StringTable.DecodeSegment044());

            try
            {
                // Entry trace at level 1; the matching exit trace sits in finally so it is written
                // even when the body fails.
                error.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // 印刷機情報編集
                this.m_WzdPagePrinterInfo = new WzdPanelPagePrinterInfo();

                // Set only after the page exists, so any failure above leaves result false.
                result = true;
            }
            catch (EllerenException mEx)
            {
                // A EllerenException raised inside reports itself through its own mode-dependent
                // output; the local error object is not used for it.
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other exception has its message attached to the local error, which is then
                // shown as an error dialog; the method returns false instead of rethrowing.
                error.SetParameter(ex.Message);
                error.NtErrOutWithDialog();
            }
            finally
            {
                error.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return result;
        }

        /// <summary>
        /// 画面コントロールの後処理を行う。
        /// </summary>
        /// <returns>処理の成否。実行に成功した場合にTrueを、失敗した場合にFalseを返す。</returns>
        protected override bool LocalizePanel()
        {
            bool result = false;
            WzdPanelPagePrinterInfo panelCusUrl = null;
            EllerenException error = new EllerenException(className + (string)StringTable.DecodeSegment042());

            try
            {
                error.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // The cast needs CreatePanel to have run; if the field is null the cast yields
                // null and the next call throws NullReferenceException, which the general catch
                // turns into a dialog and a false result.
                panelCusUrl = (WzdPanelPagePrinterInfo)this.m_WzdPagePrinterInfo;

                ///プリンタのモデル名を設定
                panelCusUrl.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment168()));
                ///プリンタの工場出荷時の値を設定
                panelCusUrl.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment169()));
                ///プリンタの現在の値を設定
                panelCusUrl.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment170()));
                ///アプリケーション契約日を設定
                panelCusUrl.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment171()));
                /// 工場出荷時に入力される文字
                panelCusUrl.localizeLbPageMsg6(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment172()));
                ///  AC契約印刷機の注意メッセージ
                panelCusUrl.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment167()));
                // Message 8 gets the contract-printer notice by default here; preProcessing may
                // replace it with the sub-printer notice.
                result = true;
            }
            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                error.SetParameter(ex.Message);
                error.NtErrOutWithDialog();
            }
            finally
            {
                error.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return result;
        }

        
        /// <summary>
        /// ユーザ制御のオブジェクト及びフォームの初期化。
        /// </summary>
        /// <returns>真を実行成功。偽を異常終了。
        /// </returns>
        public override bool preProcessing()
        {
            bool result = false;
            // プリンタ情報取得画面
            WzdPanelPagePrinterInfo panelPrinterInfo = null;
            EllerenException error = new EllerenException(className + (string)StringTable.DecodeSegment041());

            try
            {
                error.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // Same dependency on CreatePanel as in LocalizePanel: a null field ends in the
                // general catch with a false result.
                panelPrinterInfo = (WzdPanelPagePrinterInfo)this.m_WzdPagePrinterInfo;
        
                // Model name and main firmware version are copied as they are, with no null check,
                // unlike the IF version and serial number below.
                panelPrinterInfo.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);            // プリンタモデル名を設定
                panelPrinterInfo.setTbxFWVersion(ActionInfoFirmware.Instance.PrinterFWVersion);             // プリンタのVerを設定

                ///IFボードなしの場合の処理
                if (ActionInfoFirmware.Instance.PrinterIFFW_Version == null) 
                {
                    // Verコントロールを無効表示
                    panelPrinterInfo.initIFFWVersionControl(false);
                }
                else
                {
                    ///プリンタがサブ用の場合
                    if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
                    {
                        ///プリンタがサブ用の場合の注意メッセージを表示する
                        panelPrinterInfo.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment166()));

                    }
                    ///プリンタがサブ用でない場合
                    else
                    {
                        ///AC契約での注意メッセージを表示する
                        panelPrinterInfo.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment167()));

                    }
                    // Reached only when the IF firmware version is non-null, after message 8 was
                    // chosen: IsSubPBC_Firmware true gives the sub-printer notice, false re-sets
                    // the notice LocalizePanel already set. PrinterCondition is dereferenced
                    // above, so a null there ends in the general catch with a false result.
                    panelPrinterInfo.setTbxIFFWVersion(ActionInfoFirmware.Instance.PrinterIFFW_Version);    //プリンタのIF Verを設定
                    panelPrinterInfo.initIFFWVersionControl(true);                                          // Verコントロールを使用可能表示
                }
                
                ///シリアル番号が取得できていない場合
                if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
                {
                    ///シリアル番号を空にする
                    panelPrinterInfo.setTbxSerialNo("");
                    // シリアル番号コントロールを使用不可能表示
                    panelPrinterInfo.initSerialNoControl(false);
                }
                else
                {
                    /// シリアル番号を設定
                    panelPrinterInfo.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);                    

                    ///SNコントロールを使用可能表示
                    panelPrinterInfo.initSerialNoControl(true);

                    /// メッセージ文を空文字にする
                    panelPrinterInfo.localizeLbPageMsg7("");
                }

                // Message 7 is cleared only when a serial number was reported; with none, whatever
                // text it holds is left as is, and the serial control is initialized with false
                // and an empty box.
                result = true;
            }
            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                error.SetParameter(ex.Message);
                error.NtErrOutWithDialog();
            }
            finally
            {
                error.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return result;

        }

        /// <summary>
        /// 入力パラメータのチェックを行うメソッド
        /// </summary>
        /// <returns>真を実行成功。偽を異常終了。
        /// </returns>
        public override bool postProcessing()
        {
            bool result = false;
            // プリンタ情報取得画面
            WzdPanelPagePrinterInfo panelPrinterInfo = null;
            EllerenException error = new EllerenException(className + (string)StringTable.DecodeSegment040());

            try
            {
                error.NtLogOut(1, (string)StringTable.DecodeSegment006());

                /// 取得したSNが無い時の処理
                if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
                {
                    // The page is read only when the printer reported no serial number; a reported
                    // serial number is kept and the text box is ignored.
                    panelPrinterInfo = (WzdPanelPagePrinterInfo)this.m_WzdPagePrinterInfo;

                    /// 画面で取得したシリアル番号が空の場合
                    if (panelPrinterInfo.getTbxSerialNo() == null || panelPrinterInfo.getTbxSerialNo() == "")
                    {
                        /// シリアル番号に"取得失敗"を代入
                        ActionInfoFirmware.Instance.PrinterSerialNo = RenteLio.ComConst.AbComConst.FIRMWARE_NO_SERIALNUMBER;
                    }
                    /// 画面で取得したシリアル番号が空じゃない場合
                    else
                    {
                        // Worked cases: a null or empty box stores FIRMWARE_NO_SERIALNUMBER, while
                        // typed text is stored unchanged and untrimmed, so a box holding only
                        // spaces counts as typed text.
                        ActionInfoFirmware.Instance.PrinterSerialNo = panelPrinterInfo.getTbxSerialNo();
                    }
                }

                // Runs whether or not the serial number was filled in above, so the printer
                // condition is built after PrinterSerialNo has its final value for this step.
                ActionInfoFirmware.Instance.CreatePrinterCondition();              //印刷機の状態を取得するフィールドのインスタンスを作成する，印刷詳細をコンストラクタで実施
                result = true;
            }
            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                error.SetParameter(ex.Message);
                error.NtErrOutWithDialog();
            }
            finally
            {
                error.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            // False means one of the catch blocks ran; the caller sees no difference between a
            // EllerenException and any other failure.
            return result;

        }
    }
}
