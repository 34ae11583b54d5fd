/*
 * Singleton that opens and closes the world map window and holds map state for other code: the
 * current map, the last area, a new map id, a pending task target and an entry cost. The other
 * Show overloads, NewMapEffect and TaskMapEffect all end in Show(bool). Show(bool) requests the
 * board's asset on first show, toggles the world board and the LunHui board by m_MapType, and
 * resets m_MapType to WORLD_MAP on every hide. Main town lookups go through MapData, keyed by an
 * area type.
 */
using UnityEngine;

public class MapManager : UIBase
{
    private static MapManager m_Manager;

    public MapData m_MapData;
    public WorldMapBroad m_WorldMapBroad;
    public LunHuiShiLianBoard m_LunHuiBroad;
    public WorldMapType m_MapType;

    /// <summary>
    /// Read by GetMainTownID as a BP_AREA_TYPE value, and used as the fallback area when a scene
    /// has no valid map record.
    /// </summary>
    public int m_LastAvailabeArea;

    // CurrentMap: for update continue
    private MAP_TYPE m_CurrentMap;

    public AreaMapNationBroad m_CurrentNation;

    // 传送新地图用
    private int m_NewMapId;

    private TaskTrackSection m_NewTask;

    private int m_EnterCost;

    //------------------------------------------------------------------------------
    //                  1 public function
    //------------------------------------------------------------------------------

    //---------------------------------
    //  Get singleton
    public static MapManager Get()
    {
        if ( m_Manager == null )
        {
            m_Manager = new MapManager();
        }

        return m_Manager;
    }

    //------------------------------------
    //  Init
    public override void Init()
    {
        m_Name = "MapManager";
        m_SrcName = "WorldMapBroad";
        m_MapData = new MapData();

        PriorityUI pri = new PriorityUI(this, PriorityType.PRIOR_WORLDMAP, WeightType.WEIGHT_ONE, true);
    }

    //---------------------------------------------------
    // Show
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        // m_is_SendLoad lets the asset load request go out only once. While m_WorldMapBroad is
        // null, the steps below that need it are skipped.
        if ( isShow && !m_is_SendLoad )
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if ( m_WorldMapBroad != null )
        {
            m_WorldMapBroad.gameObject.SetActiveRecursively(isShow);
            if ( isShow )
            {
                // OnShow receives true only for WORLD_MAP, so a LUN_HUI show passes false.
                m_WorldMapBroad.OnShow(m_MapType == WorldMapType.WORLD_MAP ? true : false);
            }
            
            // 每次关闭任务寻路地图窗口时，清除任务地图寻路目标数据
            if (!isShow || m_MapType != WorldMapType.WORLD_MAP)
            { 
                // This also runs on show when m_MapType is not WORLD_MAP. A task stored by
                // TaskMapEffect therefore survives only when the map opens as WORLD_MAP.
                SetNewTask(null);
            }
        }

        //倫回請求
        if (m_MapType == WorldMapType.LUN_HUI && m_WorldMapBroad != null && m_LunHuiBroad == null)
        {
            if (isShow)
            {
                LunHuiShiLianManager.Get().Show(true);
            }
        }
        
        if ( m_LunHuiBroad != null )
        {
            // The LunHui board is visible only while the map is shown in LUN_HUI mode, so any hide
            // or a switch to WORLD_MAP deactivates it.
            bool value = isShow && m_MapType == WorldMapType.LUN_HUI;
            m_LunHuiBroad.gameObject.SetActiveRecursively(value);
            // 世界地图关闭时要隐藏倫回
            if ( value == true )
            {
                m_LunHuiBroad.InitClose();
            }
        }
        
