using System.Windows.Forms;
using TEMPerHUM;
using TEMPerV1._0.ClassModle;
using TEMPerV21.Properties;
using Xunit;

namespace TEMPerV21.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void HumidityDeviceReadingFollowsTheFile()
        {
            Settings.Default.isCF = true;
            Helpers.Device("TEMPerHUM_V1.2 20.5 40.0");
            using (TEMPer2 main = new TEMPer2())
            {
                main.ReadDevice();
                Helpers.Device("TEMPerHUM_V1.2 22.5 50.0");
                main.ReadDevice();
                main.ShowReading();
                Assert.Equal(1, main.type);
                Assert.Equal(22.5, TEMPer2.vsensor.Temperature);
                Assert.Equal(20.5, TEMPer2.vsensor.TempMin);
                Assert.Equal(21.5, TEMPer2.vsensor.TempAvg);
                Assert.Equal(50.0, main.maxtemp);
                Assert.Equal("22.500", CSensor.temper);
                Assert.Equal("20.500", CSensor.mintemper);
                Assert.StartsWith("22.5°C", Helpers.Find<Label>(main, "lblValue1").Text);
                Assert.StartsWith("50.0%", Helpers.Find<Label>(main, "lblValue2").Text);
                Settings.Default.isCF = false;
                main.ShowReading();
                Assert.StartsWith("72.5°F", Helpers.Find<Label>(main, "lblValue1").Text);
                Settings.Default.isCF = true;
            }
        }

        [Fact]
        public void TwoProbeDeviceFillsInnerAndOuterTemperatures()
        {
            Helpers.Device("TEMPer2_V3.9 -1.25 18.0");
            using (TEMPer2 main = new TEMPer2())
            {
                main.ReadDevice();
                Assert.Equal(2, main.type);
                Assert.Null(CSensor.temper);
                Assert.Equal("-1.250", CSensor.innertemp);
                Assert.Equal("18.000", CSensor.avgoutertemp);
            }
        }

        [Fact]
        public void NoDeviceIsShownAndItsLastReadingDropped()
        {
            Settings.Default.utils = 0;
            Helpers.Device("TEMPerHUM_V1.2 23.5 45.0");
            using (TEMPer2 main = new TEMPer2())
            {
                main.ReadDevice();
                Helpers.Device(null);
                main.ReadDevice();
                main.ShowReading();
                Assert.Equal("No device", Helpers.Find<Label>(main, "lblStatus").Text);
                Assert.Null(TEMPer2.vsensor);
            }
        }

        [Fact]
        public void LanguageMenuSwitchesTheWindow()
        {
            using (TEMPer2 main = new TEMPer2())
            {
                ToolStripMenuItem settings = (ToolStripMenuItem)main.MainMenuStrip.Items[1];
                ToolStripMenuItem language = (ToolStripMenuItem)settings.DropDownItems[0];
                settings.DropDownItems.Add(new ToolStripSeparator());
                language.DropDownItems[1].PerformClick();
                Assert.Equal(1, Settings.Default.utils);
                Assert.Equal("窗口", main.MainMenuStrip.Items[0].Text);
                language.DropDownItems[0].PerformClick();
                Assert.Equal(0, Settings.Default.utils);
                Assert.Equal("Windows", main.MainMenuStrip.Items[0].Text);
            }
        }

        [Fact]
        public void AboutShowsTheFirmware()
        {
            Helpers.Device("TEMPerHUM_V1.2 20.5 40.0");
            using (TEMPer2 main = new TEMPer2())
            using (FormVo about = new FormVo())
            {
                main.ReadDevice();
                about.Show();
                Assert.Equal("Firmware: TEMPerHUM_V1.2", Helpers.Find<Label>(about, "label4").Text);
                Assert.Equal(Settings.Default.fversion, Helpers.Find<Label>(about, "label1").Text);
            }
        }

        [Theory]
        [InlineData(0, "TEMPerV21 Instructions")]
        [InlineData(1, "TEMPerV21 使用说明")]
        public void InstructionsShowTheFileOfTheLanguage(int utils, string title)
        {
            Settings.Default.utils = utils;
            using (InstructionsForm form = new InstructionsForm())
            {
                form.Show();
                Assert.StartsWith(title, Helpers.Find<RichTextBox>(form, "RichTextBox1").Text);
            }
            Settings.Default.utils = 0;
        }

        [Fact]
        public void CurveWindowsHideInsteadOfClosing()
        {
            foreach (Form form in new Form[] { new Curve(), new DataCurve() })
            {
                form.Show();
                form.Close();
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);
                form.Dispose();
            }
        }
    }
}
