/*
 * Caches valid maps by scene id and the main-town scene id for each area. SetValidMap inserts or
 * replaces by scene id. GetValidMap returns a new entry with scene id 0 when none is cached, so
 * callers test for 0 rather than null.
 */
using System.Collections.Generic;


public class MapData
{
	public Dictionary<int, MapNationStruct> m_ValidMapDic;
	public Dictionary<BP_AREA_TYPE, int>	m_MainTownDic;
	
	public MapData()
	{
		m_ValidMapDic = new Dictionary<int, MapNationStruct>();
		m_MainTownDic = new Dictionary<BP_AREA_TYPE, int>();
		m_MainTownDic.Add(BP_AREA_TYPE.AREA_EAST, 1003);
		m_MainTownDic.Add(BP_AREA_TYPE.AREA_SOUTH, 1101);
		m_MainTownDic.Add(BP_AREA_TYPE.AREA_WEST, 1201);
	}
	
	public void SetValidMap(MapNationStruct map)
	{
		if (m_ValidMapDic.ContainsKey(map.m_SceneID))
		{
			m_ValidMapDic[map.m_SceneID] = map;
		}
		else
		{
			m_ValidMapDic.Add(map.m_SceneID, map);
		}
	}
	
	public MapNationStruct GetValidMap(int sceneId)
	{
		MapNationStruct map;
		if (m_ValidMapDic.TryGetValue(sceneId, out map))
		{
			return map;
		}
			
		map = new MapNationStruct();
		map.m_SceneID = 0;
		return map;
	}
		
	/// <summary>
	/// An unknown area gives 0. The east area falls back to 1001 when 1003 isn't a valid map; south
	/// and west return their ids without checking validity.
	/// </summary>
	public int GetMainTownID(BP_AREA_TYPE type)
	{
		int id;
		if (m_MainTownDic.TryGetValue(type, out id))
		{
			if (type == BP_AREA_TYPE.AREA_EAST)
			{
				if (this.GetValidMap(id).m_SceneID == 0)
				{
					id = 1001;
				}
			}
			return id;
		}
		return 0;
	}
}
