namespace 多控制卡连续加工
{
    partial class Form1
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.buttonAllLoad = new System.Windows.Forms.Button();
            this.buttonRed = new System.Windows.Forms.Button();
            this.buttonCheckMark = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.checkBoxContinue = new System.Windows.Forms.CheckBox();
            this.checkBoxFly = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckMark = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb_OneByOne = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Times = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_TotalTime = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cb_EnableMultiFile = new System.Windows.Forms.CheckBox();
            this.cb_MultiFileSigleInput = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.tb_MultiFilePath = new System.Windows.Forms.TextBox();
            this.bt_Open = new System.Windows.Forms.Button();
            this.bt_Save = new System.Windows.Forms.Button();
            this.bt_Apply = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cb_MultiStart = new System.Windows.Forms.CheckBox();
            this.cb_OutPut = new System.Windows.Forms.CheckBox();
            this.cb_AfterLoadAutoMark = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbb_OutPort = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_Delay = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbb_ReadyOut = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cb_EanbleSerial = new System.Windows.Forms.CheckBox();
            this.cb_MarkDirectly = new System.Windows.Forms.CheckBox();
            this.pan_SerialSet = new System.Windows.Forms.Panel();
            this.cb_SingleSerial = new System.Windows.Forms.CheckBox();
            this.lb_Port0 = new System.Windows.Forms.Label();
            this.cbb_Port0 = new System.Windows.Forms.ComboBox();
            this.lb_Port1 = new System.Windows.Forms.Label();
            this.cbb_Port1 = new System.Windows.Forms.ComboBox();
            this.lb_Port2 = new System.Windows.Forms.Label();
            this.cbb_Port2 = new System.Windows.Forms.ComboBox();
            this.lb_Port3 = new System.Windows.Forms.Label();
            this.cbb_Port3 = new System.Windows.Forms.ComboBox();
            this.lb_Port4 = new System.Windows.Forms.Label();
            this.cbb_Port4 = new System.Windows.Forms.ComboBox();
            this.lb_Port5 = new System.Windows.Forms.Label();
            this.cbb_Port5 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbbBaud = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbbData = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbbPaity = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbbStop = new System.Windows.Forms.ComboBox();
            this.bt_ConnectSerial = new System.Windows.Forms.Button();
            this.tb_Record = new System.Windows.Forms.TextBox();
            this.cb_EnableXAxis = new System.Windows.Forms.CheckBox();
            this.cb_EnableYAxis = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tb_XStartPos = new System.Windows.Forms.TextBox();
            this.tb_YStartPos = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_XNum = new System.Windows.Forms.TextBox();
            this.tb_YNum = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tb_XDis = new System.Windows.Forms.TextBox();
            this.tb_YDis = new System.Windows.Forms.TextBox();
            this.bt_XGoHome = new System.Windows.Forms.Button();
            this.bt_YGoHome = new System.Windows.Forms.Button();
            this.bt_AxisApply = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_XCurrentPostion = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_YCurrentPostion = new System.Windows.Forms.TextBox();
            this.bt_GoCurrentPostion = new System.Windows.Forms.Button();
            this.bt_FixCurrentPostion = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.cbb_SN = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbb_ObjectName = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tb_XCoor = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tb_YCoor = new System.Windows.Forms.TextBox();
            this.bt_CoorApply = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.tb_Dis = new System.Windows.Forms.TextBox();
            this.bt_Up = new System.Windows.Forms.Button();
            this.bt_Left = new System.Windows.Forms.Button();
            this.bt_Right = new System.Windows.Forms.Button();
            this.bt_Down = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tb_strContent = new System.Windows.Forms.TextBox();
            this.bt_ChangeText = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.tb_Inc = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tb_MaxSN = new System.Windows.Forms.TextBox();
            this.bt_ApplyContent = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cb_EnableSaveExcel = new System.Windows.Forms.CheckBox();
            this.cb_EnableRepate = new System.Windows.Forms.CheckBox();
            this.tb_SaveContentToExcel = new System.Windows.Forms.TextBox();
            this.bt_OpenExcel = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cb_EnableTxt = new System.Windows.Forms.CheckBox();
            this.tb_TxtPath0 = new System.Windows.Forms.TextBox();
            this.bt_OpenTxt0 = new System.Windows.Forms.Button();
            this.tb_TxtPath1 = new System.Windows.Forms.TextBox();
            this.bt_OpenTxt1 = new System.Windows.Forms.Button();
            this.tb_TxtPath2 = new System.Windows.Forms.TextBox();
            this.bt_OpenTxt2 = new System.Windows.Forms.Button();
            this.tb_TxtPath3 = new System.Windows.Forms.TextBox();
            this.bt_OpenTxt3 = new System.Windows.Forms.Button();
            this.tb_TxtPath4 = new System.Windows.Forms.TextBox();
            this.bt_OpenTxt4 = new System.Windows.Forms.Button();
            this.tb_TxtPath5 = new System.Windows.Forms.TextBox();
            this.bt_OpenTxt5 = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.tb_TxtLineSN = new System.Windows.Forms.TextBox();
            this.bt_TxtApply = new System.Windows.Forms.Button();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundMark = new System.ComponentModel.BackgroundWorker();
            this.backgroundStop = new System.ComponentModel.BackgroundWorker();
            this.backgroundRed = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pan_SerialSet.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(10, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(770, 580);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // buttonAllLoad
            // 
            this.buttonAllLoad.Location = new System.Drawing.Point(795, 40);
            this.buttonAllLoad.Name = "buttonAllLoad";
            this.buttonAllLoad.Size = new System.Drawing.Size(110, 30);
            this.buttonAllLoad.TabIndex = 1;
            this.buttonAllLoad.Text = "一键加载";
            this.buttonAllLoad.UseVisualStyleBackColor = true;
            this.buttonAllLoad.Click += new System.EventHandler(this.buttonAllLoad_Click);
            // 
            // buttonRed
            // 
            this.buttonRed.Location = new System.Drawing.Point(795, 80);
            this.buttonRed.Name = "buttonRed";
            this.buttonRed.Size = new System.Drawing.Size(110, 30);
            this.buttonRed.TabIndex = 2;
            this.buttonRed.Text = "红光 F3";
            this.buttonRed.UseVisualStyleBackColor = true;
            this.buttonRed.Click += new System.EventHandler(this.buttonRed_Click);
            // 
            // buttonCheckMark
            // 
            this.buttonCheckMark.Location = new System.Drawing.Point(795, 120);
            this.buttonCheckMark.Name = "buttonCheckMark";
            this.buttonCheckMark.Size = new System.Drawing.Size(110, 30);
            this.buttonCheckMark.TabIndex = 3;
            this.buttonCheckMark.Text = "标刻 F2";
            this.buttonCheckMark.UseVisualStyleBackColor = true;
            this.buttonCheckMark.Click += new System.EventHandler(this.buttonCheckMark_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(795, 160);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(110, 30);
            this.buttonStop.TabIndex = 4;
            this.buttonStop.Text = "停止 ESC";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // checkBoxContinue
            // 
            this.checkBoxContinue.Location = new System.Drawing.Point(795, 205);
            this.checkBoxContinue.Name = "checkBoxContinue";
            this.checkBoxContinue.Size = new System.Drawing.Size(110, 20);
            this.checkBoxContinue.TabIndex = 5;
            this.checkBoxContinue.Text = "连续模式";
            this.checkBoxContinue.UseVisualStyleBackColor = true;
            this.checkBoxContinue.CheckedChanged += new System.EventHandler(this.checkBoxContinue_CheckedChanged);
            // 
            // checkBoxFly
            // 
            this.checkBoxFly.Location = new System.Drawing.Point(795, 230);
            this.checkBoxFly.Name = "checkBoxFly";
            this.checkBoxFly.Size = new System.Drawing.Size(110, 20);
            this.checkBoxFly.TabIndex = 6;
            this.checkBoxFly.Text = "飞行模式";
            this.checkBoxFly.UseVisualStyleBackColor = true;
            this.checkBoxFly.CheckedChanged += new System.EventHandler(this.checkBoxFly_CheckedChanged);
            // 
            // checkBoxCheckMark
            // 
            this.checkBoxCheckMark.Location = new System.Drawing.Point(795, 255);
            this.checkBoxCheckMark.Name = "checkBoxCheckMark";
            this.checkBoxCheckMark.Size = new System.Drawing.Size(110, 20);
            this.checkBoxCheckMark.TabIndex = 7;
            this.checkBoxCheckMark.Text = "选择加工";
            this.checkBoxCheckMark.UseVisualStyleBackColor = true;
            this.checkBoxCheckMark.CheckedChanged += new System.EventHandler(this.checkBoxCheckMark_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cb_OneByOne);
            this.panel1.Location = new System.Drawing.Point(790, 280);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 25);
            this.panel1.TabIndex = 8;
            // 
            // cb_OneByOne
            // 
            this.cb_OneByOne.Location = new System.Drawing.Point(5, 3);
            this.cb_OneByOne.Name = "cb_OneByOne";
            this.cb_OneByOne.Size = new System.Drawing.Size(110, 20);
            this.cb_OneByOne.TabIndex = 9;
            this.cb_OneByOne.Text = "一键模式";
            this.cb_OneByOne.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(795, 315);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 15);
            this.label1.TabIndex = 10;
            this.label1.Text = "当前标刻次数";
            // 
            // tb_Times
            // 
            this.tb_Times.Location = new System.Drawing.Point(795, 333);
            this.tb_Times.Name = "tb_Times";
            this.tb_Times.Size = new System.Drawing.Size(110, 21);
            this.tb_Times.TabIndex = 11;
            this.tb_Times.Text = "0";
            this.tb_Times.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(795, 362);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "总数";
            // 
            // tb_TotalTime
            // 
            this.tb_TotalTime.Location = new System.Drawing.Point(795, 380);
            this.tb_TotalTime.Name = "tb_TotalTime";
            this.tb_TotalTime.Size = new System.Drawing.Size(110, 21);
            this.tb_TotalTime.TabIndex = 13;
            this.tb_TotalTime.Text = "0";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(795, 410);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(110, 30);
            this.button2.TabIndex = 14;
            this.button2.Text = "清零";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(762, 554);
            this.tabPage1.TabIndex = 15;
            this.tabPage1.Text = "显示";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.AutoScroll = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel4);
            this.tabPage2.Controls.Add(this.dataGridView1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(762, 554);
            this.tabPage2.TabIndex = 16;
            this.tabPage2.Text = "多文档";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(762, 554);
            this.tabPage3.TabIndex = 17;
            this.tabPage3.Text = "设置";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.cb_EnableXAxis);
            this.tabPage4.Controls.Add(this.cb_EnableYAxis);
            this.tabPage4.Controls.Add(this.label16);
            this.tabPage4.Controls.Add(this.tb_XStartPos);
            this.tabPage4.Controls.Add(this.tb_YStartPos);
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.tb_XNum);
            this.tabPage4.Controls.Add(this.tb_YNum);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.tb_XDis);
            this.tabPage4.Controls.Add(this.tb_YDis);
            this.tabPage4.Controls.Add(this.bt_XGoHome);
            this.tabPage4.Controls.Add(this.bt_YGoHome);
            this.tabPage4.Controls.Add(this.bt_AxisApply);
            this.tabPage4.Controls.Add(this.listBox1);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.label9);
            this.tabPage4.Controls.Add(this.tb_XCurrentPostion);
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.tb_YCurrentPostion);
            this.tabPage4.Controls.Add(this.bt_GoCurrentPostion);
            this.tabPage4.Controls.Add(this.bt_FixCurrentPostion);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(762, 554);
            this.tabPage4.TabIndex = 18;
            this.tabPage4.Text = "扩展轴设置";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label15);
            this.tabPage5.Controls.Add(this.cbb_SN);
            this.tabPage5.Controls.Add(this.label17);
            this.tabPage5.Controls.Add(this.cbb_ObjectName);
            this.tabPage5.Controls.Add(this.groupBox3);
            this.tabPage5.Controls.Add(this.groupBox4);
            this.tabPage5.Controls.Add(this.groupBox5);
            this.tabPage5.Controls.Add(this.groupBox6);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(762, 554);
            this.tabPage5.TabIndex = 19;
            this.tabPage5.Text = "内容设置";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cb_EnableMultiFile);
            this.panel4.Controls.Add(this.cb_MultiFileSigleInput);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Controls.Add(this.tb_MultiFilePath);
            this.panel4.Controls.Add(this.bt_Open);
            this.panel4.Controls.Add(this.bt_Save);
            this.panel4.Controls.Add(this.bt_Apply);
            this.panel4.Location = new System.Drawing.Point(6, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(750, 95);
            this.panel4.TabIndex = 20;
            // 
            // cb_EnableMultiFile
            // 
            this.cb_EnableMultiFile.Location = new System.Drawing.Point(5, 5);
            this.cb_EnableMultiFile.Name = "cb_EnableMultiFile";
            this.cb_EnableMultiFile.Size = new System.Drawing.Size(160, 20);
            this.cb_EnableMultiFile.TabIndex = 21;
            this.cb_EnableMultiFile.Text = "使能多文档";
            this.cb_EnableMultiFile.UseVisualStyleBackColor = true;
            this.cb_EnableMultiFile.CheckedChanged += new System.EventHandler(this.cb_EnableMultiFile_CheckedChanged);
            // 
            // cb_MultiFileSigleInput
            // 
            this.cb_MultiFileSigleInput.Location = new System.Drawing.Point(5, 30);
            this.cb_MultiFileSigleInput.Name = "cb_MultiFileSigleInput";
            this.cb_MultiFileSigleInput.Size = new System.Drawing.Size(160, 20);
            this.cb_MultiFileSigleInput.TabIndex = 22;
            this.cb_MultiFileSigleInput.Text = "使能多文档单点模式";
            this.cb_MultiFileSigleInput.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Location = new System.Drawing.Point(180, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 55);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.Text = "模式";
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(10, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(90, 20);
            this.radioButton1.TabIndex = 24;
            this.radioButton1.Text = "一直循环";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(105, 22);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(90, 20);
            this.radioButton2.TabIndex = 25;
            this.radioButton2.Text = "循环一次";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(200, 22);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(90, 20);
            this.radioButton3.TabIndex = 26;
            this.radioButton3.Text = "读输入口";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // tb_MultiFilePath
            // 
            this.tb_MultiFilePath.Location = new System.Drawing.Point(5, 65);
            this.tb_MultiFilePath.Name = "tb_MultiFilePath";
            this.tb_MultiFilePath.Size = new System.Drawing.Size(475, 21);
            this.tb_MultiFilePath.TabIndex = 27;
            this.tb_MultiFilePath.ReadOnly = true;
            // 
            // bt_Open
            // 
            this.bt_Open.Location = new System.Drawing.Point(490, 63);
            this.bt_Open.Name = "bt_Open";
            this.bt_Open.Size = new System.Drawing.Size(75, 25);
            this.bt_Open.TabIndex = 28;
            this.bt_Open.Text = "打开";
            this.bt_Open.UseVisualStyleBackColor = true;
            this.bt_Open.Click += new System.EventHandler(this.bt_Open_Click);
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(570, 63);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(75, 25);
            this.bt_Save.TabIndex = 29;
            this.bt_Save.Text = "保存";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // bt_Apply
            // 
            this.bt_Apply.Location = new System.Drawing.Point(650, 63);
            this.bt_Apply.Name = "bt_Apply";
            this.bt_Apply.Size = new System.Drawing.Size(75, 25);
            this.bt_Apply.TabIndex = 30;
            this.bt_Apply.Text = "应用";
            this.bt_Apply.UseVisualStyleBackColor = true;
            this.bt_Apply.Click += new System.EventHandler(this.bt_Apply_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(6, 105);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(750, 440);
            this.dataGridView1.TabIndex = 31;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cb_MultiStart);
            this.panel2.Controls.Add(this.cb_OutPut);
            this.panel2.Controls.Add(this.cb_AfterLoadAutoMark);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.cbb_OutPort);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.tb_Delay);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.cbb_ReadyOut);
            this.panel2.Location = new System.Drawing.Point(6, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(750, 85);
            this.panel2.TabIndex = 32;
            // 
            // cb_MultiStart
            // 
            this.cb_MultiStart.Location = new System.Drawing.Point(5, 5);
            this.cb_MultiStart.Name = "cb_MultiStart";
            this.cb_MultiStart.Size = new System.Drawing.Size(160, 20);
            this.cb_MultiStart.TabIndex = 33;
            this.cb_MultiStart.Text = "多点输入输出";
            this.cb_MultiStart.UseVisualStyleBackColor = true;
            this.cb_MultiStart.CheckedChanged += new System.EventHandler(this.cb_MultiStart_CheckedChanged);
            // 
            // cb_OutPut
            // 
            this.cb_OutPut.Location = new System.Drawing.Point(5, 30);
            this.cb_OutPut.Name = "cb_OutPut";
            this.cb_OutPut.Size = new System.Drawing.Size(160, 20);
            this.cb_OutPut.TabIndex = 34;
            this.cb_OutPut.Text = "每卡输出";
            this.cb_OutPut.UseVisualStyleBackColor = true;
            // 
            // cb_AfterLoadAutoMark
            // 
            this.cb_AfterLoadAutoMark.Location = new System.Drawing.Point(5, 55);
            this.cb_AfterLoadAutoMark.Name = "cb_AfterLoadAutoMark";
            this.cb_AfterLoadAutoMark.Size = new System.Drawing.Size(160, 20);
            this.cb_AfterLoadAutoMark.TabIndex = 35;
            this.cb_AfterLoadAutoMark.Text = "加载后自动标刻";
            this.cb_AfterLoadAutoMark.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(180, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 15);
            this.label3.TabIndex = 36;
            this.label3.Text = "输出口";
            // 
            // cbb_OutPort
            // 
            this.cbb_OutPort.Location = new System.Drawing.Point(255, 5);
            this.cbb_OutPort.Name = "cbb_OutPort";
            this.cbb_OutPort.Size = new System.Drawing.Size(80, 20);
            this.cbb_OutPort.TabIndex = 37;
            this.cbb_OutPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_OutPort.Items.AddRange(PortItems());
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(180, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 15);
            this.label4.TabIndex = 38;
            this.label4.Text = "延时";
            // 
            // tb_Delay
            // 
            this.tb_Delay.Location = new System.Drawing.Point(255, 32);
            this.tb_Delay.Name = "tb_Delay";
            this.tb_Delay.Size = new System.Drawing.Size(80, 21);
            this.tb_Delay.TabIndex = 39;
            this.tb_Delay.Text = "100";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(360, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 15);
            this.label14.TabIndex = 40;
            this.label14.Text = "就绪输出口";
            // 
            // cbb_ReadyOut
            // 
            this.cbb_ReadyOut.Location = new System.Drawing.Point(445, 5);
            this.cbb_ReadyOut.Name = "cbb_ReadyOut";
            this.cbb_ReadyOut.Size = new System.Drawing.Size(80, 20);
            this.cbb_ReadyOut.TabIndex = 41;
            this.cbb_ReadyOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_ReadyOut.Items.AddRange(PortItems());
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cb_EanbleSerial);
            this.groupBox2.Controls.Add(this.cb_MarkDirectly);
            this.groupBox2.Controls.Add(this.pan_SerialSet);
            this.groupBox2.Controls.Add(this.bt_ConnectSerial);
            this.groupBox2.Controls.Add(this.tb_Record);
            this.groupBox2.Location = new System.Drawing.Point(6, 95);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(750, 450);
            this.groupBox2.TabIndex = 42;
            this.groupBox2.Text = "串口";
            // 
            // cb_EanbleSerial
            // 
            this.cb_EanbleSerial.Location = new System.Drawing.Point(10, 20);
            this.cb_EanbleSerial.Name = "cb_EanbleSerial";
            this.cb_EanbleSerial.Size = new System.Drawing.Size(120, 20);
            this.cb_EanbleSerial.TabIndex = 43;
            this.cb_EanbleSerial.Text = "使能串口";
            this.cb_EanbleSerial.UseVisualStyleBackColor = true;
            this.cb_EanbleSerial.CheckedChanged += new System.EventHandler(this.cb_EanbleSerial_CheckedChanged);
            // 
            // cb_MarkDirectly
            // 
            this.cb_MarkDirectly.Location = new System.Drawing.Point(140, 20);
            this.cb_MarkDirectly.Name = "cb_MarkDirectly";
            this.cb_MarkDirectly.Size = new System.Drawing.Size(120, 20);
            this.cb_MarkDirectly.TabIndex = 44;
            this.cb_MarkDirectly.Text = "直接标刻";
            this.cb_MarkDirectly.UseVisualStyleBackColor = true;
            // 
            // pan_SerialSet
            // 
            this.pan_SerialSet.Controls.Add(this.cb_SingleSerial);
            this.pan_SerialSet.Controls.Add(this.lb_Port0);
            this.pan_SerialSet.Controls.Add(this.cbb_Port0);
            this.pan_SerialSet.Controls.Add(this.lb_Port1);
            this.pan_SerialSet.Controls.Add(this.cbb_Port1);
            this.pan_SerialSet.Controls.Add(this.lb_Port2);
            this.pan_SerialSet.Controls.Add(this.cbb_Port2);
            this.pan_SerialSet.Controls.Add(this.lb_Port3);
            this.pan_SerialSet.Controls.Add(this.cbb_Port3);
            this.pan_SerialSet.Controls.Add(this.lb_Port4);
            this.pan_SerialSet.Controls.Add(this.cbb_Port4);
            this.pan_SerialSet.Controls.Add(this.lb_Port5);
            this.pan_SerialSet.Controls.Add(this.cbb_Port5);
            this.pan_SerialSet.Controls.Add(this.label8);
            this.pan_SerialSet.Controls.Add(this.cbbBaud);
            this.pan_SerialSet.Controls.Add(this.label6);
            this.pan_SerialSet.Controls.Add(this.cbbData);
            this.pan_SerialSet.Controls.Add(this.label5);
            this.pan_SerialSet.Controls.Add(this.cbbPaity);
            this.pan_SerialSet.Controls.Add(this.label7);
            this.pan_SerialSet.Controls.Add(this.cbbStop);
            this.pan_SerialSet.Location = new System.Drawing.Point(10, 45);
            this.pan_SerialSet.Name = "pan_SerialSet";
            this.pan_SerialSet.Size = new System.Drawing.Size(730, 120);
            this.pan_SerialSet.TabIndex = 45;
            this.pan_SerialSet.Enabled = false;
            // 
            // cb_SingleSerial
            // 
            this.cb_SingleSerial.Location = new System.Drawing.Point(5, 5);
            this.cb_SingleSerial.Name = "cb_SingleSerial";
            this.cb_SingleSerial.Size = new System.Drawing.Size(120, 20);
            this.cb_SingleSerial.TabIndex = 46;
            this.cb_SingleSerial.Text = "单串口";
            this.cb_SingleSerial.UseVisualStyleBackColor = true;
            // 
            // lb_Port0
            // 
            this.lb_Port0.Location = new System.Drawing.Point(5, 33);
            this.lb_Port0.Name = "lb_Port0";
            this.lb_Port0.Size = new System.Drawing.Size(40, 15);
            this.lb_Port0.TabIndex = 47;
            this.lb_Port0.Text = "端口";
            this.lb_Port0.Visible = false;
            // 
            // cbb_Port0
            // 
            this.cbb_Port0.Location = new System.Drawing.Point(50, 30);
            this.cbb_Port0.Name = "cbb_Port0";
            this.cbb_Port0.Size = new System.Drawing.Size(120, 20);
            this.cbb_Port0.TabIndex = 48;
            this.cbb_Port0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Port0.Visible = false;
            // 
            // lb_Port1
            // 
            this.lb_Port1.Location = new System.Drawing.Point(245, 33);
            this.lb_Port1.Name = "lb_Port1";
            this.lb_Port1.Size = new System.Drawing.Size(40, 15);
            this.lb_Port1.TabIndex = 49;
            this.lb_Port1.Text = "端口";
            this.lb_Port1.Visible = false;
            // 
            // cbb_Port1
            // 
            this.cbb_Port1.Location = new System.Drawing.Point(290, 30);
            this.cbb_Port1.Name = "cbb_Port1";
            this.cbb_Port1.Size = new System.Drawing.Size(120, 20);
            this.cbb_Port1.TabIndex = 50;
            this.cbb_Port1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Port1.Visible = false;
            // 
            // lb_Port2
            // 
            this.lb_Port2.Location = new System.Drawing.Point(485, 33);
            this.lb_Port2.Name = "lb_Port2";
            this.lb_Port2.Size = new System.Drawing.Size(40, 15);
            this.lb_Port2.TabIndex = 51;
            this.lb_Port2.Text = "端口";
            this.lb_Port2.Visible = false;
            // 
            // cbb_Port2
            // 
            this.cbb_Port2.Location = new System.Drawing.Point(530, 30);
            this.cbb_Port2.Name = "cbb_Port2";
            this.cbb_Port2.Size = new System.Drawing.Size(120, 20);
            this.cbb_Port2.TabIndex = 52;
            this.cbb_Port2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Port2.Visible = false;
            // 
            // lb_Port3
            // 
            this.lb_Port3.Location = new System.Drawing.Point(5, 61);
            this.lb_Port3.Name = "lb_Port3";
            this.lb_Port3.Size = new System.Drawing.Size(40, 15);
            this.lb_Port3.TabIndex = 53;
            this.lb_Port3.Text = "端口";
            this.lb_Port3.Visible = false;
            // 
            // cbb_Port3
            // 
            this.cbb_Port3.Location = new System.Drawing.Point(50, 58);
            this.cbb_Port3.Name = "cbb_Port3";
            this.cbb_Port3.Size = new System.Drawing.Size(120, 20);
            this.cbb_Port3.TabIndex = 54;
            this.cbb_Port3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Port3.Visible = false;
            // 
            // lb_Port4
            // 
            this.lb_Port4.Location = new System.Drawing.Point(245, 61);
            this.lb_Port4.Name = "lb_Port4";
            this.lb_Port4.Size = new System.Drawing.Size(40, 15);
            this.lb_Port4.TabIndex = 55;
            this.lb_Port4.Text = "端口";
            this.lb_Port4.Visible = false;
            // 
            // cbb_Port4
            // 
            this.cbb_Port4.Location = new System.Drawing.Point(290, 58);
            this.cbb_Port4.Name = "cbb_Port4";
            this.cbb_Port4.Size = new System.Drawing.Size(120, 20);
            this.cbb_Port4.TabIndex = 56;
            this.cbb_Port4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Port4.Visible = false;
            // 
            // lb_Port5
            // 
            this.lb_Port5.Location = new System.Drawing.Point(485, 61);
            this.lb_Port5.Name = "lb_Port5";
            this.lb_Port5.Size = new System.Drawing.Size(40, 15);
            this.lb_Port5.TabIndex = 57;
            this.lb_Port5.Text = "端口";
            this.lb_Port5.Visible = false;
            // 
            // cbb_Port5
            // 
            this.cbb_Port5.Location = new System.Drawing.Point(530, 58);
            this.cbb_Port5.Name = "cbb_Port5";
            this.cbb_Port5.Size = new System.Drawing.Size(120, 20);
            this.cbb_Port5.TabIndex = 58;
            this.cbb_Port5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Port5.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 93);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 15);
            this.label8.TabIndex = 59;
            this.label8.Text = "波特率";
            // 
            // cbbBaud
            // 
            this.cbbBaud.Location = new System.Drawing.Point(60, 90);
            this.cbbBaud.Name = "cbbBaud";
            this.cbbBaud.Size = new System.Drawing.Size(110, 20);
            this.cbbBaud.TabIndex = 60;
            this.cbbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(185, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 15);
            this.label6.TabIndex = 61;
            this.label6.Text = "数据位";
            // 
            // cbbData
            // 
            this.cbbData.Location = new System.Drawing.Point(240, 90);
            this.cbbData.Name = "cbbData";
            this.cbbData.Size = new System.Drawing.Size(110, 20);
            this.cbbData.TabIndex = 62;
            this.cbbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(365, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 15);
            this.label5.TabIndex = 63;
            this.label5.Text = "校验位";
            // 
            // cbbPaity
            // 
            this.cbbPaity.Location = new System.Drawing.Point(420, 90);
            this.cbbPaity.Name = "cbbPaity";
            this.cbbPaity.Size = new System.Drawing.Size(110, 20);
            this.cbbPaity.TabIndex = 64;
            this.cbbPaity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(545, 93);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 15);
            this.label7.TabIndex = 65;
            this.label7.Text = "停止位";
            // 
            // cbbStop
            // 
            this.cbbStop.Location = new System.Drawing.Point(600, 90);
            this.cbbStop.Name = "cbbStop";
            this.cbbStop.Size = new System.Drawing.Size(110, 20);
            this.cbbStop.TabIndex = 66;
            this.cbbStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // bt_ConnectSerial
            // 
            this.bt_ConnectSerial.Location = new System.Drawing.Point(10, 172);
            this.bt_ConnectSerial.Name = "bt_ConnectSerial";
            this.bt_ConnectSerial.Size = new System.Drawing.Size(100, 28);
            this.bt_ConnectSerial.TabIndex = 67;
            this.bt_ConnectSerial.Text = "链接";
            this.bt_ConnectSerial.UseVisualStyleBackColor = true;
            this.bt_ConnectSerial.Click += new System.EventHandler(this.bt_ConnectSerial_Click);
            // 
            // tb_Record
            // 
            this.tb_Record.Location = new System.Drawing.Point(10, 205);
            this.tb_Record.Name = "tb_Record";
            this.tb_Record.Size = new System.Drawing.Size(730, 235);
            this.tb_Record.TabIndex = 68;
            this.tb_Record.Multiline = true;
            this.tb_Record.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // cb_EnableXAxis
            // 
            this.cb_EnableXAxis.Location = new System.Drawing.Point(110, 15);
            this.cb_EnableXAxis.Name = "cb_EnableXAxis";
            this.cb_EnableXAxis.Size = new System.Drawing.Size(100, 20);
            this.cb_EnableXAxis.TabIndex = 69;
            this.cb_EnableXAxis.Text = "使能X轴";
            this.cb_EnableXAxis.UseVisualStyleBackColor = true;
            this.cb_EnableXAxis.CheckedChanged += new System.EventHandler(this.cb_EnableXAxis_CheckedChanged);
            // 
            // cb_EnableYAxis
            // 
            this.cb_EnableYAxis.Location = new System.Drawing.Point(220, 15);
            this.cb_EnableYAxis.Name = "cb_EnableYAxis";
            this.cb_EnableYAxis.Size = new System.Drawing.Size(100, 20);
            this.cb_EnableYAxis.TabIndex = 70;
            this.cb_EnableYAxis.Text = "使能Y轴";
            this.cb_EnableYAxis.UseVisualStyleBackColor = true;
            this.cb_EnableYAxis.CheckedChanged += new System.EventHandler(this.cb_EnableYAxis_CheckedChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(15, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(90, 15);
            this.label16.TabIndex = 71;
            this.label16.Text = "起始位置";
            // 
            // tb_XStartPos
            // 
            this.tb_XStartPos.Location = new System.Drawing.Point(110, 45);
            this.tb_XStartPos.Name = "tb_XStartPos";
            this.tb_XStartPos.Size = new System.Drawing.Size(100, 21);
            this.tb_XStartPos.TabIndex = 72;
            this.tb_XStartPos.ReadOnly = true;
            // 
            // tb_YStartPos
            // 
            this.tb_YStartPos.Location = new System.Drawing.Point(220, 45);
            this.tb_YStartPos.Name = "tb_YStartPos";
            this.tb_YStartPos.Size = new System.Drawing.Size(100, 21);
            this.tb_YStartPos.TabIndex = 73;
            this.tb_YStartPos.ReadOnly = true;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(15, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 15);
            this.label11.TabIndex = 74;
            this.label11.Text = "数目";
            // 
            // tb_XNum
            // 
            this.tb_XNum.Location = new System.Drawing.Point(110, 75);
            this.tb_XNum.Name = "tb_XNum";
            this.tb_XNum.Size = new System.Drawing.Size(100, 21);
            this.tb_XNum.TabIndex = 75;
            this.tb_XNum.ReadOnly = true;
            // 
            // tb_YNum
            // 
            this.tb_YNum.Location = new System.Drawing.Point(220, 75);
            this.tb_YNum.Name = "tb_YNum";
            this.tb_YNum.Size = new System.Drawing.Size(100, 21);
            this.tb_YNum.TabIndex = 76;
            this.tb_YNum.ReadOnly = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(15, 108);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 15);
            this.label12.TabIndex = 77;
            this.label12.Text = "间距";
            // 
            // tb_XDis
            // 
            this.tb_XDis.Location = new System.Drawing.Point(110, 105);
            this.tb_XDis.Name = "tb_XDis";
            this.tb_XDis.Size = new System.Drawing.Size(100, 21);
            this.tb_XDis.TabIndex = 78;
            this.tb_XDis.ReadOnly = true;
            // 
            // tb_YDis
            // 
            this.tb_YDis.Location = new System.Drawing.Point(220, 105);
            this.tb_YDis.Name = "tb_YDis";
            this.tb_YDis.Size = new System.Drawing.Size(100, 21);
            this.tb_YDis.TabIndex = 79;
            this.tb_YDis.ReadOnly = true;
            // 
            // bt_XGoHome
            // 
            this.bt_XGoHome.Location = new System.Drawing.Point(110, 135);
            this.bt_XGoHome.Name = "bt_XGoHome";
            this.bt_XGoHome.Size = new System.Drawing.Size(100, 25);
            this.bt_XGoHome.TabIndex = 80;
            this.bt_XGoHome.Text = "回零";
            this.bt_XGoHome.UseVisualStyleBackColor = true;
            this.bt_XGoHome.Enabled = false;
            this.bt_XGoHome.Click += new System.EventHandler(this.bt_XGoHome_Click);
            // 
            // bt_YGoHome
            // 
            this.bt_YGoHome.Location = new System.Drawing.Point(220, 135);
            this.bt_YGoHome.Name = "bt_YGoHome";
            this.bt_YGoHome.Size = new System.Drawing.Size(100, 25);
            this.bt_YGoHome.TabIndex = 81;
            this.bt_YGoHome.Text = "回零";
            this.bt_YGoHome.UseVisualStyleBackColor = true;
            this.bt_YGoHome.Enabled = false;
            this.bt_YGoHome.Click += new System.EventHandler(this.bt_YGoHome_Click);
            // 
            // bt_AxisApply
            // 
            this.bt_AxisApply.Location = new System.Drawing.Point(220, 170);
            this.bt_AxisApply.Name = "bt_AxisApply";
            this.bt_AxisApply.Size = new System.Drawing.Size(100, 25);
            this.bt_AxisApply.TabIndex = 82;
            this.bt_AxisApply.Text = "应用";
            this.bt_AxisApply.UseVisualStyleBackColor = true;
            this.bt_AxisApply.Click += new System.EventHandler(this.bt_AxisApply_Click);
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(350, 15);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(200, 400);
            this.listBox1.TabIndex = 83;
            this.listBox1.ItemHeight = 12;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(15, 213);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 15);
            this.label13.TabIndex = 84;
            this.label13.Text = "指定位置";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(110, 213);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 15);
            this.label9.TabIndex = 85;
            this.label9.Text = "X";
            // 
            // tb_XCurrentPostion
            // 
            this.tb_XCurrentPostion.Location = new System.Drawing.Point(130, 210);
            this.tb_XCurrentPostion.Name = "tb_XCurrentPostion";
            this.tb_XCurrentPostion.Size = new System.Drawing.Size(80, 21);
            this.tb_XCurrentPostion.TabIndex = 86;
            this.tb_XCurrentPostion.ReadOnly = true;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(220, 213);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 15);
            this.label10.TabIndex = 87;
            this.label10.Text = "Y";
            // 
            // tb_YCurrentPostion
            // 
            this.tb_YCurrentPostion.Location = new System.Drawing.Point(240, 210);
            this.tb_YCurrentPostion.Name = "tb_YCurrentPostion";
            this.tb_YCurrentPostion.Size = new System.Drawing.Size(80, 21);
            this.tb_YCurrentPostion.TabIndex = 88;
            this.tb_YCurrentPostion.ReadOnly = true;
            // 
            // bt_GoCurrentPostion
            // 
            this.bt_GoCurrentPostion.Location = new System.Drawing.Point(15, 245);
            this.bt_GoCurrentPostion.Name = "bt_GoCurrentPostion";
            this.bt_GoCurrentPostion.Size = new System.Drawing.Size(150, 25);
            this.bt_GoCurrentPostion.TabIndex = 89;
            this.bt_GoCurrentPostion.Text = "运动到指定位置";
            this.bt_GoCurrentPostion.UseVisualStyleBackColor = true;
            this.bt_GoCurrentPostion.Click += new System.EventHandler(this.bt_GoCurrentPostion_Click);
            // 
            // bt_FixCurrentPostion
            // 
            this.bt_FixCurrentPostion.Location = new System.Drawing.Point(170, 245);
            this.bt_FixCurrentPostion.Name = "bt_FixCurrentPostion";
            this.bt_FixCurrentPostion.Size = new System.Drawing.Size(150, 25);
            this.bt_FixCurrentPostion.TabIndex = 90;
            this.bt_FixCurrentPostion.Text = "修改指定位置";
            this.bt_FixCurrentPostion.UseVisualStyleBackColor = true;
            this.bt_FixCurrentPostion.Click += new System.EventHandler(this.bt_FixCurrentPostion_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(15, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 15);
            this.label15.TabIndex = 91;
            this.label15.Text = "卡号";
            // 
            // cbb_SN
            // 
            this.cbb_SN.Location = new System.Drawing.Point(70, 10);
            this.cbb_SN.Name = "cbb_SN";
            this.cbb_SN.Size = new System.Drawing.Size(80, 20);
            this.cbb_SN.TabIndex = 92;
            this.cbb_SN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_SN.SelectedIndexChanged += new System.EventHandler(this.cbb_SN_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(170, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(60, 15);
            this.label17.TabIndex = 93;
            this.label17.Text = "对象名";
            // 
            // cbb_ObjectName
            // 
            this.cbb_ObjectName.Location = new System.Drawing.Point(235, 10);
            this.cbb_ObjectName.Name = "cbb_ObjectName";
            this.cbb_ObjectName.Size = new System.Drawing.Size(140, 20);
            this.cbb_ObjectName.TabIndex = 94;
            this.cbb_ObjectName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_ObjectName.SelectedIndexChanged += new System.EventHandler(this.cbb_ObjectName_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.tb_XCoor);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.tb_YCoor);
            this.groupBox3.Controls.Add(this.bt_CoorApply);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.tb_Dis);
            this.groupBox3.Controls.Add(this.bt_Up);
            this.groupBox3.Controls.Add(this.bt_Left);
            this.groupBox3.Controls.Add(this.bt_Right);
            this.groupBox3.Controls.Add(this.bt_Down);
            this.groupBox3.Location = new System.Drawing.Point(6, 40);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(370, 180);
            this.groupBox3.TabIndex = 95;
            this.groupBox3.Text = "对象移动设置";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 25);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(70, 15);
            this.label18.TabIndex = 96;
            this.label18.Text = "当前坐标";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(85, 25);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(15, 15);
            this.label19.TabIndex = 97;
            this.label19.Text = "X";
            // 
            // tb_XCoor
            // 
            this.tb_XCoor.Location = new System.Drawing.Point(100, 22);
            this.tb_XCoor.Name = "tb_XCoor";
            this.tb_XCoor.Size = new System.Drawing.Size(80, 21);
            this.tb_XCoor.TabIndex = 98;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(190, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(15, 15);
            this.label20.TabIndex = 99;
            this.label20.Text = "Y";
            // 
            // tb_YCoor
            // 
            this.tb_YCoor.Location = new System.Drawing.Point(205, 22);
            this.tb_YCoor.Name = "tb_YCoor";
            this.tb_YCoor.Size = new System.Drawing.Size(80, 21);
            this.tb_YCoor.TabIndex = 100;
            // 
            // bt_CoorApply
            // 
            this.bt_CoorApply.Location = new System.Drawing.Point(290, 20);
            this.bt_CoorApply.Name = "bt_CoorApply";
            this.bt_CoorApply.Size = new System.Drawing.Size(70, 25);
            this.bt_CoorApply.TabIndex = 101;
            this.bt_CoorApply.Text = "应用";
            this.bt_CoorApply.UseVisualStyleBackColor = true;
            this.bt_CoorApply.Click += new System.EventHandler(this.bt_CoorApply_Click);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(10, 60);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(70, 15);
            this.label21.TabIndex = 102;
            this.label21.Text = "移动步长";
            // 
            // tb_Dis
            // 
            this.tb_Dis.Location = new System.Drawing.Point(100, 57);
            this.tb_Dis.Name = "tb_Dis";
            this.tb_Dis.Size = new System.Drawing.Size(80, 21);
            this.tb_Dis.TabIndex = 103;
            this.tb_Dis.Text = "1";
            // 
            // bt_Up
            // 
            this.bt_Up.Location = new System.Drawing.Point(245, 60);
            this.bt_Up.Name = "bt_Up";
            this.bt_Up.Size = new System.Drawing.Size(50, 30);
            this.bt_Up.TabIndex = 104;
            this.bt_Up.Text = "上";
            this.bt_Up.UseVisualStyleBackColor = true;
            this.bt_Up.Click += new System.EventHandler(this.bt_Up_Click);
            // 
            // bt_Left
            // 
            this.bt_Left.Location = new System.Drawing.Point(190, 95);
            this.bt_Left.Name = "bt_Left";
            this.bt_Left.Size = new System.Drawing.Size(50, 30);
            this.bt_Left.TabIndex = 105;
            this.bt_Left.Text = "左";
            this.bt_Left.UseVisualStyleBackColor = true;
            this.bt_Left.Click += new System.EventHandler(this.bt_Left_Click);
            // 
            // bt_Right
            // 
            this.bt_Right.Location = new System.Drawing.Point(300, 95);
            this.bt_Right.Name = "bt_Right";
            this.bt_Right.Size = new System.Drawing.Size(50, 30);
            this.bt_Right.TabIndex = 106;
            this.bt_Right.Text = "右";
            this.bt_Right.UseVisualStyleBackColor = true;
            this.bt_Right.Click += new System.EventHandler(this.bt_Right_Click);
            // 
            // bt_Down
            // 
            this.bt_Down.Location = new System.Drawing.Point(245, 130);
            this.bt_Down.Name = "bt_Down";
            this.bt_Down.Size = new System.Drawing.Size(50, 30);
            this.bt_Down.TabIndex = 107;
            this.bt_Down.Text = "下";
            this.bt_Down.UseVisualStyleBackColor = true;
            this.bt_Down.Click += new System.EventHandler(this.bt_Down_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.tb_strContent);
            this.groupBox4.Controls.Add(this.bt_ChangeText);
            this.groupBox4.Controls.Add(this.panel3);
            this.groupBox4.Location = new System.Drawing.Point(6, 225);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(370, 150);
            this.groupBox4.TabIndex = 108;
            this.groupBox4.Text = "内容";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(10, 25);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(50, 15);
            this.label22.TabIndex = 109;
            this.label22.Text = "内容";
            // 
            // tb_strContent
            // 
            this.tb_strContent.Location = new System.Drawing.Point(65, 22);
            this.tb_strContent.Name = "tb_strContent";
            this.tb_strContent.Size = new System.Drawing.Size(210, 21);
            this.tb_strContent.TabIndex = 110;
            // 
            // bt_ChangeText
            // 
            this.bt_ChangeText.Location = new System.Drawing.Point(285, 20);
            this.bt_ChangeText.Name = "bt_ChangeText";
            this.bt_ChangeText.Size = new System.Drawing.Size(70, 25);
            this.bt_ChangeText.TabIndex = 111;
            this.bt_ChangeText.Text = "修改";
            this.bt_ChangeText.UseVisualStyleBackColor = true;
            this.bt_ChangeText.Click += new System.EventHandler(this.bt_ChangeText_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label23);
            this.panel3.Controls.Add(this.tb_Inc);
            this.panel3.Controls.Add(this.label24);
            this.panel3.Controls.Add(this.tb_MaxSN);
            this.panel3.Controls.Add(this.bt_ApplyContent);
            this.panel3.Location = new System.Drawing.Point(5, 55);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(360, 85);
            this.panel3.TabIndex = 112;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(5, 8);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 15);
            this.label23.TabIndex = 113;
            this.label23.Text = "增量：";
            // 
            // tb_Inc
            // 
            this.tb_Inc.Location = new System.Drawing.Point(70, 5);
            this.tb_Inc.Name = "tb_Inc";
            this.tb_Inc.Size = new System.Drawing.Size(80, 21);
            this.tb_Inc.TabIndex = 114;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(5, 38);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(60, 15);
            this.label24.TabIndex = 115;
            this.label24.Text = "最大值：";
            // 
            // tb_MaxSN
            // 
            this.tb_MaxSN.Location = new System.Drawing.Point(70, 35);
            this.tb_MaxSN.Name = "tb_MaxSN";
            this.tb_MaxSN.Size = new System.Drawing.Size(80, 21);
            this.tb_MaxSN.TabIndex = 116;
            // 
            // bt_ApplyContent
            // 
            this.bt_ApplyContent.Location = new System.Drawing.Point(170, 33);
            this.bt_ApplyContent.Name = "bt_ApplyContent";
            this.bt_ApplyContent.Size = new System.Drawing.Size(70, 25);
            this.bt_ApplyContent.TabIndex = 117;
            this.bt_ApplyContent.Text = "应用";
            this.bt_ApplyContent.UseVisualStyleBackColor = true;
            this.bt_ApplyContent.Click += new System.EventHandler(this.bt_ApplyContent_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cb_EnableSaveExcel);
            this.groupBox5.Controls.Add(this.cb_EnableRepate);
            this.groupBox5.Controls.Add(this.tb_SaveContentToExcel);
            this.groupBox5.Controls.Add(this.bt_OpenExcel);
            this.groupBox5.Location = new System.Drawing.Point(6, 380);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(370, 110);
            this.groupBox5.TabIndex = 118;
            this.groupBox5.Text = "文件导出";
            // 
            // cb_EnableSaveExcel
            // 
            this.cb_EnableSaveExcel.Location = new System.Drawing.Point(10, 22);
            this.cb_EnableSaveExcel.Name = "cb_EnableSaveExcel";
            this.cb_EnableSaveExcel.Size = new System.Drawing.Size(100, 20);
            this.cb_EnableSaveExcel.TabIndex = 119;
            this.cb_EnableSaveExcel.Text = "使能";
            this.cb_EnableSaveExcel.UseVisualStyleBackColor = true;
            // 
            // cb_EnableRepate
            // 
            this.cb_EnableRepate.Location = new System.Drawing.Point(120, 22);
            this.cb_EnableRepate.Name = "cb_EnableRepate";
            this.cb_EnableRepate.Size = new System.Drawing.Size(100, 20);
            this.cb_EnableRepate.TabIndex = 120;
            this.cb_EnableRepate.Text = "检查重复";
            this.cb_EnableRepate.UseVisualStyleBackColor = true;
            // 
            // tb_SaveContentToExcel
            // 
            this.tb_SaveContentToExcel.Location = new System.Drawing.Point(10, 52);
            this.tb_SaveContentToExcel.Name = "tb_SaveContentToExcel";
            this.tb_SaveContentToExcel.Size = new System.Drawing.Size(270, 21);
            this.tb_SaveContentToExcel.TabIndex = 121;
            // 
            // bt_OpenExcel
            // 
            this.bt_OpenExcel.Location = new System.Drawing.Point(285, 50);
            this.bt_OpenExcel.Name = "bt_OpenExcel";
            this.bt_OpenExcel.Size = new System.Drawing.Size(70, 25);
            this.bt_OpenExcel.TabIndex = 122;
            this.bt_OpenExcel.Text = "打开";
            this.bt_OpenExcel.UseVisualStyleBackColor = true;
            this.bt_OpenExcel.Click += new System.EventHandler(this.bt_OpenExcel_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cb_EnableTxt);
            this.groupBox6.Controls.Add(this.tb_TxtPath0);
            this.groupBox6.Controls.Add(this.bt_OpenTxt0);
            this.groupBox6.Controls.Add(this.tb_TxtPath1);
            this.groupBox6.Controls.Add(this.bt_OpenTxt1);
            this.groupBox6.Controls.Add(this.tb_TxtPath2);
            this.groupBox6.Controls.Add(this.bt_OpenTxt2);
            this.groupBox6.Controls.Add(this.tb_TxtPath3);
            this.groupBox6.Controls.Add(this.bt_OpenTxt3);
            this.groupBox6.Controls.Add(this.tb_TxtPath4);
            this.groupBox6.Controls.Add(this.bt_OpenTxt4);
            this.groupBox6.Controls.Add(this.tb_TxtPath5);
            this.groupBox6.Controls.Add(this.bt_OpenTxt5);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.tb_TxtLineSN);
            this.groupBox6.Controls.Add(this.bt_TxtApply);
            this.groupBox6.Location = new System.Drawing.Point(385, 10);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(370, 290);
            this.groupBox6.TabIndex = 123;
            this.groupBox6.Text = "Txt";
            // 
            // cb_EnableTxt
            // 
            this.cb_EnableTxt.Location = new System.Drawing.Point(10, 22);
            this.cb_EnableTxt.Name = "cb_EnableTxt";
            this.cb_EnableTxt.Size = new System.Drawing.Size(100, 20);
            this.cb_EnableTxt.TabIndex = 124;
            this.cb_EnableTxt.Text = "使能Txt";
            this.cb_EnableTxt.UseVisualStyleBackColor = true;
            // 
            // tb_TxtPath0
            // 
            this.tb_TxtPath0.Location = new System.Drawing.Point(10, 50);
            this.tb_TxtPath0.Name = "tb_TxtPath0";
            this.tb_TxtPath0.Size = new System.Drawing.Size(270, 21);
            this.tb_TxtPath0.TabIndex = 125;
            // 
            // bt_OpenTxt0
            // 
            this.bt_OpenTxt0.Location = new System.Drawing.Point(285, 48);
            this.bt_OpenTxt0.Name = "bt_OpenTxt0";
            this.bt_OpenTxt0.Size = new System.Drawing.Size(70, 25);
            this.bt_OpenTxt0.TabIndex = 126;
            this.bt_OpenTxt0.Text = "...";
            this.bt_OpenTxt0.UseVisualStyleBackColor = true;
            this.bt_OpenTxt0.Click += new System.EventHandler(this.bt_TxtOpen);
            // 
            // tb_TxtPath1
            // 
            this.tb_TxtPath1.Location = new System.Drawing.Point(10, 80);
            this.tb_TxtPath1.Name = "tb_TxtPath1";
            this.tb_TxtPath1.Size = new System.Drawing.Size(270, 21);
            this.tb_TxtPath1.TabIndex = 127;
            // 
            // bt_OpenTxt1
            // 
            this.bt_OpenTxt1.Location = new System.Drawing.Point(285, 78);
            this.bt_OpenTxt1.Name = "bt_OpenTxt1";
            this.bt_OpenTxt1.Size = new System.Drawing.Size(70, 25);
            this.bt_OpenTxt1.TabIndex = 128;
            this.bt_OpenTxt1.Text = "...";
            this.bt_OpenTxt1.UseVisualStyleBackColor = true;
            this.bt_OpenTxt1.Click += new System.EventHandler(this.bt_TxtOpen);
            // 
            // tb_TxtPath2
            // 
            this.tb_TxtPath2.Location = new System.Drawing.Point(10, 110);
            this.tb_TxtPath2.Name = "tb_TxtPath2";
            this.tb_TxtPath2.Size = new System.Drawing.Size(270, 21);
            this.tb_TxtPath2.TabIndex = 129;
            // 
            // bt_OpenTxt2
            // 
            this.bt_OpenTxt2.Location = new System.Drawing.Point(285, 108);
            this.bt_OpenTxt2.Name = "bt_OpenTxt2";
            this.bt_OpenTxt2.Size = new System.Drawing.Size(70, 25);
            this.bt_OpenTxt2.TabIndex = 130;
            this.bt_OpenTxt2.Text = "...";
            this.bt_OpenTxt2.UseVisualStyleBackColor = true;
            this.bt_OpenTxt2.Click += new System.EventHandler(this.bt_TxtOpen);
            // 
            // tb_TxtPath3
            // 
            this.tb_TxtPath3.Location = new System.Drawing.Point(10, 140);
            this.tb_TxtPath3.Name = "tb_TxtPath3";
            this.tb_TxtPath3.Size = new System.Drawing.Size(270, 21);
            this.tb_TxtPath3.TabIndex = 131;
            // 
            // bt_OpenTxt3
            // 
            this.bt_OpenTxt3.Location = new System.Drawing.Point(285, 138);
            this.bt_OpenTxt3.Name = "bt_OpenTxt3";
            this.bt_OpenTxt3.Size = new System.Drawing.Size(70, 25);
            this.bt_OpenTxt3.TabIndex = 132;
            this.bt_OpenTxt3.Text = "...";
            this.bt_OpenTxt3.UseVisualStyleBackColor = true;
            this.bt_OpenTxt3.Click += new System.EventHandler(this.bt_TxtOpen);
            // 
            // tb_TxtPath4
            // 
            this.tb_TxtPath4.Location = new System.Drawing.Point(10, 170);
            this.tb_TxtPath4.Name = "tb_TxtPath4";
            this.tb_TxtPath4.Size = new System.Drawing.Size(270, 21);
            this.tb_TxtPath4.TabIndex = 133;
            // 
            // bt_OpenTxt4
            // 
            this.bt_OpenTxt4.Location = new System.Drawing.Point(285, 168);
            this.bt_OpenTxt4.Name = "bt_OpenTxt4";
            this.bt_OpenTxt4.Size = new System.Drawing.Size(70, 25);
            this.bt_OpenTxt4.TabIndex = 134;
            this.bt_OpenTxt4.Text = "...";
            this.bt_OpenTxt4.UseVisualStyleBackColor = true;
            this.bt_OpenTxt4.Click += new System.EventHandler(this.bt_TxtOpen);
            // 
            // tb_TxtPath5
            // 
            this.tb_TxtPath5.Location = new System.Drawing.Point(10, 200);
            this.tb_TxtPath5.Name = "tb_TxtPath5";
            this.tb_TxtPath5.Size = new System.Drawing.Size(270, 21);
            this.tb_TxtPath5.TabIndex = 135;
            // 
            // bt_OpenTxt5
            // 
            this.bt_OpenTxt5.Location = new System.Drawing.Point(285, 198);
            this.bt_OpenTxt5.Name = "bt_OpenTxt5";
            this.bt_OpenTxt5.Size = new System.Drawing.Size(70, 25);
            this.bt_OpenTxt5.TabIndex = 136;
            this.bt_OpenTxt5.Text = "...";
            this.bt_OpenTxt5.UseVisualStyleBackColor = true;
            this.bt_OpenTxt5.Click += new System.EventHandler(this.bt_TxtOpen);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(10, 238);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(60, 15);
            this.label25.TabIndex = 137;
            this.label25.Text = "当前行";
            // 
            // tb_TxtLineSN
            // 
            this.tb_TxtLineSN.Location = new System.Drawing.Point(75, 235);
            this.tb_TxtLineSN.Name = "tb_TxtLineSN";
            this.tb_TxtLineSN.Size = new System.Drawing.Size(80, 21);
            this.tb_TxtLineSN.TabIndex = 138;
            this.tb_TxtLineSN.Text = "0";
            // 
            // bt_TxtApply
            // 
            this.bt_TxtApply.Location = new System.Drawing.Point(285, 233);
            this.bt_TxtApply.Name = "bt_TxtApply";
            this.bt_TxtApply.Size = new System.Drawing.Size(70, 25);
            this.bt_TxtApply.TabIndex = 139;
            this.bt_TxtApply.Text = "应用";
            this.bt_TxtApply.UseVisualStyleBackColor = true;
            this.bt_TxtApply.Click += new System.EventHandler(this.bt_TxtApply_Click);
            // 
            // Column9
            // 
            this.Column9.HeaderText = "编号";
            this.Column9.Name = "Column9";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "卡0";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "卡1";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "卡2";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "卡3";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "卡4";
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            this.Column6.HeaderText = "卡5";
            this.Column6.Name = "Column6";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "卡6";
            this.Column7.Name = "Column7";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "卡7";
            this.Column8.Name = "Column8";
            // 
            // backgroundMark
            // 
            this.backgroundMark.WorkerSupportsCancellation = true;
            this.backgroundMark.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundMark_DoWork);
            this.backgroundMark.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundMark_RunWorkerCompleted);
            // 
            // backgroundStop
            // 
            this.backgroundStop.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundStop_DoWork);
            this.backgroundStop.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundStop_RunWorkerCompleted);
            // 
            // backgroundRed
            // 
            this.backgroundRed.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundRed_DoWork);
            this.backgroundRed.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundRed_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 100;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 500;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 600);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonAllLoad);
            this.Controls.Add(this.buttonRed);
            this.Controls.Add(this.buttonCheckMark);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.checkBoxContinue);
            this.Controls.Add(this.checkBoxFly);
            this.Controls.Add(this.checkBoxCheckMark);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_Times);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_TotalTime);
            this.Controls.Add(this.button2);
            this.KeyPreview = true;
            this.Name = "Form1";
            this.Text = "CYRODOR_多头";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pan_SerialSet.ResumeLayout(false);
            this.pan_SerialSet.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// 输出口列表：第0项“无”表示不输出，其余为端口号0~15。
        /// </summary>
        private static object[] PortItems()
        {
            object[] items = new object[17];
            items[0] = "无";
            for (int i = 0; i < 16; i++)
            {
                items[i + 1] = i.ToString();
            }
            return items;
        }
    }
}
