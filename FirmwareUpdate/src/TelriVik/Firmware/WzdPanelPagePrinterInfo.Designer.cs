#pragma warning disable 1591

namespace TelriVik.Firmware
{
    partial class WzdPanelPagePrinterInfo
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼
        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbModelNoTitle = new System.Windows.Forms.Label();
            this.lbModelNo = new System.Windows.Forms.Label();
            this.lbFWVersionTitle = new System.Windows.Forms.Label();
            this.lbFWVersion = new System.Windows.Forms.Label();
            this.lbIFFWVersionTitle = new System.Windows.Forms.Label();
            this.lbIFFWVersion = new System.Windows.Forms.Label();
            this.tbxModelNo = new System.Windows.Forms.TextBox();
            this.tbxFWVersion = new System.Windows.Forms.TextBox();
            this.tbxSerialNo = new System.Windows.Forms.TextBox();
            this.lbSerialNoTitle = new System.Windows.Forms.Label();
            this.lbSerialNo = new System.Windows.Forms.Label();
            this.tbxIFFWVersion = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbModelNoTitle
            // 
            this.lbModelNoTitle.AutoSize = true;
            this.lbModelNoTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbModelNoTitle.Location = new System.Drawing.Point(39, 64);
            this.lbModelNoTitle.Name = "lbModelNoTitle";
            this.lbModelNoTitle.Size = new System.Drawing.Size(86, 16);
            this.lbModelNoTitle.TabIndex = 2;
            this.lbModelNoTitle.Text = "lbModelNoTitle";
            // 
            // lbModelNo
            // 
            this.lbModelNo.AutoSize = true;
            this.lbModelNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbModelNo.Location = new System.Drawing.Point(39, 33);
            this.lbModelNo.Name = "lbModelNo";
            this.lbModelNo.Size = new System.Drawing.Size(86, 16);
            this.lbModelNo.TabIndex = 1;
            this.lbModelNo.Text = "lbModelNo";
            // 
            // lbFWVersionTitle
            // 
            this.lbFWVersionTitle.AutoSize = true;
            this.lbFWVersionTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbFWVersionTitle.Location = new System.Drawing.Point(67, 117);
            this.lbFWVersionTitle.Name = "lbFWVersionTitle";
            this.lbFWVersionTitle.Size = new System.Drawing.Size(86, 16);
            this.lbFWVersionTitle.TabIndex = 3;
            this.lbFWVersionTitle.Text = "lbFWVersionTitle";
            // 
            // lbFWVersion
            // 
            this.lbFWVersion.AutoSize = true;
            this.lbFWVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbFWVersion.Location = new System.Drawing.Point(67, 176);
            this.lbFWVersion.Name = "lbFWVersion";
            this.lbFWVersion.Size = new System.Drawing.Size(86, 16);
            this.lbFWVersion.TabIndex = 4;
            this.lbFWVersion.Text = "lbFWVersion";
            // 
            // lbIFFWVersionTitle
            // 
            this.lbIFFWVersionTitle.AutoSize = true;
            this.lbIFFWVersionTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbIFFWVersionTitle.Location = new System.Drawing.Point(39, 257);
            this.lbIFFWVersionTitle.Name = "lbIFFWVersionTitle";
            this.lbIFFWVersionTitle.Size = new System.Drawing.Size(86, 16);
            this.lbIFFWVersionTitle.TabIndex = 5;
            this.lbIFFWVersionTitle.Text = "lbIFFWVersionTitle";
            // 
            // lbIFFWVersion
            // 
            this.lbIFFWVersion.AutoSize = true;
            this.lbIFFWVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbIFFWVersion.Location = new System.Drawing.Point(67, 319);
            this.lbIFFWVersion.Name = "lbIFFWVersion";
            this.lbIFFWVersion.Size = new System.Drawing.Size(86, 16);
            this.lbIFFWVersion.TabIndex = 6;
            this.lbIFFWVersion.Text = "lbIFFWVersion";
            // 
            // tbxModelNo
            // 
            this.tbxModelNo.Cursor = global::System.Windows.Forms.Cursors.No;
            this.tbxModelNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxModelNo.Location = new System.Drawing.Point(398, 114);
            this.tbxModelNo.Name = "tbxModelNo";
            this.tbxModelNo.ReadOnly = true;
            this.tbxModelNo.ShortcutsEnabled = false;
            this.tbxModelNo.Size = new System.Drawing.Size(238, 23);
            this.tbxModelNo.TabIndex = 8;
            this.tbxModelNo.TabStop = false;
            this.tbxModelNo.Enter += new System.EventHandler(this.tbxModelNo_Enter);
            // 
            // tbxFWVersion
            // 
            this.tbxFWVersion.Cursor = global::System.Windows.Forms.Cursors.No;
            this.tbxFWVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxFWVersion.Location = new System.Drawing.Point(398, 169);
            this.tbxFWVersion.Name = "tbxFWVersion";
            this.tbxFWVersion.ReadOnly = true;
            this.tbxFWVersion.ShortcutsEnabled = false;
            this.tbxFWVersion.Size = new System.Drawing.Size(238, 23);
            this.tbxFWVersion.TabIndex = 9;
            this.tbxFWVersion.TabStop = false;
            this.tbxFWVersion.Enter += new System.EventHandler(this.tbxFWVersion_Enter);
            // 
            // tbxSerialNo
            // 
            this.tbxSerialNo.Cursor = global::System.Windows.Forms.Cursors.No;
            this.tbxSerialNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxSerialNo.Location = new System.Drawing.Point(398, 312);
            this.tbxSerialNo.Name = "tbxSerialNo";
            this.tbxSerialNo.ReadOnly = true;
            this.tbxSerialNo.ShortcutsEnabled = false;
            this.tbxSerialNo.Size = new System.Drawing.Size(238, 23);
            this.tbxSerialNo.TabIndex = 10;
            this.tbxSerialNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxSerialNo_KeyPress);
            this.tbxSerialNo.Enter += new System.EventHandler(this.tbxSerialNo_Enter);
            // 
            // lbSerialNoTitle
            // 
            this.lbSerialNoTitle.AutoSize = true;
            this.lbSerialNoTitle.Font = new System.Drawing.Font("Arial", 12F);
            this.lbSerialNoTitle.ForeColor = System.Drawing.Color.Red;
            this.lbSerialNoTitle.Location = new System.Drawing.Point(67, 367);
            this.lbSerialNoTitle.Name = "lbSerialNoTitle";
            this.lbSerialNoTitle.Size = new System.Drawing.Size(86, 16);
            this.lbSerialNoTitle.TabIndex = 7;
            this.lbSerialNoTitle.Text = "lbSerialNoTitle";
            // 
            // lbSerialNo
            // 
            this.lbSerialNo.AutoSize = true;
            this.lbSerialNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbSerialNo.Location = new System.Drawing.Point(67, 234);
            this.lbSerialNo.Name = "lbSerialNo";
            this.lbSerialNo.Size = new System.Drawing.Size(86, 16);
            this.lbSerialNo.TabIndex = 11;
            this.lbSerialNo.Text = "lbSerialNo";
            // 
            // tbxIFFWVersion
            // 
            this.tbxIFFWVersion.Cursor = global::System.Windows.Forms.Cursors.No;
            this.tbxIFFWVersion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxIFFWVersion.Location = new System.Drawing.Point(398, 231);
            this.tbxIFFWVersion.Name = "tbxIFFWVersion";
            this.tbxIFFWVersion.ReadOnly = true;
            this.tbxIFFWVersion.ShortcutsEnabled = false;
            this.tbxIFFWVersion.Size = new System.Drawing.Size(238, 23);
            this.tbxIFFWVersion.TabIndex = 12;
            this.tbxIFFWVersion.TabStop = false;
            // 
            // WzdPanelPagePrinterInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbxIFFWVersion);
            this.Controls.Add(this.lbSerialNo);
            this.Controls.Add(this.lbSerialNoTitle);
            this.Controls.Add(this.tbxSerialNo);
            this.Controls.Add(this.tbxFWVersion);
            this.Controls.Add(this.tbxModelNo);
            this.Controls.Add(this.lbIFFWVersion);
            this.Controls.Add(this.lbIFFWVersionTitle);
            this.Controls.Add(this.lbFWVersion);
            this.Controls.Add(this.lbFWVersionTitle);
            this.Controls.Add(this.lbModelNoTitle);
            this.Controls.Add(this.lbModelNo);
            this.Name = "WzdPanelPagePrinterInfo";
            this.Size = new System.Drawing.Size(724, 511);
            this.Load += new System.EventHandler(this.WzdPanelPagePrinterInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbModelNoTitle;
        private System.Windows.Forms.Label lbModelNo;
        private System.Windows.Forms.Label lbFWVersionTitle;
        private System.Windows.Forms.Label lbFWVersion;
        private System.Windows.Forms.Label lbIFFWVersionTitle;
        private System.Windows.Forms.Label lbIFFWVersion;
        private System.Windows.Forms.TextBox tbxModelNo;
        private System.Windows.Forms.TextBox tbxFWVersion;
        private System.Windows.Forms.TextBox tbxSerialNo;
        private System.Windows.Forms.Label lbSerialNoTitle;
        private System.Windows.Forms.Label lbSerialNo;
        private System.Windows.Forms.TextBox tbxIFFWVersion;
    }
}

#pragma warning restore 1591
