/*
 * Map wall tile whose constructor sets up the tile like ESObj's does, but it also keeps a material
 * string and does not start loading.
 */
using UnityEngine;


public class EWall : ETile 
{
	
	public EWall(string SrcName, Vector3 Pos, Vector3 RPos,
		Vector3 SPos, string MStr, WALL_TYPE Type, WALL_ACTION_TYPE ActType)
	{
		m_ID =  m_sIDCreater++;
		if( ms_Fobj == null ) 
		{
			ms_Fobj =  new GameObject();
			ms_Fobj.transform.position = new Vector3(0,0,0);
			ms_Fobj.name = "MapObj";
		}

		m_Type = Type;
		m_ActionType = ActType;
		m_Pos = new Vector3(0,0,0); //墙壁从(0,0,0 )开始设计的。

		m_SrcName = SrcName;
		m_MatStr = MStr;
		m_ResFile = FileLoader.GetLoader();
		SetPos( Pos, RPos, SPos );
	}
}
