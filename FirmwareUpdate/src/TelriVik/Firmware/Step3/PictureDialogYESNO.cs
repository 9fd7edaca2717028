/*
 * Modal firmware-update confirmation form that shows a bitmap from the caller beside a message and
 * two buttons, and returns the user's choice through DialogResult. The constructor stores the
 * bitmap, builds the controls, then replaces the title and button captions with localized strings.
 * The caller may replace the message with localizelbl1 before showing the form. The bitmap reaches
 * the PictureBox only once the form's Paint event fires. The cancel button ends the dialog with
 * Retry and the execute button ends it with No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenteLio.Localize;
using FirmwareUpdate;

namespace TelriVik.Firmware.Step3
{


    /// <summary>
    /// PictureDialogYESNODialog の概要の説明です。
    /// </summary>
    public class PictureDialogYESNO : System.Windows.Forms.Form
    {
		

		/// <summary>
		/// Image passed to the constructor; this form only holds a reference to it and never
		/// disposes it.
		/// </summary>
		Bitmap		bmpApp1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox imageShow;
        private System.Windows.Forms.Button buttonGuide;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonExec;



        /// <summary>
        /// PictureDialogYESNO コンストラクタ
        /// </summary>
        public PictureDialogYESNO(Bitmap	bmpPowerSwitch)
        {
			bmpApp1 = bmpPowerSwitch;

            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
			// Runs after InitializeComponent, so it overrides the CenterParent position set there;
			// with Manual the form opens at its Location, which nothing in this class sets.
			this.StartPosition = FormStartPosition.Manual;

            //ローカリーズ文字列の表示
            this.Text								= PropLocalize.propLiteral.getString(STR_CONST.STR_FIRMUPDATE);
            //　変更点： 「後で」➔「キャンセル」
            this.buttonGuide.Text = PropLocalize.propLiteral.getString(STR_CONST.STR_SOFTWAREDOWNLOADCANCEL);
            this.buttonExec.Text					= PropLocalize.propLiteral.getString(STR_CONST.STR_FRMDLGPICYN_EXEC);
        }

        
        /// <summary>
        /// Replaces the default message that InitializeComponent loads from StringTable, so call it
        /// after construction and before the dialog is shown.
        /// </summary>
        public void localizelbl1(string lbl)
        {
            this.label1.Text = lbl;
        }
        //--------------------------------------------------------------
        /// <summary>
        /// 「後で」ボタンクリック(キャンセル）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGuide_Click(object sender, System.EventArgs e)
        {
			//Closeするだけ
			DialogResult = DialogResult.Retry;
			// Cancelling reports DialogResult.Retry, not Cancel, so callers must test for Retry to
			// detect it.
			this.Close();
				
        }
        //--------------------------------------------------------------
        /// <summary>
        /// PictureBox Paint 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShow_Paint(object sender, PaintEventArgs e)
        {           
			// This handler is wired to the form's Paint event, not the PictureBox's, so the image
			// is set on the first paint of the form and again on every repaint.
			this.imageShow.Image	= bmpApp1;

        }
        //--------------------------------------------------------------
        /// <summary>
        /// 「設定変更」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExec_Click(object sender, System.EventArgs e)
        {
			// Going ahead with the change reports DialogResult.No, so callers must treat No as the
			// answer to proceed.
			DialogResult = DialogResult.No;
			//Closeするだけ
			this.Close();
			
        }
        //--------------------------------------------------------------
        /// <summary>
        /// フォーム Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, System.EventArgs e)
        {
        }
        //--------------------------------------------------------------


        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit dispose releases components; bmpApp1 is left to whoever supplied
            // it.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureDialogYESNO));
            this.imageShow = new System.Windows.Forms.PictureBox();
            this.buttonGuide = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonExec = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imageShow)).BeginInit();
            this.SuspendLayout();
            // 
            // imageShow
            // 
            this.imageShow.Location = new System.Drawing.Point(400, 12);
            this.imageShow.Name = "imageShow";
            this.imageShow.Size = new System.Drawing.Size(192, 165);
            this.imageShow.TabIndex = 0;
            this.imageShow.TabStop = false;
            // 
            // buttonGuide
            // 
            this.buttonGuide.Location = new System.Drawing.Point(193, 196);
            this.buttonGuide.Name = "buttonGuide";
            this.buttonGuide.Size = new System.Drawing.Size(75, 23);
            this.buttonGuide.TabIndex = 1;
            this.buttonGuide.Text = "buttonGuide";
            this.buttonGuide.UseVisualStyleBackColor = true;
            this.buttonGuide.Click += new System.EventHandler(this.buttonGuide_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(29, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(365, 142);
            this.label1.TabIndex = 2;
            this.label1.Text = (string)StringTable.GetText52();
            // 
            // buttonExec
            // 
            this.buttonExec.Location = new System.Drawing.Point(324, 196);
            this.buttonExec.Name = "buttonExec";
            this.buttonExec.Size = new System.Drawing.Size(75, 23);
            this.buttonExec.TabIndex = 3;
            this.buttonExec.Text = "buttonExec";
            this.buttonExec.UseVisualStyleBackColor = true;
            this.buttonExec.Click += new System.EventHandler(this.buttonExec_Click);
            // 
            // PictureDialogYESNO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(619, 231);
            this.Controls.Add(this.buttonExec);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonGuide);
            this.Controls.Add(this.imageShow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PictureDialogYESNO";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ファームウェア更新";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.imageShow_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.imageShow)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
