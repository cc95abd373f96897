using System;
using System.Text;
using System.Runtime.InteropServices;



namespace Lmclib2
{
	/// <summary>
	/// 错误码及其含义说明
	/// </summary>
	public enum LmcErrCode
	{
		/// <summary>
		/// Values count up from 0 in declaration order, so LMC1_ERR_NODEVICE is 4 and
		/// LMC1_ERR_PARAM is 20. The extern methods return the native integer as this enum
		/// directly, so entries must not be reordered or inserted in the middle, or every later
		/// code would get the wrong name.
		/// </summary>
		LMC1_ERR_SUCCESS	= 0,			// 成功
		LMC1_ERR_EZCADRUN,					// 发现EZCAD已经在运行
		LMC1_ERR_NOFINDCFGFILE,				// 找不到EZCAD.CFG
		LMC1_ERR_FAILEDOPEN,				// 打开LMC失败 	
		LMC1_ERR_NODEVICE,					// 没有LMC设备 	
		LMC1_ERR_HARDVER,					// lmc设备版本错误 	
		LMC1_ERR_DEVCFG,					// 找不到设备配置文件 		MarkCfg
		LMC1_ERR_STOPSIGNAL,				// 有报警信号 	
		LMC1_ERR_USERSTOP,					// 用户中断
		LMC1_ERR_UNKNOW,					// 不明错误
		LMC1_ERR_OUTTIME,					// 超时
		LMC1_ERR_NOINITIAL,					// 未初始化 
		LMC1_ERR_READFILE,					// 读文件失败
		LMC1_ERR_OWENWNDNULL,				// 窗口为空 
		LMC1_ERR_NOFINDFONT,				// 找不到字体 
		LMC1_ERR_PENNO,						// 笔号错误  	
		LMC1_ERR_NOTTEXT,					// 指定对象不是文本对象 
		LMC1_ERR_SAVEFILE,					// 保存文件失败 
		LMC1_ERR_NOFINDENT,					// 保存文件失败找不到指定对象 
		LMC1_ERR_STATUE,					// 当前状态不能执行此操作 
		/// <summary>
		/// Last code, 20. It has no inline note, but GetErrorText maps it to "参数输入错误".
		/// </summary>
		LMC1_ERR_PARAM
	};


	/// <summary>
	/// 基于LMC1控制卡保证的类，对多个LMC1控制器进行型号有限制
	/// </summary>
	public class LmcMulti
	{
		private int[] CardSn = new int[8];

		#region DLL entry function
		
		/// <summary>
		/// 初识化DLL
		/// </summary>
		/// <param name="PathName">主窗口程序名来初始化</param>
		/// <param name="bTestMode">测试系统模式:不连接设备,并且不校正设备版本号</param>
		/// <param name="handle">版本号校正</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_Initial", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode Initialize(string PathName, bool bTestMode, int handle);

		/// <summary>
		/// 关闭DLL
		/// </summary>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_Close", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode Close();

		/// <summary>
		/// 得到所有控制卡的序列号
		/// </summary>
		/// <param name="sn">序列号数组名</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetAllCardSN", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode GetAllCardSN(int[] sn);

		/// <summary>
		/// 从文件中读出数据，装入卡内存
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="FileName">文件名</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_LoadEzdFile", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode LoadEzdFile(int nCard, string FileName);

		/// <summary>
		/// 读控制卡的输入端口（读IN0~IN15，返回其值）
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="data">端口值的变量名</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_ReadPort", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode ReadPort(int nCard, ref ushort data);

		/// <summary>
		/// 得到输出IO状态
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="data">输出IO状态</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetOutPort", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode GetOutPort(int nCard, ref ushort data);

		/// <summary>
		/// 控制卡输出端口状态（写OUT0~OUT15）
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="data">写入的端口值</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_WritePort", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode WritePort(int nCard, ushort data);

		/// <summary>
		/// 写命令(激光打标)
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="Fly">非0：是飞标，循环：0:无限循环,1~65535:循环次数</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_Mark", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode Mark(int nCard, bool Fly);

