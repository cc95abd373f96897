/*
 * Drives up to eight marking cards from serial messages and from the form's controls. A complete
 * message on a card's port is cut into fields by ranges in the settings file, and each field is
 * written to a text object in that card's job through LmcMulti. The preview is then redrawn and,
 * if chosen, marking starts; a thread for that card polls until marking ends, counts the piece and
 * answers "FN" on the port, which turns reading back on. Per-slot arrays tie this together:
 * m_bReading gates whether a slot takes messages, bStartState keeps its poll thread running, and
 * m_nCardIndex turns a slot into the card index the library takes. The other handlers edit the job
 * object chosen by m_nSelect and m_strObjectName, list and move to X/Y array positions, load lines
 * from text files, log marks to and look for repeats in an Excel sheet, and save the jobs and set
 * the ready light low on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using Lmclib2;
using System.IO;
using System.Threading;

namespace 多控制卡连续加工
{
    public partial class Form1 : Form
    {
        #region 串口通信
        /// <summary>
        /// 串口接收数据
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The handler runs on the UI thread, since ChangeContent and SerialMark change the
            // preview and the state label.
            if (this.InvokeRequired)
            {
                // Invoke blocks the port's event thread until the UI thread has run this handler
                // with the same sender and arguments; the return keeps the body from also running
                // on the event thread.
                Invoke(new SerialDataReceivedEventHandler(serialPort_DataReceived), new object[] { sender, e });
                return;
            }
            // Every slot's port is read on each event, whichever port raised it, so one event also
            // collects bytes that have arrived on other ports.
            for (int i = 0; i < 8; i++)
            {
                // The first slot whose CardSn lies outside 0 to 7 ends the call, so slots after it
                // are not read in this pass.
                if (CardSn[i] < 0 || CardSn[i] >= 8)
                {
                    return;
                }

                // The whole receive buffer is drained each time; while m_bReading is false for the
                // slot these bytes are read and dropped, so nothing sent during marking is kept.
                int n = m_SerialPortCom[i].BytesToRead;   //串口缓存中取得字符串的长度
                byte[] buf = new byte[n];//创建字节数组
                m_SerialPortCom[i].Read(buf, 0, n);  //从串口缓存中取出全部的数据
                if (m_bReading[i])
                {
                    string charSerialPortReceive = Encoding.ASCII.GetString(buf);
                    // Bytes are added to the slot's buffer until the end mark arrives, because one
                    // message can come in over several events.
                    strReceiveData[i] += charSerialPortReceive;
                    int iReceiveCommCompleteIndex = strReceiveData[i].LastIndexOf(m_strEndMark);
                    // The test is greater than zero, so an end mark at the very start of the
                    // buffer, with no data before it, does not complete a message and the text
                    // keeps growing.
                    if (iReceiveCommCompleteIndex > 0)
                    {
                        // Reading stops before the content is applied; after a success it stays
                        // off here, and the finish handler in ThreadSerialFinishMark turns it back
                        // on after a mark.
                        m_bReading[i] = false;
                        // Only the text before the last end mark is kept; any bytes after it in
                        // the same buffer are lost when the buffer is cleared below.
                        strReceiveData[i] = strReceiveData[i].Substring(0, iReceiveCommCompleteIndex);
                        // On failure the buffer is cleared with no log line and no mark, and
                        // reading goes on; fields that were valid have already been written to
                        // the card.
                        if (ChangeContent(strReceiveData[i], i))
                        {
                            // The log line holds the receive time with milliseconds, the card
                            // number and the message, for example 12:03:04,567:Rec:CardSN:2
                            // ABCD1234.
                            SetComReadText(DateTime.Now.ToString("HH:mm:ss,fff") + ":Rec:CardSN:" + CardSn[i] + "   " + strReceiveData[i] + "\r\n");
                            strReceiveData[i] = "";
                            // Marking starts here only when the checkbox is set; otherwise the
                            // card's content is changed and nothing is marked.
                            if (cb_MarkDirectly.Checked)
                            {
                                SerialMark(i);
                            }
                        }
                        else
                        {
                            strReceiveData[i] = "";
                            m_bReading[i] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 运动笔功能串口接收数据
        /// </summary>
        private void serialPort_MoveDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads only the port of slot 0 and, unlike the handler above, does not move to the UI
            // thread first; SetComReadText marshals its own log line.
            int n = m_SerialPortCom[0].BytesToRead;   //串口缓存中取得字符串的长度
            byte[] buf = new byte[n];//创建字节数组
            m_SerialPortCom[0].Read(buf, 0, n);  //从串口缓存中取出全部的数据
            if (m_bReading[0])
            {
                string charSerialPortReceive = Encoding.ASCII.GetString(buf);
                strReceiveData[0] += charSerialPortReceive;
                int iReceiveCommCompleteIndex = strReceiveData[0].LastIndexOf(m_strEndMark);
                // Same framing as the multi-card handler: bytes gather until the end mark, and a
                // mark at index 0 does not complete a message.
                if (iReceiveCommCompleteIndex > 0)
                {
                    m_bReading[0] = false;
                    strReceiveData[0] = strReceiveData[0].Substring(0, iReceiveCommCompleteIndex);
                    SetComReadText(DateTime.Now.ToString("HH:mm:ss,fff") + ":   " + strReceiveData[0] + "\r\n");

                    //数据转换
                    string[] strArrContent = strReceiveData[0].Split(new char[] { (':') });
                    // A message must split on ':' into exactly two parts, so both "M" and
                    // "M:1,2:3" fail with the first message; a two-part message with another
                    // prefix is logged and nothing else happens.
                    if(strArrContent.Length==2)
                    {
                        if (strArrContent[0] == "M")    //M:3,10;80,20    //轨迹号1：x=3,y=10；轨迹2：x=80,y=20
                        {
                            // Each ';' entry is one track, and its position j is its slot in
                            // m_dMoveParam.
                            string[] strMove = strArrContent[1].Split(new char[] { ';' });
                            for (int j = 0; j < strMove.Length; j++)
                            {
                                // Entries are replaced one at a time, so when a later entry fails,
                                // the earlier ones from this message are already stored, and slots
                                // past this message's count keep their old values.
                                m_dMoveParam[j] = new double[2];
                                string[] strMoveContent=strMove[j].Split(new char[]{','});
                                // Each entry needs exactly one comma: "3,10" gives x 3 and y 10,
                                // while "3" or "3,10,5" fail with the second message.
                                if (strMoveContent.Length == 2)
                                {
                                    try
                                    {
                                        m_dMoveParam[j][0] = double.Parse(strMoveContent[0]);
                                        m_dMoveParam[j][1] = double.Parse(strMoveContent[1]);
                                    }
                                    catch
                                    {
                                        MessageBox.Show("数据有误3！");
                                        return;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("数据有误2！");
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("数据有误1！");
                    }
                }
            }
        }

        /// <summary>
        /// 将小ezcad软件中的画面文字进行动态修改
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="nIndex"></param>
        private bool ChangeContent(string strContent,int nIndex)
        {
            // The result is false if any configured field has a bad setting or range; fields that
            // pass are still written.
            bool bRe = true;

            // m_nCardIndex maps the UI slot to the card index the library expects; CardSn is only
            // used for range checks and log text.
            int nCardIndex = m_nCardIndex[nIndex];
            int n = strContent.Length;
            // If the settings file cannot be read, no field is changed and the result stays true,
            // but the preview below is still redrawn.
            if (m_qSet.ReadFile())
            {
                // OBJECTCOUNT plus the slot number gives how many fields this slot's messages
                // carry; zero or less skips the loop.
                int nCount = m_qSet.GetValueI("SERIALPORT", "OBJECTCOUNT" + nIndex.ToString());
                for (int i = 1; i <= nCount; i++)
                {
                    // The settings key and the object name on the card are the same string, the
                    // slot number followed by the field number, so slot 1 field 2 is "12".
                    string strName = nIndex.ToString() + i;
                    string strRange = m_qSet.GetValue("SERIALPORT", strName);
                    // The setting holds "start,length"; a value without exactly one comma sets the
                    // result to false and the field is skipped.
                    string[] strArr = strRange.Split(new char[] { ',' });
                    int nStart = 0;
                    int nLength = 0;
                    if (strArr.Length == 2)
                    {
                        try
                        {
                            nStart = int.Parse(strArr[0]);
                            nLength = int.Parse(strArr[1]);
                        }
                        catch
                        {
                            nStart = 0;
                            nLength = 0;
                        }

                        // The range must start at 1 or later, have no negative length and end
                        // within the message: start - 1 + length must not exceed the message
                        // length. With a message of 8 characters, start 5 and length 4 pass
                        // (4 + 4 = 8); a start of 0, as from a setting that is no number, fails.
                        if (nStart >= 1 && nLength >= 0 && (nStart - 1 + nLength) <= n)
                        {
                            // Start is 1-based, so with setting "1,4" and message "ABCD1234" the
                            // field is "ABCD"; the library's return code is not looked at.
                            string strSign = strContent.Substring(nStart - 1, nLength);
                            LmcMulti.ChangeTextByName(nCardIndex, strName, strSign);
                        }
                        else
                        {
                            bRe = false;
                        }
                    }
                    else
                    {
                        bRe = false;
                    }
                }
            }

            // The preview box is found by name, pictureBox plus the slot number, among tabPage1's
            // controls, and is filled with the job's image at the box's own size.
            foreach (Control control in tabPage1.Controls)
            {
                if (control is PictureBox)
                {
                    if (control.Name == "pictureBox" + nIndex.ToString())
                    {
                        PictureBox pb = (PictureBox)control;
                        try
                        {
                            pb.Image = LmcMulti.GetEzdFilePreviewImage(nCardIndex, pb.Width, pb.Height);
                        }
                        catch (Exception ex)
                        {
                            // A preview failure shows a message but does not change the result.
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            }

            return bRe;
        }
        /// <summary>
        /// 显示串口接收的数据
        /// </summary>
        /// <param name="text">显示内容</param>
        private delegate void SetTextCallback(string text);
        private void SetComReadText(string text)
        {
            // Calls from other threads are sent to the UI thread and wait there until the text has
            // been added.
            if (this.tb_Record.InvokeRequired)
            {
                SetTextCallback stcb = new SetTextCallback(SetComReadText);
                Invoke(stcb, new object[] { text });
            }
            else
            {
                tb_Record.Text += text;
                // When the log reaches 1000 characters the whole box is cleared, the newest line
                // included: 980 characters plus a 40-character line gives 1020 and an empty box.
                if (tb_Record.Text.Length >= 1000)
                {
                    tb_Record.Clear();
                }
            }
        }
        private void SerialMark(int nIndex)
        {
            // Sets the slot's state label, named State plus the slot number, before marking
            // starts.
            foreach (Control control in tabPage1.Controls)
            {
                if (control is Label)
                {
                    if (control.Name == "State" + nIndex.ToString())
                    {
                        Label pb = (Label)control;
                        pb.Text = "Marking...";
                    }
                }
            }
            //启动雕刻线程
            bStartState[nIndex] = true;
            // bStartState is set before Mark and before the thread starts, so the thread's loop
            // runs from its first check; were the flag false, the thread would end at once.
            LmcMulti.Mark(m_nCardIndex[nIndex], bFlyMode);    //启动雕刻，并设置是否为飞行模式

             // A new thread is made for each mark and gets the slot number as its argument; the
             // array holds the latest thread for each slot.
             thSerialFinishMark[nIndex] = new Thread(ThreadSerialFinishMark);   //创建结束判断线程
                thSerialFinishMark[nIndex].Start(nIndex);
        }      
        #endregion

        #region 打标线程
        private void ThreadSerialFinishMark(object n)
        {
            // The slot number arrives boxed and is read back through its text.
            int nIndex = int.Parse(n.ToString());
            // The loop asks the card with no pause between calls until it reports the mark
            // finished or the flag is cleared elsewhere.
            while (bStartState[nIndex])
            {
                if (LmcMulti.IsMarkFinish(m_nCardIndex[nIndex]))  //判断雕刻是否还在继续
                {
                    // The flag is cleared before the UI work, so the loop ends after this pass.
                    bStartState[nIndex] = false;
                    // The count and the controls are changed on the UI thread, which also keeps
                    // the count exact when several cards finish at once.
                    MethodInvoker finish = delegate
                    {
                        m_nCount++;
                        tb_Times.Text = m_nCount.ToString();
                        SetComReadText(DateTime.Now.ToString("HH:mm:ss,fff") + ":Wrt:CardSN:" + CardSn[nIndex] + "   FN\r\n");
                        // Reading is switched back on before "FN" is written, so a message the host
                        // sends as soon as it gets "FN" is kept.
                        m_bReading[nIndex] = true;
                        m_SerialPortCom[nIndex].Write("FN\r\n"); //发送结束符

                        foreach (Control control in tabPage1.Controls)
                        {
                            if (control is Label)
                            {
                                if (control.Name == "State" + nIndex.ToString())
                                {
                                    Label pb = (Label)control;
                                    pb.Text = "Stop";
                                }
                            }
                        }
                    };
                    if (this.InvokeRequired)
                    {
                        // Invoke waits for the UI thread, so the thread does not end until the
                        // count, log line, reply and label are done.
                        Invoke(finish);
                    }
                    else
                    {
                        finish();
                    }
                }
                
            }
        }
        #endregion

        #region 按钮触发
        /// <summary>
        /// 阵列指示区域显示相关控件
        /// </summary>
        private void cb_EnableXAxis_CheckedChanged(object sender, EventArgs e)
        {
            // Each axis's fields are editable and its home button usable only while that axis is
            // enabled.
            tb_XNum.ReadOnly = !cb_EnableXAxis.Checked;
            tb_XDis.ReadOnly = !cb_EnableXAxis.Checked;
            bt_XGoHome.Enabled = cb_EnableXAxis.Checked;
            tb_XCurrentPostion.ReadOnly = !cb_EnableXAxis.Checked;
            tb_XStartPos.ReadOnly = !cb_EnableXAxis.Checked;
        }
        private void cb_EnableYAxis_CheckedChanged(object sender, EventArgs e)
        {
            tb_YNum.ReadOnly = !cb_EnableYAxis.Checked;
            tb_YDis.ReadOnly = !cb_EnableYAxis.Checked;
            bt_YGoHome.Enabled = cb_EnableYAxis.Checked;
            tb_YCurrentPostion.ReadOnly = !cb_EnableYAxis.Checked;
            tb_YStartPos.ReadOnly = !cb_EnableYAxis.Checked;
        }
        /// <summary>
        /// 应用显示阵列
        /// </summary>
        private void bt_AxisApply_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from scratch; if neither axis is enabled it stays empty.
            listBox1.Items.Clear();

            double dStartX = 0;
            double dStartY = 0;
            int nNumX = 0;
            int nNumY = 0;

            double dDisX = 0;
            double dDisY = 0;
            // Only enabled axes are parsed; any bad number leaves the list empty and shows a
            // message.
            try
            {
                if (cb_EnableXAxis.Checked)
                {
                    dStartX = double.Parse(tb_XStartPos.Text);
                    nNumX = int.Parse(tb_XNum.Text);
                    dDisX = double.Parse(tb_XDis.Text);
                }
                if (cb_EnableYAxis.Checked)
                {
                    dStartY = double.Parse(tb_YStartPos.Text);
                    nNumY = int.Parse(tb_YNum.Text);
                    dDisY = double.Parse(tb_YDis.Text);
                }
            }
            catch
            {
                MessageBox.Show("设置数目距离错误！"); return;
            }

            // One axis gives a row of positions at start + i × distance: start 10, distance 5 and
            // count 3 give 0>10, 1>15 and 2>20.
            if (cb_EnableXAxis.Checked && !cb_EnableYAxis.Checked)
            {
                for (int i = 0; i < nNumX; i++)
                {
                    double dXCoor = dStartX + i * dDisX;
                    listBox1.Items.Add(i.ToString() + ">" + dXCoor.ToString());
                }
            }
            else if (!cb_EnableXAxis.Checked && cb_EnableYAxis.Checked)
            {
                for (int i = 0; i < nNumY; i++)
                {
                    double dYCoor = dStartY + i * dDisY;
                    listBox1.Items.Add(i.ToString() + ">" + dYCoor.ToString());
                }
            }
            else if (cb_EnableXAxis.Checked && cb_EnableYAxis.Checked)
            {
                // With both axes the grid runs Y fastest and numbers each point i × nNumY + j:
                // with 2 × 3 points, start 10,20 and distances 5,4, the point at i 1, j 2 is
                // listed as 5>15,28.
                for (int i = 0; i < nNumX; i++)
                {
                    for (int j = 0; j < nNumY; j++)
                    {
                        double dXCoor = dStartX + i * dDisX;
                        double dYCoor = dStartY + j * dDisY;
                        int n = i * nNumY + j;
                        listBox1.Items.Add(n.ToString() + ">" + dXCoor.ToString() + "," + dYCoor.ToString());
                    }
                }
            }
            // Selecting the first item fills the current-position boxes through the selection
            // handler.
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 列表切换，切换值跟随
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_nIndex of -1 means no position is selected.
            if (listBox1.SelectedItems.Count <= 0)
            {
                m_nIndex = -1; return;
            }
            m_nIndex = listBox1.SelectedIndex;
            string str = listBox1.SelectedItem.ToString();

            // The item text is split at '>' and, with both axes, also at ',', so it must keep the
            // "index>x" or "index>x,y" form that the apply and fix handlers write.
            if (cb_EnableXAxis.Checked & !cb_EnableYAxis.Checked)
            {
                string[] strArr = str.Split(new char[] { '>' });
                tb_XCurrentPostion.Text = strArr[1];
            }
            else if (!cb_EnableXAxis.Checked & cb_EnableYAxis.Checked)
            {
                string[] strArr = str.Split(new char[] { '>' });
                tb_YCurrentPostion.Text = strArr[1];
            }
            else if (cb_EnableXAxis.Checked & cb_EnableYAxis.Checked)
            {
                string[] strArr = str.Split(new char[] { '>' });
                tb_XCurrentPostion.Text = strArr[1].Split(new char[] { ',' })[0];
                tb_YCurrentPostion.Text = strArr[1].Split(new char[] { ',' })[1];
            }
        }
        /// <summary>
        /// 座标修正
        /// </summary>
        private void bt_FixCurrentPostion_Click(object sender, EventArgs e)
        {
            // A coordinate that is no number is refused with a message.
            try
            {
                // Only the selected item is rewritten, keeping its index number and the same text
                // form, so selecting it later still parses.
                if (listBox1.SelectedItems.Count > 0)
                {
                    int Index = m_nIndex;
                    if (cb_EnableXAxis.Checked & !cb_EnableYAxis.Checked)
                    {
                        double dCoor = double.Parse(tb_XCurrentPostion.Text);
                        listBox1.Items[Index] = Index.ToString() + ">" + dCoor.ToString();
                    }
                    else if (!cb_EnableXAxis.Checked & cb_EnableYAxis.Checked)
                    {
                        double dCoor = double.Parse(tb_YCurrentPostion.Text);
                        listBox1.Items[Index] = Index.ToString() + ">" + dCoor.ToString();
                    }
                    else if (cb_EnableXAxis.Checked & cb_EnableYAxis.Checked)
                    {
                        double dXCoor = double.Parse(tb_XCurrentPostion.Text);
                        double dYCoor = double.Parse(tb_YCurrentPostion.Text);
                        listBox1.Items[Index] = Index.ToString() + ">" + dXCoor.ToString() + "," + dYCoor.ToString();
                    }
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("坐标错误！");
            }
        }
        /// <summary>
        /// 回X零
        /// </summary>
        private void bt_XGoHome_Click(object sender, EventArgs e)
        {
            // Homing uses axis 0 for X and axis 1 for Y, on slot 0's card only; a failure shows a
            // message.
            LmcErrCode nRe = LmcMulti.AxisGoHome(m_nCardIndex[0], 0);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("回零失败！");
            }
        }
        /// <summary>
        /// 回Y零
        /// </summary>
        private void bt_YGoHome_Click(object sender, EventArgs e)
        {
            LmcErrCode nRe = LmcMulti.AxisGoHome(m_nCardIndex[0], 1);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("回零失败！");
            }
        }
        /// <summary>
        /// 移动至指定的X,Y轴坐标
        /// </summary>
        private void bt_GoCurrentPostion_Click(object sender, EventArgs e)
        {
            double dX = 0;
            double dY = 0;
            try
            {
                // The case is chosen from the axis checkboxes; with neither enabled, nothing
                // moves.
                if (cb_EnableXAxis.Checked & !cb_EnableYAxis.Checked)
                {
                    dX = double.Parse(tb_XCurrentPostion.Text);
                    LmcMulti.AxisMoveTo(m_nCardIndex[0], 0, dX);  //绝对坐标系下以自动捕获法将X轴运动到此制定的位置dX
                }
                if (!cb_EnableXAxis.Checked & cb_EnableYAxis.Checked)
                {
                    dY = double.Parse(tb_YCurrentPostion.Text);
                    LmcMulti.AxisMoveTo(m_nCardIndex[0], 1, dY);
                }
                if (cb_EnableXAxis.Checked & cb_EnableYAxis.Checked)
                {
                    // Both values are parsed before either move, so a bad Y leaves the X axis
                    // where it was.
                    dX = double.Parse(tb_XCurrentPostion.Text);
                    dY = double.Parse(tb_YCurrentPostion.Text);
                    LmcMulti.AxisMoveTo(m_nCardIndex[0], 0, dX);
                    LmcMulti.AxisMoveTo(m_nCardIndex[0], 1, dY);
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("坐标错误！");
            }
        }
        #endregion

        #region 线程雕刻完成结束红绿灯
        /// <summary>
        /// 用线程控制红绿灯
        /// </summary>
        /// <param name="n"></param>
        private void ThreadReadyOut(object n)
        {
            
                // The slot number arrives boxed, as a thread argument would, and is also passed in
                // directly on close.
                int i = int.Parse(n.ToString());
                // Index 0 of the output list means no ready output; otherwise the item's text is
                // the bit number on the card's output port.
                if (cbb_ReadyOut.SelectedIndex > 0)
                {
                    UInt16 nPortValue = 0;
                    // The port is read, one bit is changed and the whole word is written back, so
                    // the other outputs keep their state.
                    LmcMulti.GetOutPort(m_nCardIndex[i], ref nPortValue);
                    int nSet = int.Parse(cbb_ReadyOut.Text);
                    UInt16 nNewPortValue = SetPortIsHigh(nPortValue, nSet, m_bOpenReady);
                    LmcMulti.WritePort(m_nCardIndex[i], nNewPortValue);
                }
        }
        /// <summary>
        /// 设置到上位机的信号灯
        /// </summary>
        /// <param name="NowPortValue">当前通用IO值</param>
        /// <param name="Sn">输出端口号</param>
        /// <param name="IsHigh">电平</param>
        /// <returns></returns>
        private ushort SetPortIsHigh(UInt16 NowPortValue,int Sn,bool IsHigh)
        {
            // Sets or clears bit Sn and leaves the others alone: with 5 (binary 101) and Sn 1,
            // high gives 7; with Sn 0, low gives ~((~5) | 1), which is 5 with bit 0 cleared, so 4.
            int n = NowPortValue;
            int m = 1 << Sn;
            if (IsHigh)
            {
                n = n | m;
            }
            else
            {
                n = ~((~n) | m);
            }

            // Bits above 16 are cut off by the cast, so an Sn from 16 to 31 leaves the value
            // unchanged.
            return (ushort)n;
        }
        #endregion

        #region 坐标系设置
        /// <summary>
        /// 读取选中的物体
        /// </summary>       
        private void cbb_ObjectName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared list gives index -1 and leaves the previous object name in place.
            int nIndex = cbb_ObjectName.SelectedIndex;
            if (nIndex < 0) return;
            m_strObjectName = cbb_ObjectName.SelectedItem.ToString();

            double xmin = 0;
            double ymin = 0;
            double xmax = 0;
            double ymax = 0;
            double zmax = 0;
            LmcErrCode nRe = LmcMulti.GetEntSize(m_nCardIndex[m_nSelect], m_strObjectName, ref xmin, ref ymin, ref xmax, ref ymax, ref zmax);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("GetEntSize Err！"); return;
            }
            // The boxes show the object's centre, rounded to three places: xmin 10 and xmax 30.5
            // give 20.25.
            tb_XCoor.Text = Math.Round(xmin + (xmax - xmin) / 2, 3).ToString();
            tb_YCoor.Text = Math.Round(ymin + (ymax - ymin) / 2, 3).ToString();

            // The object's text is read into a buffer of 256 characters.
            StringBuilder sb = new StringBuilder(256);
            nRe = LmcMulti.GetTextByName(m_nCardIndex[m_nSelect], m_strObjectName, sb);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("GetEntContent Err！"); return;
            }
            tb_strContent.Text = sb.ToString();
            // Only an object named SN, in any case, shows the serial-number panel, whose increment
            // and maximum are stored per card index, not per slot.
            if (m_strObjectName.ToUpper() == "SN")
            {
                panel3.Visible = true;
                if (ParamIni.ReadFile())
                {
                    tb_Inc.Text = ParamIni.GetValue("PARAM", "INC" + m_nCardIndex[m_nSelect].ToString());
                    tb_MaxSN.Text = ParamIni.GetValue("PARAM", "MAXSN" + m_nCardIndex[m_nSelect].ToString());
                }
            }
            else
            {
                panel3.Visible = false;
            }
        }
        /// <summary>
        /// 选择不同下拉框
        /// </summary>        
        private void cbb_SN_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new slot reloads the object list from that card's job and selects the first
            // object, which fills the centre and text boxes.
            int n = cbb_SN.SelectedIndex;
            if (n < 0) return;
            m_nSelect = n;

            int nCount = LmcMulti.GetEntityCount(m_nCardIndex[m_nSelect]);

            cbb_ObjectName.Items.Clear();
            for (int i = 0; i < nCount; i++)
            {
                string sName = LmcMulti.GetEntityNameByIndex(m_nCardIndex[m_nSelect], i);
                cbb_ObjectName.Items.Add(sName);
            }
            if (cbb_ObjectName.Items.Count > 0)
            {
                cbb_ObjectName.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 应用产品坐标值
        /// </summary>       
        private void bt_CoorApply_Click(object sender, EventArgs e)
        {
            double xmin = 0;
            double ymin = 0;
            double xmax = 0;
            double ymax = 0;
            double zmax = 0;
            // The size is read again so that the offset is taken from where the object is now.
            LmcErrCode nRe = LmcMulti.GetEntSize(m_nCardIndex[m_nSelect], m_strObjectName, ref xmin, ref ymin, ref xmax, ref ymax, ref zmax);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("GetEntSize Err！"); return;
            }

            double Xnew = 0, Ynew = 0;
            try
            {
                Xnew = double.Parse(tb_XCoor.Text);
                Ynew = double.Parse(tb_YCoor.Text);
            }
            catch
            {
                MessageBox.Show("Err Value!"); return;
            }
            // MoveEnt takes an offset, so the entered centre is turned into one: a centre of 20.25
            // and an entry of 25 give an X move of 4.75. Rounding as the display does keeps an
            // unchanged entry at an offset of zero.
            double Dis_X = Xnew - Math.Round(xmin + (xmax - xmin) / 2, 3);
            double Dis_Y = Ynew - Math.Round(ymin + (ymax - ymin) / 2, 3);

            nRe = LmcMulti.MoveEnt(m_nCardIndex[m_nSelect], m_strObjectName, ref Dis_X, ref Dis_Y);

            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("MoveEnt Err！"); return;
            }
            else
                ShowPreviews();
        }
        /// <summary>
        /// 上按钮
        /// </summary>        
        private void bt_Up_Click(object sender, EventArgs e)
        {
            // Up moves by +distance on Y; down, left and right use -Y, -X and +X in the same way.
            double Dis = 0;
            try
            {
                Dis = double.Parse(tb_Dis.Text);
            }
            catch
            {
                MessageBox.Show("Dis Err"); return;
            }
            double Dis_X = 0;
            double Dis_Y = Dis;
            LmcErrCode nRe = LmcMulti.MoveEnt(m_nCardIndex[m_nSelect], m_strObjectName, ref Dis_X, ref Dis_Y);

            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("MoveEnt Err！"); return;
            }
            double xmin = 0;
            double ymin = 0;
            double xmax = 0;
            double ymax = 0;
            double zmax = 0;
            // After the move the centre is read back into the boxes, so a later Apply starts from
            // the new place.
            nRe = LmcMulti.GetEntSize(m_nCardIndex[m_nSelect], m_strObjectName, ref xmin, ref ymin, ref xmax, ref ymax, ref zmax);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("GetEntSize Err！"); return;
            }
            tb_XCoor.Text = Math.Round(xmin + (xmax - xmin) / 2, 3).ToString();
            tb_YCoor.Text = Math.Round(ymin + (ymax - ymin) / 2, 3).ToString();

            ShowPreviews();
        }
        /// <summary>
        /// 下按钮
        /// </summary>        
        private void bt_Down_Click(object sender, EventArgs e)
        {
            double Dis = 0;
            try
            {
                Dis = double.Parse(tb_Dis.Text);
            }
            catch
            {
                MessageBox.Show("Dis Err"); return;
            }
            double Dis_X = 0;
            double Dis_Y = -Dis;
            LmcErrCode nRe = LmcMulti.MoveEnt(m_nCardIndex[m_nSelect], m_strObjectName, ref Dis_X, ref Dis_Y);

            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("MoveEnt Err！"); return;
            }
            double xmin = 0;
            double ymin = 0;
            double xmax = 0;
            double ymax = 0;
            double zmax = 0;
            nRe = LmcMulti.GetEntSize(m_nCardIndex[m_nSelect], m_strObjectName, ref xmin, ref ymin, ref xmax, ref ymax, ref zmax);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("GetEntSize Err！"); return;
            }
            tb_XCoor.Text = Math.Round(xmin + (xmax - xmin) / 2, 3).ToString();
            tb_YCoor.Text = Math.Round(ymin + (ymax - ymin) / 2, 3).ToString();

            ShowPreviews();
        }
        /// <summary>
        /// 左按钮
        /// </summary>        
        private void bt_Left_Click(object sender, EventArgs e)
        {
            double Dis = 0;
            try
            {
                Dis = double.Parse(tb_Dis.Text);
            }
            catch
            {
                MessageBox.Show("Dis Err"); return;
            }
            double Dis_X = -Dis;
            double Dis_Y = 0;
            // A left move is a negative X offset with Y unchanged.
            LmcErrCode nRe = LmcMulti.MoveEnt(m_nCardIndex[m_nSelect], m_strObjectName, ref Dis_X, ref Dis_Y);

            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("MoveEnt Err！"); return;
            }
            double xmin = 0;
            double ymin = 0;
            double xmax = 0;
            double ymax = 0;
            double zmax = 0;
            nRe = LmcMulti.GetEntSize(m_nCardIndex[m_nSelect], m_strObjectName, ref xmin, ref ymin, ref xmax, ref ymax, ref zmax);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("GetEntSize Err！"); return;
            }
            tb_XCoor.Text = Math.Round(xmin + (xmax - xmin) / 2, 3).ToString();
            tb_YCoor.Text = Math.Round(ymin + (ymax - ymin) / 2, 3).ToString();

            ShowPreviews();
        }
        /// <summary>
        /// 右按钮
        /// </summary>        
        private void bt_Right_Click(object sender, EventArgs e)
        {
            double Dis = 0;
            try
            {
                Dis = double.Parse(tb_Dis.Text);
            }
            catch
            {
                MessageBox.Show("Dis Err"); return;
            }
            double Dis_X = Dis;
            double Dis_Y = 0;
            LmcErrCode nRe = LmcMulti.MoveEnt(m_nCardIndex[m_nSelect], m_strObjectName, ref Dis_X, ref Dis_Y);

            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("MoveEnt Err！"); return;
            }
            double xmin = 0;
            double ymin = 0;
            double xmax = 0;
            double ymax = 0;
            double zmax = 0;
            nRe = LmcMulti.GetEntSize(m_nCardIndex[m_nSelect], m_strObjectName, ref xmin, ref ymin, ref xmax, ref ymax, ref zmax);
            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
            {
                MessageBox.Show("GetEntSize Err！"); return;
            }
            tb_XCoor.Text = Math.Round(xmin + (xmax - xmin) / 2, 3).ToString();
            tb_YCoor.Text = Math.Round(ymin + (ymax - ymin) / 2, 3).ToString();

            ShowPreviews();
        }
        /// <summary>
        /// 修改文件内容
        /// </summary>       
        private void bt_ChangeText_Click(object sender, EventArgs e)
        {
            // With the password option on, objects listed in m_listPswContent need the password
            // dialog to return OK before their text changes; cancelling leaves the text as it was.
            if (m_bEnablePSW)
            {
                for (int i = 0; i < m_listPswContent.Length; i++)
                {
                    if (m_strObjectName == m_listPswContent[i])
                    {
                        Form3 form3 = new Form3();
                        form3.strPsw = m_strPsw;
                        if (form3.ShowDialog() == DialogResult.OK)
                        {
                            LmcErrCode nRe = LmcMulti.ChangeTextByName(m_nCardIndex[m_nSelect], m_strObjectName, tb_strContent.Text);
                            if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
                            {
                                MessageBox.Show("ChangeText Fail!"); return;
                            }
                            ShowPreviews();
                        }
                        // The return ends the loop at the first matching name, whether or not the
                        // dialog was accepted.
                        return;
                    }
                }
                
                // An object not in the list is changed at once, as every object is when the option
                // is off.
                LmcErrCode nRe2 = LmcMulti.ChangeTextByName(m_nCardIndex[m_nSelect], m_strObjectName, tb_strContent.Text);
                if (nRe2 != LmcErrCode.LMC1_ERR_SUCCESS)
                {
                    MessageBox.Show("ChangeText Fail!"); return;
                }
                ShowPreviews();
            }
            else
            {
                LmcErrCode nRe = LmcMulti.ChangeTextByName(m_nCardIndex[m_nSelect], m_strObjectName, tb_strContent.Text);
                if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
                {
                    MessageBox.Show("ChangeText Fail!"); return;
                }
                ShowPreviews();
            }          
        }
        #endregion

        #region 流水号处理
        /// <summary>
        /// 流水号按钮应用
        /// </summary>       
        private void bt_ApplyContent_Click(object sender, EventArgs e)
        {
            // Both values are stored under the card index, matching the keys read when the SN
            // object is selected, and written to the file at once.
            ParamIni.SetValue("PARAM", "INC" + m_nCardIndex[m_nSelect].ToString(), tb_Inc.Text);
            ParamIni.SetValue("PARAM", "MAXSN" + m_nCardIndex[m_nSelect].ToString(), tb_MaxSN.Text);
            ParamIni.WriteFile();
        }
        #endregion

        #region 保存数据到Excel
        /// <summary>
        /// 将打标内容存到Excel
        /// </summary>       
        private void OutTable(string strFilePath,string strCardID,string strSaveContent,string strMarkContent)
        {
            string strSql = "";
            // HDR=YES makes the sheet's first row the column names that the insert uses.
            string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFilePath + ";Extended Properties='Excel 12.0;HDR=YES;IMEX=0;'";
            System.Data.OleDb.OleDbConnection ole_conn = new System.Data.OleDb.OleDbConnection(strConn);
            ole_conn.Open();
            // The connection is closed even when the insert fails, so the workbook is not kept
            // locked.
            try
            {
                string strDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string[] strColumns = strSaveContent.Split(new char[] { ',' });
                // Several columns take their values from a string split at the three characters
                // quote, comma, quote; a single column takes the whole string. With columns
                // "SN,TXT" and content "A1','B2" the values are A1 and B2.
                string[] strValues = strColumns.Length > 1 ? strMarkContent.Split(new string[] { "','" }, StringSplitOptions.None) : new string[] { strMarkContent };
                // Two placeholders for date and card, then one for each value: the example gives
                // VALUES (?,?,?,?).
                StringBuilder sbPlaceholders = new StringBuilder("?,?");
                for (int k = 0; k < strValues.Length; k++)
                {
                    sbPlaceholders.Append(",?");
                }
                strSql = "Insert Into [Sheet1$] (打标日期,打标机号," + strSaveContent + ") VALUES (" + sbPlaceholders.ToString() + ")";
                System.Data.OleDb.OleDbCommand ole_cmd = new System.Data.OleDb.OleDbCommand(strSql);
                ole_cmd.Connection = ole_conn;
                // OleDb binds ? parameters by position, so they are added in column order: date,
                // card, then the values.
                ole_cmd.Parameters.AddWithValue("?", strDateTime);
                // The card column holds m_strFlag followed by the card id.
                ole_cmd.Parameters.AddWithValue("?", m_strFlag + strCardID);
                foreach (string strValue in strValues)
                {
                    ole_cmd.Parameters.AddWithValue("?", strValue);
                }
                // A count of zero rows shows a failure message; an exception still passes through
                // finally, which closes the connection.
                int n = ole_cmd.ExecuteNonQuery(); //n和0进行比较，如果大于0，说明写入成功，否则，写入失败
                if (n > 0) { }
                else { MessageBox.Show("保存失败"); }
            }
            finally
            {
                ole_conn.Close();
            }
        }
        /// <summary>
        /// 打开保存位置的Excel
        /// </summary>        
        private void bt_OpenExcel_Click(object sender, EventArgs e)
        {
            // Only the path is chosen and stored; it is the workbook that CheckRepate reads.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel files (*.xlsx)|*.xlsx"; //选定文件类型  
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                tb_SaveContentToExcel.Text = dialog.FileName;
            }
        }
        #endregion

        #region 关闭窗口关闭线程
        /// <summary>
        /// 关闭程序退出相关线程
        /// </summary>      
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved first, then each configured card's job is written back to its
            // file.
            SaveParam();
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    if (FileList[i] != null)   //全部删除的一个ezd文件路径在退出报错
                    {
                        // A failed save moves on to the next card without a message.
                        LmcErrCode nRe = LmcMulti.SaveEntLibToFile(m_nCardIndex[i], FileList[i]);
                        if (nRe != LmcErrCode.LMC1_ERR_SUCCESS)
                        {
                            continue;
                        }
                    }
                }
            }

            // The level is set low first, so each configured card drives its light output low on
            // close; this runs here on the UI thread, before the form and its port list are gone.
            m_bOpenReady = false;
            for (int i = 0; i < CardSn.Length; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    ThreadReadyOut(i);   //关闭红绿灯
                }
            } 
        }
        #endregion

        #region Txt文档设置
        /// <summary>
        /// 打开Txt文件
        /// </summary>      
        private void bt_TxtOpen(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            // The slot number is the button name's suffix: bt_OpenTxt3 gives 3 and fills
            // tb_TxtPath3.
            int i=int.Parse(bt.Name.Replace("bt_OpenTxt",""));
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Txt files (*.txt)|*.txt"; //选定文件类型  

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                foreach (Control control in groupBox6.Controls)
                {
                    if (control is TextBox)
                    {
                        if (control.Name == "tb_TxtPath"+i.ToString())
                        {
                            control.Text = dialog.FileName;
                        }
                    }
                }
            }  
        }
        /// <summary>
        /// 应用每行每内容
        /// </summary>
        private void bt_TxtApply_Click(object sender, EventArgs e)
        {
            // Nothing happens while text import is off.
            if (cb_EnableTxt.Checked)
            {
                //检测当前行内容
                try
                {
                    // The line number is zero-based: 0 takes the first non-empty line.
                    m_TxtLineSN = int.Parse(tb_TxtLineSN.Text);
                }
                catch
                {
                    MessageBox.Show("当前行设置有误！");
                    return;
                }
                // The line count is taken anew from the files read below.
                m_TxtLength = 0;
                //检测导入文件的内容
                for (int mm = 0; mm < CardSn.Length; mm++)
                {
                    if (CardSn[mm] >= 0 && CardSn[mm] < 8)
                    {
                        foreach (Control control in groupBox6.Controls)
                        {
                            if (control is TextBox)
                            {
                                if (control.Name == "tb_TxtPath" + mm.ToString())
                                {
                                    // Each configured slot reads the whole file named in its path
                                    // box at once.
                                    StreamReader sr = new StreamReader(control.Text);   //指定TXT文件路径   
                                    string line = sr.ReadToEnd();   //获取到TXT文件的全部行字符   
                                    sr.Close();

                                    //将每行读取到的数据内容，赋值到m_TxtContent
                                    m_TxtContent[mm] = new List<string>();
                                    // Splitting on both characters leaves empty entries between \r
                                    // and \n; dropping them also drops blank lines, so
                                    // "a\r\n\r\nb" gives two lines, a and b.
                                    char[] delimiters = new char[] { '\r', '\n' };   //再将字符串分割时，也将\r\n  按照 空字符串分割（去除的原理）  
                                    string[] split = line.Split(delimiters);   //将字符串按照 \r\n进行分割  
                                    for (int i = 0; i < split.Length; i++)   //从数组第一个字符，循环遍历到最后一位  
                                    {
                                        if (!string.IsNullOrEmpty(split[i]))    //如果不是空值  
                                        {
                                            m_TxtContent[mm].Add(split[i]);    //存入泛型  
                                        }
                                    }
                                    // The first card read sets m_TxtLength, and every other file
                                    // must match it; a mismatch warns and stops the apply.
                                    if (m_TxtLength == 0)    //保证不同标控导入的txt长度一致
                                    {
                                        m_TxtLength = m_TxtContent[mm].Count;
                                    }
                                    else
                                    {
                                        if (m_TxtLength != m_TxtContent[mm].Count)
                                        {
                                            MessageBox.Show("导入Txt文件的内容长度不一致，请检查！");
                                            return;
                                        }
                                    }  
                                }
                            }
                        }
                    }
                }             
                //将Txt内容导入到标控板内容
                if (m_TxtLineSN >= m_TxtLength)
                {
                    MessageBox.Show("当前行号已超Txt文件最大内容出，请重新设置！");
                }
                else
                {
                    // Line m_TxtLineSN of each slot's list goes to the object named TXT on that
                    // card; with zero lines, from no file or only blank ones, the check above
                    // stops every line number.
                    for (int i = 0; i < CardSn.Length; i++)
                    {
                        if (CardSn[i] >= 0 && CardSn[i] < 8)
                        {
                            LmcMulti.ChangeTextByName(m_nCardIndex[i], "TXT", m_TxtContent[i][m_TxtLineSN]);
                        }
                    }
                    ShowPreviews();
                }
            }

        }
        #endregion

        #region 防重复打标
        /// <summary>
        /// SQL搜索相同内容       /// </summary> 
        private bool CheckRepate(int nIndex)
        {
            int j = 0;
            bool bRe = false;
            // With no workbook chosen, no check is made and the result is false.
            if (string.IsNullOrEmpty(tb_SaveContentToExcel.Text)) return false;
            string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + tb_SaveContentToExcel.Text + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=2'";
            System.Data.OleDb.OleDbConnection ole_conn = new System.Data.OleDb.OleDbConnection(strConn);
            string strSql = "SELECT * FROM [Sheet1$] where ";           
            List<string> listValue = new List<string>();

            // nIndex is passed straight to the library as the card index, not through
            // m_nCardIndex.
            int nCount = LmcMulti.GetEntityCount(nIndex);
            for (int i = 0; i < nCount; i++)
            {
                string strName = LmcMulti.GetEntityNameByIndex(nIndex, i);
                for (int m = 0; m < m_listSaveContent.Length; m++)
                {
                    if (strName == m_listSaveContent[m])
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
                        LmcMulti.GetTextByName(nIndex, m_listSaveContent[m], sb);

                        // The first match starts the condition and later ones join with and:
                        // objects SN and TXT give "SELECT * FROM [Sheet1$] where SN=? and  TXT=?",
                        // with their texts as values in the same order.
                        if (j == 0)
                        {
                            strSql = strSql + m_listSaveContent[m] + "=?";
                            j++;
                        }
                        else
                        {
                            strSql = strSql + " and  " + m_listSaveContent[m] + "=?";
                        }
                        listValue.Add(sb.ToString());
                    }
                }
            }    
            // A job with none of the saved objects has nothing to compare, so it is no repeat.
            if (listValue.Count == 0) return false;
            ole_conn.Open();
            System.Data.OleDb.OleDbDataAdapter ole_sda = new System.Data.OleDb.OleDbDataAdapter(strSql, ole_conn);
            foreach (string strValue in listValue)
            {
                ole_sda.SelectCommand.Parameters.AddWithValue("?", strValue);
            }
            // Fill opens a closed connection itself and closes it again, so closing here does not
            // stop the query.
            ole_conn.Close();
            System.Data.DataSet ole_ds = new System.Data.DataSet();
            ole_sda.Fill(ole_ds);
            // Any matching row counts as a repeat.
            if (ole_ds.Tables[0].Rows.Count > 0)
            {
                bRe = true;
            }
            else
            {
                bRe = false;
            }
            return bRe;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-made parts and is disposed only on a managed dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
