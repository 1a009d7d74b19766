using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Sockets;

using TestCommon;
using TEMPerV21.Properties;
using System.Windows.Forms;
using TEMPerHUM;
using TEMPerV1._0.ClassModle;
using System.IO;
using UsbNative;
using Network;


namespace TestClient
{
    public class Client : IDisposable
    {
        #region 定义变量
        //定义变量
        public UdpClient _client = null;
        public IPEndPoint _hostPoint;
        public TestCommon.UserCollection _userList;

        public delegate void HandleData(object o);
        private IPEndPoint _remotePoint = new IPEndPoint(IPAddress.Any, 0);
        private Thread _serverThread;
        private Thread _holeThread = null;
        /// <summary>
        /// 用户姓名和MAC
        /// </summary>
        public string _LocalUserName = "";
        private string _OldDateTime;
        string mac;
        public string Mac
        {
            get
            {
                return mac;
            }
            set
            {
                mac = value;
            }
        }
        string m_Msg;
        public string Msg
        {
            get
            {
                return m_Msg;
            }
            set
            {
                m_Msg = value;
            }
        }
        /// <summary>
        /// 心跳包
        /// </summary>
        public static bool SendTrue = false;
        /// <summary>
        /// 是否登录连接服务器
        /// </summary>
        public static bool IsOnline = false;
        public bool exitsdevice = false;
        public bool newuserlogin = false;
        public static bool IsLogin  =false;

        #endregion
        #region 定义传递用户列表委托
        private TestCommon.WriteLogHandle onwritesmessage;
        public TestCommon.WriteLogHandle OnWriteMessage
        {
            get { return onwritesmessage; }
            set { onwritesmessage = null; onwritesmessage = value; }
        }

        /// <summary>
        /// 新用户登录并发送设备信息委托
        /// </summary>
        /// <param name="user"></param>
        public delegate void NewUserSendDeviceMsg(User user);
        private NewUserSendDeviceMsg newusersendmsg = null;
        public NewUserSendDeviceMsg OnNewUserSendDeviceMsg
        {
            get { return newusersendmsg; }
            set { newusersendmsg = value; }
        }
        private TestCommon.UserChangedHandle userchanged = null;
        public TestCommon.UserChangedHandle OnUserChanged
        {
            get { return userchanged; }
            set { userchanged = value; }
        }
        public delegate void UserMessageWriteTextBox(P2P_MessageBase message, int type);
        private UserMessageWriteTextBox usermessagewtb = null;
        public UserMessageWriteTextBox OnUserMessageWriteText
        {
            get { return usermessagewtb; }
            set { usermessagewtb = value; }
        }

        public delegate void LogPanel(User user);
        private LogPanel logpanel = null;
        public LogPanel OnLogPanel
        {
            get { return logpanel; }
            set { logpanel = value; }
        }

        /// <summary>
        /// 普通设备，记录实时的数据、昨天数据、最低温度和最大温度
        /// </summary>
        /// <param name="tempinfo"></param>
        public delegate void AddLogCurreData(P2P_TEMPerInfoMsg tempinfo);
        private AddLogCurreData addlogcurre = null;
        public AddLogCurreData OnAddLogCurreData
        {
            get { return addlogcurre; }
            set { addlogcurre = value; }
        }
        #endregion

        #region 定义数组
        public int count = 0;
        public int usercount = 0;
        public int errortype = 0;
        public Dictionary<string, int> userhole = new Dictionary<string, int>();

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数_建立本地服务端网络对象
        /// </summary>
        public Client()
        {
            mac = MacAddressHelper.GetMacAddress(MacAddressHelper.GetLocalIpAddress());//本机MAC
            string hostIp = GetHostIpAddress();
            _hostPoint = new IPEndPoint(IPAddress.Parse(hostIp), 21134);//服务器地址
            _client = new UdpClient();
            _client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _userList = new TestCommon.UserCollection();
            _serverThread = new Thread(new ThreadStart(GetObject));//接收数据线程
            //SIO_UDP_CONNRESET：关闭远端不可达时的连接重置错误
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                _client.Client.IOControl(-1744830452, new byte[4], null);
        }

