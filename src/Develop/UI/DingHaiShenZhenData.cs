/*
 * Holds one activity entry with its title, dates, text, award strings, per-award claimed flags,
 * cost and needle-claimed flag. The fields can be set two ways: SetData fills everything at once,
 * while SetDingHaiShenZhenBaseData fills the fixed parts plus the activity id and
 * SetDingHaiShenZhenStateData fills the claim flags from network bytes. Both text-setting paths
 * rebuild m_AwardItem from m_Award and then set m_Index from the title. Each award string becomes
 * one ArrayList of items, parsed as id/count pairs.
 */
using UnityEngine;
using System;
using System.Collections;

public class DingHaiShenZhenData
{
    public int							m_ActivityId;
	public int 							m_Index;//排序规则
	public string 						m_Title;//标题
	public string 						m_BeginDate;
	public string 						m_EndDate;
	public string 						m_Content;//详细
	public string[]						m_Award;//奖励
	public bool[] 						m_AwardState;//表示领取状态,每档奖励一个状态
	public string						m_CostMoney;//长须米花费
	public bool                         m_NeedleGetedState;//归海神针领取状态(针对第一条数据)	
	public ArrayList[]					m_AwardItem; //物品奖励内容
	
    public DingHaiShenZhenData()
    {
	
    }
	
	public void SetData(string title, string beginDate, string endDate, string content, string[] Award, bool[] AwardState, string CostMoney, string NeedleState)
	{
		m_Title = title;
		m_BeginDate = beginDate;
		m_EndDate = endDate;
		m_Content = content;
		m_Award  = Award;
		m_AwardState = AwardState;
		m_CostMoney = CostMoney;
		// Only the exact string "1" counts as claimed; a null NeedleState throws
		// NullReferenceException.
		m_NeedleGetedState = NeedleState.Equals("1")?true:false;
		SetAwardItem();
		SetIndex();
	}
	
	public void SetDingHaiShenZhenBaseData(string title, string beginDate, string endDate, string content, string[] Award, string CostMoney, int ActivityId)
	{
		m_Title = title;
		m_BeginDate = beginDate;
		m_EndDate = endDate;
		m_Content = content;
		m_Award  = Award;
		m_CostMoney = CostMoney;
		m_ActivityId = ActivityId;
		SetAwardItem();
		SetIndex();
	}	
	
	public void SetDingHaiShenZhenStateData(byte[] AwardState,int NeedleState)
	{
		// The flag array takes its length from the byte array, and any byte other than 1 becomes
		// false.
		m_AwardState = new bool[AwardState.Length];
		for(int i=0; i<AwardState.Length; i++)
		{
			//将网络数据转为本地数据
			m_AwardState[i] = AwardState[i]==1?true:false;
		}
		m_NeedleGetedState = NeedleState==1?true:false;
	}
	private void SetIndex()
	{
		// The title is compared with three dictionary texts to give sort orders 0, 1 and 2. If
		// none match, m_Index keeps its previous value, which is 0 for a new object.
		if(m_Title.Equals(GameUI.Get().GetDicText(10591)))
		{
			m_Index = 0;
		}else if(m_Title.Equals(GameUI.Get().GetDicText(10592)))
		{
			m_Index = 1;
		}else if(m_Title.Equals(GameUI.Get().GetDicText(10593)))
		{
			m_Index = 2;
		}
	}
	private void SetAwardItem()
	{
		//为当前活动的所有奖励，构造物品内容
		m_AwardItem = new ArrayList[m_Award.Length];
		for(int k=0; k<m_Award.Length; k++)
		{
			m_AwardItem[k] = new ArrayList();
			// Both separators split the text, so "1001-5;1002-3" gives ["1001","5","1002","3"],
			// which yields two items with counts 5 and 3.
			string[] itemInfo = m_Award[k].Split(new char[]{'-', ';'});
			
			Item temp;
			for (int i = 0; i < itemInfo.Length; i += 2) 
			{
				// Skips an empty id, a missing count or an empty count. For example, a trailing
				// ';' leaves an empty last element, which is skipped here.
				if (string.IsNullOrEmpty(itemInfo[i]) || i+1 >= itemInfo.Length || string.IsNullOrEmpty(itemInfo[i+1]))
					continue;
				
				// Non-numeric ids or counts make Convert.ToInt32 throw FormatException.
				temp = Item.GetItem(Convert.ToInt32(itemInfo[i]), 0);
				temp.attribute_normal.count = Convert.ToInt32(itemInfo[i+1]);
				m_AwardItem[k].Add(temp);
			}
		}
	}
}
