/*
 * Sets up one page of the update wizard: the constructor fixes its place in the page sequence, its
 * button states and its localized texts. Each override runs inside the same logging frame. It
 * builds a logging exception object named from clsName plus a method tag, logs entry, and logs
 * exit in finally on every path. LocalizePageMessages reads the send parameter that
 * TryCreateSendParam stores in ltSendParameter, so that method has to run first.
 */
using System;

using SolmeBex;

using TelriVik.Firmware;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace FirmwareUpdate
{
    class FirmwareSendPage : AbWzdCtrl
    {
        /// <summary>
        /// Level passed to every entry and exit log call in this class.
        /// </summary>
        private const int LOG_LEVEL = 1;

        /// <summary>
        /// Prefixes each method's logging object so log lines can be told apart by method.
        /// </summary>
        private String clsName;

        public FirmwareSendPage()
        {
            clsName = (string)StringTable.DecodeText0112();
            // Page 18 follows page 17. Back is disabled and hidden, and cancel is shown but
            // disabled, so on this page the user can only move forward.
            ltPageId = 18;
            ltPrevPageId = 17;
            ltBackEnabled = false;
            ltBackVisible = false;
            ltNextEnabled = true;
            ltNextVisible = true;
            ltCancelEnabled = false;
            ltCancelVisible = true;
            ltAutoNext = true;
            ltFinishEnabled = false;
            // Title, subtitle and description are each resolved through PropLocalize from a key
            // read out of StringTable.
            ltTitle = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            ltSubTitle = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            ltDescription = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            ltExecOnShow = true;
        }

        /// <summary>
        /// Returns true only when a new send parameter was stored; any exception is reported and
        /// leaves false.
        /// </summary>
        protected override bool TryCreateSendParam()
        {
            bool ret = false;

            // ログ用クラス生成
            EllerenException me =
              new EllerenException(clsName + (string)StringTable.DecodeText015());

            // An EllerenException is reported in the mode it already carries. Any other exception
            // has its message attached and is shown in an error dialog. Neither is rethrown.
            try
            {
                // ログ出力
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText005());

                // Replaces whatever parameter object the page held before.
                this.ltSendParameter = new WzdPanelPageSendParam();

                ret = true;
            }
            catch (EllerenException me2)
            {
                me2.NtOutwithMode(); 
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText006());
            }
            return ret;
        }

        /// <summary>
        /// Fills the three page messages of the send parameter and returns true only if all three
        /// calls succeed. If ltSendParameter is null or not a WzdPanelPageSendParam, the cast or
        /// the first call throws, the general handler shows a dialog and false is returned.
        /// </summary>
        protected override bool LocalizePageMessages()
        {
            bool ret = false;
            WzdPanelPageSendParam sendParam = null;

            // ログ用クラス生成
            EllerenException me =
              new EllerenException(clsName + (string)StringTable.DecodeText009());

            try
            {
                // ログ出力
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText005());

                // WZDパネルの送信パラメータ取得
                sendParam = (WzdPanelPageSendParam)this.ltSendParameter;

                // 入力表示画面
                sendParam.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeText0102()));
                sendParam.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeText252()));
                // The third message key comes from a different StringTable accessor than the first
                // two.
                sendParam.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.StringAt20754Length40()));

                ret = true;
            }
            catch (EllerenException me2)
            {
                me2.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText006());
            }
            return ret;
        }

        /// <summary>
        /// Only logs entry and exit; returns true unless logging itself throws.
        /// </summary>
        public override bool preProcessing()
        {
            bool ret = false;

            // ログ用クラス生成
            EllerenException me =
              new EllerenException(clsName + (string)StringTable.DecodeText007());

            try
            {
                // ログ出力
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText005());

                ret = true;
            }
            catch (EllerenException me2)
            {
                me2.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText006());
            }

            return ret;
        }

        /// <summary>
        /// Same as preProcessing: nothing but the logging frame, returning true on normal
        /// completion.
        /// </summary>
        public override bool postProcessing()
        {
            bool ret = false;
            // ログ用クラス生成
            EllerenException me =
              new EllerenException(clsName + (string)StringTable.DecodeText004());

            try
            {
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText005());

                ret = true;
            }
            catch (EllerenException me2)
            {
                me2.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LOG_LEVEL,
                  (string)StringTable.DecodeText006());
            }

            return ret;
        }
    }
}
