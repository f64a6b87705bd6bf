using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace CalibratePublisher.Tests
{
    public class LanguageTests
    {
        [Theory]
        [InlineData(7, "光盘居中", "开始测试")]
        [InlineData(9, "光碟置中", "開始測試")]
        public void ChoosingALanguageInUtilitiesShowsItsTextsAndEnglishComesBack(int language, string tab, string button)
        {
            using (Form1 form = Program.Start(6))
            {
                ComboBox languages = Program.Get<ComboBox>(Program.Get<object>(form, "utilites1"), "comboBoxExLang");
                RibbonTabItem centerTab = Program.Get<RibbonTabItem>(form, "ribbonTabItemCenterDisc");
                object test = Program.Get<object>(form, "roboticTest1");

                languages.SelectedIndex = language;
                Assert.Equal(tab, centerTab.Text);
                Assert.Equal(button, Program.Text(test, "buttonXRoboticsStartTest"));

                languages.SelectedIndex = 0;
                Assert.Equal("Center Disc", centerTab.Text);
                Assert.Equal("Start Test", Program.Text(test, "buttonXRoboticsStartTest"));
            }
        }

        [Fact]
        public void LanguageNumberFromTheCommandLineIsUsedAtStart()
        {
            using (Form1 form = Program.Start(1, language: Languages.LANG_GERMAN))
            {
                Assert.Equal("Versätze setzen", Program.Get<RibbonTabItem>(form, "ribbonTabItemPosII").Text);
                Assert.Equal("Werte setzen", Program.Text(Program.Get<object>(form, "centering1"), "buttonXSetCenterValues"));
                Assert.Equal(2, Program.Get<ComboBox>(Program.Get<object>(form, "utilites1"), "comboBoxExLang").SelectedIndex);
            }
        }
    }
}
