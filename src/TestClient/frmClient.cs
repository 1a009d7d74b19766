using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TEMPerHUM;
using TEMPerV1._0.ClassModle;
using TEMPerV21;
using TEMPerV21.Properties;
using TestCommon;
using UsbNative;
using Utilities;

namespace TestClient
{
    public partial class frmClient : Form
    {
        /// <summary>
        /// 接收本机温度数据的用户
        /// </summary>
        public static UserCollection senduserlist = new UserCollection();

        /// <summary>
        /// 各用户未回应的发送次数(按MAC)
        /// </summary>
        public static Dictionary<string, int> userconnecteds = new Dictionary<string, int>();

        private Client client = null;
        private List<User> shownusers = new List<User>();

        public frmClient()
        {
            InitializeComponent();
            XMLOperating.xmlpath = Path.Combine(Application.StartupPath, "UserRemark.xml");
            if (!File.Exists(XMLOperating.xmlpath))
            {
                XMLOperating.CreateXML(XMLOperating.xmlpath);
            }
        }

        private bool En
        {
            get { return Settings.Default.utils == 0; }
        }

        #region 登录
        private void btnLogin_Click(object sender, EventArgs e)
        {
            Client.IsLogin = false;
            Client.IsOnline = false;
            client = new Client();
            client.OnUserChanged = new UserChangedHandle(OnUserChanged);
            client.OnNewUserSendDeviceMsg = new Client.NewUserSendDeviceMsg(OnNewUserSendDeviceMsg);
            client.OnUserMessageWriteText = new Client.UserMessageWriteTextBox(OnUserMessageWriteText);
            client.OnAddLogCurreData = new Client.AddLogCurreData(OnAddLogCurreData);
            client.OnWriteMessage = new WriteLogHandle(OnWriteMessage);
            client.Login(txtAccount.Text.Trim(), txtPassword.Text);
            client.Start();
            for (int i = 0; i < 50 && !Client.IsLogin && !Client.IsOnline; i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            if (!Client.IsOnline)
            {
                MessageBox.Show(Client.IsLogin ? (En ? "Wrong account or password" : "账号或密码错误")
                    : (En ? "The server does not answer" : "服务器没有响应"));
                DetachClient();
                client.Dispose();
                client = null;
                return;
            }
            txtAccount.Enabled = txtPassword.Enabled = btnLogin.Enabled = false;
            timerHeart.Start();
        }

        private void btnForgot_Click(object sender, EventArgs e)
        {
            new ForgotPwdForm().Show();
        }

        /// <summary>
        /// 心跳包
        /// </summary>
        private void timerHeart_Tick(object sender, EventArgs e)
        {
            client.SendServerMsg(new Heartbeatpackets(new User(client._LocalUserName, client.Mac, null)));
        }

        private void frmClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            timerHeart.Stop();
            if (client != null)
            {
                DetachClient();
                client.Logout();
                client = null;
            }
        }

        /// <summary>
        /// 断开回调,退出后接收线程不再调用本窗口
        /// </summary>
        private void DetachClient()
        {
            client.OnUserChanged = null;
            client.OnNewUserSendDeviceMsg = null;
            client.OnUserMessageWriteText = null;
            client.OnAddLogCurreData = null;
            client.OnWriteMessage = null;
        }
        #endregion

        #region 用户列表
        private void OnUserChanged(UserCollection users)
        {
            int selected = lstUsers.SelectedIndex;
            shownusers.Clear();
            lstUsers.Items.Clear();
            lock (users)
            {
                foreach (User user in users)
                {
                    if (user.Mac == client.Mac)
                    {
                        continue;
                    }
                    shownusers.Add(user);
                    lstUsers.Items.Add((user.RemarksName ?? user.FullName) + "  "
                        + (user.IsConnected ? (En ? "connected" : "已连接") : (En ? "not connected" : "未连接")) + ", "
                        + (user.ExistDevice ? (En ? "device" : "有设备") : (En ? "no device" : "无设备")));
                }
            }
            lstUsers.SelectedIndex = selected < lstUsers.Items.Count ? selected : -1;
        }

        private User SelectedUser()
        {
            return lstUsers.SelectedIndex < 0 ? null : shownusers[lstUsers.SelectedIndex];
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (client != null)
            {
                client.DownloadUserList();
            }
        }

        private void btnRemark_Click(object sender, EventArgs e)
        {
            User user = SelectedUser();
            if (user != null)
            {
                user.RemarksName = txtRemark.Text.Trim();
                XMLOperating.SetUserRemark(user);
                OnUserChanged(client._userList);
            }
        }
        #endregion

