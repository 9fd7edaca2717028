namespace TelriVik.Firmware
{
    /// <summary>バージョン画面クラス</summary>
    partial class VersionDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 　デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// 　コード エディタで変更しないでください。
        /// </summary>
        #region Windows フォーム デザイナで生成されたコード

        private System.Windows.Forms.Label lbl_cntrl_ver_name;
        private System.Windows.Forms.Label lbl_cache_ver;

        private void InitializeComponent()
        {
            this.lbl_cntrl_ver_name = new System.Windows.Forms.Label();
            this.lbl_cache_ver = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_cntrl_ver_name
            // 
            this.lbl_cntrl_ver_name.AutoSize = true;
            this.lbl_cntrl_ver_name.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_cntrl_ver_name.Location = new System.Drawing.Point(12, 39);
            this.lbl_cntrl_ver_name.Name = "lbl_cntrl_ver_name";
            this.lbl_cntrl_ver_name.Size = new System.Drawing.Size(53, 16);
            this.lbl_cntrl_ver_name.TabIndex = 0;
            this.lbl_cntrl_ver_name.Text = "lbl_cntrl_ver_name";


            // 
            // lbl_cache_ver
            // 
            this.lbl_cache_ver.AutoSize = true;
            this.lbl_cache_ver.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_cache_ver.Location = new System.Drawing.Point(12, 69);
            this.lbl_cache_ver.Name = "lbl_cache_ver";
            this.lbl_cache_ver.Size = new System.Drawing.Size(53, 16);
            this.lbl_cache_ver.TabIndex = 1;
            this.lbl_cache_ver.Text = "lbl_cache_ver";


            //
            // VersionDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 175);
            this.Controls.Add(this.lbl_cache_ver);   //表示位置は後でFillかけないといけないので
            this.Controls.Add(this.lbl_cntrl_ver_name);   //ここで初期化しておかないといけない。
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ProductData.DLLNAME_VERSION;
            this.Text = ProductData.DLLNAME_VERSION;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
