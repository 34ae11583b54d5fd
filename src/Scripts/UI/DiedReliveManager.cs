/// <summary>
/// Drives the death-and-relive prompt. Show(bool, int) stores the die type and the killer's name.
/// For type 0 it opens a two-button vertical popup offering ReliveAtOnce or BackXiuLiangChang; for
/// any other type ShowOneButt opens a timed one-button popup whose countdown is m_CurReliveTime
/// divided by 1000, so 10000 gives 10. ReliveAtOnce sets m_Cost to 0 if item list 1 holds item
/// number 2200025 and to 1 otherwise, then asks for confirmation; Ok sends SendMeReliveMsg with
/// m_type 0, BackXiuLiangChang with m_type 1, both carrying m_Cost, and Cancel reopens the first
/// popup matching m_DieType. Every popup reuses the one m_dep and clears it first, so nothing set
/// for an earlier popup carries into the next.
/// </summary>
public class DiedReliveManager : UIBase
{
	public static DiedReliveManager m_Manager;
	public DiedBoard m_Broad;
	public int m_DieType = 0;
	public ETimer m_Timer = new ETimer();
	private int m_TimeSpan = 100;
	private byte m_Cost = 1;
	private Deploy m_dep = new Deploy();
	private string m_KillByWho = string.Empty;
	public int m_iDiedNum = 1;

	public static DiedReliveManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new DiedReliveManager();
			m_Manager.Init();
		}
		
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "DiedReliveManager";
		m_SrcName = "DiedBoard";
		new PriorityUI(this, PriorityType.PRIOR_DIERELIVE, WeightType.WEIGHT_ONE, false);
	}
	
	public override void Show(bool isShow)
	{
		PrioritySet(isShow);
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if (m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			ForbidOperate.Get().ForbidOtherOperate(m_Broad.gameObject, isShow);

			if (isShow)
			{
				m_Broad.Reset();
			}
		}
	}
	
	public override void Update()
	{

	}
	
	void TimeEndCallBack()
	{
	}
	
	public void Show(bool isShow, int DieType)
	{
		m_KillByWho = GameMain.m_sGameMain.m_Me.m_Data.m_sKilledByWho;
		m_DieType = DieType;
		if (DieType == 0)
		{
			m_dep.Clear();
			m_dep.m_bIsFoibidOtherOperate = true;
			m_dep.m_bIsNeedTime = false;
			m_dep.m_bIsShowNotNotice = false;
			m_dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_VERTICAL;
			
			m_dep.m_Function1 = ReliveAtOnce;
			m_dep.m_Function2 = BackXiuLiangChang;
			m_dep.m_iButtonWordCnt = 4;
			m_dep.m_sButText1 = GameUI.Get().GetDicText(10071);
			m_dep.m_sButText2 = GameUI.Get().GetDicText(10072);
			if (m_KillByWho != null && m_KillByWho != string.Empty)
			{
				m_dep.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(26029), m_KillByWho); ;
			}
			else
			{
				m_dep.m_sCenterNotice = GameUI.Get().GetDicText(10605);
			}
			m_dep.m_sTitle = GameUI.Get().GetDicText(10181);
			Popbox2Manager.Get().Show(m_dep);
		}
        else
		{
			m_TimeSpan = GameMain.m_sGameMain.m_CurReliveTime / 1000;
			ShowOneButt(true);
		}
	}
	
	public void ShowOneButt(bool isShow)
	{
		m_KillByWho = GameMain.m_sGameMain.m_Me.m_Data.m_sKilledByWho;
		m_dep.Clear();
		m_dep.m_bIsFoibidOtherOperate = true;
		m_dep.m_bIsNeedTime = true;
		m_dep.m_bIsShowNotNotice = false;
		
		m_dep.m_Function1 = ReliveAtOnce;
		m_dep.m_iButtonWordCnt = 4;
		m_dep.m_iTimeSpan = m_TimeSpan;
		m_dep.m_sButText1 = GameUI.Get().GetDicText(26030);
		m_dep.m_sTimeOtheText = string.Format(GameUI.Get().GetDicText(26030), m_KillByWho);
		Popbox1Manager.Get().Show(m_dep);
	}

	void ReliveAtOnce(bool ss)
	{
		bool bsetflag = false;
		m_Cost = 1;
		for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_ItemList[1].Count; i++)
		{
			if ((GameMain.m_sGameMain.m_Me.m_ItemList[1][i] as Item).attribute_normal.itemNumber == 2200025)
			{
				bsetflag = true;
				m_Cost = 0;
				break;
			}
		}
		m_dep.Clear();
		m_dep.m_bIsFoibidOtherOperate = true;
		m_dep.m_bIsNeedTime = false;
		m_dep.m_bIsShowNotNotice = false;
		m_dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		m_dep.m_Function1 = Cancel;
		m_dep.m_Function2 = Ok;
		m_dep.m_iButtonWordCnt = 2;
		m_dep.m_sButText1 = GameUI.Get().GetDicText(25016);
		m_dep.m_sButText2 = GameUI.Get().GetDicText(25017);
		string sText = bsetflag ? GameUI.Get().GetDicText(26032) : GameUI.Get().GetDicText(26033);
		m_dep.m_sLeftNotice = sText;
		Popbox2Manager.Get().Show(m_dep);
	}
	
	void BackXiuLiangChang(bool s)
	{
		new SendMeReliveMsg() { m_type = 1, m_Cost = m_Cost }.Send();
	}

	void Ok(bool ss)
	{
		SendMeReliveMsg sendmsg = new SendMeReliveMsg();
		sendmsg.m_type = 0;
		sendmsg.m_Cost = m_Cost;
		sendmsg.Send();
	}

	void Cancel(bool s)
	{
		if (m_DieType == 0)
		{
			Show(true, m_DieType);
		}
		else
		{
			ShowOneButt(true);
		}
	}
}
