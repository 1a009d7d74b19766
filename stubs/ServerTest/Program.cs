// Stand-in for the rendezvous server of TEMPerV21's remote monitoring: a console program on UDP port 21134
// that speaks the TestCommon messages of the program's own assembly. Users are kept by MAC with the
// endpoint their last message came from; logins are checked against the accounts (ServerTestBLL).
using System;
using System.Net;
using System.Net.Sockets;
using ServerTestBLL;
using ServerTestModel;
using TestCommon;

namespace ServerTest
{
    class Program
    {
        static UdpClient server;
        static UserCollection users = new UserCollection();

        static void Main()
        {
            server = new UdpClient(new IPEndPoint(IPAddress.Any, 21134));
            Console.WriteLine("ServerTest listening on UDP 21134");
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] bytes = server.Receive(ref from);
                try
                {
                    Handle(ObjectSerializer.Deserialize(bytes), from);
                }
                catch (Exception e)
                {
                    Console.WriteLine(from + ": " + e.Message);
                }
            }
        }

        static void Send(MessageBase msg, IPEndPoint to)
        {
            byte[] bytes = ObjectSerializer.Serialize(msg);
            server.Send(bytes, bytes.Length, to);
        }

        static void SendOthers(MessageBase msg, string mac)
        {
            foreach (User other in users)
            {
                if (other.Mac != mac)
                {
                    Send(msg, other.NetPoint);
                }
            }
        }

        static void Handle(object obj, IPEndPoint from)
        {
            if (obj is C2S_LoginMessage)
            {
                C2S_LoginMessage login = (C2S_LoginMessage)obj;
                UserInfo info = UserInfoBLL.GetUserByLoginID(login.UserName);
                if (info == null || info.LoginPwd != login.Password)
                {
                    Send(new S2C_UserLogError(), from);
                    return;
                }
                User old = users.Find(login.Mac);
                if (old != null)
                {
                    users.Remove(old);
                    SendOthers(new S2C_UserAction(old, UserAction.Logout), old.Mac);
                }
                User user = new User(login.UserName, login.Mac, from);
                users.Add(user);
                Console.WriteLine(login.UserName + " logged in from " + from);
                Send(new S2C_UserListMessage(users), from);
                SendOthers(new S2C_UserAction(user, UserAction.Login), user.Mac);
            }
            else if (obj is C2S_GetUsersMessage)
            {
                Send(new S2C_UserListMessage(users), from);
            }
            else if (obj is C2S_LogoutMessage)
            {
                User user = users.Find(((C2S_LogoutMessage)obj).Mac);
                if (user != null)
                {
                    users.Remove(user);
                    Console.WriteLine(user.FullName + " logged out");
                    SendOthers(new S2C_UserAction(user, UserAction.Logout), user.Mac);
                }
            }
            else if (obj is C2S_HolePunchingRequestMessage)
            {
                User target = users.Find(((C2S_HolePunchingRequestMessage)obj).ToMac);
                if (target != null)
                {
                    Send(new S2C_HolePunchingMessage(from), target.NetPoint);
                }
            }
            else if (obj is C2S_UserBSendATrue)
            {
                C2S_UserBSendATrue atrue = (C2S_UserBSendATrue)obj;
                Send(new S2C_ClientASendTrue(atrue.Mac, from), atrue.RemotePoint);
            }
            else if (obj is Heartbeatpackets)
            {
                User user = users.Find(((Heartbeatpackets)obj).user.Mac);
                if (user != null)
                {
                    user.NetPoint = from;
                    foreach (User other in users)
                    {
                        Send(new Heartbeatpackets(user), other.NetPoint);
                    }
                }
            }
        }
    }
}
