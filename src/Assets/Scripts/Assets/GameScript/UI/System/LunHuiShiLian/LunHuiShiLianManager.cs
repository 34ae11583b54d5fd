/*
 * Owns the LunHuiShiLianData instance that the invite, prepare and relive managers take in their
 * own Init through Get, so this Init runs first. UpdateMapInfo rebuilds the instance list, filling
 * each entry's condition, stamina cost and team and personal prizes from the teamworkmapid and
 * teamworkoutput tables keyed by map id. UpdateMapState later changes one entry's state.
 */
using System;
using UnityEngine;

public class LunHuiShiLianManager : UIBase
{
	public LunHuiShiLianBoard m_Board;

	public LunHuiShiLianData m_Data;

	private static LunHuiShiLianManager m_Manager;

	private Table m_teamworkmapidTable;

	private Table m_teamworkoutputTable;

	public static LunHuiShiLianManager Get()
	{
		if (LunHuiShiLianManager.m_Manager == null)
		{
			LunHuiShiLianManager.m_Manager = new LunHuiShiLianManager();
			LunHuiShiLianManager.m_Manager.Init();
		}
		return LunHuiShiLianManager.m_Manager;
	}

	public override void Init()
	{
		base.m_Name = "LunHuiShiLianManager";
		base.m_SrcName = "LunHuiShiLianBoard";
		this.m_Data = new LunHuiShiLianData();
		this.m_teamworkmapidTable = TableManager.Get().GetTableFrom("teamworkmapid");
		this.m_teamworkoutputTable = TableManager.Get().GetTableFrom("teamworkoutput");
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
				this.m_Board.InitClose();
			}
		}
	}

	public void UpdateMapInfo(System.Collections.Generic.List<FuBenDetail> list)
	{
		// The list is rebuilt, but the caller's FuBenDetail objects are filled in place and stored
		// by reference. Their prize lists are appended to, not cleared, so passing the same
		// objects again duplicates the prizes.
		this.m_Data.m_fbDetailList.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			list[i].m_fbcondition = this.m_teamworkmapidTable.GetIniData(list[i].m_fbmapid.ToString(), "Description");
			list[i].m_phystrengthCost = Convert.ToInt32(this.m_teamworkmapidTable.GetIniData(list[i].m_fbmapid.ToString(), "DuorenCost"));
			string text = this.m_teamworkoutputTable.GetIniData(list[i].m_fbmapid.ToString(), "TeamOutput");
			// A value like "101;102" becomes [101, 102]. An empty piece, such as after a trailing
			// ';', makes Convert.ToInt32 throw FormatException.
			string[] array = text.Split(new char[]
			{
				';'
			});
			for (int j = 0; j < array.Length; j++)
			{
				list[i].m_teamPrize.Add(Convert.ToInt32(array[j]));
			}
			string text2 = this.m_teamworkoutputTable.GetIniData(list[i].m_fbmapid.ToString(), "PersonOutput");
			string[] array2 = text2.Split(new char[]
			{
				';'
			});
			for (int k = 0; k < array2.Length; k++)
			{
				list[i].m_personPrize.Add(Convert.ToInt32(array2[k]));
			}
			this.m_Data.m_fbDetailList.Add(list[i]);
		}
	}

	public void UpdateMapState(int mapid, TeamWorkMapState state)
	{
		// Updates the first entry with a matching map id; an unknown id changes nothing.
		for (int i = 0; i < this.m_Data.m_fbDetailList.Count; i++)
		{
			if (this.m_Data.m_fbDetailList[i].m_fbmapid == mapid)
			{
				this.m_Data.m_fbDetailList[i].m_fbstate = state;
				break;
			}
		}
	}

	public void UpdateStrengthShow()
	{
		if (this.m_Board != null)
		{
			this.m_Board.UpdateStrengthShow();
		}
	}
}
