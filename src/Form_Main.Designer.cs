namespace FR_MC_OS_Updater
{
    partial class Form_Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Ethernet_groupBox = new System.Windows.Forms.GroupBox();
            this.lbl_UDP_Tx_Dealy = new System.Windows.Forms.Label();
            this.textBox_UDP_Tx_Dealy = new System.Windows.Forms.TextBox();
            this.lbl_IP = new System.Windows.Forms.Label();
            this.textBox_IP = new System.Windows.Forms.TextBox();
            this.lbl_MAC = new System.Windows.Forms.Label();
            this.textBox_MAC = new System.Windows.Forms.TextBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.File_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Open_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.Exit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Edit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Cut_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Copy_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Paste_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Operations_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Program_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Run_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Question_Mark_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.About_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Firmware_groupBox = new System.Windows.Forms.GroupBox();
            this.lbl_HEX_Info = new System.Windows.Forms.Label();
            this.bt_Browse = new System.Windows.Forms.Button();
            this.textBox_HEX_FileName = new System.Windows.Forms.TextBox();
            this.Operations_groupBox = new System.Windows.Forms.GroupBox();
            this.lbl_State = new System.Windows.Forms.Label();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.bt_Program = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Program_toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.progress_bgw = new System.ComponentModel.BackgroundWorker();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Manual_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Ethernet_groupBox.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.Firmware_groupBox.SuspendLayout();
            this.Operations_groupBox.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Ethernet_groupBox
            // 
            this.Ethernet_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Ethernet_groupBox.Controls.Add(this.lbl_UDP_Tx_Dealy);
            this.Ethernet_groupBox.Controls.Add(this.textBox_UDP_Tx_Dealy);
            this.Ethernet_groupBox.Controls.Add(this.lbl_IP);
            this.Ethernet_groupBox.Controls.Add(this.textBox_IP);
            this.Ethernet_groupBox.Controls.Add(this.lbl_MAC);
            this.Ethernet_groupBox.Controls.Add(this.textBox_MAC);
            this.Ethernet_groupBox.Location = new System.Drawing.Point(12, 27);
            this.Ethernet_groupBox.Name = "Ethernet_groupBox";
            this.Ethernet_groupBox.Size = new System.Drawing.Size(242, 124);
            this.Ethernet_groupBox.TabIndex = 0;
            this.Ethernet_groupBox.TabStop = false;
            this.Ethernet_groupBox.Text = "Ethernet Settings";
            // 
            // lbl_UDP_Tx_Dealy
            // 
            this.lbl_UDP_Tx_Dealy.AutoSize = true;
            this.lbl_UDP_Tx_Dealy.Location = new System.Drawing.Point(10, 90);
            this.lbl_UDP_Tx_Dealy.Name = "lbl_UDP_Tx_Dealy";
            this.lbl_UDP_Tx_Dealy.Size = new System.Drawing.Size(78, 13);
            this.lbl_UDP_Tx_Dealy.TabIndex = 6;
            this.lbl_UDP_Tx_Dealy.Text = "UDP Tx Delay:";
            // 
            // textBox_UDP_Tx_Dealy
            // 
            this.textBox_UDP_Tx_Dealy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_UDP_Tx_Dealy.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_UDP_Tx_Dealy.Location = new System.Drawing.Point(94, 87);
            this.textBox_UDP_Tx_Dealy.Name = "textBox_UDP_Tx_Dealy";
            this.textBox_UDP_Tx_Dealy.Size = new System.Drawing.Size(134, 20);
            this.textBox_UDP_Tx_Dealy.TabIndex = 5;
            this.textBox_UDP_Tx_Dealy.WordWrap = false;
            // 
            // lbl_IP
            // 
            this.lbl_IP.AutoSize = true;
            this.lbl_IP.Location = new System.Drawing.Point(27, 64);
            this.lbl_IP.Name = "lbl_IP";
            this.lbl_IP.Size = new System.Drawing.Size(61, 13);
            this.lbl_IP.TabIndex = 4;
            this.lbl_IP.Text = "IP Address:";
            // 
            // textBox_IP
            // 
            this.textBox_IP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_IP.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_IP.Location = new System.Drawing.Point(94, 61);
            this.textBox_IP.Name = "textBox_IP";
            this.textBox_IP.Size = new System.Drawing.Size(134, 20);
            this.textBox_IP.TabIndex = 3;
            this.textBox_IP.WordWrap = false;
            // 
            // lbl_MAC
            // 
            this.lbl_MAC.AutoSize = true;
            this.lbl_MAC.Location = new System.Drawing.Point(14, 38);
            this.lbl_MAC.Name = "lbl_MAC";
            this.lbl_MAC.Size = new System.Drawing.Size(74, 13);
            this.lbl_MAC.TabIndex = 2;
            this.lbl_MAC.Text = "MAC Address:";
            // 
            // textBox_MAC
            // 
            this.textBox_MAC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox_MAC.Location = new System.Drawing.Point(94, 35);
            this.textBox_MAC.Name = "textBox_MAC";
            this.textBox_MAC.Size = new System.Drawing.Size(134, 20);
            this.textBox_MAC.TabIndex = 2;
            this.textBox_MAC.WordWrap = false;
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.ControlText;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.File_ToolStripMenuItem,
            this.Edit_ToolStripMenuItem,
            this.Operations_ToolStripMenuItem,
            this.Question_Mark_ToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip.Size = new System.Drawing.Size(422, 24);
            this.menuStrip.TabIndex = 1;
            // 
            // File_ToolStripMenuItem
            // 
            this.File_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Open_ToolStripMenuItem,
            this.toolStripSeparator,
            this.Exit_ToolStripMenuItem});
            this.File_ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.File_ToolStripMenuItem.Name = "File_ToolStripMenuItem";
            this.File_ToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.File_ToolStripMenuItem.Text = "&File";
            // 
            // Open_ToolStripMenuItem
            // 
            this.Open_ToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.Open_ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("Open_ToolStripMenuItem.Image")));
            this.Open_ToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Open_ToolStripMenuItem.Name = "Open_ToolStripMenuItem";
            this.Open_ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.Open_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.Open_ToolStripMenuItem.Text = "&Open";
            this.Open_ToolStripMenuItem.Click += new System.EventHandler(this.open_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(137, 6);
            // 
            // Exit_ToolStripMenuItem
            // 
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            this.Exit_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.Exit_ToolStripMenuItem.Text = "&Exit";
            this.Exit_ToolStripMenuItem.Click += new System.EventHandler(this.exit_ToolStripMenuItem_Click);
            // 
            // Edit_ToolStripMenuItem
            // 
            this.Edit_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Cut_ToolStripMenuItem,
            this.Copy_ToolStripMenuItem,
            this.Paste_ToolStripMenuItem});
            this.Edit_ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Edit_ToolStripMenuItem.Name = "Edit_ToolStripMenuItem";
            this.Edit_ToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.Edit_ToolStripMenuItem.Text = "&Edit";
            // 
            // Cut_ToolStripMenuItem
            // 
            this.Cut_ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("Cut_ToolStripMenuItem.Image")));
            this.Cut_ToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Cut_ToolStripMenuItem.Name = "Cut_ToolStripMenuItem";
            this.Cut_ToolStripMenuItem.ShortcutKeyDisplayString = "CTRL+X";
            this.Cut_ToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.Cut_ToolStripMenuItem.Text = "&Cut";
            this.Cut_ToolStripMenuItem.Click += new System.EventHandler(this.Cut_ToolStripMenuItem_Click);
            // 
            // Copy_ToolStripMenuItem
            // 
            this.Copy_ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("Copy_ToolStripMenuItem.Image")));
            this.Copy_ToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Copy_ToolStripMenuItem.Name = "Copy_ToolStripMenuItem";
            this.Copy_ToolStripMenuItem.ShortcutKeyDisplayString = "CTRL+C";
            this.Copy_ToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.Copy_ToolStripMenuItem.Text = "&Copy";
            this.Copy_ToolStripMenuItem.Click += new System.EventHandler(this.Copy_ToolStripMenuItem_Click);
            // 
            // Paste_ToolStripMenuItem
            // 
            this.Paste_ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("Paste_ToolStripMenuItem.Image")));
            this.Paste_ToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Paste_ToolStripMenuItem.Name = "Paste_ToolStripMenuItem";
            this.Paste_ToolStripMenuItem.ShortcutKeyDisplayString = "CTRL+V";
            this.Paste_ToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.Paste_ToolStripMenuItem.Text = "&Paste";
            this.Paste_ToolStripMenuItem.Click += new System.EventHandler(this.Paste_ToolStripMenuItem_Click);
            // 
            // Operations_ToolStripMenuItem
            // 
            this.Operations_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Program_ToolStripMenuItem,
            this.Run_ToolStripMenuItem});
            this.Operations_ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Operations_ToolStripMenuItem.Name = "Operations_ToolStripMenuItem";
            this.Operations_ToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.Operations_ToolStripMenuItem.Text = "&Operations";
            // 
            // Program_ToolStripMenuItem
            // 
            this.Program_ToolStripMenuItem.Name = "Program_ToolStripMenuItem";
            this.Program_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.Program_ToolStripMenuItem.Text = "&Program";
            this.Program_ToolStripMenuItem.Click += new System.EventHandler(this.Program_ToolStripMenuItem_Click);
            // 
            // Run_ToolStripMenuItem
            // 
            this.Run_ToolStripMenuItem.Name = "Run_ToolStripMenuItem";
            this.Run_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.Run_ToolStripMenuItem.Text = "&Run Firmware";
            this.Run_ToolStripMenuItem.Click += new System.EventHandler(this.Run_ToolStripMenuItem_Click);
            // 
            // Question_Mark_ToolStripMenuItem
            // 
            this.Question_Mark_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Manual_MenuItem,
            this.About_ToolStripMenuItem});
            this.Question_Mark_ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Question_Mark_ToolStripMenuItem.Name = "Question_Mark_ToolStripMenuItem";
            this.Question_Mark_ToolStripMenuItem.Size = new System.Drawing.Size(24, 20);
            this.Question_Mark_ToolStripMenuItem.Text = "&?";
            // 
            // About_ToolStripMenuItem
            // 
            this.About_ToolStripMenuItem.Name = "About_ToolStripMenuItem";
            this.About_ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.About_ToolStripMenuItem.Text = "&About...";
            this.About_ToolStripMenuItem.Click += new System.EventHandler(this.About_ToolStripMenuItem_Click);
            // 
            // Firmware_groupBox
            // 
            this.Firmware_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Firmware_groupBox.Controls.Add(this.lbl_HEX_Info);
            this.Firmware_groupBox.Controls.Add(this.bt_Browse);
            this.Firmware_groupBox.Controls.Add(this.textBox_HEX_FileName);
            this.Firmware_groupBox.Location = new System.Drawing.Point(12, 157);
            this.Firmware_groupBox.Name = "Firmware_groupBox";
            this.Firmware_groupBox.Size = new System.Drawing.Size(398, 80);
            this.Firmware_groupBox.TabIndex = 2;
            this.Firmware_groupBox.TabStop = false;
            this.Firmware_groupBox.Text = "Firmware";
            // 
            // lbl_HEX_Info
            // 
            this.lbl_HEX_Info.AutoSize = true;
            this.lbl_HEX_Info.Location = new System.Drawing.Point(11, 50);
            this.lbl_HEX_Info.Name = "lbl_HEX_Info";
            this.lbl_HEX_Info.Size = new System.Drawing.Size(35, 13);
            this.lbl_HEX_Info.TabIndex = 7;
            this.lbl_HEX_Info.Text = "label1";
            // 
            // bt_Browse
            // 
            this.bt_Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Browse.Location = new System.Drawing.Point(304, 27);
            this.bt_Browse.Name = "bt_Browse";
            this.bt_Browse.Size = new System.Drawing.Size(69, 20);
            this.bt_Browse.TabIndex = 4;
            this.bt_Browse.Text = "Browse...";
            this.bt_Browse.UseVisualStyleBackColor = true;
            this.bt_Browse.Click += new System.EventHandler(this.bt_Browse_Click);
            // 
            // textBox_HEX_FileName
            // 
            this.textBox_HEX_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_HEX_FileName.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.textBox_HEX_FileName.Location = new System.Drawing.Point(14, 27);
            this.textBox_HEX_FileName.Name = "textBox_HEX_FileName";
            this.textBox_HEX_FileName.ReadOnly = true;
            this.textBox_HEX_FileName.Size = new System.Drawing.Size(269, 20);
            this.textBox_HEX_FileName.TabIndex = 3;
            this.textBox_HEX_FileName.WordWrap = false;
            // 
            // Operations_groupBox
            // 
            this.Operations_groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operations_groupBox.Controls.Add(this.lbl_State);
            this.Operations_groupBox.Controls.Add(this.lbl_Status);
            this.Operations_groupBox.Controls.Add(this.bt_Program);
            this.Operations_groupBox.Location = new System.Drawing.Point(12, 243);
            this.Operations_groupBox.Name = "Operations_groupBox";
            this.Operations_groupBox.Size = new System.Drawing.Size(398, 87);
            this.Operations_groupBox.TabIndex = 3;
            this.Operations_groupBox.TabStop = false;
            this.Operations_groupBox.Text = "Operations";
            // 
            // lbl_State
            // 
            this.lbl_State.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_State.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_State.Location = new System.Drawing.Point(192, 30);
            this.lbl_State.Name = "lbl_State";
            this.lbl_State.Size = new System.Drawing.Size(181, 54);
            this.lbl_State.TabIndex = 6;
            this.lbl_State.Text = "IDLE";
            this.lbl_State.UseMnemonic = false;
            // 
            // lbl_Status
            // 
            this.lbl_Status.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Status.Location = new System.Drawing.Point(126, 29);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(60, 20);
            this.lbl_Status.TabIndex = 5;
            this.lbl_Status.Text = "Status:";
            // 
            // bt_Program
            // 
            this.bt_Program.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bt_Program.Location = new System.Drawing.Point(13, 30);
            this.bt_Program.Name = "bt_Program";
            this.bt_Program.Size = new System.Drawing.Size(74, 25);
            this.bt_Program.TabIndex = 4;
            this.bt_Program.Text = "Program";
            this.bt_Program.UseVisualStyleBackColor = true;
            this.bt_Program.Click += new System.EventHandler(this.bt_Program_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.Program_toolStripProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 346);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(422, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // Program_toolStripProgressBar
            // 
            this.Program_toolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Program_toolStripProgressBar.Name = "Program_toolStripProgressBar";
            this.Program_toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Location = new System.Drawing.Point(274, 52);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(125, 56);
            this.pictureBox.TabIndex = 5;
            this.pictureBox.TabStop = false;
            // 
            // progress_bgw
            // 
            this.progress_bgw.WorkerReportsProgress = true;
            this.progress_bgw.WorkerSupportsCancellation = true;
            this.progress_bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.progress_bgw_DoWork);
            this.progress_bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.progress_bgw_ProgressChanged);
            this.progress_bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.progress_bgw_RunWorkerCompleted);
            // 
            // Manual_MenuItem
            // 
            this.Manual_MenuItem.Name = "Manual_MenuItem";
            this.Manual_MenuItem.Size = new System.Drawing.Size(152, 22);
            this.Manual_MenuItem.Text = "&Manual";
            this.Manual_MenuItem.Click += new System.EventHandler(this.Manual_MenuItem_Click);
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 368);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.Operations_groupBox);
            this.Controls.Add(this.Firmware_groupBox);
            this.Controls.Add(this.Ethernet_groupBox);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Main_FormClosed);
            this.Ethernet_groupBox.ResumeLayout(false);
            this.Ethernet_groupBox.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.Firmware_groupBox.ResumeLayout(false);
            this.Firmware_groupBox.PerformLayout();
            this.Operations_groupBox.ResumeLayout(false);
            this.Operations_groupBox.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox Ethernet_groupBox;
        private System.Windows.Forms.Label lbl_MAC;
        private System.Windows.Forms.TextBox textBox_MAC;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem File_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Open_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem Exit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Edit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Cut_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Copy_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Paste_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Operations_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Program_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Run_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Question_Mark_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem About_ToolStripMenuItem;
        private System.Windows.Forms.Label lbl_UDP_Tx_Dealy;
        private System.Windows.Forms.TextBox textBox_UDP_Tx_Dealy;
        private System.Windows.Forms.Label lbl_IP;
        private System.Windows.Forms.TextBox textBox_IP;
        private System.Windows.Forms.GroupBox Firmware_groupBox;
        private System.Windows.Forms.TextBox textBox_HEX_FileName;
        private System.Windows.Forms.Button bt_Browse;
        private System.Windows.Forms.GroupBox Operations_groupBox;
        private System.Windows.Forms.Label lbl_State;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.Button bt_Program;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        public System.Windows.Forms.ToolStripProgressBar Program_toolStripProgressBar;
        private System.ComponentModel.BackgroundWorker progress_bgw;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lbl_HEX_Info;
        private System.Windows.Forms.ToolStripMenuItem Manual_MenuItem;
    }
}
