-- 用户账户表 (ServerTestBLL.UserInfoBLL)
CREATE TABLE IF NOT EXISTS userinfo (
    loginid  varchar(50)  PRIMARY KEY,
    loginpwd varchar(50)  NOT NULL,
    email    varchar(100) NOT NULL
);
