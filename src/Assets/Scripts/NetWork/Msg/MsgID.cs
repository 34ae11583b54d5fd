// Constants, not an enum: the NetWork/Msg messages assign them to the short m_ID without a cast.
// A reply takes the id after its request's (SendSeeOtherBuffListMsg 799 -> MSG_SEEOTHERBUFFLIST 800).
public class MsgID
{
    // NPC messages, beside NPCRunMsg 58 and NPCToPosMsg 60.
    public const short RECV_NPC_STAND = 59;
    public const short RECV_NPC_TURN = 61;
    public const short RECV_NPC_STOP_ATTACK = 63;
    public const short RECV_NPC_LIFE = 65;
    public const short RECV_NPC_STATE = 66;
    public const short RECV_NPC_SYNCCHOOSE = 68;
    // Player (SPC) messages: between die 82 and caiji 84; after life 94, mana 95, rage 96.
    public const short MSG_SPCCLIENTRELIVE = 83;
    public const short MSG_SPCCURVIM = 97;
    // After the skill slot messages 696-700.
    public const short MSG_CSCHANGESHORTCUT = 701;
    // Before SendUpArmMsg 744 / SendUpSciencesMsg 746.
    public const short RECV_PARTNER_RAGE = 741;
    public const short RECV_PARTNER_OPENCNT = 742;
    public const short MSG_SCIENCE_OPENCOUNTCHG = 743;
    // Between RecvBuyGoodsMsg 768 and RecvBuybackGoodsMsg 770.
    public const short MSG_SALE_GOODS = 769;
    // Before SendJoinBarracksMsg 773.
    public const short RECV_OPENBARRACKS = 772;
    public const short MSG_SEEOTHERBUFFLIST = 800;
    public const short MSG_SHOP_GOODSNUM = 815;
    public const short MSG_SHOP_LIMITNUMLIST = 822;
    public const short MSG_SHOP_PERLIMITNUM = 826;
    public const short MSG_SHAREITEM_RECV = 839;
    // Among the partner messages 874-885.
    public const short RECV_PARTNER_DELETE = 876;
    public const short RECV_PARTNER_ACTIVEEQUIP = 881;
    public const short RECV_PARTNER_CHANGESOUL = 882;
    public const short RECV_PARTNER_ROLEYUAN = 886;
    public const short MSG_SEEING_OTHER_RECV = 895;
    public const short MSG_GET_OTHER_DETIAL = 897;
    // Among the live challenge's 918-931.
    public const short RECV_NEW_TIAOZHAN = 920;
    // Before SendNM_SYS_RANKGETAWARDMsg 954.
    public const short MSG_SYS_PARTNERRANKING = 951;
    public const short MSG_SYS_POWERRANKING = 952;
    public const short MSG_SYS_WEALTHRANKING = 953;
    public const short MSG_SKY_ENTER_RESULT = 1003;
    public const short MSG_SKY_EXCHANGEITEM_RESULT = 1005;
    public const short MSG_SKY_ENTER_TIME = 1007;
    // Before SendAcceptSkyTaskMsg 1025.
    public const short MSG_SKY_TASKCOUNT = 1024;
    // No request: a free id.
    public const short RECV_NEWCOMER_GUIDE = 1082;
    // Beside SendNewWanFaFlagMsg 1123.
    public const short RECV_NEW_WANFA_FLAG = 1122;
    // Before RecvTenWishRemainTimeMsg 1185.
    public const short MSG_SINGLGWISH = 1184;
}
