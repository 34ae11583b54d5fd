/*
 * Lets the player choose how the offline rest reward is paid. Awake registers with RestTipManager,
 * reads four rate values from the globalconf table and shows the window. ShowScene computes each
 * option's gain and cost from the manager's m_sourceNum, fills the labels and marks the current
 * choice. DealSelect changes the choice, and DealSure checks the cost against the player's balance
 * before sending the choice message.
 */
using UnityEngine;

public class RestTipBroad : MonoBehaviour
{	
	public UILabel[] m_LabelTip;
	public UISprite[] m_SelectSprite;
	
	public ZazenAwardType m_RewardType;
	
	private float m_offlineyuanqi1cost;
	private float m_offlineyuanqi1got;
	private float m_offlineyuanqi2cost;
	private float m_offlineyuanqi2got;
	/// <summary>
	/// Costs of the two paid options. Only ShowTipLabel sets them, so they are zero until ShowScene
	/// has run.
	/// </summary>
	private int yuanbao1;
	private int yuanbao2;
	
	private void Awake()
	{
		RestTipManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(RestTipManager.Get());
		SetFont();
		GameUI.Get().SetPublicBg(this.transform.FindChild("BgPanel/PublicBgPanel"));
		Table table = TableManager.Get().GetTableFrom("globalconf");
		m_offlineyuanqi1cost = float.Parse(table.GetIniData("offlineyuanqi1cost","Value"));
		m_offlineyuanqi1got = float.Parse(table.GetIniData("offlineyuanqi1got","Value"));
		m_offlineyuanqi2cost = float.Parse(table.GetIniData("offlineyuanqi2cost","Value"));
		m_offlineyuanqi2got = float.Parse(table.GetIniData("offlineyuanqi2got","Value"));
		RestTipManager.Get().Show(true);
	}
	
	public void ShowScene()
	{
		ShowTipLabel();
		SetSelectSprite();
	}

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
	
	void DealSelect(int param)
	{
		m_RewardType = (ZazenAwardType) param;
		SetSelectSprite();
	}
	
	void DealCloseButton()
	{
		RestTipManager.Get().Show(false);
	}
	
	void DealSure()
	{
		// The no-cost choice only closes the window and sends nothing. A paid choice stops with a
		// shortage notice when the balance is below its cost. Any other value falls through and
		// sends.
		switch(m_RewardType)
		{
			case ZazenAwardType.ZAZENAWARDTYPE_NOEXPEND:
				DealCloseButton();
				return;
			case ZazenAwardType.ZAZENAWARDTYPE_LOWEXPEND:
				if(GameMain.m_sGameMain.m_Me.GetYuanBao() - yuanbao1 < 0)
				{
					ScreenFlowWordMgr.Get().YuanBaoBuZu();
					return;
				}				
				break;
			case ZazenAwardType.ZAZENAWARDTYPE_HIGHEXPEND:
				if(GameMain.m_sGameMain.m_Me.GetYuanBao() - yuanbao2 < 0)
				{
					ScreenFlowWordMgr.Get().YuanBaoBuZu();
					return;
				}
				break;
		}
		
		SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg choose = new SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg();
		choose.Send();
	}

	private void SetSelectSprite()
	{
		for(int i = 0; i < m_SelectSprite.Length; i++)
		{
			UISprite sprite = m_SelectSprite[i];
			// Only the sprite whose index equals the chosen enum value is enabled; a value outside
			// the array enables none.
			if(i == (int)m_RewardType)
			{
				sprite.enabled = true;
			}
			else
			{
				sprite.enabled = false;
			}
		}
	}
	
	private void ShowTipLabel()
	{
		// Each gain is m_sourceNum times its rate, and each cost is the gain times the cost rate
		// over 1000; both are truncated and then raised to at least 1. Source 200, rate 1.5 and
		// cost rate 20 give 300 gained for 6. A cost rate of 2 gives 0.6, which becomes 1.
		int okaiqi = Mathf.Max(1,(int)(RestTipManager.Get().m_sourceNum * m_offlineyuanqi1got));
		yuanbao1  = Mathf.Max(1,(int)(okaiqi*m_offlineyuanqi1cost/1000));
		int oldKaiqi = Mathf.Max(1,(int)(RestTipManager.Get().m_sourceNum * m_offlineyuanqi2got));
		yuanbao2 = Mathf.Max(1,(int)(oldKaiqi*m_offlineyuanqi2cost/1000));
        string cgreen = "[00EA00]";
        string cred = "[ff0000]";
        string cwhite = "[ffffff]";
		// m_LabelTip needs at least four labels: index 3 holds the header, index 0 a fixed text,
		// and indices 1 and 2 the two paid options.
		m_LabelTip[3].text = string.Format(GameUI.Get().GetDicText(10043),cwhite, cgreen,RestTipManager.Get().m_sourceNum.ToString());
		m_LabelTip[0].text = GameUI.Get().GetDicText(10044);
		m_LabelTip[1].text = string.Format(GameUI.Get().GetDicText(10045),cgreen,yuanbao1,cred, cwhite, okaiqi);
		m_LabelTip[2].text = string.Format(GameUI.Get().GetDicText(10045),cgreen,yuanbao2,cred, cwhite, oldKaiqi);
	}
}
