/*
 * Keeps minimap markers for game objects and shows one minimap board per scene. Each object GUID
 * maps to a MiniMapPlayerData holding a sprite name or label text, a shine flag and the widget
 * built for it. Add, Change and Delete edit that record, and ShowPlayer builds the widget under
 * m_Map: a text label for NPC_NORMAL objects and a sprite for the rest. Show(sceneId, isShow)
 * requests each scene's board at most once, toggles whichever board has arrived, and makes it the
 * current m_MiniMapBroad on show.
 */
using UnityEngine;

using System.Collections.Generic;

#region MiniMapPlayerTexture

public class MiniMapPlayerTexture
{
    /// <summary>
    /// Sprite names used as marker textures. NPC_WORKER and NPC_MONSTER_NORMAL share the same
    /// sprite.
    /// </summary>
    public const string ME = "blue_full_circle";
    public const string NPC_WORKER = "green_full_circle";
    public const string NPC_WORKER_TASK = "yellow_";
    public const string NPC_MONSTER_NORMAL = "green_full_circle";
    public const string OTHER = "red_empty_circle";
    public const string OTHER_BARRACK = "blue_empty_circle";
    public const string OTHER_TEAMMATE = "team_flag";
    public const string TRANSPORT = "white_empty_circle";
}

#endregion MiniMapPlayerTexture

#region MiniMapPlayerData

/// <summary>
/// One marker record per GUID. m_TexName is a sprite name for sprite markers and the displayed text
/// for label markers, and m_Sprite or m_Label stays null until ShowPlayer builds it.
/// </summary>
public class MiniMapPlayerData
{
    public string m_TexName;
    public bool   m_bIsShine;
    public UISprite m_Sprite;
    public UILabel m_Label;
}

#endregion MiniMapPlayerData

#region MiniMapManager

public class MiniMapManager : UIBase
{
    private static MiniMapManager m_Manager;

    public MiniMapData m_MiniMapData;
    public MiniMapBroad m_MiniMapBroad;
    public UISprite m_Map;

    public UISprite m_BasePlayerSprite;

    /// <summary>
    /// Keyed by object GUID, with at most one record each. A record's widgets are destroyed with it
    /// in DeletePlayerData and ClearMiniMap.
    /// </summary>
    private Dictionary<long, MiniMapPlayerData> m_PlayerDataDic;

    /// <summary>
    /// Maps scene id to its loaded board. Show(sceneId, ...) adds a null placeholder, which stays
    /// null until a board is stored for that scene.
    /// </summary>
    public Dictionary<int, MiniMapBroad> m_MiniMapBroadList;
    /// <summary>
    /// Maps scene id to whether that scene's board load has already been requested.
    /// </summary>
    public Dictionary<int, bool> m_MiniMapBroadSendLoadList;

    //------------------------------------------------------------------------------
    //                  1 public function
    //------------------------------------------------------------------------------

