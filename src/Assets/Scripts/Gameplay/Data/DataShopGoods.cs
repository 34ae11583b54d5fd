//商城栏中的商品
public class DataShopGoods
{
	//道具定义	
	public int m_iGoodsId;
	/// <summary>
	/// The string fields start as string.Empty, so a new entry never has a null text field.
	/// </summary>
	public string m_sName = string.Empty;
	public int m_iShopTagType1;
	public int m_iShopTagType2;
	public int m_iShopTagType3;
	public string m_sIconName = string.Empty;

	public int m_iNeedVipLv;

	public int m_iPrice;
	public int m_iDisPrice;
	public int m_iPriceAdd;				//益价格加成
	public string m_sTime = string.Empty;
	/// <summary>
	/// m_Index and m_iGoodsType start at 1, so an unset entry reads as index 1 and type 1.
	/// </summary>
	public int m_Index = 1;
	public int m_iGoodsType = 1;

	//总限购数
	public int m_ServerLimit;
	public int m_iMaxServerLimit;

	//足页限购数
	public int m_iEachLimit;
	public int m_iMaxEachLimit;

	public byte m_buyOnce;
	public int m_ibuyCD;
	public float m_lastTime;
	public bool m_bIsLastCDBuy;
	public float m_fcd;
}
