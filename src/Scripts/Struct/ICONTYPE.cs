public enum ICONTYPE
{
    ICON_ITEM = 0,      //物品
    /// <summary>
    /// Implicit numbering: ICON_PARTNER is 1 and ICON_EQUIP is 2.
    /// </summary>
    ICON_PARTNER,       //伙伴
    ICON_EQUIP,         //装备
};
