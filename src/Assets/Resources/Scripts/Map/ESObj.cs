/*
 * Map object tile that starts loading its scene bundle during construction and builds its
 * GameObject once the load finishes. The constructor assigns an ID, creates the shared "MapObj"
 * root on first use, stores the transform values and calls Load. Load registers MyTickLoad as the
 * loader's callback, and MyTickLoad instantiates the bundle's main asset once and records any
 * Light it carries in EMap.m_LightList.
 */
using UnityEngine;

public class ESObj : ETile 
{

	public ESObj(string SrcName, Vector3 Pos, Vector3 RPos,
		Vector3 SPos, WALL_TYPE Type, WALL_ACTION_TYPE ActType)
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
		m_MatStr = string.Empty;
		m_ResFile = FileLoader.GetLoader();
		SetPos( Pos, RPos, SPos );
		
		Load();
	}

	public override void Load()
	{
		// An empty source name skips loading, so m_GameObject stays null.
		if(m_SrcName == string.Empty)
		{
			return;
		}

		m_ResFile.Set("SceneRes/" + m_SrcName, FileType.FILE_BUNDLE, MyTickLoad);
		m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
	}

	public bool MyTickLoad()
	{
		if( m_ResFile == null ) 
		{ 
			return true; 
		}

		// Returning false means the bundle is not ready yet; true means the work is done or there
		// is nothing to do.
		if( !m_ResFile.IsLoadOK() ) 
		{ 
			return false;
		}

		// The null check keeps repeated successful calls from instantiating a second copy.
		if( m_GameObject == null )
		{
			m_GameObject = GameObject.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset) as GameObject;
			m_GameObject.transform.position = m_Pos;
			m_GameObject.transform.localScale = m_SPos;
			m_GameObject.transform.localEulerAngles = m_RPos;
			InitGameObject(m_GameObject);

			Light li = m_GameObject.GetComponent<Light>();
			if(li != null)
			{
				EMap.m_LightList.Add(li);
			}
		}
		return true;
	}


}
