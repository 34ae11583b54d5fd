/*
 * Holds a tile's ordered material list. The constructor starts loading one ObjMaterial per name
 * under "Materials/". IsLoadOK copies each ready material into the same slot of m_RenderMats and
 * returns true only when every slot is ready.
 */
using UnityEngine;

public class ObjMaterialInfo
{
	public string[] m_InfoS;
	public int m_Cnt = 0;
	public ObjMaterial[] m_Mats;
	public Material[] m_RenderMats;
	
	public ObjMaterialInfo(string[] SS)
	{
		m_Cnt = SS.Length;
		m_InfoS = SS;
		m_RenderMats = new Material[m_Cnt];
		m_Mats = new ObjMaterial[m_Cnt];
		for (int i=0;i < m_Cnt;i++)
		{
			m_Mats[i] = new ObjMaterial();
			m_Mats[i].m_Name = m_InfoS[i];
			m_Mats[i].m_Src = "Materials/" + m_InfoS[i];
			m_Mats[i].Load();
		}
	}

	public bool IsLoadOK()
	{
		bool IsOK=true;
		for (int i=0;i < m_Cnt;i++)
		{
			if (m_Mats[i].m_IsLoadOK == false)
			{
				IsOK = false;
			}
			else
			{
				m_RenderMats[i] = m_Mats[i].m_Mat;
			}
		}
		return IsOK;
	}
	public void Destroy()
	{
		for (int i=0;i < m_Cnt;i++)
		{
			if (m_Mats[i] != null)
			{
				m_Mats[i].Destory();
				m_Mats[i].m_IsLoadOK = false;
				m_Mats[i] = null;
			}

			m_RenderMats[i] = null;
		}
	}
}
