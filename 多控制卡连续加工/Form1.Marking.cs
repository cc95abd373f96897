/*
 * Drives up to eight laser-marking control cards from one form. Settings from two ini stores fill
 * the controls and load each slot's Ezd file into its card, buttons load files and open card
 * settings, and a background worker polls the cards and restarts them. Slot i counts only when
 * CardSn[i] is between 0 and 7, and every library call goes through m_nCardIndex[i]. A run starts
 * in buttonCheckMark_Click, which prepares the TXT lines and the axis position, loops in
 * backgroundMark_DoWork until all cards report finished or bUserToStop is set, and ends in
 * backgroundMark_RunWorkerCompleted, which may step the XY position and start the next run.
 * Stopping sets bUserToStop and runs backgroundStop_DoWork, which halts every configured card and
 * drives its m_nRedIO output low.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lmclib2;
using NorlaRia;
using System.IO;

using System.Threading;

using System.IO.Ports;
namespace 多控制卡连续加工
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills the form from ParamIni (per-slot files, texts, check flags and run modes) and from
        /// m_qSet (start mode, outputs, multi-file, password, Excel, axis and TXT settings). It
        /// then loads each configured slot's Ezd file and draws its preview. Each settings block
        /// runs only when its ReadFile call returns true, so with no settings the fields keep their
        /// earlier values.
        /// </summary>
        private void LoadParam()
        {
            if (ParamIni.ReadFile())
            {
                // Keys are numbered 0 to 7, e.g. slot 3 reads FILE3, TEXT3 and CHECKED3.
                // CardisCheck is filled here by slot number i.
                for (int i = 0; i < 8; i++)
                {
                    FileList[i] = ParamIni.GetValue("PARAM", "FILE" + i.ToString());
                    textboxstr[i] = ParamIni.GetValue("PARAM", "TEXT" + i.ToString());
                    CardisCheck[i] = ParamIni.GetValueB("PARAM", "CHECKED" + i.ToString());
                }
                bContinueMode = ParamIni.GetValueB("PARAM", "CONTINUE");
                bFlyMode = ParamIni.GetValueB("PARAM", "FLY");
                bCheckMark = ParamIni.GetValueB("PARAM", "CHECK");
            }
            if (m_qSet.ReadFile())
            {
                m_bMultiStart = m_qSet.GetValueB("SET", "MULTISTART");
                cb_MultiStart.Checked = m_bMultiStart;
                // Exactly one of the two timers runs: timer1 when MULTISTART is set, timer2
                // otherwise. ParamButton_Click restores the same pairing after it pauses both.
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
                // panel1 is shown only in the single-start mode.
                panel1.Visible = !m_bMultiStart;
                // The finish output and its delay are kept as raw text and parsed with int.Parse
                // only when a finish pulse is sent.
                cbb_OutPort.Text = m_qSet.GetValue("SET", "FINISHIO");
                tb_Delay.Text = m_qSet.GetValue("SET", "FINISHDELAY");
                cbb_ReadyOut.Text = m_qSet.GetValue("SET", "READYIO");
                bMultiFile = m_qSet.GetValueB("SET", "MULTIFILE");
                cb_EnableMultiFile.Checked = bMultiFile;
                cb_MultiFileSigleInput.Checked = m_qSet.GetValueB("SET", "MULTIFILESIGLEINPUT");

                
                string strType = m_qSet.GetValue("SET", "MULTIFILETYPE");
                    
                // MULTIFILETYPE "2" selects radioButton3 and "1" selects radioButton2. Any other
                // value, including a missing one, falls back to radioButton1.
                if (strType == "2")
                {
                    radioButton3.Checked = true;
                }
                else if (strType == "1")
                {
                    radioButton2.Checked = true;
                }
                else
                {
                    radioButton1.Checked = true;
                }
                tb_MultiFilePath.Text = m_qSet.GetValue("SET", "MULTIFILEPATH");

                // The grid is cleared and refilled only when a multi-file path is stored; with an
                // empty path it keeps its rows.
                if (!string.IsNullOrEmpty(tb_MultiFilePath.Text))
                {
                    dataGridView1.Rows.Clear();
                    GetContentToDgv(tb_MultiFilePath.Text, dataGridView1);
                }

                m_bEnablePSW = m_qSet.GetValueB("SET", "ENABLEPSW");
                m_strPsw = m_qSet.GetValue("SET", "PSW");
                m_strPswContent = m_qSet.GetValue("SET", "PSWCONTENT");
                // The list is comma-separated, e.g. "A,B,C" gives three entries. An empty value
                // leaves the earlier array untouched.
                if (!string.IsNullOrEmpty(m_strPswContent))
                {
                    m_listPswContent = m_strPswContent.Split(',');
                }

                m_strSaveContent = m_qSet.GetValue("SET", "SAVECONTENT");
                // Split the same way as the password list; an empty SAVECONTENT keeps the earlier
                // m_listSaveContent.
                if (!string.IsNullOrEmpty(m_strSaveContent))
                {
                    m_listSaveContent = m_strSaveContent.Split(',');
                }

                cb_EnableSaveExcel.Checked = m_qSet.GetValueB("SET", "ENABLESAVEEXCEL");
                cb_EnableRepate.Checked = m_qSet.GetValueB("SET", "ENABLEREPATE");
                tb_SaveContentToExcel.Text = m_qSet.GetValue("SET", "SAVECONTENTEXCELPATH");

                cb_OneByOne.Checked = m_qSet.GetValueB("SET", "ENABLEONEBYONE");
             
                cb_EnableXAxis.Checked=m_qSet.GetValueB("SET","ENABLEXAXIS");
                cb_EnableYAxis.Checked=m_qSet.GetValueB("SET", "ENABLEYAXIS");

                tb_XStartPos.Text = m_qSet.GetValue("SET", "XAIXSSTARTPOS");
                tb_YStartPos.Text = m_qSet.GetValue("SET", "YAIXSSTARTPOS");
                tb_XNum.Text = m_qSet.GetValue("SET", "XAXISNUM");
                tb_YNum.Text = m_qSet.GetValue("SET", "YAIXSNUM");
                tb_XDis.Text = m_qSet.GetValue("SET", "XAXISDIS");
                tb_YDis.Text = m_qSet.GetValue("SET", "YAXISDIS");

                tb_TxtPath0.Text = m_qSet.GetValue("SET", "TxtPath0");
                tb_TxtPath1.Text = m_qSet.GetValue("SET", "TxtPath1");
                tb_TxtPath2.Text = m_qSet.GetValue("SET", "TxtPath2");
                tb_TxtPath3.Text = m_qSet.GetValue("SET", "TxtPath3");
                tb_TxtPath4.Text = m_qSet.GetValue("SET", "TxtPath4");
                tb_TxtPath5.Text = m_qSet.GetValue("SET", "TxtPath5");
                cb_EnableTxt.Checked = m_qSet.GetValueB("SET", "EnableTxt");
                tb_TxtLineSN.Text = m_qSet.GetValue("SET", "TxtLineSN");
                m_strFlag = m_qSet.GetValue("SET", "FLAG");
            }
            // Only configured slots are touched. A stored path whose file no longer exists is
            // cleared to null, which keeps the slot out of the marking loop and out of
            // SaveEntLibToFile. An existing file is shown in its label and loaded into the card.
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    textBox[i].Text = textboxstr[i];
                    if (File.Exists(FileList[i]))
                    {
                        FileLabel[i].Text = FileList[i];
                        // The slot number i is mapped to a card handle through m_nCardIndex before
                        // every library call.
                        LmcMulti.LoadEzdFile(m_nCardIndex[i], FileList[i]);
                    }
                    else
                    {
                        FileList[i] = null;
                    }
                }
            }
            checkBoxCheckMark.Checked = bCheckMark;
            checkBoxContinue.Checked = bContinueMode;
            checkBoxFly.Checked = bFlyMode;
            // Controls are found by name on tabPage1, e.g. slot 2 uses "pictureBox2" and
            // "CardCheck2", and every control is scanned once per slot.
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    for (int j = 0; j < tabPage1.Controls.Count; j++)
                    {
                        if (tabPage1.Controls[j] is PictureBox)
                        {
                            if (tabPage1.Controls[j].Name == "pictureBox" + i.ToString())
                            {
                                PictureBox picture = (PictureBox)tabPage1.Controls[j];
                                // A failing preview call leaves the picture as it was and does not
                                // stop the other slots from loading.
                                try
                                {
                                    picture.Image = LmcMulti.GetEzdFilePreviewImage(m_nCardIndex[i], picture.Width, picture.Height);
                                }
                                catch
                                {
                                    ;
                                }
                            }
                        }
                        if (tabPage1.Controls[j] is CheckBox)
                        {
                            if (tabPage1.Controls[j].Name == "CardCheck" + i.ToString())
                            {
                                CheckBox box = (CheckBox)tabPage1.Controls[j];
                                // CardisCheck is read here by card index rather than slot number.
                                // If that lookup throws, the box is shown unchecked.
                                try
                                {
                                    box.Checked = CardisCheck[m_nCardIndex[i]];
                                }
                                catch
                                {
                                    box.Checked = false;
                                }
                            }
                        }
                    }
                }
            }

            // These reads repeat the ones inside the m_qSet block and also run when its ReadFile
            // returned false.
            cb_EnableXAxis.Checked = m_qSet.GetValueB("SET", "ENABLEXAXIS");
            cb_EnableYAxis.Checked = m_qSet.GetValueB("SET", "ENABLEYAXIS");

            tb_XStartPos.Text = m_qSet.GetValue("SET", "XAIXSSTARTPOS");
            tb_YStartPos.Text = m_qSet.GetValue("SET", "YAIXSSTARTPOS");
            tb_XNum.Text = m_qSet.GetValue("SET", "XAXISNUM");
            tb_YNum.Text = m_qSet.GetValue("SET", "YAIXSNUM");
            tb_XDis.Text = m_qSet.GetValue("SET", "XAXISDIS");
            tb_YDis.Text = m_qSet.GetValue("SET", "YAXISDIS");
        }

        //载入一个Ezd文件
        private void FileButton_Click(object sender, EventArgs e)
        {
            // The slot number comes from the button name, e.g. "Load3" gives slot 3 and card
            // m_nCardIndex[3]. A name whose remainder is not a number makes Int32.Parse throw.
            Button button = (Button)sender;
            int card = Int32.Parse(button.Name.Replace("Load", ""));
            int cardex = m_nCardIndex[card];

            OpenFileDialog fd1 = new OpenFileDialog();
            fd1.Filter = "Ezd files (*.ezd)|*.ezd";

            // Cancelling the dialog changes nothing. On a load error the slot's path is cleared,
            // so marking skips the slot, while its label and preview keep their old content.
            if (fd1.ShowDialog() == DialogResult.OK)
            {
                LmcErrCode Err = LmcMulti.LoadEzdFile(cardex, fd1.FileName);
                if (Err != LmcErrCode.LMC1_ERR_SUCCESS)
                {
                    FileList[card] = null;
                    MessageBox.Show("打开Ezd文件" + fd1.FileName + "失败!");
                    return;
                }
                FileList[card] = fd1.FileName;
                // Label "File{card}" shows the new path and "pictureBox{card}" the new preview.
                // Preview errors are ignored.
                for (int i = 0; i < tabPage1.Controls.Count; i++)
                {
                    if (tabPage1.Controls[i] is Label)
                    {
                        if (tabPage1.Controls[i].Name == "File" + card.ToString())
                        {
                            Label label = (Label)tabPage1.Controls[i];
                            label.Text = fd1.FileName;
                        }
                    }
                    if (tabPage1.Controls[i] is PictureBox)
                    {
                        if (tabPage1.Controls[i].Name == "pictureBox" + card.ToString())
                        {
                            PictureBox picture = (PictureBox)tabPage1.Controls[i];
                            try
                            {
                                picture.Image = LmcMulti.GetEzdFilePreviewImage(cardex, picture.Width, picture.Height);
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                    }
                }
            }
        }

        //参数
        private void ParamButton_Click(object sender, EventArgs e)
        {
            // Both polling timers are paused while SetDevCfg runs. Exactly one is then restarted
            // according to m_bMultiStart, matching LoadParam.
            timer1.Stop();
            timer2.Stop();
            Button button = (Button)sender;
            // "Param5" gives slot 5. After the next line, card holds the card index, not the slot
            // number.
            int card = Int32.Parse(button.Name.Replace("Param", ""));
            card = m_nCardIndex[card];
            LmcMulti.SetDevCfg(card);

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

        private void CardCheckChange(object sender, EventArgs e)
        {
            // "CardCheck4" selects slot 4, and the flag is stored under m_nCardIndex[4].
            // backgroundMark_DoWork reads that same index when bCheckMark is on.
            CheckBox box = (CheckBox)sender;
            int index = Int32.Parse(box.Name.Replace("CardCheck", ""));
            int indexex = m_nCardIndex[index];
            CardisCheck[indexex] = box.Checked;
        }

        //连续和飞行 属性设置
        private void checkBoxContinue_CheckedChanged(object sender, EventArgs e)
        {
            // Read by backgroundMark_DoWork on each pass of its loop, so a change reaches a
            // running loop. It also decides whether an all-finished state starts another round or
            // ends the run.
            bContinueMode = checkBoxContinue.Checked;

        }

        private void checkBoxFly_CheckedChanged(object sender, EventArgs e)
        {
            // Passed to every LmcMulti.Mark call as its fly-mode argument.
            bFlyMode = checkBoxFly.Checked;
        }

        //全部载入文件按钮设置
        private void buttonAllLoad_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog returns before any card is touched.
            OpenFileDialog fd1 = new OpenFileDialog();
            fd1.Filter = "Ezd files (*.ezd)|*.ezd";
            if (fd1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // One chosen file goes into every slot. The loop stops at the first unconfigured slot,
            // so slots after a gap are not loaded. A load error on one slot clears its path, shows
            // a message and moves on to the next slot.
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] < 0 || CardSn[i] >= 8)
                {
                    break;
                }
                LmcErrCode Err = LmcMulti.LoadEzdFile(m_nCardIndex[i], fd1.FileName);
                if (Err != LmcErrCode.LMC1_ERR_SUCCESS)
                {
                    FileList[i] = null;
                    MessageBox.Show("打开Ezd文件" + fd1.FileName + "失败!");
                    continue;
                }
                FileList[i] = fd1.FileName;
                for (int j = 0; j < tabPage1.Controls.Count; j++)
                {
                    if (tabPage1.Controls[j] is Label)
                    {
                        if (tabPage1.Controls[j].Name == "File" + i.ToString())
                        {
                            Label label = (Label)tabPage1.Controls[j];
                            label.Text = fd1.FileName;
                        }
                    }
                    if (tabPage1.Controls[j] is PictureBox)
                    {
                        if (tabPage1.Controls[j].Name == "pictureBox" + i.ToString())
                        {
                            PictureBox picture = (PictureBox)tabPage1.Controls[j];
                            try
                            {
                                picture.Image = LmcMulti.GetEzdFilePreviewImage(m_nCardIndex[i], picture.Width, picture.Height);
                                // A 200 ms pause follows each successful preview, so eight
                                // configured slots hold the UI thread for about 1.6 s.
                                System.Threading.Thread.Sleep(200);
                            }
                            catch (Exception)
                            {
                                ;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 为各控制卡加载Ezd文件
        /// </summary>
        public void LoadEzcadFile(string[] strEzcadPaths)
        {
             
                // Element i of strEzcadPaths goes to slot i. The loop ends at the end of the array
                // or at the first unconfigured slot, whichever comes first. Failed loads clear the
                // slot's path and the loop continues. Previews are drawn once, by ShowPreviews,
                // after all loads.
                string fileName;
                for (int i = 0; i < strEzcadPaths.Length; i++)
                {
                    if (CardSn[i] < 0 || CardSn[i] >= 8)
                    {
                        break;
                    }
                    fileName = strEzcadPaths[i];
                    LmcErrCode Err = LmcMulti.LoadEzdFile(m_nCardIndex[i], fileName);
                    if (Err != LmcErrCode.LMC1_ERR_SUCCESS)
                    {
                        FileList[i] = null;
                        MessageBox.Show("打开Ezd文件" + fileName + "失败!");
                        continue;
                    }
                    FileList[i] = fileName;
                    for (int j = 0; j < tabPage1.Controls.Count; j++)
                    {
                        if (tabPage1.Controls[j] is Label)
                        {
                            if (tabPage1.Controls[j].Name == "File" + i.ToString())
                            {
                                Label label = (Label)tabPage1.Controls[j];
                                label.Text = fileName;
                            }
                        }
                    }

                }
                ShowPreviews();
            
         
        }

        /// <summary>
        /// Polls every card about every 200 ms until the user stops or all cards report finished.
        /// In single mode each card is started once per run; in continuous mode a card is restarted
        /// every time it finishes. Controls are changed through Invoke, on the UI thread.
        /// </summary>
        private void backgroundMark_DoWork(object sender, DoWorkEventArgs e)
        {
            // bMarked is local to one run and records which slots were started at least once. In
            // single mode this means each slot is marked once. In continuous mode it skips the
            // re-poll on a slot's first start.
            bool[] bMarked = new bool[8] { false, false, false, false, false, false, false, false };

            // bAllFinished is the AND of all eight CardisFinish entries, including slots this loop
            // never polls, so it becomes true only when those entries are also true. It is kept
            // between passes and recomputed only in some branches.
            bool bAllFinished = false;
            while (!bUserToStop)
            {
                for (int i = 0; i < 8; i++)
                {
                    // In the one-key branch, while both cb_OneByOne and m_bOneByOne are set, a
                    // pass only polls configured slots and updates bAllFinished, and never calls
                    // Mark. The continue skips the normal branch for every slot, configured or
                    // not.
                    if (cb_OneByOne.Checked) //判断有没有选一键
                    {
                        if (m_bOneByOne) //载入完文件 没有发现的情况下检测 (不影响)(跑的情况把它变成了false)
                        {
                            if (CardSn[i] >= 0 && CardSn[i] < 8 && FileList[i] != null) //如果加工板卡:1~8之间的数据不能小于零，参数版卡不为空 
                            {
                                #region 一键模式的多控加工
                                CardisFinish[i] = LmcMulti.IsMarkFinish(m_nCardIndex[i]);  //判断当前板卡是否加工完成
                                bAllFinished = CardisFinish[0] && CardisFinish[1] && CardisFinish[2] && CardisFinish[3] && CardisFinish[4] && CardisFinish[5] && CardisFinish[6] && CardisFinish[7];
                                #endregion
                            }
                            continue;
                        }
                    }
                    // In the normal branch, a slot that is still marking only refreshes
                    // bAllFinished. A finished slot is started again in continuous mode, or
                    // started once per run in single mode. With bCheckMark on, only slots whose
                    // CardisCheck flag is set are actually started.
                    if (CardSn[i] >= 0 && CardSn[i] < 8 && FileList[i] != null)
                    {
                        CardisFinish[i] = LmcMulti.IsMarkFinish(m_nCardIndex[i]);  // 一般性模式多控加工
                        if (!CardisFinish[i])
                        {
                            bAllFinished = CardisFinish[0] && CardisFinish[1] && CardisFinish[2] && CardisFinish[3] && CardisFinish[4] && CardisFinish[5] && CardisFinish[6] && CardisFinish[7];
                            continue;
                        }
                        #region 当前板卡加工完成后的工作状态
                        // In continuous mode a finished slot is restarted at once. On its first
                        // start bMarked is set and the slot is skipped for the rest of this pass.
                        // On later starts the card is polled right after Mark and bAllFinished is
                        // recomputed.
                        if (bContinueMode && !bUserToStop)
                        {
                            if (bCheckMark)
                            {
                                if (CardisCheck[m_nCardIndex[i]])
                                {
                                    // Label "State{i}" is updated through Invoke because this
                                    // method runs on the worker thread.
                                    for (int j = 0; j < tabPage1.Controls.Count; j++)
                                    {
                                        if (tabPage1.Controls[j] is Label)
                                        {
                                            if (tabPage1.Controls[j].Name == "State" + i.ToString())  //在打标过程中提示标记状态
                                            {
                                                Label label = (Label)tabPage1.Controls[j];
                                                label.Invoke((MethodInvoker)delegate { label.Text = "Marking..."; });
                                            }
                                        }
                                    }
                                    LmcMulti.Mark(m_nCardIndex[i], bFlyMode);  // 加载好文件，开始加工
                                }
                            }
                            else
                            {
                                for (int j = 0; j < tabPage1.Controls.Count; j++)
                                {
                                    if (tabPage1.Controls[j] is Label)
                                    {
                                        if (tabPage1.Controls[j].Name == "State" + i.ToString())
                                        {
                                            Label label = (Label)tabPage1.Controls[j];
                                            label.Invoke((MethodInvoker)delegate { label.Text = "Marking..."; });
                                        }
                                    }
                                }
                                LmcMulti.Mark(m_nCardIndex[i], bFlyMode);
                            }
                            if (!bMarked[i])
                            {
                                bMarked[i] = true;
                                continue;
                            }
                            else
                            {
                                CardisFinish[i] = LmcMulti.IsMarkFinish(m_nCardIndex[i]);
                                bAllFinished = CardisFinish[0] && CardisFinish[1] && CardisFinish[2] && CardisFinish[3] && CardisFinish[4] && CardisFinish[5] && CardisFinish[6] && CardisFinish[7];
                            }
                        }
                        else
                        {
                            // In single mode, with bCheckMark on, bMarked is set even when the
                            // slot's flag is clear, so an unchecked slot counts as handled and is
                            // never started. Example: a slot that is idle at the first pass is
                            // started and flagged. Later passes see it as running until
                            // IsMarkFinish returns true, which then reaches the else branch below.
                            if (!bMarked[i] && !bUserToStop) //bMarks[ii]是跳出标记加工的条件，如果此时有停止动作则不执行
                            {
                                if (bCheckMark)
                                {
                                    if (CardisCheck[m_nCardIndex[i]])
                                    {
                                        for (int j = 0; j < tabPage1.Controls.Count; j++)
                                        {
                                            if (tabPage1.Controls[j] is Label)
                                            {
                                                if (tabPage1.Controls[j].Name == "State" + i.ToString())
                                                {
                                                    Label label = (Label)tabPage1.Controls[j];
                                                    label.Invoke((MethodInvoker)delegate { label.Text = "Marking..."; });
                                                }
                                            }
                                        }
                                        LmcMulti.Mark(m_nCardIndex[i], bFlyMode);   //现在进行打标加工
                                    }
                                    if (!bMarked[i])
                                    {
                                        bMarked[i] = true;
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < tabPage1.Controls.Count; j++)
                                    {
                                        if (tabPage1.Controls[j] is Label)
                                        {
                                            if (tabPage1.Controls[j].Name == "State" + i.ToString())
                                            {
                                                Label label = (Label)tabPage1.Controls[j];
                                                label.Invoke((MethodInvoker)delegate { label.Text = "Marking..."; });
                                            }
                                        }
                                    }
                                    LmcMulti.Mark(m_nCardIndex[i], bFlyMode);
                                }
                                if (!bMarked[i])
                                {
                                    bMarked[i] = true; //标记当前开始
                                }
                            }
                            else
                            {
                                // This uses the CardisFinish[i] value just read above.
                                bAllFinished = CardisFinish[0] && CardisFinish[1] && CardisFinish[2] && CardisFinish[3] && CardisFinish[4] && CardisFinish[5] && CardisFinish[6] && CardisFinish[7];
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Reached for an unconfigured slot, or one without a file, whenever the
                        // one-key branch was not taken. It clears m_bOneByOne.
                        m_bOneByOne = false;
                    }
                }
                // When all cards are done, continuous mode advances the TXT line and keeps
                // looping. Other modes may pulse the finish output or move to the next grid row,
                // then leave the loop, which raises backgroundMark_RunWorkerCompleted.
                if (bAllFinished)
                {
                    // 复位 重新加载
                    if (bContinueMode)
                    {
                        if (cb_EnableTxt.Checked) //TXT文件导入
                        {
                            m_TxtLineSN++;
                            Invoke((MethodInvoker)delegate { tb_TxtLineSN.Text = m_TxtLineSN.ToString(); });
                            if (m_TxtLineSN >= this.m_TxtLength)
                            {
                                m_TxtLineSN = 0;
                                m_TxtLength = 0;
                                Invoke((MethodInvoker)delegate { tb_TxtLineSN.Text = m_TxtLineSN.ToString(); });
                                m_bOneByOne = true;
                                MessageBox.Show("当前行号已超Txt文件最大内容出！");
                                return;
                            }
                            for (int i = 0; i < this.CardSn.Length; i++)
                            {
                                if (this.CardSn[i] >= 0 && this.CardSn[i] < 8)
                                {
                                    LmcMulti.ChangeTextByName(m_nCardIndex[i], "TXT",this.m_TxtContent[i][m_TxtLineSN]);
                                }
                            }
                            Invoke((MethodInvoker)ShowPreviews);
                        }
                        // m_bOneByOne is set so that, when cb_OneByOne is checked, the following
                        // passes take the poll-only branch. The loop goes on instead of ending.
                        m_bOneByOne = true;
                        continue;
                    }
                    // In multi-file mode a finish pulse is written first, then the next grid row
                    // is applied for the next run.
                    if (bMultiFile)
                    {
                        //如果输出模式为单通道输出
                        //需要读txt里的第一项
                        if (!this.cb_OutPut.Checked)
                        {
                            // The pulse goes out on the first slot's card. Its output word is
                            // read, the output chosen by cbb_OutPort.Text is set high through
                            // SetPortIsHigh and held for tb_Delay.Text milliseconds, then set low.
                            // The combo's first entry (index 0) sends no pulse.
                            if (this.cbb_OutPort.SelectedIndex > 0)
                            {
                                ushort wPort = 0;
                                LmcMulti.GetOutPort(m_nCardIndex[0],ref wPort);

                                int index = int.Parse(this.cbb_OutPort.Text);

                                // 输出高电平
                                ushort value = this.SetPortIsHigh(wPort, index, true);
                                LmcMulti.WritePort(m_nCardIndex[0], value);

                                // 延时指定时间
                                System.Threading.Thread.Sleep(int.Parse(this.tb_Delay.Text));

                                // 输出低电平
                                value = this.SetPortIsHigh(wPort, index, false);
                                LmcMulti.WritePort(m_nCardIndex[0], value);
                            }
                        }

                        try
                        {
                            // 批量加工
                            if (m_nModelType == 2)
                            {
                                return;
                            }

                            // The row pointer wraps before the grid's last row. With 5 rows, rows
                            // 0 to 3 are used: moving past row 3 gives 4, which is at least 5 - 1,
                            // so the pointer returns to 0. In type 1 a message reports this first.
                            int nRowCount = this.dataGridView1.Rows.Count;
                            m_nCurrentRow++;
                            if (m_nCurrentRow >= nRowCount - 1)
                            {
                                // 自动加工
                                if (m_nModelType == 0)
                                {
                                    ;
                                }
                                else if (m_nModelType == 1)
                                {
                                    MessageBox.Show("数据使用完成！");
                                }
                                m_nCurrentRow = 0;
                            }
                            // Row selection and Apply run on the UI thread through Invoke. Any
                            // exception from these steps is shown in a message box, and the loop
                            // still ends at the break below.
                            Invoke((MethodInvoker)delegate
                            {
                                this.dataGridView1.Rows[m_nCurrentRow].Selected = true;
                                this.Apply();
                            });
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // Without multi-file, the pulse is sent here only when neither axis is
                        // enabled. With an axis enabled, backgroundMark_RunWorkerCompleted sends
                        // it after the last position.
                        if (!cb_EnableXAxis.Checked && !cb_EnableYAxis.Checked)
                        {
                            //如果输出模式为单通道输出
                            //需要读参数设置里的第一项


                            if (!this.cb_OutPut.Checked)
                            {
                                if (this.cbb_OutPort.SelectedIndex > 0)
                                {
                                    ushort wPort = 0;
                                    LmcMulti.GetOutPort(m_nCardIndex[0],ref wPort);

                                    int index = int.Parse(this.cbb_OutPort.Text);

                                    // 输出高电平
                                    ushort value = this.SetPortIsHigh(wPort, index, true);
                                    LmcMulti.WritePort(m_nCardIndex[0], value);

                                    // 延时指定时间
                                    System.Threading.Thread.Sleep(int.Parse(this.tb_Delay.Text));

                                    // 输出低电平
                                    value = this.SetPortIsHigh(wPort, index, false);
                                    LmcMulti.WritePort(m_nCardIndex[0], value);
                                }
                            }
                        }
                    }
                    // This switches reading back on for all eight serial channels.
                    if (this.cb_EanbleSerial.Checked)
                    {
                        // 默认报警状态
                        m_bReading = new bool[] { true, true, true, true, true, true, true, true };
                    }

                    // Leaving the loop ends DoWork, and the completed handler then restores the
                    // controls.
                    break;
                }
                // This pause separates polling passes, and bUserToStop is checked again after it.
                System.Threading.Thread.Sleep(200);
            }
        }
        //打标模式

        private void buttonCheckMark_Click(object sender, EventArgs e)
        {
            // With TXT enabled, each configured slot's text file is loaded from the matching
            // "tb_TxtPath{i}" box in groupBox6. The line at tb_TxtLineSN is then checked, and that
            // line is written to each card's "TXT" object before marking begins.
            if (cb_EnableTxt.Checked)
            {
                // The line count is taken anew from the files read below.
                this.m_TxtLength = 0;
                for (int i = 0; i < this.CardSn.Length; i++)
                {
                    if (CardSn[i] >= 0 && CardSn[i] < 8)
                    {
                        foreach (Control item in groupBox6.Controls)
                        {
                            if (item is TextBox)
                            {
                                if (item.Name == "tb_TxtPath" + i.ToString())
                                {
                                    // The whole file is read at once from the path typed in the
                                    // box.
                                    StreamReader streamReader = new StreamReader(item.Text);
                                    string all = streamReader.ReadToEnd();
                                    streamReader.Close();

                                    this.m_TxtContent[i] = new List<string>();
                                    // Splitting on both '\r' and '\n' and dropping empty pieces
                                    // skips blank lines, e.g. "A\r\n\r\nB" gives the two lines A
                                    // and B.
                                    string[] listContent = all.Split('\r', '\n');

                                    for (int j = 0; j < listContent.Length; j++)
                                    {
                                        if (!string.IsNullOrEmpty(listContent[j]))
                                        {
                                            this.m_TxtContent[i].Add(listContent[j]);
                                        }
                                    }

                                    // The first file read sets the line count, and every other
                                    // file must match it. Example: files of 10, 10 and 9 lines
                                    // abort the start.
                                    if (this.m_TxtLength == 0)
                                    {
                                        this.m_TxtLength = this.m_TxtContent[i].Count;
                                    }
                                    else
                                    {
                                        if (this.m_TxtLength != this.m_TxtContent[i].Count)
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

                try
                {
                    // tb_TxtLineSN is a zero-based index: with 10 lines, values 0 to 9 pass and 10
                    // stops the start. Text that is not a number is caught and also stops it.
                    this.m_TxtLineSN = int.Parse(this.tb_TxtLineSN.Text);
                    if (m_TxtLineSN >= this.m_TxtLength)
                    {
                        MessageBox.Show("当前行号已超Txt文件最大内容出，请重新设置！");
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("当前行设置有误！");
                    return;
                }

                for (int i = 0; i < this.CardSn.Length; i++)
                {
                    if (this.CardSn[i] >= 0 && this.CardSn[i] < 8)
                    {
                        LmcMulti.ChangeTextByName(m_nCardIndex[i], "TXT", this.m_TxtContent[i][m_TxtLineSN]);
                    }
                }
                ShowPreviews();
            }

            // With an axis enabled, list position m_nIndex is selected and the axis is moved there
            // before marking.
            if (cb_EnableXAxis.Checked || cb_EnableYAxis.Checked)
            {
                this.listBox1.SelectedIndex = this.m_nIndex;

                bt_GoCurrentPostion_Click(null, null);
            }

            // The limit in tb_TotalTime is compared with m_nCount, which
            // backgroundMark_RunWorkerCompleted raises after each full pass over the axis
            // positions. Text that is not a number gives 0, meaning no limit.
            int nNumber = 0;
            try
            {
                nNumber = int.Parse(this.tb_TotalTime.Text);
            }
            catch
            {
                nNumber = 0;
            }
            if (nNumber != 0)
            {
                // At the limit the start is refused. The message is shown once, guarded by
                // bShowDia, and the counter and tb_Times are reset, so the next click starts again
                // from zero.
                if (m_nCount >= nNumber)
                {
                    if (!bShowDia)
                    {
                        bShowDia = true;
                        MessageBox.Show("已达到设定数量", "提示");
                        this.tb_Times.Text = "0";
                        this.m_nCount = 0;
                        bShowDia = false;
                    }
                    return;
                }
            }
            // bUserToStop is cleared before the worker starts; otherwise its loop would exit at
            // once.
            bUserToStop = false;
            SetAllControlsMode(true);
            backgroundMark.RunWorkerAsync();
        }

        /// <summary>
        /// Only direct children of the form are changed. During work buttonStop is enabled and
        /// every other button and check box is disabled, and the reverse applies afterwards.
        /// Controls inside containers such as tabPage1 are not reached here.
        /// </summary>
        private void SetAllControlsMode(bool ToWork)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is Button)
                {
                    if (this.Controls[i].Name == "buttonStop")
                    {
                        this.Controls[i].Enabled = ToWork;
                    }
                    else
                    {
                        this.Controls[i].Enabled = !ToWork;
                    }
                }
                if (this.Controls[i] is CheckBox)
                {
                    this.Controls[i].Enabled = !ToWork;
                }
            }
            bWorking = ToWork;
        }

        private void checkBoxCheckMark_CheckedChanged(object sender, EventArgs e)
        {
            // backgroundMark_DoWork reads this to decide whether slots with a clear CardisCheck
            // flag are skipped.
            bCheckMark = checkBoxCheckMark.Checked;
        }

        /// <summary>
        /// Runs on its own worker after buttonStop_Click. Each configured card is told to stop
        /// marking, then its current output word is read and written back through SetPortIsHigh
        /// with the m_nRedIO output low.
        /// </summary>
        private void backgroundStop_DoWork(object sender, DoWorkEventArgs e)
        {
            bStoping = true;
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    LmcMulti.StopMark(m_nCardIndex[i]);

                    // 打标结束后输出红光关闭
                    ushort wPort = 0;
                    LmcMulti.GetOutPort(m_nCardIndex[i], ref wPort);

                    // 输出低电平
                    ushort value = this.SetPortIsHigh(wPort, m_nRedIO, false);
                    LmcMulti.WritePort(m_nCardIndex[i], value);
                }
            }
            if (this.cb_EanbleSerial.Checked)
            {
                // 默认报警状态
                m_bReading = new bool[] { true, true, true, true, true, true, true, true };
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // bUserToStop ends the marking loop at its next check, and m_bOneByOne is set again
            // for the one-key branch. The stop itself runs on backgroundStop, off the UI thread.
            this.m_bOneByOne = true;
            bUserToStop = true;
            backgroundStop.RunWorkerAsync();
        }

        /// <summary>
        /// Runs after the marking worker ends; BackgroundWorker raises this event on the UI thread
        /// in WinForms, so controls are set directly. It restores the controls, labels every
        /// configured slot "Stop", may step the XY list and start the next run, then refreshes
        /// previews and saves each loaded slot.
        /// </summary>
        private void backgroundMark_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetAllControlsMode(false);
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    for (int j = 0; j < tabPage1.Controls.Count; j++)
                    {
                        if (tabPage1.Controls[j] is Label)
                        {
                            if (tabPage1.Controls[j].Name == "State" + i.ToString())
                            {
                                Label label = (Label)tabPage1.Controls[j];
                                label.Text = "Stop";
                            }
                        }
                    }
                }
            }
            // Position stepping happens only when the run ended without the stop button. Example
            // with three positions: after index 0 or 1 the next position is selected, the axis
            // moves, and buttonCheckMark_Click starts another run. After index 2 the index becomes
            // 3, the count rises, the axis returns to position 0 and the finish pulse is sent, but
            // no new run starts.
            if (!bUserToStop)
            {
                if (this.cb_EnableXAxis.Checked || this.cb_EnableYAxis.Checked)
                {
                    // 根据打标数量设置，判断是否打标结束
                    m_nIndex++;
                    if (m_nIndex >= listBox1.Items.Count)
                    {
                        // 数量设置
                        m_nCount++;
                        tb_Times.Text = m_nCount.ToString();

                        m_nIndex = 0;
                        listBox1.SelectedIndex = m_nIndex;
                        this.bt_GoCurrentPostion_Click(null, null);

                        // 总体打标结束后输出触发信号
                        if (!this.cb_OutPut.Checked)
                        {
                            if (this.cbb_OutPort.SelectedIndex > 0)
                            {
                                // This is the same pulse as in backgroundMark_DoWork, but here the
                                // delay runs on the UI thread, which is held for tb_Delay.Text
                                // milliseconds.
                                ushort wPort = 0;
                                LmcMulti.GetOutPort(m_nCardIndex[0],ref wPort);

                                int index = int.Parse(this.cbb_OutPort.Text);

                                // 输出高电平
                                ushort value = this.SetPortIsHigh(wPort, index, true);
                                LmcMulti.WritePort(m_nCardIndex[0], value);

                                // 延时指定时间
                                System.Threading.Thread.Sleep(int.Parse(this.tb_Delay.Text));

                                // 输出低电平
                                value = this.SetPortIsHigh(wPort, index, false);
                                LmcMulti.WritePort(m_nCardIndex[0], value);
                            }
                        }
                    }
                    else
                    {
                        this.listBox1.SelectedIndex = m_nIndex;  // 循环方式的指针执行
                        this.bt_GoCurrentPostion_Click(null, null);

                        // The start handler starts marking at the new position, passing again
                        // through its TXT, axis and count-limit steps.
                        this.buttonCheckMark_Click(null, null);   // XY坐标执行
                    }
                }
            }

            ShowPreviews();
            // Each loaded card's content is passed to SaveEntLibToFile with the path its slot was
            // loaded from. Slots without a file are skipped.
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    if (FileList[i] != null)
                    {
                        LmcMulti.SaveEntLibToFile(m_nCardIndex[i], FileList[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the preview of each configured slot in "pictureBox{i}", pausing 200 ms after
        /// each successful one and ignoring preview errors. It sets controls directly, so the
        /// worker calls it through Invoke.
        /// </summary>
        private void ShowPreviews()
        {
            for (int i = 0; i < 8; i++)
            {
                if (CardSn[i] >= 0 && CardSn[i] < 8)
                {
                    for (int j = 0; j < tabPage1.Controls.Count; j++)
                    {
                        if (tabPage1.Controls[j] is PictureBox)
                        {
                            if (tabPage1.Controls[j].Name == "pictureBox" + i.ToString())
                            {
                                PictureBox picture = (PictureBox)tabPage1.Controls[j];
                                try
                                {
                                    picture.Image = LmcMulti.GetEzdFilePreviewImage(m_nCardIndex[i], picture.Width, picture.Height);
                                    System.Threading.Thread.Sleep(200);
                                }
                                catch (Exception)
                                {
                                    ;
                                }
                            }
                        }
                    }
                }
            }
        }
    }


}
