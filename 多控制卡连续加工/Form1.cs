/*
 * Runs a window that drives several marking control cards through Lmclib2 and keeps its settings
 * in two ini files under the plug folder. On load it starts the library, reads every card's serial
 * number, sorts and compacts the serials into display slots, and maps each slot back to the
 * library's own card index. It then builds a grid of per-slot buttons, labels, picture boxes and
 * check boxes on the first tab, loads saved settings, starts one ThreadReadyOut worker per
 * populated slot, and applies translated captions. SaveParam writes per-slot files, check states
 * and texts with the mode flags to param.ini, and I/O, multi-file, axis, export and text-file
 * options to Set.ini. Most runtime state lives in shared arrays of eight, indexed by slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Drawing.Imaging;

namespace 多控制卡连续加工
{
    public partial class Form1 : Form
    {
        //权限参数
        string[] m_listPswContent;
        string[] m_listSaveContent;
        private Button buttonRed;
        private Button buttonAllLoad;
        private CheckBox checkBoxContinue;
        private CheckBox checkBoxFly;
        private BackgroundWorker backgroundMark;
        private Button buttonCheckMark;
        private CheckBox checkBoxCheckMark;
        private BackgroundWorker backgroundStop;
        private Button buttonStop;
        private System.Windows.Forms.Timer timer1;
        private BackgroundWorker backgroundRed;
        private System.Windows.Forms.Timer timer2;
        private Label label1;
        private Label label2;
        private TextBox tb_Times;
        private TextBox tb_TotalTime;
        private Button button2;
        private Panel panel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CheckBox cb_EnableMultiFile;
        private GroupBox groupBox1;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        public Button bt_Apply;
        private TextBox tb_MultiFilePath;
        private Button bt_Save;
        private Button bt_Open;
        public DataGridView dataGridView1;
        public System.Windows.Forms.Timer timer3;
        private CheckBox cb_MultiStart;
        private TabPage tabPage3;
        private Label label4;
        private TextBox tb_Delay;
        private Label label3;
        private ComboBox cbb_OutPort;
        private CheckBox cb_OutPut;
        private CheckBox cb_MultiFileSigleInput;
        private CheckBox cb_AfterLoadAutoMark;
        private GroupBox groupBox2;
        private CheckBox cb_MarkDirectly;
        private CheckBox cb_EanbleSerial;
        private Button bt_ConnectSerial;
        private ComboBox cbbStop;
        private ComboBox cbbData;
        private ComboBox cbbPaity;
        private ComboBox cbbBaud;
        private ComboBox cbb_Port5;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label8;
        private Label lb_Port5;
        private Panel pan_SerialSet;
        private ComboBox cbb_Port4;
        private Label lb_Port4;
        private ComboBox cbb_Port3;
        private Label lb_Port3;
        private ComboBox cbb_Port2;
        private Label lb_Port2;
        private ComboBox cbb_Port1;
        private Label lb_Port1;
        private ComboBox cbb_Port0;
        private Label lb_Port0;
        private TextBox tb_Record;
        private TabPage tabPage4;
        private Button bt_FixCurrentPostion;
        private Button bt_GoCurrentPostion;
        private ListBox listBox1;
        private TextBox tb_YCurrentPostion;
        private TextBox tb_XCurrentPostion;
        private Label label13;
        private Button bt_XGoHome;
        private Button bt_AxisApply;
        private Label label12;
        private Label label11;
        private TextBox tb_YDis;
        private TextBox tb_XDis;
        private TextBox tb_YNum;
        private TextBox tb_XNum;
        private Label label10;
        private CheckBox cb_EnableYAxis;
        private CheckBox cb_EnableXAxis;
        private Button bt_YGoHome;
        private TextBox tb_YStartPos;
        private TextBox tb_XStartPos;
        private Label label16;
        private Label label9;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private Panel panel2;
        private CheckBox cb_SingleSerial;
        private ComboBox cbb_ReadyOut;
        private Label label14;
        private TabPage tabPage5;
        private GroupBox groupBox3;
        private Button bt_Right;
        private Button bt_Left;
        private Button bt_Down;
        private Button bt_Up;
        private Button bt_CoorApply;
        private TextBox tb_Dis;
        private Label label21;
        private Label label20;
        private Label label19;
        private TextBox tb_YCoor;
        private TextBox tb_XCoor;
        private Label label18;
        private GroupBox groupBox4;
        private Button bt_ChangeText;
        private Label label22;
        private TextBox tb_strContent;
        private ComboBox cbb_ObjectName;
        private ComboBox cbb_SN;
        private Label label17;
        private Label label15;
        private Button bt_ApplyContent;
        private TextBox tb_MaxSN;
        private Label label24;
        private TextBox tb_Inc;
        private Label label23;
        private Panel panel3;
        private GroupBox groupBox5;
        private Button bt_OpenExcel;
        private TextBox tb_SaveContentToExcel;
        private CheckBox cb_EnableSaveExcel;
        private CheckBox cb_OneByOne;
        private Panel panel4;
        private GroupBox groupBox6;
        private Button bt_OpenTxt5;
        private TextBox tb_TxtPath5;
        private Button bt_OpenTxt4;
        private TextBox tb_TxtPath4;
        private Button bt_OpenTxt3;
        private TextBox tb_TxtPath3;
        private Button bt_OpenTxt2;
        private TextBox tb_TxtPath2;
        private Button bt_OpenTxt1;
        private TextBox tb_TxtPath1;
        private Button bt_OpenTxt0;
        private TextBox tb_TxtPath0;
        private Button bt_TxtApply;
        private TextBox tb_TxtLineSN;
        private Label label25;
        private CheckBox cb_EnableTxt;
        private CheckBox cb_EnableRepate;
        /// <summary>
        /// Holds the per-slot FILE, CHECKED and TEXT keys and the CONTINUE, FLY and CHECK flags in
        /// section PARAM, as SaveParam writes them; the path is built from the startup folder.
        /// </summary>
        NorlaRia.QIniFile ParamIni = new NorlaRia.QIniFile(System.Windows.Forms.Application.StartupPath + "\\plug\\param.ini");
        /// <summary>
        /// Holds the SET section: finish and ready outputs, multi-file mode and path, axis layout,
        /// export options and the six text-file paths written by SaveParam.
        /// </summary>
        NorlaRia.QIniFile m_qSet = new NorlaRia.QIniFile(System.Windows.Forms.Application.StartupPath + "\\plug\\Set.ini");
        private bool m_bEnablePSW = false;
        private string m_strPsw = "";
        private string m_strPswContent = "";
        private string m_strSaveContent = "";
        //控件创建
        //各个卡的Sn号
        int[] CardSn = new int[8];
        /// <summary>
        /// Loaded file per slot; SaveParam stores entry i under key FILEi.
        /// </summary>
        string[] FileList = new string[8];
        /// <summary>
        /// Text per slot; SaveParam stores entry i under key TEXTi.
        /// </summary>
        string[] textboxstr = new string[8];
        /// <summary>
        /// All eight entries start true, so every slot begins in the finished state before any
        /// marking runs.
        /// </summary>
        bool[] CardisFinish = new bool[8] { true, true, true, true, true, true, true ,true};
        /// <summary>
        /// Per-card check state; SaveParam stores entry i under key CHECKEDi.
        /// </summary>
        bool[] CardisCheck = new bool[8];
        //模式控制
        public int m_nModelType = 0;
        private bool bUserToStop = false;
        private bool bStopGetState = false;
        private bool bContinueMode = false;
        private bool bFlyMode = false;
        private bool bCheckMark = false;
        private bool bWorking = false;
        private bool m_bMultiStart = false;
        //一键打标引脚控制
        private int nStartIO = 0;
        private int nFinishIO = 0;
        private int nFinishDelay = 100;
        private bool bMultiFile = false;
        /// <summary>
        /// Stays -1 for every slot until Form1_Load fills in the library index of the card shown in
        /// that slot.
        /// </summary>
        private int[] m_nCardIndex = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };//用于排序
        /// <summary>
        /// Filled by the library in its own order, so position j is the library index whose serial
        /// is nUnsortedCardSn[j]; the -1 padding marks positions the library leaves unset.
        /// </summary>
        private int[] nUnsortedCardSn = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };//未写入的项保持-1
        //任务分配flag
        private string m_strFlag = "";
        private bool m_bOneByOne = true;
        //新建计数器
        int m_nCount = 0;
        //新建控件列表
        Button[] FileButton = new Button[8];
        Button[] ParamButton = new Button[8];
        PictureBox[] BitMapBox = new PictureBox[8];
        Label[] FileLabel = new Label[8];
        Label[] StateLabel = new Label[8];
        CheckBox[] CardCheck = new CheckBox[8];
        TextBox[] textBox = new TextBox[8];
        //多串口,多关联打标，七段码打标
        Thread[] thFinishOut = new Thread[8];
        SerialPort[] m_SerialPortCom = new SerialPort[8];
        /// <summary>
        /// All eight flags start true.
        /// </summary>
        bool[] m_bReading = new bool[8] { true, true, true, true, true, true, true, true };
        string[] strReceiveData = new string[8];
        /// <summary>
        /// The outer array has eight entries, but each inner array is null until one is assigned.
        /// </summary>
        double[][] m_dMoveParam = new double[8][];
        string m_strEndMark = "\r\n";
        Thread[] thSerialFinishMark = new Thread[8];
        //显示信息控制
        bool bShowDia = false;
        bool m_bMessage = false;
        ushort[] lastPortdatas = new ushort[8];
        ushort lastPortdata = 0;
        //用于一键打标
        private bool[] bStartState = new bool[8];
        private int m_nRedIO = -1;
        private bool bStoping = false;
        private bool m_bMessShow = false;
        //备用
        public int m_nCurrentRow=0;
        //工作状态指示线程
        Thread[] thReadyOut = new Thread[8];
        /// <summary>
        /// Form1_Load sets this true again just before starting the ThreadReadyOut workers.
        /// </summary>
        bool m_bOpenReady = true;
        int m_nIndex = -1;
        //轴控制
        private int m_nSelect = -1;
        private string m_strObjectName = "";
        //TXT参数
        private List<string>[] m_TxtContent = new List<string>[8];
        private int m_TxtLength = 0;
        private int m_TxtLineSN = 0;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();
            // Opens the language file that LoadLang reads captions from, so it runs before
            // Form1_Load calls LoadLang.
            NorlaRia.QLangFile.OpenFile(Application.StartupPath + "\\Lang.ini");
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Cross-thread checks are turned off because the worker threads started below and the
            // background workers read these controls directly without Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;

            //初始化控制库
            string strPath = System.Windows.Forms.Application.StartupPath + "\\";
            // The library is started with the startup folder plus a trailing backslash; the
            // returned code only chooses between the failure message and the function-ID check,
            // and card discovery below runs in either case.
            Lmclib2.LmcErrCode err = Lmclib2.LmcMulti.Initialize(strPath, false, 0);

            if (err != Lmclib2.LmcErrCode.LMC1_ERR_SUCCESS)
            {
                System.Windows.Forms.MessageBox.Show("Initial Fail\n Err:" + err.ToString());
            }
            else
            {
                UInt16 nFunID = Lmclib2.LmcMulti.GetFuntionID();
                // The function ID must equal one of three accepted values; any other value shows
                // ID ERR and closes the form.
                if ((Lmclib2.LmcMulti.GetFuntionID() != 611) && (Lmclib2.LmcMulti.GetFuntionID() != 30) && (Lmclib2.LmcMulti.GetFuntionID() != 199))
                {
                    System.Windows.Forms.MessageBox.Show("ID ERR");
                    this.Close();
                }
            }

            // Any exception thrown during discovery or control creation is caught here, and
            // loading carries on with LoadParam with whatever slots were already built.
            try
            {
                //获取所有卡的SN号
                for (int i = 0; i < CardSn.Length; i++)
                {
                    // Prefilling with -1 means every entry the library does not fill reads as an
                    // empty slot.
                    CardSn[i] = -1;
                }   
                                            

                err = Lmclib2.LmcMulti.GetAllCardSN(CardSn);

                // A second read is needed because CardSn is about to be sorted in place; this copy
                // keeps library order so each serial can be traced back to its library index.
                err = Lmclib2.LmcMulti.GetAllCardSN(nUnsortedCardSn);

                // Sorting ascending moves every -1 entry to the front, ahead of the real serials.
                BubbleSort(CardSn);

                // The compaction below copies the non-negative serials to the front and pads the
                // tail with -1, so slots 0, 1, 2 hold the cards in serial order.
                int[] iTemp = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };
                int iCount = 0;

                for (int i = 0; i < iTemp.Length; i++)
                {
                    // iCount is shared across outer passes, so each pass resumes scanning where
                    // the last one stopped and no entry is copied twice; for sorted
                    // [-1,-1,-1,-1,-1,-1,0,3], pass 0 scans j=0..6 and takes 0, pass 1 takes 3 at
                    // j=7, and later passes find j=8 and leave -1.
                    for (int j = iCount; j < CardSn.Length; j++)
                    {
                        iCount++;
                        if (CardSn[j] != -1)
                        {
                            iTemp[i] = CardSn[j];                          
                            break;
                        }
                    }
                }
                CardSn = iTemp;

                // m_nCardIndex[i] becomes the library's own index for the card shown in slot i.
                // Slots with no card keep -1, and these indexes are what the library calls and the
                // ini keys use.
                for (int i=0;i<CardSn.Length;i++)
                {
                    // Example: with library order [3,0,-1,...] and compacted slots [0,3,-1,...],
                    // slot 0 gets index 1 and slot 1 gets index 0.
                    for(int j=0;j<nUnsortedCardSn.Length;j++)
                    {
                        // The -1 test keeps empty slots from matching the -1 padding in the
                        // library-order array, so they keep index -1.
                        if(CardSn[i]==nUnsortedCardSn[j] && CardSn[i] != -1)
                        {
                            m_nCardIndex[i] = j;
                        }
                    }
                }

                //生成控件
                for (int i = 0; i < CardSn.Length; i++)
                {
                    // The test is on the serial value itself, so a slot gets controls only when
                    // its serial lies in 0..7.
                    if (CardSn[i] >= 0 && CardSn[i] < 8)
                    {
                        FileButton[i] = new System.Windows.Forms.Button();
                        ParamButton[i] = new System.Windows.Forms.Button();
                        BitMapBox[i] = new System.Windows.Forms.PictureBox();
                        FileLabel[i] = new System.Windows.Forms.Label();
                        StateLabel[i] = new System.Windows.Forms.Label();
                        CardCheck[i] = new System.Windows.Forms.CheckBox();
                        textBox[i] = new TextBox();
                        // Slots form a grid three wide, 240 px apart across and 250 px down; slot
                        // 4 gives x=1, y=1, so its load button sits at (260,270) and its parameter
                        // button at (345,270).
                        int x = i % 3;
                        int y = i / 3;
                        FileButton[i].Location = new System.Drawing.Point(20 + 240 * x, 20 + 250 * y);
                        FileButton[i].Name = "Load" + i.ToString();
                        FileButton[i].Size = new System.Drawing.Size(75, 23);
                        // The TabIndex offsets of 0, 8, 16, 24 and 32 group tab order by control
                        // kind across the slots.
                        FileButton[i].TabIndex = i;
                        FileButton[i].Text = "LoadEzd";
                        FileButton[i].UseVisualStyleBackColor = true;
                        FileButton[i].Click += new System.EventHandler(FileButton_Click);
                        ParamButton[i].Location = new System.Drawing.Point(105 + 240 * x, 20 + 250 * y);
                        ParamButton[i].Name = "Param" + i.ToString();
                        ParamButton[i].Size = new System.Drawing.Size(75, 23);
                        ParamButton[i].TabIndex = i + 8;
                        // The parameter button shows the card's serial, not the slot or library
                        // index.
                        ParamButton[i].Text = "ID=" + CardSn[i].ToString();
                        ParamButton[i].UseVisualStyleBackColor = true;
                        ParamButton[i].Click += new System.EventHandler(ParamButton_Click);
                        CardCheck[i].Location = new System.Drawing.Point(200 + 240 * x, 20 + 250 * y);
                        CardCheck[i].Name = "CardCheck" + i.ToString();
                        CardCheck[i].TabIndex = i + 32;
                        CardCheck[i].Text = "";
                        CardCheck[i].Size = new System.Drawing.Size(24, 24);
                        CardCheck[i].CheckedChanged += new System.EventHandler(CardCheckChange);
                        FileLabel[i].AutoSize = true;
                        FileLabel[i].Location = new System.Drawing.Point(20 + 240 * x, 50 + 250 * y);
                        FileLabel[i].Name = "File" + i.ToString();
                        FileLabel[i].Size = new System.Drawing.Size(41, 12);
                        FileLabel[i].TabIndex = i + 16;
                        FileLabel[i].Text = "null";
                        StateLabel[i].AutoSize = true;
                        StateLabel[i].Location = new System.Drawing.Point(20 + 240 * x, 65 + 250 * y);
                        StateLabel[i].Name = "State" + i.ToString();
                        StateLabel[i].Size = new System.Drawing.Size(41, 12);
                        StateLabel[i].TabIndex = i + 16;
                        StateLabel[i].Text = "Stop";
                        BitMapBox[i].Location = new System.Drawing.Point(20 + 240 * x, 85 + 250 * y);
                        BitMapBox[i].Name = "pictureBox" + i.ToString();
                        BitMapBox[i].Size = new System.Drawing.Size(200, 150);
                        BitMapBox[i].BackColor = Color.Black;
                        BitMapBox[i].TabIndex = i + 24;
                        BitMapBox[i].TabStop = false;
                        BitMapBox[i].BorderStyle = BorderStyle.Fixed3D;
                        // The large text box shares BitMapBox's location, and its TextChanged goes
                        // to textBox_TextChanged.
                        textBox[i].Font = new System.Drawing.Font("宋体", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                        ((byte)(134)));
                        textBox[i].Location = new System.Drawing.Point(20 + 240 * x, 85 + 250 * y);
                        textBox[i].Name = "textbox" + i.ToString();
                        textBox[i].Size = new System.Drawing.Size(179, 117);
                        textBox[i].TabIndex = i + 32;
                        textBox[i].TextChanged += new System.EventHandler(textBox_TextChanged);
                        this.tabPage1.Controls.Add(this.FileButton[i]);
                        this.tabPage1.Controls.Add(this.ParamButton[i]);
                        this.tabPage1.Controls.Add(this.FileLabel[i]);
                        this.tabPage1.Controls.Add(this.StateLabel[i]);
                        this.tabPage1.Controls.Add(this.BitMapBox[i]);
                        this.tabPage1.Controls.Add(this.CardCheck[i]);
                        // The serial selector lists slot indexes, not serial numbers.
                        cbb_SN.Items.Add(i);
                    }
                }
            }
            catch (System.Exception ex)
            {

            }

            //读取所有关联文件
            LoadParam();
            m_bOpenReady = true;

            for(int i =0;i<CardSn.Length;i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    // One worker per populated slot, each started with its slot index as the
                    // thread argument.
                    thReadyOut[i] = new Thread(ThreadReadyOut); 
                    thReadyOut[i].Start(i);
                }
            }
            SetAllControlsMode(false);
            // The axes are reset on the card mapped to slot 0, using its library index.
            Lmclib2.LmcMulti.ResetAxis(m_nCardIndex[0], true, true);
            // Captions are applied last, after every designer and dynamic control exists.
            LoadLang();         
            panel3.Visible = false;
        }

        private void LoadLang()
        {
            // Every caption is looked up in the file opened in the constructor by an upper-case
            // key; PORT is shared by all six port labels and HOME by both home buttons, and the
            // dynamic per-slot buttons are not relabelled here.
            this.Text = NorlaRia.QLangFile.Str("MULTIHEAD", "CYRODOR_多头");
            this.tabPage1.Text = NorlaRia.QLangFile.Str("SHOW", "显示");
            this.tabPage2.Text = NorlaRia.QLangFile.Str("MULTIFILE", "多文档");
            this.tabPage3.Text = NorlaRia.QLangFile.Str("SET", "设置");
            this.tabPage4.Text = NorlaRia.QLangFile.Str("AXISSET", "扩展轴设置");
            this.buttonAllLoad.Text = NorlaRia.QLangFile.Str("ALLLOAD", "一键加载");
            this.buttonRed.Text = NorlaRia.QLangFile.Str("RED", "红光 F3");
            this.buttonCheckMark.Text = NorlaRia.QLangFile.Str("MARK", "标刻 F2");
            this.checkBoxContinue.Text = NorlaRia.QLangFile.Str("CONTINUTE", "连续模式");
            this.checkBoxFly.Text = NorlaRia.QLangFile.Str("FLY", "飞行模式");
            this.checkBoxCheckMark.Text = NorlaRia.QLangFile.Str("SELECTMARK", "选择加工");
            this.buttonStop.Text = NorlaRia.QLangFile.Str("STOP", "停止 ESC");
            this.label1.Text = NorlaRia.QLangFile.Str("MARKTIMES", "当前标刻次数");
            this.label2.Text = NorlaRia.QLangFile.Str("TOTALTIMES", "总数");
            this.cb_EnableMultiFile.Text = NorlaRia.QLangFile.Str("ENABLEMULTIFILE", "使能多文档");
            this.cb_MultiFileSigleInput.Text = NorlaRia.QLangFile.Str("MULTIFILESIGLEINPUT", "使能多文档单点模式");
            this.groupBox1.Text = NorlaRia.QLangFile.Str("MODEL", "模式");
            this.radioButton1.Text = NorlaRia.QLangFile.Str("CONTINUTECIRCLE", "一直循环");
            this.radioButton2.Text = NorlaRia.QLangFile.Str("CIRCLEONE", "循环一次");
            this.radioButton3.Text = NorlaRia.QLangFile.Str("READINPUT", "读输入口");
            this.bt_Open.Text = NorlaRia.QLangFile.Str("OPENMULTIFILE", "打开");
            this.bt_Save.Text = NorlaRia.QLangFile.Str("SAVEMULTIFILE", "保存");
            this.bt_Apply.Text = NorlaRia.QLangFile.Str("APPLYMULTIFILE", "应用");
            this.cb_MultiStart.Text = NorlaRia.QLangFile.Str("MULTIINOUT", "多点输入输出");
            this.label3.Text = NorlaRia.QLangFile.Str("OUTPUT", "输出口");
            this.label4.Text = NorlaRia.QLangFile.Str("DELAY", "延时");
            this.cb_EanbleSerial.Text = NorlaRia.QLangFile.Str("ENABLESERIAL", "使能串口");
            this.cb_MarkDirectly.Text = NorlaRia.QLangFile.Str("MARKDIRECTLY", "直接标刻");
            this.groupBox2.Text = NorlaRia.QLangFile.Str("SERIALPORT", "串口");
            this.lb_Port0.Text = NorlaRia.QLangFile.Str("PORT", "端口");
            this.lb_Port1.Text = NorlaRia.QLangFile.Str("PORT", "端口");
            this.lb_Port2.Text = NorlaRia.QLangFile.Str("PORT", "端口");
            this.lb_Port3.Text = NorlaRia.QLangFile.Str("PORT", "端口");
            this.lb_Port4.Text = NorlaRia.QLangFile.Str("PORT", "端口");
            this.lb_Port5.Text = NorlaRia.QLangFile.Str("PORT", "端口");
            this.label8.Text = NorlaRia.QLangFile.Str("BAUDRATE", "波特率");
            this.label6.Text = NorlaRia.QLangFile.Str("DATABIT", "数据位");
            this.label5.Text = NorlaRia.QLangFile.Str("CHECKBIT", "校验位");
            this.label7.Text = NorlaRia.QLangFile.Str("STOPBIT", "停止位");
            this.bt_ConnectSerial.Text = NorlaRia.QLangFile.Str("CONNECT", "链接");
            this.cb_EnableXAxis.Text = NorlaRia.QLangFile.Str("ENABLEXAXIS", "使能X轴");
            this.cb_EnableYAxis.Text = NorlaRia.QLangFile.Str("ENABLEYAXIS", "使能Y轴");
            this.bt_XGoHome.Text = NorlaRia.QLangFile.Str("HOME", "回零");
            this.bt_YGoHome.Text = NorlaRia.QLangFile.Str("HOME", "回零");
            this.label16.Text = NorlaRia.QLangFile.Str("STARTPOS", "起始位置");
            this.label11.Text = NorlaRia.QLangFile.Str("NUM", "数目");
            this.label12.Text = NorlaRia.QLangFile.Str("DIS", "间距");
            this.label13.Text = NorlaRia.QLangFile.Str("AIMPOS", "指定位置");
            this.bt_GoCurrentPostion.Text = NorlaRia.QLangFile.Str("GOTOAIMPOS", "运动到指定位置");
            this.bt_FixCurrentPostion.Text = NorlaRia.QLangFile.Str("FIXAIMPOS", "修改指定位置");
            this.bt_AxisApply.Text = NorlaRia.QLangFile.Str("AXISAPPLY", "应用");
            this.label15.Text = NorlaRia.QLangFile.Str("CARDSN", "卡号");
            this.label17.Text = NorlaRia.QLangFile.Str("OBJECTNAME", "对象名");
            this.groupBox3.Text = NorlaRia.QLangFile.Str("MOVEPARAM", "对象移动设置");
            this.label18.Text = NorlaRia.QLangFile.Str("CURRENTCOOR", "当前坐标");
            this.bt_CoorApply.Text = NorlaRia.QLangFile.Str("COORAPPLY", "应用");
            this.label21.Text = NorlaRia.QLangFile.Str("MOVEDIS", "移动步长");
            this.bt_Up.Text = NorlaRia.QLangFile.Str("UP", "上");
            this.bt_Left.Text = NorlaRia.QLangFile.Str("LEFT", "左");
            this.bt_Right.Text = NorlaRia.QLangFile.Str("RIGHT", "右");
            this.bt_Down.Text = NorlaRia.QLangFile.Str("DOWN", "下");
            this.tabPage5.Text = NorlaRia.QLangFile.Str("CONTENTSET", "内容设置");
            this.groupBox4.Text = NorlaRia.QLangFile.Str("CONTENT", "内容");
            this.label22.Text = NorlaRia.QLangFile.Str("CONTENT", "内容");
            this.bt_ChangeText.Text = NorlaRia.QLangFile.Str("CHANGETEXT", "修改");
            this.label23.Text = NorlaRia.QLangFile.Str("INC", "增量：");
            this.label24.Text = NorlaRia.QLangFile.Str("MAXVALUE", "最大值：");
            this.bt_ApplyContent.Text = NorlaRia.QLangFile.Str("APPLYCONTENT", "应用");
            this.label25.Text = NorlaRia.QLangFile.Str("CURRENTLINE", "当前行");
            this.cb_EnableTxt.Text = NorlaRia.QLangFile.Str("ENABLETXT", "使能Txt");
            this.bt_TxtApply.Text = NorlaRia.QLangFile.Str("TXTAPPLY", "应用");
            this.groupBox5.Text = NorlaRia.QLangFile.Str("FILEEXPORT", "文件导出");
            this.cb_EnableSaveExcel.Text = NorlaRia.QLangFile.Str("ENABLESAVEEXCEL", "使能");
            this.cb_EnableRepate.Text = NorlaRia.QLangFile.Str("ENABLECHECKREPET", "检查重复");
            this.bt_OpenExcel.Text = NorlaRia.QLangFile.Str("OPENEXCEL", "打开");
        }
        //排序算法
        void BubbleSort(int[] R)
        {
            bool exchange;
            // Each pass carries the smallest remaining value down to R[i], so R[0..i] is sorted
            // after pass i; for [3,-1,0], pass 0 swaps -1 to the front giving [-1,3,0], pass 1
            // swaps to [-1,0,3], and pass 2 makes no swap and returns.
            for (int i = 0; i < R.Length; i++) //最多做R.Length-1趟排序
            {
                exchange = false; //本趟排序开始前，交换标志应为假false
                // Scanning from the end toward i lets one small value move several places in a
                // single pass.
                for (int j = R.Length - 2; j >= i; j--) //对当前无序区间R[i..length-1]进行排序
                    if (R[j + 1] < R[j]) //交换条件
                    {
                        int iTemp;
                        iTemp = R[j + 1];
                        R[j + 1] = R[j];
                        R[j] = iTemp;
                        exchange = true; //发生了交换，故将交换标志置为真
                    }
                if (!exchange) //本趟排序未发生交换，提前终止算法
                    return; //return语句返回主调函数
            }
        }
        //存储所有的参数到配置文件
        private void SaveParam()
        {
            // FILE and TEXT keys use the slot index and CHECKED the card index, as LoadParam reads
            // them back.
            for (int i = 0; i < 8; i++)
            {
                // All eight slots are written, whether or not a card was found for them.
                ParamIni.SetValue("PARAM", "FILE" + i.ToString(), FileList[i]);
                ParamIni.SetValueB("PARAM", "CHECKED" + i.ToString(), CardisCheck[i]);
                ParamIni.SetValue("PARAM", "TEXT" + i.ToString(), textboxstr[i]);
            }
            ParamIni.SetValueB("PARAM", "CONTINUE", bContinueMode);
            ParamIni.SetValueB("PARAM", "FLY", bFlyMode);
            ParamIni.SetValueB("PARAM", "CHECK", bCheckMark);
            // param.ini is written out before any SET values are touched.
            ParamIni.WriteFile();
            // The SET values are taken straight from the current state of the form's controls.
            m_qSet.SetValueB("SET", "MULTISTART", cb_MultiStart.Checked);
            m_qSet.SetValue("SET", "FINISHIO", cbb_OutPort.Text);
            m_qSet.SetValue("SET", "FINISHDELAY", tb_Delay.Text);
            m_qSet.SetValue("SET", "READYIO", cbb_ReadyOut.Text);
            m_qSet.SetValueB("SET", "MULTIFILE", cb_EnableMultiFile.Checked);
            m_qSet.SetValueB("SET", "MULTIFILESIGLEINPUT", cb_MultiFileSigleInput.Checked);
            // The checked radio button becomes MULTIFILETYPE 0, 1 or 2; if none is checked the key
            // is not set here and keeps its earlier value.
            if (radioButton1.Checked == true)
            {
                m_qSet.SetValue("SET", "MULTIFILETYPE", "0");
            }
            else if (radioButton2.Checked == true)
            {
                m_qSet.SetValue("SET", "MULTIFILETYPE", "1");
            }
            else if (radioButton3.Checked == true)
            {
                m_qSet.SetValue("SET", "MULTIFILETYPE", "2");
            }
            m_qSet.SetValue("SET", "MULTIFILEPATH", tb_MultiFilePath.Text);
            m_qSet.SetValueB("SET", "ENABLEXAXIS", cb_EnableXAxis.Checked);
            m_qSet.SetValueB("SET", "ENABLEYAXIS", cb_EnableYAxis.Checked);
            // Axis fields are stored as the raw text typed in, with no parsing, so invalid numbers
            // are saved unchanged.
            m_qSet.SetValue("SET", "XAIXSSTARTPOS", tb_XStartPos.Text);
            m_qSet.SetValue("SET", "YAIXSSTARTPOS", tb_YStartPos.Text);
            m_qSet.SetValue("SET", "XAXISNUM", tb_XNum.Text);
            m_qSet.SetValue("SET", "YAIXSNUM", tb_YNum.Text);
            m_qSet.SetValue("SET", "XAXISDIS", tb_XDis.Text);
            m_qSet.SetValue("SET", "YAXISDIS", tb_YDis.Text);
            m_qSet.SetValueB("SET", "ENABLESAVEEXCEL", cb_EnableSaveExcel.Checked);
            m_qSet.SetValueB("SET", "ENABLEREPATE", cb_EnableRepate.Checked);
            m_qSet.SetValue("SET", "SAVECONTENTEXCELPATH", tb_SaveContentToExcel.Text);
            m_qSet.SetValueB("SET", "ENABLEONEBYONE", cb_OneByOne.Checked);
            // Six text-file paths are saved, one per TxtPath key, while the card arrays have eight
            // slots.
            m_qSet.SetValue("SET", "TxtPath0", tb_TxtPath0.Text);
            m_qSet.SetValue("SET", "TxtPath1", tb_TxtPath1.Text);
            m_qSet.SetValue("SET", "TxtPath2", tb_TxtPath2.Text);
            m_qSet.SetValue("SET", "TxtPath3", tb_TxtPath3.Text);
            m_qSet.SetValue("SET", "TxtPath4", tb_TxtPath4.Text);
            m_qSet.SetValue("SET", "TxtPath5", tb_TxtPath5.Text);
            m_qSet.SetValueB("SET", "EnableTxt", cb_EnableTxt.Checked);
            m_qSet.SetValue("SET", "TxtLineSN", tb_TxtLineSN.Text);
            // Set.ini changes are written in one call after every SET value has been assigned.
            m_qSet.WriteFile();
        }
    }   
}