		/// <summary>
		/// 按指定笔号打标
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="nPenNum">笔号</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_MarkEntityByPen", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode MarkEntityByPen(int nCard, int nPenNum);

		/// <summary>
		/// 删除位图
		/// </summary>
		/// <param name="hObject">位图句柄</param>
		/// <returns></returns>
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		internal static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// 得到指定ZEDC文件预览图
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="nhandle">窗口句柄，为0时由函数分配</param>
		/// <param name="bmpwidth">位图宽度，默认400</param>
		/// <param name="bmpheight">位图高度，默认400</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetPrevBitmap2", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern IntPtr GetPrevBitmap(int nCard, int nhandle, int bmpwidth, int bmpheight);

		/// <summary>
		/// 判断打标是否完成
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_IsMarkFinish", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern bool IsMarkFinish(int nCard);

		/// <summary>
		/// 停止打标
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_StopMark", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern bool StopMark(int nCard);

		/// <summary>
		/// 装载设备配置文件
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_SetDevCfg", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode SetDevCfg(int nCard);

		/// <summary>
		/// 保存实体库到文件
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="strFileName">文件名</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_SaveEntLibToFile", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode SaveEntLibToFile(int nCard, string strFileName);

		/// <summary>
		/// 红光指示实体库的轮廓
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_RedLightMark", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode RedMark(int nCard);

		/// <summary>
		/// 修改文本对象的内容
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="EntName">实体名</param>
		/// <param name="NewText">新的内容</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_ChangeTextByName", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode ChangeTextByName(int nCard, string EntName, string NewText);

		/// <summary>
		/// 得TEXT内内容
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="strEntName">实体名</param>
		/// <param name="Text">文本字符串</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetTextByName", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode GetTextByName(int nCard, string strEntName, StringBuilder Text);

		/// <summary>
		/// 返回功能ID用于判断系统功能编辑数据使用
		/// </summary>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetFuntionID", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern ushort GetFuntionID();

		/// <summary>
		/// 用控制卡电机复位输出
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="bEnAxis1">使能第一轴</param>
		/// <param name="bEnAxis2">使能第二轴</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_Reset", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode ResetAxis(int nCard, bool bEnAxis1, bool bEnAxis2);

		/// <summary>
		/// 电机向指定坐标移动
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="axis">轴的索引，必须在0~1范围内（0：1轴；1：2轴）</param>
		/// <param name="GoalPos">目标位置（毫米）</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_AxisMoveTo", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode AxisMoveTo(int nCard, int axis, double GoalPos);

		/// <summary>
		/// 电机矫正原点到当前点
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="axis">轴的索引，必须在0~1范围内（0：1轴；1：2轴）</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_AxisCorrectOrigin", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode AxisGoHome(int nCard, int axis);

		/// <summary>
		/// 读取电机当前坐标
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="axis">轴索引，必须在0~1范围内（0：1轴；1：2轴）</param>
		/// <returns>返回当前坐标</returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetAxisCoor", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern double GetAxisCoor(int nCard, int axis);

		/// <summary>
		/// 电机向指定位置移动（脉冲）
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="axis">轴索引，必须在0~1范围内（0：1轴；1：2轴）</param>
		/// <param name="nGoalPos">目标坐标（脉冲）</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_AxisMoveToPulse", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode AxisMoveToPulse(int nCard, int axis, int nGoalPos);

		/// <summary>
		/// 读取电机的当前坐标场读脉冲
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="axis">轴索引，必须在0~1范围内（0：1轴；1：2轴）</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetAxisCoorPulse", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetAxisCoorPulse(int nCard, int axis);

		/// <summary>
		/// 设置电机运动参数
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="axis">轴索引，必须在0~1范围内（0：1轴；1：2轴）</param>
		/// <param name="fAxisAccTime">加速时间（mS）</param>
		/// <param name="fAxisMinSpeed">初速度（mm/s）</param>
		/// <param name="fAxisMaxSpeed">最高速度（mm/s）</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_SetAxisMoveParam", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode SetAxisMoveParam(int nCard, int axis, double fAxisAccTime, double fAxisMinSpeed, double fAxisMaxSpeed);

