/*
 * Tests serial handling over pseudo-terminal pairs made by socat, with the test playing the device
 * on the far end. PortPair starts socat, waits for both links and opens the far end without
 * buffering. A background thread collects everything the program writes, and Send writes back to
 * the program. SerialTests uses one pair per slot to drive Form1's serial marking, and one pair to
 * test QSerialPort's command-and-answer exchange, reading its private fields by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lmclib2;
using NorlaRia;
using Xunit;
using 多控制卡连续加工;

namespace Tests
{
    /// <summary>
    /// A pseudo-terminal pair made with socat: the program opens /tmp/ttyV…, the test plays the
    /// device on the other end /tmp/ttyW….
    /// </summary>
    sealed class PortPair : IDisposable
    {
        readonly Process socat;
        readonly FileStream device;
        readonly StringBuilder received = new StringBuilder();
        public readonly string Port;
        readonly string other;

        public PortPair(string tag)
        {
            // The process id plus the tag keeps the link names apart, both between the pairs of
            // one test and between test processes.
            string id = Process.GetCurrentProcess().Id + tag;
            Port = "/tmp/ttyV" + id;
            other = "/tmp/ttyW" + id;
            socat = Process.Start(new ProcessStartInfo("socat", "-d PTY,link=" + Port + ",raw,echo=0 PTY,link=" + other + ",raw,echo=0") { UseShellExecute = false });
            Assert.True(FormHelper.WaitFor(() => File.Exists(Port) && File.Exists(other)), "socat made no port pair");
            // A buffer size of 1 turns off FileStream buffering, so each Send reaches the program
            // at once.
            device = new FileStream(other, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(() =>
            {
                byte[] buf = new byte[256];
                try
                {
                    // Read blocks until data comes, and the loop ends on 0 bytes. The catch ends
                    // the thread once Dispose has disposed the stream under it.
                    for (int n; (n = device.Read(buf, 0, buf.Length)) > 0;)
                        lock (received) received.Append(Encoding.ASCII.GetString(buf, 0, n));
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public string Received
        {
            // Returns a snapshot taken under the same lock as the reader thread's appends.
            get { lock (received) return received.ToString(); }
        }

        public void Send(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            device.Write(bytes, 0, bytes.Length);
            device.Flush();
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when socat has already exited. That case is
            // ignored so that the stream and the links are still removed.
            try { socat.Kill(); } catch (InvalidOperationException) { }
            device.Dispose();
            File.Delete(Port);
            File.Delete(other);
        }
    }

    [Collection("Form1")]
    public class SerialTests
    {
        [Fact]
        public void MessagePerCardChangesItsObjectAndMarksDirectlyButATooShortOneIsRefused()
        {
            using (PortPair slot0 = new PortPair("a"), slot1 = new PortPair("b"))
            {
                Form1 form = FormTests.OpenWithJobOnBoth(FormHelper.Job("serial.ezd"));
                try
                {
                    // Serial input is enabled with direct marking, and each slot is bound to the
                    // program's end of its own pair before connecting.
                    FormTests.ShowTab(form, 2);
                    ((CheckBox)FormHelper.Find(form, "cb_EanbleSerial")).Checked = true;
                    ((ComboBox)FormHelper.Find(form, "cbb_Port0")).SelectedItem = slot0.Port;
                    ((ComboBox)FormHelper.Find(form, "cbb_Port1")).SelectedItem = slot1.Port;
                    ((CheckBox)FormHelper.Find(form, "cb_MarkDirectly")).Checked = true;
                    Button connect = (Button)FormHelper.Find(form, "bt_ConnectSerial");
                    connect.PerformClick();
                    Assert.Equal("断开", connect.Text);

                    // the field of slot 0 ("01" = 1,4) needs four characters
                    slot0.Send("A\r\n");
                    // The pause gives the short message time to be handled. Afterwards the object
                    // text must still be AB12 and nothing may be marked.
                    FormHelper.WaitFor(() => false, 500);
                    Assert.Equal("AB12", FormHelper.Text(1, "01"));
                    Assert.DoesNotContain("MARK", FormHelper.Log());

                    // slot 0 is serial 0 = library index 1, slot 1 is serial 3 = index 0
                    slot0.Send("ZZ99\r\n");
                    slot1.Send("YY88\r\n");
                    // With direct marking, each valid message changes its card's 01 object, marks,
                    // and answers on its own port with FN\r\n. Card 1 keeps 11=CD34 and card 0
                    // keeps 01=AB12 from the job.
                    Assert.True(FormHelper.WaitFor(() => slot0.Received.Contains("FN\r\n") && slot1.Received.Contains("FN\r\n")), "no FN: " + FormHelper.Log());
                    Assert.Contains("card 1 SN=0001 TXT=HELLO 01=ZZ99 11=CD34", FormHelper.Log());
                    Assert.Contains("card 0 SN=0001 TXT=HELLO 01=AB12 11=YY88", FormHelper.Log());
                    Assert.Equal("ZZ99", FormHelper.Text(1, "01"));
                    // The record names each message by its serial number, 0 or 3, and leaves out
                    // the refused short message.
                    string record = FormHelper.Find(form, "tb_Record").Text;
                    Assert.Contains("Rec:CardSN:0   ZZ99", record);
                    Assert.Contains("Rec:CardSN:3   YY88", record);
                    Assert.DoesNotContain("   A\r\n", record);

                    // a field range that starts at 0 is refused like a short message
                    QIniFile set = new QIniFile(Path.Combine(FormHelper.Dir, "plug", "Set.ini"));
                    // Set.ini is changed while the port stays open, and the test expects the very
                    // next message to meet the new range without reconnecting.
                    set.ReadFile();
                    set.SetValue("SERIALPORT", "01", "0,4");
                    set.WriteFile();
                    slot0.Send("QQ77\r\n");
                    FormHelper.WaitFor(() => false, 500);
                    Assert.Equal("ZZ99", FormHelper.Text(1, "01"));
                    Assert.DoesNotContain("QQ77", FormHelper.Find(form, "tb_Record").Text);
                    // The second click disconnects before the form is closed.
                    connect.PerformClick();
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void QSerialPortSendsACommandAndTakesTheAnswerUpToTheStopByte()
        {
            using (PortPair pair = new PortPair("q"))
            {
                QSerialPort port = new QSerialPort();
                // The program opens its end of the pair. m_comPort is fetched now so that after
                // Dispose the test can check that the port is closed.
                Assert.True(port.OpenPort(pair.Port, 9600, Parity.None, 8, StopBits.One));
                object device = FormHelper.Get<object>(port, "m_comPort");
                try
                {
                    // The helper thread answers only once ASK\r has arrived, replying with the
                    // stop byte followed by "rest". SendCmd returns the answer up to and including
                    // the first \r, which is "OK\r".
                    new Thread(() =>
                    {
                        if (FormHelper.WaitFor(() => pair.Received == "ASK\r"))
                            pair.Send("OK\rrest");
                    }).Start();
                    string answer = null;
                    Assert.True(port.SendCmd("ASK\r", true, ref answer));
                    Assert.Equal("OK\r", answer);

                    // a second caller that wants an answer meanwhile is refused and leaves the
                    // first one's wait
                    bool first = false;
                    // The first caller waits for its answer on its own thread. While it waits, a
                    // second SendCmd that also wants an answer returns false.
                    Thread waiting = new Thread(() => first = port.SendCmd("TWO\r", true, ref answer));
                    waiting.Start();
                    Assert.True(FormHelper.WaitFor(() => pair.Received.EndsWith("TWO\r")));
                    byte[] other = null;
                    Assert.False(port.SendCmd(Encoding.ASCII.GetBytes("THREE\r"), true, ref other));
                    pair.Send("YES\r");
                    waiting.Join();
                    Assert.True(first);
                    // The reply may come after the unterminated "rest" sent earlier, so only its
                    // end is checked.
                    Assert.EndsWith("YES\r", answer);
                }
                finally
                {
                    port.Dispose();
                }
                Assert.False((bool)device.GetType().GetProperty("IsOpen").GetValue(device));
            }
        }

        [Fact]
        public void QSerialPortThatCannotOpenStopsItsThread()
        {
            // The missing path makes OpenPort fail and show a message. The parse thread is then
            // either never created or already stopped.
            QSerialPort port = new QSerialPort();
            Func<string> message = FormHelper.Dismiss();
            Assert.False(port.OpenPort("/tmp/ttyVmissing", 9600, Parity.None, 8, StopBits.One));
            Assert.NotNull(message());
            Thread parse = FormHelper.Get<Thread>(port, "m_threadReceiveParse");
            Assert.True(parse == null || !parse.IsAlive);
        }
    }
}
