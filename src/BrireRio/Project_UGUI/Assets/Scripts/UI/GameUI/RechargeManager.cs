using UnityEngine;

public class RechargeManager : UIBase  //充值界面
{
    private static RechargeManager m_Manager;

    public RechargeBroad m_RechargeBroad;

    public string m_PPID;

    public double m_BuyPrice;

    //充值动画对象预设
    private GameObject m_AniObjPrefab;

    //父容器
    private Transform m_Parent;

    //文件加载器
    private FileLoader m_File;
    private string m_ParentPath = Util.GetUIDirectoryName();

    public static RechargeManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new RechargeManager();
            m_Manager.Init();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "RechargeManager";
        m_SrcName = "RechargeBroad";
    }

    //是否打开充值界面
    public override void Show(bool isShow)
    {
        if (isShow == true)
        {
            RechargeLogMsg msg = new RechargeLogMsg();
            switch (LoginData.m_LoginType)
            {
                case Login_Type.IOS__91:
                    msg.Send();
                    Connect91.EnterVirtualShop();
                    return;
#if UNITY_IPHONE
                case Login_Type.ias__qy:
                    msg.Send();
                    GamePluginBonjour.pushAppStorePurchaseControllerWithGameKey();
                    return;
#endif
                default:
                    break;
            }
        }
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
       
        if (m_RechargeBroad != null)
        {
            m_RechargeBroad.gameObject.SetActiveRecursively(isShow);
            //生成特效
            if (isShow == true)
            {
                m_RechargeBroad.ShowScene();
            }
        }
    }

    //先对充值的图片特效进行加载
    public void LoadAni()
    {
        m_File = FileLoader.GetLoader();
        m_File.Set(m_ParentPath + "RechargeAni".ToLower(), FileType.FILE_BUNDLE, TickLoad);
        m_File.Load(ResManager.Get().LoadDirect(m_File, eResPosType.CLIENT));
    }

    //添加动画对象
    public GameObject AddRechargeAniObj(Transform parent,bool isShowShouChong = true)
    {
        m_Parent = parent;

        if (parent!=null && parent.FindChild("RechargeAniObj") != null)
        {
            return parent.FindChild("RechargeAniObj").gameObject;
        }

        if (m_AniObjPrefab != null && m_Parent != null)
        {
            GameObject gameobj = GameObject.Instantiate(m_AniObjPrefab) as GameObject;
            gameobj.name = m_AniObjPrefab.name;
            gameobj.transform.parent = m_Parent;
            gameobj.transform.localPosition = new Vector3(0, 0, -3);
            gameobj.transform.localScale = Vector3.one;
            if (!isShowShouChong && gameobj.transform.FindChild("shouchong") != null)
            {
                GameObject.DestroyImmediate(gameobj.transform.FindChild("shouchong").gameObject);
            }
            return gameobj;
        }
        return null;
    }

    //加载完成
    private bool TickLoad()
    {
        if (m_File == null)
        {
            return true;
        }

        if (!m_File.IsLoadOK())
        {
            return false;
        }
        
        if(m_AniObjPrefab == null)
        {
            m_AniObjPrefab = GameObject.Instantiate(m_File.GetFile().GetBundle().mainAsset) as GameObject;
            m_AniObjPrefab.transform.localScale = Vector3.one;
            m_AniObjPrefab.name = "RechargeAniObj";
            m_AniObjPrefab.transform.localPosition = new Vector3(0, 0, 0);
            if (m_Parent == null)
            {
                m_Parent = GameObject.Find("UIRoot/Camera/Anchor").transform;
                m_AniObjPrefab.transform.parent = m_Parent;
                m_AniObjPrefab.transform.localScale = Vector3.zero;
                m_AniObjPrefab.SetActiveRecursively(false);
            }
        }
        
        if (m_File != null)
        {
            m_File.ClearImmediately(false);
            m_File = null;
        }
        return true;
    }

    //获取特效所用的图集
    public UIAtlas GetRechargeAniAtlas()
    {
        UIAtlas atlas = null;
        if (m_AniObjPrefab != null)
        {
            Transform parent = m_AniObjPrefab.transform.FindChild("RechargeAni");
            if (parent != null && parent.GetComponent<UISprite>() != null)
            {
                atlas = parent.GetComponent<UISprite>().atlas;
            }
        }
        return atlas;
    }
}
