/*
 * Loads one material from the bundle named by m_Src. Load starts the request with TickLoad as the
 * callback, and TickLoad stores an instantiated copy of the bundle's main asset in m_Mat and sets
 * m_IsLoadOK, which ObjMaterialInfo checks.
 */
using UnityEngine;

public class ObjMaterial
{
	public string m_Src = string.Empty;
	public FileLoader m_ResFile;
	public Material m_Mat;
	public string m_Name = string.Empty;
	public bool m_IsLoadOK = false;
	
	public ObjMaterial()
	{
		m_ResFile = FileLoader.GetLoader();
	}
	
	public void Load()
	{
		if (m_Src == string.Empty)
		{
			return;
		}
		if (m_ResFile == null)
			m_ResFile = FileLoader.GetLoader();
		if(m_ResFile==null)
		{
			return;
		}
		// Reset so that a reload reports not ready until the new bundle arrives.
		m_IsLoadOK = false;
		m_ResFile.Set(m_Src,FileType.FILE_BUNDLE,TickLoad);
		//本地
		m_ResFile.Load(ResManager.Get().LoadDirect( m_ResFile, eResPosType.CLIENT ));
	}
	
	public bool TickLoad()
	{
		if (m_ResFile == null)
		{
			return true;
		}
		
		if (m_ResFile.IsLoadOK() == false)
		{
			return false;
		}

		m_Mat = UnityEngine.Object.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset) as Material;
		m_IsLoadOK = true;
		return true;
	}
		
	public void Destory()
	{
		if (m_ResFile != null)
			m_ResFile.Clear(true);
		m_ResFile = null;
		GameObject.Destroy( m_Mat );
		m_Mat = null;		
	}
}
