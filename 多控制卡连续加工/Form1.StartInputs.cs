using System;
using System.Windows.Forms;
using Lmclib2;
using NorlaRia;
using System.IO;
using System.Threading;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;

namespace 多控制卡连续加工
{
    public partial class Form1 : Form
    {
        
        //计时器
        private void timer1_Tick(object sender, EventArgs e)
        {
            
            bool bIsMarked = false;
            for (int i = 0; i < 8; i++)
            {
                // A slot is in use only when its CardSn is 0 to 7; other values mark an empty slot
                // and skip the start check.
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    //获取开始输入口编号
                    QIniFile iniFile = new QIniFile(Application.StartupPath + "\\plug\\markcfg" + CardSn[i].ToString());
                    iniFile.ReadFile();
                    nStartIO = iniFile.GetValueI("LMC_CFG", "STARTMARKPORT");

                    // This return ends the whole tick, not just this card, so while bWorking is
                    // set no card is polled and no finished card is handled.
                    if (bWorking)return;

                    //设置打标遍数
                    int markTotalTime = 0;
                    try
                    {
                        // Empty or non-numeric text falls back to 0, and 0 means no part limit.
                        markTotalTime = int.Parse(tb_TotalTime.Text);
                    }
                    catch
                    {
                        markTotalTime = 0;
                    }

                    if (markTotalTime != 0)
                    {
                        // Once the count reaches the limit, the tick returns before any card is
                        // polled, so every card stops starting until the count is reset.
                        if (m_nCount >= markTotalTime)
                        {
                            // MessageBox pumps messages while it is open, so the timer keeps
                            // ticking; bShowDia keeps later ticks from stacking more dialogs.
                            if (!bShowDia)
                            {
                                bShowDia = true;
                                MessageBox.Show("已达到设定数量", "提示");
                                tb_Times.Text = "0";
                                m_nCount = 0;
                                bShowDia = false;
                            }
                            return;
                        }
                    }

                    ushort portdata = 5;
                    LmcMulti.ReadPort(m_nCardIndex[i], ref portdata);
                    // 0xFFFF is taken as a failed read and ends the tick for every card.
                    if (portdata == 0xFFFF)
                    {
                        return;
                    }
                    // A start needs a rising edge: the bit is high now and was low on the last
                    // read.
                    if (GetPortIsHigh(portdata, nStartIO))
                    {
                        // Holding the input high never starts a second mark, because
                        // lastPortdatas[i] stays high until the input drops.
                        if (GetPortIsHigh(lastPortdatas[i], nStartIO))
                        {
                            continue;
                        }

                        for (int j = 0; j < tabPage1.Controls.Count; j++)
                        {
                            if (tabPage1.Controls[j] is Label)
                            {
                                if (tabPage1.Controls[j].Name == "State" + i.ToString())
                                {
                                    Label aState = (Label)tabPage1.Controls[j];
                                    aState.Text = "Marking...";
                                }
                            }
                        }

                        // This flag arms the completion branch below, so the finish work runs once
                        // per started mark.
                        bStartState[i] = true;

                        //设置旋转偏移参数
                        if (m_dMoveParam[i] != null)
                        {
                            LmcMulti.SetRotateMoveParam(m_nCardIndex[i], m_dMoveParam[i][0], m_dMoveParam[i][1], 0, 0, 0);
                        }

                        if (cb_EnableRepate.Checked)
                        {
                            // On a repeat, the start flags of all eight cards are cleared, not
                            // only this one.
                            if (CheckRepate(m_nCardIndex[i]))
                            {
                                for (int k = 0; k < 8; k++)
                                {
                                    bStartState[k] = false;

                                }
                                // The timer is stopped while the dialog is open so ticks do not
                                // run underneath it.
                                timer1.Stop();
                                MessageBox.Show("内容有重复！");
                                timer1.Start();
                                for (int j = 0; j < tabPage1.Controls.Count; j++)
                                {
                                    if (tabPage1.Controls[j] is Label)
                                    {
                                        if (tabPage1.Controls[j].Name == "State" + i.ToString())
                                        {
                                            Label aState = (Label)tabPage1.Controls[j];
                                            aState.Text = "Stop";
                                        }
                                    }
                                }
                                // The port value is stored so a start input still held high is not
                                // checked again on the next tick.
                                lastPortdatas[i] = portdata;
                                return;
                            }
                        }

                        LmcMulti.Mark(m_nCardIndex[i], bFlyMode);
                    }
                    lastPortdatas[i] = portdata;

                }

                //是否完成
                if (LmcMulti.IsMarkFinish(m_nCardIndex[i]) && bStartState[i])
                {
                    if (cb_EnableSaveExcel.Checked)
                    {
                        if (!String.IsNullOrEmpty(tb_SaveContentToExcel.Text))
                        {
                            string strMarkContent = "";
                            // Values are joined with "','"; for A, B and C the result is
                            // A','B','C.
                            for (int j = 0; j < m_listSaveContent.Length; j++)
                            {
                                StringBuilder sbText = new StringBuilder(256);
                                LmcMulti.GetTextByName(m_nCardIndex[i], m_listSaveContent[j], sbText);
                                if (j == m_listSaveContent.Length - 1)
                                {
                                    strMarkContent += sbText;
                                }
                                else
                                {
                                    strMarkContent = strMarkContent + sbText.ToString() + "','";
                                }
                            }
                            OutTable(tb_SaveContentToExcel.Text, CardSn[i].ToString(), m_strSaveContent, strMarkContent);
                        }
                    }

                    try
                    {
                        int n_SnINC = 0;
                        int n_MaxSn = 0;
                        // If the file cannot be read, both values stay 0, so any positive SN goes
                        // over the maximum and wraps to 1.
                        if (ParamIni.ReadFile())
                        {
                            // The INC and MAXSN keys use the card index from m_nCardIndex, not the
                            // CardSn value used for the config file name.
                            n_SnINC = ParamIni.GetValueI("PARAM", "INC" + m_nCardIndex[i].ToString());
                            n_MaxSn = ParamIni.GetValueI("PARAM", "MAXSN" + m_nCardIndex[i].ToString());
                        }
                        //获取SN位数
                        StringBuilder sb = new StringBuilder(256);
                        LmcMulti.GetTextByName(m_nCardIndex[i], "SN", sb);
                        string ss = sb.ToString();
                        int n_Length = ss.Length;
                        // A non-numeric SN throws here; the empty catch leaves the SN text
                        // unchanged.
                        int n_SN = Int32.Parse(ss);
                        n_SN = n_SN + n_SnINC;
                        // For example, with "0099", INC 1 and MAXSN 100, the result is "0100"; the
                        // next step, 101, is over 100 and becomes "0001".
                        if (n_SN > n_MaxSn)
                        {
                            n_SN = 1;
                        }
                        // PadLeft keeps the original width with leading zeros, but a longer number
                        // is written in full and is not cut.
                        LmcMulti.ChangeTextByName(m_nCardIndex[i], "SN", n_SN.ToString().PadLeft(n_Length, '0'));
                    }
                    catch
                    {

                    }

                    bStartState[i] = false;
                    m_nCount++;
                    tb_Times.Text = m_nCount.ToString();

                    // The output pulse runs on its own thread so its Sleep does not block the UI
                    // thread.
                    thFinishOut[i] = new Thread(ThreadFinishOut);
                    thFinishOut[i].Start(i);

                    //暂停标刻板块，刷新其界面
                    for (int j = 0; j < tabPage1.Controls.Count; j++)
                    {
                        if (tabPage1.Controls[j] is Label)
                        {
                            if (tabPage1.Controls[j].Name == "State" + i.ToString())
                            {
                                Label aState = (Label)tabPage1.Controls[j];
                                aState.Text = "Stop";
                            }
                        }
                        //显示缩略图
                        if (tabPage1.Controls[j].Name == "pictureBox" + i.ToString())
                        {
                            PictureBox picture = (PictureBox)tabPage1.Controls[j];
                            try
                            {
                                picture.Image = LmcMulti.GetEzdFilePreviewImage(m_nCardIndex[i], picture.Width, picture.Height);
                                // This Sleep runs on the UI thread and holds the form for 200 ms
                                // for each preview.
                                Thread.Sleep(200);
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                }
            }
        }

        private bool GetPortIsHigh(ushort PortValue, int Sn)
        {

            // For example, Sn 3 gives mask 8, and port value 0x000A has that bit set, so the
            // result is true.
            int n_PortValue = PortValue;
            int n_PortSn = 1 << Sn;

            if ((n_PortValue & n_PortSn) == n_PortSn)
            {
                return true;
            }

            return false;
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void buttonMark_Click(object sender, EventArgs e)
        {
        }

        private void buttonRed_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    if (FileList[i] != null)
                    {
                        // The entity library is saved to the file and the file is then reloaded,
                        // so the red-light preview shows the current content.
                        LmcMulti.SaveEntLibToFile(m_nCardIndex[i], FileList[i]);
                        LmcMulti.LoadEzdFile(m_nCardIndex[i], FileList[i]);
                    }
                }
            }
            bUserToStop = false;
            SetAllControlsMode(true);
            // RunWorkerAsync throws if the worker is still busy.
            backgroundRed.RunWorkerAsync();
        }

