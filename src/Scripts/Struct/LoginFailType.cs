//---------------------登录失败原因------------------
public enum LoginFailType {
    /// <summary>
    /// No explicit values: the first member is 0, so a default means account missing.
    /// </summary>
    LOGINFAIL_ACCOUNT_INEXISTENT,  //账户不存在
    LOGINFAIL_PASSWORD_ERROR,      //密码错误
    LOGINFAIL_CONNECT_ERROR,       //连接失败
    LOGINFAIL_ACCOUNT_ILLEGAL,      //账户信息非法
    LOGINFAIL_SERVER_FULL,          //服务器列表满
    LOGINFAIL_QUEUE,                //服务器已满,位于队列中（在一定时间内没有响应，会进行超时性断线）
	LOGINFAIL_UNUSUAL,              //异常情况
};
