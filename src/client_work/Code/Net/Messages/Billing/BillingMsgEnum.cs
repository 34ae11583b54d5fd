// Billing messages by the _msg_id each one writes; the billing server echoes it in its reply.
public enum BillingMsgEnum
{
    NM_CONNECT_BILLING = 1,
    NM_LOGIN = 2,
    NM_REGISTER = 6,
    NM_SERVER_LIST = 19,
    NM_CHACK_DEVICE_BILLING = 241,
    NM_CHACK_SERVER_ID = 245,
    NM_BL_LOGIN_WITHOUT_ACCOUNT = 300,
    NM_PUSH_NOTIFICATION = 500,
}
