/*
 * Maintains one TCP connection to a server through asynchronous socket calls. Connect starts the
 * connect, and the Connected callback creates the ClientSession, raises ConnectedServer and starts
 * the receive loop. RecvData turns each read into a string with the encoder and, if a decoder is
 * set, splits it into packets, keeping any remainder in session.Datagram for the next read. It
 * raises ReceivedDatagram for each packet and then issues the next receive. A zero-byte read or a
 * socket error raises DisConnectedServer and closes the session, and all events are raised from
 * inside these socket callbacks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace NorlaRia.TcpIP
{
	/// <summary>
	/// 客户端类
	/// 通过调用Close可以断开此连接
	/// </summary>
	public class CSClient
	{
		/// <summary>
		/// 缺省数据接收缓冲区长度
		/// </summary>
		public const int DefaultBufferSize = 65536;

		/// <summary>
		/// Null until the Connected callback runs, and set back to null by Close.
		/// </summary>
		private ClientSession session;
		private DatagramEncoder codeEncoder;
		/// <summary>
		/// Set only through the Decoder property; while it is null, each received string is passed
		/// on as one whole packet.
		/// </summary>
		private DatagramDecoder codeDecoder;
		private bool isConnected = false;
		/// <summary>
		/// 数据接收缓冲区
		/// </summary>
		private byte[] recvDataBuffer = new byte[DefaultBufferSize];

		/// <summary>
		/// 如果用户不提供一个编码解码对象，那么通讯用缺省的编码对象进行通讯
		/// 缺省的是unicode编码
		/// </summary>
		public CSClient()
		{
			// The decoder is left null here, so received data is not split unless Decoder is
			// assigned later.
			codeEncoder = new DatagramEncoder(DatagramEncoder.EncodingMethod.Unicode);
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="coder">客户端和服务器通讯用的编码解码器</param>
		public CSClient(DatagramEncoder coder)
		{
			// The argument is used only as the encoder; codeDecoder stays null.
			codeEncoder = coder;
		}

		public event CSNetEvent ConnectedServer;
		public event CSNetEvent ReceivedDatagram;
		public event CSNetEvent DisConnectedServer;

		/// <summary>
		/// 和服务器连接当前会话
		/// </summary>
		public ClientSession ClientSession
		{
			get
			{
				return session;
			}
		}

		/// <summary>
		/// 是否连接成功
		/// </summary>
		public bool IsConnected
		{
			get
			{
				return isConnected;
			}
		}

		/// <summary>
		/// 数据包编码解码器
		/// </summary>
		public DatagramDecoder Decoder
		{
			get
			{
				return codeDecoder;
			}
			set
			{
				codeDecoder = value;
			}
		}

		public DatagramEncoder Encoder
		{
			get
			{
				return codeEncoder;
			}
		}

		/// <summary>
		/// 与服务器建立链接
		/// 与服务器链接成功后将触发CSClient.ConnectedServer事件
		/// </summary>
		/// <param name="ip">服务器ip</param>
		/// <param name="port">服务器端口</param>
		public virtual void Connect(string ip, int port)
		{
			// Reconnecting first closes the current session, so one client holds at most one
			// session.
			if(IsConnected)
			{
				System.Diagnostics.Debug.Assert(session!=null);
				Close();
			}

			// 启动链接
			Socket cs = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
			// IPAddress.Parse accepts only address text, not host names, and the socket is IPv4
			// only.
			IPEndPoint endPointsAccept = new IPEndPoint(IPAddress.Parse(ip),port);
			// Returns at once; IsConnected stays false until the Connected callback runs, so a
			// Send made right after Connect throws ApplicationException.
			cs.BeginConnect(endPointsAccept,new AsyncCallback(Connected), cs);
		}
		
		/// <summary>
		/// 向服务器发送字符串消息
		/// </summary>
		/// <param name="datagram">数据包</param>
		public virtual void Send(string datagram)
		{
			if(datagram.Length == 0)
				return;

			if(!isConnected)
				throw new System.ApplicationException("没有连接服务器，不能发送数据");

			byte[] data = codeEncoder.GetEncodingBytes(datagram);
			
			// The send completes in SendDataEnd; the caller gets no notice of completion or
			// failure.
			session.ClientSocket.BeginSend(data,0,data.Length,SocketFlags.None,new AsyncCallback(SendDataEnd), session.ClientSocket);
		}

		/// <summary>
		/// 向服务器发送字节消息
		/// </summary>
		/// <param name="data">数据包</param>
		public virtual void Send(byte[] data)
		{
			if(data.Length == 0)
				return;

			if(!isConnected)
				throw new System.ApplicationException("没有连接服务器，不能发送数据");
			
			session.ClientSocket.BeginSend(data,0,data.Length,SocketFlags.None,new AsyncCallback(SendDataEnd), session.ClientSocket);
		}

		/// <summary>
		/// 断开链接
		/// </summary>
		public virtual void Close()
		{
			// Calling Close when not connected does nothing.
			if(!isConnected)
				return;

			session.Close();
			session = null;
			isConnected = false;
		}

		#region 响应网络操作的回调方法

		/// <summary>
		/// 数据发送完毕回调方法
		/// </summary>
		/// <param name="iar"></param>
		protected virtual void SendDataEnd(IAsyncResult iar)
		{
			Socket handler = (Socket)iar.AsyncState;
			int bytesSend;
			// A failed send is dropped here, on the callback thread; a lost connection is reported
			// by the receive loop.
			try
			{
				bytesSend = handler.EndSend(iar);
			}
			catch(SocketException)
			{
				return;
			}
			catch(ObjectDisposedException)
			{
				return;
			}

			System.Diagnostics.Debug.Assert(bytesSend != 0);
		}

		/// <summary>
		/// 已建立链接回调方法
		/// </summary>
		/// <param name="iar"></param>
		protected virtual void Connected(IAsyncResult iar)
		{
			Socket handler = (Socket)iar.AsyncState;
			// If the connect failed, the socket is closed, nothing below runs and IsConnected stays
			// false.
			try
			{
				handler.EndConnect(iar);
			}
			catch(SocketException)
			{
				handler.Close();
				return;
			}

			session = new ClientSession(handler);
			isConnected = true;

			// Handlers run before the first receive is issued; one that calls Close ends it here.
			if( ConnectedServer != null )
				ConnectedServer(this, new CSEventArgs(session));

			// 开始接收数据
			if(isConnected)
				handler.BeginReceive(recvDataBuffer,0,DefaultBufferSize,SocketFlags.None,new AsyncCallback(RecvData),handler);
		}

		/// <summary>
		/// 收到数据回调方法
		/// </summary>
		/// <param name="iar"></param>
		protected virtual void RecvData(IAsyncResult iar)
		{
			Socket handler = (Socket)iar.AsyncState;
			// The session this read belongs to: a handler that calls Close sets the field to null,
			// and the next receive on the closed socket then ends the loop below.
			ClientSession session = this.session;
			int bytesRead;
			try
			{
				bytesRead = handler.EndReceive(iar);
				// A zero-byte read means the server closed the connection; the session is closed and
				// the method returns without issuing another receive, which ends the loop.
				if(bytesRead == 0)
				{
					session.TypeOfExit = ClientSession.SessionExitType.NormalExit;

					if(DisConnectedServer != null)
						DisConnectedServer(this, new CSEventArgs(session));

					Close();
					return ;
				}

				// Only the first bytesRead bytes of the shared buffer are converted; the buffer is
				// reused because the next receive is issued only after this one is processed.
				string datagram = codeEncoder.GetEncodingString(recvDataBuffer,bytesRead);

				// With no ReceivedDatagram subscriber the data is dropped, and no remainder is
				// stored.
				if( ReceivedDatagram != null )
				{
					// 先解码
					if( codeDecoder != null )
					{
						// 再分包
						if(session.Datagram != null && session.Datagram.Length > 0)
						{
							// Joins the remainder of the last read to this one, e.g. a kept "AB"
							// and a new "CD" give "ABCD".
							datagram = session.Datagram + datagram;
						}

						// datagram is passed by ref, and whatever it holds afterwards is stored as
						// the remainder below.
						string[] tempDatagramsList = codeDecoder.Decode(ref datagram);

						// 上传数据包
						foreach(string s in tempDatagramsList)
						{
							// Each packet gets its own clone, so handlers never change the
							// Datagram of the shared session.
							ClientSession uploadSession = (ClientSession)session.Clone();
							uploadSession.Datagram = s;
							ReceivedDatagram(this,new CSEventArgs(uploadSession));
						}
						
						// 多余的剩下的数据包，保存在会话类的数据包存储变量中
						session.Datagram = datagram;
					}
					else // 不需要编解码对象，所有收到的字符串即是数据包
					{
						ClientSession uploadSession = (ClientSession)session.Clone();
						uploadSession.Datagram = datagram;

						// 返回数据包
						ReceivedDatagram(this,new CSEventArgs(uploadSession));
					}
				}

				// 准备继续接收数据
				session.ClientSocket.BeginReceive(recvDataBuffer,0,DefaultBufferSize,SocketFlags.None,new AsyncCallback(RecvData),session.ClientSocket);
			}
			catch(System.Net.Sockets.SocketException)
			{
				// A connection reset, like any other socket error, is reported as a disconnect and
				// closes the session, since nothing would catch it on the callback thread.
				session.TypeOfExit = ClientSession.SessionExitType.ExceptionExit;
				if(DisConnectedServer!=null)
					DisConnectedServer(this, new CSEventArgs(session));
				Close();
			}
			catch(System.ObjectDisposedException)
			{
			}
		}

		#endregion
	}
}
