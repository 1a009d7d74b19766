using System;
using System.Collections.Generic;
using System.Net;

namespace TestCommon
{
    public delegate void WriteLogHandle(string message);

    public delegate void UserChangedHandle(UserCollection users);

    /// <summary>
    /// 登录服务器的用户,以MAC区分
    /// </summary>
    [Serializable]
    public class User
    {
        public User(string fullName, string mac, IPEndPoint netPoint)
        {
            FullName = fullName;
            Mac = mac;
            NetPoint = netPoint;
        }

        public string FullName { get; set; }

        public string Mac { get; set; }

        /// <summary>
        /// 备注名,见XMLOperating
        /// </summary>
        public string RemarksName { get; set; }

        public IPEndPoint NetPoint { get; set; }

        /// <summary>
        /// 是否已打洞连通
        /// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// 对方是否接有设备
        /// </summary>
        public bool ExistDevice { get; set; }
    }

    [Serializable]
    public class UserCollection : List<User>
    {
        public User Find(string mac)
        {
            return Find(user => user.Mac == mac);
        }
    }
}
