/*
 * Shows a two-layer ranking panel in which only one layer's list is visible at a time, chosen by
 * m_CurSceneType. Each layer keeps its own list of HellHonourData cells, and the two-slot arrays
 * hold per-layer reward, listing and own-player state. Show resets both list parents, rebuilds the
 * current layer's cells from their stored data, and swaps the title sprites. SetDataShow also
 * takes new ranking data, and the target list passed to it decides which layer is updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HellHonourManager : UIBase
{
	private static HellHonourManager m_Manager;
	public HellHonourBroad m_Broad = null;
	//地图1和地图2的资源值
	public ArrayList m_OneLayerCellDatas;
	public ArrayList m_SecondLayerCellDatas;
	//判断是否可以领取
	public bool[] m_IsInHonour;
	public bool[] m_IsCanGetReward;
	public HellHonourData[] m_MePlayerData;

	//用于轮换显示的
	public Transform m_OneLayerParent;
	public Transform m_SecondLayerParent;
	//标题轮换刷新
	public UISprite m_OneLayerSprite;
	public UISprite m_SecondLayerSprite;
	//新内部判断属性
	public HellHonourSceneType m_CurSceneType;

	//是否只更新某一层数据 用于后端协议调用
	public bool m_IsUpdateOneLayerData=true;
	public bool m_IsUpdateSecondLayerData=true;
	
	public static HellHonourManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new HellHonourManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "HellHonourManager";
		m_SrcName = "HellHonourBroad";
		m_OneLayerCellDatas = new ArrayList();
		m_SecondLayerCellDatas = new ArrayList();
		m_IsInHonour=new bool[2];
		m_IsCanGetReward=new bool[2];
		m_MePlayerData=new HellHonourData[2];
	}
	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
			// The layer defaults to the first one only on the first show; later shows keep the
			// last chosen layer.
			m_CurSceneType=HellHonourSceneType.HellOneLayer;
		}
		
		if(m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			// This runs on hide as well as on show, so a list that was dragged out of position
			// starts at zero next time.
			ResetParentPosition();

			//单场景时需要改变GameObj的父级目录 做到可以通过上下页按钮实现
			if(isShow)
			{
				if(m_CurSceneType==HellHonourSceneType.HellOneLayer)
				{
					// Passing the stored list as both arguments refreshes each cell from its own
					// data and rebuilds its object without changing the list.
					SetDataShow(m_OneLayerCellDatas,m_OneLayerCellDatas);
				}
				else
				{
					SetDataShow(m_SecondLayerCellDatas,m_SecondLayerCellDatas);
				}
				ChangeSpriteName();
			}
		}
	}

	//排行榜上下翻页时，重置力位置 防止拖拽引入的BUG
	public void ResetParentPosition()
	{
		m_OneLayerParent.localPosition=Vector3.zero;

		// Disabling SpringPosition stops a pending spring from pulling the parent away from the
		// reset position.
		if(m_OneLayerParent.GetComponent<SpringPosition>())
		{
			m_OneLayerParent.GetComponent<SpringPosition>().enabled=false;
		}


		m_SecondLayerParent.localPosition=Vector3.zero;

		if(m_SecondLayerParent.GetComponent<SpringPosition>())
		{
			m_SecondLayerParent.GetComponent<SpringPosition>().enabled=false;
		}
	}
	//排行榜--只做显示不做管理
	public void SetDataShow(ArrayList newHonourDatas,ArrayList tempList)
	{
		// The list's identity picks the layer. The parents are swapped only if that layer is the
		// current one, so updating the hidden layer's data leaves the view unchanged.
		if(tempList==m_OneLayerCellDatas)
		{
			if(m_OneLayerParent!=null&& m_CurSceneType==HellHonourSceneType.HellOneLayer)
			{
				m_OneLayerParent.localScale=Vector3.one;
				m_SecondLayerParent.localScale=Vector3.zero;
			}
		}
		else if(tempList==m_SecondLayerCellDatas)
		{
			if(m_OneLayerParent!=null&& m_CurSceneType==HellHonourSceneType.HellSecondLayer)
			{
				m_OneLayerParent.localScale=Vector3.zero;
				m_SecondLayerParent.localScale=Vector3.one;
			}
		}

		// An empty update destroys every cell of the target list and empties it.
		if(newHonourDatas.Count==0)//清空之前的列表
		{
			foreach(HellHonourData ben in tempList)
			{
				ben.Destroy();
			}
			tempList.Clear();
			return;
		}
		if(tempList.Count>newHonourDatas.Count)
		{
			// i stays fixed while the entries at that index are removed and destroyed, until the
			// list matches the new count.
			for(int i=newHonourDatas.Count;i< tempList.Count; )
			{
				HellHonourData ben=tempList[i] as HellHonourData;
				tempList.Remove(ben);
				ben.Destroy();
				ben=null;
			}
		}
		for(int i=0;i<newHonourDatas.Count;i++)
		{
			// Existing cells are refilled; new entries beyond them are added as given and become
			// cells of this list.
			if(i<tempList.Count)
			{
				(tempList[i] as HellHonourData).SetData(newHonourDatas[i] as HellHonourData);
			}
			else
			{
				tempList.Add(newHonourDatas[i]);
			}
			(tempList[i] as HellHonourData).SetObj();
		}
	}

	public void SetAwardState(bool canGet)
	{
		// Both layers get the same reward state.
		for(int i=0;i<m_IsCanGetReward.Length;i++)
		{
			m_IsCanGetReward[i]=canGet;
		}
	}
	//轮换刷新标题名字
	public void ChangeSpriteName()
	{
		if(m_CurSceneType==HellHonourSceneType.HellOneLayer)
		{
			// Replace changes every matching character in the name. On layer one, each '1' in the
			// first title becomes '2' and each '2' in the second title becomes '1'; the other
			// layer reverses this.
			m_OneLayerSprite.spriteName=m_OneLayerSprite.spriteName.Replace('1','2');
			m_SecondLayerSprite.spriteName=m_SecondLayerSprite.spriteName.Replace('2','1');
		}
		else
		{
			m_OneLayerSprite.spriteName=m_OneLayerSprite.spriteName.Replace('2','1');
			m_SecondLayerSprite.spriteName=m_SecondLayerSprite.spriteName.Replace('1','2');
		}
		m_OneLayerSprite.MakePixelPerfect();
		m_SecondLayerSprite.MakePixelPerfect();
	}
	//重置数据
	public void ResetData()
	{
		// Marks both layers for update again.
		m_IsUpdateOneLayerData=true;
		m_IsUpdateSecondLayerData=true;
	}
}
