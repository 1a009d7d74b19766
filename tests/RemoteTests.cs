using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using TEMPerHUM;
using TEMPerV21.Properties;
using TestClient;
using TestCommon;
using Xunit;

namespace TEMPerV21.Tests
{
    /// <summary>Starts the rendezvous server stand-in and puts the accounts alice and bob in the database.</summary>
    public class ServerFixture : IDisposable
    {
        private readonly Process server;

        public ServerFixture()
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ServerTest"].ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand("INSERT INTO userinfo VALUES ('alice', 'secret1', 'alice@example.com'), "
                + "('bob', 'secret2', 'bob@example.com') ON CONFLICT (loginid) DO UPDATE SET loginpwd = EXCLUDED.loginpwd, email = EXCLUDED.email", conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            server = Process.Start(new ProcessStartInfo("mono", "ServerTest.exe") { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    /// <summary>A window for the readings a Client hands on.</summary>
    class Receiver : Form
    {
        public List<P2P_TEMPerInfoMsg> Readings = new List<P2P_TEMPerInfoMsg>();

        public void Add(P2P_TEMPerInfoMsg info)
        {
            Readings.Add(info);
        }
    }

    public class RemoteTests : IClassFixture<ServerFixture>
    {
        private static frmClient OpenAndLogIn(TEMPer2 main, string password, List<string> messages = null)
        {
            File.Delete(Path.Combine(Application.StartupPath, "UserRemark.xml"));
            frmClient form = Helpers.OpenRemote(main);
            Helpers.Find<TextBox>(form, "txtAccount").Text = "alice";
            Helpers.Find<TextBox>(form, "txtPassword").Text = password;
            List<string> shown = Helpers.MessageBoxes(() => Helpers.Find<Button>(form, "btnLogin").PerformClick());
            if (messages != null) messages.AddRange(shown);
            return form;
        }

        private static Client Bob()
        {
            Client bob = new Client();
            bob.Mac = "02:00:00:00:00:0B";
            bob.Login("bob", "secret2");
            bob.Start();
            return bob;
        }

        [Fact]
        public void UsersSeeEachOtherAskTheTemperatureAndGetReadings()
        {
            Settings.Default.isCF = true;
            Helpers.Device("TEMPerHUM_V1.2 23.5 45.0");
            using (TEMPer2 main = new TEMPer2())
            using (Receiver receiver = new Receiver())
            {
                main.ReadDevice();
                main.Show();
                frmClient form = OpenAndLogIn(main, "secret1");
                receiver.Show();
                Client bob = Bob();
                bob.OnAddLogCurreData = receiver.Add;
                ListBox users = Helpers.Find<ListBox>(form, "lstUsers");
                TextBox log = Helpers.Find<TextBox>(form, "txtLog");
                try
                {
                    Assert.True(Helpers.Until(() => users.Items.Count == 1 && users.Items[0].ToString().StartsWith("bob ")));
                    Assert.True(Helpers.Until(() => bob._userList.Any(u => u.FullName == "alice" && u.ExistDevice)));
                    users.SelectedIndex = 0;
                    Helpers.Find<Button>(form, "btnCurrent").PerformClick();
                    Assert.True(Helpers.Until(() => log.Text.Contains("bob: Current Temperature?23.500C   At ")));
                    Helpers.Find<Button>(form, "btnHighLow").PerformClick();
                    Assert.True(Helpers.Until(() => log.Text.Contains("bob: Temperature:High 23.500C  Low 23.500C  Average 23.500C  At ")));
                    Assert.True(Helpers.Until(() => receiver.Readings.Any(r => r.Temper == "23.500" && r.Humidity == "45.000")));

                    main.Close();
                    Assert.True(Helpers.Until(() => !bob._userList.Any(u => u.FullName == "alice")));
                    Assert.True(form.IsDisposed);
                }
                finally
                {
                    bob.OnAddLogCurreData = null;
                    bob.Logout();
                }
            }
        }

        [Fact]
        public void WrongPasswordNoDeviceAndRemark()
        {
            Settings.Default.utils = 0;
            Helpers.Device("TEMPerHUM_V1.2 23.5 45.0");
            using (TEMPer2 main = new TEMPer2())
            {
                List<string> messages = new List<string>();
                frmClient form = OpenAndLogIn(main, "wrong", messages);
                Assert.Equal(new[] { "Wrong account or password" }, messages);
                Helpers.Find<Button>(form, "btnRefresh").PerformClick();
                form.Close();
                form = OpenAndLogIn(main, "secret1");
                Client bob = Bob();
                ListBox users = Helpers.Find<ListBox>(form, "lstUsers");
                try
                {
                    Assert.True(Helpers.Until(() => users.Items.Count == 1));
                    users.SelectedIndex = 0;
                    Helpers.Device(null);
                    Helpers.Find<Button>(form, "btnCurrent").PerformClick();
                    Assert.True(Helpers.Until(() => Helpers.Find<TextBox>(form, "txtLog").Text.Contains("bob: No Device")));

                    Helpers.Find<TextBox>(form, "txtRemark").Text = "Bobby";
                    Assert.Equal(new[] { "设置备注成功" }, Helpers.MessageBoxes(() => Helpers.Find<Button>(form, "btnRemark").PerformClick()));
                    Assert.StartsWith("Bobby ", users.Items[0].ToString());
                    Assert.Contains("mac=\"02:00:00:00:00:0B\" remark=\"Bobby\"", File.ReadAllText(XMLOperating.xmlpath));
                }
                finally
                {
                    bob.Logout();
                }
                Assert.True(Helpers.Until(() => users.Items.Count == 0));
                form.Close();
            }
        }
    }
}
