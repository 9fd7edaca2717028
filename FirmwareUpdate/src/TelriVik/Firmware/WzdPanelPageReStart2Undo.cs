/*
 * A wizard page control that shows localized messages, two pictures, a help button, a power-switch
 * button and an agree/disagree radio pair. Hosting code pushes text and bitmaps in through the
 * localize methods and shows or hides parts through the visibility setters. The bitmaps are kept
 * in fields and drawn by the picture boxes' paint handlers, and the power bitmap is passed to a
 * PowerSwitch dialog when one is built. Radio changes are forwarded as event id 0 or 1 to the
 * AbWzdCtrl given through setWzdCtrlInstance, which must be set before the user can change the
 * selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolmeBex;
using System.Diagnostics;		// Process.Start メソッド

using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio;



namespace TelriVik.Firmware
{
	/// <summary>
	/// WzdPanelPageReStart2Undo の概要の説明です。
    /// Wzd 汎用ステータスページ(親パネル)
	/// </summary>
	public class WzdPanelPageReStart2Undo : System.Windows.Forms.UserControl 
	{
        /// <summary>
        /// Event ids passed to GenerateEvent: 0 for the disagree button and 1 for the agree button.
        /// </summary>
        public static int EVENTID_CLICK_RBTB_NOTAGREE = 0;          //ラジオボタン 非同意を選択
        public static int EVENTID_CLICK_RBTB_AGREE = 1;          //ラジオボタン 同意を選択

        /// <summary>
        /// Prefixed to the EllerenException message that the help-button handler creates.
        /// </summary>
        private string sScreenName = "WzdPanelPageReStart2Undo";
        /// <summary>
        /// The three bitmaps start null and are filled only by localizeImage1 to localizeImage3;
        /// they are not copied or disposed here.
        /// </summary>
        private Bitmap pbs_bitmap;
        private Bitmap sw_bitmap;
        /// <summary>
        /// Null until setWzdCtrlInstance runs; both radio handlers dereference it without a check.
        /// </summary>
        private AbWzdCtrl wzdCtlC;
        private Bitmap pwrbtn_bitmap;
        /// <summary>
        /// Null whenever no power-switch dialog is open; PowerSwtinit sets it, and
        /// pwrBtnClick_Click and SWPicDigClose clear it.
        /// </summary>
        private PowerSwitch pwrBtnClick_Dig;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbPageMsg1;
        private System.Windows.Forms.Label lbPageMsg2;
        private System.Windows.Forms.Label lbPageMsg3;
        private System.Windows.Forms.Label lbPageMsg4;
        private System.Windows.Forms.PictureBox pbs;
        private System.Windows.Forms.Button btnErrorInfo;
        private System.Windows.Forms.Label lbPageMsg5;
        private System.Windows.Forms.Label lbPageMsg6;
        private System.Windows.Forms.Label lbPageMsg7;
        private System.Windows.Forms.Label lbPageMsg8;
        private System.Windows.Forms.Label lbPageMsg9;
        private System.Windows.Forms.RadioButton rbtnAgree;
        private System.Windows.Forms.RadioButton rbtnNOAgree;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnPowerSwitch;


        /// <summary>
        /// コンストラクタ。
		/// </summary>
		public WzdPanelPageReStart2Undo()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
        }

        #region localize methods
        
        //表示相文字列をセットする処理
        public void localizeLbPageMsg1(string textStr)
        {
            // The localize method numbers do not match the label numbers: Msg1 sets lbPageMsg3,
            // Msg2 sets lbPageMsg4, Msg3 sets lbPageMsg1, Msg4 sets lbPageMsg8, Msg6 sets
            // lbPageMsg9. Callers rely on this mapping, so renaming either side changes which text
            // lands where.
            this.lbPageMsg3.Text = textStr;
        }
        public void localizeLbPageMsg2(string textStr)
        {
            this.lbPageMsg4.Text = textStr;
        }
        public void localizeLbPageMsg3(string textStr)
         {
            this.lbPageMsg1.Text = textStr;
         }
        public void localizeLbPageMsg4(string textStr)
        {
            this.lbPageMsg8.Text = textStr;
        }
        /// <summary>
        /// Msg5 is the one localize method whose number matches its label.
        /// </summary>
        public void localizeLbPageMsg5(string textStr)
        {
            this.lbPageMsg5.Text = textStr;
        }
        public void localizeLbPageMsg6(string textStr)
        {
            this.lbPageMsg9.Text = textStr;
        }
        public void localizeRbtnAgree(string textStr)
        {
            this.rbtnAgree.Text = textStr;
        }
        public void localizeRbtnNOAgree(string textStr)
        {
            this.rbtnNOAgree.Text = textStr;
        }
        public void localizeBtnErrorInfo(string textStr)
        {
            this.btnErrorInfo.Text = textStr;
        }
        public void localizeBtnPowerSwitch(string textStr)
        {
            this.btnPowerSwitch.Text = textStr;
        }
        //表示相のビットマップした処理
        public void localizeImage1(Bitmap bmp)
         {
            this.pbs_bitmap = bmp;
         }
        public void localizeImage2(Bitmap bmp)
        {
            this.sw_bitmap = bmp;
        }
        public void localizeImage3(Bitmap bmp)
        {
            this.pwrbtn_bitmap = bmp;
        }

#endregion
        //電源ボタン生成
        public void PowerSwtinit()
        {
              // PowerSwitch takes pwrbtn_bitmap as it is now, so localizeImage3 has to be called
              // before this for the dialog to get the picture.
              this.pwrBtnClick_Dig = new PowerSwitch(pwrbtn_bitmap);
        }

        //エラー詳細ボタンの表示・非表示を切り替え制御する処理
        public void BtnErrorInfoVisible(bool value)
        {
            this.btnErrorInfo.Visible = value;//ヘルプボタン
        }

        /// <summary>
        /// pictureBox1 is the control painted with sw_bitmap, so showing it needs localizeImage2 to
        /// have been called.
        /// </summary>
        public void KeyPicVisible(bool value)
        {
            this.pictureBox1.Visible = value;//鍵の図
        }
        /// <summary>
        /// pbs is painted with pbs_bitmap, so showing it needs localizeImage1 to have been called.
        /// </summary>
        public void LCDPicVisible(bool value)
        {
            this.pbs.Visible = value;//LCD図
        }
        public void RadiobtnVisible(bool value)
        {
            // Hiding the radio buttons leaves their Checked state as it was, so the disagree
            // default or the last choice remains when they are shown again.
            this.rbtnAgree.Visible = value;
            this.rbtnNOAgree.Visible = value;
            // lbPageMsg9 holds the agree/disagree prompt, so it is shown and hidden together with
            // the two radio buttons.
            this.lbPageMsg9.Visible = value;
        }

        private void pbs_Paint(object sender, PaintEventArgs e)
        {
            // pbs_bitmap must be set through localizeImage1 before this control is first painted,
            // since the bitmap is dereferenced here for its size.
            e.Graphics.DrawImage(this.pbs_bitmap, 0,0,pbs_bitmap.Width,pbs_bitmap.Height);
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // pictureBox1 draws sw_bitmap, set by localizeImage2, not pwrbtn_bitmap; it must be
            // set before the first paint.
            e.Graphics.DrawImage(this.sw_bitmap, 0, 0, sw_bitmap.Width, sw_bitmap.Height);
        }
        
//ヘルプボタンをクリックする
        private void btnErrorInfo_Click(object sender, EventArgs e)
        {
            // Filled only after the try block, so it is logged whatever the outcome of the
            // help-file launch.
            String listp = null;
            String filepath = null;

            //↓本件対応に当たり、新規生成インスタンス
            EllerenException excp = new EllerenException(this.sScreenName + ErrMsg.ERRID_APPENDTEXT_NAME_MIS);

            // A missing or unopenable help file must not stop the wizard, so every exception is
            // caught, logged and shown as a message, and the method carries on.
            try  // ヘルプファイルは個別にはよめなくともいいので、処理を続ける
            {
                // ヘルプファイルパス名取得
                filepath = FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ErrInfopage);

                // レジトリ上のプログラム実行
                Process.Start(filepath);
            
            }catch
            {
                string primsg;

                // filepath is still null here if path lookup itself failed, so the log line then
                // has an empty path.
                primsg = String.Format(ErrMsg.ERRMSG_READ_ERRINFO_MIS, filepath);
                // The log entry carries the formatted path, while the user sees only the localized
                // message below.
                excp.NtLogOut(1, primsg);

                // The message and title are looked up by error id in the localized message and
                // literal tables.
                MessageBox.Show(PropLocalize.propMessage.getString( ErrMsg.ERR_READ_ERRINFO_MIS ),
                    PropLocalize.propLiteral.getString( ErrMsg.ERR_TITLE_MIS ),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand );                
            }

            // This list-log line is written on both success and failure, after the try block.
            listp = String.Format(ErrMsg.LSTMSG_READ_ERRINFO_MIS, filepath ); 
            excp.NtLogOut(1, listp);
        }

        /// <summary>
        /// Hiding the button leaves any open power-switch dialog on screen; SWPicDigClose closes
        /// it.
        /// </summary>
        public void PowerSwtVisible(bool value)
        {
            this.btnPowerSwitch.Visible = value;  
        }
        public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
        {
            // WzdCtrlを保持
            this.wzdCtlC = wzdCtlInstance;
        }

        /// <summary>
        /// ラジオボタン変更イベント
        /// 発行イベントタイプ=端末固有画面処理通知イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbNotUse_CheckedChanged(object sender, EventArgs e)
        {
            //ラジオボタン 非同意を選択	
            this.wzdCtlC.GenerateEvent(EVENTID_CLICK_RBTB_NOTAGREE, sender, e);
        }

        /// <summary>
        /// Neither handler checks sender's Checked value, so the id says which button changed, not
        /// that it became checked. Changing the selection raises CheckedChanged on both buttons,
        /// one losing and one gaining the check. For example, picking agree from the default sends
        /// one event with id 0 and one with id 1 to wzdCtlC. The disagree button is set checked in
        /// InitializeComponent before its handler is attached, so constructing the page sends no
        /// event.
        /// </summary>
        private void rbUse_CheckedChanged(object sender, EventArgs e)
        {
             //ラジオボタン 同意を選択		
            this.wzdCtlC.GenerateEvent(EVENTID_CLICK_RBTB_AGREE, sender, e);
        }

        /// <summary>
        /// Both branches end by building a new dialog through PowerSwtinit and showing it
        /// modelessly with Show, so the page stays usable while it is open.
        /// </summary>
        private void pwrBtnClick_Click(object sender, EventArgs e)
        {
            // Any open dialog is closed and a fresh one built, so repeated clicks leave a single
            // window that uses the current pwrbtn_bitmap.
            if (pwrBtnClick_Dig != null)
            {
                this.pwrBtnClick_Dig.Close();
                this.pwrBtnClick_Dig = null;
                // The old dialog is closed first, so at most one PowerSwitch built by this page is
                // open at any time.
                this.PowerSwtinit();
                pwrBtnClick_Dig.Show();
            }
            else
            {
                this.PowerSwtinit();
                pwrBtnClick_Dig.Show();
            }
        }

        /// <summary>
        /// Closes the power switch dialog if open; calling it again with none open does nothing.
        /// </summary>
        public void SWPicDigClose()
        {
            // The null check makes repeated calls harmless, and clearing the field lets the next
            // power-button click take the else branch in pwrBtnClick_Click.
            if (this.pwrBtnClick_Dig != null)
            {
                this.pwrBtnClick_Dig.Close();
                this.pwrBtnClick_Dig = null;
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
		/// </summary>
        protected override void Dispose(bool disposing)
		{
            // The bitmaps and the PowerSwitch dialog are not in components, so they are not
            // disposed here.
            if (disposing && (components != null))
			{
                // components holds only designer-registered items, and InitializeComponent
                // registers none here, so this disposes nothing unless such items are added.
                components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.lbPageMsg1 = new System.Windows.Forms.Label();
            this.lbPageMsg2 = new System.Windows.Forms.Label();
            this.lbPageMsg3 = new System.Windows.Forms.Label();
            this.lbPageMsg4 = new System.Windows.Forms.Label();
            this.pbs = new System.Windows.Forms.PictureBox();
            this.btnErrorInfo = new System.Windows.Forms.Button();
            this.lbPageMsg5 = new System.Windows.Forms.Label();
            this.lbPageMsg6 = new System.Windows.Forms.Label();
            this.lbPageMsg7 = new System.Windows.Forms.Label();
            this.lbPageMsg8 = new System.Windows.Forms.Label();
            this.lbPageMsg9 = new System.Windows.Forms.Label();
            this.rbtnAgree = new System.Windows.Forms.RadioButton();
            this.rbtnNOAgree = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnPowerSwitch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbPageMsg1
            // 
            this.lbPageMsg1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg1.Location = new System.Drawing.Point(80, 64);
            this.lbPageMsg1.Name = "lbPageMsg1";
            this.lbPageMsg1.Size = new System.Drawing.Size(634, 74);
            this.lbPageMsg1.TabIndex = 4;
            this.lbPageMsg1.Text = "lbPageMsg1";
            // 
            // lbPageMsg2
            // 
            this.lbPageMsg2.AutoSize = true;
            this.lbPageMsg2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg2.Location = new System.Drawing.Point(55, 64);
            this.lbPageMsg2.Name = "lbPageMsg2";
            this.lbPageMsg2.Size = new System.Drawing.Size(19, 16);
            this.lbPageMsg2.TabIndex = 3;
            this.lbPageMsg2.Text = "lbMsg2";
            // 
            // lbPageMsg3
            // 
            this.lbPageMsg3.AutoSize = true;
            this.lbPageMsg3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg3.Location = new System.Drawing.Point(45, 15);
            this.lbPageMsg3.Name = "lbPageMsg3";
            this.lbPageMsg3.Size = new System.Drawing.Size(86, 16);
            this.lbPageMsg3.TabIndex = 1;
            this.lbPageMsg3.Text = "lbPageMsg3";
            // 
            // lbPageMsg4
            // 
            this.lbPageMsg4.AutoSize = true;
            this.lbPageMsg4.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg4.Location = new System.Drawing.Point(45, 40);
            this.lbPageMsg4.Name = "lbPageMsg4";
            this.lbPageMsg4.Size = new System.Drawing.Size(86, 16);
            this.lbPageMsg4.TabIndex = 2;
            this.lbPageMsg4.Text = "lbPageMsg4";
            // 
            // pbs
            // 
            this.pbs.Location = new System.Drawing.Point(200, 352);
            this.pbs.Name = "pbs";
            this.pbs.Size = new System.Drawing.Size(281, 69);
            this.pbs.TabIndex = 27;
            this.pbs.TabStop = false;
            this.pbs.Paint += new System.Windows.Forms.PaintEventHandler(this.pbs_Paint);
            // 
            // btnErrorInfo
            // 
            this.btnErrorInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnErrorInfo.Location = new System.Drawing.Point(597, 357);
            this.btnErrorInfo.Name = "btnErrorInfo";
            this.btnErrorInfo.Size = new System.Drawing.Size(117, 30);
            this.btnErrorInfo.TabIndex = 28;
            this.btnErrorInfo.Text = "btnErrorInfo";
            this.btnErrorInfo.UseVisualStyleBackColor = true;
            this.btnErrorInfo.Click += new System.EventHandler(this.btnErrorInfo_Click);
            // 
            // lbPageMsg5
            // 
            this.lbPageMsg5.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg5.Location = new System.Drawing.Point(80, 316);
            this.lbPageMsg5.Name = "lbPageMsg5";
            this.lbPageMsg5.Size = new System.Drawing.Size(603, 33);
            this.lbPageMsg5.TabIndex = 8;
            this.lbPageMsg5.Text = "lbPageMsg5";
            // 
            // lbPageMsg6
            // 
            this.lbPageMsg6.AutoSize = true;
            this.lbPageMsg6.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg6.Location = new System.Drawing.Point(55, 176);
            this.lbPageMsg6.Name = "lbPageMsg6";
            this.lbPageMsg6.Size = new System.Drawing.Size(19, 16);
            this.lbPageMsg6.TabIndex = 5;
            this.lbPageMsg6.Text = "lbMsg6";
            // 
            // lbPageMsg7
            // 
            this.lbPageMsg7.AutoSize = true;
            this.lbPageMsg7.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg7.Location = new System.Drawing.Point(55, 317);
            this.lbPageMsg7.Name = "lbPageMsg7";
            this.lbPageMsg7.Size = new System.Drawing.Size(19, 16);
            this.lbPageMsg7.TabIndex = 7;
            this.lbPageMsg7.Text = "lbMsg7";
            // 
            // lbPageMsg8
            // 
            this.lbPageMsg8.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg8.Location = new System.Drawing.Point(80, 176);
            this.lbPageMsg8.Name = "lbPageMsg8";
            this.lbPageMsg8.Size = new System.Drawing.Size(634, 50);
            this.lbPageMsg8.TabIndex = 6;
            this.lbPageMsg8.Text = "lbPageMsg8";
            // 
            // lbPageMsg9
            // 
            this.lbPageMsg9.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg9.Location = new System.Drawing.Point(127, 422);
            this.lbPageMsg9.Name = "lbPageMsg9";
            this.lbPageMsg9.Size = new System.Drawing.Size(512, 50);
            this.lbPageMsg9.TabIndex = 29;
            this.lbPageMsg9.Text = "lbPageMsg9";
            // 
            // rbtnAgree
            // 
            this.rbtnAgree.AutoSize = true;
            this.rbtnAgree.Font = new System.Drawing.Font("Arial Unicode MS", 12F);
            this.rbtnAgree.Location = new System.Drawing.Point(235, 474);
            this.rbtnAgree.Name = "rbtnAgree";
            this.rbtnAgree.Size = new System.Drawing.Size(93, 20);
            this.rbtnAgree.TabIndex = 30;
            this.rbtnAgree.TabStop = true;
            this.rbtnAgree.Text = "rbtnAgree";
            this.rbtnAgree.UseVisualStyleBackColor = true;
            this.rbtnAgree.CheckedChanged += new System.EventHandler(this.rbUse_CheckedChanged);
            // 
            // rbtnNOAgree
            // 
            this.rbtnNOAgree.AutoSize = true;
            this.rbtnNOAgree.Checked = true;
            this.rbtnNOAgree.Font = new System.Drawing.Font("Arial Unicode MS", 12F);
            this.rbtnNOAgree.Location = new System.Drawing.Point(387, 475);
            this.rbtnNOAgree.Name = "rbtnNOAgree";
            this.rbtnNOAgree.Size = new System.Drawing.Size(114, 20);
            this.rbtnNOAgree.TabIndex = 31;
            this.rbtnNOAgree.TabStop = true;
            this.rbtnNOAgree.Text = "rbtnNOAgree";
            this.rbtnNOAgree.UseVisualStyleBackColor = true;
            this.rbtnNOAgree.CheckedChanged += new System.EventHandler(this.rbNotUse_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(237, 229);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(205, 84);
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // btnPowerSwitch
            // 
            this.btnPowerSwitch.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPowerSwitch.Location = new System.Drawing.Point(294, 141);
            this.btnPowerSwitch.Name = "btnPowerSwitch";
            this.btnPowerSwitch.Size = new System.Drawing.Size(424, 30);
            this.btnPowerSwitch.TabIndex = 33;
            this.btnPowerSwitch.Text = "btnPowerSwitch";
            this.btnPowerSwitch.UseVisualStyleBackColor = true;
            this.btnPowerSwitch.Click += new System.EventHandler(this.pwrBtnClick_Click);
            // 
            // WzdPanelPageReStart2Undo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPowerSwitch);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.rbtnNOAgree);
            this.Controls.Add(this.rbtnAgree);
            this.Controls.Add(this.lbPageMsg9);
            this.Controls.Add(this.btnErrorInfo);
            this.Controls.Add(this.pbs);
            this.Controls.Add(this.lbPageMsg5);
            this.Controls.Add(this.lbPageMsg7);
            this.Controls.Add(this.lbPageMsg4);
            this.Controls.Add(this.lbPageMsg8);
            this.Controls.Add(this.lbPageMsg6);
            this.Controls.Add(this.lbPageMsg1);
            this.Controls.Add(this.lbPageMsg2);
            this.Controls.Add(this.lbPageMsg3);
            this.Name = "WzdPanelPageReStart2Undo";
            this.Size = new System.Drawing.Size(724, 511);
            ((System.ComponentModel.ISupportInitialize)(this.pbs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
