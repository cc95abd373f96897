/*
 * Drives Form1 through whole jobs and checks the results in the form, in the log from
 * FormHelper.Log and in LmcMulti. It sets controls, clicks buttons or calls the form's handlers by
 * reflection. Each test opens a form with FormTests or OpenTable and hands it to Run with a
 * lambda. Run resets both inputs and closes the form even when the test fails, so the next test in
 * the shared Form1 collection starts with lowered inputs. Message boxes are handled by arming
 * FormHelper.Dismiss before the action and reading its function afterwards. FormHelper.WaitFor
 * polls a condition, and a condition of false with a timeout serves as a fixed pause.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lmclib2;
using NorlaRia;
using Xunit;
using 多控制卡连续加工;

namespace Tests
{
    /// <summary>
    /// One test a job of Form1 (marking modes, red light, multi-file table, axes, content, TXT
    /// lines, language), with two emulated cards: slot 0 is library index 1, slot 1 is index 0.
    /// </summary>
    [Collection("Form1")]
    public class JobTests
    {
        /// <summary>
        /// Click, Find and Check pass the form and a control name to the shared helpers. Check
        /// casts the found control to CheckBox, so it throws if the name belongs to another kind of
        /// control.
        /// </summary>
        static void Click(Form1 form, string name)
        {
            FormTests.Click(form, name);
        }

        static Control Find(Form1 form, string name)
        {
            return FormHelper.Find(form, name);
        }

        static void Check(Form1 form, string name)
        {
            ((CheckBox)Find(form, name)).Checked = true;
        }

        /// <summary>
        /// Counts log lines, not occurrences, that contain the text. Because the log is split on
        /// '\n', a line that still ends in '\r' matches, and Count("MARK") also counts every "MARK
        /// fly" line.
        /// </summary>
        static int Count(string what)
        {
            return FormHelper.Log().Split('\n').Count(line => line.Contains(what));
        }

        /// <summary>Drops and raises slot 0's start input, as a multi-start press does.</summary>
        static void Press()
        {
            // The first argument is the library index, so 1 is slot 0. The input drops to 0, stays
            // low for 300 ms and rises to 1, which gives the low-then-high change of a press.
            FormHelper.Input(1, 0);
            FormHelper.WaitFor(() => false, 300);
            FormHelper.Input(1, 1);
        }

        static void Run(Form1 form, Action<Form1> test)
        {
            try
            {
                test(form);
            }
            finally
            {
                // Both inputs are lowered even after a failed assert, so a raised start signal or
                // port word does not carry into the next test's form.
                FormHelper.Input(0, 0);
                FormHelper.Input(1, 0);
                form.Close();
            }
        }

        [Fact]
        public void FlyModeMarksEveryCardInFlight()
        {
            // Each card marks once in fly mode, so the wait needs exactly two "MARK fly" lines and
            // an idle form. The log is passed as the failure message.
            Run(FormTests.OpenWithJobOnBoth(FormHelper.Job("fly.ezd")), form =>
            {
                Check(form, "checkBoxFly");
                Click(form, "buttonCheckMark");
                Assert.True(FormHelper.WaitFor(() => Count("MARK fly") == 2 && FormTests.Idle(form)), FormHelper.Log());
                Assert.Contains("MARK fly offset 0,0: card 1 SN=0001", FormHelper.Log());
            });
        }

        [Fact]
        public void CountStopsAtTheTotalAndResetClearsIt()
        {
            Run(FormTests.OpenWithJobOnBoth(FormHelper.Job("count.ezd")), form =>
            {
                // once the count reaches the total, the next check says so and starts again at 0
                Find(form, "tb_TotalTime").Text = "1";
                // cb_MultiStart lets Press start the job. With a total of 1, the asserts below
                // expect exactly one MARK line and tb_Times back at "0".
                Check(form, "cb_MultiStart");
                // Armed before the press, so message() returns the text of the box that the press
                // raises.
                Func<string> message = FormHelper.Dismiss();
                Press();
                Assert.True(FormHelper.WaitFor(() => message() == "已达到设定数量"));
                Assert.Equal("0", Find(form, "tb_Times").Text);
                Assert.Equal(1, Count("MARK"));

                // With a total of 0, the press only raises the count to 1, which gives button2
                // something to reset.
                Find(form, "tb_TotalTime").Text = "0";
                Press();
                Assert.True(FormHelper.WaitFor(() => Find(form, "tb_Times").Text == "1"));
                // button2 has to clear both the shown count and the private m_nCount field. The
                // field is read by reflection, because the box and the field are separate state.
                Click(form, "button2");
                Assert.Equal("0", Find(form, "tb_Times").Text);
                Assert.Equal(0, FormHelper.Get<int>(form, "m_nCount"));
            });
        }

        [Fact]
        public void F3RunsTheRedLightWithItsOutputUntilEscStopsIt()
        {
            Run(FormTests.OpenWithJobOnBoth(FormHelper.Job("red.ezd")), form =>
            {
                // Form1_KeyDown is called directly with F3 instead of a real key press. More than
                // one RED line per card shows that the red light repeats rather than running once.
                FormHelper.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.F3));
                Assert.True(FormHelper.WaitFor(() => Count("RED card 1") > 1 && Count("RED card 0") > 1));
                // The red light also sets output 0x0001 on card index 1.
                Assert.Contains("OUT card 1 0x0001", FormHelper.Log());
                FormHelper.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.Escape));
                Assert.True(FormHelper.WaitFor(() => FormTests.Idle(form)));
                // The RED count taken once the form is idle must not grow over a further 400 ms.
                // This tells a stopped loop from one that is only between passes. No MARK line
                // shows the red light never marks.
                int lines = Count("RED");
                FormHelper.WaitFor(() => false, 400);
                Assert.Equal(lines, Count("RED"));
                Assert.DoesNotContain("MARK", FormHelper.Log());
            });
        }

        /// <summary>
        /// Writes a two-row multi-file table: PATHS=1,2 under [PARAM] names the row sections, and
        /// each row's lines go under [1] and [2]. For example, row1 "CARD0=a\nCARD1=b" gives
        /// section [1] the keys CARD0 and CARD1. An empty value such as "CARD1=" is still written
        /// to the file.
        /// </summary>
        static string Table(string name, string row1, string row2)
        {
            string path = Path.Combine(FormHelper.Dir, name + ".MFile");
            File.WriteAllText(path, "[PARAM]\nPATHS=1,2\n[1]\n" + row1 + "\n[2]\n" + row2 + "\n");
            return path;
        }

        /// <summary>
        /// Opens a form with the argument "3,0" and shows tab 1. The table is chosen before bt_Open
        /// is clicked, so the open button gets that path.
        /// </summary>
        static Form1 OpenTable(string table)
        {
            Form1 form = FormHelper.Open("3,0");
            FormTests.ShowTab(form, 1);
            FormHelper.ChooseFile(table);
            Click(form, "bt_Open");
            return form;
        }

        /// <summary>
        /// Calls the grid's click handler by reflection with column 1, the given row and one left
        /// click. This selects the row that bt_Apply then uses.
        /// </summary>
        static void ClickRow(Form1 form, int row)
        {
            DataGridView grid = FormHelper.Get<DataGridView>(form, "dataGridView1");
            FormHelper.Call(form, "dataGridView1_CellMouseClick", grid,
                new DataGridViewCellMouseEventArgs(1, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        [Fact]
        public void MultiFileTableOpensSavesAndAppliesARowButAnEmptyPathIsRefused()
        {
            // The first row gives slot 0 a and slot 1 b. The second row gives slot 0 b and slot 1
            // an empty path.
            string a = FormHelper.Job("a.ezd"), b = FormHelper.Job("b.ezd");
            string table = Table("apply", "CARD0=" + a + "\nCARD1=" + b, "CARD0=" + b + "\nCARD1=");
            Run(OpenTable(table), form =>
            {
                DataGridView grid = FormHelper.Get<DataGridView>(form, "dataGridView1");
                // Each grid row holds the section name followed by the CARD0 and CARD1 paths.
                Assert.Equal(new object[] { "1", a, b }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(3).Select(c => c.Value));

                ClickRow(form, 0);
                Click(form, "bt_Apply");
                Assert.Equal(a, Find(form, "File0").Text);
                Assert.Equal(b, Find(form, "File1").Text);

                // An edit in the grid reaches the file only through bt_Save. Reading the file back
                // shows CARD0 of [1] changed, while PATHS in [PARAM] is kept.
                grid.Rows[0].Cells[1].Value = b;
                Click(form, "bt_Save");
                QIniFile saved = new QIniFile(table);
                saved.ReadFile();
                Assert.Equal(b, saved.GetValue("1", "CARD0"));
                Assert.Equal("1,2", saved.GetValue("PARAM", "PATHS"));

                // Applying the second row loads b on slot 0 but refuses the empty CARD1. It shows
                // the open-failure message and leaves FileList[1] null.
                ClickRow(form, 1);
                Func<string> message = FormHelper.Dismiss();
                Click(form, "bt_Apply");
                Assert.Equal("打开Ezd文件失败!", message());
                Assert.Null(FormHelper.Get<string[]>(form, "FileList")[1]);
                Assert.Equal(b, FormHelper.Get<string[]>(form, "FileList")[0]);
            });
        }

        [Fact]
        public void LoopModeAppliesTheNextRowAfterEachRunAndWrapsAround()
        {
            string a = FormHelper.Job("a.ezd"), b = FormHelper.Job("b.ezd");
            Run(OpenTable(Table("loop", "CARD0=" + a + "\nCARD1=" + a, "CARD0=" + b + "\nCARD1=" + b)), form =>
            {
                // With multi-file enabled, radioButton1 selects the mode in which each finished
                // run applies the next row.
                Check(form, "cb_EnableMultiFile");
                ((RadioButton)Find(form, "radioButton1")).Checked = true;
                ClickRow(form, 0);
                Click(form, "bt_Apply");
                Click(form, "buttonCheckMark");
                // After the first run of row 0 (a, a), File0 already shows row 1's b, and the
                // second run wraps back to a. Two runs on two cards give four MARK lines.
                Assert.True(FormHelper.WaitFor(() => Find(form, "File0").Text == b && FormTests.Idle(form)));
                Click(form, "buttonCheckMark");
                Assert.True(FormHelper.WaitFor(() => Find(form, "File0").Text == a && FormTests.Idle(form)));
                Assert.Equal(4, Count("MARK"));
            });
        }

        [Fact]
        public void ReadInputModeLoadsTheFileThatThePortWordNames()
        {
            // Both files are copies of the same job, and only their names, 5 and 6, differ. The
            // path that lands in File0 therefore shows which number was used.
            string dir = Path.Combine(FormHelper.Dir, "ports");
            Directory.CreateDirectory(dir);
            string five = Path.Combine(dir, "5.ezd"), six = Path.Combine(dir, "6.ezd");
            File.Copy(FormHelper.Job("a.ezd"), five, true);
            File.Copy(FormHelper.Job("a.ezd"), six, true);
            Run(OpenTable(Table("ports", "CARD0=" + five + "\nCARD1=" + six, "CARD0=" + six + "\nCARD1=" + five)), form =>
            {
                Check(form, "cb_EnableMultiFile");
                ((RadioButton)Find(form, "radioButton3")).Checked = true;
                // Slot 0 (library index 1) gets the word 6 and slot 1 gets 5. The form is expected
                // to load 6.ezd on slot 0 and 5.ezd on slot 1, which is the same pair as the
                // table's second row.
                FormHelper.Input(1, 6);
                FormHelper.Input(0, 5);
                Assert.True(FormHelper.WaitFor(() => Find(form, "File0").Text == six && Find(form, "File1").Text == five));

                // one input: card 0's word picks the row by its first column
                Check(form, "cb_MultiFileSigleInput");
                // With one input, slot 0's word 1 alone sets both files, to the first row's five
                // and six.
                FormHelper.Input(1, 1);
                Assert.True(FormHelper.WaitFor(() => Find(form, "File0").Text == five && Find(form, "File1").Text == six));
            });
        }

        [Fact]
        public void AxesListPositionsGoFixHomeAndMarkAtEach()
        {
            Run(FormTests.OpenWithJobOnBoth(FormHelper.Job("axes.ezd")), form =>
            {
                FormTests.ShowTab(form, 3);
                Check(form, "cb_EnableXAxis");
                Check(form, "cb_EnableYAxis");
                Find(form, "tb_XStartPos").Text = "10";
                Find(form, "tb_XNum").Text = "2";
                Find(form, "tb_XDis").Text = "5";
                Find(form, "tb_YStartPos").Text = "0";
                Find(form, "tb_YNum").Text = "3";
                Find(form, "tb_YDis").Text = "2";
                // Positions are listed as index>x,y with X in the outer loop. X starts at 10 and
                // steps by 5 twice, Y starts at 0 and steps by 2 three times. Entry 4 is therefore
                // x = 10 + 1*5 = 15 and y = 0 + 1*2 = 2.
                Click(form, "bt_AxisApply");
                ListBox positions = (ListBox)Find(form, "listBox1");
                Assert.Equal(new object[] { "0>10,0", "1>10,2", "2>10,4", "3>15,0", "4>15,2", "5>15,4" }, positions.Items.Cast<object>());

                // Selecting an entry fills the current-position boxes. Going there moves axis 0 of
                // card index 1 to the X and axis 1 to the Y.
                positions.SelectedIndex = 4;
                Assert.Equal("15", Find(form, "tb_XCurrentPostion").Text);
                Click(form, "bt_GoCurrentPostion");
                Assert.Equal(15, LmcMulti.GetAxisCoor(1, 0));
                Assert.Equal(2, LmcMulti.GetAxisCoor(1, 1));
                // Fix writes the edited X back into the selected entry and keeps its index and Y.
                // X home then returns axis 0 to 0.
                Find(form, "tb_XCurrentPostion").Text = "16";
                Click(form, "bt_FixCurrentPostion");
                Assert.Equal("4>16,2", positions.Items[4]);
                Click(form, "bt_XGoHome");
                Assert.Equal(0, LmcMulti.GetAxisCoor(1, 0));

                // a run marks at every position, counts once and goes back to the first
                Find(form, "tb_XNum").Text = "1";
                // With one X and two Y positions, a run marks at 10,0 and 10,2 and counts once. It
                // ends with Y back at the first position's 0. The wait allows 10 s for the axis
                // moves.
                Find(form, "tb_YNum").Text = "2";
                Click(form, "bt_AxisApply");
                Click(form, "buttonCheckMark");
                Assert.True(FormHelper.WaitFor(() => Find(form, "tb_Times").Text == "1" && FormTests.Idle(form), 10000));
                Assert.Equal(2, Count("MARK offset 0,0: card 1"));
                Assert.Equal(0, LmcMulti.GetAxisCoor(1, 1));

                // A count that is not a number shows the error and leaves the list empty instead
                // of keeping the old positions.
                Find(form, "tb_XNum").Text = "two";
                Func<string> message = FormHelper.Dismiss();
                Click(form, "bt_AxisApply");
                Assert.Equal("设置数目距离错误！", message());
                Assert.Empty(positions.Items);
            });
        }

        [Fact]
        public void ObjectMovesToNewCoordinatesAndByTheStepButNotByABadStep()
        {
            Run(FormTests.OpenWithJobOnBoth(FormHelper.Job("coor.ezd")), form =>
            {
                // Object 1 of the job starts with its X and Y boxes at 20 and 16.
                FormTests.ChooseObject(form, 1);
                Assert.Equal("20", Find(form, "tb_XCoor").Text);
                Assert.Equal("16", Find(form, "tb_YCoor").Text);

                Find(form, "tb_XCoor").Text = "25";
                // The applied X is the centre of the TXT object's bounding box on card index 1, so
                // (x0 + x1) / 2 must equal 25.
                Click(form, "bt_CoorApply");
                double x0 = 0, y0 = 0, x1 = 0, y1 = 0, z = 0;
                LmcMulti.GetEntSize(1, "TXT", ref x0, ref y0, ref x1, ref y1, ref z);
                Assert.Equal(25, (x0 + x1) / 2);

                // Each step moves the boxes by tb_Dis. Up adds 2 to Y (16 to 18) and Left
                // subtracts 2 from X (25 to 23).
                Find(form, "tb_Dis").Text = "2";
                Click(form, "bt_Up");
                Assert.Equal("18", Find(form, "tb_YCoor").Text);
                Click(form, "bt_Left");
                Assert.Equal("23", Find(form, "tb_XCoor").Text);

                // A step that is not a number shows "Dis Err" and moves nothing, so Y stays at 18.
                Find(form, "tb_Dis").Text = "far";
                Func<string> message = FormHelper.Dismiss();
                Click(form, "bt_Down");
                Assert.Equal("Dis Err", message());
                Assert.Equal("18", Find(form, "tb_YCoor").Text);
            });
        }

        [Fact]
        public void SerialNumberStepsByItsIncrementAfterEachMarkAndWrapsAtItsMaximum()
        {
            Run(FormTests.OpenWithJobOnBoth(FormHelper.Job("sn.ezd")), form =>
            {
                // Object 0 is the serial number. With increment 1 and maximum 2, it cycles 0001,
                // 0002, 0001.
                FormTests.ChooseObject(form, 0);
                Find(form, "tb_Inc").Text = "1";
                Find(form, "tb_MaxSN").Text = "2";
                Click(form, "bt_ApplyContent");

                Check(form, "cb_MultiStart");
                // The first press marks 0001 on card index 1 and steps it to 0002. The second
                // press marks 0002, passes the maximum and wraps to 0001. Card index 0's SN is
                // still 0001 at the end.
                Press();
                Assert.True(FormHelper.WaitFor(() => FormHelper.Text(1, "SN") == "0002"));
                Press();
                Assert.True(FormHelper.WaitFor(() => FormHelper.Text(1, "SN") == "0001"));
                Assert.Contains("card 1 SN=0002", FormHelper.Log());
                Assert.Equal("0001", FormHelper.Text(0, "SN"));
            });
        }

        [Fact]
        public void TxtLinesGoIntoEachCardsTxtObjectAndAContinuousRunStepsThroughThem()
        {
            string t0 = Path.Combine(FormHelper.Dir, "t0.txt"), t1 = Path.Combine(FormHelper.Dir, "t1.txt");
            File.WriteAllText(t0, "L1\r\n\r\nL2\r\n");
            File.WriteAllText(t1, "M1\nM2\n");
            Run(FormTests.OpenWithJobOnBoth(FormHelper.Job("txt.ezd")), form =>
            {
                FormTests.ShowTab(form, 4);
                // ChooseFile comes before each open click. t0 goes to slot 0 (card index 1) and t1
                // to slot 1 (card index 0).
                FormHelper.ChooseFile(t0);
                Click(form, "bt_OpenTxt0");
                FormHelper.ChooseFile(t1);
                Click(form, "bt_OpenTxt1");
                Check(form, "cb_EnableTxt");
                Find(form, "tb_TxtLineSN").Text = "1";
                Click(form, "bt_TxtApply");
                Assert.Equal("L2", FormHelper.Text(1, "TXT"));
                Assert.Equal("M2", FormHelper.Text(0, "TXT"));

                Find(form, "tb_TxtLineSN").Text = "2";
                Func<string> message = FormHelper.Dismiss();
                Click(form, "bt_TxtApply");
                Assert.Equal("当前行号已超Txt文件最大内容出，请重新设置！", message());

                // the line count comes from the files as they are now
                File.WriteAllText(t0, "L1\r\n");
                File.WriteAllText(t1, "M1\n");
                Find(form, "tb_TxtLineSN").Text = "1";
                message = FormHelper.Dismiss();
                Click(form, "bt_TxtApply");
                Assert.Equal("当前行号已超Txt文件最大内容出，请重新设置！", message());
                // Two lines in t0 against one in t1 is refused with the length-mismatch message
                // rather than the range message.
                File.WriteAllText(t0, "L1\r\nL2\r\n");
                message = FormHelper.Dismiss();
                Click(form, "bt_TxtApply");
                Assert.Equal("导入Txt文件的内容长度不一致，请检查！", message());

                File.WriteAllText(t1, "M1\nM2\nM3\n");
                File.WriteAllText(t0, "L1\r\nL2\r\nL3\r\n");
                Find(form, "tb_TxtLineSN").Text = "0";
                Check(form, "checkBoxContinue");
                message = FormHelper.Dismiss();
                Click(form, "buttonCheckMark");
                Assert.True(FormHelper.WaitFor(() => message() == "当前行号已超Txt文件最大内容出！" && FormTests.Idle(form), 10000));
                Assert.Contains("card 1 SN=0001 TXT=L1", FormHelper.Log());
                Assert.Contains("card 1 SN=0001 TXT=L2", FormHelper.Log());
                Assert.Contains("card 0 SN=0001 TXT=M3", FormHelper.Log());
            });
        }

        [Fact]
        public void LanguageFileGivesCaptionsAndMissingKeysKeepTheDefaults()
        {
            // Written before the form opens so the new form reads it. Only SHOW is given, so
            // tabPage2 keeps its built-in caption.
            string lang = Path.Combine(FormHelper.Dir, "Lang.ini");
            File.WriteAllText(lang, "[LANG]\nSHOW=Display\n");
            try
            {
                Run(FormHelper.Open("3,0"), form =>
                {
                    Assert.Equal("Display", FormHelper.Get<TabPage>(form, "tabPage1").Text);
                    Assert.Equal("多文档", FormHelper.Get<TabPage>(form, "tabPage2").Text);
                });
            }
            finally
            {
                // Deleted in finally so that later forms in the collection open with the default
                // captions.
                File.Delete(lang);
            }
        }
    }
}
