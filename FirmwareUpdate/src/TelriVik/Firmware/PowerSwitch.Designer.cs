namespace TelriVik.Firmware
{
    partial class PowerSwitch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSwitch));
            this.buttonClose = new System.Windows.Forms.Button();
            this.ucPowerSwitchPicture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ucPowerSwitchPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font((string)FirmwareUpdate.StringTable.DecodeText044(), 12F);
            this.buttonClose.Location = new System.Drawing.Point(275, 609);
            this.buttonClose.Name = (string)FirmwareUpdate.StringTable.StringAt13096Length8();
            this.buttonClose.Size = new System.Drawing.Size(117, 34);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = (string)FirmwareUpdate.StringTable.StringAt13096Length8();
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ucPowerSwitchPicture
            // 
            this.ucPowerSwitchPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucPowerSwitchPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucPowerSwitchPicture.Location = new System.Drawing.Point(57, 23);
            this.ucPowerSwitchPicture.Name = (string)FirmwareUpdate.StringTable.StringAt280Length18();
            this.ucPowerSwitchPicture.Size = new System.Drawing.Size(550, 550);
            this.ucPowerSwitchPicture.TabIndex = 6;
            this.ucPowerSwitchPicture.TabStop = false;
            this.ucPowerSwitchPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.ucPowerSwitchPicture_Paint);
            // 
            // PowerSwitch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 655);
            this.Controls.Add(this.ucPowerSwitchPicture);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject((string)FirmwareUpdate.StringTable.StringAt21576Length20())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = (string)FirmwareUpdate.StringTable.StringAt21180Length22();
            this.Text = (string)FirmwareUpdate.StringTable.StringAt8290Length30();
            ((System.ComponentModel.ISupportInitialize)(this.ucPowerSwitchPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.PictureBox ucPowerSwitchPicture;
    }
}
