/*
 * Loads a weapon model from its own bundle and hangs it on a named slot transform of an owner
 * object. The constructor starts the bundle load, and IsLoadOK turns true only after the bundle
 * has loaded and an asynchronous asset request from it has finished. Create needs that finished
 * request. ChangeModel releases everything, then starts loading again with m_NeedRebuild set.
 */
using UnityEngine;

public class EWeapon
{
	public AssetBundleRequest m_ObjectRequest;
	public string m_Name;
	public string m_ModelType;
	public string m_SlotName;
	public GameObject m_Model = null;
	public bool m_NeedRebuild = false;
	public FileLoader m_ResFile = null;
	public GameObject m_Owner = null;

	static public string m_sPath = "Model/weapon/";

	public EWeapon(string name, string slotName)
	{
		m_Name = name;
		m_ModelType = name;
		m_SlotName = slotName;
		m_ResFile = FileLoader.GetLoader();
		Init( );
	}
	
	public void Init( )
	{
		m_NeedRebuild = true;
		m_ResFile.Set(m_sPath + m_Name, FileType.FILE_BUNDLE, TickLoad);
		m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
	}

	public bool TickLoad()
	{
		if( !m_ResFile.IsLoadOK() ) 
		{ 
			return false;
		}

		if( m_ObjectRequest == null )
		{
			// The request is started only once, and later calls reuse it.
			m_ObjectRequest = m_ResFile.m_File.GetBundle().LoadAsync(m_Name, typeof(GameObject));
		}

		return true;
	}

	public bool IsLoadOK()
	{
		if( !m_ResFile.IsLoadOK() ) 
		{ 
			return false;
		}
		
		if( m_ObjectRequest == null )
		{
			m_ObjectRequest = m_ResFile.m_File.GetBundle().LoadAsync(m_Name, typeof(GameObject));
		}
		
		if ( m_ObjectRequest == null || !m_ObjectRequest.isDone)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Attaches to the first transform under obj whose name contains the slot name; if none
	/// matches, no model is made, but m_NeedRebuild is still cleared.
	/// </summary>
	public void Create(GameObject obj)
	{
		Transform[] TransList = obj.GetComponentsInChildren<Transform>();

		foreach( Transform Child in TransList )
		{
			if( Child.gameObject.name.Contains(m_SlotName) )
			{
				m_Owner = obj;
				m_Model = (GameObject)Object.Instantiate(m_ObjectRequest.asset);
				m_Model.transform.parent = Child;
				m_Model.transform.localPosition = new Vector3(0,0,0);
				// Wing models are rolled 90 degrees about Z and keep their prefab scale; other
				// slots get zero rotation and unit scale.
				if(m_SlotName == WEAPON_POSITION.WING)
				{
					m_Model.transform.localEulerAngles = new Vector3(0,0,90);
				}
				else
				{
					m_Model.transform.localEulerAngles = new Vector3(0,0,0);
					m_Model.transform.localScale = new Vector3(1f, 1f, 1f);
				}

				Renderer[] rs = m_Model.GetComponentsInChildren<Renderer>();
				foreach(Renderer r in rs)
				{
					// Wing renderers use queue 2460, one below the 2461 of other slots, so they
					// draw just before them.
					if(m_SlotName == WEAPON_POSITION.WING)
					{
						r.material.renderQueue = 2460;
					}
					else
					{
						r.material.renderQueue = 2461;
					}
				}

				break;
			}
		}
		m_NeedRebuild = false;
	}

	/// <summary>
	/// The new slot is stored even with no model yet, so a later Create uses it; reparenting always
	/// resets rotation to zero, including for the wing slot.
	/// </summary>
	public void ChangPosition(string pos)
	{
		if(m_SlotName == pos)
		{
			return;
		}


		m_SlotName = pos;
		if(m_Model == null || m_Owner == null)
		{
			return;
		}


		Transform[] TransList = m_Owner.GetComponentsInChildren<Transform>();
		
		foreach( Transform Child in TransList )
		{
			if( Child.gameObject.name.Contains(m_SlotName) )
			{
				m_Model.transform.parent = Child;
				m_Model.transform.localPosition = new Vector3(0,0,0);
				m_Model.transform.localEulerAngles = new Vector3(0,0,0);
				m_Model.transform.localScale = new Vector3(1f, 1f, 1f);
				break;
			}
		}
	}

	/// <summary>
	/// Afterwards m_ResFile is null, and TickLoad and IsLoadOK need it until ChangeModel assigns a
	/// new loader.
	/// </summary>
	public void Destroy()
	{
		if(m_ResFile != null)
		{
			m_ResFile.Clear(false);
			m_ResFile = null;
		}

		m_ObjectRequest = null;
		if(null != m_Model)
		{
			GameObject.Destroy(m_Model);
			m_Model = null;
		}
	}

	public void ChangeModel(string name)
	{
		Destroy();
		m_Name = name;
		if(m_ResFile == null)
		{
			m_ResFile = FileLoader.GetLoader();
		}
		m_ResFile.Set(m_sPath + m_Name, FileType.FILE_BUNDLE, TickLoad);
		m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
		m_ObjectRequest = null;
		m_NeedRebuild = true;
	}
}
