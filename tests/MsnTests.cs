using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TEMPerV21.Properties;
using Xunit;

namespace TEMPerV21.Tests
{
    public class MsnTests
    {
        [Fact]
        public void BotAnswersTheReadingsToAQuestionMark()
        {
            Settings.Default.utils = 0;
            Environment.SetEnvironmentVariable("DOTMSN_PORT", "18631");
            Helpers.Device("TEMPerHUM_V1.2 23.5 45.0");
            using (TEMPer2 main = new TEMPer2())
            using (MSN msn = new MSN())
            {
                main.ReadDevice();
                msn.temper = main;
                msn.Show();
                Helpers.Find<TextBox>(msn, "txtAccount").Text = "bot@example.com";
                Helpers.Find<TextBox>(msn, "txtPassword").Text = "secret1";
                Action<Form> clickAutoLogin = form => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Helpers.Find<CheckBox>(form, "msnAutoLogin"), new object[] { EventArgs.Empty });
                clickAutoLogin(msn);
                Assert.True(Settings.Default.MSNAutoLogin);
                Assert.DoesNotContain("secret1", Settings.Default.MSNpassword);
                Helpers.Find<Button>(msn, "msnLoginOkShow").PerformClick();
                Assert.True(Helpers.Until(() => Helpers.Find<Label>(msn, "msnLbTime").Text.EndsWith("Connected")));

                using (TcpClient contact = new TcpClient("127.0.0.1", 18631))
                {
                    StreamReader reader = new StreamReader(contact.GetStream(), Encoding.UTF8);
                    StreamWriter writer = new StreamWriter(contact.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                    writer.WriteLine("alice@example.com");
                    Assert.Equal("Please input「？」to receive temperature", reader.ReadLine());
                    writer.WriteLine("？");
                    Assert.Equal("温度=23.5℃,最高=23.5℃,最底=23.5℃,平均=23.5℃", reader.ReadLine());
                    reader.ReadLine();
                    Assert.Equal("湿度=45.0%,最高=45.0%,最底=45.0%,平均=45.0%", reader.ReadLine());
                    writer.WriteLine("hello");
                    Assert.Equal("「？」を入力してください", reader.ReadLine());
                }
                Helpers.Find<Button>(msn, "msnClose").PerformClick();
                Helpers.Find<Button>(msn, "msnLoginOkShow").PerformClick();
                TreeNode contacts = Helpers.Find<TreeView>(msn, "msnTreeView").Nodes[0];
                Assert.True(Helpers.Until(() => contacts.Nodes.Cast<TreeNode>().Any(n => n.Text == "alice@example.com")));
                Helpers.Find<Button>(msn, "msnClose").PerformClick();

                using (MSN again = new MSN())
                {
                    again.Show();
                    Assert.Equal("secret1", Helpers.Find<TextBox>(again, "txtPassword").Text);
                    Assert.True(Helpers.Until(() => Helpers.Find<Label>(again, "msnLbTime").Text.EndsWith("Connected")));
                    Helpers.Find<Button>(again, "msnClose").PerformClick();
                    clickAutoLogin(again);
                    Assert.False(Settings.Default.MSNAutoLogin);
                }
            }
        }

        [Fact]
        public void SignInNeedsAnAccountWithAtAndALongPassword()
        {
            Settings.Default.utils = 0;
            using (MSN msn = new MSN())
            {
                msn.Show();
                Helpers.Find<TextBox>(msn, "txtAccount").Text = "bot";
                Helpers.Find<TextBox>(msn, "txtPassword").Text = "secret1";
                Assert.Equal(new[] { "Fill in Account and Password" },
                    Helpers.MessageBoxes(() => Helpers.Find<Button>(msn, "msnLoginOkShow").PerformClick()));
            }
        }
    }
}
