using System.Configuration;
using Npgsql;
using ServerTestModel;

namespace ServerTestBLL
{
    public class UserInfoBLL
    {
        /// <summary>
        /// 按登录名查找用户,没有则返回null (表结构见 UserInfo.sql)
        /// </summary>
        public static UserInfo GetUserByLoginID(string loginId)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ServerTest"].ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT loginid, loginpwd, email FROM userinfo WHERE loginid = @id", conn))
            {
                cmd.Parameters.AddWithValue("id", loginId);
                conn.Open();
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return null;
                    }
                    return new UserInfo { LoginId = reader.GetString(0), LoginPwd = reader.GetString(1), Email = reader.GetString(2) };
                }
            }
        }
    }
}
