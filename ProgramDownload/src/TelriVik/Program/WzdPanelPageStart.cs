/*
 * Shows the wizard start page as a WinForms user control with one message label and two link
 * labels, whose texts callers replace through the localize methods. The page knows its wizard
 * controller only through setWzdCtrlInstance. Clicking the manual link switches the shared
 * ActionInfoProgram action mode to the option mode, then asks that controller to raise
 * EVENTID_CLICK_OPT_PROXY. So the controller must be set before the link is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;
using Wizard;

namespace TelriVik.Program
{
    /// <summary>
    /// ウィザードパネルページ(スタート：モデル情報入力)クラス
    /// </summary>
    public class WzdPanelPageStart : System.Windows.Forms.UserControl, IfWzdPanelPageEvent
    {
        #region インスタンス変数
        /// <summary>イベント発行元のウィザードインスタンス</summary>
        private AbWzdCtrl mWzdCtrlInstance;

        /// <summary>
        /// 必要な設計者変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Message label at 12 pt; localizeLbPageMsg1 replaces the designer text.
        /// </summary>
        private System.Windows.Forms.Label lbPageMsg1;
        /// <summary>
        /// InitializeComponent creates this link with Visible false and attaches no click handler,
        /// so text set by localizeLbOptMethod is not shown while it stays hidden.
        /// </summary>
        private System.Windows.Forms.LinkLabel lbOptMethod;
        /// <summary>
        /// The only control with a LinkClicked handler; it leads to the option page.
        /// </summary>
        private System.Windows.Forms.LinkLabel lbOptManual;

        #endregion

        #region イベントID
        /// <summary>パネルページロード時のイベントID</summary>
        public static int EVENTID_LOAD_PANEL_PAGE = 0;
        /// <summary>モデルリストボタンクリック時のイベントID</summary>
        public static int EVENTID_CLICK_OPT_PROXY = 1;

        #endregion

        /// <summary>
        /// クラスのコンストラクタ
        /// </summary>
        public WzdPanelPageStart()
        {
            // このメソッドは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// パネルページ上のメッセージ１を言語化
        /// </summary>
        /// <param name="textStr">メッセージラベルテキスト</param>
        public void localizeLbPageMsg1(String textStr)
        {
            lbPageMsg1.Text = textStr;

        }

        /// <summary>
        /// オプション選択方法（自動／手動）ラベルを言語化
        /// </summary>
        /// <param name="textStr">オプション選択方法（自動／手動）ラベルテキスト</param>
        public void localizeLbOptMethod(String textStr)
        {
            lbOptMethod.Text = textStr;
        }

        /// <summary>
        /// オプション選択方法（自動／手動）ラベルを言語化
        /// </summary>
        /// <param name="textStr">オプション選択方法（自動／手動）ラベルテキスト</param>
        public void localizeLbOptProxy(String textStr)
        {
            // Writes to lbOptManual despite the method name, so this is the text of the clickable
            // link.
            lbOptManual.Text = textStr;
        }
        
        /// <summary>
        /// ウィザードインスタンスを設定
        /// </summary>
        /// <param name="wzdCtlInstance">ウィザードインスタンス</param>
        public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
        {
            // The click handler calls GenerateEvent on this field with no null check, so setting
            // it late gives a NullReferenceException.
            this.mWzdCtrlInstance = wzdCtlInstance;
        }

        // モデルリストボタンリンク
        private void lblnkOptProxy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 手動を選択する
            ActionInfoProgram.Instance.ActionMode = ActionInfoProgram.ACTION_MODE_OPTION;
            // モデル情報入力オプションへ遷移するイベントを起こす
            mWzdCtrlInstance.GenerateEvent(EVENTID_CLICK_OPT_PROXY, sender, e);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer adds container-owned components, so the check
            // is needed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbPageMsg1 = new System.Windows.Forms.Label();
            this.lbOptMethod = new System.Windows.Forms.LinkLabel();
            this.lbOptManual = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lbPageMsg1
            // 
            this.lbPageMsg1.AutoSize = true;
            this.lbPageMsg1.Font = new System.Drawing.Font((string)StringDecoder.DecodeStringAt4068(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg1.Location = new System.Drawing.Point(78, 132);
            this.lbPageMsg1.Name = (string)StringDecoder.DecodeStringAt4778();
            this.lbPageMsg1.Size = new System.Drawing.Size(581, 16);
            this.lbPageMsg1.TabIndex = 0;
            this.lbPageMsg1.Text = (string)StringDecoder.DecodeStringAt3088();
            // 
            // lbOptMethod
            // 
            this.lbOptMethod.AutoSize = true;
            this.lbOptMethod.Font = new System.Drawing.Font((string)StringDecoder.DecodeStringAt4068(), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbOptMethod.Location = new System.Drawing.Point(553, 292);
            this.lbOptMethod.Name = (string)StringDecoder.DecodeStringAt4850();
            this.lbOptMethod.Size = new System.Drawing.Size(298, 14);
            this.lbOptMethod.TabIndex = 1;
            this.lbOptMethod.TabStop = true;
            this.lbOptMethod.Text = (string)StringDecoder.DecodeStringAt3750();
            this.lbOptMethod.Visible = false;
            // 
            // lbOptManual
            // 
            this.lbOptManual.AutoSize = true;
            this.lbOptManual.Font = new System.Drawing.Font((string)StringDecoder.DecodeStringAt4068(), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbOptManual.Location = new System.Drawing.Point(553, 329);
            this.lbOptManual.Name = (string)StringDecoder.DecodeStringAt1688();
            this.lbOptManual.Size = new System.Drawing.Size(190, 14);
            this.lbOptManual.TabIndex = 2;
            this.lbOptManual.TabStop = true;
            this.lbOptManual.Text = (string)StringDecoder.DecodeStringAt904();
            this.lbOptManual.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblnkOptProxy_LinkClicked);
            // 
            // WzdPanelPageStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lbOptManual);
            this.Controls.Add(this.lbOptMethod);
            this.Controls.Add(this.lbPageMsg1);
            this.Name = (string)StringDecoder.DecodeStringAt4934();
            this.Size = new System.Drawing.Size(926, 424);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
