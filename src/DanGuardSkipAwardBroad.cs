/*
 * Board for the skipped-level award. Start registers it with DanGuardSkipAwardManager, sets its
 * background, caches the tip label and shows it. ShowScene clears everything, then fills each
 * label and item panel from the manager's award arrays by index and picks one of two tip texts.
 * Closing hides it, sends a SendRecvDanSkipLevelMsg and hides the GodRegionManager view.
 */
using UnityEngine;

public class DanGuardSkipAwardBroad : MonoBehaviour 
{
	public UILabel[] m_TipLabel;
	private	UILabel m_Tip;
	public BagItemBroad[] m_ItemPanels;
	
	void Start()
	{
		DanGuardSkipAwardManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(DanGuardSkipAwardManager.Get());
		
		GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
		
		m_Tip = transform.FindChild("TipLabel").GetComponent<UILabel>();
		SetFont();
		
		DanGuardSkipAwardManager.Get().Show(true);
	}
	
	public void ShowScene()
	{
		Clear();
		for (int i=0; i<m_TipLabel.Length; i++)
		{
			// Index i of m_Award feeds label i, so the manager's arrays must be at least as long
			// as m_TipLabel and m_ItemPanels.
			m_TipLabel[i].text = DanGuardSkipAwardManager.Get().m_Award[i].ToString();
		}
		for (int i=0; i<m_ItemPanels.Length; i++)
		{
			m_ItemPanels[i].Refresh(DanGuardSkipAwardManager.Get().m_AwardItem[i]);
		}
		
		// The first tip text is used only when the player's guard count equals the supply maximum;
		// any other count gets the second.
		if(GameMain.m_sGameMain.m_Me.m_Data.m_danGuardTimes == DanGuardData.m_DanSupplyMax)
		{
			m_Tip.text = string.Format(GameUI.Get().GetDicText(12572),DanGuardSkipAwardManager.Get().m_danGuardSkipLevel);
		}
		else
		{
			m_Tip.text = string.Format(GameUI.Get().GetDicText(12573),DanGuardSkipAwardManager.Get().m_danGuardSkipLevel);
		}
		
	}
	
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}
	
	void DealCloseButton()
	{
		DanGuardSkipAwardManager.Get().Show(false);
		
	    SendRecvDanSkipLevelMsg sendMsg = new SendRecvDanSkipLevelMsg();
    	sendMsg.Send();

		GodRegionManager.Get().Show(false);
	}
	void Clear()
	{
		for (int i=0; i<m_TipLabel.Length; i++)
		{
			m_TipLabel[i].text = string.Empty;
		}
		for (int i=0; i<m_ItemPanels.Length; i++)
		{
			m_ItemPanels[i].clear();
		}
	}
	
}
