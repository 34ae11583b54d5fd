/*
 * Handles reviving a partner inside the team instance. Revivals are capped by Teamworkrelivetime
 * from globalconf, and each cost comes from the diedrelive table row for the next attempt number.
 * There are two revival types with different costs and operation codes.
 */
using System;
using UnityEngine;

public class LunHuiShiLianReliveManager : UIBase
{
	public LunHuiShiLianReliveBoard m_Board;

	public LunHuiShiLianData m_Data;

	private static LunHuiShiLianReliveManager m_Manager;

	private Table m_diedreliveTable;

	public static LunHuiShiLianReliveManager Get()
	{
		if (LunHuiShiLianReliveManager.m_Manager == null)
		{
			LunHuiShiLianReliveManager.m_Manager = new LunHuiShiLianReliveManager();
			LunHuiShiLianReliveManager.m_Manager.Init();
		}
		return LunHuiShiLianReliveManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "LunHuiShiLianReliveManager";
		base.m_SrcName = "LunHuiShiLianReliveBoard";
		this.m_Data = LunHuiShiLianManager.Get().m_Data;
		this.m_diedreliveTable = TableManager.Get().GetTableFrom("diedrelive");
		this.m_Data.m_maxReliveTimes = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("Teamworkrelivetime", "Value"));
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
				this.m_Board.SetUIInfo();
			}
		}
	}

	public void Show(bool isShow, int partnerid)
	{
		// At the cap the board is not opened, e.g. maximum 3 with 3 used shows message 10237. The
		// isShow argument is ignored, because the board is always shown.
		if (this.m_Data.m_reliveTimes >= this.m_Data.m_maxReliveTimes)
		{
			ScreenFlowWordMgr.Get().Add(10237);
			return;
		}
		this.m_Data.m_relivePartnerId = partnerid;
		this.Show(true);
	}

	public void ReliveJudge()
	{
		// LOW uses the normal cost and operation type 0; any other type uses the advanced cost and
		// operation type 1.
		if (this.m_Data.m_curReliveType == RelivePartnerType.LOW)
		{
			if (GameMain.m_sGameMain.m_Me.GetYuanBao() < this.ReliveCostMoney(true))
			{
				ScreenFlowWordMgr.Get().YuanBaoBuZu();
			}
			else
			{
				SendLHSLRelivePartnerMsg sendLHSLRelivePartnerMsg = new SendLHSLRelivePartnerMsg();
				sendLHSLRelivePartnerMsg.iRoleId = GameMain.m_sGameMain.m_Me.GetGUID();
				sendLHSLRelivePartnerMsg.iPartnerId = this.m_Data.m_relivePartnerId;
				sendLHSLRelivePartnerMsg.iOperateType = 0;
				sendLHSLRelivePartnerMsg.Send();
			}
		}
		else if (GameMain.m_sGameMain.m_Me.GetYuanBao() < this.ReliveCostMoney(false))
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
		else
		{
			SendLHSLRelivePartnerMsg sendLHSLRelivePartnerMsg2 = new SendLHSLRelivePartnerMsg();
			sendLHSLRelivePartnerMsg2.iRoleId = GameMain.m_sGameMain.m_Me.GetGUID();
			sendLHSLRelivePartnerMsg2.iPartnerId = this.m_Data.m_relivePartnerId;
			sendLHSLRelivePartnerMsg2.iOperateType = 1;
			sendLHSLRelivePartnerMsg2.Send();
		}
		// The board closes after either outcome, including when yuanbao is insufficient.
		this.Show(false);
	}

	public int ReliveCostMoney(bool normal)
	{
		int result = 0;
		if (normal)
		{
			// Row key is revivals used plus one, e.g. after one revival it reads row "2".
			// Get().m_Data is the same shared object as this.m_Data, and nothing here increments
			// m_reliveTimes.
			result = Convert.ToInt32(this.m_diedreliveTable.GetIniData((Get().m_Data.m_reliveTimes + 1).ToString(), "teampartnerneedGold"));
		}
		else
		{
			result = Convert.ToInt32(this.m_diedreliveTable.GetIniData((Get().m_Data.m_reliveTimes + 1).ToString(), "advancerelivecost"));
		}
		return result;
	}
}
