/*
 * Holds the arena honour screen state: rank rows in m_CellDatas, model entries in m_ModelDatas, a
 * refresh countdown and a progress value with its maximum. Server-style updates go through
 * AddReplaceDeleteData, and SortList then regroups the rows and renumbers m_Index. Update runs
 * every frame: it refreshes the board clock and recomputes the countdown from real time. Show
 * requests the board resource once and, unless m_IsShowScene is set, makes the board open on its
 * model scene.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 竞技场管理类
/// </summary>
public class AthleticsHonourManager : UIBase
{
	static AthleticsHonourManager m_Manager;
	public AthleticsHonourBroad m_Broad;
	public ArrayList m_CellDatas;
	public ArrayList m_ModelDatas;
	
	//刷新时间相关
	public float m_StartTime = -1;
	public float m_BeginRemainTime;
	public float m_RemainTime;
	
	public int m_SumYQNum;
	public int m_MaxYQNum = 100; //天赋点的满值
	public bool m_IsShowScene = false;
	
	//暂时改变用变量
	public bool m_IsNeedChangeModel = true;
	public bool m_IsNeedChangeScrollPanel = true;
	
	public static AthleticsHonourManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new AthleticsHonourManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "AthleticsHonourManager";
		m_SrcName = "AthleticsHonourBroad";
		m_CellDatas = new ArrayList();
		m_ModelDatas = new ArrayList();
	}
	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if (m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				if (!m_IsShowScene)
				{
					m_Broad.m_SceneType = AthleticsSceneType.MODEL_SCENE;
				}
				m_Broad.ShowScene();
			}
		}
	}
	
	
	//-----------------------------------------------------------------
	//更新刷新时间
	private void UpdateRemainTime()
	{
		if (m_RemainTime > 0)
		{
			if (m_StartTime == -1)
			{
				m_StartTime = Time.realtimeSinceStartup;
			}
			m_RemainTime = m_BeginRemainTime - (Time.realtimeSinceStartup - m_StartTime);
		}
        else
        {
            m_RemainTime = -1;
            m_BeginRemainTime = -1;
            m_StartTime = -1;
		}
	}


    public override void Update()
    {
        UpdateBroadTime();
        UpdateRemainTime();
    }

	//更新面板时间
	private void UpdateBroadTime()
	{
        if (m_Broad != null && m_Broad.gameObject.active)
		{
			m_Broad.UpdateTime();
		}
	}
	
	//设置刷新时间，参数单位：秒
	public void SetRefreshTime(float time)
	{
		m_RemainTime = time;
		m_BeginRemainTime = time;
		m_StartTime = -1;
	}
	
	
	/// <summary>
	/// 设置元气值以及元气满值
	/// </summary>
	/// <param name="SumYQNum"></param>
	/// <param name="YQMax"></param>
	public void SetYQValue(int SumYQNum, int YQMax)
	{
		m_SumYQNum = SumYQNum;
		m_MaxYQNum = YQMax;
        if (m_Broad != null && m_Broad.gameObject.active)
		{
			m_Broad.UpdateYQProcess(m_SumYQNum, m_MaxYQNum);
		}
	}	

	//------------------------------------------------------------------
	//添加或替换或删除数据
	public void AddReplaceDeleteData(AthleticsHonourCellBaseData tempData, ArrayList targetList)
	{
        if (targetList == null)
        {
            targetList = new ArrayList();
        }
		//移除相同Guid
		AthleticsHonourCellBaseData tempCellData;
		for (int i = 0; i < targetList.Count; ++i)
		{
			tempCellData = targetList[i] as AthleticsHonourCellBaseData;
			if (tempCellData.m_PlayerGuid == tempData.m_PlayerGuid && (tempData.m_PlayerType == AthleticsPlayerType.DELETE))
			{
				targetList.RemoveAt(i);
				return;
			}
		}
		//替换相同名次数据
		for (int i=0; i < targetList.Count; ++i)
		{
			tempCellData = targetList[i] as AthleticsHonourCellBaseData;
			// Handles a player moving rank. With [A grade 1, B grade 2] and an incoming B at grade
			// 1, slot 0 becomes B and the old B at index 1 is removed, leaving [B].
			if (tempCellData.m_PlayerHonourGrade == tempData.m_PlayerHonourGrade)
			{
				targetList[i] = tempData;
				AthleticsHonourCellBaseData tempCellData2;
				for (int j=0; j < targetList.Count; ++j)
				{
					tempCellData2 = targetList[j] as AthleticsHonourCellBaseData;
					if (tempData.m_PlayerGuid == tempCellData2.m_PlayerGuid && i != j)
					{
						targetList.RemoveAt(j);
						return;
					}
				}
				return;
			}
		}
		//替换相同Guid的数据
		for (int i = 0; i < targetList.Count; ++i)
		{
			tempCellData = targetList[i] as AthleticsHonourCellBaseData;
			if (tempCellData.m_PlayerGuid == tempData.m_PlayerGuid)
			{
				targetList[i] = tempData;
				return;
			}
		}
		//不存在，则添加
		targetList.Add(tempData);
	}
	
	//按名次排序
	public void SortList()
	{
		// Rebuilds m_CellDatas as cannot-fight rows, then fight-me rows, then can-fight rows, each
		// sorted by ascending grade. OWN is grouped with CAN_FIGHT. Rows of any other type are
		// left out of the rebuilt list.
		ArrayList canNotFightList = new ArrayList();
		ArrayList fightMeList = new ArrayList();
		ArrayList canFightList = new ArrayList();
		foreach(AthleticsHonourCellData tempCellData in m_CellDatas)
		{
			switch (tempCellData.m_PlayerType)
			{
			case AthleticsPlayerType.CANNOT_FIGHT:
				canNotFightList.Add(tempCellData);
				break;
			case AthleticsPlayerType.CAN_FIGHT:
			case AthleticsPlayerType.OWN:
				canFightList.Add(tempCellData);
				break;
			case AthleticsPlayerType.FIGHT_ME:
				fightMeList.Add(tempCellData);
				break;
			}
		}
		AthleticsComparer cp = new AthleticsComparer();
		canNotFightList.Sort(cp);
		canFightList.Sort(cp);
		fightMeList.Sort(cp);
		m_CellDatas.Clear();
		CopyData(canNotFightList, m_CellDatas);
		CopyData(fightMeList, m_CellDatas);
		CopyData(canFightList, m_CellDatas);
	}
	
	public void SortModelData()
	{
		AthleticsComparer cp = new AthleticsComparer();
		m_ModelDatas.Sort(cp);
	}
	
	//排序使用的数据复制方法
	protected void CopyData(ArrayList sourceList, ArrayList targetList)
	{
		// After each append, m_Index is set to the row's position in the target list, so the
		// indexes follow the new order.
		foreach(AthleticsHonourCellData tempCellData in sourceList)
		{
			targetList.Add(tempCellData);
			int index = targetList.IndexOf(tempCellData);
			(targetList[index] as AthleticsHonourCellData).m_Index = index;
		}
	}
	
	
	/// <summary>
	/// Show reads m_IsShowScene before it is cleared here. A pending true therefore still keeps the
	/// current scene type for this opening, and only later openings default to the model scene.
	/// </summary>
	public void ShowAthleticsBroad()
	{
		Show(true);
		m_IsShowScene = false;
	}
	//--------------------------------------------------------------
	//测试
	public void Test()
	{
		Debug.Log("====test=====");
		//测试代码
		m_SumYQNum = 9000;
		SetRefreshTime(100000);
		m_CellDatas = new ArrayList();
		AthleticsHonourCellData tempData;
		short testCount = 10;
		for (short i = 0; i < testCount; ++i)
		{
			// Gives (i+1)%5 talent entries per row, so rows get 1, 2, 3, 4, 0 entries in turn. The
			// player types cycle as i%3, and row 0 is then set to OWN.
			string[] testTalentList = new string[(i+1)%5];
			for (int j = 0; j < testTalentList.Length; ++j)
			{
				testTalentList[j] = (710000+j+1).ToString();
			}
			tempData = new AthleticsHonourCellData();
			tempData.InitData(i, 100000+i, "testPlayer" + i, i, 10+i, testTalentList, 100+i, (short)(10+i), 100+i, (AthleticsPlayerType)(i%3));
			m_CellDatas.Add(tempData);
		}
		(m_CellDatas[0] as AthleticsHonourCellData).m_PlayerType = AthleticsPlayerType.OWN;
		SortList();
	}
	
	public void TestModel()
	{
		AthleticsHonourModelCellData tempData;
		DataGeneral tempGData;
		byte testCount = 3;
		for(byte i = 0; i < testCount; ++i)
		{
			tempData = new AthleticsHonourModelCellData();
			tempGData = new DataGeneral();
			tempGData.m_i64MasterGUID = GameMain.m_sGameMain.m_Me.GetGUID() + i;
			tempGData.m_iPro = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Class;
			tempGData.m_Gender = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gender;
			tempData.m_PlayerGuid = tempGData.m_i64MasterGUID;
			tempData.m_PlayerType = AthleticsPlayerType.CAN_FIGHT;
			tempData.m_PlayerHonourGrade = (short)(i + 1);
			tempData.m_Index = tempData.m_PlayerHonourGrade - 1;
			tempData.m_PlayerName = GameMain.m_sGameMain.m_Me.GetName();
			tempGData.m_EquipList = GameMain.m_sGameMain.m_Me.m_ItemList[0];
			tempData.m_PlayerDataGeneral = tempGData;
			// Each fake entry gets the local player's guid plus i, so the three guids differ and
			// each one is added as a separate model entry.
			AthleticsHonourManager.Get().AddReplaceDeleteData(tempData, AthleticsHonourManager.Get().m_ModelDatas);
		}
	}
	
	
	/// <summary>
	/// Hides the model texture while another scene covers the board. On the way back, ShowScene is
	/// called again only if neither the role board nor the other-role board is still active.
	/// </summary>
	public void ChangeModelTextureState(bool isShowOtherScene)
	{
        if (isShowOtherScene && m_Broad != null && m_Broad.m_Texture != null && m_Broad.gameObject.active)
        {
        
            m_Broad.m_Texture.enabled = false;
        }
        else if (!isShowOtherScene && m_Broad != null && m_Broad.gameObject.active)
        {
            if ((RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active) ||
                (RoleOtherManager.Get().m_Broad != null && RoleOtherManager.Get().m_Broad.gameObject.active))
            {
                return;
            }
            AthleticsHonourManager.Get().m_Broad.ShowScene();
        }
	}
	
	
	/// <summary>
	/// Turns the current scene id into text and compares it with each ';'-separated id in the
	/// globalconf "baseList" Value. It returns true on the first exact match.
	/// </summary>
	public static bool AthleticsEnable()
	{
		
		string scene = GameMain.m_sGameMain.m_CurSceneID.ToString();
		string [] sceneids = TableManager.Get().GetTableFrom("globalconf").GetIniData("baseList", "Value").Split(';');
		foreach(var item in sceneids)
		{
			if(item.Equals(scene))return true;
		}
		return false;
	}
}

//竞技场排序比较器
public class AthleticsComparer : IComparer
{
	public AthleticsComparer()
	{
	}
	/// <summary>
	/// Orders by honour grade only. CaseInsensitiveComparer compares non-string values through
	/// their IComparable, so grades sort in ascending numbers.
	/// </summary>
	int IComparer.Compare(object x, object y)
	{
		return (new CaseInsensitiveComparer()).Compare((x as AthleticsHonourCellBaseData).m_PlayerHonourGrade, (y as AthleticsHonourCellBaseData).m_PlayerHonourGrade);
	}
}