		/// <summary>
		/// 实体库内的所有对象绕自定义点旋转
		/// 这里是直接修改，不可用undo返回
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="dMoveX">对象延x轴移动的距离</param>
		/// <param name="dMoveY">对象延y轴移动的距离</param>
		/// <param name="dCenterX">绕的中心点的X坐标</param>
		/// <param name="dCenterY">绕的中心点的Y坐标</param>
		/// <param name="dRotateAng">旋转角度</param>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_SetRotateMoveParam", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern void SetRotateMoveParam(int nCard, double dMoveX, double dMoveY, double dCenterX, double dCenterY, double dRotateAng);

		/// <summary>
		/// 按出定实体名查找实体并返回实体的最大最小坐标
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="strEntName">实体名</param>
		/// <param name="dMinx">坐标x标记，最小x</param>
		/// <param name="dMiny">坐标y标记，最小y</param>
		/// <param name="dMaxx">坐标x最大，最大x</param>
		/// <param name="dMaxy">坐标y最大，最大y</param>
		/// <param name="dz">坐标z轴，结果忽略</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetEntSize", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode GetEntSize(int nCard, string strEntName, ref double dMinx, ref double dMiny, ref double dMaxx, ref double dMaxy, ref double dz);

		/// <summary>
		/// 得到当前实体库内对象的个数
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetEntityCount", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetEntityCount(int nCard);

		/// <summary>
		/// 移动实体
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="strEntName">实体名</param>
		/// <param name="dMovex">x移动的距离</param>
		/// <param name="dMovey">y移动的距离</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_MoveEnt", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode MoveEnt(int nCard, string strEntName, ref double dMovex, ref double dMovey);
		
		/// <summary>
		/// 得到实体名
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="nEntityIndex">标读取实体的索号</param>
		/// <param name="entname">实体名存储字符串</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_GetEntityName", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern LmcErrCode lmc1_GetEntityNameByIndex(int nCard, int nEntityIndex, StringBuilder entname);
		
