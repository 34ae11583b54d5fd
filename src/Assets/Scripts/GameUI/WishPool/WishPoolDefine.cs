namespace Games.GlobalDefine
{
    // WishPoolManager.ShowScene 的 showType，观音 NPC 以 2 打开上香界面
    public enum WISH_POOL_TYPE
    {
        WISH_POOL_SHOW_HUOBANPOOL = 0,
        WISH_POOL_SHOW_GLODWISHPOOL,
        WISH_POOL_SHOW_ADVWISHPOOL,
    }

    // 上香类型：个位为类型(0 观音，1 如来)，十位为次数
    public enum GLOD_WISH_TYPE
    {
        SINGLE_GUANYIN = 0,
        SINGLE_RULAI = 1,
        DADIAN_GUANYIN = 10,
        DADIAN_RULAI = 11,
    }

    public enum WISH_HAND_ITEM_ID
    {
        WISH_HAND_ITEM_ID_GUANYIN = 2200040,    // 观音香
    }

    // WishPartnerInfo.type: 0 为数量物品，1 为伙伴
    public enum GENERAL_DROP_TYPE
    {
        GENERAL_DROP = 1,
    }
}
