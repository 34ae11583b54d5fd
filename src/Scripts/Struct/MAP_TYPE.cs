// 地图类型
public enum MAP_TYPE
{
	NULL						= 0,
	CHANGANJINGDI				= 1,	// 长安布局
	WUXINGSHAN					= 2,	// 五行山
	DONGSHENGSHENZHOU			= 3,	// 东胜神州
	HEIFENGLING					= 4,	// 黑风岭
	HUANGFENGLING				= 5,	// 黄风岭
	HEISONGLIN					= 6,	// 黑松林
	PINGDINGSHAN				= 7,	// 平顶山
	PUTUOXIANJING				= 8,	// 普陀仙境
	/// <summary>
	/// MAX is 9, one past the last map value.
	/// </summary>
	MAX,
}
