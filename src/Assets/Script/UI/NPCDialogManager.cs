/*
 * Singleton that shows the NPC dialog board for one talk at a time and keeps a table of talk
 * scripts by NPC id. Show(NpcBaseTalk) stores the talk and calls Show(bool). Show(bool) copies the
 * talk into the static NPCDialogBroad.s_BaseDialog, then starts it on show or, on hide, releases
 * it and ends the player's talk state through LeaveTalk. The other methods open a registered
 * script's window, turn the local player toward an NPC, or end the current talk.
 */
using UnityEngine;

using System.Collections.Generic;

////////////////////////////////////////////////////////////////////////////////

public class NPCDialogManager : UIBase
{
    private static NPCDialogManager m_Manager;

    public NPCDialogBroad m_npcDialogBroad;
	public NPCDialogData m_npcDialogData;

    NpcBaseTalk m_BaseTalk = null;

    //------------------------------------------------------------------------------
    //                  1 public function
    //------------------------------------------------------------------------------

    //---------------------------------
    // 获取实例
    public static NPCDialogManager Get()
    {
        if ( m_Manager == null )
        {
            m_Manager = new NPCDialogManager();
        }

        return m_Manager;
    }

    //------------------------------------
    // 初始化
    public override void Init()
    {
        m_Name = "NPCDialogManager";
        m_SrcName = "NPCDialogBroad";
        m_npcDialogData = new NPCDialogData();

        //优先级设置
        PriorityUI pri = new PriorityUI(this, PriorityType.PRIOR_NPCTALK, WeightType.WEIGHT_ONE, true);
    }

    //---------------------------------------------------
    // 显示/隐藏
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if ( !m_is_SendLoad )
        {
            m_is_SendLoad = true;
            // The load goes out on the first call, whether a show or a hide, and carries a Show
            // delegate typed as EUISectionFunc.
            EUI.Get().Load(m_SrcName, new EUISectionFunc(Show), true);
        }

        if ( m_npcDialogBroad != null )
        {
            m_npcDialogBroad.gameObject.SetActiveRecursively(isShow);
            ForbidOperate.Get().ForbidOtherOperate(m_npcDialogBroad.gameObject, isShow, false);

            // 对话
            if (m_BaseTalk != null)
            {
                // Without a stored talk only the board's visibility changes, and a hide does not
                // reach LeaveTalk.
                NPCDialogBroad.s_BaseDialog = m_BaseTalk;
                if (NPCDialogBroad.s_BaseDialog.m_eDialogType == eNPCDIALOGTYPE.NpcDialogType_Normal)
                {
                    if (!isShow)
                    {
                        // Normal dialogs call Recover before both references are cleared. Other
                        // types skip it.
                        NPCDialogBroad.s_BaseDialog.Recover();
                        NPCDialogBroad.s_BaseDialog = null;
                        m_BaseTalk = null;
                        LeaveTalk();
                    }
                    else
                    {
                        NPCDialogBroad.s_BaseDialog.Init();
                        // The static is checked again after Init. EventNext, the title setup and
                        // the talk command run only if it is still set.
                        if (NPCDialogBroad.s_BaseDialog != null)
                        {
                            NPCDialogBroad.s_BaseDialog.EventNext();
                            m_npcDialogBroad.InitByDialogType(NPCDialogBroad.s_BaseDialog.m_eDialogType, NPCDialogBroad.s_BaseDialog.m_TitleName);
                            new ObjActionCommand_Talk(GameMain.m_sGameMain.m_Me);
                        }
                    }
                }
                else
                {
                    if (!isShow)
                    {
                        NPCDialogBroad.s_BaseDialog = null;
                        m_BaseTalk = null;
                        LeaveTalk();
                    }
                    else
                    {
                        // Non-normal dialogs run InitFuncDialog in place of EventNext.
                        NPCDialogBroad.s_BaseDialog.Init();
                        NPCDialogBroad.s_BaseDialog.InitFuncDialog();
                        m_npcDialogBroad.InitByDialogType(NPCDialogBroad.s_BaseDialog.m_eDialogType, NPCDialogBroad.s_BaseDialog.m_TitleName);
                        new ObjActionCommand_Talk(GameMain.m_sGameMain.m_Me);
                    }
                }
                // The board is moved back to its parent's origin whenever a stored talk was
                // handled.
                m_npcDialogBroad.transform.localPosition = Vector3.zero;
            }
        }
    }

    //---------------------------------
    // 根据已有数据显示/隐藏
    public override void Show()
    {
        if (m_npcDialogBroad == null)
        {
            Show(true);
        }
        else
        {
            bool value = m_npcDialogBroad.gameObject.active;
            Show(value == false ? true : false);
        }
    }

    //------------------------------------
    // 根据传入参数显示
    public void Show(NpcBaseTalk t_baseDialog)
    {
        // A null talk is ignored.
        if (t_baseDialog != null)
        {
            m_BaseTalk = t_baseDialog;
            Show(true);
        }
    }

    public NpcBaseTalk GetNpcScript(int npcid)
    {
        NpcBaseTalk talk = null;
        m_npcDialogData.m_NpcScriptList.TryGetValue(npcid, out talk);
        return talk;
    }

    public void AddNpcScript(int npcid, NpcBaseTalk npctalk)
    {
        NpcBaseTalk talk = null;
        if (m_npcDialogData.m_NpcScriptList.TryGetValue(npcid, out talk))
        {
            // Removing first lets a new registration replace the earlier one, since Dictionary.Add
            // throws on a duplicate key.
            m_npcDialogData.m_NpcScriptList.Remove(npcid);
        }
        m_npcDialogData.m_NpcScriptList.Add(npcid, npctalk);
    }
	
	public void MoveStopNpcTalkWin(int npcid)
    {
        NpcBaseTalk talk = null;
        if (m_npcDialogData.m_NpcScriptList.TryGetValue(npcid,out talk))
        {
			talk.ShowUIBoard();
        }
    }

	public void MoveStopNpcTalkWinPointTo(int npcid)
	{
        MyObj npc = ObjManager.Get().GetNpcByNpcID(npcid);
        if (npc != null)
        {
            GameMain.m_sGameMain.m_Me.PointTo(npc);
        }
		
		// The talk window is opened even when the NPC is not found in the scene. Only turning
		// toward it is skipped.
		MoveStopNpcTalkWin(npcid);
	}
	
	public void MoveToNpc(int npcid)
	{
        MyObj npc = ObjManager.Get().GetNpcByNpcID(npcid);
        if ( npc != null )
        {
            GameMain.m_sGameMain.m_Me.PointTo(npc);
        }		
	}

    public void Skip()
    {
        if (m_BaseTalk != null)
        {
            // Acts on the talk last stored by Show(NpcBaseTalk). After a hide clears it, this does
            // nothing.
            m_BaseTalk.TalkEnd();
        }
    }

    //----------------

    public void LeaveTalk()
    {
        // The stand command is issued only while the local player is in the talk state.
        if (GameMain.m_sGameMain.m_Me.GetActionState() == OBJ_ACTION.OBJ_STATE_TALK)
        {
            new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
        }
    }
}

////////////////////////////////////////////////////////////////////////////////
