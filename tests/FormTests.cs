using System.Linq;
using System.Windows.Forms;
using Xunit;
using 多控制卡连续加工;

namespace Tests
{
    [Collection("Form1")]
    public class FormTests
    {
        [Fact]
        public void OpensWithFiveTabsAndOneSlotPerCard()
        {
            Form1 form = FormHelper.Open("3,0");
            try
            {
                TabControl tabs = FormHelper.Get<TabControl>(form, "tabControl1");
                Assert.Equal(new[] { "显示", "多文档", "设置", "扩展轴设置", "内容设置" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal(new[] { "ID=0", "ID=3" }, tabs.TabPages[0].Controls.Cast<Control>().Where(c => c.Name.StartsWith("Param")).Select(c => c.Text));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