		/// <summary>
		/// 红光指示指定实体的轮廓
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="EntName">实体名</param>
		/// <returns></returns>
		[DllImport("MultiMarkEzd", EntryPoint = "lmc1_RedLightMarkContourByEnt", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern LmcErrCode RedMarkContourByEnt(int nCard, string EntName);
		#endregion


		#region Method
		/// <summary>
		/// 得到错误信息
		/// </summary>
		/// <param name="error"></param>
		/// <returns></returns>
		public static string GetErrorText(LmcErrCode error)
		{
			// Every member of LmcErrCode has its own case here. When adding a member to the enum,
			// add a case too, or it will fall through to the default text at the end.
			switch (error)
			{
				case LmcErrCode.LMC1_ERR_SUCCESS:		// 成功
					return "成功";
				case LmcErrCode.LMC1_ERR_EZCADRUN:		// 发现EZCAD已经在运行
					return "发现EZCAD已经在运行";
				case LmcErrCode.LMC1_ERR_NOFINDCFGFILE:	// 找不到EZCAD.CFG
					return "找不到EZCAD.CFG";
				case LmcErrCode.LMC1_ERR_FAILEDOPEN:	// 打开LMC失败 	
					return "打开LMC失败";
				case LmcErrCode.LMC1_ERR_NODEVICE:		// 没有LMC设备
					return "没有LMC设备";
				case LmcErrCode.LMC1_ERR_HARDVER:		// lmc设备版本错误 	
					return "lmc设备版本错误";
				case LmcErrCode.LMC1_ERR_DEVCFG:		// 找不到设备配置文件 		MarkCfg
					return "找不到设备配置文件MarkCfg";
				case LmcErrCode.LMC1_ERR_STOPSIGNAL:	// 有报警信号 	
					return "有报警信号";
				case LmcErrCode.LMC1_ERR_USERSTOP:		// 用户中断
					return "用户中断";
				case LmcErrCode.LMC1_ERR_UNKNOW:		// 不明错误
					return "不明错误";
				case LmcErrCode.LMC1_ERR_OUTTIME:		// 超时
					return "超时";
				case LmcErrCode.LMC1_ERR_NOINITIAL:		// 未初始化 
					return "未初始化";
				case LmcErrCode.LMC1_ERR_READFILE:		// 读文件失败
					return "读文件失败";
				case LmcErrCode.LMC1_ERR_OWENWNDNULL:	// 窗口为空 
					return "窗口为空";
				case LmcErrCode.LMC1_ERR_NOFINDFONT:	// 找不到字体 
					return "找不到字体";
				case LmcErrCode.LMC1_ERR_PENNO:			// 笔号错误  	
					return "笔号错误";
				case LmcErrCode.LMC1_ERR_NOTTEXT:		// 指定对象不是文本对象 
					return "指定对象不是文本对象";
				case LmcErrCode.LMC1_ERR_SAVEFILE:		// 保存文件失败 
					return "保存文件失败";
				case LmcErrCode.LMC1_ERR_NOFINDENT:		// 保存文件失败找不到指定对象 
					return "保存文件失败找不到指定对象";
				case LmcErrCode.LMC1_ERR_STATUE:		// 当前状态不能执行此操作 
					return "当前状态不能执行此操作";
				case LmcErrCode.LMC1_ERR_PARAM:
					return "参数输入错误";
			}
			// A native integer outside 0 to 20 is still a legal LmcErrCode value in C#, so it
			// reaches this line. It gets the same text as LMC1_ERR_PARAM, which means an unknown
			// code cannot be told apart from a parameter error by its message.
			return "参数输入错误";
		}

		/// <summary>
		/// 得到指定ZEDC文件预览图
		/// </summary>
		/// <param name="nCard">非0 查找序列号的卡，如果找不到则报错，0直接打开第1个工作的卡</param>
		/// <param name="bmpwidth">位图宽度，默认400</param>
		/// <param name="bmpheight">位图高度，默认400</param>
		/// <returns></returns>
		public static System.Drawing.Image GetEzdFilePreviewImage(int nCard, int bmpwidth, int bmpheight)
		{
			// Window handle 0 lets the native side allocate one, as the nhandle note on
			// GetPrevBitmap says. Width and height are passed through as given, for example 400 by
			// 400. Each call yields a fresh GDI bitmap handle that this method must release.
			IntPtr hbitmap = GetPrevBitmap(nCard, 0, bmpwidth, bmpheight);
			// Image.FromHbitmap builds a GDI+ bitmap from the handle but does not take ownership
			// of it. The caller of this method owns the returned Image and is responsible for
			// disposing it.
			System.Drawing.Image img = System.Drawing.Image.FromHbitmap(hbitmap);
			// Must come after FromHbitmap has returned, because the handle is still being read
			// until then. Without this call one GDI handle would stay allocated for every preview
			// requested.
			DeleteObject(hbitmap);
			return img;
		}

		/// <summary>
		/// GetEntityNameByIndex 的包装
		/// 得到实体名
		/// </summary>
		/// <param name="nCard"></param>
		/// <param name="nEntityIndex"></param>
		/// <returns></returns>
		public static string GetEntityNameByIndex(int nCard, int nEntityIndex)
		{
			// Capacity 255 is the size of the character buffer the native call writes the entity
			// name into. With CharSet.Unicode it is marshalled as a wide-character buffer of that
			// many characters.
			StringBuilder entname = new StringBuilder("", 255);
			// The LmcErrCode result is not passed on. The caller only receives whatever text the
			// buffer holds afterwards, which is the empty starting value if the native side wrote
			// nothing.
			lmc1_GetEntityNameByIndex(nCard, nEntityIndex, entname);
			return entname.ToString();
		}

		#endregion
	}

}
