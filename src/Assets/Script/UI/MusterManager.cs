/*
 * Singleton that shows the muster board and keeps the local player's stats for it in a MusterData.
 * InitData fills name, level, head image and current and maximum HP, MP and anger, while UpdateHP
 * refreshes only the current values and level. Both set m_IsChanged. ViewInfo sends a request to
 * view another player by GUID.
 */
using UnityEngine;

public class MusterManager : UIBase
{
    private static MusterManager m_Manager;
	
	private GameObject musterObj = null;
	
	public MusterData mmstData;
	
	public MusterBroad mbd;
	
	//------------------------------------------------------------------------------
    //                  1 public function
    //------------------------------------------------------------------------------

    //---------------------------------
    //  Get singleton
    public static MusterManager Get()
    {
        if ( m_Manager == null )
        {
            m_Manager = new MusterManager();
        }

        return m_Manager;
    }

    //------------------------------------
    //  Init
    public override void Init()
    {
        m_Name = "MusterManager";
        m_SrcName = "MusterBroad";
		
		mmstData = new MusterData();
    }

    // Show
    public override void Show(bool isShow)
    {
		m_isOpen = isShow;
		
        // The asset is requested on the first call even when that call is a hide, since this check
        // does not depend on isShow.
        if ( !m_is_SendLoad )
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (mbd != null)
        {
            mbd.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				// On each show the local player's buffs are redrawn and the board is reset.
				BufferBroad.Get().ShowBuffUI(GameMain.m_sGameMain.m_Me);
				mbd.Reset();
			}
        }
    }
	
	//	玩家血的显示、刷新
	public void UpdateHP(DataRole dr)
	{
		// Maximum values are not touched here, so they come only from InitData.
		mmstData.m_CurHP = dr.m_CurHp;
		mmstData.m_CurMP = dr.m_CurMp;
		mmstData.m_CurAnger = dr.m_CurAnger;
		mmstData.m_Level = dr.m_Level;
		
		mmstData.m_IsChanged = true;
	}
	
	//	初始化数据
	public void InitData(DataRole dr)
	{
		mmstData.textName = dr.m_Name;
		mmstData.m_Level = dr.m_Level;
		
		//	HP
		mmstData.m_CurHP = dr.m_CurHp;
		mmstData.m_MaxHP = dr.m_MaxHp;
		//	MP
		mmstData.m_CurMP = dr.m_CurMp;
		mmstData.m_MaxMP = dr.m_MaxMp;
		//	Anger
		mmstData.m_CurAnger = dr.m_CurAnger;
		mmstData.m_MaxAnger = dr.m_MaxAnger;
		
		mmstData.m_HeadImgID = dr.m_HeadImgID;
		
		mmstData.m_IsChanged = true;
	}
	
	//查看
	public void ViewInfo(long guid,byte isAthleticScene = 0)
	{
		SendSeeOtherMsg send = new SendSeeOtherMsg();
		send.m_guid = guid;
		// isAthleticScene defaults to 0 and is copied into the message unchanged.
		send.m_IsAthleticScene = isAthleticScene;
		send.Send();
	}
	
	//改名
	public void ChangeName()
	{
		// Does nothing while the board is not loaded.
		if(mbd != null)
			mbd.ChangeName();
	}
}