        private void backgroundRed_DoWork(object sender, DoWorkEventArgs e)
        {

            // The loop repeats until bUserToStop is set, and the config file is read again on
            // every pass for every card.
            while (!bUserToStop)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (CardSn[i] >= 0 && CardSn[i] < 8)
                    {
                        if (FileList[i] != null)
                        {
                            if (!bUserToStop)
                            {
                                if (bCheckMark)
                                {
                                    // In check mode, only cards whose CardisCheck entry, found by
                                    // card index, is true get a preview.
                                    if (CardisCheck[m_nCardIndex[i]] == true)
                                    {
                                        QIniFile iniFile = new QIniFile(Application.StartupPath + "\\plug\\markcfg" + CardSn[i].ToString());
                                        iniFile.ReadFile();
                                        int  redIO=iniFile.GetValueI("LMC_CFG", "REDLIGHTOUTPORT");
                                        m_nRedIO = redIO;
                                        ushort state = 0;
                                        LmcMulti.GetOutPort(m_nCardIndex[i], ref state);
                                        // Only the red-light bit is raised; the other output bits
                                        // keep the state just read.
                                        UInt16 value = SetPortIsHigh(state, redIO, true);
                                        LmcMulti.WritePort(m_nCardIndex[i], value);

                                        LmcMulti.RedMark(m_nCardIndex[i]);
                                    }
                                }
                                else
                                {
                                    QIniFile iniFile = new QIniFile(Application.StartupPath + "\\plug\\markcfg" + CardSn[i].ToString());
                                    iniFile.ReadFile();
                                    int redIO = iniFile.GetValueI("LMC_CFG", "REDLIGHTOUTPORT");
                                    m_nRedIO = redIO;
                                    ushort state = 0;
                                    LmcMulti.GetOutPort(m_nCardIndex[i], ref state);
                                    UInt16 value = SetPortIsHigh(state, redIO, true);
                                    LmcMulti.WritePort(m_nCardIndex[i], value);

                                    LmcMulti.RedMark(m_nCardIndex[i]);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void backgroundRed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetAllControlsMode(false);
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Esc stops only while working, and F2 and F3 act only while idle.
                if (!bWorking) return;
                buttonStop.PerformClick();
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (bWorking) return;
                buttonRed.PerformClick();
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (bWorking) return;
                buttonCheckMark.PerformClick();
            }
        }

        private void backgroundStop_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bStoping = false;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            //获取开始输入口编号
            QIniFile iniFile = new QIniFile(Application.StartupPath + "\\plug\\markcfg" + CardSn[0].ToString());
            iniFile.ReadFile();
            nStartIO = iniFile.GetValueI("LMC_CFG", "STARTMARKPORT");

            if (bWorking) return;
            ushort portdata = 5;
            LmcMulti.ReadPort(m_nCardIndex[0], ref portdata);
            if (GetPortIsHigh(portdata, nStartIO))
            {
            }
            else
            {
                // The trigger here is a falling edge: the bit was high on the last read and is low
                // now.
                if (GetPortIsHigh(lastPortdata, nStartIO))
                {
                    if (!cb_EnableXAxis.Checked & !cb_EnableYAxis.Checked)
                    {
                        buttonCheckMark_Click(null, null);
                    }
                    else
                    {
                        //记录当前要标刻的产品坐标,索引起点为零，应当注意
                        listBox1.SelectedIndex = m_nIndex;
                        bt_GoCurrentPostion_Click(null, null);
                        buttonCheckMark_Click(null, null);
                    }
                    
                    
                }
            }
            lastPortdata = portdata;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            m_nCount = 0;
            tb_Times.Text = "0";
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            TextBox textbox = (TextBox)sender;
            // The sender's name must be "textbox" followed by an integer, which is used as the
            // index into textboxstr.
            int n_num = int.Parse(textbox.Name.Replace("textbox", ""));
            textboxstr[n_num] = textbox.Text;
        }


        //定时器计时检查加工文件
        private void timer3_Tick(object sender, EventArgs e)
        {
            // This runs only in multi-file mode; mode 2 starts the timer.
            if(!bMultiFile) return;

            if (cb_MultiFileSigleInput.Checked)
            {
                //读取起始信号
                ushort portdata = 13;
                // In single-input mode, card 0's port word chooses the file for every card.
                LmcMulti.ReadPort(m_nCardIndex[0], ref portdata);

                for (int i = 0; i < 8; i++)
                {

                    if (CardSn[i] >= 0 && CardSn[i] < 8)
                    {
                        if (bWorking) return;
                        // GetFileInRowForPort compares the whole port word with the row's first-column
                        // number, and the last matching row wins.
                        string filename = GetFileInRowForPort(i, portdata);
                        if (String.IsNullOrEmpty(filename))
                            continue;

                        // A busy card ends the tick, so later cards wait for the next tick.
                        if (!LmcMulti.IsMarkFinish(m_nCardIndex[i]))
                            return;

                        // While a load-failure dialog is open, no further loads are tried.
                        if (m_bMessShow)
                            return;

                        if (LmcMulti.LoadEzdFile(m_nCardIndex[i], filename) != LmcErrCode.LMC1_ERR_SUCCESS)
                        {
                            m_bMessShow = true;
                            if (MessageBox.Show("打开Ezd文件" + filename + "失败!") == DialogResult.OK)
                            {
                                m_bMessShow = false;
                            }
                            continue;
                        }
                        else
                        {

                            //显示当前加载文件名称并显示图像
                            FileList[i] = filename;

                            for (int j = 0; j < tabPage1.Controls.Count; j++)
                            {
                                if (tabPage1.Controls[j] is Label)
                                {
                                    if (tabPage1.Controls[j].Name == "File" + i.ToString())
                                    {
                                        Label aState = (Label)tabPage1.Controls[j];
                                        aState.Text = filename;
                                    }
                                }
                                //显示缩略图
                                if (tabPage1.Controls[j] is PictureBox)
                                {
                                    if (tabPage1.Controls[j].Name == "pictureBox" + i.ToString())
                                    {
                                        PictureBox picture = (PictureBox)tabPage1.Controls[j];
                                        try
                                        {
                                            picture.Image = LmcMulti.GetEzdFilePreviewImage(m_nCardIndex[i], picture.Width, picture.Height);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                for (int i = 0; i < 8; i++)
                {

                    if (CardSn[i] >= 0 && CardSn[i] < 8)
                    {
                        if (bWorking) return;
                        //读取起始信号
                        ushort portdata = 13;
                        LmcMulti.ReadPort(m_nCardIndex[i], ref portdata);
                        // GetFileNamedForPort picks the first row whose file name is "<port word>.ezd";
                        // for example, port word 5 matches "5.ezd".
                        string filename = GetFileNamedForPort(i, portdata);
                        if (String.IsNullOrEmpty(filename))
                            continue;

                        if (!LmcMulti.IsMarkFinish(m_nCardIndex[i]))
                            return;

                        if (m_bMessShow)
                            return;

                        if (LmcMulti.LoadEzdFile(m_nCardIndex[i], filename) != LmcErrCode.LMC1_ERR_SUCCESS)
                        {
                            m_bMessShow = true;
                            if (MessageBox.Show("打开Ezd文件" + filename + "失败!") == DialogResult.OK)
                            {
                                m_bMessShow = false;
                            }
                            continue;
                        }
                        else
                        {

                            //显示当前加载文件名称并显示图像
                            FileList[i] = filename;

                            for (int j = 0; j < tabPage1.Controls.Count; j++)
                            {
                                if (tabPage1.Controls[j] is Label)
                                {
                                    if (tabPage1.Controls[j].Name == "File" + i.ToString())
                                    {
                                        Label aState = (Label)tabPage1.Controls[j];
                                        aState.Text = filename;
                                    }
                                }
                                //显示缩略图
                                if (tabPage1.Controls[j] is PictureBox)
                                {
                                    if (tabPage1.Controls[j].Name == "pictureBox" + i.ToString())
                                    {
                                        PictureBox picture = (PictureBox)tabPage1.Controls[j];
                                        try
                                        {
                                            picture.Image = LmcMulti.GetEzdFilePreviewImage(m_nCardIndex[i], picture.Width, picture.Height);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            int n_column = e.ColumnIndex;
            int n_rows = e.RowIndex;
            if (n_rows >= 0)
            {
                if (n_column >= 1)
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "Ezd files (*.ezd)|*.ezd";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dataGridView1.Rows[n_rows].Cells[n_column].Value = dialog.FileName;
                    }
                }
            }

        }

        private void bt_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Multi files (*.MFile)|*.MFile";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tb_MultiFilePath.Text = openFileDialog1.FileName;
                dataGridView1.Rows.Clear();
                GetContentToDgv(tb_MultiFilePath.Text, dataGridView1);
            }
        }

        private void GetContentToDgv(string strMultiFilePath, DataGridView dgv)
        {
            QIniFile pini = new QIniFile(strMultiFilePath);
            if (pini.ReadFile())
            {
                string strtmp = pini.GetValue("PARAM", "PATHS");
                // PATHS is a comma list, and each item names a section holding the keys CARD0 to
                // CARD7.
                string[] strList = strtmp.Split(new char[] { ',' });
                for (int i = 0; i < strList.Length; i++)
                {
                    string strCurrent = strList[i];
                    dataGridView1.Rows.Add();
                    // Rows are addressed by i, which assumes the grid was cleared before loading.
                    dataGridView1.Rows[i].Cells[0].Value = strCurrent;
                    dataGridView1.Rows[i].Cells[1].Value = pini.GetValue(strCurrent, "CARD0");
                    dataGridView1.Rows[i].Cells[2].Value = pini.GetValue(strCurrent, "CARD1");
                    dataGridView1.Rows[i].Cells[3].Value = pini.GetValue(strCurrent, "CARD2");
                    dataGridView1.Rows[i].Cells[4].Value = pini.GetValue(strCurrent, "CARD3");
                    dataGridView1.Rows[i].Cells[5].Value = pini.GetValue(strCurrent, "CARD4");
                    dataGridView1.Rows[i].Cells[6].Value = pini.GetValue(strCurrent, "CARD5");
                    dataGridView1.Rows[i].Cells[7].Value = pini.GetValue(strCurrent, "CARD6");
                    dataGridView1.Rows[i].Cells[8].Value = pini.GetValue(strCurrent, "CARD7");

                }
            }
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = true;
            }
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tb_MultiFilePath.Text))
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = "MFile ";
                sfd.Filter = "Multi files (*.MFile)|*.MFile";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    SaveContentFromDgv(sfd.FileName, dataGridView1);
                }
            }
            else
            {
                SaveContentFromDgv(tb_MultiFilePath.Text, dataGridView1);
            }
        }

        private void SaveContentFromDgv(string strMultiFilePath, DataGridView dgv)
        {
            QIniFile pini = new QIniFile(strMultiFilePath);
            int rowCount = dgv.RowCount;
            string strPaths = "";
            // RowCount - 1 skips the grid's blank new-entry row.
            for (int i = 0; i < rowCount - 1; i++)
            {
                string strCurrent = dgv.Rows[i].Cells[0].Value.ToString();
                if (i == 0)
                {
                    strPaths = strCurrent;
                }
                else
                {
                    strPaths = strPaths + "," + strCurrent;
                }
                // An empty cell throws on ToString(); the catch skips the rest of that row's card
                // keys.
                try
                {
                    pini.SetValue(strCurrent, "CARD0", dataGridView1.Rows[i].Cells[1].Value.ToString());
                    pini.SetValue(strCurrent, "CARD1", dataGridView1.Rows[i].Cells[2].Value.ToString());
                    pini.SetValue(strCurrent, "CARD2", dataGridView1.Rows[i].Cells[3].Value.ToString());
                    pini.SetValue(strCurrent, "CARD3", dataGridView1.Rows[i].Cells[4].Value.ToString());
                    pini.SetValue(strCurrent, "CARD4", dataGridView1.Rows[i].Cells[5].Value.ToString());
                    pini.SetValue(strCurrent, "CARD5", dataGridView1.Rows[i].Cells[6].Value.ToString());
                    pini.SetValue(strCurrent, "CARD6", dataGridView1.Rows[i].Cells[7].Value.ToString());
                    pini.SetValue(strCurrent, "CARD7", dataGridView1.Rows[i].Cells[8].Value.ToString());
                }
                catch
                {
                }
                // PATHS is rewritten and the file saved after every row, so the last write holds
                // the full list.
                pini.SetValue("PARAM", "PATHS", strPaths);
                pini.WriteFile();
            }

        }



        private void bt_Apply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        public void Apply()
        {
            string[] strFileName = new string[8];
            for (int i = 0; i < 8; i++)
            {
                try
                {
                    // m_nCurrentRow comes from the last cell click; if it is out of range, the
                    // catch leaves the name null.
                    strFileName[i] = dataGridView1.Rows[m_nCurrentRow].Cells[i + 1].Value.ToString();
                }
                catch
                {
                }
            }
            LoadEzcadFile(strFileName);
        }

        public string GetFileNamedForPort(int nCard, ushort uFilePort)
        {
            string strFileName = "";
            int n_Rows = dataGridView1.Rows.Count;
            // The last row is skipped as the grid's blank new-entry row.
            for (int i = 0; i < n_Rows - 1; i++)
            {
                // An empty cell gives "", which names no file.
                string str = Convert.ToString(dataGridView1.Rows[i].Cells[nCard + 1].Value);
                // The file name follows the last backslash or slash of the path.
                var index = str.LastIndexOfAny(new char[] { '\\', '/' });
                string strlastfilename = str.Substring((index + 1));

                if (strlastfilename == (uFilePort + ".ezd"))
                {
                    strFileName = dataGridView1.Rows[i].Cells[nCard + 1].Value.ToString();
                    break;
                }

            }
            return strFileName;
        }


        public string GetFileInRowForPort(int nCard, ushort uFilePort)
        {
            string strFileName = "";
            int n_Rows = dataGridView1.Rows.Count;
            for (int i = 0; i < n_Rows - 1; i++)
            {
                int n_RowPort = int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString());
                if (uFilePort == n_RowPort)
                {
                    strFileName = dataGridView1.Rows[i].Cells[nCard + 1].Value.ToString();
                }

            }
            return strFileName;
        }



        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_nCurrentRow = e.RowIndex;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                m_nModelType = 0;
                timer3.Stop();
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                 m_nModelType = 1;
                 timer3.Stop();
            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                m_nModelType = 2;
                // Only mode 2 runs the per-port file timer; the other modes stop it.
                timer3.Start();
            }
        }

        private void cb_EnableMultiFile_CheckedChanged(object sender, EventArgs e)
        {
            bMultiFile = cb_EnableMultiFile.Checked;
        }

        private void cb_MultiStart_CheckedChanged(object sender, EventArgs e)
        {
            m_bMultiStart = cb_MultiStart.Checked;
            cb_OutPut.Checked = m_bMultiStart;
            // timer1 and timer2 never run together: timer1 polls all cards, and timer2 polls only
            // card 0.
            if (m_bMultiStart)
            {
                timer1.Start();
                timer2.Stop();
            }
            else
            {
                timer1.Stop();
                timer2.Start();
            }
        }

        private void ThreadFinishOut(Object n)
        {
            string strPerformance = "";
            int n_Num = int.Parse(n.ToString());
            if (cb_OutPut.Checked)
            {
                // Index 0 in the port list means no output pulse.
                if (cbb_OutPort.SelectedIndex > 0)
                {
                    //1.获取当前口状态
                    ushort usCurrent = 0;
                    LmcMulti.GetOutPort(m_nCardIndex[n_Num], ref usCurrent);
                    int n_Port = int.Parse(cbb_OutPort.Text);
                    // The chosen bit is raised, and the other bits keep the state read just
                    // before.
                    UInt16 value = SetPortIsHigh(usCurrent, n_Port, true);

                    LmcMulti.WritePort(m_nCardIndex[n_Num], value);
                    // The pulse width is tb_Delay in milliseconds; non-numeric text throws on this
                    // worker thread.
                    Thread.Sleep(int.Parse(tb_Delay.Text));

                    // The bit is cleared on the state read before the pulse, so the other outputs
                    // return to that earlier snapshot.
                    value = SetPortIsHigh(usCurrent, n_Port, false);

                    LmcMulti.WritePort(m_nCardIndex[n_Num], value);
                }

            }
            //2.靶活串口输出
            if (cb_EanbleSerial.Checked)
            {
                m_bReading[n_Num] = true;
            }
            

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                if (m_nModelType == 2)
                {
                    timer3.Start();
                }
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                timer3.Stop();
            }
        }

        private void LoadSerialParam()
        {
            string[] strPortNames = System.IO.Ports.SerialPort.GetPortNames();
            if (strPortNames.Length == 0)
            {
                MessageBox.Show("Please check up the connection!");
            }
            else
            {
                //2.加载串口参数
                if (cb_SingleSerial.Checked)
                {
                    lb_Port0.Visible = true;
                    cbb_Port0.Visible = true;
                    cbb_Port0.Items.Clear();
                    for (int i = 0; i < strPortNames.Length; i++)
                    {
                        cbb_Port0.Items.Add(strPortNames[i]);
                    }
                    cbb_Port0.SelectedIndex = 0;
                }
                else
                {
                    for (int i = 0; i < 8; i++)
                    {
                        // The loop stops at the first unused slot, so used slots must be
                        // contiguous from slot 0.
                        if (CardSn[i] < 0 || CardSn[i] > 7)
                        {
                            break;
                        }
                        foreach (Control control in pan_SerialSet.Controls)
                        {
                            if (control is ComboBox)
                            {
                                if (control.Name == "cbb_Port" + i.ToString())
                                {
                                    ComboBox cbb_Port = (ComboBox)control;
                                    cbb_Port.Visible = true;
                                    cbb_Port.Items.Clear();
                                    for (int j = 0; j < strPortNames.Length; j++)
                                    {
                                        cbb_Port.Items.Add(strPortNames[j]);
                                    }
                                    cbb_Port.SelectedIndex = 0;
                                }
                            }
                            if (control is Label)
                            {
                                if (control.Name == "lb_Port" + i.ToString())
                                {
                                    Label lb_Port = (Label)control;
                                    lb_Port.Visible = true;
                                }
                            }
                        }


                        // Each active slot needs an OBJECTCOUNT entry; the first slot without one
                        // shows the message and ends setup before the baud and frame lists are
                        // filled.
                        if (m_qSet.ReadFile())
                        {
                            string strObjectCount = m_qSet.GetValue("SERIALPORT", "OBJECTCOUNT" + i);
                            if (string.IsNullOrEmpty(strObjectCount))
                            {

                                MessageBox.Show("配置参数不完善！");
                                return;
                            }
                        }
                    }
                }
               

            }

            cbbBaud.Items.Clear();
            foreach (SerialPortlBaudset baudrate in Enum.GetValues(typeof(SerialPortlBaudset)))
                cbbBaud.Items.Add(((int)baudrate).ToString());

            cbbData.Items.Clear();
            foreach (SerialPortDatabitsset databit in Enum.GetValues(typeof(SerialPortDatabitsset)))
                cbbData.Items.Add(((int)databit).ToString());

            cbbPaity.Items.Clear();
            foreach (string parity in Enum.GetNames(typeof(Parity)))
                cbbPaity.Items.Add(parity);

            cbbStop.Items.Clear();
            foreach (string stopbit in Enum.GetNames(typeof(StopBits)))
                cbbStop.Items.Add(stopbit);

            try
            {
                // The default indexes depend on the enum order; if a list is shorter, the catch
                // leaves the selection unset.
                cbbBaud.SelectedIndex = 3;
                cbbPaity.SelectedIndex = 0;
                cbbData.SelectedIndex = 3;
                cbbStop.SelectedIndex = 1;
            }
            catch
            {

            }
        }

        private void cb_EanbleSerial_CheckedChanged(object sender, EventArgs e)
        {
            pan_SerialSet.Enabled = cb_EanbleSerial.Checked;
            if (cb_EanbleSerial.Checked)
            {
                LoadSerialParam();
            }
        }

        private void bt_ConnectSerial_Click(object sender, EventArgs e)
        {
            // The button caption holds the connect state: "链接" means disconnected.
            if (bt_ConnectSerial.Text == "链接")
            { 
                //1. 初始化串口
                if (cb_SingleSerial.Checked)
                {
                    ResetSinglePort();
                    if(m_SerialPortCom[0].IsOpen)
                    {
                        MessageBox.Show("Serial port had been open!");

                        return;
                    }
                    m_SerialPortCom[0].Open();
                    // ResetSinglePort has just created a new SerialPort, so this handler is attached
                    // to a new object on each connect.
                    m_SerialPortCom[0].DataReceived += new SerialDataReceivedEventHandler(serialPort_MoveDataReceived);
                }
                else
                {
                    ResetPort();
                    for (int i = 0; i < 8; i++)
                    {
                        if (CardSn[i] < 0 || CardSn[i] > 7)
                        {
                            break;
                        }
                        if (m_SerialPortCom[i].IsOpen)
                        {
                            MessageBox.Show("Serial port had been open!");

                            return;
                        }
                        m_SerialPortCom[i].Open();
                        m_SerialPortCom[i].DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                    }
                }
                //2.调整控件状态
                bt_ConnectSerial.Text = "断开";
                SerialControlState(false);
            }
            else
            {
                bt_ConnectSerial.Text = "链接";
                SerialControlState(true);

                if (cb_SingleSerial.Checked)
                {
                    m_SerialPortCom[0].Close();
                }
                else
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (CardSn[i] < 0 || CardSn[i] > 7)
                        {
                            break;
                        }
                        m_SerialPortCom[i].Close();
                    }
                }
                

            }
            
        }

        private void SerialControlState( bool bState)
        {
            pan_SerialSet.Enabled = bState;
        }

        private void ResetPort()
        {
            for (int i = 0; i < 8; i++)
            {
                // Setup stops at the first unused slot, matching the loops that open and close the
                // ports.
                if (CardSn[i] < 0 || CardSn[i] > 7)
                {
                    return;
                }


                foreach (Control control in pan_SerialSet.Controls)
                {
                    if (control is ComboBox)
                    {
                        if (control.Name == "cbb_Port" + i.ToString())
                        {
                            ComboBox cbb_Port = (ComboBox)control;
                            // A port object is created only when a combo box named for this slot
                            // exists; otherwise the settings below go to whatever object the slot
                            // already holds. One left open by a failed connect is closed first.
                            if (m_SerialPortCom[i] != null) m_SerialPortCom[i].Close();
                            m_SerialPortCom[i] = new SerialPort();
                            m_SerialPortCom[i].PortName = cbb_Port.Text;
                        }
                    }
                }

                m_SerialPortCom[i].BaudRate = int.Parse(cbbBaud.Text);
                m_SerialPortCom[i].DataBits = int.Parse(cbbData.Text);
                m_SerialPortCom[i].Parity = (Parity)Enum.Parse(typeof(Parity), cbbPaity.Text);
                m_SerialPortCom[i].StopBits = (StopBits)Enum.Parse(typeof(StopBits), cbbStop.Text);
                m_SerialPortCom[i].ReadTimeout = 3000;
                m_SerialPortCom[i].WriteTimeout = 3000;
            }
        }

        private void ResetSinglePort()
        {
            if (m_SerialPortCom[0] != null) m_SerialPortCom[0].Close();
            m_SerialPortCom[0] = new SerialPort();
            m_SerialPortCom[0].PortName = cbb_Port0.Text;
            m_SerialPortCom[0].BaudRate = int.Parse(cbbBaud.Text);
            m_SerialPortCom[0].DataBits = int.Parse(cbbData.Text);
            m_SerialPortCom[0].Parity = (Parity)Enum.Parse(typeof(Parity), cbbPaity.Text);
            m_SerialPortCom[0].StopBits = (StopBits)Enum.Parse(typeof(StopBits), cbbStop.Text);
            m_SerialPortCom[0].ReadTimeout = 3000;
            m_SerialPortCom[0].WriteTimeout = 3000;
        }
    }
}
