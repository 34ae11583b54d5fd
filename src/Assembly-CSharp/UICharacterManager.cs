/*
 * Renders one chosen subject at a time through a hidden orthographic camera into a RenderTexture
 * and returns a single material that shows it. The subject is the local player, another player, a
 * general, a prop, or up to three athletics figures. Get creates the singleton and runs init,
 * which builds the camera that every create method places subjects in front of. Most create
 * methods first destroy every existing subject. The get methods each call one create method and
 * return the same material. Loading is deferred: callbacks handed to LoadCommond return false
 * until their model is ready, then switch shaders or attach the prop and return true.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICharacterManager
{
    /// <summary>
    /// Holds the figures of one athletics shot; Destroy tears down each figure, and the holder is
    /// then dropped.
    /// </summary>
    class Athletics
    {
        public List<ObjOther> otherList = new List<ObjOther>();

        public void Destroy()
        {
            foreach (ObjOther o in otherList)
            {
                o.Destroy();
            }
        }
    }

    /// <summary>
    /// Camera-relative positions for up to three athletics figures, indexed by each figure's place
    /// in the input list.
    /// </summary>
    Vector3[] athleticsOffsets = new Vector3[]{
        new Vector3(0,-0.25f,0),
        new Vector3(-1.8f,-1f,0),
        new Vector3(2f,-1.3f,0),
    };

    private Athletics athletics;
    private EWeapon weapon;
    public bool loadingWeapon;
    private LoadCommond m_LoadCMD;
    ObjOther objMe;
    ObjSoldiers objGeneral;

    /// <summary>
    /// Guid of the player last built by createMe or createOther; createMe reuses objMe in place
    /// when asked for this same guid.
    /// </summary>
    long id;
    /// <summary>
    /// General id of objGeneral when it was built from DataGeneral; set to -1 after a build from a
    /// fixed id.
    /// </summary>
    long generalid;
    DataGeneral m_data;

    static UICharacterManager instance;

    Camera camera;
    RenderTexture renderTexture;
    Material material;

    public static UICharacterManager Get()
    {
        if (instance == null)
        {
            instance = new UICharacterManager();
            instance.init();
        }
        return instance;
    }

    /// <summary>
    /// Sets the aspect to width / height (400 by 200 gives 2) and the orthographic half-height to
    /// CameraSize. The 512 by 512 texture itself is not resized.
    /// </summary>
    public void setRatio(float width, float height ,  float CameraSize = 1.2f)
    {
        float value = width / height;
        camera.orthographicSize = 1.2f;
        camera.aspect = (value);
        camera.orthographicSize = (CameraSize);
    }

    /// <summary>
    /// Every get method returns the same shared material; only the scene in front of the camera
    /// changes.
    /// </summary>
    public Material getWeapon(int id)
    {
        createWeapon(id);
        return material;
    }

    public Material getMe(long guid, int wingId = -1)
    {
        createMe(guid, wingId);
        return material;
    }

    public Material getOther(DataGeneral data)
    {
        createOther(data);
        return material;
    }

    public Material getGeneralByIDForWenGuo(DataGeneral data)
    {
        createGeneral(data);
        return material;
    }

    /// <summary>
    /// Only id 710037 is built as an animated general here; every other id, including other general
    /// ids, goes through createWeapon.
    /// </summary>
    public Material getGeneralByIDForWenGuo(int id)
    {
        if (id == 710037)
            createGeneral(id);
        else
            createWeapon(id);

        return material;
    }

    public void playGeneralEffect()
    {
        if (objGeneral != null)
        {
            new ObjActionCommond_GongJi1(objGeneral);
            new ObjEffect_VipWuKong(objGeneral).start(true);
        }
    }

    public Material getAthleticsHonour(IList<DataGeneral> list)
    {
        // The offsets table has three entries, so a list outside 1 to 3 returns null and leaves
        // the current scene untouched.
        if (list.Count > 3 || list.Count < 1)
            return null;
        createAthletics(list);
        return material;
    }

    void createAthletics(IList<DataGeneral> list)
    {
        // Widens the view to fit three figures. No other create method restores 1.2; only setRatio
        // changes the size again.
        camera.orthographicSize = 3.54f;
        // Must run first because it destroys every earlier subject, athletics included; creating
        // the holder before it would lose the new figures. It also loads the id 1 prop behind
        // them.
        createWeapon(1);
        this.athletics = new Athletics();
        for (int i = 0; i < list.Count; i++)
        {
            ObjOther other = new ObjOther();
            other.m_KeepVisible = true;
            other.m_PlayerData.m_Class	= list[i].m_iPro;
            other.m_PlayerData.m_Gender	= list[i].m_Gender;
            other.m_ItemList.Add(list[i].m_EquipList);
            other.m_iWingId = list[i].m_iWingId;

            other.SetBorn(camera.transform.position + this.athleticsOffsets[i]);
            // A yaw of 180 turns the figure to face the camera.
            other.SetDirection(new Vector3(0,180,0));
            other.UpdateEuip();
            athletics.otherList.Add(other);
            new LoadCommond(new LoadFuncWithArg(changeShader), other);
            new LoadCommond(new LoadFuncWithArg(changeWingShader), other);
        }
    }

    /// <summary>
    /// Returns false while the model is missing or marked for rebuild, so the command keeps
    /// waiting. Once the model is ready, it switches every non-particle material to Unlit/Texture,
    /// which ignores scene lighting, and returns true.
    /// </summary>
    bool changeShader(object other)
    {
        ObjOther o = other as ObjOther;
        if (o.m_DrawObj != null && o.m_DrawObj.m_Model != null && o.m_DrawObj.m_Model.m_Obj != null && !o.m_DrawObj.m_Model.m_NeedRebuild)
        {
            Renderer[] renders = o.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renders)
            {
                if (!r.material.shader.name.Contains("Particles"))
                {
                    r.material.shader = Shader.Find("Unlit/Texture");
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// With no wing there is nothing to wait for, so it returns true at once; a wing still
    /// rebuilding returns false. When the wing is ready, every non-particle renderer of the whole
    /// object is switched, the body included.
    /// </summary>
    bool changeWingShader(object other)
    {
        ObjOther o = other as ObjOther;
        if (o == null || o.m_DrawObj == null || o.m_DrawObj.m_Model == null)
            return false;

        if (o.m_DrawObj.m_Model.m_Wing == null)
            return true;
        else if (o.m_DrawObj.m_Model.m_Wing.m_NeedRebuild)
            return false;
        Renderer[] renders = o.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
        foreach (Renderer r in renders)
        {
            if (!r.material.shader.name.Contains("Particles"))
            {
                r.material.shader = Shader.Find("Unlit/Texture");
            }
        }
        return true;
    }

    public ObjMonster GetGeneral()
    {
        return objGeneral;
    }

    /// <summary>
    /// Resets the scene to a single prop. It destroys every subject and cancels any pending weapon
    /// load, so a stale _createWeapon cannot attach an earlier prop.
    /// </summary>
    public void createWeapon(int id)
    {
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (m_LoadCMD != null)
        {
            CommondManager.Get().DellCommond(m_LoadCMD);
            m_LoadCMD = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }

        string path;
        // Fixed ids map straight to asset names; any other id is looked up as an equipment id.
        if (id == 0)
            path = "m_ty_baoxiang_wj_vip";
        else if (id == 1)
            path = "lingjiantai";
        else if (id == 710037)
            path = "wukong_vip";
        else if (id == 710065)
            path = "zixiaxianzi_01_01_low_vip";
        else if (id == 2)
            path = "baoxiang_wj_bigvip";
        else if (id == 3)
            path = "yuanbao_vip";
        else if (id == 710012)
            path = "erlangshen_01_01_low_vip";
        else if (id == 2210001)
            path = "renshenguo_vip";
        else if (id == 2210002)
            path = "taozi_vip";
        else if (id == 710006)
            path = "taishanglaojun_vip";
        else if (id == 710067)
            path = "change_01_01_low_vip";
        else
        {
            Table table = TableManager.Get().GetTableFrom("equipbase");

            // Uses the male appearance name, but some families are replaced by substring: any name
            // containing "huanhunling" becomes "fq_huanhunling_01_vip".
            path = table.GetIniData(id.ToString(), "appearanceMale");
            if (path.Contains("biyupipa"))
                path = "fq_biyupipa_01_vip";
            else if (path.Contains("feilongbaozhang"))
                path = "fb_feilongbaozhang_01";
            else if (path.Contains("huanhunling"))
                path = "fq_huanhunling_01_vip";
            else if (path.Contains("qiankunquan"))
                path = "fq_qiankunquan_01_vip";
            else if (path.Contains("zhaoyaojing"))
                path = "zhaoyaojing_01_vip";
            else if (path.Contains("shanheshejitu"))
                path = "fq_shanheshejitu_vip";
            else if (path.Contains("baoliandeng"))
                path = "fq_baoliandeng_vip";
        }

        // "center" is the name of the child that init places at the camera's origin.
        weapon = new EWeapon(path, "center");
        m_LoadCMD = new LoadCommond(_createWeapon);
        loadingWeapon = true;
    }

    /// <summary>
    /// Load callback where true ends the command. It ends at once if the weapon was cleared
    /// meanwhile; otherwise it waits until the asset is loaded, then creates it under the camera.
    /// </summary>
    bool _createWeapon()
    {
        if (weapon == null)
        {
            loadingWeapon = false;
            m_LoadCMD = null;
            return true;
        }
        if (weapon.IsLoadOK())
        {
            weapon.Create(camera.gameObject);
            loadingWeapon = false;
            m_LoadCMD = null;
            return true;
        }

        return false;
    }
    public void DestroyWeapon()
    {
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
    }

    /// <summary>
    /// Does not cancel a pending weapon command; with weapon null, _createWeapon simply ends. Only
    /// three ids have an appearance, and any other id passes an empty name.
    /// </summary>
    public void createGeneral(int id)
    {
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        string appearance = string.Empty;
        if (id == 710037)
            appearance = "vip_wukong_01_01_low";
        else if (id == 710065)
            appearance = "zixiaxianzi_01_01_low_vip";
        else if (id == 710012)
            appearance = "erlangshen_01_01_low_vip";

        // Makes a later createGeneral(DataGeneral) with a real general id rebuild the model rather
        // than reuse this one.
        generalid = -1;
        objGeneral = new ObjSoldiers();
        objGeneral.CreateDraw(appearance, 1.0f);
        // One unit below the camera and turned to face it, the same framing createMe uses.
        objGeneral.SetPosition(camera.transform.position - new Vector3(0, 1.0f, 0));
        objGeneral.SetDirection(new Vector3(0, 180, 0));
        
        new ObjActionCommond_ZhanLi(objGeneral);
    }

    public void createGeneral(DataGeneral data)
    {
        m_data = data;
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            // Same general already shown: only the weapon from equipment slot 0 is swapped, using
            // an empty name when that slot is empty, and the model is kept.
            if (generalid == data.m_iGeneralId)
            {
                string weaponPath = string.Empty;
                if (data.m_EquipList.Count > 0 && data.m_EquipList[0] != null)
                    weaponPath = (data.m_EquipList[0] as Item).attribute_equ.appearanceMale;
                objGeneral.ChangeWeapon(weaponPath);
                return;
            }
            else
            {
                objGeneral.Destroy();
                objGeneral = null;
            }
        }
        generalid = data.m_iGeneralId;
        Table table1 = TableManager.Get().GetTableFrom("general_main");

        string appearance = table1.GetIniData(data.m_iGeneralId.ToString(), "appearance");
        float origin = (float)System.Convert.ToDouble(table1.GetIniData(data.m_iGeneralId.ToString(), "originSize"));
        if (origin == 0)
            origin = 1;

        string weaponMaleName = string.Empty;

        if (data.m_EquipList.Count > 0 && data.m_EquipList[0] != null)
            weaponMaleName = (data.m_EquipList[0] as Item).attribute_equ.appearanceMale;

        string heartPath = string.Empty;
        // Slot 0 gives the weapon appearance and slot 4 a second appearance; each stays empty when
        // the list is too short or the slot is null.
        if (data.m_EquipList.Count > 4 && data.m_EquipList[4] != null)
            heartPath = (data.m_EquipList[4] as Item).attribute_equ.appearanceMale;
        
        objGeneral = new ObjSoldiers();
        objGeneral.CreateDraw(appearance, 2 / origin, weaponMaleName, heartPath);
        objGeneral.m_DrawObj.m_Obj.name = data.m_sName;
        objGeneral.SetPosition(camera.transform.position - new Vector3(0, 1.0f, 0));
        objGeneral.SetDirection(new Vector3(0, 180, 0));
        objGeneral.m_MonsterData.m_NpcType = 1;
        new ObjActionCommond_ZhanLi(objGeneral);

        // Shaders switch immediately rather than through a load command, only on MeshRenderer
        // components, and with no particle filter.
        MeshRenderer[] mr = objGeneral.m_DrawObj.m_Obj.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer m in mr)
        {
            m.material.shader = Shader.Find("Unlit/Texture");
        }
    }

    /// <summary>
    /// Destroys every subject but keeps the camera, texture and material. It leaves id, generalid
    /// and any pending command unchanged.
    /// </summary>
    public void Clear()
    {
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
    }

    void createMe(long guid, int wingId = -1)
    {
        // Same guid with an existing figure: refresh it from the local player's current class,
        // gender, wing and items instead of rebuilding. This path leaves any weapon, general or
        // athletics objects in place.
        if (id == guid && objMe != null)
        {
            objMe.m_PlayerData.m_Class	= GameMain.m_sGameMain.m_Me.m_PlayerData.m_Class;
            objMe.m_PlayerData.m_Gender	= GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gender;
            // A wingId of -1 means the local player's own wing is used; any other value overrides
            // it.
            if (wingId == -1)
                objMe.m_iWingId = GameMain.m_sGameMain.m_Me.m_iWingId;
            else
                objMe.m_iWingId = wingId;
            objMe.m_ItemList = GameMain.m_sGameMain.m_Me.m_ItemList;
            objMe.SetBorn(camera.transform.position + new Vector3(0, -1, 0));
            objMe.SetDirection(new Vector3(0, 180, 0));
            objMe.UpdateEuip();
            // Shaders are set again after UpdateEuip, through commands that wait until the model
            // is ready.
            new LoadCommond(setShader);
            new LoadCommond(setWingShader);
            return;
        }
        id = guid;
       

        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        objMe = new ObjOther();
        objMe.m_KeepVisible = true;
        objMe.m_PlayerData.m_Class	= GameMain.m_sGameMain.m_Me.m_PlayerData.m_Class;
        objMe.m_PlayerData.m_Gender	= GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gender;
        if (wingId == -1)
            objMe.m_iWingId = GameMain.m_sGameMain.m_Me.m_iWingId;
        else
            objMe.m_iWingId = wingId;
        objMe.m_ItemList = GameMain.m_sGameMain.m_Me.m_ItemList;
        objMe.SetBorn(camera.transform.position + new Vector3(0, -1, 0));
        objMe.SetDirection(new Vector3(0, 180, 0));
        objMe.UpdateEuip();
        new LoadCommond(setShader);
        new LoadCommond(setWingShader);

    }

    void createOther(DataGeneral data)
    {
        // Recording the master guid means a later createMe with that guid reuses this figure and
        // refills it with the local player's data.
        id = data.m_i64MasterGUID;
        if (athletics != null)
        {
            athletics.Destroy();
            athletics = null;
        }
        if (weapon != null)
        {
            weapon.Destroy();
            weapon = null;
        }
        if (objMe != null)
        {
            objMe.Destroy();
            objMe = null;
        }
        if (objGeneral != null)
        {
            objGeneral.Destroy();
            objGeneral = null;
        }
        objMe = new ObjOther();
        objMe.m_KeepVisible = true;
        objMe.m_PlayerData.m_Class	= data.m_iPro ;
        objMe.m_PlayerData.m_Gender	=  data.m_Gender;

        // The whole equipment list is added as one entry of m_ItemList, as createAthletics also
        // does.
        objMe.m_ItemList.Add(data.m_EquipList);
        objMe.SetBorn(camera.transform.position + new Vector3(0, -1, 0));
        objMe.SetDirection(new Vector3(0, 180, 0));

        objMe.m_iWingId = data.m_iWingId;
        objMe.UpdateEuip();
        new LoadCommond(setShader);
        new LoadCommond(setWingShader);
    }

    public MyObj GetMe()
    {
        return objMe;
    }

    /// <summary>
    /// Ends the command at once if objMe is gone. Otherwise it returns false until the model is
    /// built and not awaiting a rebuild, then switches non-particle materials to Unlit/Texture.
    /// </summary>
    bool setShader()
    {
        if (objMe == null)
            return true;

        if (objMe.m_DrawObj != null && objMe.m_DrawObj.m_Model != null && objMe.m_DrawObj.m_Model.m_Obj != null && !objMe.m_DrawObj.m_Model.m_NeedRebuild)
        {
            Renderer[] renders = objMe.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renders)
            {
                if (!r.material.shader.name.Contains("Particles"))
                {
                    r.material.shader = Shader.Find("Unlit/Texture");
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same wait rules as changeWingShader, applied to objMe, and it also ends at once when objMe
    /// is null.
    /// </summary>
    bool setWingShader()
    {
        if (objMe == null)
            return true;

        if (objMe.m_DrawObj == null || objMe.m_DrawObj.m_Model == null)
            return false;

        if (objMe.m_DrawObj.m_Model.m_Wing == null)
            return true;
        else if (objMe.m_DrawObj.m_Model.m_Wing.m_NeedRebuild)
            return false;

        Renderer[] renders = objMe.m_DrawObj.m_Obj.GetComponentsInChildren<Renderer>();
        
        foreach (Renderer r in renders)
        {
            if (!r.material.shader.name.Contains("Particles"))
            {
                r.material.shader = Shader.Find("Unlit/Texture");
            }
        }
        return true;
    }

    void init()
    {
        // Builds the rig once: a camera far from the scene at (-10000, -10000, -10000) that
        // renders into a 512 by 512 texture with a 32-bit depth buffer.
        camera = new GameObject("RTTCamera").AddComponent<Camera>();
        camera.gameObject.AddComponent<DontDistroyObj>();
        renderTexture = new RenderTexture(512, 512, 32, RenderTextureFormat.ARGB32);
        // The texture is drawn with an additive particle shader, so the black clear colour adds
        // nothing and only the rendered subject shows.
        material = new Material(Shader.Find("Particles/Additive (Soft)"));
        material.mainTexture = renderTexture;
        camera.targetTexture = renderTexture;
        camera.isOrthoGraphic = true ;
        camera.transform.position = new Vector3(-10000, -10000, -10000);
        camera.orthographicSize = 1.2f;
        // Near -2 and far 2 keep a slab two units either side of the camera, which includes
        // subjects placed at the camera's own depth.
        camera.far = 2;
        camera.near = -2;
        camera.clearFlags = CameraClearFlags.SolidColor;
        camera.backgroundColor = new Color(0, 0, 0, 1);
        camera.aspect =  1;
        // Child named center at the camera's origin; createWeapon passes this same name to
        // EWeapon.
        GameObject center = new GameObject();
        center.transform.parent = camera.transform;
        center.transform.localPosition = Vector3.zero;
        center.name = "center";
    }
}
