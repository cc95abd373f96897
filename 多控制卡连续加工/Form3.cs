/*
 * Builds a small modal password dialog entirely in code, without a designer file. The constructor
 * lays out a label, a masked text box and one button. Their captions come from
 * NorlaRia.QLangFile.Str, called with a key and a Chinese default. The caller shows the dialog and
 * reads DialogResult after it closes.
 */
using System;
using System.Windows.Forms;

namespace 多控制卡连续加工
{
    /// <summary>
    /// Password dialog: the caller sets strPsw, and the dialog answers OK only when the typed
    /// password equals it; a wrong password or closing the dialog answers Cancel.
    /// </summary>
    public class Form3 : Form
    {
        /// <summary>
        /// Must be set before the dialog is shown; bt_OK_Click compares the typed text to it with
        /// case-sensitive ordinal string equality.
        /// </summary>
        public string strPsw = "";
        private Label label1;
        /// <summary>
        /// Public, so the caller can read or clear the typed text around showing the dialog.
        /// </summary>
        public TextBox tb_Psw;
        private Button bt_OK;

        public Form3()
        {
            this.label1 = new Label();
            this.tb_Psw = new TextBox();
            this.bt_OK = new Button();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.Text = NorlaRia.QLangFile.Str("PASSWORD", "密码");
            this.tb_Psw.Location = new System.Drawing.Point(75, 12);
            this.tb_Psw.Name = "tb_Psw";
            this.tb_Psw.Size = new System.Drawing.Size(150, 21);
            this.tb_Psw.UseSystemPasswordChar = true;
            this.bt_OK.Location = new System.Drawing.Point(150, 45);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(75, 23);
            this.bt_OK.Text = NorlaRia.QLangFile.Str("OK", "确定");
            this.bt_OK.Click += new EventHandler(bt_OK_Click);
            // Pressing Enter in the text box runs bt_OK_Click, the same as clicking the button.
            this.AcceptButton = this.bt_OK;
            this.ClientSize = new System.Drawing.Size(240, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_Psw);
            this.Controls.Add(this.bt_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = NorlaRia.QLangFile.Str("PASSWORD", "密码");
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so a wrong password ends the dialog
            // with Cancel rather than allowing a retry.
            this.DialogResult = tb_Psw.Text == strPsw ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
