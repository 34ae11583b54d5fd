/*
 * Holds the game's UI as a lazily created singleton. Init starts asynchronous loads of fonts,
 * atlases and a default model. Once TickLoad sees all of them ready, it calls Register, which puts
 * the UI managers into five layer lists. Update runs only the layer chosen by GameMain's current
 * GAME_STATE, and DrawUI calls Show(false) on open managers of the other layers. VersionInit is a
 * lighter path that loads only the main font and the public background atlas, then registers the
 * two pop-up boxes. The remaining methods are helpers for the shop, the dictionary and config
 * tables, public backgrounds and a burst animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;

/// <summary>
/// Only one instance exists, made by Get; the private constructor keeps other code from creating
/// more.
/// </summary>
public class GameUI
{
	// 存放在不同thread中的UIBase
	private ArrayList[] m_List;
	/// <summary>
	/// Nothing in this class adds to this list; while the state is GAME_STATE_GAME, DrawUI calls
	/// Show(false) on every entry in it, whatever its m_isOpen flag.
	/// </summary>
	public ArrayList m_GameList;

	/// <summary>
	/// Set by Register or VersionRegister from the object at "UIRoot/Camera".
	/// </summary>
	public Camera  m_UICamera;
	/// <summary>
	/// Main UI font; Init and VersionInit only start loading it when both this field and its loader
	/// are null, so a second init call does not load it twice.
	/// </summary>
	public UIFont m_MyFont;
	/// <summary>
	/// Each tips font and atlas below stays null until its tick callback instantiates it, and
	/// TickLoad waits for all of them.
	/// </summary>
	public UIFont m_RedTipsFont;
	public UIFont m_GreenTipsFont;
	public UIFont m_YellowTipsFont;
	public UIFont m_BrownTipsFont;
	public UIFont m_OrangeTipsFont;
	public UIFont m_PurpleTipsFont;
	public UIAtlas m_HeadsAtlas;
	public UIAtlas m_EquipAtlas;
	public UIAtlas m_ItemAtlas;
	/// <summary>
	/// Null until TickLoadPublic_BG_Atlas runs; SetPublicBg assigns this atlas to sprites.
	/// </summary>
	public UIAtlas m_PubBGAtlas = null;
	public UIAtlas m_PubTuPoAtlas = null;

	/// <summary>
	/// Each loader is set in Init or VersionInit and set back to null by its tick callback once the
	/// asset is taken out, which is how a callback knows it has already finished.
	/// </summary>
	private FileLoader m_ResFileFont = null;
	private FileLoader m_ResFileRedTipsFont = null;
	private FileLoader m_ResFileGreenTipsFont = null;
	private FileLoader m_ResFileYellowTipsFont = null;
	private FileLoader m_ResFileBrownTipsFont = null;
	private FileLoader m_ResFileOrangeTipsFont = null;
	private FileLoader m_ResFilePurpleTipsFont = null;
	private FileLoader m_ResFileHeadAtlas = null;
	private FileLoader m_ResFileEquipAtlas = null;
	private FileLoader m_ResFileItemAtlas = null;
	private FileLoader m_ResFilePublic_BGAtlas = null;
	private FileLoader m_ResFilePublic_FGAtlas = null;
	private FileLoader m_ResFilePublic_TUPOAtlas = null;

	/// <summary>
	/// Set by Register at its very end and read through InitOK, so it is true only after every
	/// manager has been added.
	/// </summary>
	private bool initok = false;
	/// <summary>
	/// Set by VersionRegister, the light path, separately from initok.
	/// </summary>
	public bool initok1 = false;
	/// <summary>
	/// Tables fetched on first use and cached by GetDicText and GetGlobalText.
	/// </summary>
	private Table m_DictionaryTable = null;
	private Table m_GlobalTable = null;
	
	public List<string> m_TitleList = new List<string>();
	public Vector3 m_DefaultFontScale = new Vector3(21, 22, 1);

	/// <summary>
	/// Colors are 0–255 channel values divided by 255; for example m_BGColor1 is RGB (6, 103, 107).
	/// SetPublicBg applies them to sprites named PublicBg1 to PublicBg4.
	/// </summary>
	public Color m_BGColor1 = new Color(6f / 255f, 103f / 255f, 107f / 255f);
	public Color m_BGColor2 = new Color(20f / 255f, 38f / 255f, 36f / 255f);
	public Color m_BGColor3 = new Color(54f / 255f, 32f / 255f, 11f / 255f);
	public Color m_BGColor4 = new Color(92f / 255f, 225f / 255f, 205f / 255f);

	/// <summary>
	/// Default model bundle fetched with WWW rather than FileLoader; TickLoad polls isDone and
	/// error, then disposes it and clears the field.
	/// </summary>
	WWW m_ResFileDefaultModel = null;
	public GameObject m_DefaultModel = null;

	/// <summary>
	/// While true, the next OnEnterGameScene calls CreateRoleManager.EnterScene and clears it; the
	/// Flag setter can arm it again.
	/// </summary>
	private bool flag = true;

	private GameUI()
	{
		// Five layers: Update runs layer 0 in GAME_STATE_INIT, 4 in APPRUN, 1 in START, 2 in
		// CSCENE and 3 in GAME. DrawUI treats index (int)m_State as the current layer.
		m_List = new ArrayList[5];
		for (int i = 0; i < 5; i++) m_List[i] = new ArrayList();
		m_GameList = new ArrayList();
	}

	/// <summary>
	/// Created as soon as the class's static fields are initialized, before any Init; Register
	/// parents it under the UI anchor and adds its components only once.
	/// </summary>
	static GameObject itemManager = new GameObject();
	static GameUI m_GameUI = null;
	/// <summary>
	/// Creates the single instance on the first call and returns that same object on every later
	/// call.
	/// </summary>
	public static GameUI Get()
	{
		if (m_GameUI == null) {
			m_GameUI = new GameUI();
		}
		return m_GameUI;
	}

    public void PreInit()
    {
        // Only registers and launches the resource update board, in layer 4.
        PreRegister();
    }

	public void Init()
	{
		// LoadManager joins layer 0 first, so it is updated during GAME_STATE_INIT.
		m_List[0].Add(LoadManager.Get());
		LoadManager.Get().Init();
		// Every bundle path below is this UI directory plus a bundle name.
		string gdir = Util.GetUIDirectoryName();
		// The main font is skipped if VersionInit already loaded it or is loading it.
		if (m_ResFileFont == null && null == m_MyFont)
		{
			m_ResFileFont = FileLoader.GetLoader();
			m_ResFileFont.Set(
				gdir + "MyFont",
				FileType.FILE_BUNDLE,
				TickLoadFont);
			// Load receives what ResManager.LoadDirect returns for this loader at the CLIENT
			// position; the callback given to Set is what copies the loaded font into m_MyFont.
			m_ResFileFont.Load(ResManager.Get().LoadDirect(m_ResFileFont, eResPosType.CLIENT));
		}
		// The red tips font and the assets after it have no guard, so each Init call sets up a new
		// loader for them.
		m_ResFileRedTipsFont = FileLoader.GetLoader();
		m_ResFileRedTipsFont.Set(
			gdir + "RedTipsFont",
			FileType.FILE_BUNDLE,
			TickLoadRedTipsFont);
		m_ResFileRedTipsFont.Load(ResManager.Get().LoadDirect(m_ResFileRedTipsFont, eResPosType.CLIENT));

		m_ResFileGreenTipsFont = FileLoader.GetLoader();
		m_ResFileGreenTipsFont.Set(
			gdir + "GreenTipsFont",
			FileType.FILE_BUNDLE,
			TickLoadGreenTipsFont);
		m_ResFileGreenTipsFont.Load(ResManager.Get().LoadDirect(m_ResFileGreenTipsFont, eResPosType.CLIENT));

		m_ResFileYellowTipsFont = FileLoader.GetLoader();
		m_ResFileYellowTipsFont.Set(
			gdir + "YellowTipsFont",
			FileType.FILE_BUNDLE,
			TickLoadYellowTipsFont);
		m_ResFileYellowTipsFont.Load(ResManager.Get().LoadDirect(m_ResFileYellowTipsFont, eResPosType.CLIENT));

		m_ResFileBrownTipsFont = FileLoader.GetLoader();
		m_ResFileBrownTipsFont.Set(
			gdir + "BrownTipsFont",
			FileType.FILE_BUNDLE,
			TickLoadBrownTipsFont);
		m_ResFileBrownTipsFont.Load(ResManager.Get().LoadDirect(m_ResFileBrownTipsFont, eResPosType.CLIENT));

		m_ResFileOrangeTipsFont = FileLoader.GetLoader();
		m_ResFileOrangeTipsFont.Set(
			gdir + "OrangeTipsFont",
			FileType.FILE_BUNDLE,
			TickLoadOrangeTipsFont);
		m_ResFileOrangeTipsFont.Load(ResManager.Get().LoadDirect(m_ResFileOrangeTipsFont, eResPosType.CLIENT));

		m_ResFilePurpleTipsFont = FileLoader.GetLoader();
		m_ResFilePurpleTipsFont.Set(
			gdir + "PurpleTipsFont",
			FileType.FILE_BUNDLE,
			TickLoadPurpleTipsFont);
		m_ResFilePurpleTipsFont.Load(ResManager.Get().LoadDirect(m_ResFilePurpleTipsFont, eResPosType.CLIENT));

		m_ResFileHeadAtlas = FileLoader.GetLoader();
		m_ResFileHeadAtlas.Set(
			gdir + "HeadsAtlas", 
			FileType.FILE_BUNDLE,
			TickLoadHeadAtlas);
		m_ResFileHeadAtlas.Load(ResManager.Get().LoadDirect(m_ResFileHeadAtlas, eResPosType.CLIENT));

		m_ResFileEquipAtlas = FileLoader.GetLoader();
		// The equipment atlas bundle is named "equatlas", which is also the name GetAtlasByName
		// matches for it.
		m_ResFileEquipAtlas.Set(
			gdir + "equatlas",
			FileType.FILE_BUNDLE,
			TickLoadEquAtlas);
		m_ResFileEquipAtlas.Load(ResManager.Get().LoadDirect(m_ResFileEquipAtlas, eResPosType.CLIENT));

		m_ResFileItemAtlas = FileLoader.GetLoader();
		m_ResFileItemAtlas.Set(
			gdir + "itematlas",
			FileType.FILE_BUNDLE,
			TickLoadItemAtlas);
		m_ResFileItemAtlas.Load(ResManager.Get().LoadDirect(m_ResFileItemAtlas, eResPosType.CLIENT));

		// Same guard as the main font, since VersionInit may already have loaded this atlas.
		if (m_ResFilePublic_BGAtlas == null && null == m_PubBGAtlas)
		{
			m_ResFilePublic_BGAtlas = FileLoader.GetLoader();
			m_ResFilePublic_BGAtlas.Set(
				gdir + "Public_BG_Atlas",
				FileType.FILE_BUNDLE,
				TickLoadPublic_BG_Atlas);
			m_ResFilePublic_BGAtlas.Load(ResManager.Get().LoadDirect(m_ResFilePublic_BGAtlas, eResPosType.CLIENT));
		}

		m_ResFilePublic_TUPOAtlas = FileLoader.GetLoader();
		m_ResFilePublic_TUPOAtlas.Set(
			gdir + "Public_Animation_Atlas",
			FileType.FILE_BUNDLE,
			TickLoadPublic_TOPO_Atlas);
		m_ResFilePublic_TUPOAtlas.Load(ResManager.Get().LoadDirect(m_ResFilePublic_TUPOAtlas, eResPosType.CLIENT));
		
		if (Application.platform == RuntimePlatform.Android)
		{
			m_ResFileDefaultModel = new WWW(Util.GetModelDataPath() + "defaultmodel/model.unity3d");
		}
		else
		{
			m_ResFileDefaultModel = new WWW("file://" + Util.GetModelDataPath() + "/defaultmodel/model.unity3d");
		}

		// Hands TickLoad to a LoadCommond; TickLoad returns false until every asset is ready and
		// then registers the managers.
		new LoadCommond(TickLoad);
	}
	
	bool TickLoad()
	{
		// Each check returns false until the matching callback has filled the field, so Register
		// cannot run with a missing font or atlas.
		if (m_MyFont == null) return false;
		if (m_RedTipsFont == null) return false;
		if (m_GreenTipsFont == null) return false;
		if (m_YellowTipsFont == null) return false;
		if (m_BrownTipsFont == null) return false;
		if (m_OrangeTipsFont == null) return false;
		if (m_PurpleTipsFont == null) return false;
		if (m_HeadsAtlas == null) return false;
		if (m_EquipAtlas == null) return false;
		if (m_ItemAtlas == null) return false;
		if (m_PubBGAtlas == null) return false;
		if (m_PubTuPoAtlas == null) return false;
		// A failed download leaves error non-null, and this line keeps returning false for it.
		if (!m_ResFileDefaultModel.isDone || m_ResFileDefaultModel.error != null) return false;
		// The model is cloned from the bundle's main asset, parked at (5000, 5000, 5000) away from
		// the scene and kept across scene loads, the same as each font and atlas.
		m_DefaultModel = MonoBehaviour.Instantiate(m_ResFileDefaultModel.assetBundle.mainAsset) as GameObject;
		m_DefaultModel.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_DefaultModel);
		// The WWW is disposed only after the clone exists, because the clone is taken from its
		// assetBundle.
		m_ResFileDefaultModel.Dispose();
		m_ResFileDefaultModel = null;
		
		// Register runs last, once all shared assets exist.
		Register();
		return true;
	}
	
	/// <summary>
	/// Starts loading only the main font and the public background atlas, with the same guards as
	/// Init, so a later Init does not request these two again.
	/// </summary>
	public void VersionInit()
	{
		string gdir = Util.GetUIDirectoryName();
		if (m_ResFileFont == null && null == m_MyFont)
		{
			m_ResFileFont = FileLoader.GetLoader();
			m_ResFileFont.Set(
				gdir + "MyFont",
				FileType.FILE_BUNDLE,
				TickLoadFont);
			m_ResFileFont.Load(ResManager.Get().LoadDirect(m_ResFileFont, eResPosType.CLIENT));
		}

		if (m_ResFilePublic_BGAtlas == null && null == m_PubBGAtlas)
		{
			m_ResFilePublic_BGAtlas = FileLoader.GetLoader();
			m_ResFilePublic_BGAtlas.Set(
				gdir + "Public_BG_Atlas",
				FileType.FILE_BUNDLE,
				TickLoadPublic_BG_Atlas);
			m_ResFilePublic_BGAtlas.Load(ResManager.Get().LoadDirect(m_ResFilePublic_BGAtlas, eResPosType.CLIENT));
		}

		new LoadCommond(VersionTickLoad);

	}

	/// <summary>
	/// Waits on just the two assets VersionInit loads, then registers the pop-up boxes.
	/// </summary>
	bool VersionTickLoad()
	{
		if (m_MyFont == null) return false;
		if (m_PubBGAtlas == null) return false;
		VersionRegister();
		return true;
	}

	void VersionRegister()
	{
		// Needs an object at "UIRoot/Camera" that has a Camera, such as the clone SetUIRoot names
		// "UIRoot"; if the object is missing, GetComponent is called on null and throws.
		m_UICamera = GameObject.Find("UIRoot/Camera").GetComponent<Camera>();

		// Only the two pop-up box managers are registered and initialised here, both in the game
		// layer.
		m_List[3].Add(Popbox1Manager.Get());
		Popbox1Manager.Get().Init();
		m_List[3].Add(Popbox2Manager.Get());
		Popbox2Manager.Get().Init();
		
		initok1 = true;
	}

	/// <summary>
	/// Returns true at once when the loader is already null, so calls after success do nothing;
	/// returns false while the file is still loading.
	/// </summary>
	bool TickLoadFont()
	{
		if (m_ResFileFont == null)
			return true;
		if (!m_ResFileFont.IsLoadOK())
			return false;
		// Clones the bundle's main asset and takes its UIFont; the as-cast gives null if the asset
		// is not a GameObject, and GetComponent then throws.
		m_MyFont = (MonoBehaviour.Instantiate(m_ResFileFont.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIFont>();
		// Parked far from the origin and marked DontDestroyOnLoad so the font object survives
		// scene changes.
		m_MyFont.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_MyFont.gameObject);
		
		// Releases the loader with ClearImmediately(false) and nulls the field, which makes the
		// early return at the top fire on later calls.
		if (m_ResFileFont != null) 
		{
			m_ResFileFont.ClearImmediately(false);
			m_ResFileFont = null; 
		}
		return true;
	}
	
	/// <summary>
	/// Same steps as TickLoadFont for the red tips font; the tips-font and atlas callbacks below
	/// differ only in their field, loader and component type.
	/// </summary>
	bool TickLoadRedTipsFont()
	{
		if (m_ResFileRedTipsFont == null)
			return true;
		if (!m_ResFileRedTipsFont.IsLoadOK())
			return false;
		m_RedTipsFont = (MonoBehaviour.Instantiate(m_ResFileRedTipsFont.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIFont>();
		m_RedTipsFont.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_RedTipsFont.gameObject);
		
		if (m_ResFileRedTipsFont != null) 
		{
			m_ResFileRedTipsFont.ClearImmediately(false);
			m_ResFileRedTipsFont = null; 
		}
		return true;
	}

	bool TickLoadBrownTipsFont()
	{
		if (m_ResFileBrownTipsFont == null)
			return true;
		if (!m_ResFileBrownTipsFont.IsLoadOK())
			return false;
		m_BrownTipsFont = (MonoBehaviour.Instantiate(m_ResFileBrownTipsFont.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIFont>();
		m_BrownTipsFont.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_BrownTipsFont.gameObject);
		
		if (m_ResFileBrownTipsFont != null) 
		{
			m_ResFileBrownTipsFont.ClearImmediately(false);
			m_ResFileBrownTipsFont = null; 
		}
		return true;
	}

	bool TickLoadOrangeTipsFont()
	{
		if (m_ResFileOrangeTipsFont == null)
			return true;
		if (!m_ResFileOrangeTipsFont.IsLoadOK())
			return false;
		m_OrangeTipsFont = (MonoBehaviour.Instantiate(m_ResFileOrangeTipsFont.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIFont>();
		m_OrangeTipsFont.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_OrangeTipsFont.gameObject);
		
		if (m_ResFileOrangeTipsFont != null) 
		{
			m_ResFileOrangeTipsFont.ClearImmediately(false);
			m_ResFileOrangeTipsFont = null; 
		}
		return true;
	}

	bool TickLoadPurpleTipsFont()
	{
		if (m_ResFilePurpleTipsFont == null)
			return true;
		if (!m_ResFilePurpleTipsFont.IsLoadOK())
			return false;
		m_PurpleTipsFont = (MonoBehaviour.Instantiate(m_ResFilePurpleTipsFont.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIFont>();
		m_PurpleTipsFont.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_PurpleTipsFont.gameObject);
		
		if (m_ResFilePurpleTipsFont != null) 
		{
			m_ResFilePurpleTipsFont.ClearImmediately(false);
			m_ResFilePurpleTipsFont = null; 
		}
		return true;
	}

	bool TickLoadGreenTipsFont()
	{
		if (m_ResFileGreenTipsFont == null)
			return true;
		if (!m_ResFileGreenTipsFont.IsLoadOK())
			return false;
		m_GreenTipsFont = (MonoBehaviour.Instantiate(m_ResFileGreenTipsFont.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIFont>();
		m_GreenTipsFont.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_GreenTipsFont.gameObject);
		
		if (m_ResFileGreenTipsFont != null) 
		{
			m_ResFileGreenTipsFont.ClearImmediately(false);
			m_ResFileGreenTipsFont = null; 
		}
		return true;
	}

	bool TickLoadYellowTipsFont()
	{
		if(m_ResFileYellowTipsFont == null)
			return true;
		if (!m_ResFileYellowTipsFont.IsLoadOK())
			return false;
		m_YellowTipsFont = (MonoBehaviour.Instantiate(m_ResFileYellowTipsFont.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIFont>();
		m_YellowTipsFont.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_YellowTipsFont.gameObject);
		
		if (m_ResFileYellowTipsFont != null) 
		{
			m_ResFileYellowTipsFont.ClearImmediately(false);
			m_ResFileYellowTipsFont = null; 
		}
		return true;
	}

	/// <summary>
	/// Like the font callbacks, but the component taken from the clone is a UIAtlas.
	/// </summary>
	bool TickLoadHeadAtlas()
	{
		if (m_ResFileHeadAtlas == null)
			return true;
		if (!m_ResFileHeadAtlas.IsLoadOK())
			return false;
		m_HeadsAtlas = (MonoBehaviour.Instantiate(m_ResFileHeadAtlas.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIAtlas>();
		m_HeadsAtlas.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_HeadsAtlas.gameObject);

		if (m_ResFileHeadAtlas != null) 
		{
			m_ResFileHeadAtlas.ClearImmediately(false);
			m_ResFileHeadAtlas = null; 
		}
		return true;
	}

	bool TickLoadEquAtlas()
	{
		if (m_ResFileEquipAtlas == null)
			return true;
		if (!m_ResFileEquipAtlas.IsLoadOK())
			return false;
		m_EquipAtlas = (MonoBehaviour.Instantiate(m_ResFileEquipAtlas.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIAtlas>();
		m_EquipAtlas.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_EquipAtlas.gameObject);
		
		if (m_ResFileEquipAtlas != null) 
		{
			m_ResFileEquipAtlas.ClearImmediately(false);
			m_ResFileEquipAtlas = null; 
		}
		return true;
	}

	bool TickLoadItemAtlas()
	{
		if (m_ResFileItemAtlas == null)
			return true;
		if (!m_ResFileItemAtlas.IsLoadOK())
			return false;
		m_ItemAtlas = (MonoBehaviour.Instantiate(m_ResFileItemAtlas.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIAtlas>();
		m_ItemAtlas.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_ItemAtlas.gameObject);

		if (m_ResFileItemAtlas != null) 
		{
			m_ResFileItemAtlas.ClearImmediately(false);
			m_ResFileItemAtlas = null; 
		}
		return true;
	}

	bool TickLoadPublic_BG_Atlas()
	{
		if (m_ResFilePublic_BGAtlas == null)
			return true;
		if (!m_ResFilePublic_BGAtlas.IsLoadOK())
			return false;
		m_PubBGAtlas = (MonoBehaviour.Instantiate(m_ResFilePublic_BGAtlas.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIAtlas>();
		m_PubBGAtlas.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_PubBGAtlas.gameObject);

		if (m_ResFilePublic_BGAtlas != null) 
		{
			m_ResFilePublic_BGAtlas.ClearImmediately(false);
			m_ResFilePublic_BGAtlas = null; 
		}
		return true;
	}
	/// <summary>
	/// Fills m_PubTuPoAtlas from the "Public_Animation_Atlas" bundle.
	/// </summary>
	bool TickLoadPublic_TOPO_Atlas()
	{
		if (m_ResFilePublic_TUPOAtlas == null)
			return true;
		if (!m_ResFilePublic_TUPOAtlas.IsLoadOK())
			return false;
		m_PubTuPoAtlas = (MonoBehaviour.Instantiate(m_ResFilePublic_TUPOAtlas.GetFile().GetBundle().mainAsset) as GameObject).GetComponent<UIAtlas>();
		m_PubTuPoAtlas.transform.position = new Vector3(5000, 5000, 5000);
		GameObject.DontDestroyOnLoad(m_PubTuPoAtlas.gameObject);

		if (m_ResFilePublic_TUPOAtlas != null) 
		{
			m_ResFilePublic_TUPOAtlas.ClearImmediately(false);
			m_ResFilePublic_TUPOAtlas = null; 
		}
		return true;
	}

	/// <summary>
	/// Matches by exact string: "equatlas" gives the equipment atlas and "propitematlas" the item
	/// atlas. The head atlas is matched by the name of its loaded object, so m_HeadsAtlas must
	/// already be loaded or any other name throws. Unknown names give null.
	/// </summary>
	public UIAtlas GetAtlasByName(string atlasname)
	{
		if(atlasname == "equatlas")
			return m_EquipAtlas;
		if(atlasname == "propitematlas")
			return m_ItemAtlas;
		if(atlasname == Get().m_HeadsAtlas.name)
			return m_HeadsAtlas;
		return null;
	}

	/// <summary>
	/// Creates a new ResourceUpdateBoardManager on each call rather than taking a Get() singleton,
	/// and puts it in layer 4, which Update runs in GAME_STATE_APPRUN.
	/// </summary>
	void PreRegister()
	{
		ResourceUpdateBoardManager mng = new ResourceUpdateBoardManager();
		m_List[4].Add(mng);
		mng.Init();
		mng.Lanch();
	}

	void Register()
	{
		// Same camera lookup as VersionRegister.
		m_UICamera = GameObject.Find("UIRoot/Camera").GetComponent<Camera>();
		
		ScreenFlowWordMgr.Get().Init();
		// Because itemManager is static, the component check makes this setup run only once even
		// if Register is called again.
		if(null == itemManager.GetComponent<ItemManegerEx>())
		{
			// Parents the static object under "UIRoot/Camera/Anchor" and resets its local position
			// and scale so it sits at the anchor with unit scale.
			itemManager.transform.parent = GameObject.Find("UIRoot/Camera/Anchor").transform;
			itemManager.transform.localPosition = Vector3.zero;
			itemManager.transform.localScale = Vector3.one;
			itemManager.AddComponent<ItemManegerEx>();
            itemManager.AddComponent<AddFont>();
			itemManager.name = "MyItemManager";
		}
		// Some managers are added to more than one layer so that their Update runs in several game
		// states; this one runs in START and GAME.
		m_List[1].Add(DownloadGameLevelDataBoardManager.Get());
		m_List[3].Add(DownloadGameLevelDataBoardManager.Get());

		m_List[3].Add(AnouncementBoardManager.Get());
		
		// 像这样注册 Queue
		m_List[1].Add(LoginManager.Get());
		
		// GameInitManager is listed in the APPRUN, START and CSCENE layers, but Init is called on
		// it only once.
		m_List[4].Add(GameInitManager.Get());
		m_List[1].Add(GameInitManager.Get());
		m_List[2].Add(GameInitManager.Get());
		GameInitManager.Get().Init();
		
		// CreateRoleManager, and ZhuceManager below, go into layer 0, which Update runs only in
		// GAME_STATE_INIT.
		m_List[0].Add(CreateRoleManager.Get());
		CreateRoleManager.Get().Init();
		
		m_List[3].Add(MusterManager.Get());
		MusterManager.Get().Init();
		
		m_List[3].Add(ObjectManager.Get());
		ObjectManager.Get().Init();
		
		//初始化聊天框
		m_List[3].Add(ChatManager.Get());
		ChatManager.Get().Init();
		
		
		//初始化好友
		m_List[3].Add(FriendManager.Get());
		FriendManager.Get().Init();
		
		//初始化大地图
		m_List[3].Add(MapManager.Get());
		MapManager.Get().Init();

		m_List[3].Add(MapTipsManager.Get());
		MapTipsManager.Get().Init();
		
		//初始化背包
		m_List[3].Add(BagManager.Get());
		BagManager.Get().Init();

		//初始化仓库
		m_List[3].Add(CangkuManager.Get());
		CangkuManager.Get().Init();
		
		//初始化宝具炼
		m_List[3].Add(BagualuManager.Get());
		BagualuManager.Get().Init();
		
		//初始化封妖塔
		m_List[3].Add(BossTowerManager.Get());
		BossTowerManager.Get().Init();
		
		//初始化组队副本通用界面
		m_List[3].Add(RewardManager.Get());
		RewardManager.Get().Init();
		
		//初始化注册界面
		m_List[0].Add(ZhuceManager.Get());
		ZhuceManager.Get().Init();
		
		//初始化登录界面
		m_List[3].Add(DengluManager.Get());
		DengluManager.Get().Init();
		
		//初始化修行传送界面
		m_List[3].Add(NewTrainManager.Get());
		NewTrainManager.Get().Init();

		//初始化突破增加战斗力界面
		m_List[3].Add(BreakThroughManager.Get());
		BreakThroughManager.Get().Init();
		
		//初始化任务界面
		m_List[3].Add(WindowTaskManager.Get());
		WindowTaskManager.Get().Init();

		//初始化追踪界面
		m_List[3].Add(ZhuizongManager.Get());
		ZhuizongManager.Get().Init();

		//初始化技能界面
		m_List[3].Add(SkillManager.Get());
		SkillManager.Get().Init();
		
		//初始化主界面
		m_List[3].Add(MainManager.Get());
		MainManager.Get().Init();

		//初始化 NPC 对话界面
		m_List[3].Add(NPCDialogManager.Get());
		NPCDialogManager.Get().Init();
		
		//初始化 兵营 界面
		m_List[3].Add(BarracksManager.Get());
		BarracksManager.Get().Init();
		
		//初始化快捷操作界面
		m_List[3].Add(ShortcutManager.Get());
		ShortcutManager.Get().Init();
		
		//初始化小队npc界面
		m_List[3].Add(SystemRoleManager.Get());
		SystemRoleManager.Get().Init();

		//初始化公用弹出框1界面
		m_List[3].Add(Popbox1Manager.Get());
		Popbox1Manager.Get().Init();

		//初始化公用弹出框2界面
		m_List[3].Add(Popbox2Manager.Get());
		Popbox2Manager.Get().Init();

		//初始化死亡复活界面
		m_List[3].Add(DiedReliveManager.Get());
		DiedReliveManager.Get().Init();

		//初始化采集界面
		m_List[3].Add(CaijiManager.Get());
		CaijiManager.Get().Init();
		
		//初始化循环任务界面
		m_List[3].Add(LoopTaskManager.Get());
		LoopTaskManager.Get().Init();
		
		// 初始化传闻界面
		m_List[3].Add(AfficheManager.Get());
		AfficheManager.Get().Init();
		
		// 商城
		m_List[3].Add(ShopManager.Get());
		ShopManager.Get().Init();
		
		// Some managers, such as this one, are added without an Init call here.
		m_List[3].Add(VipAndLeiChongBoardManager.Get());
		
		//初始化培养界面
		m_List[3].Add(CultivateManager.Get());
		CultivateManager.Get().Init();
		
		//初始化坐骑界面
		m_List[3].Add(RideManager.Get());
		RideManager.Get().Init();
		
		m_List[3].Add(SystemSettingBoardManager.Get());
		
		//初始化自动穿戴界面
		m_List[3].Add(AutoDressManager.Get());
		AutoDressManager.Get().Init();
		
		//初始化武将界面
		m_List[3].Add(GeneralManager.Get());
		GeneralManager.Get().Init();
		
		m_List[3].Add(PartnerInfoManager.Get());

		//init top-right corner right-hand-bottom-corner dashboard.
		m_List[3].Add(StickManager.Get());
		StickManager.Get().Init();
		
		//初始化新手引导界面
		m_List[3].Add(NewComerGuideManager.Get());
		NewComerGuideManager.Get().Init();
		
		//初始化新手助手界面
		m_List[3].Add(NewComerHelperManager.Get());
		NewComerHelperManager.Get().Init();
		
		//初始化招将许愿池界面
		m_List[3].Add(WishPoolManager.Get());
		WishPoolManager.Get().Init();
		
		//初始化个人界面
		m_List[3].Add(RoleManager.Get());
		RoleManager.Get().Init();
		
		//初始化角色信息界面
		m_List[3].Add(RoleOtherManager.Get());
		RoleOtherManager.Get().Init();
		
		//初始化镖车界面
		m_List[3].Add(SanGongManager.Get());
		SanGongManager.Get().Init();
		
		//初始化弹框界面
		m_List[3].Add(ToolTipManager.Get());
		ToolTipManager.Get().Init();

		m_List[3].Add(BloodBarBoardManager.Get());
		BloodBarBoardManager.Get().Init();
		
		//初始化法宝选择界面
		m_List[3].Add(FaBaoSelectManager.Get());
		FaBaoSelectManager.Get().Init();
		
		
		m_List[3].Add(OtherDetailManager.Get());
		OtherDetailManager.Get().Init();
		
		m_List[3].Add(EquipManager.Get());
		EquipManager.Get().Init();
		
		// From here to the end, managers are only added to layer 3, with no Init call in this
		// method.
		m_List[3].Add(DiedReliveManager.Get());
		
		m_List[3].Add(MailBoxBoardManager.Get());
		
		m_List[3].Add(ExchangeManager.Get());
		
		m_List[3].Add(ChallengeSingleManager.Get());
		
		m_List[3].Add(TipsBoardManager.Get());
		
		m_List[3].Add(DanGuardCoverManager.Get());
		m_List[3].Add(DanGuardPrepareManager.Get());
		m_List[3].Add(DanGuardSuccessManager.Get());
		m_List[3].Add(DanGuardPrizeManager.Get());
		m_List[3].Add(DanGuardStateManager.Get());
		
		m_List[3].Add(ChallengeManager.Get());
		m_List[3].Add(ActivityYYNewManager.Get());
		m_List[3].Add(HonourManager.Get());
		m_List[3].Add(SkillNameManager.Get());
		m_List[3].Add(LianXuDengRuJiangLiManager.Get());
		m_List[3].Add(RechargeManager.Get());
        m_List[3].Add(HaoLiSongBuTingManager.Get());
		m_List[3].Add(AthleticsHonourManager.Get());
		m_List[3].Add(SkyTaskManager.Get());
		m_List[3].Add(SkyActivityCoverManager.Get());
		m_List[3].Add(SkyShopManager.Get());
		m_List[3].Add(HellHuoDongManager.Get());
		
		m_List[3].Add(HellJiShaManager.Get());
		m_List[3].Add(GodRegionManager.Get());
		m_List[3].Add(RestTipManager.Get());
		m_List[3].Add(BubbleManager.Get());
		m_List[3].Add(ScreenAlarmManager.Get());
		m_List[3].Add(DanGuardSkipAwardManager.Get());
		m_List[3].Add(ChangeNameManager.Get());
		m_List[3].Add(HellHonourManager.Get());
		m_List[3].Add(LunHuiShiLianManager.Get());
		m_List[3].Add(LunHuiShiLianReliveManager.Get());
		m_List[3].Add(LunHuiShiLianRollItemManager.Get());
		m_List[3].Add(LunHuiShiLianPrepareManager.Get());
		m_List[3].Add(LunHuiShiLianInviteManager.Get());
		
		m_List[3].Add(FaBaoManager.Get());
		m_List[3].Add(WingManager.Get());
		m_List[3].Add(QuitGameManager.Get());
		
		
		m_List[3].Add(LeiJiLoginManager.Get());
		m_List[3].Add(RoadToWestBoardManager.Get());
        m_List[3].Add(GeneralIconBoardManager.Get());
        m_List[3].Add(GuardWarManager.Get());
        m_List[3].Add(GuardWarSceneTipManager.Get());
        m_List[3].Add(AttackPowerChangeManager.Get());
        m_List[3].Add(BagBuyManager.Get());
        m_List[3].Add(NewWanFaSimpleManager.Get());
        m_List[3].Add(EquipEffectManager.Get());
        m_List[3].Add(DingHaiShenZhenManager.Get());
        m_List[3].Add(HelpfulPartnerManager.Get());

		// Set only after every Add above, so InitOK reports true only when registration is
		// complete.
		initok = true;
	}
	
	public bool InitOK 
	{
		get { return initok; }
	}
	
	/// <summary>
	/// Runs exactly one layer per frame, chosen by GameMain's state; a state not listed here
	/// updates nothing. Each foreach casts the ArrayList items to UIBase, so any other type in a
	/// layer throws InvalidCastException.
	/// </summary>
	public void Update()
	{
		if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_INIT)
		{
			foreach (UIBase uib in m_List[0])
			{
				uib.Update();
			}
		}
		else if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_APPRUN)
		{
			foreach (UIBase uib in m_List[4])
			{
				uib.Update();
			}
		}
		else if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_START)
		{
			foreach (UIBase uib in m_List[1])
			{
				uib.Update();
			}
		}
		else if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_CSCENE)
		{
			foreach (UIBase uib in m_List[2])
			{
				uib.Update();
			}
		}
		else if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME)
		{
			foreach (UIBase uib in m_List[3])
			{
				uib.Update();
			}
		}
	}
	
	/// <summary>
	/// For every layer other than the current one, calls Show(false) on each open manager. The
	/// current layer is skipped, except that in GAME_STATE_GAME every entry of m_GameList gets
	/// Show(false) regardless of m_isOpen. The current layer is found by using the state's integer
	/// value as the index.
	/// </summary>
	public void DrawUI()
	{
		for (int i = 0; i < m_List.Length; i++)
		{
			// 当前State层不走常规draw
			if (i == (int)GameMain.m_sGameMain.m_State)
			{
				// 特殊处理游戏界面层
				if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME)
				{
					foreach (UIBase uib in m_GameList)
					{
						uib.Show(false);
					}
				}
				continue;
			}
			foreach (UIBase uib in m_List[i])
			{
				if (uib.m_isOpen)
				{
					uib.Show(false);
				}
			}
		}
	}

	/// <summary>
	/// Searches the layers in the order 4, 0, 1, 3, 2 and returns the first manager whose m_Name
	/// equals name, or null; a manager in several layers is found in the first of them.
	/// </summary>
	public UIBase Find(string name)
	{
		foreach (UIBase uib in m_List[4])
		{
			if (uib.m_Name == name)
				return uib;
		}

		foreach (UIBase uib in m_List[0])
		{
			if (uib.m_Name == name)
				return uib;
		}

		foreach (UIBase uib in m_List[1])
		{
			if (uib.m_Name == name)
				return uib;
		}
		
		foreach (UIBase uib in m_List[3])
		{
			if (uib.m_Name == name)
				return uib;
		}
		
		foreach (UIBase uib in m_List[2])
		{
			if (uib.m_Name == name)
				return uib;
		}
		return null;
	}
	
	/// <summary>
	/// Works on a clone of the given prefab, so the object passed in is left unchanged; the clone's
	/// name "UIRoot" is what Register and VersionRegister look up.
	/// </summary>
	public void SetUIRoot(GameObject m_UIRoot)
	{

        m_UIRoot = GameObject.Instantiate(m_UIRoot) as GameObject;
        m_UIRoot.name = "UIRoot";
        UIRoot m_UI_Root = m_UIRoot.AddComponent("UIRoot") as UIRoot;
        // Caps the UIRoot height at 1536. An AutoFitScreen is added to "Camera/Anchor", which must
        // exist or the access on the next line throws.
        m_UI_Root.maximumHeight = 1536;
        ((Component)m_UI_Root.transform.Find("Camera/Anchor")).gameObject.AddComponent<AutoFitScreen>();
		
		Transform cam = m_UIRoot.transform.Find("Camera");
		// UICamera is added only when a "Camera" child is found.
		if (cam != null)
		{
			cam.gameObject.AddComponent("UICamera");
		}
	}

	/// <summary>
	/// Write-only; setting it true makes the next OnEnterGameScene call
	/// CreateRoleManager.EnterScene again.
	/// </summary>
	public bool Flag
	{
		set { flag = value; }
	}

	/// <summary>
	/// Runs on each game scene entry. The first entry after Flag is armed calls EnterScene; the
	/// main buttons are refreshed and a sky enter time message is sent every time.
	/// </summary>
	public void OnEnterGameScene()
	{
		if (flag)
		{
			CreateRoleManager.Get().EnterScene();
			flag = false;
		}
		MainManager.Get().ButtonsShowRules();
		
		SendSkyEnterTimeMsg sendskytime = new SendSkyEnterTimeMsg();
		sendskytime.Send();
		
		// Battleground and offline battleground maps call
		// ChallengeSingleManager.ShowTZhaoHuan(true).
		if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
		    || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ChallengeSingleManager.Get().ShowTZhaoHuan(true);
		}
		// 进入新手村提示开启功能
		if (GameMain.m_sGameMain.m_CurSceneID == 9006)
		{
			// Builds a one-button horizontal pop-up that blocks other operations, with its button
			// and notice texts taken from the dictionary table.
			Deploy d = new Deploy();
			d.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			d.m_bIsFoibidOtherOperate = true;
			d.m_bIsShowNotNotice = false;
			d.m_iButtonWordCnt = 1;
			d.m_sButText1 = Get().GetDicText(25017);
			d.m_sLeftNotice = Get().GetDicText(10204);
			Popbox1Manager.Get().Show(d, true);
		}
		// The arena board is shown only when AthleticsHonourManager's m_IsShowScene is set.
		if (AthleticsHonourManager.Get().m_IsShowScene) {	//竞技场界面
			AthleticsHonourManager.Get().ShowAthleticsBroad();
		}	
	}

	/// <summary>
	/// Rebuilds the shop's goods lists from the credits_shop table. It fills names and icons from
	/// the item, equipment or general tables and applies the stored server and per-player purchase
	/// counts.
	/// </summary>
	public void OnInitChengHao()
	{
		ShopManager shop = ShopManager.Get();
		// Clears shop tabs 1 to 8; m_GoodsDictionary must have entries for these keys or indexing
		// throws.
		for(int i = 1; i < 9; i++)
		{
			shop.m_GoodsDictionary[i].Clear();
		}
		//初始化商城


		if(shop.m_GoodsDictionary[1].Count == 0)
		{
			// Because tab 1 was just cleared, the Count check passes and the lists are refilled on
			// every call.
			Table table = TableManager.Get().GetTableFrom("credits_shop");
			Table egtable = TableManager.Get().GetTableFrom("equipbase");
			Table ittable = TableManager.Get().GetTableFrom("item_main");
			Table emtable = TableManager.Get().GetTableFrom("general_main");
			DataShopGoods data = null;
			// Rows are read by their 1-based index as a string key, from 1 to GetIniCount.
			for(int i = 1; i <= table.GetIniCount(); i ++)
			{
				data = new DataShopGoods();
				data.m_Index = i;
				data.m_iGoodsType = Convert.ToInt32(table.GetIniData(i.ToString(), "itemtype"));
				string str_id = table.GetIniData(i.ToString(), "id");
				// An id containing ';' gets no m_iGoodsId, name or icon here.
				if(!str_id.Contains(";"))
				{
					data.m_iGoodsId = Convert.ToInt32(str_id);
					// Type 1 reads item_main and type 2 equipbase. Any other type reads
					// general_main, whose name is passed through dictionary entry 10205 as a
					// format string.
					if(data.m_iGoodsType == 1)
					{
						data.m_sName = ittable.GetIniData(data.m_iGoodsId.ToString(), "name");
						data.m_sIconName = ittable.GetIniData(data.m_iGoodsId.ToString(), "iconPic");
					}
					else if(data.m_iGoodsType == 2)
					{
						data.m_sName = egtable.GetIniData(data.m_iGoodsId.ToString(), "name");
						data.m_sIconName = egtable.GetIniData(data.m_iGoodsId.ToString(), "icon");
					}
					else
					{
						data.m_sName = string.Format(Get().GetDicText(10205), emtable.GetIniData(data.m_iGoodsId.ToString(), "name"));
						data.m_sIconName = emtable.GetIniData(data.m_iGoodsId.ToString(), "icon");
					}
				}
				data.m_iShopTagType1 = Convert.ToInt32(table.GetIniData(i.ToString(), "type1"));
				data.m_iShopTagType2 = Convert.ToInt32(table.GetIniData(i.ToString(), "type2"));
				data.m_iShopTagType3 = Convert.ToInt32(table.GetIniData(i.ToString(), "type3"));
				data.m_iNeedVipLv = Convert.ToInt32(table.GetIniData(i.ToString(), "Lv"));
				data.m_iPrice = Convert.ToInt32(table.GetIniData(i.ToString(), "money"));
				data.m_iDisPrice = Convert.ToInt32(table.GetIniData(i.ToString(), "discount"));
				data.m_iPriceAdd = Convert.ToInt32(table.GetIniData(i.ToString(), "increment"));
				// The Max fields keep the table quota, while the plain fields hold what is left.
				data.m_iMaxServerLimit = data.m_ServerLimit = Convert.ToInt32(table.GetIniData(i.ToString(), "serverquota"));
				data.m_iMaxEachLimit = data.m_iEachLimit = Convert.ToInt32(table.GetIniData(i.ToString(), "quota"));
				data.m_buyOnce = Convert.ToByte(table.GetIniData(i.ToString(), "buyOnce"));
				data.m_ibuyCD = Convert.ToInt32(table.GetIniData(i.ToString(), "buyCd"));
				Goods g = new Goods();
				// A limit of -1 skips the lookup; otherwise the count from m_ServerLimitList
				// replaces the server limit.
				if(data.m_ServerLimit != -1)
				{
					if(shop.m_ServerLimitList.TryGetValue(data.m_Index, out g))
					{
						data.m_ServerLimit = g.m_iNum;
					}
				}
				if(data.m_iEachLimit != -1)
				{
					if(shop.m_PerLimitList.TryGetValue(data.m_Index, out g))
					{
						// The personal limit is reduced by the player's bought count; for example,
						// quota 5 with g.m_iNum 2 leaves 3.
						data.m_iEachLimit = data.m_iEachLimit - g.m_iNum;
					}
				}
				// Each nonzero tab type adds the same DataShopGoods object to that tab, so an item
				// can appear in up to three tabs; a tab number with no entry in m_GoodsDictionary
				// throws.
				if(data.m_iShopTagType1 != 0)
				{
					shop.m_GoodsDictionary[data.m_iShopTagType1].Add(data);
				}
				if(data.m_iShopTagType2 != 0)
				{
					shop.m_GoodsDictionary[data.m_iShopTagType2].Add(data);
				}
				if(data.m_iShopTagType3 != 0)
				{
					shop.m_GoodsDictionary[data.m_iShopTagType3].Add(data);
				}
			}
		}
	}
	public void OnLeaveScene()
	{
		// Leaving a scene only clears SystemRoleManager.
		SystemRoleManager.Get().Clear();
	}
	
	
	public void ShowIndicator(bool show)
	{
		// The PC___BP login type shows no indicator; every other login type starts or stops the
		// platform activity indicator.
		switch(LoginData.m_LoginType)
		{
		case Login_Type.PC___BP:
			break;
		default:
			if (show)
			{
				PPAppPlatformBonjour.ActivityIndicatorViewStart();
			}
			else
			{
				PPAppPlatformBonjour.ActivityIndicatorViewStop();
			}
			break;
		}

	}


	/// <summary>
	/// Every UISprite found under parent, not only the named ones, is switched to the public
	/// background atlas, and sprites named PublicBg1 to PublicBg4 are then tinted with the matching
	/// color. GetComponentsInChildren without arguments skips inactive children.
	/// </summary>
	public void SetPublicBg(Transform parent)
	{
		UIAtlas atlas = Get().m_PubBGAtlas;
		UISprite[] bgs = parent.GetComponentsInChildren<UISprite>();
		foreach (UISprite one in bgs)
		{
			one.atlas = atlas;
			if (one.name.Equals("PublicBg1"))
			{
				one.color = m_BGColor1;
			}
			else if (one.name.Equals("PublicBg2"))
			{
				one.color = m_BGColor2;
			}
			else if (one.name.Equals("PublicBg3"))
			{
				one.color = m_BGColor3;
			}
			else if (one.name.Equals("PublicBg4"))
			{
				one.color = m_BGColor4;
			}
		}
	}

	public void baozhaAnimation(Transform transform,int times)
	{
		// A previous animation sibling named "anim" plus the target's name is destroyed at once,
		// so repeated calls leave a single animation object.
		Transform child =transform.parent.FindChild( "anim"+transform.name);
		if(child!=null)
			MonoBehaviour.DestroyImmediate(child.gameObject);

		GameObject gameObject=new GameObject( "anim"+transform.name);
		gameObject.transform.parent=transform.parent;
		// The new object shares the target's parent and local position with z one lower, and its
		// m_playTimesMax is set to times.
		gameObject.transform.localPosition=transform.localPosition+new Vector3(0f,0f,-1f);
		baozhaAnimation anim=gameObject.AddComponent<baozhaAnimation>();
		anim.m_playTimesMax=times;
	}

	/// <summary>
	/// Loads and caches the dictionary table on first use. It then returns the "string" column for
	/// id with every '&lt;' turned into '[' and every '&gt;' into ']', so "&lt;b&gt;x&lt;/b&gt;"
	/// becomes "[b]x[/b]".
	/// </summary>
	public string GetDicText(int id)
	{
		if (m_DictionaryTable == null)
		{
			m_DictionaryTable = TableManager.Get().GetTableFrom("dictionary");
		}
		string s = m_DictionaryTable.GetIniData(id.ToString(), "string");
		s = s.Replace('<', '[');
		s = s.Replace('>', ']');
		return s;
	}
	/// <summary>
	/// Caches globalconf on first use in the same way and returns the "Value" column for key1
	/// unchanged.
	/// </summary>
	public string GetGlobalText(string key1)
	{
		if (m_GlobalTable == null)
		{
			m_GlobalTable = TableManager.Get().GetTableFrom("globalconf");
		}
		string value = m_GlobalTable.GetIniData(key1, "Value");
		return value;
	}
	/// <summary>
	/// Returns the live layer list, not a copy; layer must be 0 to 4.
	/// </summary>
	public ArrayList GetList(int layer)
	{
		return m_List[layer];
	}
}