        // show 从 true 到 false
        // 每次关闭窗口时，重置地图显示类型，防止因其他窗口引发地图窗口长时显示
        if (!isShow)
        {
            m_MapType = WorldMapType.WORLD_MAP;
        }
    }

    // i <= 0 : hide WorldMap
    // i > 0 : show WorldMap
    public void Show(int i)
    {
        // This overload always forces WORLD_MAP before showing or hiding, overriding any type set
        // by Show(WorldMapType).
        m_MapType = WorldMapType.WORLD_MAP;
        if ( i > 0 )
        {
            Show(true);
        }
        else
        {
            Show(false);
        }
    }

    public void Show(WorldMapType type)
    {
        m_MapType = type;
        Show(true);
    }

    // Show switch
    public override void Show()
    {
        // With no board yet, Show(true) starts the load. Otherwise the board's current active
        // state is flipped.
        if ( m_WorldMapBroad == null )
        {
            Show(true);
        }
        else
        {
            bool value = m_WorldMapBroad.gameObject.active;
            Show(value == false ? true : false);
        }
    }

    //------------------------------------
    public void SetLunHuiParent()
    {
        if ( m_LunHuiBroad != null )
        {
            // m_WorldMapBroad is read here without a check, so it has to be set whenever
            // m_LunHuiBroad is. The LunHui board is offset by -2 on z relative to it.
            m_LunHuiBroad.transform.parent = m_WorldMapBroad.transform;
            m_LunHuiBroad.transform.localPosition = new Vector3(0, 0, -2.0f);
        }
    }
    
    //------------------------------------
    // 获取 / 设置当前所处位置
    public MAP_TYPE GetCurrentMap()
    {
        return m_CurrentMap;
    }

    public void SetCurrentMap(MAP_TYPE map)
    {
        m_CurrentMap = map;
    }
    
    //------------------------------------
    // 获取 / 设置 最后所在的环境以及场景
    public void SetValidMap(MapNationStruct validMap)
    {
        m_MapData.SetValidMap(validMap);
    }
    
    public MapNationStruct GetValidMap(int sceneId)
    {
        return m_MapData.GetValidMap(sceneId);
    }

    //------------------------------------
    public int GetMainTownID()
    {
        return m_MapData.GetMainTownID((BP_AREA_TYPE)m_LastAvailabeArea);
    }

    public int GetMainTownID(int sceneId)
    {
        MapNationStruct mb = Get().GetValidMap(sceneId);
        // A record with m_SceneID of zero or below counts as absent, and the lookup falls back to
        // m_LastAvailabeArea. Otherwise the area stored in that scene's record decides the main
        // town.
        if (mb.m_SceneID > 0)
        {
            return m_MapData.GetMainTownID((BP_AREA_TYPE)mb.m_AreaType);
        }
        else
        {
            return GetMainTownID();
        }
    }

    //------------------------------------
    // show worldmap and effect
    public void NewMapEffect(int sceneId)
    {
        // The id is stored before Show(true), so it is already set when the board's OnShow runs.
        SetNewMapId(sceneId);
        Show(true);
    }

    //------------------------------------
    public int GetNewMapId()
    {
        return m_NewMapId;
    }

    public void SetNewMapId(int id)
    {
        m_NewMapId = id;
    }

    //------------------------------------
    public TaskTrackSection GetNewTask()
    {
        return m_NewTask;
    }

    public void SetNewTask(TaskTrackSection section)
    {
        m_NewTask = section;
    }


    public int GetEnterCost()
    {
        return m_EnterCost;
    }

    public void SetEnterCost(int cost)
    {
        m_EnterCost = cost;
    }

    //------------------------------------
    // show worldmap and effect for task
    public void TaskMapEffect(TaskTrackSection section)
    {
        SetNewTask(section);
        Show(true);
    }
    
    //---------------------------------------------
    public void SetVim()
    {
        if ( m_WorldMapBroad != null )
        {
            m_WorldMapBroad.SetVim();
        }
    }

    //---------------------------------------------
    public void UpdateBiaoqian2()
    {
        if ( m_WorldMapBroad != null )
        {
            // The threshold is the global text TeamworkTabDisplayLv parsed as a 16-bit integer.
            // With a threshold of 30, a level 29 player gets a zero scale, which hides the tab,
            // and level 30 or above gets 70 by 72.
            if (GameMain.m_sGameMain.m_Me.GetLevel() < System.Convert.ToInt16(GameUI.Get().GetGlobalText("TeamworkTabDisplayLv")) )
            {
                m_WorldMapBroad.m_biaoqianTrans2.localScale = Vector3.zero;
            }
            else
            {
                m_WorldMapBroad.m_biaoqianTrans2.localScale = new Vector3(70.0f, 72.0f, 1.0f);
            }
        }
    }
}
