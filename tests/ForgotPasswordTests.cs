using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using TEMPerHUM;
using TEMPerV21.Properties;
using TestClient;
using Xunit;

namespace TEMPerV21.Tests
{
    public class ForgotPasswordTests : IClassFixture<ServerFixture>
    {
        [Fact]
        public void PasswordIsMailedOnlyAfterTheChecksPass()
        {
            Settings.Default.utils = 1;
            StringBuilder mail = new StringBuilder();
            Process smtp = Process.Start(new ProcessStartInfo("bash", "../../../../run.sh mail")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            smtp.OutputDataReceived += (sender, e) => { lock (mail) mail.AppendLine(e.Data); };
            smtp.BeginOutputReadLine();
            try
            {
                Assert.True(Helpers.Until(() =>
                {
                    try { new TcpClient("localhost", 2525).Close(); return true; }
                    catch (SocketException) { return false; }
                }));
                using (TEMPer2 main = new TEMPer2())
                {
                    frmClient remote = Helpers.OpenRemote(main);
                    Helpers.Find<Button>(remote, "btnForgot").PerformClick();
                    ForgotPwdForm form = Application.OpenForms.OfType<ForgotPwdForm>().Single();
                    Func<string, string, string> send = (account, email) =>
                    {
                        Helpers.Find<TextBox>(form, "txLoginId").Text = account;
                        Helpers.Find<TextBox>(form, "txtEmail").Text = email;
                        return Helpers.MessageBoxes(() => Helpers.Find<Button>(form, "btnSend").PerformClick()).Single();
                    };

                    Assert.Equal("Account could not be null!", send("", "alice@example.com"));
                    Assert.Equal("Email could not be null!", send("alice", ""));
                    Assert.Equal("Email is valid syntax. Please enter again!", send("alice", "alice@"));
                    Assert.Equal("This account does not exist in the system.", send("nobody", "alice@example.com"));
                    Assert.Equal("This account does not exist in the system using this email.", send("alice", "bob@example.com"));
                    using (NpgsqlConnection db = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ServerTest"].ConnectionString))
                    {
                        db.Open();
                        new NpgsqlCommand("ALTER TABLE userinfo RENAME TO userinfo_away", db).ExecuteNonQuery();
                        try { Assert.Equal("Error checked Email.", send("alice", "alice@example.com")); }
                        finally { new NpgsqlCommand("ALTER TABLE userinfo_away RENAME TO userinfo", db).ExecuteNonQuery(); }
                    }
                    lock (mail) Assert.Equal("", mail.ToString());

                    Assert.Equal(Language.dnSendSuccessPassEn, send("alice", "alice@example.com"));
                    Assert.True(Helpers.Until(() => { lock (mail) return mail.ToString().Contains("END MESSAGE"); }));
                    string[] lines = mail.ToString().Split('\n').Select(l => l.Trim().TrimStart('b').Trim('\'')).ToArray();
                    Assert.Contains("To: alice@example.com", lines);
                    string body = string.Concat(lines.SkipWhile(l => l != "").Skip(1).TakeWhile(l => !l.Contains("END MESSAGE")));
                    Assert.Contains("Password: secret1", Encoding.UTF8.GetString(Convert.FromBase64String(body)));
                    form.Close();
                    remote.Close();
                }
            }
            finally
            {
                smtp.Kill();
                Settings.Default.utils = 0;
            }
        }
    }
}
