namespace GameDefine
{
    // Error ids of RecvLoopTaskFailMsg, in the order it handles them; it is sent only on failure, so from 1.
    public enum RECVLOOPTASKFAIL
    {
        RECVLOOPTASKFAIL_NOTIME = 1,
        RECVLOOPTASKFAIL_MAXCOUNT,
        RECVLOOPTASKFAIL_NOCONDI,
        RECVLOOPTASKFAIL_NOGOLD,
        RECVLOOPTASKFAIL_ONLYYELLOW,
    }
}
