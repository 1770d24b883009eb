namespace ObtaTor
{
    partial class Form_Main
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBox_Port = new System.Windows.Forms.ComboBox();
            this.button_Connect = new System.Windows.Forms.Button();
            this.listBox_Log = new System.Windows.Forms.ListBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tSSL_Version = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tSSL_DataBlock = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tSSL_FPVALBlock = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBox_LogDirectory = new System.Windows.Forms.TextBox();
            this.button_LogFile = new System.Windows.Forms.Button();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.button_Resume = new System.Windows.Forms.Button();
            this.saveFileDialog_Log = new System.Windows.Forms.SaveFileDialog();
            this.timerUI = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_A_Enabled = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_A_Disabled = new System.Windows.Forms.ToolStripMenuItem();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.btnNote = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSteer = new System.Windows.Forms.CheckBox();
            this.chkmsgOFF = new System.Windows.Forms.CheckBox();
            this.openFileDialog_bin = new System.Windows.Forms.OpenFileDialog();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel_DebugMessages = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox_dBASE = new System.Windows.Forms.CheckBox();
            this.checkBox_dFSTEER = new System.Windows.Forms.CheckBox();
            this.checkBox_dJD = new System.Windows.Forms.CheckBox();
            this.checkBox_dMACH = new System.Windows.Forms.CheckBox();
            this.checkBox_dSTCONT = new System.Windows.Forms.CheckBox();
            this.checkBox_dTESTING = new System.Windows.Forms.CheckBox();
            this.checkBox_dFGPS = new System.Windows.Forms.CheckBox();
            this.checkBox_dISO_APP = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.VC_lbl_Steering = new System.Windows.Forms.Label();
            this.VC_num_SteerPerc = new System.Windows.Forms.NumericUpDown();
            this.VC_btn_Right = new System.Windows.Forms.Button();
            this.VC_btn_Left = new System.Windows.Forms.Button();
            this.VC_btn_Enable = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btn_BTUpdater_Send = new System.Windows.Forms.Button();
            this.Textbox_BTUpdate_Filename = new System.Windows.Forms.TextBox();
            this.Textbox_BTUpdate_OpenFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_BTUpdater_OpenFile = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label_DeadbandStageCounter = new System.Windows.Forms.Label();
            this.label_DeadBandStage = new System.Windows.Forms.Label();
            this.button_DeadbandCalibration = new System.Windows.Forms.Button();
            this.label_DeadbandRight = new System.Windows.Forms.Label();
            this.textBox_DeadbandRight = new System.Windows.Forms.TextBox();
            this.textBox_DeadbandLeft = new System.Windows.Forms.TextBox();
            this.tB_SV_TransducerValue = new System.Windows.Forms.TextBox();
            this.tb_SV_transducer = new System.Windows.Forms.TextBox();
            this.tb_SV_rangeSteer = new System.Windows.Forms.TextBox();
            this.tB_SV_SteerValue = new System.Windows.Forms.TextBox();
            this.tb_SV_centerSteer = new System.Windows.Forms.TextBox();
            this.tB_SV_leftSteer = new System.Windows.Forms.TextBox();
            this.tB_SV_rightSteer = new System.Windows.Forms.TextBox();
            this.label_DeadbandLeft = new System.Windows.Forms.Label();
            this.comboBox_SV_MachineType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pB_SV_TransducerBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_SV_SetTransducer = new System.Windows.Forms.Button();
            this.btn_SV_SendValues = new System.Windows.Forms.Button();
            this.pB_SV_RightBar = new System.Windows.Forms.ProgressBar();
            this.btn_SV_SetLeft = new System.Windows.Forms.Button();
            this.pB_SV_LeftBar = new System.Windows.Forms.ProgressBar();
            this.btn_SV_SetRight = new System.Windows.Forms.Button();
            this.btn_SV_SetRange = new System.Windows.Forms.Button();
            this.btn_SV_SetCenter = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.flowLayoutPanel_DebugMessages.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VC_num_SteerPerc)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Port
            // 
            this.comboBox_Port.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Port.FormattingEnabled = true;
            this.comboBox_Port.Items.AddRange(new object[] {
            "Bluetooth",
            ""});
            this.comboBox_Port.Location = new System.Drawing.Point(176, 22);
            this.comboBox_Port.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox_Port.Name = "comboBox_Port";
            this.comboBox_Port.Size = new System.Drawing.Size(215, 33);
            this.comboBox_Port.TabIndex = 0;
            // 
            // button_Connect
            // 
            this.button_Connect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Connect.Location = new System.Drawing.Point(8, 20);
            this.button_Connect.Margin = new System.Windows.Forms.Padding(2);
            this.button_Connect.Name = "button_Connect";
            this.button_Connect.Size = new System.Drawing.Size(164, 38);
            this.button_Connect.TabIndex = 1;
            this.button_Connect.Text = "Connect";
            this.button_Connect.UseVisualStyleBackColor = true;
            this.button_Connect.Click += new System.EventHandler(this.button_Connect_Click);
            // 
            // listBox_Log
            // 
            this.listBox_Log.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_Log.FormattingEnabled = true;
            this.listBox_Log.ItemHeight = 16;
            this.listBox_Log.Location = new System.Drawing.Point(10, 296);
            this.listBox_Log.Margin = new System.Windows.Forms.Padding(2);
            this.listBox_Log.Name = "listBox_Log";
            this.listBox_Log.Size = new System.Drawing.Size(1141, 388);
            this.listBox_Log.TabIndex = 2;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSSL_Version,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel1,
            this.tSSL_DataBlock,
            this.toolStripStatusLabel4,
            this.tSSL_FPVALBlock,
            this.toolStripStatusLabel6});
            this.statusStrip1.Location = new System.Drawing.Point(0, 696);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1158, 28);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tSSL_Version
            // 
            this.tSSL_Version.Name = "tSSL_Version";
            this.tSSL_Version.Size = new System.Drawing.Size(0, 0);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(15, 23);
            this.toolStripStatusLabel3.Spring = true;
            this.toolStripStatusLabel3.Text = " ";
            this.toolStripStatusLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(51, 23);
            this.toolStripStatusLabel1.Text = "DATA";
            // 
            // tSSL_DataBlock
            // 
            this.tSSL_DataBlock.BackColor = System.Drawing.Color.LightGray;
            this.tSSL_DataBlock.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tSSL_DataBlock.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tSSL_DataBlock.Font = new System.Drawing.Font("Segoe UI", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSSL_DataBlock.Name = "tSSL_DataBlock";
            this.tSSL_DataBlock.Size = new System.Drawing.Size(21, 23);
            this.tSSL_DataBlock.Text = "  ";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(56, 23);
            this.toolStripStatusLabel4.Text = "STEER";
            // 
            // tSSL_FPVALBlock
            // 
            this.tSSL_FPVALBlock.BackColor = System.Drawing.Color.LightGray;
            this.tSSL_FPVALBlock.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tSSL_FPVALBlock.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tSSL_FPVALBlock.Font = new System.Drawing.Font("Segoe UI", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSSL_FPVALBlock.Name = "tSSL_FPVALBlock";
            this.tSSL_FPVALBlock.Size = new System.Drawing.Size(21, 23);
            this.tSSL_FPVALBlock.Text = "  ";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(20, 23);
            this.toolStripStatusLabel6.Text = "  ";
            // 
            // textBox_LogDirectory
            // 
            this.textBox_LogDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_LogDirectory.Location = new System.Drawing.Point(8, 75);
            this.textBox_LogDirectory.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_LogDirectory.Name = "textBox_LogDirectory";
            this.textBox_LogDirectory.Size = new System.Drawing.Size(256, 27);
            this.textBox_LogDirectory.TabIndex = 4;
            // 
            // button_LogFile
            // 
            this.button_LogFile.Location = new System.Drawing.Point(270, 71);
            this.button_LogFile.Margin = new System.Windows.Forms.Padding(2);
            this.button_LogFile.Name = "button_LogFile";
            this.button_LogFile.Size = new System.Drawing.Size(122, 35);
            this.button_LogFile.TabIndex = 5;
            this.button_LogFile.Text = "Log to File";
            this.button_LogFile.UseVisualStyleBackColor = true;
            this.button_LogFile.Click += new System.EventHandler(this.button_LogFile_Click);
            // 
            // button_Start
            // 
            this.button_Start.Enabled = false;
            this.button_Start.Location = new System.Drawing.Point(6, 156);
            this.button_Start.Margin = new System.Windows.Forms.Padding(2);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(122, 35);
            this.button_Start.TabIndex = 6;
            this.button_Start.Text = "Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Enabled = false;
            this.button_Stop.Location = new System.Drawing.Point(138, 156);
            this.button_Stop.Margin = new System.Windows.Forms.Padding(2);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(122, 35);
            this.button_Stop.TabIndex = 7;
            this.button_Stop.Text = "Stop";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Resume
            // 
            this.button_Resume.Enabled = false;
            this.button_Resume.Location = new System.Drawing.Point(269, 156);
            this.button_Resume.Margin = new System.Windows.Forms.Padding(2);
            this.button_Resume.Name = "button_Resume";
            this.button_Resume.Size = new System.Drawing.Size(122, 35);
            this.button_Resume.TabIndex = 8;
            this.button_Resume.Text = "Resume";
            this.button_Resume.UseVisualStyleBackColor = true;
            this.button_Resume.Click += new System.EventHandler(this.button_Resume_Click);
            // 
            // timerUI
            // 
            this.timerUI.Enabled = true;
            this.timerUI.Interval = 500;
            this.timerUI.Tick += new System.EventHandler(this.timerUI_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.menuStrip1.Size = new System.Drawing.Size(1158, 26);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(73, 24);
            this.toolStripMenuItem1.Text = "Options";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_A_Enabled,
            this.tSMI_A_Disabled});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(150, 26);
            this.toolStripMenuItem2.Text = "Advanced";
            // 
            // tSMI_A_Enabled
            // 
            this.tSMI_A_Enabled.Name = "tSMI_A_Enabled";
            this.tSMI_A_Enabled.Size = new System.Drawing.Size(143, 26);
            this.tSMI_A_Enabled.Text = "Enabled";
            this.tSMI_A_Enabled.Click += new System.EventHandler(this.tSMI_A_Enabled_Click);
            // 
            // tSMI_A_Disabled
            // 
            this.tSMI_A_Disabled.Checked = true;
            this.tSMI_A_Disabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tSMI_A_Disabled.Name = "tSMI_A_Disabled";
            this.tSMI_A_Disabled.Size = new System.Drawing.Size(143, 26);
            this.tSMI_A_Disabled.Text = "Disabled";
            this.tSMI_A_Disabled.Click += new System.EventHandler(this.tSMI_A_Disabled_Click);
            // 
            // txtNote
            // 
            this.txtNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNote.Location = new System.Drawing.Point(8, 116);
            this.txtNote.Margin = new System.Windows.Forms.Padding(2);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(256, 27);
            this.txtNote.TabIndex = 11;
            // 
            // btnNote
            // 
            this.btnNote.Enabled = false;
            this.btnNote.Location = new System.Drawing.Point(270, 110);
            this.btnNote.Margin = new System.Windows.Forms.Padding(2);
            this.btnNote.Name = "btnNote";
            this.btnNote.Size = new System.Drawing.Size(122, 35);
            this.btnNote.TabIndex = 12;
            this.btnNote.Text = "Add note";
            this.btnNote.UseVisualStyleBackColor = true;
            this.btnNote.Click += new System.EventHandler(this.btnNote_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkSteer);
            this.groupBox2.Controls.Add(this.chkmsgOFF);
            this.groupBox2.Controls.Add(this.txtNote);
            this.groupBox2.Controls.Add(this.button_Start);
            this.groupBox2.Controls.Add(this.button_Stop);
            this.groupBox2.Controls.Add(this.button_Resume);
            this.groupBox2.Controls.Add(this.button_Connect);
            this.groupBox2.Controls.Add(this.btnNote);
            this.groupBox2.Controls.Add(this.comboBox_Port);
            this.groupBox2.Controls.Add(this.button_LogFile);
            this.groupBox2.Controls.Add(this.textBox_LogDirectory);
            this.groupBox2.Location = new System.Drawing.Point(10, 40);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(400, 250);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Logging";
            // 
            // chkSteer
            // 
            this.chkSteer.AutoSize = true;
            this.chkSteer.Location = new System.Drawing.Point(156, 201);
            this.chkSteer.Margin = new System.Windows.Forms.Padding(4);
            this.chkSteer.Name = "chkSteer";
            this.chkSteer.Size = new System.Drawing.Size(125, 21);
            this.chkSteer.TabIndex = 14;
            this.chkSteer.Text = "Add Steer data";
            this.chkSteer.UseVisualStyleBackColor = true;
            this.chkSteer.CheckedChanged += new System.EventHandler(this.chkSteer_CheckedChanged);
            // 
            // chkmsgOFF
            // 
            this.chkmsgOFF.AutoSize = true;
            this.chkmsgOFF.Location = new System.Drawing.Point(5, 201);
            this.chkmsgOFF.Margin = new System.Windows.Forms.Padding(4);
            this.chkmsgOFF.Name = "chkmsgOFF";
            this.chkmsgOFF.Size = new System.Drawing.Size(125, 21);
            this.chkmsgOFF.TabIndex = 13;
            this.chkmsgOFF.Text = "Messages OFF";
            this.chkmsgOFF.UseVisualStyleBackColor = true;
            // 
            // openFileDialog_bin
            // 
            this.openFileDialog_bin.Filter = "BIN files (*.bin)|*.bin";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.flowLayoutPanel_DebugMessages);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(729, 221);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Debug Messages";
            // 
            // flowLayoutPanel_DebugMessages
            // 
            this.flowLayoutPanel_DebugMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel_DebugMessages.AutoSize = true;
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dBASE);
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dFSTEER);
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dJD);
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dMACH);
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dSTCONT);
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dTESTING);
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dFGPS);
            this.flowLayoutPanel_DebugMessages.Controls.Add(this.checkBox_dISO_APP);
            this.flowLayoutPanel_DebugMessages.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_DebugMessages.Location = new System.Drawing.Point(2, 2);
            this.flowLayoutPanel_DebugMessages.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel_DebugMessages.Name = "flowLayoutPanel_DebugMessages";
            this.flowLayoutPanel_DebugMessages.Size = new System.Drawing.Size(1150, 216);
            this.flowLayoutPanel_DebugMessages.TabIndex = 15;
            // 
            // checkBox_dBASE
            // 
            this.checkBox_dBASE.AutoSize = true;
            this.checkBox_dBASE.Location = new System.Drawing.Point(3, 3);
            this.checkBox_dBASE.Name = "checkBox_dBASE";
            this.checkBox_dBASE.Size = new System.Drawing.Size(74, 21);
            this.checkBox_dBASE.TabIndex = 0;
            this.checkBox_dBASE.Text = "dBASE";
            this.checkBox_dBASE.UseVisualStyleBackColor = true;
            // 
            // checkBox_dFSTEER
            // 
            this.checkBox_dFSTEER.AutoSize = true;
            this.checkBox_dFSTEER.Location = new System.Drawing.Point(3, 30);
            this.checkBox_dFSTEER.Name = "checkBox_dFSTEER";
            this.checkBox_dFSTEER.Size = new System.Drawing.Size(92, 21);
            this.checkBox_dFSTEER.TabIndex = 1;
            this.checkBox_dFSTEER.Text = "dFSTEER";
            this.checkBox_dFSTEER.UseVisualStyleBackColor = true;
            // 
            // checkBox_dJD
            // 
            this.checkBox_dJD.AutoSize = true;
            this.checkBox_dJD.Location = new System.Drawing.Point(3, 57);
            this.checkBox_dJD.Name = "checkBox_dJD";
            this.checkBox_dJD.Size = new System.Drawing.Size(55, 21);
            this.checkBox_dJD.TabIndex = 2;
            this.checkBox_dJD.Text = "dJD";
            this.checkBox_dJD.UseVisualStyleBackColor = true;
            // 
            // checkBox_dMACH
            // 
            this.checkBox_dMACH.AutoSize = true;
            this.checkBox_dMACH.Location = new System.Drawing.Point(3, 84);
            this.checkBox_dMACH.Name = "checkBox_dMACH";
            this.checkBox_dMACH.Size = new System.Drawing.Size(77, 21);
            this.checkBox_dMACH.TabIndex = 3;
            this.checkBox_dMACH.Text = "dMACH";
            this.checkBox_dMACH.UseVisualStyleBackColor = true;
            // 
            // checkBox_dSTCONT
            // 
            this.checkBox_dSTCONT.AutoSize = true;
            this.checkBox_dSTCONT.Location = new System.Drawing.Point(3, 111);
            this.checkBox_dSTCONT.Name = "checkBox_dSTCONT";
            this.checkBox_dSTCONT.Size = new System.Drawing.Size(95, 21);
            this.checkBox_dSTCONT.TabIndex = 4;
            this.checkBox_dSTCONT.Text = "dSTCONT";
            this.checkBox_dSTCONT.UseVisualStyleBackColor = true;
            // 
            // checkBox_dTESTING
            // 
            this.checkBox_dTESTING.AutoSize = true;
            this.checkBox_dTESTING.Location = new System.Drawing.Point(3, 138);
            this.checkBox_dTESTING.Name = "checkBox_dTESTING";
            this.checkBox_dTESTING.Size = new System.Drawing.Size(98, 21);
            this.checkBox_dTESTING.TabIndex = 5;
            this.checkBox_dTESTING.Text = "dTESTING";
            this.checkBox_dTESTING.UseVisualStyleBackColor = true;
            // 
            // checkBox_dFGPS
            // 
            this.checkBox_dFGPS.AutoSize = true;
            this.checkBox_dFGPS.Location = new System.Drawing.Point(3, 165);
            this.checkBox_dFGPS.Name = "checkBox_dFGPS";
            this.checkBox_dFGPS.Size = new System.Drawing.Size(75, 21);
            this.checkBox_dFGPS.TabIndex = 6;
            this.checkBox_dFGPS.Text = "dFGPS";
            this.checkBox_dFGPS.UseVisualStyleBackColor = true;
            // 
            // checkBox_dISO_APP
            // 
            this.checkBox_dISO_APP.AutoSize = true;
            this.checkBox_dISO_APP.Location = new System.Drawing.Point(3, 192);
            this.checkBox_dISO_APP.Name = "checkBox_dISO_APP";
            this.checkBox_dISO_APP.Size = new System.Drawing.Size(96, 21);
            this.checkBox_dISO_APP.TabIndex = 7;
            this.checkBox_dISO_APP.Text = "dISO_APP";
            this.checkBox_dISO_APP.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.VC_lbl_Steering);
            this.tabPage3.Controls.Add(this.VC_num_SteerPerc);
            this.tabPage3.Controls.Add(this.VC_btn_Right);
            this.tabPage3.Controls.Add(this.VC_btn_Left);
            this.tabPage3.Controls.Add(this.VC_btn_Enable);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(2);
            this.tabPage3.Size = new System.Drawing.Size(729, 221);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Valve Control";
            // 
            // VC_lbl_Steering
            // 
            this.VC_lbl_Steering.AutoSize = true;
            this.VC_lbl_Steering.Enabled = false;
            this.VC_lbl_Steering.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.14286F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VC_lbl_Steering.Location = new System.Drawing.Point(160, 34);
            this.VC_lbl_Steering.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.VC_lbl_Steering.Name = "VC_lbl_Steering";
            this.VC_lbl_Steering.Size = new System.Drawing.Size(132, 29);
            this.VC_lbl_Steering.TabIndex = 5;
            this.VC_lbl_Steering.Text = "Steering %";
            // 
            // VC_num_SteerPerc
            // 
            this.VC_num_SteerPerc.Enabled = false;
            this.VC_num_SteerPerc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VC_num_SteerPerc.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.VC_num_SteerPerc.Location = new System.Drawing.Point(314, 36);
            this.VC_num_SteerPerc.Margin = new System.Windows.Forms.Padding(2);
            this.VC_num_SteerPerc.Name = "VC_num_SteerPerc";
            this.VC_num_SteerPerc.Size = new System.Drawing.Size(86, 30);
            this.VC_num_SteerPerc.TabIndex = 4;
            this.VC_num_SteerPerc.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.VC_num_SteerPerc.ValueChanged += new System.EventHandler(this.VC_num_SteerPerc_ValueChanged);
            // 
            // VC_btn_Right
            // 
            this.VC_btn_Right.Enabled = false;
            this.VC_btn_Right.Location = new System.Drawing.Point(343, 104);
            this.VC_btn_Right.Margin = new System.Windows.Forms.Padding(2);
            this.VC_btn_Right.Name = "VC_btn_Right";
            this.VC_btn_Right.Size = new System.Drawing.Size(200, 113);
            this.VC_btn_Right.TabIndex = 2;
            this.VC_btn_Right.Text = "RIGHT";
            this.VC_btn_Right.UseVisualStyleBackColor = true;
            this.VC_btn_Right.Click += new System.EventHandler(this.VC_btn_Right_Click);
            // 
            // VC_btn_Left
            // 
            this.VC_btn_Left.Enabled = false;
            this.VC_btn_Left.Location = new System.Drawing.Point(139, 104);
            this.VC_btn_Left.Margin = new System.Windows.Forms.Padding(2);
            this.VC_btn_Left.Name = "VC_btn_Left";
            this.VC_btn_Left.Size = new System.Drawing.Size(200, 113);
            this.VC_btn_Left.TabIndex = 1;
            this.VC_btn_Left.Text = "LEFT";
            this.VC_btn_Left.UseVisualStyleBackColor = true;
            this.VC_btn_Left.Click += new System.EventHandler(this.VC_btn_Left_Click);
            // 
            // VC_btn_Enable
            // 
            this.VC_btn_Enable.Location = new System.Drawing.Point(4, 4);
            this.VC_btn_Enable.Margin = new System.Windows.Forms.Padding(2);
            this.VC_btn_Enable.Name = "VC_btn_Enable";
            this.VC_btn_Enable.Size = new System.Drawing.Size(131, 213);
            this.VC_btn_Enable.TabIndex = 0;
            this.VC_btn_Enable.Text = "Enable";
            this.VC_btn_Enable.UseVisualStyleBackColor = true;
            this.VC_btn_Enable.Click += new System.EventHandler(this.VC_btn_Enable_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.progressBar1);
            this.tabPage2.Controls.Add(this.btn_BTUpdater_Send);
            this.tabPage2.Controls.Add(this.Textbox_BTUpdate_Filename);
            this.tabPage2.Controls.Add(this.Textbox_BTUpdate_OpenFile);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.btn_BTUpdater_OpenFile);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(6, 4, 4, 4);
            this.tabPage2.Size = new System.Drawing.Size(729, 221);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "BTUpdater";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 90);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(475, 49);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 5;
            // 
            // btn_BTUpdater_Send
            // 
            this.btn_BTUpdater_Send.Enabled = false;
            this.btn_BTUpdater_Send.Location = new System.Drawing.Point(162, 142);
            this.btn_BTUpdater_Send.Margin = new System.Windows.Forms.Padding(4);
            this.btn_BTUpdater_Send.Name = "btn_BTUpdater_Send";
            this.btn_BTUpdater_Send.Size = new System.Drawing.Size(141, 35);
            this.btn_BTUpdater_Send.TabIndex = 4;
            this.btn_BTUpdater_Send.TabStop = false;
            this.btn_BTUpdater_Send.Text = "Send";
            this.btn_BTUpdater_Send.UseVisualStyleBackColor = true;
            this.btn_BTUpdater_Send.Click += new System.EventHandler(this.btn_BTUpdater_Send_Click);
            // 
            // Textbox_BTUpdate_Filename
            // 
            this.Textbox_BTUpdate_Filename.Location = new System.Drawing.Point(138, 54);
            this.Textbox_BTUpdate_Filename.Margin = new System.Windows.Forms.Padding(4);
            this.Textbox_BTUpdate_Filename.MaxLength = 8;
            this.Textbox_BTUpdate_Filename.Name = "Textbox_BTUpdate_Filename";
            this.Textbox_BTUpdate_Filename.Size = new System.Drawing.Size(346, 22);
            this.Textbox_BTUpdate_Filename.TabIndex = 3;
            this.Textbox_BTUpdate_Filename.TabStop = false;
            this.Textbox_BTUpdate_Filename.TextChanged += new System.EventHandler(this.Textbox_BTUpdate_Filename_TextChanged);
            // 
            // Textbox_BTUpdate_OpenFile
            // 
            this.Textbox_BTUpdate_OpenFile.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Textbox_BTUpdate_OpenFile.Enabled = false;
            this.Textbox_BTUpdate_OpenFile.Location = new System.Drawing.Point(138, 14);
            this.Textbox_BTUpdate_OpenFile.Margin = new System.Windows.Forms.Padding(4);
            this.Textbox_BTUpdate_OpenFile.Name = "Textbox_BTUpdate_OpenFile";
            this.Textbox_BTUpdate_OpenFile.ReadOnly = true;
            this.Textbox_BTUpdate_OpenFile.Size = new System.Drawing.Size(346, 22);
            this.Textbox_BTUpdate_OpenFile.TabIndex = 1;
            this.Textbox_BTUpdate_OpenFile.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 51);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.label1.Size = new System.Drawing.Size(116, 30);
            this.label1.TabIndex = 2;
            this.label1.Text = "Filename:";
            // 
            // btn_BTUpdater_OpenFile
            // 
            this.btn_BTUpdater_OpenFile.Location = new System.Drawing.Point(8, 8);
            this.btn_BTUpdater_OpenFile.Margin = new System.Windows.Forms.Padding(4);
            this.btn_BTUpdater_OpenFile.Name = "btn_BTUpdater_OpenFile";
            this.btn_BTUpdater_OpenFile.Size = new System.Drawing.Size(122, 35);
            this.btn_BTUpdater_OpenFile.TabIndex = 0;
            this.btn_BTUpdater_OpenFile.TabStop = false;
            this.btn_BTUpdater_OpenFile.Text = "Open File";
            this.btn_BTUpdater_OpenFile.UseVisualStyleBackColor = true;
            this.btn_BTUpdater_OpenFile.Click += new System.EventHandler(this.btn_BTUpdater_OpenFile_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage1.Controls.Add(this.label_DeadbandStageCounter);
            this.tabPage1.Controls.Add(this.label_DeadBandStage);
            this.tabPage1.Controls.Add(this.button_DeadbandCalibration);
            this.tabPage1.Controls.Add(this.label_DeadbandRight);
            this.tabPage1.Controls.Add(this.textBox_DeadbandRight);
            this.tabPage1.Controls.Add(this.textBox_DeadbandLeft);
            this.tabPage1.Controls.Add(this.tB_SV_TransducerValue);
            this.tabPage1.Controls.Add(this.tb_SV_transducer);
            this.tabPage1.Controls.Add(this.tb_SV_rangeSteer);
            this.tabPage1.Controls.Add(this.tB_SV_SteerValue);
            this.tabPage1.Controls.Add(this.tb_SV_centerSteer);
            this.tabPage1.Controls.Add(this.tB_SV_leftSteer);
            this.tabPage1.Controls.Add(this.tB_SV_rightSteer);
            this.tabPage1.Controls.Add(this.label_DeadbandLeft);
            this.tabPage1.Controls.Add(this.comboBox_SV_MachineType);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.pB_SV_TransducerBar);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.btn_SV_SetTransducer);
            this.tabPage1.Controls.Add(this.btn_SV_SendValues);
            this.tabPage1.Controls.Add(this.pB_SV_RightBar);
            this.tabPage1.Controls.Add(this.btn_SV_SetLeft);
            this.tabPage1.Controls.Add(this.pB_SV_LeftBar);
            this.tabPage1.Controls.Add(this.btn_SV_SetRight);
            this.tabPage1.Controls.Add(this.btn_SV_SetRange);
            this.tabPage1.Controls.Add(this.btn_SV_SetCenter);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(729, 221);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Steering Valve";
            // 
            // label_DeadbandStageCounter
            // 
            this.label_DeadbandStageCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_DeadbandStageCounter.Location = new System.Drawing.Point(608, 160);
            this.label_DeadbandStageCounter.Name = "label_DeadbandStageCounter";
            this.label_DeadbandStageCounter.Size = new System.Drawing.Size(113, 54);
            this.label_DeadbandStageCounter.TabIndex = 41;
            this.label_DeadbandStageCounter.Text = "0 / 3";
            this.label_DeadbandStageCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_DeadBandStage
            // 
            this.label_DeadBandStage.AutoSize = true;
            this.label_DeadBandStage.Location = new System.Drawing.Point(487, 179);
            this.label_DeadBandStage.Name = "label_DeadBandStage";
            this.label_DeadBandStage.Size = new System.Drawing.Size(119, 17);
            this.label_DeadBandStage.TabIndex = 40;
            this.label_DeadBandStage.Text = "Deadband Stage:";
            // 
            // button_DeadbandCalibration
            // 
            this.button_DeadbandCalibration.Location = new System.Drawing.Point(486, 49);
            this.button_DeadbandCalibration.Name = "button_DeadbandCalibration";
            this.button_DeadbandCalibration.Size = new System.Drawing.Size(235, 43);
            this.button_DeadbandCalibration.TabIndex = 39;
            this.button_DeadbandCalibration.Text = "Deadband Calibration";
            this.button_DeadbandCalibration.UseVisualStyleBackColor = true;
            this.button_DeadbandCalibration.Click += new System.EventHandler(this.button_DeadbandCalibration_Click);
            // 
            // label_DeadbandRight
            // 
            this.label_DeadbandRight.AutoSize = true;
            this.label_DeadbandRight.Location = new System.Drawing.Point(610, 102);
            this.label_DeadbandRight.Name = "label_DeadbandRight";
            this.label_DeadbandRight.Size = new System.Drawing.Size(111, 17);
            this.label_DeadbandRight.TabIndex = 38;
            this.label_DeadbandRight.Text = "Deadband Right";
            // 
            // textBox_DeadbandRight
            // 
            this.textBox_DeadbandRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_DeadbandRight.Location = new System.Drawing.Point(609, 128);
            this.textBox_DeadbandRight.Name = "textBox_DeadbandRight";
            this.textBox_DeadbandRight.ReadOnly = true;
            this.textBox_DeadbandRight.Size = new System.Drawing.Size(112, 32);
            this.textBox_DeadbandRight.TabIndex = 37;
            this.textBox_DeadbandRight.Text = "-";
            this.textBox_DeadbandRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_DeadbandLeft
            // 
            this.textBox_DeadbandLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_DeadbandLeft.Location = new System.Drawing.Point(486, 127);
            this.textBox_DeadbandLeft.Name = "textBox_DeadbandLeft";
            this.textBox_DeadbandLeft.ReadOnly = true;
            this.textBox_DeadbandLeft.Size = new System.Drawing.Size(112, 32);
            this.textBox_DeadbandLeft.TabIndex = 36;
            this.textBox_DeadbandLeft.Text = "-";
            this.textBox_DeadbandLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tB_SV_TransducerValue
            // 
            this.tB_SV_TransducerValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_SV_TransducerValue.Location = new System.Drawing.Point(358, 93);
            this.tB_SV_TransducerValue.Margin = new System.Windows.Forms.Padding(2);
            this.tB_SV_TransducerValue.Name = "tB_SV_TransducerValue";
            this.tB_SV_TransducerValue.ReadOnly = true;
            this.tB_SV_TransducerValue.Size = new System.Drawing.Size(124, 34);
            this.tB_SV_TransducerValue.TabIndex = 31;
            this.tB_SV_TransducerValue.Text = "0";
            this.tB_SV_TransducerValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_SV_transducer
            // 
            this.tb_SV_transducer.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_SV_transducer.Location = new System.Drawing.Point(134, 170);
            this.tb_SV_transducer.Margin = new System.Windows.Forms.Padding(2);
            this.tb_SV_transducer.Name = "tb_SV_transducer";
            this.tb_SV_transducer.ReadOnly = true;
            this.tb_SV_transducer.Size = new System.Drawing.Size(124, 34);
            this.tb_SV_transducer.TabIndex = 29;
            this.tb_SV_transducer.Text = "0";
            this.tb_SV_transducer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_SV_rangeSteer
            // 
            this.tb_SV_rangeSteer.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_SV_rangeSteer.Location = new System.Drawing.Point(134, 132);
            this.tb_SV_rangeSteer.Margin = new System.Windows.Forms.Padding(2);
            this.tb_SV_rangeSteer.Name = "tb_SV_rangeSteer";
            this.tb_SV_rangeSteer.ReadOnly = true;
            this.tb_SV_rangeSteer.Size = new System.Drawing.Size(124, 34);
            this.tb_SV_rangeSteer.TabIndex = 26;
            this.tb_SV_rangeSteer.Text = "0";
            this.tb_SV_rangeSteer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tB_SV_SteerValue
            // 
            this.tB_SV_SteerValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_SV_SteerValue.Location = new System.Drawing.Point(358, 10);
            this.tB_SV_SteerValue.Margin = new System.Windows.Forms.Padding(2);
            this.tB_SV_SteerValue.Name = "tB_SV_SteerValue";
            this.tB_SV_SteerValue.ReadOnly = true;
            this.tB_SV_SteerValue.Size = new System.Drawing.Size(124, 34);
            this.tB_SV_SteerValue.TabIndex = 15;
            this.tB_SV_SteerValue.Text = "32000";
            this.tB_SV_SteerValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_SV_centerSteer
            // 
            this.tb_SV_centerSteer.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_SV_centerSteer.Location = new System.Drawing.Point(134, 91);
            this.tb_SV_centerSteer.Margin = new System.Windows.Forms.Padding(2);
            this.tb_SV_centerSteer.Name = "tb_SV_centerSteer";
            this.tb_SV_centerSteer.ReadOnly = true;
            this.tb_SV_centerSteer.Size = new System.Drawing.Size(124, 34);
            this.tb_SV_centerSteer.TabIndex = 25;
            this.tb_SV_centerSteer.Text = "0";
            this.tb_SV_centerSteer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tB_SV_leftSteer
            // 
            this.tB_SV_leftSteer.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_SV_leftSteer.Location = new System.Drawing.Point(134, 6);
            this.tB_SV_leftSteer.Margin = new System.Windows.Forms.Padding(2);
            this.tB_SV_leftSteer.Name = "tB_SV_leftSteer";
            this.tB_SV_leftSteer.ReadOnly = true;
            this.tB_SV_leftSteer.Size = new System.Drawing.Size(124, 34);
            this.tB_SV_leftSteer.TabIndex = 13;
            this.tB_SV_leftSteer.Text = "0";
            this.tB_SV_leftSteer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tB_SV_rightSteer
            // 
            this.tB_SV_rightSteer.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tB_SV_rightSteer.Location = new System.Drawing.Point(134, 47);
            this.tB_SV_rightSteer.Margin = new System.Windows.Forms.Padding(2);
            this.tB_SV_rightSteer.Name = "tB_SV_rightSteer";
            this.tB_SV_rightSteer.ReadOnly = true;
            this.tB_SV_rightSteer.Size = new System.Drawing.Size(124, 34);
            this.tB_SV_rightSteer.TabIndex = 14;
            this.tB_SV_rightSteer.Text = "0";
            this.tB_SV_rightSteer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_DeadbandLeft
            // 
            this.label_DeadbandLeft.AutoSize = true;
            this.label_DeadbandLeft.Location = new System.Drawing.Point(487, 102);
            this.label_DeadbandLeft.Name = "label_DeadbandLeft";
            this.label_DeadbandLeft.Size = new System.Drawing.Size(102, 17);
            this.label_DeadbandLeft.TabIndex = 35;
            this.label_DeadbandLeft.Text = "Deadband Left";
            // 
            // comboBox_SV_MachineType
            // 
            this.comboBox_SV_MachineType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_SV_MachineType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_SV_MachineType.FormattingEnabled = true;
            this.comboBox_SV_MachineType.Items.AddRange(new object[] {
            ""});
            this.comboBox_SV_MachineType.Location = new System.Drawing.Point(338, 167);
            this.comboBox_SV_MachineType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox_SV_MachineType.Name = "comboBox_SV_MachineType";
            this.comboBox_SV_MachineType.Size = new System.Drawing.Size(143, 33);
            this.comboBox_SV_MachineType.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(270, 177);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 17);
            this.label4.TabIndex = 34;
            this.label4.Text = "Machine";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(271, 102);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 17);
            this.label3.TabIndex = 33;
            this.label3.Text = "Transducer";
            // 
            // pB_SV_TransducerBar
            // 
            this.pB_SV_TransducerBar.Location = new System.Drawing.Point(274, 133);
            this.pB_SV_TransducerBar.Margin = new System.Windows.Forms.Padding(2);
            this.pB_SV_TransducerBar.Maximum = 60000;
            this.pB_SV_TransducerBar.Name = "pB_SV_TransducerBar";
            this.pB_SV_TransducerBar.Size = new System.Drawing.Size(208, 27);
            this.pB_SV_TransducerBar.TabIndex = 32;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(271, 19);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Steer Angle";
            // 
            // btn_SV_SetTransducer
            // 
            this.btn_SV_SetTransducer.Location = new System.Drawing.Point(6, 170);
            this.btn_SV_SetTransducer.Margin = new System.Windows.Forms.Padding(2);
            this.btn_SV_SetTransducer.Name = "btn_SV_SetTransducer";
            this.btn_SV_SetTransducer.Size = new System.Drawing.Size(122, 35);
            this.btn_SV_SetTransducer.TabIndex = 28;
            this.btn_SV_SetTransducer.Text = "Set Transducer";
            this.btn_SV_SetTransducer.UseVisualStyleBackColor = true;
            this.btn_SV_SetTransducer.Click += new System.EventHandler(this.btn_SV_SetTransducer_Click);
            // 
            // btn_SV_SendValues
            // 
            this.btn_SV_SendValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_SV_SendValues.Location = new System.Drawing.Point(486, 10);
            this.btn_SV_SendValues.Margin = new System.Windows.Forms.Padding(2);
            this.btn_SV_SendValues.Name = "btn_SV_SendValues";
            this.btn_SV_SendValues.Size = new System.Drawing.Size(235, 34);
            this.btn_SV_SendValues.TabIndex = 27;
            this.btn_SV_SendValues.Text = "SAVE";
            this.btn_SV_SendValues.UseVisualStyleBackColor = true;
            this.btn_SV_SendValues.Click += new System.EventHandler(this.btn_SV_SendValues_Click);
            // 
            // pB_SV_RightBar
            // 
            this.pB_SV_RightBar.Location = new System.Drawing.Point(380, 49);
            this.pB_SV_RightBar.Margin = new System.Windows.Forms.Padding(2);
            this.pB_SV_RightBar.Maximum = 32128;
            this.pB_SV_RightBar.Name = "pB_SV_RightBar";
            this.pB_SV_RightBar.Size = new System.Drawing.Size(100, 35);
            this.pB_SV_RightBar.TabIndex = 17;
            // 
            // btn_SV_SetLeft
            // 
            this.btn_SV_SetLeft.Location = new System.Drawing.Point(6, 6);
            this.btn_SV_SetLeft.Margin = new System.Windows.Forms.Padding(2);
            this.btn_SV_SetLeft.Name = "btn_SV_SetLeft";
            this.btn_SV_SetLeft.Size = new System.Drawing.Size(122, 35);
            this.btn_SV_SetLeft.TabIndex = 11;
            this.btn_SV_SetLeft.Text = "Set Left";
            this.btn_SV_SetLeft.UseVisualStyleBackColor = true;
            this.btn_SV_SetLeft.Click += new System.EventHandler(this.btn_SV_SetLeft_Click);
            // 
            // pB_SV_LeftBar
            // 
            this.pB_SV_LeftBar.Location = new System.Drawing.Point(274, 49);
            this.pB_SV_LeftBar.Margin = new System.Windows.Forms.Padding(2);
            this.pB_SV_LeftBar.Maximum = 32128;
            this.pB_SV_LeftBar.Name = "pB_SV_LeftBar";
            this.pB_SV_LeftBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pB_SV_LeftBar.RightToLeftLayout = true;
            this.pB_SV_LeftBar.Size = new System.Drawing.Size(100, 35);
            this.pB_SV_LeftBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pB_SV_LeftBar.TabIndex = 16;
            // 
            // btn_SV_SetRight
            // 
            this.btn_SV_SetRight.Location = new System.Drawing.Point(6, 47);
            this.btn_SV_SetRight.Margin = new System.Windows.Forms.Padding(2);
            this.btn_SV_SetRight.Name = "btn_SV_SetRight";
            this.btn_SV_SetRight.Size = new System.Drawing.Size(122, 35);
            this.btn_SV_SetRight.TabIndex = 12;
            this.btn_SV_SetRight.Text = "Set Right";
            this.btn_SV_SetRight.UseVisualStyleBackColor = true;
            this.btn_SV_SetRight.Click += new System.EventHandler(this.btn_SV_SetRight_Click);
            // 
            // btn_SV_SetRange
            // 
            this.btn_SV_SetRange.Enabled = false;
            this.btn_SV_SetRange.Location = new System.Drawing.Point(6, 132);
            this.btn_SV_SetRange.Margin = new System.Windows.Forms.Padding(2);
            this.btn_SV_SetRange.Name = "btn_SV_SetRange";
            this.btn_SV_SetRange.Size = new System.Drawing.Size(122, 35);
            this.btn_SV_SetRange.TabIndex = 24;
            this.btn_SV_SetRange.Text = "Range";
            this.btn_SV_SetRange.UseVisualStyleBackColor = true;
            // 
            // btn_SV_SetCenter
            // 
            this.btn_SV_SetCenter.Enabled = false;
            this.btn_SV_SetCenter.Location = new System.Drawing.Point(6, 91);
            this.btn_SV_SetCenter.Margin = new System.Windows.Forms.Padding(2);
            this.btn_SV_SetCenter.Name = "btn_SV_SetCenter";
            this.btn_SV_SetCenter.Size = new System.Drawing.Size(122, 35);
            this.btn_SV_SetCenter.TabIndex = 23;
            this.btn_SV_SetCenter.Text = "Center";
            this.btn_SV_SetCenter.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(418, 40);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(737, 250);
            this.tabControl1.TabIndex = 28;
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1158, 724);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.listBox_Log);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "Form_Main";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Versatile Calibration";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.flowLayoutPanel_DebugMessages.ResumeLayout(false);
            this.flowLayoutPanel_DebugMessages.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VC_num_SteerPerc)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox comboBox_Port;
        private System.Windows.Forms.Button button_Connect;
        private System.Windows.Forms.ListBox listBox_Log;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.TextBox textBox_LogDirectory;
        private System.Windows.Forms.Button button_LogFile;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Button button_Resume;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_Log;
        private System.Windows.Forms.Timer timerUI;
        private System.Windows.Forms.ToolStripStatusLabel tSSL_DataBlock;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel tSSL_FPVALBlock;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tSMI_A_Enabled;
        private System.Windows.Forms.ToolStripMenuItem tSMI_A_Disabled;
        private System.Windows.Forms.ToolStripStatusLabel tSSL_Version;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Button btnNote;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.OpenFileDialog openFileDialog_bin;
        private System.Windows.Forms.CheckBox chkmsgOFF;
        private System.Windows.Forms.CheckBox chkSteer;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_DebugMessages;
        private System.Windows.Forms.CheckBox checkBox_dBASE;
        private System.Windows.Forms.CheckBox checkBox_dFSTEER;
        private System.Windows.Forms.CheckBox checkBox_dJD;
        private System.Windows.Forms.CheckBox checkBox_dMACH;
        private System.Windows.Forms.CheckBox checkBox_dSTCONT;
        private System.Windows.Forms.CheckBox checkBox_dTESTING;
        private System.Windows.Forms.CheckBox checkBox_dFGPS;
        private System.Windows.Forms.CheckBox checkBox_dISO_APP;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label VC_lbl_Steering;
        private System.Windows.Forms.NumericUpDown VC_num_SteerPerc;
        private System.Windows.Forms.Button VC_btn_Right;
        private System.Windows.Forms.Button VC_btn_Left;
        private System.Windows.Forms.Button VC_btn_Enable;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btn_BTUpdater_Send;
        private System.Windows.Forms.TextBox Textbox_BTUpdate_Filename;
        private System.Windows.Forms.TextBox Textbox_BTUpdate_OpenFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_BTUpdater_OpenFile;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button button_DeadbandCalibration;
        private System.Windows.Forms.Label label_DeadbandRight;
        private System.Windows.Forms.TextBox textBox_DeadbandRight;
        private System.Windows.Forms.TextBox textBox_DeadbandLeft;
        private System.Windows.Forms.TextBox tB_SV_TransducerValue;
        private System.Windows.Forms.TextBox tb_SV_transducer;
        private System.Windows.Forms.TextBox tb_SV_rangeSteer;
        private System.Windows.Forms.TextBox tB_SV_SteerValue;
        private System.Windows.Forms.TextBox tb_SV_centerSteer;
        private System.Windows.Forms.TextBox tB_SV_leftSteer;
        private System.Windows.Forms.TextBox tB_SV_rightSteer;
        private System.Windows.Forms.Label label_DeadbandLeft;
        private System.Windows.Forms.ComboBox comboBox_SV_MachineType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar pB_SV_TransducerBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_SV_SetTransducer;
        private System.Windows.Forms.Button btn_SV_SendValues;
        private System.Windows.Forms.ProgressBar pB_SV_RightBar;
        private System.Windows.Forms.Button btn_SV_SetLeft;
        private System.Windows.Forms.ProgressBar pB_SV_LeftBar;
        private System.Windows.Forms.Button btn_SV_SetRight;
        private System.Windows.Forms.Button btn_SV_SetRange;
        private System.Windows.Forms.Button btn_SV_SetCenter;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label label_DeadbandStageCounter;
        private System.Windows.Forms.Label label_DeadBandStage;
    }
}