        #endregion
        #region 获取Ip地址
        private string GetHostIpAddress()
        {
            try
            {
                var path = System.Windows.Forms.Application.StartupPath + @"\Ipaddress.txt";
                var text= File.ReadAllText(path);
                return text.Trim();
            }
            catch (Exception)
            {

                return null;
            }
                     
        }
        #endregion
        #region 创建线程去监听数据包
        public void Start()//开启客户端线程
        {
            if (_serverThread.ThreadState == ThreadState.Unstarted)//_serverThread开始接收数据线程
            {
                _serverThread.Start();

            }
        }
        #endregion
        #region 关闭客户端
        public void CloseClient()
        {
            _serverThread.Abort();
            _userList.Clear();//清除用户列表
        }
        #endregion

        #region 向服务器发送信息
        #region 请求登录
        public void Login(string userName, string password)
        {
            this._LocalUserName = userName;
            C2S_LoginMessage loginMessage = new C2S_LoginMessage(userName, password,mac);//向服务器发送登录信息
            SendMessage(loginMessage, _hostPoint);

          
        }
        #endregion
        #region 向服务器发送心跳包
        public void SendServerMsg(Heartbeatpackets ht)
        {
            SendMessage(ht, _hostPoint);
        }
        #endregion

        #region 退出登录
        public void Logout()//退出登录
        {
            C2S_LogoutMessage logoutMessage = new C2S_LogoutMessage(_LocalUserName,mac);//退出发送自己的名字
            SendMessage(logoutMessage, _hostPoint);
            IsOnline = false;
            IsLogin = false;
            SendTrue = false;
            Dispose();//释放客户端
        }
        #endregion

        #region 下载最新的用户列表
        public void DownloadUserList()//更新用户列表
        {
            C2S_GetUsersMessage userMessage = new C2S_GetUsersMessage(_LocalUserName);//发送自己的名字,让服务器知道
            SendMessage(userMessage, _hostPoint);
        }
        #endregion
        #endregion

        #region 处理用户状态改变
        private void OnUserChangedInvoke(UserCollection _userList)
        {
            //用户状态发生改变时，用户登录、退出刷新
            if (userchanged != null)
            {
                Control control = userchanged.Target as Control;
                control.BeginInvoke(userchanged, _userList);
            }
        }
        #endregion

        #region 监听接收数据线程
        private void GetObject()//线程监听接收数据
        {
            try
            {
                while (true)
                {
                    byte[] bytRecv = _client.Receive(ref _remotePoint);

                    ObjectEndPoint objectEndPoint = new ObjectEndPoint(bytRecv, _remotePoint);
                    //线程池异步接收数据，对线程数据处理
                    ThreadPool.QueueUserWorkItem(new WaitCallback(HandleThreadData), objectEndPoint);
                }
            }
            catch (Exception e)
            {
                writeMessage(e.Message);
            }
        }//函数结束

