/*
 * Runs as a minimized form kept out of the taskbar, so only its tray icon shows, and asks the
 * server about newer firmware for each connected device in turn. Load reads the device list and
 * either starts the timer or closes the form with Cancel. Each timer tick, once system uptime
 * passes two minutes, queries the device at repeatCount and advances it, closing with Cancel after
 * the last one. A successful query fills and shows the balloon, and clicking it stores the device
 * of the latest successful query in ActionInfoFirmware and closes with OK. The tray menu opens the device
 * manager or closes with Cancel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TelriVik.Firmware.Manager;
using RenteLio.ComConst;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.Properties;
using RenteLio.Code;
using RenteLio.XmlParam;
using RenteLio.Network.WinNetworkCtrl;

namespace TelriVik.Firmware.Step3
{
    /// <summary>
    /// フォーム　サイレントフォーム
    /// </summary>
    public class SilentForm
        : Form
    {
        #region メンバ変数
        /// <summary>
        /// Prefix for every log header; each method appends its own name to it.
        /// </summary>
        private string actionname;
        /// <summary>
        /// Replaced with a new instance on every query, so values set for one device never carry
        /// over to the next.
        /// </summary>
        private WebMethodInstance webMethod;
        /// <summary>
        /// Device of the most recent successful query; a balloon click hands it on as the
        /// selected device.
        /// </summary>
        private PropFW preFW;
        /// <summary>
        /// Read in Load; stays null if the network check fails, and the timer only starts when it
        /// holds at least one entry.
        /// </summary>
        private ArrayList firmwarelst = null;
        /// <summary>
        /// Index of the next device to query; starts at 0 and only silentTimer_Tick advances it.
        /// </summary>
        private int repeatCount;
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SilentForm()
        {
            #region 処理名の取得
            this.actionname = "SilentForm";
            #endregion
            #region コンポーネントの初期化
            // Must run first, because the lines below overwrite designer settings such as the
            // icon's visibility, the menu strip and the timer interval.
            this.InitializeComponent();
            #endregion
            // コンテキストメニューを初期化
            ContextMenuStrip ctx = new ContextMenuStrip();
            this.components.Add(ctx);
            // This menu replaces the designer's contextMenuStrip, so its localized items and
            // handlers are the ones shown; the locals share names with the designer fields ctxMI1
            // and ctxMI2 but are separate items.
            ToolStripMenuItem ctxMI1 = new ToolStripMenuItem(PropLocalize.propLiteral.getString(FW.addrSilentForm_Str500001));
            ctxMI1.Click += ctxMI1_Click;
            ToolStripMenuItem ctxMI2 = new ToolStripMenuItem(PropLocalize.propLiteral.getString(FW.addrSilentForm_Str500003));
            ctxMI2.Click += ctxMI2_Click;
            ctx.Items.AddRange(new ToolStripItem[] {
                                ctxMI1,
                                new ToolStripSeparator(),
                                ctxMI2
                            });
            // 作成したContextMenuStripを保持（右クリック時にNotifyIconにセット）
            this.contextMenuStrip = ctx;
            this.notifyIcon.ContextMenuStrip = null;
            // プロパティを初期化
            this.preFW = null;
            // タイマー間隔を30秒に設定
            this.silentTimer.Interval = 30000;
            // BalloonTipのテキストをクリア
            this.notifyIcon.BalloonTipText = null;
            //ダイアログの戻り値を初期化
            this.DialogResult = DialogResult.Ignore;
            // トレイアイコンを隠す
            this.notifyIcon.Visible = false;
            // トレイアイコンのテキストを設定
            this.notifyIcon.Text = PropLocalize.propLiteral.getString(FW.addrSilentForm_Str500000);
            // フォームのキャプションを設定
            this.Text = PropLocalize.propLiteral.getString(FW.addrSilentForm_Str500000);
        }
        /// <summary>
        /// バックグラウンドタスク開始
        /// </summary>
        /// <returns></returns>
        private bool startBackgroundTask()
        {
            #region ログヘッダの作成
            EllerenException me
                = new EllerenException(this.actionname + "startBackgroundTask");
            #endregion

            // Stays false when the list is null or empty, or when the query fails.
            bool blnRetValue = false;

            // Failures are logged and swallowed, so the tick still advances repeatCount and a bad
            // entry costs only its own slot.
            try
            {
                // Guards against a call before Load has filled the list; the caller keeps
                // repeatCount below Count.
                if ((firmwarelst != null) && (firmwarelst.Count != 0))
                {
                    // Set only after a successful query, so preFW always names the device the
                    // latest balloon describes.
                    PropFW propFW = (PropFW)firmwarelst[repeatCount];
                    blnRetValue = this.queryNewFWVerToServer(propFW);
                    if (blnRetValue)
                    {
                        this.preFW = propFW;
                    }
                }
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
            }

            // silentTimer_Tick ignores this value; only the balloon shown on success has a visible
            // effect.
            return blnRetValue;
        }
        /// <summary>
        /// サーバにFWの新しいバージョンがあるか、問い合わせる
        /// </summary>
        /// <returns></returns>
        public bool queryNewFWVerToServer(PropFW pr_propFW)
        {
            #region ログヘッダの作成
            // Doubles as the failure signal: every failed check below throws this same object into
            // this method's own catch, so no EllerenException leaves the method and the caller just
            // sees false.
            EllerenException me
            = new EllerenException(this.actionname + "queryNewFWVerToServer");
            #endregion
            bool blnRetValue = false;
            try
            {
                me.NtLogOut(1, "処理入口");

                //メンバ変数初期化
                string strModelName = null;
                // Model, firmware version and serial come from the device entry; the firmware
                // kinds, index and locale come from the ActionInfoFirmware singleton and are the
                // same for every device.
                string strMainFirmKind = null;
                string strSecondFirmKind = null;
                string strFirmIndex = null;
                string strFirmwareVer = null;
                string strLocaleID = null;
                string strSerialNo = null;
                string strPrinterIFFirmwareVer = null;
                // Filled by checkFirmware and appended as the balloon's last line.
                string strRetval = null;

                //呼出変数初期化
                this.webMethod = new WebMethodInstance();

                //入力値チェック：モデル名
                if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                AbComConst.CODE_FLG1_NW,
                                                                pr_propFW.propModel,
                                                                ref strModelName))
                {
                    // Each required field goes through CodeCtrl.CodeString and its output replaces
                    // the raw value; a false result records the field name and stops before any
                    // server call.
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT, "PrinterModelName");
                    throw me;
                }

                //入力値チェック：メインFirmKind
                if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                AbComConst.CODE_FLG1_NW,
                                                                ActionInfoFirmware.Instance.mainfirmwareKind,
                                                                ref strMainFirmKind))
                {
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT, "mainfirmwareKind");
                    throw me;
                }

                //入力値チェック：サブFirmKind
                if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                AbComConst.CODE_FLG1_NW,
                                                                ActionInfoFirmware.Instance.secondfirmwareKind,
                                                                ref strSecondFirmKind))
                {
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT, "secondfirmwareKind");
                    throw me;
                }

                //入力値チェック：Firmインデックス
                if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                AbComConst.CODE_FLG1_NW,
                                                                ActionInfoFirmware.Instance.firmwareIndex,
                                                                ref strFirmIndex))
                {
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT, "firmwareIndex");
                    throw me;
                }

                //入力値チェック：Firm版数
                if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                AbComConst.CODE_FLG1_NW,
                                                                pr_propFW.propFWVer,
                                                                ref strFirmwareVer))
                {
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT, "PrinterFWVersion");
                    throw me;
                }

                //入力値チェック：ロケールID
                if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                AbComConst.CODE_FLG1_NW,
                                                                ActionInfoFirmware.Instance.LocaleID,
                                                                ref strLocaleID))
                {
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT, "LocaleID");
                    throw me;
                }

                //入力値チェック：シリアルNo
                if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                AbComConst.CODE_FLG1_NW,
                                                                pr_propFW.propSerialno,
                                                                ref strSerialNo))
                {
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT, "SerialNumber");
                    throw me;
                }

                //入力値チェック：プリンターIF Firmware版数
                if (ActionInfoFirmware.Instance.PrinterIFFW_Version != null)
                {
                    // Optional field: when the singleton holds null the check is skipped and
                    // PrinterIFFWVersion is sent as null.
                    if (!RenteLio.Code.CodeCtrl.CodeString(true,
                                                                    AbComConst.CODE_FLG1_NW,
                                                                    ActionInfoFirmware.Instance.PrinterIFFW_Version,
                                                                    ref strPrinterIFFirmwareVer))
                    {
                        me.SetParameter(EllerenException.OUT_MODE_ERROUT, "PrinterIFFWVersion");
                        throw me;
                    }
                }

                #region Firmware.asmxの呼出し

                //値設定
                this.webMethod.PrinterModelName = strModelName;
                this.webMethod.mainfirmwareKind = strMainFirmKind;
                this.webMethod.secondfirmwareKind = strSecondFirmKind;
                this.webMethod.firmwareIndex = strFirmIndex;
                this.webMethod.PrinterFWVersion = strFirmwareVer;
                this.webMethod.propLocaleID = strLocaleID;
                this.webMethod.propSerialNumber = strSerialNo;
                this.webMethod.PrinterIFFWVersion = strPrinterIFFirmwareVer;

                //FWの新しいバージョンがあるか、問い合わせる
                blnRetValue = this.webMethod.checkFirmware(ref strRetval);

                // A false result skips the balloon and the method returns false.
                if (!blnRetValue)
                {
                    throw me;
                }

                #endregion

                #region バルーンTip表示
                // バルーンTipアイコンと画像
                this.notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                // BalloonTipのタイトル
                this.notifyIcon.BalloonTipTitle
                    = PropLocalize.propLiteral.getString(FW.addrSilentForm_Str500000);
                // BalloonTip表示文字列
                this.notifyIcon.BalloonTipText = string.Format(PropLocalize.propLiteral.getString(FW.addrSilentForm_Str500002),
                                                               System.Environment.NewLine)
                                                            + (System.Environment.NewLine)
                                                            + (FW.addrSilentForm_Str000000)
                                                            + pr_propFW.propModel
                                                            + (System.Environment.NewLine)
                                                            + (FW.addrSilentForm_Str000001)
                                                            + pr_propFW.propSerialno
                                                            + (System.Environment.NewLine)
                                                            + (FW.addrSilentForm_Str000002)
                                                            + pr_propFW.propFWVer
                                                            + (System.Environment.NewLine)
                                                            + strRetval;
                // トレイアイコンを表示
                this.notifyIcon.Visible = true;
                // バルーンTipを30秒表示
                this.notifyIcon.ShowBalloonTip(30000);
                #endregion

            }
            catch (EllerenException me1)
            {
                // Reached by every failed check and by a false checkFirmware; the method then
                // returns false.
                me1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // blnRetValue is already true once checkFirmware succeeds, so an error while
                // building or showing the balloon still returns true.
                me.SetParameter(ex.Message);
            }
            finally
            {
                me.NtLogOut(1, "End <---");
            }
            return blnRetValue;
        }
        #region コードビハインド
        /// <summary>
        /// トレイアイコン　マウスアップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            MethodInfo mi = null;
            #region ログヘッダの作成
            EllerenException me
                = new EllerenException(this.actionname + "notifyIcon_MouseUp");
            #endregion
            try
            {
                me.NtLogOut(1, "処理入口");
                // The menu is attached only for the reflective call and detached afterwards, so
                // the icon holds no menu between right-clicks. Any other button re-shows the
                // balloon only once a successful query has set its text, which the constructor
                // clears.
                if (e.Button == MouseButtons.Right)
                {
                    // 右クリック時はコンテキストメニューを表示
                    this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
                    // ShowContextMenu is a non-public NotifyIcon member; if the lookup finds
                    // nothing, mi is null and Invoke throws, which the generic catch reports in a
                    // dialog.
                    mi = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
                    mi.Invoke(this.notifyIcon, null);
                    this.notifyIcon.ContextMenuStrip = null;
                }
                else if (this.notifyIcon.BalloonTipText != null)
                {
                    // バルーンTipを再表示
                    this.notifyIcon.ShowBalloonTip(30000);
                }
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                // Errors that follow a user click are shown in a dialog as well as recorded.
                me.NtErrOutWithDialog();
            }
            finally
            {
                mi = null;
                me.NtLogOut(1, "End <---");
            }
        }
        /// <summary>
        /// コンテキストメニュー　版管理画面表示　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxMI1_Click(object sender, EventArgs e)
        {
            #region ログヘッダの作成
            EllerenException me
                = new EllerenException(this.actionname + "ctxMI1_Click");
            #endregion
            try
            {
                // メイン処理
                #region 搭載処理部
                // 版管理画面を起動する
                DeviceManager deviceMgr = new DeviceManager();
                // Modal with this form as owner, so the handler returns only when the device
                // manager closes; the Windows Forms timer keeps ticking meanwhile.
                deviceMgr.ShowDialog(this);
                deviceMgr.Dispose();
                #endregion
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// コンテキストメニュー　終了　クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxMI2_Click(object sender, EventArgs e)
        {
            #region ログヘッダの作成
            EllerenException me
                = new EllerenException(this.actionname + "ctxMI2_Click");
            #endregion
            // Cancel is the same result used by a failed load and the end of the device list,
            // apart from the OK of a balloon click.
            try
            {
                // メイン処理
                #region 搭載処理部
                // 処理中ダイアログの戻り値を初期化
                this.DialogResult = DialogResult.Cancel;
                // アプリケーションを終了する
                this.Close();
                #endregion
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// トレイアイコン　バルーンTipクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BalloonTipClickedAction(object sender, EventArgs e)
        {
            // Only the balloon click closes with OK, the one exit that also leaves a selected
            // device in the singleton.
            ActionInfoFirmware.Instance.SelctedNtifyFW = this.preFW;
            // 処理中ダイアログの戻り値を設定
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void exit()
        {
            // Disposes the form's components before closing it.
            this.disposeAndClose();
        }

        /// <summary>
        /// リソースを破棄してフォームを閉じる
        /// </summary>
        private void disposeAndClose()
        {
            // Disposing the components container also disposes the tray icon and timer created
            // into it.
            this.Dispose();
            this.Close();
        }
        #endregion
        #region リソース クリーンアップ
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the menu strip and timer, so disposing it stops the timer; the tray
            // icon, which Mono's container does not hold, is disposed with them and leaves the tray.
            if (disposing && (components != null))
            {
                components.Dispose();
                notifyIcon.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(SilentForm));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxMI1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMI2 = new System.Windows.Forms.ToolStripMenuItem();
            this.silentTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "notifyIcon";
            this.notifyIcon.Visible = true;
            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.BalloonTipClickedAction);
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxMI1,
            this.ctxMI2});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(142, 48);
            // 
            // ctxMI1
            // 
            this.ctxMI1.Name = "ctxMI1";
            this.ctxMI1.Size = new System.Drawing.Size(141, 22);
            this.ctxMI1.Text = "無料ダウンロード";
            this.ctxMI1.Click += new System.EventHandler(this.ctxMI1_Click);
            // 
            // ctxMI2
            // 
            this.ctxMI2.Name = "ctxMI2";
            this.ctxMI2.Size = new System.Drawing.Size(141, 22);
            this.ctxMI2.Text = "終了";
            // 
            // silentTimer
            // 
            this.silentTimer.Tick += new System.EventHandler(this.silentTimer_Tick);
            // 
            // SilentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(212, 204);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SilentForm";
            this.Text = "SilentForm";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.preformFirmware_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private void silentTimer_Tick(object sender, EventArgs e)
        {
            #region ログヘッダの作成
            EllerenException me
                = new EllerenException(this.actionname + "silentTimer_Tick");
            #endregion
            // Environment.TickCount counts milliseconds since system start, so the test below is
            // against 2 * 60 * 1000 = 120000; a tick at 90000 does nothing and leaves repeatCount
            // untouched, so early ticks only delay the queries.
            try
            {
                // メインルーチン
                // システム起動から2分以上経過している場合だけ処理実施
                if (unchecked((uint)Environment.TickCount) > 2 * 60 * 1000)
                {
                    // With three devices, qualifying ticks query indexes 0, 1 and 2, one per 30
                    // seconds, and the fourth closes the form with Cancel; each device is asked
                    // once per run.
                    if (this.repeatCount < firmwarelst.Count)
                    {
                        // Its return is ignored and repeatCount advances even when the query
                        // fails, so a failing device is not retried.
                        this.startBackgroundTask();
                        this.repeatCount++;
                    }
                    else
                    {
                        // 処理中ダイアログの戻り値を初期化
                        this.DialogResult = DialogResult.Cancel;
                        // アプリケーションを終了する
                        this.Close();
                    }
                }
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Recorded only, without a dialog. The finally block restarts the timer on every
                // path, so ticks continue after an error.
                me.SetParameter(ex.Message);
            }
            finally
            {
                // タイマーを再開
                this.silentTimer.Start();
            }
        }
        /// <summary>
        /// フォーム　ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void preformFirmware_Load(object sender, EventArgs e)
        {
            #region ログヘッダの作成
            EllerenException me
                = new EllerenException(this.actionname + "preformFirmware_Load");
            #endregion

            // Decides in finally whether the form lives on: only a non-empty device list sets it,
            // so no network, an empty list or any error all close the form with Cancel.
            bool blnDummy  = false;

            try
            {
                // ネットワーク接続が無い場合
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    // Thrown straight into this method's own catch for logging; finally then
                    // closes the form without reading devices.
                    throw me;
                }
    
                DeviceManager deviceMgr = new DeviceManager();

                // ファームウェアプロパティが取得できる
                firmwarelst = (ArrayList)deviceMgr.getFWProperties().getDeviceList();
                if (firmwarelst.Count != 0)
                {
                    //デバイスがある場合はタイマーを開始する
                    blnDummy = true;
                }
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                // Unexpected errors, such as a device list that is not an ArrayList, are shown in
                // a dialog before the form closes.
                me.NtErrOutWithDialog();
            }
            finally
            {
                if (blnDummy == false)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else
                {
                    // The first tick comes one 30-second interval later; ticks before two minutes
                    // of uptime do nothing.
                    this.silentTimer.Start();
                }
            }
        }
        #region 変数定義部
        /// <summary>
        /// Container the designer creates the tray icon, menu strip and timer into.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden by the constructor and shown only when a query succeeds, together with the
        /// balloon.
        /// </summary>
        private NotifyIcon notifyIcon;
        /// <summary>
        /// Replaced in the constructor by the localized menu; notifyIcon_MouseUp attaches it on
        /// right-click.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem ctxMI1;
        private ToolStripMenuItem ctxMI2;
        /// <summary>
        /// Interval of 30 seconds set in the constructor; started by Load and restarted after every
        /// tick.
        /// </summary>
        private System.Windows.Forms.Timer silentTimer;
        #endregion
    }
}
