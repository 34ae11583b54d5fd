/*
 * Drives a breakthrough screen that feeds soul copies into a destination, which is either the
 * player (id -1) or an owned general. Show(int) fills m_btData with the destination's level,
 * points and PinJie. ChooseSrcGeneral checks a picked soul, possibly through a confirmation popup,
 * and then AffirmChoose and BreakThrough queue it in m_SrcSoulList and add its eatenValue2 to
 * tempBreakThroughPoint. SendSaveBreakThrough sends the queued list and clears m_btData.
 * CheckSoulState and CheckSoulCount give the board each soul's state and its remaining copies.
 */
using System;
using UnityEngine;

public class BreakThroughManager : UIBase
{
	public BreakThroughManager()
	{
	}

	/// <summary>
	/// Lazily creates the shared instance; Init is a separate call, and it is Init that builds
	/// m_btData and caches the general_main table.
	/// </summary>
	public static BreakThroughManager Get()
	{
		if (BreakThroughManager.m_Manager == null)
		{
			BreakThroughManager.m_Manager = new BreakThroughManager();
		}
		return BreakThroughManager.m_Manager;
	}

	/// <summary>
	/// Creates fresh breakthrough state, caches the general_main table that BreakThrough reads for
	/// eatenValue2, and registers with PriorityUI at partner priority.
	/// </summary>
	public override void Init()
	{
		base.m_Name = "BreakThroughManager";
		base.m_SrcName = "BreakThroughBoard";
		this.m_btData = new BreakThroughData();
		this.generalmainTable = TableManager.Get().GetTableFrom("general_main");
		new PriorityUI(this, PriorityType.PRIOR_PARTNER, WeightType.WEIGHT_TWO, true);
	}

	public override void Show(bool isShow)
	{
		this.PrioritySet(isShow);
		// The board load is issued only once; if the board already exists at that moment, it is
		// shown and refreshed at once and the rest is skipped.
		if (!base.m_is_SendLoad)
		{
			base.m_is_SendLoad = true;
			EUI.Get().Load(this.m_SrcName, null, true); if (this.m_btBroad != null)
			{
				this.m_btBroad.gameObject.SetActiveRecursively(isShow);
				this.m_btBroad.SetValue();
				return;
			}
		}
		if (this.m_btBroad != null)
		{
			if (isShow)
			{
				// Opening hides the general board's info panel and switches its partner/soul tab
				// to the soul tag, which ChooseSrcGeneral needs because it rejects picks made on
				// TAG_GENERAL.
				this.m_btBroad.gameObject.SetActiveRecursively(isShow);
				this.m_btBroad.SetValue();
				if (GeneralManager.Get().m_Broad != null)
				{
					GeneralManager.Get().m_Broad.ShowInfoPanel(false, EM_GENERALTAG.TAG_GENERAL);
					GeneralBroad.s_iCurTag = 3;
					GeneralManager.Get().m_Broad.ChangParterTag(EM_GENERALTAG.TAG_GENERALSOUL, true);
					return;
				}
			}
			else
			{
				// Closing restores the general board's info panel, but only while that board is
				// still active.
				this.m_btBroad.SetUpNotVisible();
				this.m_btBroad.gameObject.SetActiveRecursively(isShow);
				if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
				{
					GeneralManager.Get().m_Broad.ShowInfoPanel(true, EM_GENERALTAG.TAG_GENERAL);
				}
			}
		}
	}

