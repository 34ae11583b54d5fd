/*
 * Singleton for the item intensify board. Get creates the instance without calling Init, and
 * Show(bool) loads the board asset once. The no-argument Show toggles the board from its current
 * active state and clears m_bIsFollowDealOpen.
 */
using UnityEngine;


public class ItemIntensifyManager : UIBase 
{
	private static ItemIntensifyManager m_Manager;
	public ItemIntensifyBroad mbd;
    GameObject intenObj;
    /// <summary>
    /// 是否执行活动的相关网络请求
    /// </summary>
    public bool m_bIsFollowDealOpen;
	public static ItemIntensifyManager Get()
	{
		if(m_Manager == null){
			m_Manager = new ItemIntensifyManager();
		}
		return m_Manager;
	}
	public override void Init()
	{
        m_Name = "ItemIntensifyManager";
		m_SrcName = "ItemIntensifyBroad";

        PriorityUI priority = new PriorityUI(this, PriorityType.PRIOR_EQUIP, WeightType.WEIGHT_ONE, true);
	}
	
	public override void Show(bool isShow)
	{
        PrioritySet(isShow);
		if(!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if(mbd != null){
			// Both showing and hiding go through the board's exit(). The only exception is a hide
			// request for a board that is already inactive, which does nothing.
			if(isShow || mbd.gameObject.active){
				mbd.exit();
			}
		}
	}
    /// <summary>
    ///  有参数的不跟随活动开启
    /// </summary>
    public override void Show()
    {
        // Before the board exists, the call only asks for a show, and m_bIsFollowDealOpen is left
        // unchanged.
        if (mbd == null)
        {
            Show(true);
            return;
        }
        m_bIsFollowDealOpen = false;
        bool ca = mbd.gameObject.active;
        Show(!ca);
    }
}
