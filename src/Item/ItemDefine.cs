// 装备属性条目，存放在 eITEMATTRIBUTE_EQU.attrList 中
public struct subAttr
{
	public int attr_type;		// arrt
	public float baseValue;
	public float growValue;		// 每强化一级的成长
}

public enum jewelrArrt
{
	/// <summary>
	/// The values run from 0 in declaration order, so adding or moving a name renumbers every one
	/// after it.
	/// </summary>
	baoji,
	chaizhao,
	fali,
	gedang,
	miaosha,
	pofang,
	shengming,
	zhaojia,
	shanghai,
	shoushanghai,
}

// ObjMe.m_ItemList 的下标为 eBroadType - 1
public enum eITEM_LIST
{
	/// <summary>
	/// Both values follow eBroadType, so changing that enum moves these list indexes with it.
	/// </summary>
	ITEM_WEAR = (int)eBroadType.WHERE_EQUIP - 1,
	ITEM_BAG = (int)eBroadType.WHERE_CARRY - 1,
}

// 炼丹炉、BOSS塔的物品由丹炉格子(RecvNM_RECV_DANFURNACE_GRID)、BOSS列表(RecvNM_MH_RECV_BOSSLIST)消息放进 13、14 号列表
public enum eCONTAINER_TYPE
{
	eCONTAINER_TYPE_BAGUALU = 13,
	eCONTAINER_TYPE_BOSSTOWER = 14,
	eCONTAINER_TYPE_XUYUANCHI = 15,
}

public enum ItemFromType
{
	/// <summary>
	/// This has the same value as ITEM_BAG.
	/// </summary>
	EQUIP_FLAG = (int)eBroadType.WHERE_CARRY - 1,	// 法宝升阶、合成符所在的随身包裹
}

// ItemFaBaoShow.m_isNew
public enum NEWFABAO
{
	NOTNEW = 0,
	ISNEW = 200,
}
