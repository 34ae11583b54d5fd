// Only failures reach RecvHellJoinHuoDongMsg's checks; 0 is success.
public enum HellJiShaErrorType
{
    BP_ITERROR_NOENOUPH_GOLD = 1,
    JI_SHA_ERROR_NOT_IN_TEAM,
    JI_SHA_ERROR_ID_NOT_MATCH,
    JI_SHA_ERROR_ON_OTHERS_TEAM,
}
