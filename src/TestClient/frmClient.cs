using System.Collections.Generic;
using System.Windows.Forms;
using TestCommon;

namespace TestClient
{
    public class frmClient : Form
    {
        /// <summary>
        /// 接收本机温度数据的用户
        /// </summary>
        public static UserCollection senduserlist = new UserCollection();

        /// <summary>
        /// 各用户未回应的发送次数(按MAC)
        /// </summary>
        public static Dictionary<string, int> userconnecteds = new Dictionary<string, int>();
    }
}