        #region 查询温度
        private void btnCurrent_Click(object sender, EventArgs e)
        {
            AskUser("ZalneLin00");
        }

        private void btnHighLow_Click(object sender, EventArgs e)
        {
            AskUser("ZalneLin01");
        }

        /// <summary>
        /// 未连接时先打洞,再向对方查询温度
        /// </summary>
        private void AskUser(string order)
        {
            User user = SelectedUser();
            Client asking = client;
            if (user == null || asking == null)
            {
                return;
            }
            new Thread(delegate()
            {
                if (!user.IsConnected)
                {
                    asking.HolePunching(user);
                    for (int j = 0; j < 5 && !user.IsConnected; j++)
                    {
                        Thread.Sleep(600);
                    }
                }
                P2P_TalkMessage msg = new P2P_TalkMessage(ClientToClientMessage.TEMPERCURRE + order);
                msg.Mac = asking.Mac;
                asking.SendMessage(msg, user);
            }) { IsBackground = true }.Start();
        }
        #endregion

        #region 设备消息和温度数据
        /// <summary>
        /// 新用户登录:告诉他本机是否有设备,有则向他发送温度数据
        /// </summary>
        private void OnNewUserSendDeviceMsg(User user)
        {
            IntPtr handle = UsbDeviceApi.OpenUSBDevice(TEMPer2.vid, TEMPer2.pid);
            bool device = handle.ToInt32() != -1;
            if (device)
            {
                UsbDeviceApi.CloseUSBDevice(handle);
                lock (senduserlist)
                {
                    senduserlist.Add(user);
                    userconnecteds[user.Mac] = 0;
                }
            }
            P2P_ClientExistDevice devicemsg = new P2P_ClientExistDevice(device ? 1 : 0);
            devicemsg.Mac = client.Mac;
            Client sending = client;
            new Thread(delegate() { sending.ClientToMsg(user, devicemsg); }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 主窗口每读一次数据,发给senduserlist中已连接的用户;多次无回应则视为断开,需重新打洞
        /// </summary>
        public void SendTEMPerInfo()
        {
            if (client == null || TEMPer2.vsensor == null)
            {
                return;
            }
            P2P_TEMPerInfoMsg info = new P2P_TEMPerInfoMsg();
            info.Mac = client.Mac;
            info.DateTime = new InputHelper().BuildTimestamp();
            info.Temper = CSensor.temper ?? CSensor.innertemp;
            info.Humidity = CSensor.temper != null ? TEMPer2.vsensor.Humidity.ToString("0.000") : null;
            info.Outer = CSensor.temper == null ? CSensor.outertemp : null;
            lock (senduserlist)
            {
                foreach (User user in senduserlist)
                {
                    int count;
                    userconnecteds.TryGetValue(user.Mac, out count);
                    if (count >= 3)
                    {
                        user.IsConnected = false;
                        userconnecteds[user.Mac] = 0;
                    }
                    if (user.IsConnected)
                    {
                        client.SendMessage(info, user);
                        userconnecteds[user.Mac] = count + 1;
                    }
                }
            }
        }
        #endregion

        #region 记录
        private void Log(string text)
        {
            txtLog.AppendText(text + Environment.NewLine);
        }

        private string NameOf(string mac)
        {
            User user = client == null ? null : client._userList.Find(mac);
            return user == null ? mac : user.RemarksName ?? user.FullName;
        }

        private void OnUserMessageWriteText(P2P_MessageBase message, int type)
        {
            string text = ((P2P_TalkMessage)message).Message;
            if (text.StartsWith(ClientToClientMessage.TEMPERCURRE))
            {
                Log(NameOf(message.Mac) + (En ? " asked for the temperature" : " 查询了温度"));
            }
            else
            {
                Log(NameOf(message.Mac) + ": " + text + DateTime.Now.ToString());
            }
        }

        private void OnAddLogCurreData(P2P_TEMPerInfoMsg tempinfo)
        {
            Log(tempinfo.DateTime + "  " + NameOf(tempinfo.Mac) + " (" + tempinfo.Ip + ":" + tempinfo.Prot + ")  "
                + (En ? "Temperature " : "温度 ") + tempinfo.Temper + "C"
                + (tempinfo.Humidity != null ? (En ? "  Humidity " : "  湿度 ") + tempinfo.Humidity + "%" : "")
                + (tempinfo.Outer != null ? (En ? "  Outer " : "  外部 ") + tempinfo.Outer + "C" : ""));
        }

        private void OnWriteMessage(string message)
        {
            Log(message);
        }
        #endregion
    }
}
