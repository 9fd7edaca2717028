namespace TelriVik.Firmware
{
    public partial class WzdPanelPageEnd
    {

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbx_FW_version = new System.Windows.Forms.TextBox();
            this.lb_page_msg4 = new System.Windows.Forms.Label();
            this.lb_page_msg2 = new System.Windows.Forms.Label();
            this.lb_page_msg1 = new System.Windows.Forms.Label();
            this.lb_page_msg3 = new System.Windows.Forms.Label();
            this.tbx_model_name = new System.Windows.Forms.TextBox();
            this.lb_page_msg5 = new System.Windows.Forms.Label();
            this.tbx_setting_paramPath = new System.Windows.Forms.TextBox();
            this.lb_page_msg6 = new System.Windows.Forms.Label();
            this.tbx_serialNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbx_FW_version
            // 
            this.tbx_FW_version.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbx_FW_version.Location = new System.Drawing.Point(404, 198);
            this.tbx_FW_version.Name = "tbx_FW_version";
            this.tbx_FW_version.ReadOnly = true;
            this.tbx_FW_version.Size = new System.Drawing.Size(238, 23);
            this.tbx_FW_version.TabIndex = 6;
            // 
            // lb_page_msg4
            // 
            this.lb_page_msg4.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_page_msg4.Location = new System.Drawing.Point(78, 201);
            this.lb_page_msg4.Name = "lb_page_msg4";
            this.lb_page_msg4.Size = new System.Drawing.Size(309, 50);
            this.lb_page_msg4.TabIndex = 4;
            this.lb_page_msg4.Text = "lb_page_msg4";
            // 
            // lb_page_msg2
            // 
            this.lb_page_msg2.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_page_msg2.Location = new System.Drawing.Point(39, 83);
            this.lb_page_msg2.Name = "lb_page_msg2";
            this.lb_page_msg2.Size = new System.Drawing.Size(603, 50);
            this.lb_page_msg2.TabIndex = 2;
            this.lb_page_msg2.Text = "lb_page_msg2";
            // 
            // lb_page_msg1
            // 
            this.lb_page_msg1.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_page_msg1.Location = new System.Drawing.Point(39, 33);
            this.lb_page_msg1.Name = "lb_page_msg1";
            this.lb_page_msg1.Size = new System.Drawing.Size(603, 50);
            this.lb_page_msg1.TabIndex = 1;
            this.lb_page_msg1.Text = "lb_page_msg1";
            // 
            // lb_page_msg3
            // 
            this.lb_page_msg3.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_page_msg3.Location = new System.Drawing.Point(78, 133);
            this.lb_page_msg3.Name = "lb_page_msg3";
            this.lb_page_msg3.Size = new System.Drawing.Size(309, 55);
            this.lb_page_msg3.TabIndex = 3;
            this.lb_page_msg3.Text = "lb_page_msg3";
            // 
            // tbx_model_name
            // 
            this.tbx_model_name.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbx_model_name.Location = new System.Drawing.Point(404, 130);
            this.tbx_model_name.Name = "tbx_model_name";
            this.tbx_model_name.ReadOnly = true;
            this.tbx_model_name.Size = new System.Drawing.Size(238, 23);
            this.tbx_model_name.TabIndex = 5;
            // 
            // lb_page_msg5
            // 
            this.lb_page_msg5.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_page_msg5.Location = new System.Drawing.Point(78, 345);
            this.lb_page_msg5.Name = "lb_page_msg5";
            this.lb_page_msg5.Size = new System.Drawing.Size(595, 50);
            this.lb_page_msg5.TabIndex = 7;
            this.lb_page_msg5.Text = "lb_page_msg5";
            // 
            // tbx_setting_paramPath
            // 
            this.tbx_setting_paramPath.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbx_setting_paramPath.Location = new System.Drawing.Point(139, 414);
            this.tbx_setting_paramPath.Name = "tbx_setting_paramPath";
            this.tbx_setting_paramPath.ReadOnly = true;
            this.tbx_setting_paramPath.Size = new System.Drawing.Size(559, 23);
            this.tbx_setting_paramPath.TabIndex = 8;
            // 
            // lb_page_msg6
            // 
            this.lb_page_msg6.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_page_msg6.Location = new System.Drawing.Point(78, 283);
            this.lb_page_msg6.Name = "lb_page_msg6";
            this.lb_page_msg6.Size = new System.Drawing.Size(595, 50);
            this.lb_page_msg6.TabIndex = 9;
            this.lb_page_msg6.Text = "lb_page_msg6";
            // 
            // tbx_serialNumber
            // 
            this.tbx_serialNumber.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbx_serialNumber.Location = new System.Drawing.Point(404, 280);
            this.tbx_serialNumber.Name = "tbx_serialNumber";
            this.tbx_serialNumber.ReadOnly = true;
            this.tbx_serialNumber.Size = new System.Drawing.Size(238, 23);
            this.tbx_serialNumber.TabIndex = 10;
            // 
            // WzdPanelPageEnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbx_serialNumber);
            this.Controls.Add(this.lb_page_msg6);
            this.Controls.Add(this.tbx_setting_paramPath);
            this.Controls.Add(this.lb_page_msg5);
            this.Controls.Add(this.tbx_FW_version);
            this.Controls.Add(this.tbx_model_name);
            this.Controls.Add(this.lb_page_msg4);
            this.Controls.Add(this.lb_page_msg3);
            this.Controls.Add(this.lb_page_msg2);
            this.Controls.Add(this.lb_page_msg1);
            this.Name = "WzdPanelPageEnd";
            this.Size = new System.Drawing.Size(724, 511);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        private System.Windows.Forms.TextBox tbx_model_name;
        private System.Windows.Forms.Label lb_page_msg1;
        private System.Windows.Forms.Label lb_page_msg2;
        private System.Windows.Forms.Label lb_page_msg3;
        private System.Windows.Forms.TextBox tbx_FW_version;
        private System.Windows.Forms.TextBox tbx_setting_paramPath;
        private System.Windows.Forms.Label lb_page_msg4;
        private System.Windows.Forms.TextBox tbx_serialNumber;
        private System.Windows.Forms.Label lb_page_msg5;
        private System.Windows.Forms.Label lb_page_msg6;
    }
}
