using System.Configuration;

namespace TEMPerHUM
{
    public class Language
    {
        // 邮件服务器和发件账户,见程序的配置文件
        public static string lbEmailSmtp = ConfigurationManager.AppSettings["EmailSmtp"];
        public static string lbEmailEmail = ConfigurationManager.AppSettings["EmailEmail"];
        public static string lbEmailPassword = ConfigurationManager.AppSettings["EmailPassword"];

        public static string dnLostPassSubVi = "TEMPer - Mật khẩu của bạn";
        public static string dnLostPassSubEn = "TEMPer - Your password";

        public static string dnLostPassMsgVi1 = "Xin chào,<br/>Tài khoản: ";
        public static string dnLostPassMsgVi2 = "<br/>Mật khẩu: ";
        public static string dnLostPassMsgVi3 = "<br/><br/>Vui lòng đổi mật khẩu sau khi đăng nhập.";
        public static string dnLostPassMsgVi4 = "<br/>Đây là thư tự động, xin đừng trả lời.";
        public static string dnLostPassMsgVi5 = "<br/>TEMPer";
        public static string dnLostPassMsgEn1 = "Hello,<br/>Account: ";
        public static string dnLostPassMsgEn2 = "<br/>Password: ";
        public static string dnLostPassMsgEn3 = "<br/><br/>Please change your password after you log in.";
        public static string dnLostPassMsgEn4 = "<br/>This mail was sent automatically, please do not reply.";
        public static string dnLostPassMsgEn5 = "<br/>TEMPer";

        public static string dnSendSuccessPassVi = "Mật khẩu đã được gửi tới email của bạn.";
        public static string dnSendSuccessPassEn = "Your password has been sent to your e-mail.";
        public static string dnSendFailPassVi = "Gửi email thất bại.";
        public static string dnSendFailPassEn = "The e-mail could not be sent.";
    }
}
