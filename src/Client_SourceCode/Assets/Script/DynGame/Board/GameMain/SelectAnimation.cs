/*
 * Builds the animated selection marker placed under a chosen item. The atlas is static and loaded
 * once from an asset bundle; until it is ready a new marker is returned empty and TickLoad adds
 * the sprite when loading ends. Get returns a new instance each call, so index and m_Go belong to
 * that call while m_atlas is shared.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectAnimation
{
	private FileLoader m_File;

	private SelectAnimation()
	{

	}
	
	public static SelectAnimation Get()
	{
		return new SelectAnimation();
	}
	
	public static UIAtlas m_atlas;
	private GameObject m_Go;
	private int index;
	private List< GameObject > m_list = new List<GameObject>();

	string s = Util.GetUIDirectoryName();
	//--创建选择的动画并附加动画效果
	public GameObject CreateSelcetObj()
	{
		// index starts at 0 on each instance, so a marker from a fresh Get is named
		// SelectAnimation1.
		m_Go=new GameObject();
		index++;
		m_Go.name="SelectAnimation"+index;
		m_Go.transform.localScale=new Vector3(1,1,1);

		if(m_atlas==null)
		{
			m_File=FileLoader.GetLoader();
			m_File.Set(s + "selanimationatlas",FileType.FILE_BUNDLE,TickLoad);
			m_File.Load(ResManager.Get().LoadDirect(m_File, eResPosType.CLIENT));
		}else
		{
			AddComp(m_Go);
		}
		return m_Go;

	}

	//--创建选择的动画并附加动画效果,这个方法有一个物体作为 父体的方法
	public GameObject CreateSelcetObj(Transform mParent)
	{
		GameObject mGo=CreateSelcetObj();
		mGo.transform.parent=mParent;
		mGo.transform.localScale=new Vector3(1,1,1);
		mGo.transform.localPosition=new Vector3(0,0,-1);
		return mGo;
	}
	
	/// <summary>
	/// 添加动画效果
	/// </summary>
	private void AddComp(GameObject obj)
	{
		// Cycles atlas sprites whose names start with SA at 8 frames per second.
		UISprite sp = NGUITools.AddWidget<UISprite> (obj);
		sp.atlas = m_atlas;
		UISpriteAnimation ani = sp.gameObject.AddComponent<UISpriteAnimation> ();
		ani.framesPerSecond = 8;
		ani.namePrefix="SA";
	}

	/// <summary>
	/// Returns false while the file is loading and true once the pending marker has its sprite. An
	/// atlas loaded meanwhile is reused; otherwise the bundle's main asset is instantiated and kept
	/// across scene loads.
	/// </summary>
	private bool TickLoad()
	{
		if(m_File==null)
			return true;
		if(!m_File.IsLoadOK())
			return false;
		if(m_atlas!=null)
		{
			AddComp(m_Go);
			return true;
		}
		m_atlas=((GameObject)(GameObject.Instantiate(m_File.GetFile().GetBundle().mainAsset))).GetComponent<UIAtlas>();
		GameObject.DontDestroyOnLoad(m_atlas.gameObject);
		AddComp(m_Go);
		return true;
	}
}
