// 0 is success (RecvSeeOtherDetailMsg).
public enum EGoodsErrorCode
{
    ERROR_CANTSELL = 1,
}
