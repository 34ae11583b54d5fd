public class GameDefine_Globe
{
    public enum NOTICE_TYPE
    {
        // Types above are not plain notices: RecvAfficheMsg handles 4, the instance-clear notice, apart.
        btTypeMax = 3,
    }

    public enum GOODSOP_RESULT
    {
        GOODSOP_RESULT_SUCCESS,
        GOODSOP_RESULT_NOT_ENOUGH_MONEY,
        GOODSOP_RESULT_NOT_ENOUGH_ORIGINALCOST,
    }
}
