/*
 * Checks the workbook export and the repeat check while multi-start is on. Each test writes a
 * small xlsx file with ClosedXML and opens the form with a copied job on both slots. It then
 * raises and drops the input word of library index 1 through FormHelper.Input and reads the
 * workbook back from disk to see what the form wrote. Each finally block drops the input before
 * closing the form, so the next test does not start with the input still high.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Lmclib2;
using Xunit;
using 多控制卡连续加工;

namespace Tests
{
    /// <summary>
    /// Export of the marked content to a workbook and the repeat check, in multi-start mode with
    /// slot 0's card (serial 0, library index 1) started from its input.
    /// </summary>
    [Collection("Form1")]
    public class ExportTests
    {
        /// <summary>
        /// Writes Sheet1 with the three header cells and, when row values are given, one data row
        /// under them. With no values the data row writes no cells, so the sheet has only its
        /// header.
        /// </summary>
        static string Workbook(string name, params string[] row)
        {
            string path = Path.Combine(FormHelper.Dir, name);
            using (var book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Sheet1");
                string[][] rows = { new[] { "打标日期", "打标机号", "SN" }, row };
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        sheet.Cell(r + 1, c + 1).Value = rows[r][c];
                book.SaveAs(path);
            }
            return path;
        }

        static List<string[]> Rows(string path)
        {
            // Reopens the file on each call, so the result shows whatever the form last saved.
            // Each used row gives the strings of its first three cells.
            using (var book = new XLWorkbook(path))
                return book.Worksheet("Sheet1").RowsUsed().Select(r => r.Cells(1, 3).Select(c => c.GetString()).ToArray()).ToList();
        }

        static Form1 OpenMultiStart(string book, string option)
        {
            // The option box is ticked before cb_MultiStart, and the workbook path is already set
            // when multi-start is turned on.
            Form1 form = FormTests.OpenWithJobOnBoth(FormHelper.Job("export.ezd"));
            FormHelper.Find(form, "tb_SaveContentToExcel").Text = book;
            ((CheckBox)FormHelper.Find(form, option)).Checked = true;
            ((CheckBox)FormHelper.Find(form, "cb_MultiStart")).Checked = true;
            return form;
        }

        [Fact]
        public void FinishedMarkAddsDateMachineAndContentToTheWorkbook()
        {
            string book = Workbook("export.xlsx");
            Form1 form = OpenMultiStart(book, "cb_EnableSaveExcel");
            try
            {
                FormHelper.Input(1, 1);
                // The header plus one exported row makes 2 used rows; WaitFor keeps pumping
                // messages while the form works.
                Assert.True(FormHelper.WaitFor(() => Rows(book).Count == 2), FormHelper.Log());
                string[] row = Rows(book)[1];
                // ParseExact throws if the date cell is not in this exact format, which fails the
                // test.
                DateTime.ParseExact(row[0], "yyyy-MM-dd HH:mm:ss", null);
                // The machine column is expected to read 0 and the SN column 0001.
                Assert.Equal(new[] { "0", "0001" }, row.Skip(1));
            }
            finally
            {
                FormHelper.Input(1, 0);
                form.Close();
            }
        }

        [Fact]
        public void RepeatCheckRefusesContentInTheWorkbookAndMarksNewContent()
        {
            // The seeded row already holds SN 0001, so the first start finds repeated content.
            string book = Workbook("repeat.xlsx", "2026-01-01 00:00:00", "0", "0001");
            Form1 form = OpenMultiStart(book, "cb_EnableRepate");
            try
            {
                // Dismiss is armed before the input rises, so the message box the form opens is
                // caught and closed, and its text is kept.
                Func<string> message = FormHelper.Dismiss();
                FormHelper.Input(1, 1);
                Assert.True(FormHelper.WaitFor(() => message() == "内容有重复！"));
                Assert.DoesNotContain("MARK", FormHelper.Log());

                LmcMulti.ChangeTextByName(1, "SN", "0002");
                FormHelper.Input(1, 0);
                // This only pumps messages for 300 ms, so the form sees the input drop before the
                // next rise.
                FormHelper.WaitFor(() => false, 300);
                FormHelper.Input(1, 1);
                Assert.True(FormHelper.WaitFor(() => FormHelper.Log().Contains("card 1 SN=0002")));
                // After 0002 is marked, the workbook still has just the header and the seeded row.
                Assert.Equal(2, Rows(book).Count);

                // a job without the saved objects has nothing to compare and marks
                FormHelper.Set(form, "m_listSaveContent", new[] { "LOT" });
                FormHelper.Input(1, 0);
                FormHelper.WaitFor(() => false, 300);
                FormHelper.Input(1, 1);
                // Two MARK lines: one from the 0002 run and one from this run, where the saved
                // object list names LOT.
                Assert.True(FormHelper.WaitFor(() => FormHelper.Log().Split('\n').Count(l => l.Contains("MARK")) == 2));
            }
            finally
            {
                FormHelper.Input(1, 0);
                form.Close();
            }
        }
    }
}
