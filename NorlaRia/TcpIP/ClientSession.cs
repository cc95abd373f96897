/*
 * Represents one connected client socket together with a text buffer and an exit reason. Identity
 * comes from the socket handle: the SessionId is built from it, and Equals and GetHashCode compare
 * it. Two sessions over the same socket therefore count as equal and map to the same hash key.
 */
using System;
using System.Net.Sockets;
using System.Diagnostics;
namespace NorlaRia.TcpIP
{
    /// <summary>
    /// Wraps an integer so it can serve as a key; equality and hash both use only that integer.
    /// </summary>
    public class SessionId
    {
        private int _id;

        public int ID { get { return _id; } }

        public SessionId(int id)
        {
            _id = id;
        }

        public override bool Equals(object obj)  // 重载，实现比较
        {
            if (obj != null)
            {
                // The cast throws InvalidCastException if obj is not a SessionId.
                SessionId right = (SessionId)obj;

                return this._id == right._id;
            }
            else
            {
                if (this == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        // 重载该函数，以获得正确的ValueType,在别的函数中可能要使用到该参数
        public override int GetHashCode()
        {
            return this._id;
        }
        public override string ToString()
        {
            return _id.ToString();
        }
    }


    public class ClientSession : ICloneable
    {
        private SessionId id;
        public SessionId ID { get { return id; } }

        private String datagram;
        public String Datagram {
            get { return datagram; }
            set { datagram = value; }
        }

        private Socket clientSock;
        public Socket ClientSocket { get { return clientSock; } }

        // 退出类型

        public enum SessionExitType { NormalExit=0, ExceptionExit=1 }
        private SessionExitType exitType;

        public SessionExitType TypeOfExit {
            get { return exitType; }
            set { exitType = value; }
        }

        public ClientSession(Socket cliSock)
        {
            Debug.Assert(cliSock != null);

            this.clientSock = cliSock;
            // The socket handle is an IntPtr; casting it to int gives the session number that
            // ToString prints.
            this.id = new SessionId((int)clientSock.Handle);
        }


        /////////////////////////////////
        //!主要重载函数
        public override int GetHashCode()
        {
            return (int)clientSock.Handle;
        }
        // 重载该函数，以获得正确的ValueType
        public override bool Equals(object obj)
        {
            ClientSession right = (ClientSession)obj;

            return (int)this.clientSock.Handle == (int)right.ClientSocket.Handle;
        }

        //重载该函数，以获得正确的ClientSession信息串
        public override string ToString()
        {
            // RemoteEndPoint gives the peer's address and port, so the text reads "Session:" plus
            // the handle number, then "IP:" plus the host and port.
            return String.Format("Session:{0},IP:{1}", this.id, this.clientSock.RemoteEndPoint.ToString());
        }


        // 辅助函数 :关闭客户端
        public void Close()
        {
            Debug.Assert(this.clientSock!=null);

            // Shutting down both directions first ends sending and receiving before the socket is
            // released; a peer that has already dropped the connection makes Shutdown throw, and
            // the socket is released all the same.
            try
            {
                this.clientSock.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            this.clientSock.Close();
        }

        #region ICloneable Members

        public object Clone()
        {
            // The clone holds the same Socket object, so it equals the original and closing either
            // closes the socket for both.
            ClientSession newObj = new ClientSession(this.clientSock);
            newObj.Datagram = this.datagram;

            newObj.TypeOfExit = this.exitType;

            return newObj;
        }

        #endregion
    }
}
