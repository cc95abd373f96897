/*
 * Sends commands to a serial device and matches replies to them, handing any other received data
 * to a virtual hook. The DataReceived handler appends incoming bytes to a shared list under a
 * lock. A polling thread cuts frames from that list, either at a fixed length or up to the stop
 * byte. Each frame goes either to a SendCmd call that is waiting for an answer, through a
 * mutex-guarded slot, or to OnReceiveStateCmd. OpenPort must succeed before any SendCmd call or
 * use of the timeout properties, because they all use m_comPort. Failures are shown in a
 * MessageBox and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace NorlaRia
{
    /// <summary>
    /// Derive from this class and override OnReceiveStateCmd to receive frames that arrive while no
    /// SendCmd is waiting for an answer.
    /// </summary>
    public class QSerialPort:IDisposable
    {
        /// <summary>
        /// Frame terminator, used only while AnswerIsFixedLength is false; the stop byte stays at
        /// the end of each frame that is handed on.
        /// </summary>
        public byte AnswerStopByte
        {
            get { return m_byteAnswerStopChar; }
            set { m_byteAnswerStopChar = value; }
        }
        
        /// <summary>
        /// Forwards to the SerialPort that OpenPort creates, so reading or setting it before
        /// OpenPort dereferences a null m_comPort.
        /// </summary>
        public int ReadTimeout
        {
            get { return m_comPort.ReadTimeout; }
            set { m_comPort.ReadTimeout = value; }
        }

        /// <summary>
        /// When true, frames are cut every AnswerFixedLength bytes and AnswerStopByte is ignored;
        /// the parse thread reads the flag on each pass, so a change applies to the next frame it
        /// cuts.
        /// </summary>
        public bool AnswerIsFixedLength
        {
            get { return m_bAnswerIsFixedLength; }
            set { m_bAnswerIsFixedLength = value; }
        }

        public int AnswerFixedLength
        {
            get { return m_nAnswerFixedLength; }
            set { m_nAnswerFixedLength = value; }
        }

        /// <summary>
        /// Milliseconds a waiting SendCmd keeps polling for its answer, in 20 ms steps; the default
        /// 3000 allows up to 150 polls.
        /// </summary>
        public int AnswerTimeout
        {
            get { return m_nAnswerTimeout; }
            set { m_nAnswerTimeout = value; }
        }

        public int WriteTimeout
        {
            get { return m_comPort.WriteTimeout; }
            set { m_comPort.WriteTimeout = value; }
        }

        /// <summary>
        /// 私有字段
        /// </summary>
        private SerialPort m_comPort = null;
        /// <summary>
        /// Holds bytes received but not yet framed; it is filled on the serial event thread and
        /// drained by the parse thread, so both lock it with Monitor.
        /// </summary>
        private List<byte>m_listReceiveBufferByts=new List<byte>(1024*4);
        private Thread m_threadReceiveParse = null;
            
        private byte m_byteAnswerStopChar = 0x0d;
        /// <summary>
        /// True from the moment a SendCmd starts waiting until HandleReceiveCmd delivers a frame or
        /// the wait times out; guarded by m_mutexAnswer.
        /// </summary>
        private bool m_bIsWaitForAnswerState = false;
        /// <summary>
        /// Slot through which HandleReceiveCmd passes a frame to the waiting SendCmd, which takes
        /// it and sets the slot back to null.
        /// </summary>
        private byte[] m_bufAnswerCmd = null;
        private Mutex m_mutexAnswer = new Mutex();
        
        private bool m_bAnswerIsFixedLength = false;
        private int m_nAnswerFixedLength = 10;
        private int m_nAnswerTimeout = 3000;

        public QSerialPort()
        {

        }

        /// <summary>
        /// Runs Dispose, so the parse thread is aborted even if the owner never calls Dispose.
        /// </summary>
        ~QSerialPort()
        {
            Dispose();
        }

        /// <summary>
        /// Aborts the endless parse loop started by OpenPort and closes the port, clearing both
        /// references, so a second call, including the finalizer's, does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_threadReceiveParse != null)
            {
                m_threadReceiveParse.Abort();
                m_threadReceiveParse = null;
            }
            if (m_comPort != null)
            {
                m_comPort.Close();
                m_comPort = null;
            }
        }

        /// <summary>
        /// Releases a port and parse thread opened before, builds the port with the given
        /// settings, hooks QDataReceived, starts the parse thread and opens the port; any exception
        /// is shown in a MessageBox, stops the thread and gives false.
        /// </summary>
        public bool OpenPort(string PortName, int baud, Parity p, int databits, StopBits stopbit)
        {
            Dispose();
            try
            {
                SerialPort newcomport = new SerialPort(PortName, baud, p, databits, stopbit);
                newcomport.DtrEnable = true;
                newcomport.DataReceived += new SerialDataReceivedEventHandler(QDataReceived);

                // The parse thread starts before the port is opened; it only polls the shared byte
                // list, so it does not use m_comPort.
                m_threadReceiveParse = new Thread(ThreadReceiveParse);
                m_threadReceiveParse.Start();

                m_comPort=newcomport;
                m_comPort.Open();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                Dispose();
                return false;
            }
        }
        
        private void QDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only bytes from the port this instance opened are taken.
            if (m_comPort == sender)
            {
                // Reads exactly the bytes available now; more bytes raise another event.
                byte[] bufReceive = new byte[m_comPort.BytesToRead];
                m_comPort.Read(bufReceive, 0, bufReceive.Length);

                // The parse thread removes frames from the same list, so the append must hold the
                // lock.
                Monitor.Enter(m_listReceiveBufferByts);         //调用 Monitor.Enter使线程独占对象
                m_listReceiveBufferByts.AddRange(bufReceive);
                Monitor.Exit(m_listReceiveBufferByts);			//调用 Monitor.Exit使线程释放对象 
            }
        }

        /// <summary>
        /// Endless loop that removes at most one frame from the buffer on each pass. It sleeps 10
        /// ms only when no full frame is there, so frames that arrive back to back are drained
        /// without delay. The frame is handled after the lock is released, so new bytes can still
        /// be appended meanwhile.
        /// </summary>
        private void ThreadReceiveParse()
        {
            while (true)
            {
                byte[] byteReceiveDatas = null;
                Monitor.Enter(m_listReceiveBufferByts);
                // The lock is released in finally, so an Abort from Dispose does not leave it held.
                try
                {
                    if (m_listReceiveBufferByts.Count > 0)
                    {
                        if (m_bAnswerIsFixedLength)
                        {
                            // Example: with a fixed length of 10 and 25 bytes buffered, one pass takes
                            // 10, the next takes 10, and the last 5 wait for more data.
                            if (m_listReceiveBufferByts.Count >= m_nAnswerFixedLength)
                            {
                                byteReceiveDatas = new byte[m_nAnswerFixedLength];
                                m_listReceiveBufferByts.CopyTo(0, byteReceiveDatas, 0, m_nAnswerFixedLength);
                                m_listReceiveBufferByts.RemoveRange(0, m_nAnswerFixedLength);
                            }
                        }
                        else
                        {
                            int nStopCharIndex = -1;
                            // Looks for the first stop byte; if none is buffered yet, nothing is
                            // removed and the partial frame waits.
                            for (int i = 0; i < m_listReceiveBufferByts.Count;i++ )
                            {
                                if (m_listReceiveBufferByts[i] == AnswerStopByte)
                                {
                                    nStopCharIndex = i;
                                    break;
                                }
                            }

                            if (nStopCharIndex != -1)
                            {
                                // Example: buffer "OK\r12" with stop byte 0x0d gives the 3-byte frame
                                // "OK\r" and leaves "12" for later.
                                byteReceiveDatas = new byte[nStopCharIndex + 1];
                                m_listReceiveBufferByts.CopyTo(0, byteReceiveDatas, 0, nStopCharIndex + 1);
                                m_listReceiveBufferByts.RemoveRange(0, nStopCharIndex + 1);
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(m_listReceiveBufferByts);
                }

                if (byteReceiveDatas != null && byteReceiveDatas.Length > 0)
                {
                    HandleReceiveCmd(byteReceiveDatas);
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }
        
        /// <summary>
        /// Gives the frame to a waiting SendCmd, if there is one, by filling m_bufAnswerCmd and
        /// clearing the wait flag together under the mutex. Otherwise it goes to OnReceiveStateCmd.
        /// While a SendCmd is waiting, the first frame to arrive becomes its answer.
        /// </summary>
        private void HandleReceiveCmd(byte[] byteReceiveDatas)
        {
            try
            {
                m_mutexAnswer.WaitOne();
                if (m_bIsWaitForAnswerState)
                {
                    m_bufAnswerCmd = byteReceiveDatas;
                    m_bIsWaitForAnswerState = false;
                }
                else
                {
                    // The mutex is released before the hook runs, so the override does not hold
                    // it.
                    m_mutexAnswer.ReleaseMutex();
                    OnReceiveStateCmd(byteReceiveDatas);
                    return;
                }
                m_mutexAnswer.ReleaseMutex();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Hook for frames no SendCmd claimed; empty here. It runs on the parse thread, so Windows
        /// Forms controls must be updated through Invoke.
        /// </summary>
        public virtual void OnReceiveStateCmd(byte[] byteReceiveDatas)
        {
            
        }

        #region 发送命令
        /// <summary>
        /// Writes the command as ASCII. With bWairForAnswer true, it claims the single answer slot
        /// and polls it every 20 ms until a frame arrives or AnswerTimeout runs out. The answer
        /// string includes the stop byte, for example "OK\r".
        /// </summary>
        public bool SendCmd(string strCmd, bool bWairForAnswer, ref string strAnswer)
        {
            try
            {
                byte[] cmdBuf = Encoding.ASCII.GetBytes(strCmd);

                if (bWairForAnswer)
                {
                    // Only one wait can be pending; if another SendCmd is already waiting, this
                    // call returns false at once, without writing, and leaves that wait untouched.
                    m_mutexAnswer.WaitOne();
                    if (m_bIsWaitForAnswerState)
                    {
                        m_mutexAnswer.ReleaseMutex();
                        return false;
                    }
                    m_bIsWaitForAnswerState = true;
                    m_bufAnswerCmd = null;
                    m_mutexAnswer.ReleaseMutex();
                    // The command is written once the slot is claimed, so an answer that comes
                    // back at once is not handed to the hook.
                    WriteClaimed(cmdBuf);

                    // Each poll holds the mutex only briefly, so the parse thread can deliver a
                    // frame between sleeps.
                    for (int wait_time = 0; wait_time < m_nAnswerTimeout; wait_time += 20)
                    {
                        m_mutexAnswer.WaitOne();
                        if (m_bufAnswerCmd != null)
                        {
                            Debug.Assert(!m_bIsWaitForAnswerState);
                            strAnswer = Encoding.ASCII.GetString(m_bufAnswerCmd);
                            m_bufAnswerCmd = null;
                            m_mutexAnswer.ReleaseMutex();
                            return true;
                        }
                        m_mutexAnswer.ReleaseMutex();
                        Thread.Sleep(20);
                    }

                    // After a timeout the flag is cleared, so a late reply goes to
                    // OnReceiveStateCmd instead of this call.
                    m_mutexAnswer.WaitOne();
                    m_bIsWaitForAnswerState = false;
                    m_mutexAnswer.ReleaseMutex();
                    return false;
                }
                m_comPort.Write(cmdBuf, 0, cmdBuf.Length);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Byte-array form of the call above: the answer frame is returned as is, without text
        /// decoding.
        /// </summary>
        public bool SendCmd(byte[] cmdBuf, bool bWairForAnswer, ref byte[] bufAnswer)
        {
            try
            {
                if (bWairForAnswer)
                {
                    m_mutexAnswer.WaitOne();
                    // As in the string overload, finding another wait pending returns false
                    // without writing and leaves that wait untouched.
                    if (m_bIsWaitForAnswerState)
                    {
                        m_mutexAnswer.ReleaseMutex();
                        return false;
                    }
                    m_bIsWaitForAnswerState = true;
                    m_bufAnswerCmd = null;                       
                    m_mutexAnswer.ReleaseMutex();
                    WriteClaimed(cmdBuf);

                    for (int wait_time = 0; wait_time < m_nAnswerTimeout; wait_time += 20)
                    {
                        m_mutexAnswer.WaitOne();
                        if (m_bufAnswerCmd != null)
                        {
                            Debug.Assert(!m_bIsWaitForAnswerState);
                            bufAnswer = m_bufAnswerCmd;
                            m_bufAnswerCmd = null;
                            m_mutexAnswer.ReleaseMutex();
                            return true;
                        }
                        m_mutexAnswer.ReleaseMutex();
                        Thread.Sleep(20);
                    }

                    m_mutexAnswer.WaitOne();
                    m_bIsWaitForAnswerState = false;
                    m_mutexAnswer.ReleaseMutex();
                    return false;
                }
                m_comPort.Write(cmdBuf, 0, cmdBuf.Length);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes a command whose answer slot the caller has claimed; if the write throws, the
        /// claim is given up before the exception goes on, so later calls can still wait.
        /// </summary>
        private void WriteClaimed(byte[] cmdBuf)
        {
            try
            {
                m_comPort.Write(cmdBuf, 0, cmdBuf.Length);
            }
            catch
            {
                m_mutexAnswer.WaitOne();
                m_bIsWaitForAnswerState = false;
                m_mutexAnswer.ReleaseMutex();
                throw;
            }
        }

        /// <summary>
        /// Sends without waiting; true means the write did not throw.
        /// </summary>
        public bool SendCmd(string strCmd)
        {
            string strAnswer = null;
            return SendCmd(strCmd, false, ref strAnswer);
        }
        
        public bool SendCmd(byte[] cmdBuf)
        {
            byte[] bufAnswer = null;
            return SendCmd(cmdBuf, false, ref bufAnswer);
        }
        #endregion
    }
}
