/*
 * Routes clicks on the LunHuiShiLian board's buttons by the clicked object's name and its parent's
 * name, and guards map entry behind a strength check. Awake reads the TiLiDan item id from the
 * globalconf table once. OnClick then pages the board, enters the map, or offers the item through
 * a two-button popup. The popup's second button calls UseTiLiDan when the item is in the bag and
 * GoToShop when it is not. EnterLHSLMap adds a download check and a passed-map check before
 * sending the enter-map message.
 */
using UnityEngine;
using System;

public class FubenButton : MonoBehaviour
{
    int m_TiLiDanId;
    int m_TiLiDanEffect;
    void Awake()
    {
        // Convert.ToInt32 turns a null setting into 0 and throws FormatException on non-numeric
        // text, so a bad globalconf entry fails here at Awake.
        m_TiLiDanId = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("tiLiHuiFuDaoJu", "Value"));
        m_TiLiDanEffect = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("tiLiHuiFuDaoJuXiaoGuo", "Value"));
    }

    void OnClick()
    {
        // Matching is by substring of this object's name, and the first branch that matches wins.
        // The prize arrows also need the exact parent name, so a Left or Right Button anywhere
        // else falls through to the later checks.
        if (transform.name.Contains("Left Button") && transform.parent.name == "Person Prize")
        {
            LunHuiShiLianManager.Get().m_Board.ChangePersonPrizePage(false);
            return;
        }
        else if (transform.name.Contains("Right Button") && transform.parent.name == "Person Prize")
        {
            LunHuiShiLianManager.Get().m_Board.ChangePersonPrizePage(true);
            return;
        }
        else if (transform.name.Contains("Left Button") && transform.parent.name == "Team Prize")
        {
            LunHuiShiLianManager.Get().m_Board.ChangeTeamPrizePage(false);
            return;
        }
        else if (transform.name.Contains("Right Button") && transform.parent.name == "Team Prize")
        {
            LunHuiShiLianManager.Get().m_Board.ChangeTeamPrizePage(true);
            return;
        }
        else if (transform.name.Contains("Left Chong Button"))
        {
            // The board's own page arrows pass false for the left arrow and true for the right
            // one, as the prize arrows do.
            LunHuiShiLianManager.Get().m_Board.ChangeLHSLPage(false);
            return;
        }
        else if (transform.name.Contains("Right Chong Button"))
        {
            LunHuiShiLianManager.Get().m_Board.ChangeLHSLPage(true);
            return;
        }
        else if (transform.name.Contains("Enter Map"))
        {
            int nCurrStrenth = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;
            
            // Zero or less strength blocks entry and shows a popup instead, where only the second
            // button acts.
            if (nCurrStrenth <= 0)
            {
                // The bag count picks the popup: if the item is owned, its second button uses one;
                // if none is owned, it opens the limited-time shop tab.
                int nTiliDanNum = BagManager.Get().GetTypeItemCountInBag(m_TiLiDanId);

                if (nTiliDanNum > 0)
                {
                    string sLeftText = string.Format(GameUI.Get().GetDicText(26072),
                        TableManager.Get().GetTableFrom("item_main").GetIniData(m_TiLiDanId.ToString(), "name"));

                    Deploy pkDeploy = new Deploy();

                    pkDeploy.m_bIsFoibidOtherOperate = true;
                    pkDeploy.m_bIsShowNotNotice = false;
                    pkDeploy.m_sLeftNotice = sLeftText;
                    pkDeploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    pkDeploy.m_sButText1 = GameUI.Get().GetDicText(25016);
                    pkDeploy.m_sButText2 = GameUI.Get().GetDicText(25017);
                    pkDeploy.m_Function2 = UseTiLiDan;
                    Popbox2Manager.Get().Show(pkDeploy, true);
                }
                else
                {
                    string sLeftText = string.Format(GameUI.Get().GetDicText(26073),
                        TableManager.Get().GetTableFrom("item_main").GetIniData(m_TiLiDanId.ToString(), "name"));

                    Deploy pkDeploy = new Deploy();

                    pkDeploy.m_bIsFoibidOtherOperate = true;
                    pkDeploy.m_bIsShowNotNotice = false;
                    pkDeploy.m_sLeftNotice = sLeftText;
                    pkDeploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    pkDeploy.m_sButText1 = GameUI.Get().GetDicText(25016);
                    pkDeploy.m_sButText2 = GameUI.Get().GetDicText(25017);
                    pkDeploy.m_Function2 = GoToShop;
                    Popbox2Manager.Get().Show(pkDeploy, true);
                }
            }
            else
            {
                // Positive strength goes straight to EnterLHSLMap, which tests strength again
                // along with its own checks.
                EnterLHSLMap();
            }
            
            return;
        }
        else if (transform.name.Contains("+ Button"))
        {
            int nCurrStrenth = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;
            // The cap comes from the vip table row for the player's vip level. With strength 80
            // and a Phylimit of 100 the item is used; at 100 or more the click does nothing.
            string StrenthLimit = TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit");

            if (nCurrStrenth < Convert.ToInt32(StrenthLimit))
            {
                int nTiliDanNum = BagManager.Get().GetTypeItemCountInBag(m_TiLiDanId);

                if (nTiliDanNum > 0)
                {
                    // Unlike Enter Map, the item is used here with no confirmation popup.
                    UseTiLiDan();
                }
                else
                {
                    string sLeftText = string.Format(GameUI.Get().GetDicText(26074),
                        TableManager.Get().GetTableFrom("item_main").GetIniData(m_TiLiDanId.ToString(), "name"));

                    Deploy pkDeploy = new Deploy();

                    pkDeploy.m_bIsFoibidOtherOperate = true;
                    pkDeploy.m_bIsShowNotNotice = false;
                    pkDeploy.m_sLeftNotice = sLeftText;
                    pkDeploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    pkDeploy.m_sButText1 = GameUI.Get().GetDicText(25016);
                    pkDeploy.m_sButText2 = GameUI.Get().GetDicText(25017);
                    pkDeploy.m_Function2 = GoToShop;
                    Popbox2Manager.Get().Show(pkDeploy, true);
                }
            }

            return;
        }
    }

    /// <summary>
    /// The bool parameter lets this method serve as a popup button callback; its value is ignored.
    /// </summary>
    void UseTiLiDan(bool b = false)
    {
        BagManager.Get().UseItemById(m_TiLiDanId);
    }

    void GoToShop(bool b = false)
    {
        ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_LIMTTIME);
    }

    void EnterLHSLMap()
    {
        // Until the DownloadComplete preference is nonzero, the level data download board is shown
        // in game mode and entry stops here.
        if (PlayerPrefs.GetInt("DownloadComplete", 0) == 0)
        {
            DownloadGameLevelDataBoardManager.Get().setType(DownloadGameLevelDataBoardManager.EShowType.InGame);
            DownloadGameLevelDataBoardManager.Get().Show(true);
            return;
        }
        
        // With no current map nothing happens; a passed map only shows a notice and sends nothing.
        if (LunHuiShiLianManager.Get().m_Data.m_curFB != null)
        {
            if (LunHuiShiLianManager.Get().m_Data.m_curFB.m_fbstate == TeamWorkMapState.PASSED)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(26052));
            }
            else
            {
                if(GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength <= 0)
                {
                    ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(26044));
                    return;
                }
					
                // The request carries the current map id. The map and map tips panels are hidden
                // right after sending, without waiting for a reply.
                SendLHSLEnterMapMsg msg = new SendLHSLEnterMapMsg();
                msg.mapid = LunHuiShiLianManager.Get().m_Data.m_curFB.m_fbmapid;
                msg.Send();

                MapManager.Get().Show(false);
                MapTipsManager.Get().Show(false);      
            }
        }
    }
}