    //---------------------------------
    //  Get singleton
    public static MiniMapManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new MiniMapManager();
        }

        return m_Manager;
    }

    //---------------------------------
    //  Init
    public override void Init()
    {
        m_Name = "MiniMapManager";
        m_SrcName = "MiniMapBroad";
        m_PlayerDataDic = new Dictionary<long, MiniMapPlayerData>();
        m_MiniMapBroadList = new Dictionary<int, MiniMapBroad>();
        m_MiniMapBroadSendLoadList = new Dictionary<int, bool>();
        m_MiniMapData = new MiniMapData();

        // Unlike the scene boards, this asset is requested at Init rather than on first show.
        EUI.Get().Load("minimapplayerbroad");
    }

    //---------------------------------------------------
    // Update
    public override void Update()
    {
    }

    #region 玩家数据接口

    //---------------------------------
    // 添加玩家数据
    public void AddPlayerData(string texName, long guid, bool isShine = false)
    {
        // The record always starts without widgets, so replacing an existing GUID leads ShowPlayer
        // to build a fresh widget for it.
        MiniMapPlayerData new_playerdata = new MiniMapPlayerData();
        new_playerdata.m_TexName = texName;
        new_playerdata.m_bIsShine = isShine;
        new_playerdata.m_Sprite = null;
        if (m_PlayerDataDic.ContainsKey(guid))
        {
            m_PlayerDataDic[guid] = new_playerdata;
        }
        else
        {
            m_PlayerDataDic.Add(guid, new_playerdata);
        }

        // Widgets are built only while the current board is active. Otherwise the record waits for
        // ShowAllPlayer.
        if (m_MiniMapBroad != null && m_MiniMapBroad.gameObject.active)
        {
            ShowPlayer(guid);
        }
    }

    //---------------------------------
    // 删除玩家数据
    public void DeletePlayerData(long guid)
    {
        // An unknown GUID is ignored.
        if (m_PlayerDataDic.ContainsKey(guid))
        {
            if (m_PlayerDataDic[guid].m_Sprite != null)
            {
                GameObject.Destroy(m_PlayerDataDic[guid].m_Sprite.gameObject);
            }

            if (m_PlayerDataDic[guid].m_Label != null)
            {
                GameObject.Destroy(m_PlayerDataDic[guid].m_Label.gameObject);
            }

            m_PlayerDataDic.Remove(guid);
        }
    }

    //---------------------------------
    // 更改玩家数据
    public void ChangePlayerData(string texName, long guid, bool isShine = false)
    {
        if (m_PlayerDataDic.ContainsKey(guid))
        {
            m_PlayerDataDic[guid].m_TexName = texName;
            m_PlayerDataDic[guid].m_bIsShine = isShine;

            if (m_PlayerDataDic[guid].m_Sprite != null)
            {
                MiniMapPlayerBroad broad = m_PlayerDataDic[guid].m_Sprite.gameObject.GetComponent<MiniMapPlayerBroad>();
                // The sprite is retextured, and its shine set, only when its broad reports a
                // non-null name that differs from texName. A shine change with the same name is
                // stored in the record but not pushed to the sprite.
                if (broad != null && broad.GetTexName() != null && broad.GetTexName() != texName)
                {
                    broad.SetTexName(texName);
                    broad.SetShine(isShine);
                }
            }

            // ShowPlayer builds only missing widgets, so an existing label keeps its old text
            // here.
            if (m_MiniMapBroad != null && m_MiniMapBroad.gameObject.active)
            {
                ShowPlayer(guid);
            }
        }
        else
        {
            // A GUID with no record is added, so this method also works as an insert.
            AddPlayerData(texName, guid, isShine);
        }
    }

    #endregion 玩家数据接口

    #region 玩家显示

    //---------------------------------
    // 显示玩家
    public void ShowPlayer(long guid)
    {
        MyObj obj = ObjManager.Get().GetObjByGUID(guid);
        // Records whose object ObjManager no longer finds get no widget.
        if (obj == null)
        {
            return;
        }

        if (obj.GetNPCType() == (int)NPC_TYPE.NPC_NORMAL)
        {
            ShowPlayerLabel(obj);
        }
        else
        {
            ShowPlayerSprite(obj);
        }
    }

    //---------------------------------
    // 显示玩家(Label)
    public void ShowPlayerLabel(MyObj obj)
    {
        MiniMapPlayerData playerdata;
        // A label is built at most once per record. A record that already has one, or a GUID
        // without a record, is left as is, and without m_Map as parent nothing is built.
        if (m_PlayerDataDic.TryGetValue(obj.GetGUID(), out playerdata) && playerdata != null && playerdata.m_Label == null)
        {
            if (m_Map == null)
            {
                return;
            }

            UILabel label = NGUITools.AddWidget<UILabel>(m_Map.gameObject);
            label.name = playerdata.m_TexName;
            label.text = playerdata.m_TexName;
            label.SetLabel(GameUI.Get().m_MyFont, -1f);
            label.SetLabelSize(22);

            MiniMapPlayerBroad broad = label.gameObject.AddComponent<MiniMapPlayerBroad>();
            if (broad != null)
            {
                broad.SetRefObj(obj);
                broad.SetShine(playerdata.m_bIsShine);
                if (m_MiniMapBroad != null && m_MiniMapBroad.m_MiniMapSprite != null)
                {
                    //label设置缩放
                    float scale = 14f / m_MiniMapBroad.m_MiniMapSprite.transform.localScale.x;
                    broad.SetScale(scale, scale);
                }
            }

            m_PlayerDataDic[obj.GetGUID()].m_Label = label;
        }
    }

    //---------------------------------
    // 显示玩家(Sprite)
    public void ShowPlayerSprite(MyObj obj)
    {
        MiniMapPlayerData playerdata;
        if (m_PlayerDataDic.TryGetValue(obj.GetGUID(), out playerdata) && playerdata != null && playerdata.m_Sprite == null)
        {
            if (m_Map == null)
            {
                return;
            }

            UISprite sprite = NGUITools.AddWidget<UISprite>(m_Map.gameObject);
            // m_BasePlayerSprite supplies the atlas and the x and y scale of every sprite marker
            // and is read without a check. SetBasePlayerSprite has to run before a sprite marker
            // is built.
            sprite.atlas = m_BasePlayerSprite.atlas;
            sprite.spriteName = playerdata.m_TexName;
            MiniMapPlayerBroad broad = sprite.gameObject.AddComponent<MiniMapPlayerBroad>();
            if (broad != null)
            {
                broad.SetRefObj(obj);
                broad.SetTexName(playerdata.m_TexName);
                broad.SetShine(playerdata.m_bIsShine);
                broad.SetScale(m_BasePlayerSprite.transform.localScale.x, m_BasePlayerSprite.transform.localScale.y);
            }

            m_PlayerDataDic[obj.GetGUID()].m_Sprite = sprite;
        }
    }

    //---------------------------------
    // 显示全部玩家
    public void ShowAllPlayer()
    {
        if (m_BasePlayerSprite == null)
        {
            return;
        }

        if (m_MiniMapBroad == null)
        {
            return;
        }

        // ShowPlayer only assigns fields on existing records and never adds or removes keys, so
        // this enumeration of Keys is not disturbed.
        foreach (long guid in m_PlayerDataDic.Keys)
        {
            ShowPlayer(guid);
        }
    }

    #endregion 玩家显示

    #region 特殊项

    //---------------------------------
    // 玩家模型加载完成后修改小地图上标记
    public void ChangeNpcData(MyObj obj)
    {
        if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
        {
            if (obj.GetNPCType() == (int)NPC_TYPE.NPC_NORMAL)
            {
                // A normal NPC gets a name label only when ObjMonster has a non-empty script name
                // for its NPC id.
                if (ObjMonster.GetNpcScriptName(obj.GetNPCID()) != string.Empty)
                {
                    ChangePlayerData(obj.GetName(), obj.GetGUID());
                }
            }
            else if (obj.GetNPCType() == (int)NPC_TYPE.NPC_WORKER)
            {
                ChangePlayerData(obj.GetName(), obj.GetGUID());
            }
            else if (obj.GetNPCType() == (int)NPC_TYPE.NPC_TRANSPORT_A ||
                     obj.GetNPCType() == (int)NPC_TYPE.NPC_TRANSPORT_B)
            {
                // Both transport NPC types use the TRANSPORT sprite. Monster NPC types not listed
                // here keep their current record.
                ChangePlayerData(MiniMapPlayerTexture.TRANSPORT, obj.GetGUID());
            }
        }
    }

    //---------------------------------
    // 玩家模型加载完成后修改小地图上标记
    public void ChangeOtherPlayerData(MyObj obj)
    {
        if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
        {
            // The barrack id must be positive and equal to the local player's, so two players both
            // at 0 do not count as sharing a barrack.
            if (obj.GetBarrackId() > 0 && obj.GetBarrackId() == GameMain.m_sGameMain.m_Me.GetBarrackId())
            {
                ChangePlayerData(MiniMapPlayerTexture.OTHER_BARRACK, obj.GetGUID());
            }
            else
            {
                ChangePlayerData(MiniMapPlayerTexture.OTHER, obj.GetGUID());
            }
        }
        else if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            // Only the local player's marker is set with shine on in this method.
            ChangePlayerData(MiniMapPlayerTexture.ME, obj.GetGUID(), true);
        }
    }

    //---------------------------------
    // 清空小地图
    public void ClearMiniMap()
    {
        MiniMapPlayerData playerdata = null;
        foreach (MiniMapPlayerData data in m_PlayerDataDic.Values)
        {
            playerdata = data;
            if (playerdata != null)
            {
                if (playerdata.m_Sprite != null)
                {
                    GameObject.Destroy(playerdata.m_Sprite.gameObject);
                }

                if (playerdata.m_Label != null)
                {
                    GameObject.Destroy(playerdata.m_Label.gameObject);
                }
            }
        }

        // Every widget is destroyed before the records are dropped. The per-scene board maps are
        // kept.
        m_PlayerDataDic.Clear();
    }

    //---------------------------------
    // 切换场景
    public void OnEnterScene()
    {
        if (m_MiniMapBroad != null && m_MiniMapBroad.gameObject.active)
        {
            // Nothing happens while the minimap is hidden. Otherwise the current board, found by
            // its m_SceneID, is hidden first, the board for m_CurSceneID is shown, and the local
            // player's marker is set again.
            Show(m_MiniMapBroad.m_SceneID, false);
            Show(GameMain.m_sGameMain.m_CurSceneID, true);
            ChangeOtherPlayerData(GameMain.m_sGameMain.m_Me);
        }
    }

    //---------------------------------
    // 设置基本人物图标
    public void SetBasePlayerSprite(UISprite sprite)
    {
        m_BasePlayerSprite = sprite;
        // sprite must not be null, since GetComponent is called on it. A template carrying a
        // MiniMapPlayerBroad is bound to the local player with shine on.
        MiniMapPlayerBroad broad = m_BasePlayerSprite.GetComponent<MiniMapPlayerBroad>();
        if (broad != null)
        {
            broad.SetRefObj(GameMain.m_sGameMain.m_Me);
            broad.SetShine(true);
        }
    }

    #endregion 特殊项

    //---------------------------------
    // Show
    public override void Show(bool isShow)
    {
        // Always acts on the board of the current scene.
        Show(GameMain.m_sGameMain.m_CurSceneID, isShow);
    }

    //---------------------------------
    // Show switch
    public override void Show()
    {
        if (m_MiniMapBroad == null)
        {
            Show(true);
        }
        else
        {
            bool value = m_MiniMapBroad.gameObject.active;
            Show(value == false ? true : false);
        }
    }

    public void Show(int sceneId, bool isShow)
    {
        if (isShow)
        {
            if (!m_MiniMapBroadSendLoadList.ContainsKey(sceneId))
            {
                m_MiniMapBroadSendLoadList.Add(sceneId, false);
            }

            if (!m_MiniMapBroadSendLoadList[sceneId])
            {
                // The flag is set before the name is checked, so a scene whose name comes back
                // empty is still marked as requested and is not retried.
                m_MiniMapBroadSendLoadList[sceneId] = true;
                string mapname = GetMinimapName(sceneId);
                if (mapname != string.Empty)
                {
                    EUI.Get().Load(mapname + "_minimapbroad");
                }
            }
        }

        if (!m_MiniMapBroadList.ContainsKey(sceneId))
        {
            // The placeholder makes TryGetValue below succeed for every scene. Until a board is
            // stored for the scene, broad is null and nothing is shown or hidden.
            m_MiniMapBroadList.Add(sceneId, null);
        }
        MiniMapBroad broad;
        if (m_MiniMapBroadList.TryGetValue(sceneId, out broad))
        {
            if (broad != null)
            {
                broad.gameObject.SetActiveRecursively(isShow);
                if (isShow)
                {
                    // Hiding does not clear m_MiniMapBroad, so the parameterless Show keeps
                    // toggling the last board shown.
                    m_MiniMapBroad = broad;
                    m_MiniMapBroad.OnShow();
                }
            }
        }
    }
    
    public string GetMinimapName(int sceneId)
    {
        string mapname = string.Empty;
        return mapname;
    }
}

#endregion MiniMapManager