        /****************获得数据后,调用数据处理函数*****************************************************************/
        /// <summary>
        /// 线程处理接收数据
        /// </summary>
        /// <param name="o"></param>
        public void HandleThreadData(object o)//多线程处理数据
        {
            ObjectEndPoint objectEndPoint = o as ObjectEndPoint;
            object obj = ObjectSerializer.Deserialize(objectEndPoint.obbyte);
            Type type = obj.GetType();
            //服务器返回得到用户列表，更新本地用户列表_userList对象
            lock (_userList)
            {
                if (type == typeof(S2C_UserListMessage))
                {
                    IsOnline = true;
                    S2C_UserListMessage userListMessage = (S2C_UserListMessage)obj;
                    _userList.Clear();//清除用户列表
                    exitsdevice = true;//表示本地是没有绑定设备
                    foreach (User user in userListMessage.UserList)
                    {

                        if (!user.Mac.Equals(mac))
                        {
                            XMLOperating.LoadXMLByUser(user);
                        }
                        _userList.Add(user);
                    }
                   OnUserChangedInvoke(_userList);        //通知主用户进程刷新列表
                
                   
                }
                else if (type == typeof(S2C_UserAction))
                {
                    S2C_UserAction userListMessage = (S2C_UserAction)obj;
                    if (userListMessage.Action == UserAction.Login)
                    {
                        XMLOperating.LoadXMLByUser(userListMessage.User);
                        _userList.Add(userListMessage.User);
                        OnNewUserSendDeviceMsgInvoke(userListMessage.User);
                        OnUserChangedInvoke(_userList);
                    }
                    else if (userListMessage.Action == UserAction.Logout)
                    {
                        User user = _userList.Find(userListMessage.User.Mac);
                        if (user != null)
                        {
                            _userList.Remove(user);
                            frmClient.senduserlist.Remove(user);//发送列表移除
                        }
                        OnUserChangedInvoke(_userList);
                    }
                }
                else if (type == typeof(S2C_HolePunchingMessage))
                {
                    S2C_HolePunchingMessage holePunchMsg = (S2C_HolePunchingMessage)obj;
                    //给B打洞并发送消 信息
                    C2S_UserBSendATrue atrue = new C2S_UserBSendATrue(_LocalUserName);
                    atrue.Mac = mac;
                    atrue.RemotePoint = holePunchMsg.RemotePoint;
                    SendMessage(atrue, objectEndPoint.remotePoint);
                    P2P_HolePunchingTestMessage testmsg = new P2P_HolePunchingTestMessage(_LocalUserName);//告诉B愿意同他们，A就尝试接受B
                    testmsg.Mac = mac;
                    SendMessage(testmsg, holePunchMsg.RemotePoint);
                }
                else if (type == typeof(S2C_ClientASendTrue))
                {
                    S2C_ClientASendTrue strue = obj as S2C_ClientASendTrue;
                    User user = _userList.Find(strue.Mac);
                    if (userhole.ContainsKey(strue.Mac))
                    {
                        int cout = userhole[strue.Mac];
                        cout++;
                        userhole[strue.Mac] = cout;
                    }
                    UserHolePunch userHole = new UserHolePunch(strue.RemotePoint, user);
                    _holeThread = new Thread(new ParameterizedThreadStart(SendHoleMsg));//向B打洞消息
                    _holeThread.Start(userHole);//发送打洞消息

                }
                else if (type == typeof(P2P_HolePunchingTestMessage))
                {
                    P2P_HolePunchingTestMessage testmsg = (P2P_HolePunchingTestMessage)obj;
                    HandleRecvHolePunchingTestMessage(testmsg.Mac, objectEndPoint.remotePoint);
                    P2P_HolePunchingResponse response = new P2P_HolePunchingResponse(_LocalUserName);
                    response.Mac = mac;
                    SendMessage(response, objectEndPoint.remotePoint);
                }
                else if (type == typeof(P2P_HolePunchingResponse))
                {
                    P2P_HolePunchingResponse response = obj as P2P_HolePunchingResponse;
                    HandleRecvHolePunchingTestMessage(response.Mac, objectEndPoint.remotePoint);
                }
                else if (type == typeof(P2P_TalkMessage))
                {


                    P2P_ReactMessage reactMsg = new P2P_ReactMessage(mac);//反映回去
                    SendMessage(reactMsg, objectEndPoint.remotePoint);

                    P2P_TalkMessage talkMessage = (P2P_TalkMessage)obj;

                    string tempmsg = talkMessage.Message.Replace(ClientToClientMessage.TEMPERCURRE, "");
                    if (tempmsg.Equals("ZalneLin00"))
                    {
                        //查询设备是否存在
                        IntPtr handle = UsbDeviceApi.OpenUSBDevice(TEMPerV21.TEMPer2.vid, TEMPerV21.TEMPer2.pid);
                        if (handle.ToInt32() == -1)
                        {
                            P2P_TalkMessage msg = new P2P_TalkMessage("No Device");
                            msg.Mac = mac;//mac is local mac
                            SendMessage(msg, objectEndPoint.remotePoint);
                        } 
                        else//反回当前温度
                        {
                            string TempMsg = "";
                            if (CSensor.temper != null)
                            {
                                string temp = "";
                                if (CSensor.temper != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    { temp = (double.Parse(CSensor.temper) * 1.8 + 32).ToString() + "F"; }
                                    else { temp = CSensor.temper + "C"; }
                                }
                                else temp = CSensor.temper;
                                TempMsg = "Current Temperature?" + temp + "   At ";
                            }
                            else
                            {
                                string IN = "", Out = "";
                                if (CSensor.innertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.innertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);                               
                                        IN = dert.ToString()+"F";
                                    }
                                    else { IN = CSensor.innertemp + "C"; }
                                } else IN=CSensor.innertemp;
                                if (CSensor.outertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.outertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);                              
                                        Out = dert.ToString()+"F";
                                    }
                                    else { Out = CSensor.outertemp + "C"; }
                                } else Out=CSensor.outertemp;
                            
                                TempMsg = "Current Temper:In:" +IN + " Out:" + Out+" At ";
                            }

                            P2P_TalkMessage replyMsg = new P2P_TalkMessage(TempMsg);
                            replyMsg.Mac = mac;
                            SendMessage(replyMsg, objectEndPoint.remotePoint);//发送实时信息
                        }

                    }
                    if (tempmsg.Equals("ZalneLin01")) {
                        //查询设备是否存在
                        IntPtr handle = UsbDeviceApi.OpenUSBDevice(TEMPerV21.TEMPer2.vid, TEMPerV21.TEMPer2.pid);
                        if (handle.ToInt32() == -1)
                        {
                            P2P_TalkMessage msg = new P2P_TalkMessage("No Device");
                            msg.Mac = mac;//mac is local mac
                            SendMessage(msg, objectEndPoint.remotePoint);
                        } 
                        else 
                        {
                            string TempMsg = "";
                            if (CSensor.temper == null)
                            {
                                string max = "";
                                string min = "";
                                string avg = "";
                                if (CSensor.maxinnertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.maxinnertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        max = dert.ToString()+"F";
                                    }
                                    else { max = CSensor.maxinnertemp + "C"; }
                                }
                                if (CSensor.mininnertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.mininnertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        min = dert.ToString()+"F";
                                    }
                                    else { min = CSensor.mininnertemp + "C"; }
                                }
                                if (CSensor.avginnertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.avginnertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        avg = dert.ToString()+"F";
                                    }
                                    else { avg = CSensor.avginnertemp + "C"; }
                                }
                                TempMsg = "Inside Temperature:High " + max +"  Low "+ min +" Average "+ avg +"  At ";
                                max = "";
                                min = "";
                                avg = "";
                                if (CSensor.maxoutertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.maxoutertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        max = dert.ToString()+"F";
                                    }
                                    else { max = CSensor.maxoutertemp + "C"; }
                                }
                                if (CSensor.minoutertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.minoutertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        min = dert.ToString()+"F";
                                    }
                                    else { min = CSensor.minoutertemp + "C"; }
                                }
                                if (CSensor.avgoutertemp != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.avgoutertemp);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        avg = dert.ToString()+"F";
                                    }
                                    else { avg = CSensor.avgoutertemp + "C"; }
                                }
                                TempMsg += " Outside Temperature:High "+max +" " + "Low " + min + " " + "Average " + avg + " " + "At ";
                            }
                            else
                            {
                                string max = "";
                                string min = "";
                                string avg = "";
                                if (CSensor.maxtemper != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.maxtemper);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        max = dert.ToString()+"F"; 
                                    }
                                    else { max = CSensor.maxtemper + "C"; }
                                }
                                if (CSensor.mintemper != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.mintemper);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        min = dert.ToString()+"F"; 
                                    }
                                    else { min = CSensor.mintemper + "C"; }
                                }
                                if (CSensor.avgtemper != "0.000")
                                {
                                    if (!Settings.Default.isCF)
                                    {
                                        double dert = System.Convert.ToDouble(CSensor.avgtemper);
                                        dert = dert * 1.8 + 32;
                                        dert = Math.Round(dert, 2);
                                        avg = dert.ToString()+"F"; 
                                    }
                                    else { avg = CSensor.avgtemper + "C"; }
                                }
                                TempMsg = "Temperature:High " + max + "  Low " + min + "  Average " + avg + "  At ";
                            }
                            P2P_TalkMessage replyMsg = new P2P_TalkMessage(TempMsg);

                            replyMsg.Mac = mac;
                            SendMessage(replyMsg, objectEndPoint.remotePoint);

                        }

                    }
                    OnUserMessageWriteTextInvoke(talkMessage, 2);//显示消息记录
                }
                //前台发送心跳包
                else if (type == typeof(Heartbeatpackets))
                {

                    IsOnline = true;//联网成功

                    Heartbeatpackets ht = obj as Heartbeatpackets;
                    User user = _userList.Find(ht.user.Mac);//本地列表查找对方mac
                    if (user != null)
                    {
                        user.NetPoint = ht.user.NetPoint;//IPPort,刷新本地列表
                        OnUserChangedInvoke(_userList);//刷新列表通知主线程界面刷新
                    }
                }//温度消息
                else if (type == typeof(P2P_TEMPerInfoMsg))
                {

                    P2P_ReactMessage reactMsg = new P2P_ReactMessage(mac);//用自己的mac反馈回去
                    SendMessage(reactMsg, objectEndPoint.remotePoint);
                    P2P_TEMPerInfoMsg tempinfo = obj as P2P_TEMPerInfoMsg;//解析温度数据

                    if (tempinfo != null)
                    {
                        tempinfo.Ip = objectEndPoint.remotePoint.Address.ToString();//ip
                        tempinfo.Prot = objectEndPoint.remotePoint.Port.ToString();//port
                        if (_OldDateTime != null)
                        {
                            if (!_OldDateTime.Equals(tempinfo.DateTime))
                            {
                                //判断时间是否为最新的.一般时间不一致都是为最新，不排除时间回退
                                AddLogCurreInvoke(tempinfo);//添加终端log更新log
                                _OldDateTime = tempinfo.DateTime;//把时间赋值到下个循环
                            }
                        }
                        else{
                            _OldDateTime = tempinfo.DateTime;//把时间赋值到下个循环
                            AddLogCurreInvoke(tempinfo);//添加终端log更新log
                        }
                    }
                }

                else if (type == typeof(P2P_ReactMessage))
                {
                    P2P_ReactMessage reactMsg = obj as P2P_ReactMessage;
                    User user = _userList.Find(reactMsg.Mac);
                    if (user != null)
                    {
                        user.IsConnected = true;
                        SendTrue = true;
                        bool status = frmClient.userconnecteds.ContainsKey(reactMsg.Mac);
                        if (status)
                            frmClient.userconnecteds[reactMsg.Mac] = 0;
                    }
                }
                else if (type == typeof(S2C_UserLogError))
                {
                    IsLogin = true;
                }
                else if (type == typeof(P2P_ClientExistDevice))
                {
                    P2P_ReactMessage reactMsg = new P2P_ReactMessage(mac);//返回回去
                    SendMessage(reactMsg, objectEndPoint.remotePoint);

                    P2P_ClientExistDevice devicemsg = obj as P2P_ClientExistDevice;//判断是否存在设备，并放在列表中

                    if (devicemsg != null)
                    {
                        User user = _userList.Find(devicemsg.Mac);
                        if (user != null)
                        {
                            if (devicemsg.Type == 1)
                            {
                                user.ExistDevice = true;
                            }
                            else { user.ExistDevice = false; }
                        }

                        OnUserChangedInvoke(_userList);
                    }
                }
                else if (type == typeof(S2C_UserCountError))
                {
                    S2C_UserCountError data = obj as S2C_UserCountError;
                    if (data != null)
                    {
                        errortype = data.ErrorType;
                        count = data.Count;
                        usercount = data.Usercount;
                    }
                }
            }//函数结束
          
        }

        #region 确认消息，发送给hosts，判断消息是否达到目的地
        #region 发送打洞消息给B客户端
        /// <summary>
        /// 发送打洞消息给B客户端
        /// </summary>
        /// <param name="o"></param>
        public void SendHoleMsg(object o)
        {
            UserHolePunch holed = o as UserHolePunch;
            bool flag = false;
            for (int j = 0; j < 5; j++)
            {
                P2P_HolePunchingTestMessage holemsg = new P2P_HolePunchingTestMessage(_LocalUserName);
                holemsg.Mac = mac;
                SendMessage(holemsg, holed.remotePoint);
                for (int i = 0; i < 10; i++)
                {
                    if (holed.user.IsConnected)
                    {
                        flag = true;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(300);
                    }

                }
                if (flag) break;
            }

        }
        #endregion
        #endregion

        #endregion

        #region 处理收到消息下一步动作
        #region 点对点收到信息处理
        /// <summary>
        /// 点对点收到打洞消息请求
        /// </summary>
        /// <param name="Mac"></param>
        /// <param name="point"></param>
        private void HandleRecvHolePunchingTestMessage(string Mac, IPEndPoint point)
        {
            User user = _userList.Find(Mac);
            if (user != null)
            { 
                  bool check = false;
                if (user.FullName.Equals(user.RemarksName))
                {
                    check = true;
                }
                user.NetPoint = point;
                user.IsConnected = true;

                if (check){
                    user.RemarksName = user.FullName;
                }
               
                OnUserChangedInvoke(_userList);
             }
        }
        #endregion
        #endregion

        #region 释放客户端
        /// <summary>
        /// 释放客户端
        /// </summary>
        public void Dispose()
        {
            try
            {
                _serverThread.Abort();//终止socket线程
                _client.Close();
            }
            catch { }
        }
        #endregion

        #region 类函数收到
        private void OnNewUserSendDeviceMsgInvoke(User user)
        {
            if (newusersendmsg != null)
            {
                Control control = newusersendmsg.Target as Control;
                control.BeginInvoke(newusersendmsg, user);
            }
        }
        private void OnUserMessageWriteTextInvoke(P2P_MessageBase message, int type)
        {
            if (usermessagewtb != null)
            {
                Control control = usermessagewtb.Target as Control;
                control.BeginInvoke(usermessagewtb, message, type);

                
            }
        }
        private void OnLogPanelweiteInvoke(User user)
        {
            if (logpanel != null)
            {
                Control control = logpanel.Target as Control;
                control.BeginInvoke(logpanel, user);
            }
        }

        private void writeMessage(string message)//通知外部显示消息
        {
            if (onwritesmessage != null)
            {
                Control ctrol = onwritesmessage.Target as Control;
                ctrol.BeginInvoke(onwritesmessage, message);
            }
        }
        private void AddLogCurreInvoke(P2P_TEMPerInfoMsg tempinfo)
        {
            if (addlogcurre != null)
            {
                Control control = addlogcurre.Target as Control;
                control.BeginInvoke(addlogcurre, tempinfo);
            }
        }
        #endregion

        public void SendMessage(MessageBase msg, User user)
        {
            SendMessage(msg, user.NetPoint);
        }

        #region 向服务器发送消息
        public void SendMessage(MessageBase msg, IPEndPoint remoteIP)
        {
            try
            {
                if (msg == null)
                {
                    return;
                }
                byte[] bytes = ObjectSerializer.Serialize(msg);//序列化消息对象
               

                _client.Send(bytes, bytes.Length, remoteIP);//发送信息UDP
            }
            catch (Exception )
            {
            }
        }
        #endregion
        /// <summary>
        /// 向对方发送设备消息，等待确认
        /// </summary>
        /// <param name="user"></param>
        /// <param name="devicemsg"></param>
        /// <returns></returns>
        public bool ClientToMsg(User user,P2P_ClientExistDevice  devicemsg)
        {
            int i = 0;
            bool time_out=true;
            do
            {
                if (!user.IsConnected)
                {
                    HolePunching(user);//连接用户
                    for (int j = 0; j < 5; j++)
                    {
                        if (user.IsConnected)
                            break;
                        Thread.Sleep(600);
                    }
                }
                if (user.IsConnected)
                {
                    SendMessage(devicemsg, user);
                    for (int w = 0; w < 20; w++)
                    {
                        if (SendTrue)
                        {
                            SendTrue = false;
                             time_out = false;
                             break;
                        }
                        Thread.Sleep(200);
                    }
                }
                else { break; }
                Thread.Sleep(10);
                if (SendTrue)
                {
                    SendTrue = false;
                    time_out = false;
                    break;
                }
                i++;
                if (i == 2)
                    break;
            } while (time_out);
            return true;
        }
        #region 与固定用户连接
        public void HolePunching(User user)
        {
            C2S_HolePunchingRequestMessage holeMessageBase = new C2S_HolePunchingRequestMessage(mac, user.Mac);//构建消息包

            holeMessageBase.Msg = m_Msg;
            SendMessage(holeMessageBase, _hostPoint);
        }
        #endregion


    }//函数结束

}
