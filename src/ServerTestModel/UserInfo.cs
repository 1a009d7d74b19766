namespace ServerTestModel
{
    public class UserInfo
    {
        public string LoginId { get; set; }

        public string LoginPwd { get; set; }

        public string Email { get; set; }
    }
}
