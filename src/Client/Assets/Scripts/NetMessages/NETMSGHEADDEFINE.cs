// A reply takes the id after its request's (SendNM_QUERY_USER_SORT_BAG 44 -> RECV_USER_SORT_BAG 45).
public enum NETMSGHEADDEFINE
{
    RECV_USER_SORT_BAG = 45,
    RECV_USER_ADD_BAG = 46,
    // Player (SPC) messages, after life 94, mana 95, rage 96.
    SPC_GOLD = 99,
    SPC_CHANGE = 100,
    SPC_INTENSIFYITEMRES = 114,
    SPC_INLAYITEMRES = 116,
    RECV_WISHLIST = 713,
    RECV_WISHGRID = 715,
    RECV_WISHREWARD = 719,
    RECV_USABLE_DANGRID = 723,
    REGISTER_SUCCESS = 866,
    REV_WISH_PARTNER = 889,
    REFINE_EQUIP_RES = 892,
    // Before the mail's 912-916.
    SEND_MAIL = 909,
    SPC_BREAKTHROUGHRES = 981,
    // Between the breakthrough (980) and the training (983) replies.
    SPC_CHANGEPOTENTIAL = 982,
    SPC_NEWTRAINTRYRES = 984,
    SPC_NEWTRAINSAVERES = 986,
}
