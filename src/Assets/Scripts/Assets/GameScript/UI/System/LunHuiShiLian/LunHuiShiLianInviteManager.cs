/*
 * Queues incoming invites in the LunHuiShiLianData it shares with LunHuiShiLianManager, and opens
 * one invite at a time for the player to accept.
 */
using UnityEngine;

public class LunHuiShiLianInviteManager : UIBase
{
	public LunHuiShiLianInviteBoard m_Board;

	public LunHuiShiLianData m_Data;

	private static LunHuiShiLianInviteManager m_Manager;

	public static LunHuiShiLianInviteManager Get()
	{
		if (LunHuiShiLianInviteManager.m_Manager == null)
		{
			LunHuiShiLianInviteManager.m_Manager = new LunHuiShiLianInviteManager();
			LunHuiShiLianInviteManager.m_Manager.Init();
		}
		return LunHuiShiLianInviteManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "LunHuiShiLianInviteManager";
		base.m_SrcName = "LunHuiShiLianInviteBoard";
		this.m_Data = LunHuiShiLianManager.Get().m_Data;
	}

	public override void Show(bool isShow)
	{
		base.m_isOpen = isShow;
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(base.m_SrcName);
		}
		if (this.m_Board != null)
		{
			this.m_Board.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				this.m_Board.InitUI();
			}
		}
	}

	public void NewInviteInfo(LHSLInviteInfo info)
	{
		// Keeps at most two invites; a third arrival drops the oldest, at index 0, before
		// appending.
		if (this.m_Data.m_InviteList.Count >= 2)
		{
			this.m_Data.m_InviteList.RemoveAt(0);
		}
		this.m_Data.m_InviteList.Add(info);
		MainManager.Get().SetLunButs();
	}

	public void ShowInvite(int index)
	{
		// An out-of-range index is ignored. The chosen invite leaves the queue and becomes
		// m_curInviteInfo.
		if (this.m_Data.m_InviteList.Count > index)
		{
			this.m_Data.m_curInviteInfo = this.m_Data.m_InviteList[index];
			this.m_Data.m_InviteList.RemoveAt(index);
			this.Show(true);
		}
	}

	public void AcceptInvite()
	{
		if (this.m_Data.m_curInviteInfo != null)
		{
			// While DownloadComplete is 0 or unset, the download board opens instead; the invite
			// stays current and this panel stays open.
			if (PlayerPrefs.GetInt("DownloadComplete", 0) == 0)
			{
				DownloadGameLevelDataBoardManager.Get().setType(DownloadGameLevelDataBoardManager.EShowType.InGame);
				DownloadGameLevelDataBoardManager.Get().Show(true);
			}
			else
			{
				SendLHSLAcceptInviteMsg sendLHSLAcceptInviteMsg = new SendLHSLAcceptInviteMsg();
				sendLHSLAcceptInviteMsg.iTeamWorkMapId = this.m_Data.m_curInviteInfo.iTeamWorkMapId;
				sendLHSLAcceptInviteMsg.strInviterName = this.m_Data.m_curInviteInfo.strInviterName;
				sendLHSLAcceptInviteMsg.Send();
				this.Show(false);
			}
		}
	}
}
