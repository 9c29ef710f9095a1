namespace WebApiCtrl
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.Grp_Install = new System.Windows.Forms.GroupBox();
            this.Lbl_Status_Install_Info = new System.Windows.Forms.Label();
            this.Btn_Uninstall = new System.Windows.Forms.Button();
            this.Btn_Install = new System.Windows.Forms.Button();
            this.Lbl_Status_Install = new System.Windows.Forms.Label();
            this.Grp_Execute = new System.Windows.Forms.GroupBox();
            this.Lbl_Status_Start_Info = new System.Windows.Forms.Label();
            this.Btn_Stop = new System.Windows.Forms.Button();
            this.Btn_Start = new System.Windows.Forms.Button();
            this.Lbl_Status_Start = new System.Windows.Forms.Label();
            this.Grp_Config = new System.Windows.Forms.GroupBox();
            this.Num_Port = new System.Windows.Forms.NumericUpDown();
            this.Lbl_ListenPort = new System.Windows.Forms.Label();
            this.Num_Port_Https = new System.Windows.Forms.NumericUpDown();
            this.Lbl_ListenPort_Https = new System.Windows.Forms.Label();
            this.Lbl_Certificate = new System.Windows.Forms.Label();
            this.Lbl_Pwd = new System.Windows.Forms.Label();
            this.Txt_Certificate = new System.Windows.Forms.TextBox();
            this.Txt_Pwd = new System.Windows.Forms.TextBox();
            this.Btn_Certificate = new System.Windows.Forms.Button();
            this.Grp_Install.SuspendLayout();
            this.Grp_Execute.SuspendLayout();
            this.Grp_Config.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Port_Https)).BeginInit();
            this.SuspendLayout();
            // 
            // Grp_Install
            // 
            this.Grp_Install.Controls.Add(this.Lbl_Status_Install_Info);
            this.Grp_Install.Controls.Add(this.Btn_Uninstall);
            this.Grp_Install.Controls.Add(this.Btn_Install);
            this.Grp_Install.Controls.Add(this.Lbl_Status_Install);
            this.Grp_Install.Location = new System.Drawing.Point(12, 12);
            this.Grp_Install.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Grp_Install.Name = "Grp_Install";
            this.Grp_Install.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Grp_Install.Size = new System.Drawing.Size(347, 154);
            this.Grp_Install.TabIndex = 0;
            this.Grp_Install.TabStop = false;
            this.Grp_Install.Text = " Installation Status ";
            // 
            // Lbl_Status_Install_Info
            // 
            this.Lbl_Status_Install_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Lbl_Status_Install_Info.Location = new System.Drawing.Point(89, 35);
            this.Lbl_Status_Install_Info.Name = "Lbl_Status_Install_Info";
            this.Lbl_Status_Install_Info.Size = new System.Drawing.Size(232, 26);
            this.Lbl_Status_Install_Info.TabIndex = 4;
            this.Lbl_Status_Install_Info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Btn_Uninstall
            // 
            this.Btn_Uninstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Uninstall.Location = new System.Drawing.Point(89, 104);
            this.Btn_Uninstall.Name = "Btn_Uninstall";
            this.Btn_Uninstall.Size = new System.Drawing.Size(224, 31);
            this.Btn_Uninstall.TabIndex = 3;
            this.Btn_Uninstall.Text = "Uninstall Service";
            this.Btn_Uninstall.UseVisualStyleBackColor = true;
            this.Btn_Uninstall.Click += new System.EventHandler(this.Btn_Uninstall_Click);
            // 
            // Btn_Install
            // 
            this.Btn_Install.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Install.Location = new System.Drawing.Point(89, 67);
            this.Btn_Install.Name = "Btn_Install";
            this.Btn_Install.Size = new System.Drawing.Size(224, 31);
            this.Btn_Install.TabIndex = 2;
            this.Btn_Install.Text = "Install Service";
            this.Btn_Install.UseVisualStyleBackColor = true;
            this.Btn_Install.Click += new System.EventHandler(this.Btn_Install_Click);
            // 
            // Lbl_Status_Install
            // 
            this.Lbl_Status_Install.AutoSize = true;
            this.Lbl_Status_Install.Location = new System.Drawing.Point(27, 38);
            this.Lbl_Status_Install.Name = "Lbl_Status_Install";
            this.Lbl_Status_Install.Size = new System.Drawing.Size(56, 20);
            this.Lbl_Status_Install.TabIndex = 0;
            this.Lbl_Status_Install.Text = "Status";
            // 
            // Grp_Execute
            // 
            this.Grp_Execute.Controls.Add(this.Lbl_Status_Start_Info);
            this.Grp_Execute.Controls.Add(this.Btn_Stop);
            this.Grp_Execute.Controls.Add(this.Btn_Start);
            this.Grp_Execute.Controls.Add(this.Lbl_Status_Start);
            this.Grp_Execute.Location = new System.Drawing.Point(370, 12);
            this.Grp_Execute.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Grp_Execute.Name = "Grp_Execute";
            this.Grp_Execute.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Grp_Execute.Size = new System.Drawing.Size(347, 154);
            this.Grp_Execute.TabIndex = 1;
            this.Grp_Execute.TabStop = false;
            this.Grp_Execute.Text = " Execution Status ";
            // 
            // Lbl_Status_Start_Info
            // 
            this.Lbl_Status_Start_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Lbl_Status_Start_Info.Location = new System.Drawing.Point(89, 35);
            this.Lbl_Status_Start_Info.Name = "Lbl_Status_Start_Info";
            this.Lbl_Status_Start_Info.Size = new System.Drawing.Size(232, 26);
            this.Lbl_Status_Start_Info.TabIndex = 5;
            this.Lbl_Status_Start_Info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Btn_Stop
            // 
            this.Btn_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Stop.Location = new System.Drawing.Point(89, 104);
            this.Btn_Stop.Name = "Btn_Stop";
            this.Btn_Stop.Size = new System.Drawing.Size(224, 31);
            this.Btn_Stop.TabIndex = 3;
            this.Btn_Stop.Text = "Stop Service";
            this.Btn_Stop.UseVisualStyleBackColor = true;
            this.Btn_Stop.Click += new System.EventHandler(this.Btn_Stop_Click);
            // 
            // Btn_Start
            // 
            this.Btn_Start.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Start.Location = new System.Drawing.Point(89, 67);
            this.Btn_Start.Name = "Btn_Start";
            this.Btn_Start.Size = new System.Drawing.Size(224, 31);
            this.Btn_Start.TabIndex = 2;
            this.Btn_Start.Text = "Start Service";
            this.Btn_Start.UseVisualStyleBackColor = true;
            this.Btn_Start.Click += new System.EventHandler(this.Btn_Start_Click);
            // 
            // Lbl_Status_Start
            // 
            this.Lbl_Status_Start.AutoSize = true;
            this.Lbl_Status_Start.Location = new System.Drawing.Point(27, 38);
            this.Lbl_Status_Start.Name = "Lbl_Status_Start";
            this.Lbl_Status_Start.Size = new System.Drawing.Size(56, 20);
            this.Lbl_Status_Start.TabIndex = 0;
            this.Lbl_Status_Start.Text = "Status";
            // 
            // Grp_Config
            // 
            this.Grp_Config.Controls.Add(this.Btn_Certificate);
            this.Grp_Config.Controls.Add(this.Txt_Pwd);
            this.Grp_Config.Controls.Add(this.Txt_Certificate);
            this.Grp_Config.Controls.Add(this.Lbl_Pwd);
            this.Grp_Config.Controls.Add(this.Lbl_Certificate);
            this.Grp_Config.Controls.Add(this.Num_Port_Https);
            this.Grp_Config.Controls.Add(this.Lbl_ListenPort_Https);
            this.Grp_Config.Controls.Add(this.Num_Port);
            this.Grp_Config.Controls.Add(this.Lbl_ListenPort);
            this.Grp_Config.Location = new System.Drawing.Point(12, 176);
            this.Grp_Config.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Grp_Config.Name = "Grp_Config";
            this.Grp_Config.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Grp_Config.Size = new System.Drawing.Size(705, 173);
            this.Grp_Config.TabIndex = 2;
            this.Grp_Config.TabStop = false;
            this.Grp_Config.Text = "Configuration";
            // 
            // Num_Port
            // 
            this.Num_Port.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Num_Port.Location = new System.Drawing.Point(131, 35);
            this.Num_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Num_Port.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.Num_Port.Name = "Num_Port";
            this.Num_Port.Size = new System.Drawing.Size(540, 26);
            this.Num_Port.TabIndex = 1;
            this.Num_Port.Value = new decimal(new int[] {
            8080,
            0,
            0,
            0});
            // 
            // Lbl_ListenPort
            // 
            this.Lbl_ListenPort.AutoSize = true;
            this.Lbl_ListenPort.Location = new System.Drawing.Point(27, 38);
            this.Lbl_ListenPort.Name = "Lbl_ListenPort";
            this.Lbl_ListenPort.Size = new System.Drawing.Size(73, 20);
            this.Lbl_ListenPort.TabIndex = 0;
            this.Lbl_ListenPort.Text = "Http Port";
            // 
            // Num_Port_Https
            // 
            this.Num_Port_Https.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Num_Port_Https.Location = new System.Drawing.Point(131, 67);
            this.Num_Port_Https.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Num_Port_Https.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.Num_Port_Https.Name = "Num_Port_Https";
            this.Num_Port_Https.Size = new System.Drawing.Size(540, 26);
            this.Num_Port_Https.TabIndex = 3;
            this.Num_Port_Https.Value = new decimal(new int[] {
            8443,
            0,
            0,
            0});
            // 
            // Lbl_ListenPort_Https
            // 
            this.Lbl_ListenPort_Https.AutoSize = true;
            this.Lbl_ListenPort_Https.Location = new System.Drawing.Point(27, 70);
            this.Lbl_ListenPort_Https.Name = "Lbl_ListenPort_Https";
            this.Lbl_ListenPort_Https.Size = new System.Drawing.Size(81, 20);
            this.Lbl_ListenPort_Https.TabIndex = 2;
            this.Lbl_ListenPort_Https.Text = "Https Port";
            // 
            // Lbl_Certificate
            // 
            this.Lbl_Certificate.AutoSize = true;
            this.Lbl_Certificate.Location = new System.Drawing.Point(27, 102);
            this.Lbl_Certificate.Name = "Lbl_Certificate";
            this.Lbl_Certificate.Size = new System.Drawing.Size(81, 20);
            this.Lbl_Certificate.TabIndex = 4;
            this.Lbl_Certificate.Text = "Certificate";
            // 
            // Lbl_Pwd
            // 
            this.Lbl_Pwd.AutoSize = true;
            this.Lbl_Pwd.Location = new System.Drawing.Point(27, 134);
            this.Lbl_Pwd.Name = "Lbl_Pwd";
            this.Lbl_Pwd.Size = new System.Drawing.Size(78, 20);
            this.Lbl_Pwd.TabIndex = 5;
            this.Lbl_Pwd.Text = "Password";
            // 
            // Txt_Certificate
            // 
            this.Txt_Certificate.BackColor = System.Drawing.SystemColors.Info;
            this.Txt_Certificate.Location = new System.Drawing.Point(131, 99);
            this.Txt_Certificate.Name = "Txt_Certificate";
            this.Txt_Certificate.ReadOnly = true;
            this.Txt_Certificate.Size = new System.Drawing.Size(492, 26);
            this.Txt_Certificate.TabIndex = 6;
            // 
            // Txt_Pwd
            // 
            this.Txt_Pwd.Location = new System.Drawing.Point(131, 131);
            this.Txt_Pwd.Name = "Txt_Pwd";
            this.Txt_Pwd.PasswordChar = '*';
            this.Txt_Pwd.Size = new System.Drawing.Size(540, 26);
            this.Txt_Pwd.TabIndex = 7;
            // 
            // Btn_Certificate
            // 
            this.Btn_Certificate.Location = new System.Drawing.Point(623, 98);
            this.Btn_Certificate.Name = "Btn_Certificate";
            this.Btn_Certificate.Size = new System.Drawing.Size(48, 27);
            this.Btn_Certificate.TabIndex = 8;
            this.Btn_Certificate.Text = "...";
            this.Btn_Certificate.UseVisualStyleBackColor = true;
            this.Btn_Certificate.Click += new System.EventHandler(this.Btn_Certificate_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 363);
            this.Controls.Add(this.Grp_Config);
            this.Controls.Add(this.Grp_Execute);
            this.Controls.Add(this.Grp_Install);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GallaRex Web Print";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Grp_Install.ResumeLayout(false);
            this.Grp_Install.PerformLayout();
            this.Grp_Execute.ResumeLayout(false);
            this.Grp_Execute.PerformLayout();
            this.Grp_Config.ResumeLayout(false);
            this.Grp_Config.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Port_Https)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox Grp_Install;
        private System.Windows.Forms.Button Btn_Uninstall;
        private System.Windows.Forms.Button Btn_Install;
        private System.Windows.Forms.Label Lbl_Status_Install;
        private System.Windows.Forms.GroupBox Grp_Execute;
        private System.Windows.Forms.Button Btn_Stop;
        private System.Windows.Forms.Button Btn_Start;
        private System.Windows.Forms.Label Lbl_Status_Start;
        private System.Windows.Forms.GroupBox Grp_Config;
        private System.Windows.Forms.NumericUpDown Num_Port;
        private System.Windows.Forms.Label Lbl_ListenPort;
        private System.Windows.Forms.Label Lbl_Status_Install_Info;
        private System.Windows.Forms.Label Lbl_Status_Start_Info;
        private System.Windows.Forms.NumericUpDown Num_Port_Https;
        private System.Windows.Forms.Label Lbl_ListenPort_Https;
        private System.Windows.Forms.Button Btn_Certificate;
        private System.Windows.Forms.TextBox Txt_Pwd;
        private System.Windows.Forms.TextBox Txt_Certificate;
        private System.Windows.Forms.Label Lbl_Pwd;
        private System.Windows.Forms.Label Lbl_Certificate;
    }
}
