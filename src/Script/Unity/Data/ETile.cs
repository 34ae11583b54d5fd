/*
 * Loads and places one map tile from a scene bundle, using a semicolon-separated list of material
 * names. The constructor stores the transform and wall types, then calls Load. Load builds the
 * material set and passes TickLoad to the file loader. TickLoad returns false while the bundle or
 * any material is still pending and true once done. It instantiates the object on the first call
 * where the bundle is ready, then assigns materials and collider rules once they are ready too.
 * Tile objects are parented under one shared static root, and IDs come from a static counter that
 * ClearGUID resets to zero.
 */
using UnityEngine;

public class ETile
{
	public string m_SrcName = string.Empty;
	public string m_MatStr = string.Empty;
	public uint m_ID;
	public Vector3 m_Pos;
	public Vector3 m_RPos;
	public Vector3 m_SPos;
	public GameObject m_GameObject;
	public WALL_TYPE m_Type;
	public WALL_ACTION_TYPE m_ActionType;
	public FileLoader m_ResFile;
	/// <summary>
	/// Shared parent named MapObj for tile objects, created at the origin by the first constructor
	/// call that finds it null.
	/// </summary>
	public static UnityEngine.GameObject ms_Fobj = null;
	
	public ObjMaterialInfo m_Materials;
	
	public ETile()
	{
	}
	
	public ETile(string SrcName,Vector3 Pos,
	             Vector3 RPos,
	             Vector3 SPos,
	             string MStr,
	             WALL_TYPE Type,
	             WALL_ACTION_TYPE ActType)
    {
    	// Post-increment: with the counter at 0 the first tile gets ID 0 and leaves the counter at
    	// 1.
    	m_ID = m_sIDCreater++;
    	if (ms_Fobj == null)
    	{
			ms_Fobj = new GameObject();
			ms_Fobj.transform.position = new Vector3( 0, 0, 0 );
			ms_Fobj.name = "MapObj";
    	}
    	m_Type = Type;
    	m_ActionType = ActType;
    	m_Pos = new Vector3(0,0,0);
    	m_RPos = new Vector3(0,0,0);
    	m_SPos = new Vector3(0,0,0);
    	m_SrcName = SrcName;
    	m_MatStr = MStr;
    	//文件句柄
		m_ResFile = FileLoader.GetLoader();
		// Transform values are stored before Load, since TickLoad copies them onto the object when
		// it instantiates it.
		SetPos(Pos,RPos,SPos);
		//加载文件
		Load();
    }
    
    static public uint m_sIDCreater = 0; 
    

    
    public void SetMaterials(string MStr)
    {
    	char[] Cs = {';'};
    	// Empty entries are dropped, so "a;;b;" yields two names and two material slots.
    	string[] SS = MStr.Split(Cs,System.StringSplitOptions.RemoveEmptyEntries);
    	m_Materials = new ObjMaterialInfo(SS);
    }

    public virtual void Load()
    {
    	// With either string empty nothing is requested, TickLoad is never handed to the loader
    	// and m_Materials stays null.
    	if (m_SrcName == string.Empty || m_MatStr == string.Empty)
    	{
    		return;
    	}
    	
    	SetMaterials(m_MatStr);
    	m_ResFile.Set("SceneRes/" + m_SrcName,FileType.FILE_BUNDLE,TickLoad);
    	//本地
    	m_ResFile.Load(ResManager.Get().LoadDirect( m_ResFile, eResPosType.CLIENT ));
    }
    
    
    public   bool TickLoad()
    {
    	if (m_ResFile == null)
    	{
    		return true;
    	}
    	
    	if (m_ResFile.IsLoadOK() == false)
    	{
    		return false;
    	}
    	
    	// Instantiated only on the first call where the bundle is ready; later calls reuse it
    	// while waiting for the materials.
    	if (m_GameObject == null)
    	{
    		
    		m_GameObject = UnityEngine.Object.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset) as GameObject;
    		m_GameObject.transform.position 		= m_Pos;
    		m_GameObject.transform.localScale 		= m_SPos;
    		m_GameObject.transform.localEulerAngles = m_RPos;
    		
    		InitGameObject( m_GameObject );
    	}
    	