	/// <summary>
	/// Sets the destination and opens the screen; it is refused with notice 25080 while the general
	/// board is already on the soul tab. btId -1 targets the player with type 0 and PinJie 0; any
	/// other id must be in m_GeneralDic and is sent as type 6.
	/// </summary>
	public void Show(int btId)
	{
		if (GeneralManager.Get().m_Broad.m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
		{
			ScreenFlowWordMgr.Get().Add(25080);
			return;
		}
		if (btId == -1)
		{
			this.m_btData.curDestType = 0;
			this.m_btData.curDestBTLv = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iBreakThroughLevel;
			this.m_btData.curDestBTPoint = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iBreakThroughPoint;
			this.m_btData.curDestQLPoint = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iPotentialPoint;
			this.m_btData.curDestPinJie = 0;
		}
		else
		{
			if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(btId))
			{
				ScreenFlowWordMgr.Get().Add(10140);
				return;
			}
			DataGeneral dataGeneral = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[btId];
			this.m_btData.curDestType = 6;
			this.m_btData.curDestBTLv = dataGeneral.m_iBreakThroughLevel;
			this.m_btData.curDestBTPoint = dataGeneral.m_iBreakThroughPoint;
			this.m_btData.curDestQLPoint = dataGeneral.m_iPotentialPoint;
			this.m_btData.curDestPinJie = dataGeneral.m_iPinJie;
		}
		this.m_btData.curDestId = btId;
		this.Show(true);
	}

