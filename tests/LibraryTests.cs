/*
 * Exercises the NorlaRia helper library directly: the INI file, the static log file and the
 * expression calculator. It also covers the datagram decoder and the TCP client, run against a
 * loopback TcpListener, and two user controls hosted on a shown Form. Temporary files go to the
 * temp directory, and the network tests take a free port from a listener bound to port 0. Results
 * that arrive on other threads or sockets are awaited with FormHelper.WaitFor.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorlaRia;
using NorlaRia.QControl;
using NorlaRia.TcpIP;
using Xunit;

namespace Tests
{
    /// <summary>The helper library as its callers use it; its controls share the forms' thread.</summary>
    [Collection("Form1")]
    public class LibraryTests
    {
        /// <summary>
        /// Prefixing the tick count makes a clash with files left by earlier runs in the shared
        /// temp directory unlikely.
        /// </summary>
        static string TempFile(string name)
        {
            return Path.Combine(Path.GetTempPath(), Environment.TickCount + name);
        }

        [Fact]
        public void IniFileWritesSectionsAndReadsThemBackTyped()
        {
            string path = TempFile("set.ini");
            QIniFile ini = new QIniFile(path);
            ini.SetValueB("SET", "ON", true);
            ini.SetValueI("SET", "COUNT", 42);
            // The value contains '=' and reads back whole, so only the first '=' on a line splits
            // the key from the value.
            ini.SetValue("PARAM", "PATH", "a=b");
            Assert.True(ini.WriteFile());

            QIniFile read = new QIniFile(path);
            Assert.True(read.ReadFile());
            Assert.True(read.GetValueB("SET", "ON"));
            Assert.Equal(42, read.GetValueI("SET", "COUNT"));
            Assert.Equal("a=b", read.GetValue("PARAM", "PATH"));
            File.Delete(path);
        }

        [Fact]
        public void IniFileGivesEmptyFalseOrZeroForWhatIsMissingOrMalformed()
        {
            string path = TempFile("bad.ini");
            // LOOSE sits before any section, COUNT holds text and the last line has no '='.
            // ReadFile still succeeds.
            File.WriteAllText(path, "LOOSE=1\n[SET]\nCOUNT=twelve\n no equals sign\n");
            QIniFile ini = new QIniFile(path);
            Assert.True(ini.ReadFile());
            // A key before the first section belongs to no section, so it is not found under SET.
            // Text that is not a number reads as 0 and a missing section as false. Section names
            // match with their case, so "set" finds nothing.
            Assert.Equal("", ini.GetValue("SET", "LOOSE"));
            Assert.Equal(0, ini.GetValueI("SET", "COUNT"));
            Assert.False(ini.GetValueB("NONE", "ON"));
            Assert.Equal("", ini.GetValue("set", "COUNT"));
            File.Delete(path);
            // Reading a deleted file fails and also drops the values read before.
            Assert.False(ini.ReadFile());
            Assert.Equal("", ini.GetValue("SET", "COUNT"));
        }

        [Fact]
        public void LogFileAppendsLinesAndClearEmptiesIt()
        {
            string path = TempFile("run.log");
            // QLogFile is static, so the file name is set for this test and reset to null at the
            // end. Without time stamps, the lines compare exactly.
            QLogFile.SetFileName(path);
            QLogFile.SetLogTime(false);
            QLogFile.Log("first");
            QLogFile.Log("second");
            Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(path));
            QLogFile.Clear();
            Assert.Equal("", File.ReadAllText(path));
            QLogFile.SetFileName(null);
            File.Delete(path);
        }

        [Fact]
        public void CalculatorEvaluatesPrecedenceVariablesAndFunctions()
        {
            QCalc calc = new QCalc();
            // Subtraction groups to the left (8-3-2 = 3) and powers to the right (2^3^2 = 2^9 =
            // 512). With x = 3 and y = 4, the product term is 6, abs(-2.5) is 2.5 and int(-2.5) is
            // -3, rounding down rather than toward zero. The total is 508.5.
            Assert.True(calc.Input("8-3-2 + 2^3^2 - x*y/2 + abs(-2.5) + int(-2.5)"));
            Assert.Equal(2, calc.GetNumberOfVariables());
            // x comes back upper-cased as X at index 0, and the array passed to Assign follows the
            // same order.
            Assert.Equal("X", calc.GetVariableName(0));
            calc.Assign(new[] { 3.0, 4.0 });
            Assert.True(calc.Compute());
            Assert.Equal(3 + 512 - 6 + 2.5 - 3, calc.GetResult(), 9);

            // the point stays the decimal separator where the culture writes a comma
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma. The culture belongs to the thread, so it is
            // restored in finally to keep later tests on this thread unaffected.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(calc.Input("1.5*2"));
                Assert.True(calc.Compute());
                Assert.Equal(3, calc.GetResult());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Each case pairs a malformed expression with its error. An extra ')' counts as a missing
        /// left parenthesis, and a number followed by a name or a second decimal point counts as a
        /// missing operator. Sixteen distinct names exceed the variable limit.
        /// </summary>
        [Theory]
        [InlineData("(1+2", ERR_TYPE.ERR_MISS_RIGHT_PARAENTHESIS)]
        [InlineData("1+2)", ERR_TYPE.ERR_MISS_LEFT_PARENTHESIS)]
        [InlineData("(1+2))", ERR_TYPE.ERR_MISS_LEFT_PARENTHESIS)]
        [InlineData("2X", ERR_TYPE.ERR_MISS_OPERATOR)]
        [InlineData("1.2.3", ERR_TYPE.ERR_MISS_OPERATOR)]
        [InlineData("A+B+C+D+E+F+G+H+I+J+K+L+M+N+O+P", ERR_TYPE.ERR_TOO_MANY_VARIABLES)]
        public void CalculatorRefusesBadExpressions(string expression, ERR_TYPE error)
        {
            QCalc calc = new QCalc();
            Assert.False(calc.Input(expression));
            Assert.Equal(error, calc.GetErrorID());
        }

        [Fact]
        public void CalculatorReportsTooLongInputAndDivisionByZero()
        {
            QCalc calc = new QCalc();
            // 501 characters is too long. 1/(x-x) parses but fails with division by zero when
            // computed.
            Assert.False(calc.Input(new string('1', 501)));
            Assert.Equal(ERR_TYPE.ERR_EXPRESSION_TOO_LONG, calc.GetErrorID());
            Assert.True(calc.Input("1/(x-x)"));
            Assert.False(calc.Compute());
            Assert.Equal(ERR_TYPE.ERR_DEVIDE_BY_ZERO, calc.GetErrorID());

            // a later Compute with a divisor that is not zero succeeds
            Assert.True(calc.Input("1/x"));
            // Compute on 1/x fails until x is assigned. Assign(0, 4) sets the first variable, and
            // 1/4 gives 0.25.
            Assert.False(calc.Compute());
            calc.Assign(0, 4);
            Assert.True(calc.Compute());
            Assert.Equal(0.25, calc.GetResult());
        }

        [Fact]
        public void DecoderCutsMessagesAtTheEndTagAndKeepsTheRest()
        {
            // Each message ends at and keeps the tag, so "AB##C#D" gives "AB#", "#" and "C#". The
            // unfinished "D" is written back through ref for the next call. An empty tag is
            // refused.
            DatagramDecoder decoder = new DatagramDecoder("#");
            string raw = "AB##C#D";
            Assert.Equal(new[] { "AB#", "#", "C#" }, decoder.Decode(ref raw));
            Assert.Equal("D", raw);
            Assert.Throws<ArgumentException>(() => new DatagramDecoder(""));
        }

        [Fact]
        public void ClientSendsEncodedTextAndReceivesDecodedPackets()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            CSClient client = new CSClient(new DatagramEncoder(DatagramEncoder.EncodingMethod.UTF8));
            client.Decoder = new DatagramDecoder("\r\n");
            var packets = new System.Collections.Concurrent.ConcurrentQueue<string>();
            bool closed = false;
            client.ReceivedDatagram += (s, e) => packets.Enqueue(e.Client.Datagram);
            client.DisConnectedServer += (s, e) => closed = true;
            // Sending before Connect throws ApplicationException.
            Assert.Throws<ApplicationException>(() => client.Send("early"));

            client.Connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            using (TcpClient peer = server.AcceptTcpClient())
            {
                NetworkStream stream = peer.GetStream();
                Assert.True(FormHelper.WaitFor(() => client.IsConnected));
                client.Send("温度?");
                byte[] buf = new byte[64];
                Assert.Equal("温度?", Encoding.UTF8.GetString(buf, 0, stream.Read(buf, 0, buf.Length)));

                // the second read starts in the middle of the character 度
                byte[] bytes = Encoding.UTF8.GetBytes("ONE\r\nTW度O\r\n");
                // The first write is 8 bytes: "ONE\r\n" is 5, "TW" is 2, and the last byte is the
                // first of the 3 UTF-8 bytes of 度. The packets still arrive whole, each keeping
                // its "\r\n".
                stream.Write(bytes, 0, 8);
                Thread.Sleep(100);
                stream.Write(bytes, 8, bytes.Length - 8);
                Assert.True(FormHelper.WaitFor(() => packets.Count == 2));
                Assert.Equal(new[] { "ONE\r\n", "TW度O\r\n" }, packets);
            }
            // Disposing the peer closes the socket, which raises DisConnectedServer and clears
            // IsConnected.
            Assert.True(FormHelper.WaitFor(() => closed && !client.IsConnected));
            server.Stop();
        }

        [Fact]
        public void ClientOutlivesARefusedConnectAndAHandlerThatCloses()
        {
            // The listener is stopped at once, so its port refuses the first connect. The client
            // survives this without throwing and is still disconnected after 300 ms.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            server.Stop();
            CSClient client = new CSClient();
            client.Connect("127.0.0.1", port);
            FormHelper.WaitFor(() => false, 300);
            Assert.False(client.IsConnected);

            server = new TcpListener(IPAddress.Loopback, port);
            server.Start();
            // The handler closes the client from inside its own receive event. "BYE" in UTF-16 is
            // 6 bytes, and the peer's Read returning 0 shows that the client closed its end.
            client.ReceivedDatagram += (s, e) => client.Close();
            client.Connect("127.0.0.1", port);
            using (TcpClient peer = server.AcceptTcpClient())
            {
                Assert.True(FormHelper.WaitFor(() => client.IsConnected));
                peer.GetStream().Write(Encoding.Unicode.GetBytes("BYE"), 0, 6);
                Assert.True(FormHelper.WaitFor(() => !client.IsConnected));
                Assert.Equal(0, peer.GetStream().Read(new byte[8], 0, 8));
            }

            CSClient closing = new CSClient();
            // Closing inside the ConnectedServer handler also closes the socket, so the accepted
            // peer reads 0 bytes.
            closing.ConnectedServer += (s, e) => closing.Close();
            closing.Connect("127.0.0.1", port);
            using (TcpClient peer = server.AcceptTcpClient())
                Assert.Equal(0, peer.GetStream().Read(new byte[8], 0, 8));
            server.Stop();
        }

        [Fact]
        public void SliderKeepsBoxAndBarTogetherWithinItsRange()
        {
            using (Form host = new Form())
            {
                // A slider left at its default range keeps a value of 200.
                Assert.Equal(200, new CQSlider { Value = 200 }.Value);
                CQSlider slider = new CQSlider { MaxValue = 100, Value = 40 };
                host.Controls.Add(slider);
                host.Show();
                TextBox box = slider.Controls.OfType<TextBox>().Single();
                TrackBar bar = slider.Controls.OfType<TrackBar>().Single();
                Assert.Equal("40", box.Text);

                // Typing in the box sets Value and the bar. 300 clamps the bar to MaxValue 100,
                // and text that is not a number leaves Value at 100.
                box.Text = "70";
                Assert.Equal(70, slider.Value);
                Assert.Equal(70, bar.Value);
                box.Text = "300";
                Assert.Equal(100, bar.Value);
                box.Text = "x";
                Assert.Equal(100, slider.Value);

                // Moving the bar writes the box, and raising MinValue to 50 pulls the Value of 20
                // up to 50.
                bar.Value = 20;
                Assert.Equal("20", box.Text);
                slider.MinValue = 50;
                Assert.Equal(50, slider.Value);

                // side by side, the caption takes the width it is given and the bar follows it
                slider.LabelTextWidth = 60;
                // The bar starts two pixels to the right of the 60-pixel caption.
                Assert.Equal(62, bar.Left);
            }
        }

        [Fact]
        public void ColorListKeepsTheNewestLinesUpToItsLimitFromAnyThread()
        {
            using (Form host = new Form())
            {
                // MaxListItem 3 keeps the three newest of the five lines added from a worker
                // thread. The colour index i % COLOR_MAX_NUM stays within the list's colours.
                CQColorInfoList list = new CQColorInfoList { MaxListItem = 3 };
                host.Controls.Add(list);
                host.Show();
                Thread worker = new Thread(() =>
                {
                    for (int i = 1; i <= 5; i++)
                        list.Add("line " + i, i % CQColorInfoList.COLOR_MAX_NUM);
                });
                worker.Start();
                Assert.True(FormHelper.WaitFor(() => !worker.IsAlive));
                ListBox box = list.Controls.OfType<ListBox>().Single();
                Assert.Equal(new[] { "line 3", "line 4", "line 5" }, box.Items.Cast<object>().Select(o => o.ToString()));
            }
        }
    }
}
