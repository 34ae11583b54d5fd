/*
 * Wraps one UI panel's bundle load. SetUIName starts the request with TickLoad as the loader's
 * callback. Once the bundle is ready, TickLoad instantiates the panel, keeps it across scene loads
 * and hands it to EUI.Generate. It then runs the optional callback and releases the loader. The
 * loader is cleared immediately when no entry in GameUI's m_GameList has an m_SrcName equal to
 * m_UIName, and through Clear otherwise.
 */
using UnityEngine;

public class EUISection	
{
	public EUISectionFunc m_Func;	//函数
	bool m_FuncParameter;
	public GameObject m_UIGame;		//UI游戏物体
	public FileLoader m_ResFile;	//资源文件句柄
	public string m_UIName;
	//-----配置参数---------
	public UILayer  m_Type;			//对应的UI类型
	public string m_Name;			//UI名称
	
	string m_SrcName;
	
	public EUISection(UILayer type,string name,EUISectionFunc f,bool para)
	{
		m_Func  = f;
		m_FuncParameter = para;
		m_Type = type;
		m_Name = name;
		m_ResFile = FileLoader.GetLoader();
		Init();	
	}
	
	public void Init()
	{
		GameObject.DontDestroyOnLoad(m_UIGame);
	}
	
	
	public void SetUIName(string UIName)
	{
		m_UIName = UIName;
		
		m_SrcName = m_Name;
		
		m_ResFile.Set(m_SrcName,FileType.FILE_BUNDLE,TickLoad);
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
		
		m_UIGame = UnityEngine.Object.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset) as GameObject;
		GameObject.DontDestroyOnLoad(m_UIGame);
		
		EUI.Get().Generate(this);
		if (m_Func != null)
		{
			m_Func(m_FuncParameter);
			// Cleared so the callback runs only once.
			m_Func = null;
		}
		
		bool bNotFind = true;
		for(int i=0; i<GameUI.Get().m_GameList.Count; ++i)
		{
			UIBase ebase = (UIBase)(GameUI.Get().m_GameList[i]);
			if( ebase.m_SrcName == m_UIName )
			{
				bNotFind = false;
				break;
			}
		}
		if (m_ResFile != null)
		{
			if (bNotFind)
				m_ResFile.ClearImmediately(false);
			else
				m_ResFile.Clear(false);
			// The loader is dropped after instantiation, so any later TickLoad call returns true
			// at once.
			m_ResFile = null;
		}			
		return true;
	}		
	
	public void LeaveScene()
	{
		if (m_ResFile != null)
		{
			m_ResFile.Clear (false);
		}
		m_ResFile = null;
		GameObject.Destroy( m_UIGame );
		m_UIGame = null;
	}
	
	public void Tick()
	{
	}		
}
