/*
 * Lazily created singleton whose Reset clears UI and data state held by several managers. It runs
 * in a fixed order: friend board, announcement flag, buff list, fabao list, attack-power tracking,
 * online award count, hell honour, tips and helper partner info.
 */
using UnityEngine;
using System.Collections;
using Games.GlobeDefine;

public class ReconnectResetUI {

    private static ReconnectResetUI m_instance = null;
    public static ReconnectResetUI Get()
    {
        if (m_instance == null)
            m_instance = new ReconnectResetUI();
        return m_instance;
    }
   public  void Reset()
    {
        ResetFriendBoard();
        ResetAnnounceBoard();
        ResetBuffList();
        ResetFabaoList();
        ResetAttackPowerChange();
        ResetOnlineAwardData();
        ResetHellHonourData();
        ResetTipsBoardData();
        ResetHelpfulPartnerData();
    }

    private void ResetFriendBoard()
    {
        if (FriendManager.Get().frdBroad != null)
        {
            // The board and its children are deactivated and its data cleared, and then only the
            // root is reactivated before InitClose, so the children stay inactive.
            FriendManager.Get().frdBroad.gameObject.SetActiveRecursively(false);
            FriendManager.Get().frdData.Clear();
            FriendManager.Get().frdBroad.gameObject.active = true;
            FriendManager.Get().frdBroad.InitClose();
        }
    }
    
    private void ResetAnnounceBoard()
    {
        AnouncementBoardManager.Get().everShow = false;
    }

    

    private void ResetBuffList()
    {
        GameMain.m_sGameMain.m_Me.m_BuffDataList.Clear();
    }

    private void ResetFabaoList()
    {
         // Replacing the list rather than clearing it leaves any holder of the old ArrayList with
         // its items.
         FaBaoManager.Get().m_FaBaoList = new System.Collections.ArrayList();
    }

    private void ResetAttackPowerChange()
    {
        AttackPowerChangeManager.Get().m_Data.beginCalculate = false;
        AttackPowerChangeManager.Get().m_Data.m_prof0List.Clear();
        AttackPowerChangeManager.Get().m_Data.m_attackUpList.Clear();
    }

    private void ResetOnlineAwardData()
    {
        OnlineAwardStateMsg.m_Count = 0;
    }

    private void ResetHellHonourData()
    {
        HellHonourManager.Get().ResetData();
    }

    private void ResetTipsBoardData()
    {
        TipsBoardManager.Get().DeleteTip();
    }
    private void ResetHelpfulPartnerData()
    {
        HelpfulPartnerManager.Get().m_Data.ClearHelpfulSpcInfo();
    }

}
