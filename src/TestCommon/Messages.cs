using System;
using System.Net;

namespace TestCommon
{
    [Serializable]
    public abstract class MessageBase
    {
    }

    /// <summary>
    /// 客户端之间的消息,Mac为发送方
    /// </summary>
    [Serializable]
    public abstract class P2P_MessageBase : MessageBase
    {
        public string Mac { get; set; }
    }

    public class ClientToClientMessage
    {
        public const string TEMPERCURRE = "TEMPERCURRE";
    }

    public enum UserAction
    {
        Login,
        Logout
    }

    #region 客户端到服务器
    [Serializable]
    public class C2S_LoginMessage : MessageBase
    {
        public C2S_LoginMessage(string userName, string password, string mac)
        {
            UserName = userName;
            Password = password;
            Mac = mac;
        }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Mac { get; set; }
    }

    [Serializable]
    public class C2S_LogoutMessage : MessageBase
    {
        public C2S_LogoutMessage(string userName, string mac)
        {
            UserName = userName;
            Mac = mac;
        }

        public string UserName { get; set; }

        public string Mac { get; set; }
    }

    [Serializable]
    public class C2S_GetUsersMessage : MessageBase
    {
        public C2S_GetUsersMessage(string userName)
        {
            UserName = userName;
        }

        public string UserName { get; set; }
    }

    [Serializable]
    public class C2S_HolePunchingRequestMessage : MessageBase
    {
        public C2S_HolePunchingRequestMessage(string fromMac, string toMac)
        {
            FromMac = fromMac;
            ToMac = toMac;
        }

        public string FromMac { get; set; }

        public string ToMac { get; set; }

        public string Msg { get; set; }
    }

    /// <summary>
    /// B告诉服务器已向A打洞,RemotePoint为A的地址
    /// </summary>
    [Serializable]
    public class C2S_UserBSendATrue : MessageBase
    {
        public C2S_UserBSendATrue(string userName)
        {
            UserName = userName;
        }

        public string UserName { get; set; }

        public string Mac { get; set; }

        public IPEndPoint RemotePoint { get; set; }
    }

    /// <summary>
    /// 心跳包,服务器转发给其他用户
    /// </summary>
    [Serializable]
    public class Heartbeatpackets : MessageBase
    {
        public User user;

        public Heartbeatpackets(User user)
        {
            this.user = user;
        }
    }
    #endregion

    #region 服务器到客户端
    [Serializable]
    public class S2C_UserListMessage : MessageBase
    {
        public S2C_UserListMessage(UserCollection users)
        {
            UserList = users;
        }

        public UserCollection UserList { get; set; }
    }

    [Serializable]
    public class S2C_UserAction : MessageBase
    {
        public S2C_UserAction(User user, UserAction action)
        {
            User = user;
            Action = action;
        }

        public User User { get; set; }

        public UserAction Action { get; set; }
    }

    [Serializable]
    public class S2C_HolePunchingMessage : MessageBase
    {
        public S2C_HolePunchingMessage(IPEndPoint point)
        {
            RemotePoint = point;
        }

        public IPEndPoint RemotePoint { get; set; }
    }

    [Serializable]
    public class S2C_ClientASendTrue : MessageBase
    {
        public S2C_ClientASendTrue(string mac, IPEndPoint point)
        {
            Mac = mac;
            RemotePoint = point;
        }

        public string Mac { get; set; }

        public IPEndPoint RemotePoint { get; set; }
    }

    [Serializable]
    public class S2C_UserLogError : MessageBase
    {
    }

    [Serializable]
    public class S2C_UserCountError : MessageBase
    {
        public int ErrorType { get; set; }

        public int Count { get; set; }

        public int Usercount { get; set; }
    }
    #endregion

    #region 客户端之间
    [Serializable]
    public class P2P_HolePunchingTestMessage : P2P_MessageBase
    {
        public P2P_HolePunchingTestMessage(string userName)
        {
            UserName = userName;
        }

        public string UserName { get; set; }
    }

    [Serializable]
    public class P2P_HolePunchingResponse : P2P_MessageBase
    {
        public P2P_HolePunchingResponse(string userName)
        {
            UserName = userName;
        }

        public string UserName { get; set; }
    }

    [Serializable]
    public class P2P_TalkMessage : P2P_MessageBase
    {
        public P2P_TalkMessage(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }

    /// <summary>
    /// 收到消息后的回应
    /// </summary>
    [Serializable]
    public class P2P_ReactMessage : P2P_MessageBase
    {
        public P2P_ReactMessage(string mac)
        {
            Mac = mac;
        }
    }

    /// <summary>
    /// 是否接有设备,Type为1时有设备
    /// </summary>
    [Serializable]
    public class P2P_ClientExistDevice : P2P_MessageBase
    {
        public P2P_ClientExistDevice(int type)
        {
            Type = type;
        }

        public int Type { get; set; }
    }

    [Serializable]
    public class P2P_TEMPerInfoMsg : P2P_MessageBase
    {
        public string DateTime { get; set; }

        public string Ip { get; set; }

        public string Prot { get; set; }

        public string Temper { get; set; }

        /// <summary>
        /// 湿度,双探头设备为null
        /// </summary>
        public string Humidity { get; set; }

        /// <summary>
        /// 双探头设备的外部探头
        /// </summary>
        public string Outer { get; set; }
    }
    #endregion
}
