/*
 * Money-tree NPC. ShowUIBoard returns early while busy or when loginReward is false; otherwise it
 * hides the tree marker, starts the player action and the tree effect, and arms m_Timer. stand is
 * handed to LoadCommond and returns false until TimePass(3) holds; it then restores the player,
 * sends SeReNM_LOGIN_REWARD and clears busy.
 */
using UnityEngine;

public class T48YaoQianShu : NpcBaseTalk
{
    /// <summary>
    /// Stays true from the start of the shake until stand finishes, so repeated clicks in between
    /// return early.
    /// </summary>
    private bool busy = false;
    ETimer m_Timer = new ETimer();

    public T48YaoQianShu()
    {
    }

    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
        setTreeEffectVisible(GameMain.m_sGameMain.m_Me.m_Data.loginReward);
    }

    public override void ShowUIBoard()
    {
        if (busy)
        {
            return;
        }
        else if (GameMain.m_sGameMain.m_Me.m_Data.loginReward == false)
        {
            ScreenFlowWordMgr.Get().Add(27026);//今天已摇钱
            return;
        }

        setTreeEffectVisible(false);

        busy = true;

        new ObjActionCommand_YaoQianShu(GameMain.m_sGameMain.m_Me);
        ObjMonster npc = ObjManager.Get().GetNpcByNpcID(m_NpcID);
        if (npc != null)
        {
            ObjEffect_YaoQianShu effect = new ObjEffect_YaoQianShu(npc);
            effect.start(true);
        }
        // The timer is reset before it is started, so TimePass(3) counts from this click.
        m_Timer.Reset();
        m_Timer.Start();
        new LoadCommond(stand);
    }

    public static void setTreeEffectVisible(bool visible)
    {
        GameObject g = GameObject.Find("dianji_tree");

        if (g != null)
        {
            g.transform.GetChild(0).gameObject.active = visible;
        }
    }

    private bool stand()
    {
        if (m_Timer.TimePass(3))
        {
            GameMain.m_sGameMain.m_Me.SetSkillMove(false);
            new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
            m_Timer.Stop();
            SeReNM_LOGIN_REWARD re = new SeReNM_LOGIN_REWARD();
            re.errcode = 1;//1成功
            re.Send();
            busy = false;
            return true;
        }
        else
        {
            return false;
        }
    }
}
