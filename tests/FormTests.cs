/*
 * Drives Form1 through its buttons, check boxes and tabs with two emulated cards. Results are read
 * back from the card library (LmcMulti), from the form's private fields and from the emulator's
 * log, where card N means library index N. Every test opens the form through FormHelper.Open,
 * which resets the settings, and closes it in a finally block. The restart test is the exception:
 * it reopens with keepParam so the saved parameters stay. A dialog that opens modally inside a
 * click must be answered with FormHelper.ChooseFile or Answer before that click.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lmclib2;
using Xunit;
using 多控制卡连续加工;

namespace Tests
{
    /// <summary>
    /// The jobs of Form1, driven through its controls with two emulated cards in swapped order:
    /// CARDS=3,0 puts serial 0 (library index 1) in slot 0 and serial 3 (index 0) in slot 1.
    /// </summary>
    [Collection("Form1")]
    public class FormTests
    {
        internal static void Click(Form1 form, string name)
        {
            ((Button)FormHelper.Find(form, name)).PerformClick();
        }

        internal static void ShowTab(Form1 form, int index)
        {
            // The DoEvents lets the form handle the tab change before the test touches that tab's
            // controls.
            FormHelper.Get<TabControl>(form, "tabControl1").SelectedIndex = index;
            Application.DoEvents();
        }

        internal static void ChooseObject(Form1 form, int index)
        {
            // Tab 4 is the content tab. Item 0 of cbb_SN is chosen before the object, so the
            // object list belongs to a card.
            ShowTab(form, 4);
            ((ComboBox)FormHelper.Find(form, "cbb_SN")).SelectedIndex = 0;
            ((ComboBox)FormHelper.Find(form, "cbb_ObjectName")).SelectedIndex = index;
        }

        internal static Form1 OpenWithJobOnBoth(string job)
        {
            Form1 form = FormHelper.Open("3,0");
            // The file dialog opens modally inside the button's click, so the answer must be armed
            // first or PerformClick would not return.
            FormHelper.ChooseFile(job);
            Click(form, "buttonAllLoad");
            return form;
        }

        internal static bool Idle(Form1 form)
        {
            // bWorking is a private flag of the form; the form is idle while it is false.
            return !FormHelper.Get<bool>(form, "bWorking");
        }

        [Fact]
        public void OpensWithFiveTabsAndOneSlotPerCard()
        {
            Form1 form = FormHelper.Open("3,0");
            try
            {
                TabControl tabs = FormHelper.Get<TabControl>(form, "tabControl1");
                Assert.Equal(new[] { "显示", "多文档", "设置", "扩展轴设置", "内容设置" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                // Slot 0 shows ID=0 and slot 1 shows ID=3, matching the swapped CARDS order.
                Assert.Equal(new[] { "ID=0", "ID=3" }, tabs.TabPages[0].Controls.Cast<Control>().Where(c => c.Name.StartsWith("Param")).Select(c => c.Text));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void LoadPutsTheJobOnTheSlotsCardWithItsPreview()
        {
            string job = FormHelper.Job("load.ezd");
            Form1 form = FormHelper.Open("3,0");
            try
            {
                FormHelper.ChooseFile(job);
                Click(form, "Load0");
                Assert.Equal(job, FormHelper.Find(form, "File0").Text);
                // Load0 fills slot 0, whose card is library index 1, so index 1 holds the job's 4
                // objects and index 0 holds none.
                Assert.Equal(4, LmcMulti.GetEntityCount(1));
                Assert.Equal(0, LmcMulti.GetEntityCount(0));
                Bitmap preview = (Bitmap)((PictureBox)FormHelper.Find(form, "pictureBox0")).Image;
                // Every preview pixel is scanned for one that is strongly blue (B above 200 with R
                // below 50), so the preview is not blank.
                Assert.Contains(Enumerable.Range(0, preview.Width).SelectMany(x => Enumerable.Range(0, preview.Height).Select(y => preview.GetPixel(x, y))),
                    c => c.B > 200 && c.R < 50);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void OneKeyLoadFillsBothCardsAndContinuousMarkUsesEachSlotsCard()
        {
            string job = FormHelper.Job("onekey.ezd");
            Form1 form = OpenWithJobOnBoth(job);
            try
            {
                Assert.Equal(job, FormHelper.Find(form, "File0").Text);
                Assert.Equal(job, FormHelper.Find(form, "File1").Text);
                Assert.Equal(4, LmcMulti.GetEntityCount(0));
                Assert.Equal(4, LmcMulti.GetEntityCount(1));

                // only slot 0 (library index 1) takes part in the run
                FormHelper.Get<string[]>(form, "FileList")[1] = null;
                ((CheckBox)FormHelper.Find(form, "checkBoxContinue")).Checked = true;
                // With checkBoxContinue ticked, this button starts a continuous run rather than a
                // single mark.
                Click(form, "buttonCheckMark");
                Assert.True(FormHelper.WaitFor(() => FormHelper.Log().Contains("MARK")));
                Click(form, "buttonStop");
                // The test waits for bWorking to clear after Stop, so the form is closed with no
                // run in progress.
                Assert.True(FormHelper.WaitFor(() => Idle(form)));
                Assert.Contains("card 1 SN=0001", FormHelper.Log());
                // Slot 1 has no file, so library index 0 never reports an SN.
                Assert.DoesNotContain("card 0 SN", FormHelper.Log());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SelectMarkMarksOnlyTheCheckedCards()
        {
            Form1 form = OpenWithJobOnBoth(FormHelper.Job("select.ezd"));
            try
            {
                ((CheckBox)FormHelper.Find(form, "checkBoxCheckMark")).Checked = true;
                ((CheckBox)FormHelper.Find(form, "CardCheck1")).Checked = true;
                Click(form, "buttonCheckMark");
                Assert.True(FormHelper.WaitFor(() => FormHelper.Log().Contains("MARK") && Idle(form)));
                Assert.Contains("card 0 SN=0001 TXT=HELLO 01=AB12", FormHelper.Log());
                Assert.DoesNotContain("card 1", FormHelper.Log());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ContentTabChangesAnObjectsTextAndReadsItBack()
        {
            Form1 form = OpenWithJobOnBoth(FormHelper.Job("content.ezd"));
            try
            {
                ChooseObject(form, 1);
                ComboBox names = (ComboBox)FormHelper.Find(form, "cbb_ObjectName");
                // The four object names of the job, in the order the combo box lists them; index 1
                // is TXT.
                Assert.Equal(new object[] { "SN", "TXT", "01", "11" }, names.Items.Cast<object>());
                TextBox content = (TextBox)FormHelper.Find(form, "tb_strContent");
                Assert.Equal("HELLO", content.Text);
                content.Text = "WORLD";
                Click(form, "bt_ChangeText");
                // The box is cleared and the object reselected, so WORLD can only come back from
                // the card, not from the box.
                content.Text = "";
                names.SelectedIndex = 0;
                names.SelectedIndex = 1;
                Assert.Equal("WORLD", content.Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void GuardedObjectChangesOnlyWithThePassword()
        {
            Form1 form = OpenWithJobOnBoth(FormHelper.Job("password.ezd"));
            try
            {
                ChooseObject(form, 1);
                FormHelper.Set(form, "m_bEnablePSW", true);
                FormHelper.Set(form, "m_strPsw", "123");
                FormHelper.Set(form, "m_listPswContent", new[] { "TXT" });
                FormHelper.Find(form, "tb_strContent").Text = "CHANGED";

                // The wrong password must leave TXT on the card as HELLO; Form3 is the password
                // dialog and is answered before the click opens it.
                FormHelper.Answer(dialog => { ((Form3)dialog).tb_Psw.Text = "bad"; ((Form3)dialog).AcceptButton.PerformClick(); });
                Click(form, "bt_ChangeText");
                Assert.Equal("HELLO", FormHelper.Text(1, "TXT"));

                FormHelper.Answer(dialog => { ((Form3)dialog).tb_Psw.Text = "123"; ((Form3)dialog).AcceptButton.PerformClick(); });
                Click(form, "bt_ChangeText");
                Assert.Equal("CHANGED", FormHelper.Text(1, "TXT"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SettingsComeBackOnTheSameCardAfterARestart()
        {
            string job = FormHelper.Job("settings.ezd");
            Form1 form = OpenWithJobOnBoth(job);
            ((CheckBox)FormHelper.Find(form, "checkBoxContinue")).Checked = true;
            ((CheckBox)FormHelper.Find(form, "checkBoxFly")).Checked = true;
            ((CheckBox)FormHelper.Find(form, "checkBoxCheckMark")).Checked = true;
            ((CheckBox)FormHelper.Find(form, "CardCheck1")).Checked = true;
            FormHelper.Get<TextBox[]>(form, "textBox")[0].Text = "ABC";
            // Closing the form saves these settings, which the reopen below must read back.
            form.Close();

            // keepParam leaves param.ini in place, so the form starts from what it saved on
            // closing.
            form = FormHelper.Open("3,0", keepParam: true);
            try
            {
                Assert.True(((CheckBox)FormHelper.Find(form, "checkBoxContinue")).Checked);
                Assert.True(((CheckBox)FormHelper.Find(form, "checkBoxFly")).Checked);
                Assert.True(((CheckBox)FormHelper.Find(form, "checkBoxCheckMark")).Checked);
                // Only the ticked CardCheck1 comes back; CardCheck0 stays clear.
                Assert.False(((CheckBox)FormHelper.Find(form, "CardCheck0")).Checked);
                Assert.True(((CheckBox)FormHelper.Find(form, "CardCheck1")).Checked);
                Assert.Equal("ABC", FormHelper.Get<TextBox[]>(form, "textBox")[0].Text);
                // The text was typed only for slot 0, so slot 1's box stays empty.
                Assert.Equal("", FormHelper.Get<TextBox[]>(form, "textBox")[1].Text);
                Assert.Equal(job, FormHelper.Find(form, "File0").Text);
                // The job reloads onto library index 1, the card of slot 0.
                Assert.Equal(4, LmcMulti.GetEntityCount(1));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ShippedSettingsMarkWhenTheStartInputDrops()
        {
            Form1 form = OpenWithJobOnBoth(FormHelper.Job("start.ezd"));
            try
            {
                // The input is held high for 500 ms first, so that the mark can only follow the
                // drop and not the rise.
                FormHelper.Input(1, 1);
                FormHelper.WaitFor(() => false, 500);
                FormHelper.Input(1, 0);
                Assert.True(FormHelper.WaitFor(() => FormHelper.Log().Contains("MARK") && Idle(form)));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
