using UnityEngine;

//定义物品类
public enum ItemType
{
	//储存一般物件
	TYPE_NOMAL = 0,
};
