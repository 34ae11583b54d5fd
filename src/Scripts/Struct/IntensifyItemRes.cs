/// <summary>
/// Result codes for strengthening an item: 0 is success and 1 to 6 are reasons it fails;
/// INTENSIFYITEM_MAX equals 7, one past the last code.
/// </summary>
public enum IntensifyItemRes
{
    INTENSIFYITEM_SUCCESS = 0,          // 强化成功
    INTENSIFYITEM_NOTENOUGHGOLD,        // 用户的金币不够强化的
    INTENSIFYITEM_NOTENOUGHMALLMONEY,   // 用户的钻石不够强化的
    INTENSIFYITEM_ITEMERR,              // 位置不正确
    INTENSIFYITEM_NOTEQUIP,             // 本身数值错误
    INTENSIFYITEM_MAXLV,                // 已达到最大强化武器等级
	INTENSIFYITEM_INBATTLEGROUND,       // 在战场中无法强化
	INTENSIFYITEM_MAX,
};
