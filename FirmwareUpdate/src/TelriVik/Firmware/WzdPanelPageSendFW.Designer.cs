namespace TelriVik.Firmware
{
    using FirmwareUpdate;
    using System.Drawing; 
    using System.Windows.Forms; 

    public partial class WzdPanelPageSendFW : UserControl
    { 
        private System.ComponentModel.IContainer components = null;
        private Label lbPageMsg1;
        private Label lbPageMsg2;
        private Label lbPageMsg3;
        private Label lbPageMsg4;
        private Label lbPageMsg5;
        private Label lbPageCaption2;
        private Label lbPageCaption1; 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        { 
            this.lbPageMsg1 = new Label();
            this.lbPageMsg2 = new Label();
            this.lbPageMsg3 = new Label();
            this.lbPageMsg4 = new Label();
            this.lbPageMsg5 = new Label();
            this.lbPageCaption2 = new Label();
            this.lbPageCaption1 = new Label();
            this.SuspendLayout();
             
            this.lbPageMsg1.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg1.ForeColor = System.Drawing.Color.Red;
            this.lbPageMsg1.Location = new System.Drawing.Point(75, 232);
            this.lbPageMsg1.Name = (string)StringTable.DecodeText061();
            this.lbPageMsg1.Size = new System.Drawing.Size(634, 126);
            this.lbPageMsg1.TabIndex = 7;
            this.lbPageMsg1.Text = (string)StringTable.DecodeText061(); 
             
            this.lbPageMsg2.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg2.ForeColor = System.Drawing.Color.Red;
            this.lbPageMsg2.Location = new System.Drawing.Point(75, 158);
            this.lbPageMsg2.Name = (string)StringTable.DecodeText049();
            this.lbPageMsg2.Size = new System.Drawing.Size(634, 50);
            this.lbPageMsg2.TabIndex = 5;
            this.lbPageMsg2.Text = (string)StringTable.DecodeText049(); 
             
            this.lbPageMsg3.AutoSize = true;
            this.lbPageMsg3.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg3.ForeColor = System.Drawing.Color.Red;
            this.lbPageMsg3.Location = new System.Drawing.Point(50, 232);
            this.lbPageMsg3.Name = (string)StringTable.DecodeText256();
            this.lbPageMsg3.Size = new System.Drawing.Size(19, 16);
            this.lbPageMsg3.TabIndex = 6;
            this.lbPageMsg3.Text = (string)StringTable.DecodeText053(); 
             
            this.lbPageMsg4.AutoSize = true;
            this.lbPageMsg4.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg4.ForeColor = System.Drawing.Color.Red;
            this.lbPageMsg4.Location = new System.Drawing.Point(39, 121);
            this.lbPageMsg4.Name = (string)StringTable.DecodeText050();
            this.lbPageMsg4.Size = new System.Drawing.Size(86, 16);
            this.lbPageMsg4.TabIndex = 3;
            this.lbPageMsg4.Text = (string)StringTable.DecodeText050(); 
             
            this.lbPageMsg5.AutoSize = true;
            this.lbPageMsg5.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg5.ForeColor = System.Drawing.Color.Red;
            this.lbPageMsg5.Location = new System.Drawing.Point(50, 158);
            this.lbPageMsg5.Name = (string)StringTable.DecodeText257();
            this.lbPageMsg5.Size = new System.Drawing.Size(19, 16);
            this.lbPageMsg5.TabIndex = 4;
            this.lbPageMsg5.Text = (string)StringTable.DecodeText056(); 
             
            this.lbPageCaption2.AutoSize = true;
            this.lbPageCaption2.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageCaption2.Location = new System.Drawing.Point(39, 52);
            this.lbPageCaption2.Name = (string)StringTable.DecodeText046();
            this.lbPageCaption2.Size = new System.Drawing.Size(86, 16);
            this.lbPageCaption2.TabIndex = 1;
            this.lbPageCaption2.Text = (string)StringTable.DecodeText046(); 
             
            this.lbPageCaption1.AutoSize = true;
            this.lbPageCaption1.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageCaption1.Location = new System.Drawing.Point(39, 78);
            this.lbPageCaption1.Name = (string)StringTable.DecodeText045();
            this.lbPageCaption1.Size = new System.Drawing.Size(86, 16);
            this.lbPageCaption1.TabIndex = 2;
            this.lbPageCaption1.Text = (string)StringTable.DecodeText045(); 
             
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbPageMsg1);
            this.Controls.Add(this.lbPageMsg2);
            this.Controls.Add(this.lbPageMsg3);
            this.Controls.Add(this.lbPageMsg4);
            this.Controls.Add(this.lbPageMsg5);
            this.Controls.Add(this.lbPageCaption1);
            this.Controls.Add(this.lbPageCaption2);
            this.Name = (string)StringTable.StringAt14948Length36();
            this.Size = new Size(724, 511);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
