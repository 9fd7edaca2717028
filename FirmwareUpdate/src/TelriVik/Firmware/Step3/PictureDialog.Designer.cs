namespace TelriVik.Firmware.Step3
{
    partial class PictureDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region デザイナ生成コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureDialog));
            this.OkPictureBox = new System.Windows.Forms.PictureBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.Lbl1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.OkPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // OkPictureBox
            // 
            this.OkPictureBox.Location = new System.Drawing.Point(281, 12);
            this.OkPictureBox.Name = "OkPictureBox";
            this.OkPictureBox.Size = new System.Drawing.Size(192, 165);
            this.OkPictureBox.TabIndex = 0;
            this.OkPictureBox.TabStop = false;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(233, 198);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // Lbl1
            // 
            this.Lbl1.Location = new System.Drawing.Point(29, 35);
            this.Lbl1.Name = "Lbl1";
            this.Lbl1.Size = new System.Drawing.Size(237, 142);
            this.Lbl1.TabIndex = 2;
            this.Lbl1.Text = "ipad_label";
            // 
            // PictureDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(506, 231);
            this.Controls.Add(this.Lbl1);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.OkPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureDialog_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.OkPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

        private System.Windows.Forms.PictureBox OkPictureBox;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Label Lbl1;
    }
}
