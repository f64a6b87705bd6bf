using Xunit;

namespace CalibratePublisher.Tests
{
    public class OffsetsTests
    {
        [Theory]
        [InlineData(6, "sePositions1", "buttonXRecorderLeft_Click", "buttonXSetRecorder_Click", "labelRecorderValue", 54)]
        [InlineData(4, "dpiiPositions1", "buttonXLeftBinRight_Click", "buttonXSetLeftBin_Click", "labelLeftBinValue", 74)]
        [InlineData(7, "dpproPositions2", "buttonXBotRecorderLeft_Click", "buttonXSetBotRecorder_Click", "labelBotRecorderValue", 71)]
        public void SetStoresTheOffsetInTheRobotAndTheScreenReadsItBack(int type, string screen, string arrow, string set, string label, int statusByte)
        {
            using (Form1 form = Program.Start(type))
            {
                object positions = Program.Get<object>(form, screen);
                Program.Click(positions, arrow, 2);
                string value = Program.Text(positions, label);
                Program.Click(positions, set);
                Assert.Equal(value, ((sbyte)Program.StatusBlock(form)[statusByte]).ToString());

                Program.Click(positions, arrow);
                Program.Call(positions, "UpdateUI");
                Assert.Equal(value, Program.Text(positions, label));
            }
        }

        [Fact]
        public void ArrowsStepByOneAndStopAt32AndMinus32OnEveryScreen()
        {
            var arrows = new[]
            {
                new[] { "sePositions1", "buttonXBinLeft_Click", "buttonXBinRight_Click", "labelBinValue" },
                new[] { "dpiiPositions1", "buttonXPrinterLeft_Click", "buttonXPrinterRight_Click", "labelPrinterValue" },
                new[] { "dpproPositions2", "buttonXLeftBinLeft_Click", "buttonXLeftBinRight_Click", "labelLeftBinValue" },
            };
            using (Form1 form = Program.Start(6))
            {
                foreach (string[] arrow in arrows)
                {
                    object positions = Program.Get<object>(form, arrow[0]);
                    Program.Click(positions, arrow[1], 40);
                    Assert.Equal("32", Program.Text(positions, arrow[3]));
                    Program.Click(positions, arrow[2]);
                    Assert.Equal("31", Program.Text(positions, arrow[3]));
                    Program.Click(positions, arrow[2], 70);
                    Assert.Equal("-32", Program.Text(positions, arrow[3]));
                }
            }
        }

        private static bool PickerHoldsDisc(Form1 form)
        {
            return Program.Status2(form).dwDiscPickSwitchStatus == 'O';
        }

        [Fact]
        public void PickOnlyWhenEmptyDropOnlyWhenHoldingAndAnotherTabClearsThePicker()
        {
            using (Form1 form = Program.Start(1))
            {
                object positions = Program.Get<object>(form, "dpiiPositions1");
                Program.Click(positions, "buttonXPick_Click");
                Assert.True(PickerHoldsDisc(form));
                Program.Click(positions, "buttonXPick_Click");
                Assert.True(PickerHoldsDisc(form));
                Program.Click(positions, "buttonXDrop_Click");
                Assert.False(PickerHoldsDisc(form));
                Program.Click(positions, "buttonXDrop_Click");
                Assert.False(PickerHoldsDisc(form));

                Program.Click(positions, "buttonXPick_Click");
                Program.Click(form, "ribbonTabItemRoboticsTest_Click");
                Assert.False(PickerHoldsDisc(form));
            }
        }
    }
}
