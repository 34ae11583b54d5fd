/*
 * Runs the step where a helper partner may be chosen before entering a copy. SendApplyHelpfulList
 * stores the copy type and a continuation callback, then requests the helper list.
 * DealHelpfulSpcList skips straight to ChooseOver when the list is empty, and otherwise opens the
 * board. Picking a partner records its owner guid and partner id and moves the highlight.
 * StartButton either asks for confirmation or sends the choice to the server. ChooseOver hides the
 * board and runs the stored continuation, then drops it.
 */
using UnityEngine;

public class HelpfulPartnerManager : UIBase
{
    public HelpfulPartnerBoard m_Board;
    public HelpfulPartnerData m_Data;
    private static HelpfulPartnerManager m_Manager;
    public OnPressStartButton StartButtonFunc;
    public static HelpfulPartnerManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new HelpfulPartnerManager();
            m_Manager.Init();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "HelpfulPartnerManager";
        m_SrcName = "HelpfulPartnerBoard";
        m_Data = new HelpfulPartnerData();
    }

    public override void Show(bool isShow)
    {
        // Hiding a board that is already closed does nothing, so repeated Show(false) calls, such
        // as from ChooseOver, skip the deactivate and clear steps.
        if (!isShow && isShow == m_isOpen)
            return;

        m_isOpen = isShow;

        // Only a request to show starts the one-time asset load; hiding never triggers it.
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // Showing clears the previous choice before listing the helpers. Hiding calls
                // ClearHelpfulSpcInfo instead.
                m_Data.ClearChooseInfo();
                m_Board.ShowHelpfulPartnerList();
            }
            else
            {
                m_Data.ClearHelpfulSpcInfo();
            }
        }
    }


    /// <summary>
    /// 发送请求信息
    /// </summary>
    /// <param name="StartButtonFunc1">开始按钮</param>
    /// <param name="copyType">副本类型</param>
    public void SendApplyHelpfulList(OnPressStartButton StartButtonFunc1, BP_MAP_TYPE copyType)
    {
        m_Data.m_curChooseType = copyType;
        // The callback is held until ChooseOver runs it.
        StartButtonFunc = StartButtonFunc1;

        SendApplyHelpfulPartnerListMsg msg = new SendApplyHelpfulPartnerListMsg();
        msg.Send();
    }

    /// <summary>
    /// 选择了义士
    /// </summary>
    public void ChooseHelpfulPartner(long SpcGuid, int PartnerId, Transform clickPartner)
    {
        m_Data.m_chooseSpcGuid = SpcGuid;
        m_Data.m_choosePartnerId = PartnerId;

        if (m_Board != null)
        {
            m_Board.MoveClickSprite(clickPartner);
        }
    }

    /// <summary>
    /// 点击了开始按钮之后，若义士为空，则处理下一步,若义士不为空，则打开界面让玩家选择
    /// </summary>
    public void DealHelpfulSpcList()
    {
        if (m_Data.m_helpfulspclist.Count == 0)
        {
            ChooseOver();
        }
        else
        {
            Show(true);
        }
    }

    /// <summary>
    /// 玩家点击了开始按钮
    /// </summary>
    public void StartButton()
    {        
        // A guid of 0 means no helper was picked. With helpers available but none chosen, the
        // popup's second button runs ChooseOver to go on without one. The first button has no
        // function.
        if (m_Data.m_helpfulspclist.Count != 0 && m_Data.m_chooseSpcGuid == 0)
        {
            Deploy popData = new Deploy();
            popData.m_needXBtn = true;
            popData.m_bIsFoibidOtherOperate = true;
            popData.m_bIsShowNotNotice = false;
            popData.m_sCenterNotice = GameUI.Get().GetDicText(10667);
            popData.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            popData.m_sButText1 = GameUI.Get().GetDicText(25016);
            popData.m_sButText2 = GameUI.Get().GetDicText(25017);//"取消带义士"
            popData.m_Function1 = null;
            popData.m_Function2 = ChooseOver;
            Popbox2Manager.Get().Show(popData, true);
        }
        else
        {
            // Reached when a helper was chosen or the list is empty. In the empty case the stored
            // guid and id are sent as they stand.
            ChooseHelpfulPartnerToServer();
        }
    }

    /// <summary>
    /// 选定义士
    /// </summary>
    private void ChooseHelpfulPartnerToServer()
    {
        SendChooseHelpfulPartnerMsg msg = new SendChooseHelpfulPartnerMsg();
        msg.iMasterGuid = m_Data.m_chooseSpcGuid;
        msg.iPartnerId = m_Data.m_choosePartnerId;
        msg.iCopyType = (int)m_Data.m_curChooseType;

        msg.Send();
    }

    /// <summary>
    /// Clearing StartButtonFunc after calling it makes the continuation run at most once per
    /// SendApplyHelpfulList.
    /// </summary>
    public void ChooseOver(bool b = false)
    {
        Show(false);

        if (StartButtonFunc != null)
        {
            StartButtonFunc();
            StartButtonFunc = null;
        }
        
    }

    public bool WaitForHelpfulPartner()
    {
        // True only on hell or DANHOUSE maps while m_curPartnerId is -1. Get() returns this same
        // singleton.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            if (Get().m_Data.m_curPartnerId == -1)
                return true;
        }
        return false;
    }

    public bool HasHelpfulPartner()
    {
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            // Needs an id above 0. On these maps -1 reads as waiting in WaitForHelpfulPartner,
            // while 0 counts neither as waiting nor as having a helper.
            if ( m_Data.m_curPartnerId > 0)
                return true;
        }
        return false;
    }
}
