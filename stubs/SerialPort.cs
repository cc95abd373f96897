/*
 * Stand-in for System.IO.Ports.SerialPort, compiled into the program in place of Mono's, whose
 * DataReceived is never raised and whose Open fails on a pseudo-terminal. It holds only the
 * members that Form1 and NorlaRia.QSerialPort call. Open sets the device file raw at the asked
 * frame with stty, then a background thread reads it into a buffer and raises DataReceived when
 * bytes came. GetPortNames lists /dev/ttyS*, /dev/ttyUSB*, /dev/ttyACM* and the pseudo-terminal
 * links /tmp/ttyV* (made with socat, see the README).
 */
#pragma warning disable CS0436
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort
    {
        // Events of all ports are raised one at a time, as the handlers share the form's buffers.
        private static readonly object s_eventLock = new object();
        private readonly List<byte> m_buffer = new List<byte>();
        private FileStream m_reader;
        private FileStream m_writer;

        public SerialPort()
        {
            PortName = "COM1";
            BaudRate = 9600;
            DataBits = 8;
            Parity = Parity.None;
            StopBits = StopBits.One;
        }

        public SerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            PortName = portName;
            BaudRate = baudRate;
            Parity = parity;
            DataBits = dataBits;
            StopBits = stopBits;
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        /// <summary>
        /// In this stub ReadTimeout, WriteTimeout and DtrEnable are only stored. No read or write
        /// times out and the DTR line is not set, unlike SerialPort, which applies them to the
        /// port.
        /// </summary>
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public bool DtrEnable { get; set; }
        public bool IsOpen { get; private set; }

        public int BytesToRead
        {
            get { lock (m_buffer) return m_buffer.Count; }
        }

        public static string[] GetPortNames()
        {
            var names = new List<string>();
            foreach (string pattern in new[] { "ttyS*", "ttyUSB*", "ttyACM*" })
                names.AddRange(Directory.GetFiles("/dev", pattern).OrderBy(n => n));
            names.AddRange(Directory.GetFiles("/tmp", "ttyV*").OrderBy(n => n));
            return names.ToArray();
        }

        public void Open()
        {
            if (IsOpen)
                throw new InvalidOperationException("The port is already open.");
            if (!File.Exists(PortName))
                throw new IOException("The port '" + PortName + "' does not exist.");
            string parity = Parity == Parity.None ? "-parenb" : "parenb " + (Parity == Parity.Odd || Parity == Parity.Mark ? "parodd" : "-parodd")
                + (Parity == Parity.Mark || Parity == Parity.Space ? " cmspar" : "");
            // min 0 time 1: a read returns after 0.1 s without data, so the thread sees Close.
            Stty(string.Format("raw -echo {0} cs{1} {2} {3} min 0 time 1", BaudRate, DataBits, parity,
                StopBits == StopBits.One ? "-cstopb" : "cstopb"));
            m_reader = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            m_writer = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            IsOpen = true;
            new Thread(ReadLoop) { IsBackground = true }.Start(m_reader);
        }

        public void Close()
        {
            if (!IsOpen)
                return;
            IsOpen = false;
            m_writer.Dispose();
        }

        /// <summary>
        /// Here Read returns 0 at once when nothing is buffered, and it also works on a closed
        /// port, as BytesToRead does. SerialPort instead blocks until a byte comes or ReadTimeout
        /// runs out, and it throws InvalidOperationException when the port is closed.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (m_buffer)
            {
                count = Math.Min(count, m_buffer.Count);
                m_buffer.CopyTo(0, buffer, offset, count);
                m_buffer.RemoveRange(0, count);
                return count;
            }
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Write(bytes, 0, bytes.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen)
                throw new InvalidOperationException("The port is closed.");
            m_writer.Write(buffer, offset, count);
            m_writer.Flush();
        }

        private void Stty(string settings)
        {
            var info = new ProcessStartInfo("stty", "-F \"" + PortName + "\" " + settings)
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (Process stty = Process.Start(info))
            {
                string error = stty.StandardError.ReadToEnd();
                stty.WaitForExit();
                if (stty.ExitCode != 0)
                    throw new IOException(error.Trim());
            }
        }

        private void ReadLoop(object stream)
        {
            var reader = (FileStream)stream;
            byte[] chunk = new byte[4096];
            try
            {
                while (IsOpen && m_reader == reader)
                {
                    int n = reader.Read(chunk, 0, chunk.Length);
                    if (n <= 0)
                        continue;
                    lock (m_buffer)
                        m_buffer.AddRange(chunk.Take(n));
                    lock (s_eventLock)
                    {
                        if (DataReceived != null && BytesToRead > 0)
                            DataReceived(this, new SerialDataReceivedEventArgs());
                    }
                }
            }
            catch (IOException)
            {
                IsOpen = false;
            }
            finally
            {
                reader.Dispose();
            }
        }
    }
}
