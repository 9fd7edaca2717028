using System.Windows.Forms;
using System.Drawing;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class WzdPanelPageReStart4: UserControl
    {
        private Bitmap bmpRd;
        private Bitmap bmpWt;

        private PowerSwitch powerSw;

        public WzdPanelPageReStart4()
        {
            InitializeComponent();
        }

        #region "VC# Designer 自動生成コード"

        //UserControl は、コンポーネント一覧に後処理を実行するため dispose をオーバーライドします。
        protected override void Dispose(bool disposing )
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
       
        //メモ : 以下のプロシージャは、Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使用して変更できます。
        //コード エディタは使用しないでください。
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbPageMsg4;
		private System.Windows.Forms.Label lbPageMsg3;
		private System.Windows.Forms.Label lbPageMsg2;
		private System.Windows.Forms.Label lbPageMsg1;
		private System.Windows.Forms.Label lbPageMsg5;
		private System.Windows.Forms.Label lbPageMsg6;
		private System.Windows.Forms.Label lbPageMsg7;
		private System.Windows.Forms.Label lbPageMsg8;
		private System.Windows.Forms.Button btnPowerSwitch;
		
		private void InitializeComponent()
		{
            
			this.lbPageMsg4 = new System.Windows.Forms.Label();
			this.lbPageMsg3 = new System.Windows.Forms.Label();
			this.lbPageMsg2 = new System.Windows.Forms.Label();
			this.lbPageMsg1 = new System.Windows.Forms.Label();
			this.lbPageMsg5 = new System.Windows.Forms.Label();
			this.lbPageMsg6 = new System.Windows.Forms.Label();
			this.lbPageMsg7 = new System.Windows.Forms.Label();
			this.lbPageMsg8 = new System.Windows.Forms.Label();
			this.btnPowerSwitch = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//lbPageMsg4
			//
			this.lbPageMsg4.AutoSize = true;
			this.lbPageMsg4.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg4.Location = new System.Drawing.Point(61, 71);
			this.lbPageMsg4.Name = (string)StringTable.DecodeText045 ();
			this.lbPageMsg4.Size = new System.Drawing.Size(86, 16);
			this.lbPageMsg4.TabIndex = 2;
			this.lbPageMsg4.Text = (string)StringTable.DecodeText045 ();
			//
			//lbPageMsg3
			//
			this.lbPageMsg3.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg3.Location = new System.Drawing.Point(96, 182);
			this.lbPageMsg3.Name = (string)StringTable.DecodeText049 ();
			this.lbPageMsg3.Size = new System.Drawing.Size(603, 70);
			this.lbPageMsg3.TabIndex = 6;
			this.lbPageMsg3.Text = (string)StringTable.DecodeText049 ();
			//
			//lbPageMsg2
			//
			this.lbPageMsg2.AutoSize = true;
			this.lbPageMsg2.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg2.Location = new System.Drawing.Point(71, 182);
			this.lbPageMsg2.Name = (string)StringTable.DecodeText256 ();
			this.lbPageMsg2.Size = new System.Drawing.Size(19, 16);
			this.lbPageMsg2.TabIndex = 5;
			this.lbPageMsg2.Text = (string)StringTable.DecodeText053 ();
			//
			//lbPageMsg1
			//
			this.lbPageMsg1.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg1.Location = new System.Drawing.Point(96, 110);
			this.lbPageMsg1.Name = (string)StringTable.DecodeText050 ();
			this.lbPageMsg1.Size = new System.Drawing.Size(603, 72);
			this.lbPageMsg1.TabIndex = 4;
			this.lbPageMsg1.Text = (string)StringTable.DecodeText050 ();
			//
			//lbPageMsg5
			//
			this.lbPageMsg5.AutoSize = true;
			this.lbPageMsg5.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg5.Location = new System.Drawing.Point(71, 110);
			this.lbPageMsg5.Name = (string)StringTable.DecodeText257 ();
			this.lbPageMsg5.Size = new System.Drawing.Size(19, 16);
			this.lbPageMsg5.TabIndex = 3;
			this.lbPageMsg5.Text = (string)StringTable.DecodeText056 ();
			//
			//lbPageMsg6
			//
			this.lbPageMsg6.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg6.Location = new System.Drawing.Point(61, 31);
			this.lbPageMsg6.Name = (string)StringTable.DecodeText046 ();
			this.lbPageMsg6.Size = new System.Drawing.Size(638, 35);
			this.lbPageMsg6.TabIndex = 1;
			this.lbPageMsg6.Text = (string)StringTable.DecodeText046 ();
			//
			//lbPageMsg7
			//
			this.lbPageMsg7.AutoSize = true;
			this.lbPageMsg7.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg7.Location = new System.Drawing.Point(71, 259);
			this.lbPageMsg7.Name = (string)StringTable.DecodeText059 ();
			this.lbPageMsg7.Size = new System.Drawing.Size(19, 16);
			this.lbPageMsg7.TabIndex = 39;
			this.lbPageMsg7.Text = (string)StringTable.DecodeText258 ();
			//
			//lbPageMsg8
			//
			this.lbPageMsg8.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.lbPageMsg8.Location = new System.Drawing.Point(96, 259);
			this.lbPageMsg8.Name = (string)StringTable.DecodeText061 ();
			this.lbPageMsg8.Size = new System.Drawing.Size(603, 70);
			this.lbPageMsg8.TabIndex = 40;
			this.lbPageMsg8.Text = (string)StringTable.DecodeText061 ();
			//
			//btnPowerSwitch
			//
			this.btnPowerSwitch.Font = new System.Drawing.Font ((string)StringTable.DecodeText044 (), 12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,(byte)(128));
			this.btnPowerSwitch.Location = new System.Drawing.Point(288, 145);
			this.btnPowerSwitch.Name = (string)StringTable.DecodeText064 ();
			this.btnPowerSwitch.Size = new System.Drawing.Size(424, 34);
			this.btnPowerSwitch.TabIndex = 45;
			this.btnPowerSwitch.Text = (string)StringTable.DecodeText064 ();
			this.btnPowerSwitch.UseVisualStyleBackColor = true;
			this.btnPowerSwitch.Click += new System.EventHandler(this.btnPowerSwitch_Click);
			//
			//WzdPanelPage
			//
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.btnPowerSwitch);
			this.Controls.Add(this.lbPageMsg8);
			this.Controls.Add(this.lbPageMsg7);
			this.Controls.Add(this.lbPageMsg4);
			this.Controls.Add(this.lbPageMsg3);
			this.Controls.Add(this.lbPageMsg2);
			this.Controls.Add(this.lbPageMsg1);
			this.Controls.Add(this.lbPageMsg5);
			this.Controls.Add(this.lbPageMsg6);
			this.Name = (string)StringTable.DecodeText259 ();
			this.Size = new System.Drawing.Size(724, 511);
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
        #endregion

        #region localize

        public void localizeLbPageMsg1(string textStr)
        {
            lbPageMsg6.Text = textStr;
        }

        public void localizeLbPageMsg2(string textStr)
        {
            lbPageMsg4.Text = textStr;
        }

        public void localizeLbPageMsg3(string textStr)
        {
            lbPageMsg1.Text = textStr;
        }

        public void localizeLbPageMsg4(string textStr)
        {
            lbPageMsg3.Text = textStr;
        }

        public void localizeLbPageMsg5(string textStr)
        {
            lbPageMsg8.Text = textStr;
        }

        public void localizeBtnPowerSwitch(string textStr)
        {
            btnPowerSwitch.Text = textStr;
        }

        public void localizeImage1(Bitmap bmp)
        {
            bmpRd = bmp;
        }

        public void localizeImage2(Bitmap bmp)
        {
            bmpWt = bmp;
        }

        #endregion

        public void PowerSwtinit()
        {
            powerSw = new PowerSwitch(bmpWt);
        }

        public void PowerSwtVisible(bool value)
        {
            btnPowerSwitch.Visible = value;
        }

        public void SWPicDigClose()
        {
            if (powerSw != null)
            {
                powerSw.Close();
                powerSw = null;
            }
        }

        private void btnPowerSwitch_Click(object sender, System.EventArgs e)
        {
            if (powerSw != null)
            {
                powerSw.Close();
                powerSw = null;
                PowerSwtinit();
                powerSw.Show();
            }
            else
            {
                PowerSwtinit();
                powerSw.Show();
            }
        }
    }
}