    	if (m_GameObject.renderer == null)
    	{
    		m_GameObject.AddComponent<MeshRenderer>();
    	}
    	// Kept hidden on every call until the materials are ready, so the mesh is not drawn
    	// without them.
    	m_GameObject.renderer.enabled = false;
    	
    	if(!m_Materials.IsLoadOK())
    	{
    		return false;
    	}
    	
    	m_GameObject.renderer.sharedMaterials = m_Materials.m_RenderMats;
    	m_GameObject.renderer.enabled = true;
    	

    	
    	// For WALL_DB tiles, a name containing "_fgw_" or usable nav-path data removes any
    	// MeshCollider; otherwise one is added if missing. Either way the layer becomes Ground.
    	if (m_Type == WALL_TYPE.WALL_DB)
    	{
    		//处理碰撞体积
    		MeshCollider bc = m_GameObject.GetComponent<MeshCollider>() as MeshCollider;
    		if( m_GameObject.name.Contains("_fgw_") )
    		{
    			if( bc != null )	UnityEngine.Object.Destroy( bc );
			}
			else if( PathFind.GetNavPathUsable() )
			{
				if( bc != null )	UnityEngine.Object.Destroy( bc );
			}
			else
    		{
    			if( bc == null )	m_GameObject.AddComponent<MeshCollider>();
			}
    		//碰撞地面 layer
			m_GameObject.layer = GameMain.m_sGameMain.m_LayerDic["Ground"];
    	}

    	return true;
    	
    }
    
    public   bool IsLoadOK()
    {
        if (m_ResFile == null)
        {
            return false;
        }
        
        if (m_ResFile.IsLoadOK() == false)
        {
            return false;
        }
            
        if (m_GameObject == null)
        {
            return false;
        }
        
        // Unlike TickLoad, a missing renderer or a null material set counts as loaded here.
        if (m_GameObject.renderer == null)
        {
            return true;
        }
         
        if (m_Materials == null)
        {
        	return true;
        }
        
        if (m_Materials.IsLoadOK() == false)
        {
            return false;
        }
        return true;
    }    
    
    //SetPosition of tile
    public   void SetPos(Vector3 Vec,Vector3 RVec,Vector3 SVec)
    {
        m_Pos.x = Vec.x;
        m_Pos.y = Vec.y;
        m_Pos.z = Vec.z;
        m_RPos.x = RVec.x;
        m_RPos.y = RVec.y;
        m_RPos.z = RVec.z;	
        m_SPos.x = SVec.x;
        m_SPos.y = SVec.y;
        m_SPos.z = SVec.z;
    }

    /// <summary>
    /// Releases the loader, destroys the instance with asset destruction allowed, then the
    /// materials, nulling each reference afterwards.
    /// </summary>
    public   void Destroy()
    {
    	if (m_ResFile != null)
    		m_ResFile.Clear(true);
    	m_ResFile = null;
    	UnityEngine.Object.DestroyImmediate(m_GameObject,true);
    	m_GameObject = null;
    	
    	if (m_Materials != null)
    	{
    		m_Materials.Destroy();
    	}
    	m_Materials = null;
    }
    
    public static void ClearGUID()
    {
    	m_sIDCreater = 0;
    }
    
    /// <summary>
    /// An object whose name contains "maincamera" is not reparented; if it has HeightDepthOfField,
    /// that component is focused on the local player's collider. Every other object goes under
    /// ms_Fobj.
    /// </summary>
    public void InitGameObject(GameObject obj)
    {
        if( obj.name.Contains("maincamera") )
        {
            HeightDepthOfField heightDepthOfField = obj.GetComponent<HeightDepthOfField>();
            if( heightDepthOfField != null )
            {
                Collider collider = GameMain.m_sGameMain.m_Me.GetCollider();
                if( collider != null )
                {
                    heightDepthOfField.objectFocus = collider.transform;
                }
            }
        }
        else
        {
    	    obj.transform.parent = ms_Fobj.transform;
        }
    }
}
