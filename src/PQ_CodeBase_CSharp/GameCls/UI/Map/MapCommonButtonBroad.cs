/*
 * Handles clicks on the map UI buttons, choosing an action from the exact string in m_Function:
 * close panels, go to the main town, enter the scene selected in MapTipsManager, switch the map
 * view, or restore stamina. Awake reads the stamina item id from the globalconf table before any
 * click happens. Entering a map checks stamina first and level second, then ChangeMap checks free
 * entries against yuanbao before it asks GameMain for the scene change. Some branches ask first in
 * a two-button Deploy popup, and that popup's second button calls UseJingLiDan, GoToShop or
 * ChangeMapMainTown.
 */
using UnityEngine;
using System;
public class MapCommonButtonBroad : MonoBehaviour 
{
    public  string m_Function;

    private UISprite m_Sprite   = null;

    private int m_JingLiDanId = 0;
    private int m_JingLiDanEffect = 0;
    void Awake()
    {
        // The config string goes through Convert.ToInt32, so a non-numeric value throws during
        // Awake, before any button can be clicked.
        m_JingLiDanId = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("jingLiHuiFuDaoJu", "Value"));
        m_JingLiDanEffect = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("jingLiHuiFuDaoJuXiaoGuo", "Value"));
    }
    // Use this for initialization
    void Start () 
    {
        m_Sprite = gameObject.GetComponent<UISprite>();
    }
    // Update is called once per frame
    void Update () 
    {
	}

	void OnClick()
	{
	    // Each branch compares the whole string exactly, so an m_Function value that matches no
	    // branch makes the click do nothing.
	    if( m_Function == "close" )
	    {
	        MapManager.Get().Show(false);
            MapTipsManager.Get().Show(false);
	    }
        else if (m_Function == "maintown")
        {
            // On the home or share map types the jump happens at once; on any other map the player
            // must confirm it in a popup first.
            if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME
                || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {                
                ChangeMapMainTown();
            }
            else
            {
                string sText = GameUI.Get().GetDicText(10270);

                Deploy box = new Deploy();
                box.m_bIsFoibidOtherOperate = true;
                box.m_bIsShowNotNotice = false;
                box.m_sLeftNotice = sText;
                box.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                box.m_sButText1 = GameUI.Get().GetDicText(25016);
                box.m_sButText2 = GameUI.Get().GetDicText(25017);
                // ChangeMapMainTown takes a defaulted bool, so it fits this popup callback and can
                // also be called directly with no argument.
                box.m_Function2 = ChangeMapMainTown;
                Popbox2Manager.Get().Show(box, true);

            }
        }
        else if (m_Function == "tipsclose")
        {
            MapTipsManager.Get().Show(false);
        }
        else if (m_Function == "entermap")
        {
            // Stamina is checked before level, so a player who is short on both sees the stamina
            // popup and never the level message.
            int iVimLimit = Convert.ToInt32(GameUI.Get().GetGlobalText("fubenjinglizhi"));
            int iCurVime = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
            if (iCurVime < iVimLimit)
            {
                int itemCount = BagManager.Get().GetTypeItemCountInBag(m_JingLiDanId);
                // With at least one stamina item in the bag, the popup offers to use it; with
                // none, the popup offers the shop instead. Both texts are formatted with the
                // item's name from item_main.
                if(itemCount >0)
                {
                    string szTip = string.Format(GameUI.Get().GetDicText(26069),
                        TableManager.Get().GetTableFrom("item_main").GetIniData(m_JingLiDanId.ToString(), "name"));
                    Deploy box1 = new Deploy();
                    box1.m_bIsFoibidOtherOperate = true;
                    box1.m_bIsShowNotNotice = false;
                    box1.m_sLeftNotice = szTip;
                    box1.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    box1.m_sButText1 = GameUI.Get().GetDicText(25016);
                    box1.m_sButText2 = GameUI.Get().GetDicText(25017);
                    box1.m_Function2 = UseJingLiDan;
                    Popbox2Manager.Get().Show(box1, true);                    
                }
                else
                {
                    string szTip = string.Format(GameUI.Get().GetDicText(26070),
                        TableManager.Get().GetTableFrom("item_main").GetIniData(m_JingLiDanId.ToString(), "name"));
                    Deploy box = new Deploy();
                    box.m_bIsFoibidOtherOperate = true;
                    box.m_bIsShowNotNotice = false;
                    box.m_sLeftNotice = szTip;
                    box.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    box.m_sButText1 = GameUI.Get().GetDicText(25016);
                    box.m_sButText2 = GameUI.Get().GetDicText(25017);
                    box.m_Function2 = GoToShop;
                    Popbox2Manager.Get().Show(box, true);
                }
                
                
            }
            else if( GameMain.m_sGameMain.m_Me.GetLevel() < Convert.ToInt32(TableManager.Get().GetTableFrom("map_name").GetIniData(MapTipsManager.Get().m_SceneId.ToString(), "enter_lv")) )
            {
                // The player's level is below the enter_lv value for the selected scene, so a
                // screen message is shown and the map does not change.
                ScreenFlowWordMgr.Get().Add(10154);
            }
            else
	        {
                ChangeMap(MapTipsManager.Get().m_SceneId);
	        }
        }
	    else if( m_Function == "worldmap" )
	    {
            MapManager.Get().Show(WorldMapType.WORLD_MAP);
	    }
        else if (m_Function == "lunhui")
        {
            MapManager.Get().Show(WorldMapType.LUN_HUI);
        }
        else if (m_Function == "strength_jing")
        {
            // The limit comes from the vip table row for the player's VIP level. At or above that
            // limit the click does nothing.
            int iCurVime = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
            string tempStr = TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit1");

            if (iCurVime < Convert.ToInt32(tempStr))
            {
                int itemCount = BagManager.Get().GetTypeItemCountInBag(m_JingLiDanId);
                // Here an owned item is used at once with no confirmation, unlike the entermap
                // branch, which asks first.
                if (itemCount > 0)
                {
                    UseJingLiDan();

                }
                else
                {
                    string szTip = string.Format(GameUI.Get().GetDicText(26071),
                        TableManager.Get().GetTableFrom("item_main").GetIniData(m_JingLiDanId.ToString(), "name"));
                    Deploy box = new Deploy();
                    box.m_bIsFoibidOtherOperate = true;
                    box.m_bIsShowNotNotice = false;
                    box.m_sLeftNotice = szTip;
                    box.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    box.m_sButText1 = GameUI.Get().GetDicText(25016);
                    box.m_sButText2 = GameUI.Get().GetDicText(25017);
                    box.m_Function2 = GoToShop;
                    Popbox2Manager.Get().Show(box, true);
                }
            }
        }
	}

    /// <summary>
    /// The bool argument is ignored; it exists only so the method fits the popup callback. One item
    /// with the configured id is used.
    /// </summary>
    void UseJingLiDan(System.Boolean b = false)
    {
        BagManager.Get().UseItemById(m_JingLiDanId);
    }
    void GoToShop(System.Boolean b = false)
    {
        ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_LIMTTIME);

    }
    void ChangeMap(int sceneId)
    {
        // Entry is blocked only when no free entries are left and yuanbao is below the cost. For
        // example, with 0 entries, 5 yuanbao and a cost of 10, the message is shown and the method
        // returns; with 1 entry left, the cost is not checked at all.
        if (MapTipsManager.Get().m_EnterTimes <= 0 && GameMain.m_sGameMain.m_Me.GetYuanBao() < MapManager.Get().GetEnterCost())
        {
            ScreenFlowWordMgr.Get().Add(10153);
            return;
        }

        // When a transport exists, the player walks to it first, and RequestChangeScene is passed
        // as the arrival callback along with sceneId. Otherwise the scene change is requested
        // right away.
        if (GameMain.m_sGameMain.m_Transport != null)
        {
            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
            GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(), new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.RequestChangeScene), sceneId);
        }
        else
            GameMain.m_sGameMain.RequestChangeScene(sceneId);

        // These steps run straight away even when the player is still walking to the transport.
        // The pending task is cleared and both map panels are closed without waiting for arrival.
        TaskTrackSection newtask = MapManager.Get().GetNewTask();
        if (newtask != null)
            MapManager.Get().SetNewTask(null);

        MapManager.Get().Show(false);
        MapTipsManager.Get().Show(false);
    }
    void ChangeMapMainTown(System.Boolean b = false)
    {
        // Requests a fixed scene id, and closes only the map panel, not the tips panel.
        GameMain.m_sGameMain.RequestChangeScene(8100);
        MapManager.Get().Show(false);
    }
}