	/// <summary>
	/// Checks a clicked soul before queuing it: id -1 is ignored, a full points slider (value 1)
	/// stops it, the TAG_GENERAL tab is rejected, and a soul whose queued count already reaches its
	/// owned count is ignored, e.g. 3 queued of 3 owned.
	/// </summary>
	public void ChooseSrcGeneral(GeneralItem gi)
	{
		if (gi.m_iGeneralId == -1)
		{
			return;
		}
		if (this.m_btBroad != null && this.m_btBroad.m_BTPointSlider.sliderValue == 1f)
		{
			ScreenFlowWordMgr.Get().Add(25081);
			return;
		}
		DataGeneral dataGeneral = null;
		if (GeneralManager.Get().m_Broad.m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
		{
			ScreenFlowWordMgr.Get().Add(25082);
			return;
		}
		dataGeneral = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[gi.m_iGeneralId];
		if (this.m_btData.m_SrcSoulList.ContainsKey(gi.m_iGeneralId) && this.m_btData.m_SrcSoulList[gi.m_iGeneralId] >= dataGeneral.m_iCurGeneralSoulCnt)
		{
			return;
		}
		if (dataGeneral != null)
		{
			if (dataGeneral.m_iCurGeneralSoulCnt == 0)
			{
				ScreenFlowWordMgr.Get().Add(25083);
				return;
			}
			this.m_btData.prepareSrcGI = gi;
			this.m_btData.prepareSrcId = gi.m_iGeneralId;
			// The first copy of a soul that has no matching owned general asks for confirmation,
			// and AffirmChoose then runs from the popup's second button; later copies, or souls of
			// owned generals, are queued directly.
			if (!this.m_btData.m_SrcSoulList.ContainsKey(gi.m_iGeneralId) && !GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(gi.m_iGeneralId))
			{
				Popbox2Manager.Get().Show(new Deploy
				{
					m_bIsFoibidOtherOperate = true,
					m_sCenterNotice = GameUI.Get().GetDicText(25084),
					m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL,
					m_sButText1 = GameUI.Get().GetDicText(25016),
					m_sButText2 = GameUI.Get().GetDicText(25017),
					m_Function2 = new Func2(this.AffirmChoose)
				}, true);
				return;
			}
			this.AffirmChoose(false);
		}
	}

	/// <summary>
	/// Moves the prepared source id, item and PinJie into the current source fields, then queues
	/// one copy through BreakThrough.
	/// </summary>
	public void AffirmChoose(bool s)
	{
		this.m_btData.curSrcId = this.m_btData.prepareSrcId;
		this.m_btData.curSrcGI = this.m_btData.prepareSrcGI;
		this.m_btData.curSrcPinJie = this.m_btData.prepareSrcPinJie;
		this.BreakThrough();
	}

	/// <summary>
	/// Adds one copy of curSrcId to m_SrcSoulList and adds its general_main eatenValue2 to
	/// tempBreakThroughPoint, twice when the source is the destination: eatenValue2 10 with
	/// matching ids adds 20.
	/// </summary>
	public void BreakThrough()
	{
		if (this.m_btData.m_SrcSoulList.ContainsKey(this.m_btData.curSrcId))
		{
			this.m_btData.m_SrcSoulList[this.m_btData.curSrcId]++;
		}
		else
		{
			this.m_btData.m_SrcSoulList.Add(this.m_btData.curSrcId, 1);
		}
		int num = Convert.ToInt32(this.generalmainTable.GetIniData(this.m_btData.curSrcId.ToString(), "eatenValue2"));
		this.m_btData.tempBreakThroughPoint += num;
		if (this.m_btData.curDestId == this.m_btData.curSrcId)
		{
			this.m_btData.tempBreakThroughPoint += num;
		}
		// The board may not be loaded yet, so the effect and slider refresh run only when it
		// exists.
		if (this.m_btBroad != null)
		{
			this.m_btBroad.ClickEffect();
			this.m_btBroad.SetSliderValue();
		}
	}

	/// <summary>
	/// With nothing queued, the request is sent only if stored plus pending points reach the
	/// threshold for the next level; with souls queued it is sent without that check.
	/// </summary>
	public void SendSaveBreakThrough()
	{
		if (this.m_btData.m_SrcSoulList.Count == 0)
		{
			string field = string.Empty;
			int curDestPinJie = this.m_btData.curDestPinJie;
			// PinJie picks the table column: 0 uses hero, and 2, for example, uses partner2.
			if (curDestPinJie != 0)
			{
				field = "partner" + this.m_btData.curDestPinJie.ToString();
			}
			else
			{
				field = "hero";
			}
			Table tableFrom = TableManager.Get().GetTableFrom("general_potential");
			// The row is the next level capped at limitLv: level 3 with limit 5 reads row 4, and
			// level 5 with limit 5 stays on row 5.
			curDestPinJie = Mathf.Min(this.m_btData.curDestBTLv + 1, this.m_btData.limitLv);
			string iniData = tableFrom.GetIniData(curDestPinJie.ToString(), field);
			if (this.m_btData.curDestBTPoint + this.m_btData.tempBreakThroughPoint < Convert.ToInt32(iniData))
			{
				ScreenFlowWordMgr.Get().Add(25085);
				return;
			}
		}
		// iSoulNum is the number of distinct soul ids in the list, not the total number of copies.
		new SendNM_SPC_BREAKTHROUGH
		{
			iDestRoleId = this.m_btData.curDestId,
			iDestRoleType = this.m_btData.curDestType,
			iSoulNum = this.m_btData.m_SrcSoulList.Count,
			soulList = this.m_btData.m_SrcSoulList
		}.Send();
		this.m_btData.Clear();
	}

	/// <summary>
	/// Returns 0.4 when every owned copy of the soul is queued, otherwise 1; ids of 0 or less
	/// always give 1.
	/// </summary>
	public float CheckSoulState(int soulid)
	{
		if (soulid <= 0)
		{
			return 1f;
		}
		if (this.m_btData.m_SrcSoulList.ContainsKey(soulid) && this.m_btData.m_SrcSoulList[soulid] == GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[soulid].m_iCurGeneralSoulCnt)
		{
			return 0.4f;
		}
		return 1f;
	}

	/// <summary>
	/// Copies still free to queue are the owned count minus the queued count, e.g. 5 owned with 2
	/// queued gives 3.
	/// </summary>
	public int CheckSoulCount(int soulid)
	{
		DataGeneral dataGeneral = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[soulid];
		if (dataGeneral == null)
		{
			return 0;
		}
		if (!this.m_btData.m_SrcSoulList.ContainsKey(soulid))
		{
			return dataGeneral.m_iCurGeneralSoulCnt;
		}
		return dataGeneral.m_iCurGeneralSoulCnt - this.m_btData.m_SrcSoulList[soulid];
	}

	/// <summary>
	/// Pending breakthrough state that the board reads: the destination, the prepared and current
	/// source, the queued souls and the pending points.
	/// </summary>
	public BreakThroughData m_btData;

	public BreakThroughBroad m_btBroad;

	private static BreakThroughManager m_Manager;

	private Table generalmainTable;
}
