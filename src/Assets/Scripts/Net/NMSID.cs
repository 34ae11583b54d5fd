// A reply takes the id after its request's (SendNM_USE_ITEM 183 -> NM_USE_ITEMRES 184).
public enum NMSID
{
    // NPC messages, beside NPCRunMsg 58 and NPCToPosMsg 60.
    NM_NPC_ATTACK = 62,
    NM_NPC_DIE = 64,
    NM_NPC_DELETE = 67,
    // Player (SPC) messages, after life 94, mana 95, rage 96.
    NM_SPC_STATE = 98,
    NM_SPC_YUANCOUNT = 101,
    NM_SPC_REFRESHITEMRES = 118,
    NM_USE_ITEMRES = 184,
    // Before the wish pool's 712-719.
    NM_UPDATE_WISHGRID = 711,
    // After the ride's 850-853.
    NM_UPDATE_RIDE = 854,
    NM_SYS_RANKGETAWARDRES = 955,
    NM_SPC_SIGN_IN_RES = 963,
    // Before RecvAthleticRemainTime 1017.
    NM_SYS_OFFLINE_BATTLERANK = 1016,
    NM_SYS_OFFLINE_BATTLERANK_REFRESHRES = 1019,
    NM_SYS_OFFLINE_BATTLERANK_YUANQI = 1021,
    NM_SYS_OFFLINE_BATTLERANK_GETYUANQIRES = 1023,
    // The push before SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg 1034, the choice's reply after it.
    NM_SPC_ZAZENOFFLINEAWARD = 1033,
    NM_SPC_ZAZENOFFLINEAWARDRES = 1035,
    // After SeRecvNM_HELL_RANKING_INFO_ALLMsg 1133.
    NM_UPDATE_HELL_RANKING = 1134,
}
