/*
 * Shows an icon for the next feature the player will unlock by level, using the "nextfunction"
 * table. Awake caches the icon and flag sprites and the table. Start links the board to
 * NewWanFaSimpleManager, reads the unlock level of rows 1 to N, where N is the global
 * "finalfunction" value, hands TickLoad to a LoadCommond, and calls Reset to pick the row to
 * display. TickLoad moves the board under the main board's top node once that node exists. OnClick
 * posts the feature name and its unlock level, and TiYan opens the screen that matches the row's
 * type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NewWanFaSimpleBoard : MonoBehaviour {
    private UISprite m_sprIcon;
    private UISprite m_sprFlag;
    private Table temp;

    public bool m_LoadOk = false;
    
    /// <summary>
    /// Holds a 1-based table row key, which stays 0 until Reset finds a matching row.
    /// </summary>
    int mOrder = 0;
    int mOpenLevel = 0;
    int mType = 0;
    string mName;

    /// <summary>
    /// Entry i holds the order1Lv of table row i+1.
    /// </summary>
    List<int> m_Lvlist = new List<int>();
    // Use this for initialization

    void Awake()
    {
        m_sprIcon = transform.FindChild("Sprite(icon)").GetComponent<UISprite>();
        m_sprFlag = transform.FindChild("Sprite (xingongneng)").GetComponent<UISprite>();
        temp = TableManager.Get().GetTableFrom("nextfunction");
    }
	void Start () 
    {
        NewWanFaSimpleManager.Get().m_Broad = this;

        // The global text must parse as an integer. A value of 0 or less leaves m_Lvlist empty.
        int totalNum = System.Convert.ToInt32(GameUI.Get().GetGlobalText("finalfunction"));
        for (int i = 1; i <= totalNum; i++ )
        {

            m_Lvlist.Add(Convert.ToInt32(temp.GetIniData(i.ToString(), "order1Lv")));
        }

        LoadCommond lc = new LoadCommond(TickLoad);

        Reset();
	}
    private bool TickLoad()
    {
        // Returns false on every call while this path is missing. On the first call that finds it,
        // the board is attached, m_LoadOk is set, and true is returned.
        GameObject mo = GameObject.Find("UIRoot/Camera/Anchor/MainBroad(Clone)/M_top/Top");
        if (mo!=null)
        {
            // After reparenting, the local position and scale are set explicitly so the board sits
            // at a fixed offset and size under its new parent.
            transform.parent = mo.transform;
            ResetPositon();
            transform.localScale = Vector3.one;
            //特效初始化
            UISprite spr = this.transform.FindChild("Sprite (schong1)").GetComponent<UISprite>();
            // The animation is added only when the main board is available to supply the atlas. If
            // this board is inactive, the animated child is switched off as well.
            if (spr != null && MainManager.Get().m_Broad != null)
            {
                spr.atlas = MainManager.Get().m_Broad.GetAtlas();
                var mySpriteAct = spr.gameObject.AddComponent<UISpriteAnimation>();
                mySpriteAct.framesPerSecond = 8;
                mySpriteAct.namePrefix = "schong";
                if (!gameObject.active)
                {
                    spr.gameObject.active = false;
                }
            }
            m_LoadOk = true;

            return true;
        }
        else
        {
            return false;
        }
    }
    public void ResetPositon()
    {
        // The share map type uses x = 317 and every other map type uses x = 266.2595. The y and z
        // values are the same in both cases.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
        {
            this.transform.localPosition = new Vector3(317.0f, -4.4f, -3.0f);
        }
        else
        {
            this.transform.localPosition = new Vector3(266.2595f, -4.4f, -3.0f);
        }
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
        
    public void Reset()
    {
        // Picks the first entry, in list order, whose level is above the player's level. For
        // example, with [10, 20, 30] and level 15, i is 1, so mOrder is 2 and mOpenLevel is 20. If
        // no entry is above the player's level, both fields keep their previous values, which are
        // 0 before any match.
        for (int i = 0; i < m_Lvlist.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.GetLevel() < m_Lvlist[i])
            {
                mOrder = i + 1;
                mOpenLevel = m_Lvlist[i];
                break;
            }
        }
        // Type, name and icon are all read from the same row, mOrder.
        mType = Convert.ToInt32(temp.GetIniData(mOrder.ToString(), "type"));
        mName = temp.GetIniData(mOrder.ToString(), "name");  
        m_sprIcon.spriteName = temp.GetIniData(mOrder.ToString(), "icon");
        m_sprIcon.MakePixelPerfect();
        m_sprFlag.spriteName = "jijiangkaiqi";
    }

    void OnClick()
    {
        string title = temp.GetIniData(mOrder.ToString(), "order1Lv");
        // The [ff0000] and [-] tags are NGUI colour markup. They make the name red, and the level
        // and dictionary text follow in the default colour.
        ScreenFlowWordMgr.Get().Add("[ff0000]" + mName + "[-]" + mOpenLevel + GameUI.Get().GetDicText(25022), (int)ScreenFlowWordMgr.enumType.NORMAL);
        return;
    }
    void TiYan()
    {
        
        // Types 1 to 13 each open a specific screen, and any other value does nothing.
        switch (mType)
        {

            case 1:
                //连击
                SkillManager.Get().m_tag = SkillBoardTag.LIANJI;
                SkillManager.Get().Show();
                break;
            case 2:
                //雷击
                LeiJiLoginManager.Get().Show(true);
                break;
            case 3:
                //技能
                SkillManager.Get().Show(true);
                break;
            case 4:
                //角色
                RoleManager.Get().Show(true);
                break;
            case 5:
               // 修炼场
                MainButton.ButXiuLianChang();
                break;
            case 6:
               // 同伴
                MainButton.ButPartner();
                break;
            case 7:
              //入梦
                int curMainTownID = MapManager.Get().GetMainTownID();
                if (curMainTownID == 1001)
                {
                    return;
                }

                if ((GameMain.m_sGameMain.m_CurSceneID == 1101) ||
                    (GameMain.m_sGameMain.m_CurSceneID == 1003) ||
                    (GameMain.m_sGameMain.m_CurSceneID == 1201))
                {
                    curMainTownID = GameMain.m_sGameMain.m_CurSceneID;
                }

                new GoAndTalk(curMainTownID, 21003010);
                break;
            case 8:
                 //（影）天界
                MainButton.ButGodRegion();
                GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_SKY);
                break;
            case 9:
             //蛋路寿卫
                MainButton.ButGodRegion();
                GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_DANLUSHOUWEI);
                break;
            case 10:
             //排行榜
                MainButton.ButPaiHangBang();
                break;
            case 11:
             //（影）斗法场
                MainButton.ButGodRegion();
                GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_DOUFACHANG);
                break;
            case 12:
                 //轮回
                 MapManager.Get().m_MapType = WorldMapType.LUN_HUI;
                 MapManager.Get().Show(true); 
                 break;
            case 13:
             //（影）地狱突袭
                 MainButton.ButGodRegion();
                 GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_HELL);
                 break;
            default:
             break;
            
        }
       
    }
}
