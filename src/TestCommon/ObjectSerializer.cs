using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;

namespace TestCommon
{
    /// <summary>
    /// 消息对象与字节流的转换
    /// </summary>
    public class ObjectSerializer
    {
        public static byte[] Serialize(object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public static object Deserialize(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// 收到的数据和发送方地址
    /// </summary>
    public class ObjectEndPoint
    {
        public byte[] obbyte;
        public IPEndPoint remotePoint;

        public ObjectEndPoint(byte[] bytes, IPEndPoint point)
        {
            obbyte = bytes;
            remotePoint = point;
        }
    }

    /// <summary>
    /// 打洞的对方地址和用户
    /// </summary>
    public class UserHolePunch
    {
        public IPEndPoint remotePoint;
        public User user;

        public UserHolePunch(IPEndPoint point, User user)
        {
            remotePoint = point;
            this.user = user;
        }
    }
}
