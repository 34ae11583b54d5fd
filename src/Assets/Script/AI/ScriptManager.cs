/*
 * Loads and tears down a scene: EScene requests a level bundle, and once its poll sees the bundle
 * ready and no level loading, EMap loads the level by name and can add a matching "_tx" effect
 * bundle. EMap can also build object lists from map JSON: tiles, effects and lights count toward
 * load progress, while walls wait in a pending list that each Tick drains. EObs loads navigation
 * data either as raw graph bytes or as a bundle and hands it to PathFind. Each loader is Set with
 * a TickLoad callback that returns false while waiting and true once done, then releases the
 * loader. EShader is a lazily created lookup of shader source text by key, and ESound wraps an
 * AudioSource whose clip comes from an "audio/" bundle, reusing idle objects held by
 * ESoundManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region MapObj
public class EMap
{
    public float m_WF = 0;
    public float m_HF = 0;
    /// <summary>
    /// Set true only by LoadOK, once Unity has finished loading the level; both LoadMap overloads
    /// reset it to false.
    /// </summary>
    public bool m_IsLoadOK;

    public EObs m_Obs;
    /// <summary>
    /// Objects whose load state LoadPercent counts: the main camera, tiles, effects and lights, but
    /// not walls. Emptied only by Clear, so a second LoadMap without Clear keeps the earlier
    /// entries.
    /// </summary>
    public ArrayList m_BaseLoadList = null; //加载的列表
    /// <summary>
    /// Static, so it is shared by every EMap; each EMap constructor replaces it with a new empty
    /// list, and Clear empties it.
    /// </summary>
    public static List<Light> m_LightList = null; //灯光列表
    /// <summary>
    /// Every object built from map JSON, walls included; Clear calls Destroy on each entry.
    /// </summary>
    public ArrayList m_MapObjList = null; //地图物件列表
    /// <summary>
    /// Walls waiting to be loaded; LoadVisable, run from Tick, loads and removes them.
    /// </summary>
    public ArrayList m_NoLoadWJList = null; //没有加载外景列表
    public string m_MapName;
    /// <summary>
    /// Loader for the "_tx" scene-effect bundle; null when no effect load is pending.
    /// </summary>
    public FileLoader m_ResFile;
    public Object m_SceneEffect;
    public EMap()
    {
        m_IsLoadOK = false;
        m_BaseLoadList = new ArrayList();
        m_MapObjList = new ArrayList();
        m_NoLoadWJList = new ArrayList();
        m_LightList = new List<Light>();
        m_Obs = new EObs();
    }
    /// <summary>
    /// Starts loading the Unity level by name and turns fog off; m_IsLoadOK stays false until
    /// LoadOK sees the level load has ended. The effect bundle is requested only when
    /// SystemSettingBoardManager.playSceneEffect is true.
    /// </summary>
    public void LoadMap(string MapName)
    {
        m_IsLoadOK = false;
        m_MapName = MapName;
        Application.LoadLevel(MapName);
        //关闭雾效
        RenderSettings.fog = false;
        //加载场景效果
        if (SystemSettingBoardManager.playSceneEffect)
        {
            LoadEffect();
        }
    }
    /// <summary>
    /// Requests the bundle "level/&lt;map&gt;_tx", e.g. "level/town_low_tx" for map "town_low",
    /// with TickLoad as the completion callback.
    /// </summary>
    public void LoadEffect()
    {
        m_ResFile = FileLoader.GetLoader();
        m_ResFile.Set("level/" + m_MapName + "_tx", FileType.FILE_BUNDLE, TickLoad);
        m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
    }
    /// <summary>
    /// Polled for the effect bundle: returns false while the bundle or the level is still loading,
    /// so the effect is only instantiated into a finished level. Returns true when nothing is
    /// pending.
    /// </summary>
    public bool TickLoad()
    {
        if (m_ResFile == null)
        {
            return true;
        }

        if (!m_ResFile.IsLoadOK())
        {
            return false;
        }
        // LoadOK also marks pathfinding usable and sets m_IsLoadOK as a side effect.
        if (!LoadOK())
        {
            return false;
        }
        // The clone of the bundle's main asset stays referenced in m_SceneEffect.
        m_SceneEffect = GameObject.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset);

        if (m_ResFile != null)
        {
            // The loader is released and nulled right after instantiating, so a later poll returns
            // true at once.
            m_ResFile.ClearImmediately(false);
            m_ResFile = null;
        }

        return true;
    }
    

    //加载地图文件
    public void LoadMap(JsonFile JFMap, string MapName)
    {
        // Builds the object lists from the map JSON under "MAP": sections Tile, Wall, Effect and
        // Light, each an array of entries with X/Y/Z position, RX/RY/RZ rotation, SX/SY/SZ scale
        // and Src; tiles and walls also read Materials. Unlike the other overload it does not call
        // Application.LoadLevel.
        m_IsLoadOK = false;
        // Resets the ETile ID counter so this map's objects are numbered from zero again.
        ETile.ClearGUID();
        m_MapName = MapName;
        // Navigation data comes from "SceneRes/<map>/<map>", e.g. "SceneRes/town/town";
        // LoadPercent reports 0 until it has loaded.
        m_Obs.Load("SceneRes/" + m_MapName + "/" + m_MapName);
        m_MapObjList.Clear();
        // These three vectors are reused for every entry; Vector3 is a struct, so each constructor
        // receives its own copy of the current values.
        Vector3 pos = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 rot = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 scale = new Vector3(0.0f, 0.0f, 0.0f);

        //场景中的角加载，如果后继要做动态加载场景需要改此处逻辑
        ESObj obj_MainCamera = new ESObj(GameMain.m_sGameMain.m_CurrentSceneName + "/" + "maincamera", Vector3.zero, Vector3.zero, Vector3.one, WALL_TYPE.WALL_WJ, WALL_ACTION_TYPE.ACTION_STATIC);
        m_MapObjList.Add(obj_MainCamera);
        m_BaseLoadList.Add(obj_MainCamera);
        if (JFMap.GetData()["MAP"]["Tile"].Count > 0)
        {
            for (int i = 0; i < JFMap.GetData()["MAP"]["Tile"].Count; i++)
            {
                pos.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["X"].ToString());
                pos.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["Y"].ToString());
                pos.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["Z"].ToString());

                rot.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["RX"].ToString());
                rot.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["RY"].ToString());
                rot.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["RZ"].ToString());

                scale.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["SX"].ToString());
                scale.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["SY"].ToString());
                scale.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Tile"][i]["SZ"].ToString());

                string data = JFMap.GetData()["MAP"]["Tile"][i]["Materials"].ToString();

                ETile tile = new ETile(JFMap.GetData()["MAP"]["Tile"][i]["Src"].ToString(),
                                                                                             pos, rot, scale, data, WALL_TYPE.WALL_DB, WALL_ACTION_TYPE.ACTION_STATIC);
                // Tiles go into both lists, so they are destroyed by Clear and counted by
                // LoadPercent.
                m_MapObjList.Add(tile);
                m_BaseLoadList.Add(tile);
            }
        }
        //加载外景物件	
        if (JFMap.GetData()["MAP"]["Wall"].Count > 0)
        {
            for (int i = 0; i < JFMap.GetData()["MAP"]["Wall"].Count; i++)
            {
                pos.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["X"].ToString());
                pos.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["Y"].ToString());
                pos.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["Z"].ToString());

                rot.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["RX"].ToString());
                rot.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["RY"].ToString());
                rot.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["RZ"].ToString());

                scale.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["SX"].ToString());
                scale.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["SY"].ToString());
                scale.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Wall"][i]["SZ"].ToString());

                string data = JFMap.GetData()["MAP"]["Wall"][i]["Materials"].ToString();

                EWall wall = new EWall(JFMap.GetData()["MAP"]["Wall"][i]["Src"].ToString(),
                                                                               pos, rot, scale, data, WALL_TYPE.WALL_WJ, WALL_ACTION_TYPE.ACTION_STATIC);
                // Walls are not in m_BaseLoadList; they wait in m_NoLoadWJList until Tick loads
                // them, and LoadPercent ignores them.
                m_NoLoadWJList.Add(wall);
                m_MapObjList.Add(wall);
            }
        }
        //加载场景特效
        if (JFMap.GetData()["MAP"]["Effect"].Count > 0)
        {
            for (int i = 0; i < JFMap.GetData()["MAP"]["Effect"].Count; i++)
            {
                pos.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["X"].ToString());
                pos.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["Y"].ToString());
                pos.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["Z"].ToString());

                rot.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["RX"].ToString());
                rot.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["RY"].ToString());
                rot.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["RZ"].ToString());

                scale.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["SX"].ToString());
                scale.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["SY"].ToString());
                scale.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Effect"][i]["SZ"].ToString());

                // Effect entries have no Materials field and are built as ESObj.
                ESObj obj = new ESObj(JFMap.GetData()["MAP"]["Effect"][i]["Src"].ToString(),
                                                                                                pos, rot, scale, WALL_TYPE.WALL_WJ, WALL_ACTION_TYPE.ACTION_STATIC);
                m_MapObjList.Add(obj);
                m_BaseLoadList.Add(obj);
            }
        }
        //加载灯光
        if (JFMap.GetData()["MAP"]["Light"].Count > 0)
        {
            for (int i = 0; i < JFMap.GetData()["MAP"]["Light"].Count; i++)
            {
                pos.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["X"].ToString());
                pos.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["Y"].ToString());
                pos.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["Z"].ToString());

                rot.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["RX"].ToString());
                rot.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["RY"].ToString());
                rot.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["RZ"].ToString());

                scale.x = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["SX"].ToString());
                scale.y = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["SY"].ToString());
                scale.z = (float)System.Convert.ToDouble(JFMap.GetData()["MAP"]["Light"][i]["SZ"].ToString());

                // Lights are built like effects, as ESObj from Src; m_LightList is not filled
                // here.
                ESObj obj = new ESObj(JFMap.GetData()["MAP"]["Light"][i]["Src"].ToString(),
                                                                                                     pos, rot, scale, WALL_TYPE.WALL_WJ, WALL_ACTION_TYPE.ACTION_STATIC);
                m_MapObjList.Add(obj);
                m_BaseLoadList.Add(obj);
            }
        }
    }
    /// <summary>
    /// Loads and removes every pending wall in one call; later calls return at once while the list
    /// is empty.
    /// </summary>
    public void LoadVisable(Vector3 Pos, float Dis)
    {
        if (m_NoLoadWJList == null)
            return;
        if (m_NoLoadWJList.Count < 1)
        {
            return;
        }
        // The update i--, i++ leaves i at 0, so each pass loads the head entry and removes it
        // until Count is 0. With three walls: load [0], remove, two left; this repeats twice more.
        for (int i = 0; i < m_NoLoadWJList.Count; i--, i++)
        {
            (m_NoLoadWJList[i] as ETile).Load();
            m_NoLoadWJList.RemoveAt(i);
        }
    }
    /// <summary>
    /// Returns false while Unity is still loading a level; otherwise marks pathfinding usable and
    /// sets m_IsLoadOK, repeating that side effect on every successful call.
    /// </summary>
    public bool LoadOK()
    {
        if (Application.isLoadingLevel == true)
        {
            return false;
        }
        PathFind.Get().SetCanUse();
        m_IsLoadOK = true;
        return true;
    }
    //得到加载地图的百分比
    public float LoadPercent()
    {
        // Progress is 0 until the navigation data in m_Obs is loaded, then the share of
        // m_BaseLoadList entries that report loaded; e.g. 3 of 4 loaded gives 0.75. An empty list
        // yields 0, since the division is skipped.
        if (!m_Obs.IsLoadOK())
        {
            return 0.0f;
        }
        float high = 0;
        ETile T;
        for (int i = 0; i < m_BaseLoadList.Count; i++)
        {
            // Each entry is taken as ETile and queried directly, so every object added to
            // m_BaseLoadList must be castable to ETile.
            T = (m_BaseLoadList[i] as ETile);
            if (T.IsLoadOK())
            {
                high = high + 1.0f;
            }
        }
        float val = 0.0f;
        if (m_BaseLoadList.Count != 0)
            val = high / (float)m_BaseLoadList.Count;
        return val;
    }
    /// <summary>
    /// Per-frame map work: drains the pending wall list through LoadVisable.
    /// </summary>
    public void Tick()
    {
        LoadVisable(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
    }
    /// <summary>
    /// Destroys every map object and empties the base, object and static light lists, then releases
    /// the effect loader and destroys the shared ETile.ms_Fobj object.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_MapObjList.Count; i++)
        {
            (m_MapObjList[i] as ETile).Destroy();
        }
        m_BaseLoadList.Clear();
        m_MapObjList.Clear();
        m_LightList.Clear();

        if (m_ResFile != null)
        {
            m_ResFile.Clear(true);
        }
        m_ResFile = null;

        GameObject.Destroy(ETile.ms_Fobj);
    }
}

/// <summary>
/// Loads a scene's navigation data and hands it to PathFind; each instance draws an ID from a
/// static counter.
/// </summary>
public class EObs
{
    public float m_X;						//角色位置
    public float m_Y;
    public float m_Z;
    public uint m_ID;						//角色ID
    public FileLoader m_ResFile;			//加载器
    public bool m_IsLoadOK;
    public EObs()
    {
        // IDs come from a static counter shared by all EObs; ClearGUID resets it, so IDs repeat
        // after a reset.
        m_ID = m_sIDCreater++;
        m_ResFile = FileLoader.GetLoader();
    }

    public static uint m_sIDCreater = 0;
    //加载寻路数据
    public void Load(string Name)
    {
        // The old loader is cleared before a fresh one is fetched, and ClearGUID resets the ID
        // counter for all EObs. The file type follows PathFind.GetNavPathUsable: raw graph file
        // when false, asset bundle when true.
        m_IsLoadOK = false;
        ClearGUID();
        m_ResFile.Clear(true);
        m_ResFile = FileLoader.GetLoader();
        if (!PathFind.GetNavPathUsable())
        {
            m_ResFile.Set(Name, FileType.FILE_GRAPH, TickLoad);
        }
        else
        {
            m_ResFile.Set(Name, FileType.FILE_BUNDLE, TickLoad);
        }

        m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
    }

    /// <summary>
    /// Returns false until the file is loaded. Graph data is passed as bytes to SetFinderData;
    /// bundle data is instantiated and PathFind is marked usable. The loader is then cleared and
    /// nulled so later polls return true at once.
    /// </summary>
    public bool TickLoad()
    {
        if (null == m_ResFile)
        {
            return true;
        }

        //先判断加载是否完成
        if (!m_ResFile.IsLoadOK())
        {
            return false;
        }

        //判断是否有连接的正常文件，能否获正确的寻路数据
        if (!PathFind.GetNavPathUsable())
        {
            PathFind.Get().SetFinderData(m_ResFile.m_File.m_Loader.bytes);
        }
        else
        {
            GameObject.Instantiate(m_ResFile.GetFile().GetBundle().mainAsset);
            PathFind.Get().SetCanUse();
        }

        m_IsLoadOK = true;
        if (null != m_ResFile)
        {
            m_ResFile.Clear(true);
            m_ResFile = null;
        }
        return true;
    }

    /// <summary>
    /// While the loader exists, reports the loader's own state, so this can be true before TickLoad
    /// has applied the data; once the loader is gone it returns m_IsLoadOK.
    /// </summary>
    public bool IsLoadOK()
    {
        if (m_ResFile == null)
            return m_IsLoadOK;
        if (!m_ResFile.IsLoadOK())
        {
            return false;
        }
        return true;
    }
    public static void ClearGUID()
    {
        m_sIDCreater = 0;
    }
    /// <summary>
    /// Calling it again does nothing more, since the loader is nulled.
    /// </summary>
    public void Destroy()
    {
        if (m_ResFile != null)
        {
            m_ResFile.Clear(true);
        }
        m_ResFile = null;
    }
}
#endregion


#region scene
/// <summary>
/// Drives scene changes: SetEnterScene requests the level bundle, TickLoad starts the map load once
/// it is ready, LoadOK confirms completion, and Tick runs per-frame scene work.
/// </summary>
public class EScene
{
    public EMap m_Map;
    public GameObject m_SceneLight;
    public FileLoader m_ResFile;
    public string m_SceneName;
    /// <summary>
    /// Reset by SetEnterScene and set by LoadOK; once true, LoadOK returns at once.
    /// </summary>
    public bool m_IsLoadOK;
	public EScene()
    {
        m_Map = new EMap();
    }
    public void Init()
    {
    }
    public void SetEnterScene(string SceneName)
    {
        // The name gets the "_low" suffix first, e.g. "town" becomes "town_low". Camera, draw
        // objects and UI characters are reset even when the scene name is unchanged; only then
        // does the same-name check skip the reload.
        m_IsLoadOK = false;
        SceneName = GetPropSceneName(SceneName);
        EEngine.Get().GetCamera().m_IsFirst = true;
        EDrawObjManager.Get().Clear();
        UICharacterManager.Get().Clear();
        // On re-entering the current scene no load runs; LoadOK finds m_SceneName equal to
        // m_Map.m_MapName and sets m_IsLoadOK again once no level is loading.
        if (m_SceneName == SceneName)
        {
            return;
        }
        // The old scene is torn down before the new bundle is requested, so its assets can be
        // freed first.
        LeaveScene();
        m_ResFile = FileLoader.GetLoader();
        m_SceneName = SceneName;
        // Requests "level/<name>", e.g. "level/town_low", polled by TickLoad.
        m_ResFile.Set("level/" + m_SceneName, FileType.FILE_BUNDLE, TickLoad);
        m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
    }

    /// <summary>
    /// Every requested scene name gets "_low", so bundle and map names always carry that suffix.
    /// </summary>
    public string GetPropSceneName(string name)
    {
        return name + "_low";
    }

    /// <summary>
    /// Returns false until the level bundle is loaded and no level load is running; then starts
    /// EMap.LoadMap by name, which sets m_Map.m_MapName, the value LoadOK compares against.
    /// </summary>
    public bool TickLoad()
    {
        if (m_ResFile == null)
        {
            return true;
        }

        if (!m_ResFile.IsLoadOK())
        {
            return false;
        }

        if (Application.isLoadingLevel)
        {
            return false;
        }

        m_Map.LoadMap(m_SceneName);

        return true;
    }

    /// <summary>
    /// Fails until TickLoad has handed the name to the map and Unity has finished loading the
    /// level; on success releases the level loader and caches the result in m_IsLoadOK.
    /// </summary>
    public bool LoadOK()
    {
        if (m_IsLoadOK)
            return true;

        if (m_SceneName == null || m_SceneName != m_Map.m_MapName)
        {
            return false;
        }
        if (m_Map.LoadOK())
        {
            if (m_ResFile != null)
            {
                m_ResFile.ClearImmediately(false);
                m_ResFile = null;
            }
            m_IsLoadOK = true;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Enables every directional light found in the loaded scenes and disables all others, such as
    /// point and spot lights.
    /// </summary>
    public void DisableLight()
    {
        Object[] tmpLightList = Object.FindObjectsOfType(typeof(Light));
        for (int i = 0; i < tmpLightList.Length; ++i)
        {
            if ((tmpLightList[i] as Light).type != LightType.Directional)
            {
                (tmpLightList[i] as Light).enabled = false;
            }
            else
            {
                (tmpLightList[i] as Light).enabled = true;
            }
        }
    }
    /// <summary>
    /// References are released first (map objects, effects, selection circle, sounds, unused
    /// ResManager entries) so that Resources.UnloadUnusedAssets can free the assets they held; the
    /// forced garbage collection then reclaims the managed objects.
    /// </summary>
    public void LeaveScene()
    {
        m_Map.Clear();
        EEffectManager.Get().Clear();
        GameMain.m_sGameMain.m_SelectedCircle = null;
        ESoundManager.Get().Clear();
        ResManager.Get().ClearNoUse();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    public void Tick()	//这里表示每个场景进行自我逻辑的处理
    {
        m_Map.Tick();
        EDrawObjManager.Get().Tick();
        EEffectManager.Get().Tick();
        ESoundManager.Get().Tick();
    }
    public EMap GetMap()
    {
        return m_Map;
    }

}
#endregion

/// <summary>
/// Lazily created single instance mapping short keys to ShaderLab source text.
/// </summary>
public class EShader
{
    public static EShader m_sShader;
    /// <summary>
    /// Keys are "Alpha Blend", "Additive", "NPC" and "Player"; values are shader source strings,
    /// not compiled shaders.
    /// </summary>
    Dictionary<string, string> m_ShaderDic;

    #region shader special

    string m_AlphaBlend = "Shader \"Projector/Alpha Blend_HC\" {   Properties {      _ShadowTex (\"Cookie\", 2D) = \"gray\" { TexGen ObjectLinear }   }   Subshader {      Tags { \"RenderType\"=\"Transparent-1\" }      Pass {     \tZWrite Off     \tFog { Color (1, 1, 1) }     \tAlphaTest Greater 0     \tColorMask RGB\t\tBlend SrcAlpha OneMinusSrcAlpha\t\tSetTexture [_ShadowTex] {\t        combine texture\t        Matrix [_Projector]\t     }      }   }}";

    /// <summary>
    /// Same as m_AlphaBlend except the blend mode: Blend SrcAlpha One adds the projected texture
    /// instead of blending it over what is drawn.
    /// </summary>
    string m_Additive = "Shader \"Projector/Additive_HC\" {   Properties {      _ShadowTex (\"Cookie\", 2D) = \"gray\" { TexGen ObjectLinear }   }   Subshader {      Tags { \"RenderType\"=\"Transparent-1\" }      Pass {     \tZWrite Off     \tFog { Color (1, 1, 1) }     \tAlphaTest Greater 0     \tColorMask RGB\t\tBlend SrcAlpha One\t\tSetTexture [_ShadowTex] {\t        combine texture\t        Matrix [_Projector]\t     }      }   }}";

    string m_NPC = "Shader \"NPC\" {\tProperties {\t\t_Color (\"Main Color\", Color) = (1,1,1,0)\t\t_MainTex (\"Base (RGB)\", 2D) = \"white\" {}\t\t_ColorAdjust(\"Adjust Color\", Color) = (1,1,1,0.5)\t}\tSubShader {\t\tTags { \"RenderType\"=\"Opaque\" }\t\tLOD 200\t\t Pass {            Material {                Diffuse [_Color]                Ambient [_Color]            }            Lighting On            SetTexture [_MainTex] {                Combine texture * primary DOUBLE            }            SetTexture [_MainTex]{            \tConstantColor[_ColorAdjust]            \tCombine previous Lerp(constant) texture            }        }\t} \tFallBack \"Diffuse\"}";

    /// <summary>
    /// The first pass draws only where the mesh is behind other geometry (ZTest Greater, ZWrite
    /// Off), adding _RimColor weighted by pow(1 - saturate(dot(normal, view z)), _RimPower); a
    /// normal facing the camera gives rim 0 and adds nothing. The two later passes draw the
    /// textured mesh normally.
    /// </summary>
    string m_Player = "Shader \"Player\" {\n\tProperties\n\t{\n\t\t_MainTex (\"Base (RGB), Alpha (A)\", 2D) = \"white\" {}\n\t\t_Color (\"Main Color\", Color) = (1,1,1,0)\n\t\t_RimColor (\"Rim Color\", Color) = (0.06,0.91,0.96,0.0)\n\t\t_RimPower (\"Rim Power\", Range(0.5,8.0)) = 3.0\n\t}\n\tSubShader\n\t{\n\t\tLOD 200\n\t\tTags\n\t\t{\n\t\t\t\"RenderType\"=\"Opaque\"\n\t\t}\n\t\tPass\n\t\t{\n\t\t\tZTest Greater \n\t\t\tZWrite Off\n\t\t\tBlend One One\n\t\t\tCGPROGRAM\n\t\t\t#pragma vertex vert\n\t\t\t#pragma fragment frag\n\t\t\t#include \"UnityCG.cginc\"\n\t\t\tsampler2D _MainTex;\n\t\t\tfloat4 _RimColor;\n\t\t\tfloat _RimPower;\n\t\t\tstruct appdata_t\n\t\t\t{\n\t\t\t\tfloat4 vertex : POSITION;\n\t\t\t\tfloat2 texcoord : TEXCOORD0;\n\t\t\t\tfloat3 normal : NORMAL;\n\t\t\t};\n\t\t\tstruct v2f\n\t\t\t{\n\t\t\t\tfloat4 vertex : POSITION;\n\t\t\t\tfloat2 texcoord : TEXCOORD0;\n\t\t\t\tfloat3 normal : TEXCOORD1;\n\t\t\t};\n\t\t\tv2f vert (appdata_t v)\n\t\t\t{\n\t\t\t\tv2f o;\n\t\t\t\to.vertex = mul(UNITY_MATRIX_MVP, v.vertex);\n\t\t\t\to.texcoord = v.texcoord;\n\t\t\t\to.normal = mul((float3x3)UNITY_MATRIX_IT_MV, v.normal);\n\t\t\t\treturn o;\n\t\t\t}\n\t\t\tfixed4 frag (v2f IN) : COLOR\n\t\t\t{\n\t\t\t\tfixed4 col = _RimColor;\n\t\t\t\tfloat rim = 1.0 - saturate(dot(IN.normal, float3(0, 0, 1)));\n\t\t\t\tcol.a = pow (rim, _RimPower);\n\t\t\t\tcol.rgb *= col.a;\n\t\t\t\treturn col;\n\t\t\t}\n\t\t\tENDCG\n\t\t}\n\t\tPass {\n\t\tZTest LEqual\n            Material {\n                Diffuse [_Color]\n                Ambient [_Color]\n            }\n            Lighting Off\n            SeparateSpecular On\n            SetTexture [_MainTex] {\n                Combine texture\n            }\n        }\n\t\t Pass {\n\t\t ZTest LEqual\n            Material {\n                Diffuse [_Color]\n                Ambient [_Color]\n            }\n            Lighting On\n            SeparateSpecular On\n            Blend SrcAlpha OneMinusSrcAlpha\n            SetTexture [_MainTex] {\n                Combine texture * primary DOUBLE, texture * primary\n            }\n        }\n\t}\n\t Fallback \"VertexLit\"\n}";
    #endregion

    public EShader()
    {
        m_ShaderDic = new Dictionary<string, string>();
        m_ShaderDic.Add("Alpha Blend", m_AlphaBlend);
        m_ShaderDic.Add("Additive", m_Additive);
        m_ShaderDic.Add("NPC", m_NPC);
        m_ShaderDic.Add("Player", m_Player);
    }
    /// <summary>
    /// Creates the instance on first call; every later call returns the same one.
    /// </summary>
    public static EShader Get()
    {
        if (m_sShader == null)
        {
            m_sShader = new EShader();
        }

        return m_sShader;
    }
    /// <summary>
    /// An unknown key, e.g. "Diffuse", gives string.Empty rather than an exception.
    /// </summary>
    public string Find(string name)
    {
        if (m_ShaderDic.ContainsKey(name))
        {
            return m_ShaderDic[name];
        }

        return string.Empty;
    }
}

/// <summary>
/// One sound on its own GameObject with an AudioSource, its clip loaded from an "audio/" bundle.
/// </summary>
public class ESound
{
    public Vector3 m_pos;
    public bool m_IsLoadOK;
    public GameObject m_Obj;
    public AudioSource m_Audio;
    public FileLoader m_ResFile;
    public AUDIO_PLAY_TYPE m_PlayType;
    /// <summary>
    /// True for background sound; selects LoadBack and the object name "BackSound". Set only in the
    /// branch that creates a new object.
    /// </summary>
    public bool m_is_BkSound;
    public string m_IDS = string.Empty;
    public string m_FileName = string.Empty;
    public ESound(string IDS, Vector3 Pos, bool IsBack)
    {
        m_pos = Pos;
        m_IDS = IDS;
        // Tries to reuse an object pooled by Hide; a reused object only supplies its AudioSource
        // and a new loader here, with no load started, so m_IsLoadOK stays false.
        m_Obj = ESoundManager.Get().GetIdleObj(IDS);
        if (m_Obj == null)
        {
            m_Obj = new GameObject();
            m_Audio = m_Obj.AddComponent("AudioSource") as AudioSource;
            // A new object starts non-looping; the load begins right away and TickLoad plays it
            // once when the clip arrives.
            m_PlayType = AUDIO_PLAY_TYPE.ONCE;
            m_Audio.loop = false;
            m_ResFile = FileLoader.GetLoader();
            m_is_BkSound = IsBack;
            if (IsBack)
            {
                m_Obj.name = "BackSound";
                LoadBack(IDS);
                SetParent();
            }
            else
            {
                Load(IDS);
                SetParent();
                m_Obj.name = m_IDS;
            }
        }
        else
        {
            m_Audio = m_Obj.GetComponent("AudioSource") as AudioSource;
            m_ResFile = FileLoader.GetLoader();
        }
    }
    /// <summary>
    /// Ensures the main camera has an enabled AudioListener and parents the sound object under the
    /// camera at local origin, so the sound sits at the listener. Without a main camera nothing
    /// changes.
    /// </summary>
    public void SetParent()
    {
        if (Camera.mainCamera != null)
        {
            AudioListener listener = Camera.mainCamera.GetComponent<AudioListener>();
            if (listener == null)
            {
                listener = Camera.mainCamera.gameObject.AddComponent<AudioListener>();
            }
            else
            {
                listener.enabled = true;
            }
            m_Obj.transform.parent = Camera.mainCamera.transform;
            m_Obj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }
    public string GetIDS()
    {
        return m_IDS;
    }
    /// <summary>
    /// Stops current playback first so the clip restarts from its beginning; does nothing while no
    /// clip is set.
    /// </summary>
    public void Play(bool IsLoop)
    {
        if (m_Audio == null || m_Audio.clip == null)
        {
            return;
        }
        if (m_Audio.isPlaying)
        {
            Stop();
        }
        m_Audio.loop = IsLoop;
        m_Audio.Play();
    }
    /// <summary>
    /// A different id starts a new load and returns, and playback then comes from TickLoad. The
    /// same id plays only after its clip has loaded, keeping the current loop setting.
    /// </summary>
    public void Play(string IDS)
    {
        if (m_Audio != null)
        {
            if (m_Audio.isPlaying)
            {
                Stop();
            }
            if (m_IDS != IDS)
            {
                m_IDS = IDS;
                if (m_is_BkSound)
                {
                    LoadBack(m_IDS);
                }
                else
                {
                    Load(m_IDS);
                }
                return;
            }
            if (!m_IsLoadOK)
            {
                return;
            }
            m_Audio.Play();
        }
    }
    public void SetLoop(bool loop)
    {
        if (m_Audio != null)
        {
            m_Audio.loop = loop;
        }
    }
    /// <summary>
    /// Rebuilds the GameObject and AudioSource when m_Obj is null, e.g. after Destroy, naming it as
    /// the constructor does. playOnAwake is turned off so assigning the clip does not start it.
    /// </summary>
    public void SetClip(AudioClip Clip)
    {
        if (m_Obj == null)
        {
            m_Obj = new GameObject();
            m_Audio = m_Obj.AddComponent("AudioSource") as AudioSource;
            SetParent();
            if (m_is_BkSound)
            {
                m_Obj.name = "BackSound";
            }
            else
            {
                m_Obj.name = m_IDS;
            }
        }
        if (m_Audio != null)
        {
            m_Audio.clip = Clip;
            m_Audio.playOnAwake = false;
        }
    }
    /// <summary>
    /// Reports false when there is no AudioSource or clip, so a sound still loading does not count
    /// as stopped.
    /// </summary>
    public bool IsStop()
    {
        if (m_Audio == null || m_Audio.clip == null)
        {
            return false;
        }
        return !m_Audio.isPlaying;
    }
    public void Stop()
    {
        if (m_Audio != null)
        {
            m_Audio.Stop();
        }
    }
    /// <summary>
    /// Builds the same bundle path as Load, e.g. "Rain" requests "audio/Rain"; background sounds go
    /// through this one.
    /// </summary>
    public void LoadBack(string Name)
    {
        m_IsLoadOK = false;
        m_FileName = Name;
        m_ResFile.Set("audio/" + m_FileName, FileType.FILE_BUNDLE, TickLoad);
        m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
    }
    public void Load(string IDS)
    {
        m_IsLoadOK = false;
        m_FileName = IDS;
        m_ResFile.Set("audio/" + m_FileName, FileType.FILE_BUNDLE, TickLoad);
        m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
    }
    /// <summary>
    /// Returns false until the bundle is loaded. The clip is looked up by the lowercased file name,
    /// e.g. "Rain" becomes "rain". A missing clip ends the load with m_IsLoadOK still false; a
    /// found clip is set and played once with looping off, overriding an earlier SetLoop.
    /// </summary>
    public bool TickLoad()
    {
        if (m_ResFile == null)
        {
            return true;
        }

        if (!m_ResFile.IsLoadOK())
        {
            return false;
        }

        AudioClip clip = m_ResFile.GetFile().GetBundle().Load(m_FileName.ToLower()) as AudioClip;
        if (clip == null)
        {
            return true;
        }
        m_IsLoadOK = true;
        SetClip(clip);
        Play(false);
        return true;
    }
    /// <summary>
    /// Sets the world position; when the object is parented to the camera, later camera movement
    /// still carries it along.
    /// </summary>
    public void SetPos(Vector3 Pos)
    {
        m_pos = Pos;
        if (m_Obj != null)
        {
            m_Obj.transform.position = m_pos;
        }
    }
    /// <summary>
    /// Hands the object to ESoundManager's idle pool for reuse by a later ESound; this instance
    /// keeps its m_Obj and m_Audio references.
    /// </summary>
    public void Hide()
    {
        if (m_Obj != null)
        {
            ESoundManager.Get().AddIdleObj(m_Obj);
        }
    }
    /// <summary>
    /// Releases the loader, stops any playing clip, destroys the GameObject and nulls the
    /// references; SetClip can rebuild the object afterwards.
    /// </summary>
    public void Destroy()
    {
        if (m_ResFile != null)
        {
            m_ResFile.Clear(false);
        }
        m_ResFile = null;

        if (m_Audio != null && m_Audio.clip != null && m_Audio.isPlaying)
        {
            Stop();
        }
        m_Audio = null;

        if (m_Obj != null)
        {
            GameObject.Destroy(m_Obj);
            m_Obj = null;
        }
    }
}
