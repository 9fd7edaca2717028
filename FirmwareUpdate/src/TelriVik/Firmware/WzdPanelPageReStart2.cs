/*
 * A wizard page that lays out fixed message labels, an error-info button, a hidden picture box and
 * a power-switch button, and lets its host replace each text, supply two bitmaps and show or hide
 * groups of controls. The first bitmap is drawn by the picture box's paint handler. The second is
 * passed to a new PowerSwitch window that the power-switch button builds on each click. The
 * error-info button looks up a resource file path for the current printer condition and passes it
 * to Process.Start, logging the attempt and showing a message box on failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
	public class WzdPanelPageReStart2 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbPageMsg1;
		private System.Windows.Forms.Label lbPageMsg2;
		private System.Windows.Forms.Label lbPageMsg3;
		private System.Windows.Forms.Label lbPageMsg4;
		private System.Windows.Forms.PictureBox pictureBoxErrPlace;
		private System.Windows.Forms.Button btnErrorInfo;
		private System.Windows.Forms.Label lbPageMsg5;
		private System.Windows.Forms.Label lbMsgFif;
		private System.Windows.Forms.Label lbListInfoId;
		private System.Windows.Forms.Label lbBlankInfoId;
		private System.Windows.Forms.Label lbListMaintId;
		private System.Windows.Forms.Label lbBlankMaintId;
		private System.Windows.Forms.Label lbPageMsg7;
		private System.Windows.Forms.Button lnkPowerSwitch;

		/// <summary>
		/// Gets the same StringTable entry that InitializeComponent assigns to this control's Name.
		/// </summary>
		private string invalidFunction;
		/// <summary>
		/// Null until the host calls localizeImage1; Dispose releases only the components
		/// container, not this bitmap or bmpReStart2Page2.
		/// </summary>
		private Bitmap bmpReStart2Page1;
		private Bitmap bmpReStart2Page2;
		/// <summary>
		/// Null while this page has no power-switch window open; set by PowerSwtinit and cleared by
		/// SWPicDigClose or by a button click that replaces the window.
		/// </summary>
		private PowerSwitch powerSwitch;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.lbPageMsg2 = new System.Windows.Forms.Label();
			this.lbPageMsg3 = new System.Windows.Forms.Label();
			this.lbPageMsg4 = new System.Windows.Forms.Label();
			this.pictureBoxErrPlace = new System.Windows.Forms.PictureBox();
			this.btnErrorInfo = new System.Windows.Forms.Button();
			this.lbPageMsg5 = new System.Windows.Forms.Label();
			this.lbMsgFif = new System.Windows.Forms.Label();
			this.lbListInfoId = new System.Windows.Forms.Label();
			this.lbBlankInfoId = new System.Windows.Forms.Label();
			this.lbListMaintId = new System.Windows.Forms.Label();
			this.lbBlankMaintId = new System.Windows.Forms.Label();
			this.lbPageMsg7 = new System.Windows.Forms.Label();
			this.lnkPowerSwitch = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxErrPlace)).BeginInit();
			this.SuspendLayout();
			// 
			// lbPageMsg1
			// 
			this.lbPageMsg1.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg1.Location = new System.Drawing.Point(80, 85);
			this.lbPageMsg1.Name = (string)StringTable.DecodeText050();
			this.lbPageMsg1.Size = new System.Drawing.Size(634, 74);
			this.lbPageMsg1.TabIndex = 4;
			this.lbPageMsg1.Text = (string)StringTable.DecodeText050();
			// 
			// lbPageMsg2
			// 
			this.lbPageMsg2.AutoSize = true;
			this.lbPageMsg2.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg2.Location = new System.Drawing.Point(55, 85);
			this.lbPageMsg2.Name = (string)StringTable.DecodeText257();
			this.lbPageMsg2.Size = new System.Drawing.Size(19, 16);
			this.lbPageMsg2.TabIndex = 3;
			this.lbPageMsg2.Text = (string)StringTable.DecodeText056();
			// 
			// lbPageMsg3
			// 
			this.lbPageMsg3.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg3.Location = new System.Drawing.Point(45, 23);
			this.lbPageMsg3.Name = (string)StringTable.DecodeText046();
			this.lbPageMsg3.Size = new System.Drawing.Size(625, 35);
			this.lbPageMsg3.TabIndex = 1;
			this.lbPageMsg3.Text = (string)StringTable.DecodeText046();
			// 
			// lbPageMsg4
			// 
			this.lbPageMsg4.AutoSize = true;
			this.lbPageMsg4.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg4.Location = new System.Drawing.Point(45, 58);
			this.lbPageMsg4.Name = (string)StringTable.DecodeText045();
			this.lbPageMsg4.Size = new System.Drawing.Size(86, 16);
			this.lbPageMsg4.TabIndex = 2;
			this.lbPageMsg4.Text = (string)StringTable.DecodeText045();
			// 
			// pictureBoxErrPlace
			// 
			this.pictureBoxErrPlace.Location = new System.Drawing.Point(220, 310);
			this.pictureBoxErrPlace.Name = (string)StringTable.DecodeText057();
			this.pictureBoxErrPlace.Size = new System.Drawing.Size(281, 69);
			this.pictureBoxErrPlace.TabIndex = 27;
			this.pictureBoxErrPlace.TabStop = false;
			this.pictureBoxErrPlace.Visible = false;
			this.pictureBoxErrPlace.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxErrPlace_Paint);
			// 
			// btnErrorInfo
			// 
			this.btnErrorInfo.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnErrorInfo.Location = new System.Drawing.Point(553, 410);
			this.btnErrorInfo.Name = (string)StringTable.DecodeText058();
			this.btnErrorInfo.Size = new System.Drawing.Size(117, 30);
			this.btnErrorInfo.TabIndex = 28;
			this.btnErrorInfo.Text = (string)StringTable.DecodeText058();
			this.btnErrorInfo.UseVisualStyleBackColor = true;
			this.btnErrorInfo.Click += new System.EventHandler(this.checkErrorInfo_Click);
			// 
			// lbPageMsg5
			// 
			this.lbPageMsg5.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg5.Location = new System.Drawing.Point(80, 257);
			this.lbPageMsg5.Name = (string)StringTable.DecodeText061();
			this.lbPageMsg5.Size = new System.Drawing.Size(603, 50);
			this.lbPageMsg5.TabIndex = 8;
			this.lbPageMsg5.Text = (string)StringTable.DecodeText061();
			// 
			// lbMsgFif
			// 
			this.lbMsgFif.AutoSize = true;
			this.lbMsgFif.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbMsgFif.Location = new System.Drawing.Point(55, 161);
			this.lbMsgFif.Name = (string)StringTable.DecodeText256();
			this.lbMsgFif.Size = new System.Drawing.Size(19, 16);
			this.lbMsgFif.TabIndex = 5;
			this.lbMsgFif.Text = (string)StringTable.DecodeText053();
			// 
			// lbListInfoId
			// 
			this.lbListInfoId.AutoSize = true;
			this.lbListInfoId.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbListInfoId.Location = new System.Drawing.Point(55, 258);
			this.lbListInfoId.Name = (string)StringTable.StringAt4432Length14();
			this.lbListInfoId.Size = new System.Drawing.Size(19, 16);
			this.lbListInfoId.TabIndex = 7;
			this.lbListInfoId.Text = (string)StringTable.DecodeText258();
			// 
			// lbBlankInfoId
			// 
			this.lbBlankInfoId.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbBlankInfoId.Location = new System.Drawing.Point(80, 161);
			this.lbBlankInfoId.Name = (string)StringTable.DecodeText049();
			this.lbBlankInfoId.Size = new System.Drawing.Size(634, 50);
			this.lbBlankInfoId.TabIndex = 6;
			this.lbBlankInfoId.Text = (string)StringTable.DecodeText049();
			// 
			// lbListMaintId
			// 
			this.lbListMaintId.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbListMaintId.ForeColor = System.Drawing.Color.Red;
			this.lbListMaintId.Location = new System.Drawing.Point(80, 428);
			this.lbListMaintId.Name = (string)StringTable.DecodeText047();
			this.lbListMaintId.Size = new System.Drawing.Size(467, 75);
			this.lbListMaintId.TabIndex = 31;
			this.lbListMaintId.Text = (string)StringTable.DecodeText047();
			this.lbListMaintId.Visible = false;
			// 
			// lbBlankMaintId
			// 
			this.lbBlankMaintId.AutoSize = true;
			this.lbBlankMaintId.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbBlankMaintId.ForeColor = System.Drawing.Color.Red;
			this.lbBlankMaintId.Location = new System.Drawing.Point(44, 391);
			this.lbBlankMaintId.Name = (string)StringTable.DecodeText048();
			this.lbBlankMaintId.Size = new System.Drawing.Size(86, 16);
			this.lbBlankMaintId.TabIndex = 29;
			this.lbBlankMaintId.Text = (string)StringTable.DecodeText048();
			this.lbBlankMaintId.Visible = false;
			// 
			// lbPageMsg7
			// 
			this.lbPageMsg7.AutoSize = true;
			this.lbPageMsg7.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg7.ForeColor = System.Drawing.Color.Red;
			this.lbPageMsg7.Location = new System.Drawing.Point(55, 428);
			this.lbPageMsg7.Name = (string)StringTable.DecodeText055();
			this.lbPageMsg7.Size = new System.Drawing.Size(19, 16);
			this.lbPageMsg7.TabIndex = 30;
			this.lbPageMsg7.Text = (string)StringTable.DecodeText056();
			this.lbPageMsg7.Visible = false;
			// 
			// lnkPowerSwitch
			// 
			this.lnkPowerSwitch.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lnkPowerSwitch.Location = new System.Drawing.Point(290, 215);
			this.lnkPowerSwitch.Name = (string)StringTable.DecodeText064();
			this.lnkPowerSwitch.Size = new System.Drawing.Size(424, 30);
			this.lnkPowerSwitch.TabIndex = 32;
			this.lnkPowerSwitch.Text = (string)StringTable.DecodeText064();
			this.lnkPowerSwitch.UseVisualStyleBackColor = true;
			this.lnkPowerSwitch.Click += new System.EventHandler(this.lnkPowerSwitch_Click);
			// 
			// WzdPanelPageReStart2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lnkPowerSwitch);
			this.Controls.Add(this.lbListMaintId);
			this.Controls.Add(this.lbBlankMaintId);
			this.Controls.Add(this.lbPageMsg7);
			this.Controls.Add(this.btnErrorInfo);
			this.Controls.Add(this.pictureBoxErrPlace);
			this.Controls.Add(this.lbPageMsg5);
			this.Controls.Add(this.lbListInfoId);
			this.Controls.Add(this.lbPageMsg4);
			this.Controls.Add(this.lbBlankInfoId);
			this.Controls.Add(this.lbMsgFif);
			this.Controls.Add(this.lbPageMsg1);
			this.Controls.Add(this.lbPageMsg2);
			this.Controls.Add(this.lbPageMsg3);
			this.Name = (string)StringTable.StringAt3732Length40();
			this.Size = new System.Drawing.Size(724, 511);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxErrPlace)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WzdPanelPageReStart2()
		{
			invalidFunction = (string)StringTable.StringAt3732Length40();
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		// テキストを更新する
		public void localizeLbPageMsg1(string textStr) {
			// Method numbers follow the caller's message order, not the label names: Msg1 goes to
			// lbPageMsg3, Msg2 to lbPageMsg4, Msg3 to lbPageMsg1, Msg4 to lbBlankInfoId, Msg6 to
			// lbBlankMaintId and Msg7 to lbListMaintId.
			lbPageMsg3.Text = textStr;	
		}
		/// <summary>
		/// Each of these setters only replaces one control's text; it does not change size or
		/// visibility, so a longer text relies on the label's designer size or AutoSize.
		/// </summary>
		public void localizeLbPageMsg2(string textStr) {
			lbPageMsg4.Text = textStr;	
		}
		public void localizeLbPageMsg3(string textStr) {
			lbPageMsg1.Text = textStr;	
		}
		public void localizeLbPageMsg4(string textStr) {
			lbBlankInfoId.Text = textStr;	
		}
		public void localizeLbPageMsg5(string textStr) {
			lbPageMsg5.Text = textStr;	
		}
		public void localizeLbPageMsg6(string textStr) {
			lbBlankMaintId.Text = textStr;	
		}
		public void localizeLbPageMsg7(string textStr) {
			lbListMaintId.Text = textStr;	
		}
		public void localizeBtnErrorInfo(string textStr) {
			btnErrorInfo.Text = textStr;
		}
		public void localizeBtnPowerSwitch(string textStr) {
			lnkPowerSwitch.Text = textStr;
		}

		// 画像表示
		public void localizeImage1(Bitmap bmp) {
			// Only the reference is kept; the paint handler reads it on each repaint.
			bmpReStart2Page1 = bmp;
		}
		public void localizeImage2(Bitmap bmp) {
			// A later call takes effect only for windows built after it, because PowerSwtinit
			// reads the field when it runs.
			bmpReStart2Page2 = bmp;
		}

		public void PowerSwtinit() {
			// Takes whatever bitmap localizeImage2 last stored, so that image must be set before
			// this runs.
			this.powerSwitch = new PowerSwitch(this.bmpReStart2Page2);
		}

		//　ユーザーインタフェースの表示設定
		public void NoteVisible(Boolean value) {
			 // The three note controls are always shown or hidden together.
			 lbListMaintId.Visible  = value;
			 lbPageMsg7.Visible = value;
			 lbBlankMaintId.Visible  = value;
		}
		/// <summary>
		/// Independent of NoteVisible; the host toggles the button and the note group separately.
		/// </summary>
		public void BtnErrorInfoVisible(Boolean value) {
			btnErrorInfo.Visible = value;
		}
		
		public void PowerSwtVisible(Boolean value) {
			this.lnkPowerSwitch.Visible = value;
		}

		// 描画処理
		private void pictureBoxErrPlace_Paint(object sender , PaintEventArgs e)
		{
			// Draws at the bitmap's own size from the top-left, so localizeImage1 must have run
			// before the picture box is shown and painted.
			e.Graphics.DrawImage(this.bmpReStart2Page1
				, 0
				, 0
				, this.bmpReStart2Page1.Width
				, this.bmpReStart2Page1.Height
			);
		}

		// エラー情報ページ閲覧
		private void checkErrorInfo_Click(object sender , EventArgs e)
		{
			string cmd = null ;
			string bmpFileName = null;
			// invalidFunction is set in the constructor and prefixes every log line written
			// through this exception.
			EllerenException wkExcep = new EllerenException( invalidFunction + (string)StringTable.DecodeText068() );
			try
			{
				// The key comes from the shared ActionInfoFirmware printer condition, so the
				// opened file follows whatever condition is current when the button is clicked.
				bmpFileName = FileResourceCtrl.Instance.GetResFileNamePath( 
					ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ErrInfopage);
				// A failure in either the path lookup or the start is caught below.
				System.Diagnostics.Process.Start( bmpFileName );
			}
			catch {
				// bmpFileName stays null here if the path lookup itself threw.
				cmd = string.Format( (string)StringTable.StringAt9450Length78() , bmpFileName);
				wkExcep.NtLogOut( 1 , cmd);
				// Message and title come from the localized property tables rather than from this
				// control's label texts.
				MessageBox.Show( PropLocalize.propMessage.getString( (string)StringTable.DecodeText070() ) ,
								 PropLocalize.propLiteral.getString( (string)StringTable.DecodeText071() ),
								 System.Windows.Forms.MessageBoxButtons.OK ,
								 System.Windows.Forms.MessageBoxIcon.Error
				);
			}
			// This log line is written after the try block in every case, including after a
			// failure has already been logged and reported.
			cmd = string.Format((string)StringTable.StringAt438Length68() , bmpFileName);
			wkExcep.NtLogOut(1 , cmd);
		}
		// 電源スイッチ表示
		void lnkPowerSwitch_Click(object sender , EventArgs e) {
			// Closes any open window and builds a new one, so only one power-switch window exists
			// and it always shows the current image.
			if (powerSwitch != null) {
				// The old window is closed and the field cleared before PowerSwtinit assigns the
				// new one.
				powerSwitch.Close();
				powerSwitch = null;
				PowerSwtinit();
				powerSwitch.Show();
			} else {
				// First click, or the first after SWPicDigClose: no window to close.
				PowerSwtinit();
				powerSwitch.Show();
			}
		}
		
		//　画像を閉じる
		public void SWPicDigClose() {
			// Clearing the field lets the next button click build a fresh window instead of
			// reusing a closed one.
			if (powerSwitch != null) {
				// Safe to call when no window is open, because of the null check.
				powerSwitch.Close();
				powerSwitch = null;
			}
		}

	}
}
