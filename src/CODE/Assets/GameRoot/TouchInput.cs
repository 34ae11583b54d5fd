/*
 * Drives an automatic combat loop for the local player, plus a task mode that seeks listed NPCs
 * and a small touch event record. The singleton's Tick runs each frame. In auto mode, Action picks
 * or drops a target, then either runs a class-specific skill rotation or follows the target into
 * range. In task mode, Guaji_DisposeNPC scans live monsters whose NPC ID is listed, then attacks,
 * collects from or walks to the match. The rotation flags, the GCD timestamp, the player's
 * m_Target and GameInput's distance list are shared by all of these calls.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class GuajiManager
{
    static GuajiManager m_sGuajiManager = null;
    /// <summary>
    /// Created on the first call and reused afterwards.
    /// </summary>
    public static GuajiManager Get()
    {
        if (m_sGuajiManager == null)
        {
            m_sGuajiManager = new GuajiManager();
        }
        return m_sGuajiManager;
    }

    /// <summary>
    /// Ranges in world units: 4 for class 0 and 6 for other classes. The value 5 is the cutoff that
    /// MeAttack and Guaji_DisposeNPC use for class 1.
    /// </summary>
    float m_fWarriorAttackRange = 4f;
    float m_fMagicAttackRange = 6f;
    float m_fMagicAttackRange1 = 5f;
    public bool m_bGuaji = false;
    public bool m_bTaskGuaji = false;
    /// <summary>
    /// Indexes 0 and 1 are tried when more than one monster is near, and index 2 when exactly one
    /// is. MageSkills follows the same layout.
    /// </summary>
    public int[] WarriorSkills = new int[] {21004,21005, 21001 };
    public bool pressedbutton = false;
    public int[] MageSkills = new int[] { 22004, 22005, 22001};
    public bool needSort = true;
    public ArrayList m_alTargetList = new ArrayList();
    bool m_bThefirst = true;
    public int[] skillIds = new int[6];
    /// <summary>
    /// The NPC ID list last passed to Guaji_DisposeNPC. Tick and PressedVoidTab pass it back in to
    /// repeat the task search.
    /// </summary>
    ArrayList disposlist = null;
    public GuajiManager()
    {
        // Started at construction so the 5 s re-selection check in PressedVoidTab has a running
        // timer.
        m_SelectTargetTimer.Start();
    }
    /// <summary>
    /// Auto mode takes priority. Task mode repeats the NPC search only after the previous search
    /// has set m_btaskguajifinish, and skips it while a collection is under way.
    /// </summary>
    public void Tick()
    {
        if (m_bGuaji)
        {
            Action();
        }
        else if(m_bTaskGuaji)
        {
            if (m_btaskguajifinish)
            {
                if (m_bGuaji)
                {
                    ChangeGuajiStata();
                }
                //采集任务挑Npc的时候直接return
                if (m_bCollecGuaji && m_bIsCollecting)
                {
                    return;
                }
                Guaji_DisposeNPC(disposlist);
            }
        }
    }

	/// <summary>
	/// Cleared at the start of Guaji_DisposeNPC and set again on most of its exits. It is not set
	/// after a path to a work or talk NPC starts, so Tick does not search again until it is set.
	/// </summary>
	public bool m_btaskguajifinish = false;

    public void EndTaskGuaji()
    {
        if(m_bTaskGuaji)
        {
            GameMain.m_sGameMain.m_Me.m_StateMac.ChangeState(OBJ_ACTION.OBJ_STATE_ZHAN_LI);
        }
        m_bTaskGuaji = false;
		m_bUseSKill1 = m_bUseSKill2 = m_bUseSKill3 = false;
        m_bIsCollecting = false;
        m_bThefirst = true;
        WindowTaskManager.Get().m_guajiTaskId =0;
    }

    public bool m_bIsCollecting = false;
    public bool m_bCollecGuaji = false;
    string m_strOldstr = ""; 

    /// <summary>
    /// With no target, a Tab press is simulated only in the ZHAN_LI or JING_JIE state or while
    /// m_bSkillMove is set. A target outside the scene gives DisToTarget -1, which passes the range
    /// test, and GotoOrAttackTarget then clears that target.
    /// </summary>
    void Action()
    {
        int classtype = GameMain.m_sGameMain.m_Me.GetClass();
        if (GameMain.m_sGameMain.m_Me.m_Target == null)
        {
            if (GameMain.m_sGameMain.m_Me.GetActionState() == OBJ_ACTION.OBJ_STATE_ZHAN_LI ||
                GameMain.m_sGameMain.m_Me.GetActionState() == OBJ_ACTION.OBJ_STATE_JING_JIE||
				GameMain.m_sGameMain.m_Me.m_bSkillMove)
            {
                GameInput.Get().OnPressedTab();
            }
        }

        else if(!((ObjMonster)GameMain.m_sGameMain.m_Me.m_Target).IsTabSelectType())
        {
            GameMain.m_sGameMain.m_Me.m_Target = null;
            PressedVoidTab();
        }
        else if ( AnyOneInView() || m_fWarriorAttackRange > DisToTarget())
        {
            if (classtype == 0)
            {
                WarriorAction();
            }
            else
            {
                MageAction(); 
            }
            return;
        }
        ClassMoveTo(classtype);


    }
    /// <summary>
    /// time holds the Time.time of the last rotation skill and waittime holds its GCD. No rotation
    /// skill is tried until their sum has passed.
    /// </summary>
    float time = 0f;
    float waittime = 0f;
	/// <summary>
	/// Each flag marks a rotation slot already used. m_bReset alternates the two multi-target
	/// skills of class 0.
	/// </summary>
	public bool m_bUseSKill1 = false;
	public bool m_bUseSKill2 = false;
	public bool m_bUseSKill3 = false;
	public bool m_bReset = false;
    /// <summary>
    /// MeAttack, reached through GotoOrAttackTarget, clears the class 0 slot flags on every call,
    /// so only m_bReset and the GCD set the order. Example: with two monsters near, 21004 fires and
    /// sets m_bReset. The next call after the GCD tries 21005 and clears m_bReset.
    /// </summary>
    void WarriorAction()
    {
        if (!GotoOrAttackTarget(m_fWarriorAttackRange)) { return; }
        
        int num = GetNearMonsterCount(m_fWarriorAttackRange);

        if (num > 1 )
        {
            if (Time.time - time > waittime)
            {
				if (!m_bUseSKill1 && !m_bReset && UseSkillIfCanUse(WarriorSkills[0]))
				{
					m_bUseSKill1 = true;
					m_bReset = true;
					setwait(WarriorSkills[0]);
					return;
				}
				else if (!m_bUseSKill2 && m_bReset && UseSkillIfCanUse(WarriorSkills[1]))
				{
					m_bUseSKill2 = true;
					m_bReset = false;
					setwait(WarriorSkills[1]);
					return;
				}
            }
        }
        else if (num > 0)
        { 
            if(Time.time - time > waittime)
            {
                if (!m_bUseSKill3 && UseSkillIfCanUse(WarriorSkills[2]))
                {
                    m_bUseSKill3 = true;
                    setwait(WarriorSkills[2]);
                    return;
                }
            }

        }
        else
        {
            PressedVoidTab();
        }
        
        // Reached only when no skill fired. It repeats the range check, so an attack command is
        // issued or following resumes.
        GotoOrAttackTarget(m_fWarriorAttackRange);
    }

    /// <summary>
    /// For class 1, MeAttack sets all three slot flags while the target is beyond 5 units, so
    /// skills here fire only at 5 units or closer.
    /// </summary>
    void MageAction()
    {
        if (!GotoOrAttackTarget(m_fMagicAttackRange)) { return; }

        int num = GetNearMonsterCount(m_fWarriorAttackRange);

        if (num > 1)
        {
            if (Time.time - time > waittime)
            {
				if (!m_bUseSKill1 && UseSkillIfCanUse(MageSkills[0]))
				{
					m_bUseSKill1 = true;
					setwait(MageSkills[0]);
					return;
				}
				else if (!m_bUseSKill2 && UseSkillIfCanUse(MageSkills[1]))
				{
					m_bUseSKill2 = true;
					setwait(MageSkills[1]);
					return;
				}
            }
        }
        else if (num > 0)
        {
            if (Time.time - time > waittime)
            {
                if (!m_bUseSKill3 && UseSkillIfCanUse(MageSkills[2]))
                {
                    setwait(MageSkills[2]);
					m_bUseSKill3 = true;
					return;
                }
            }
        }
        else
        {
            PressedVoidTab();
        }
        GotoOrAttackTarget(m_fWarriorAttackRange);
    }

    /// <summary>
    /// In auto mode it first refreshes the distance list without forcing a new target. It then
    /// sorts the list and counts leading entries within 4 units, stopping at the first farther one.
    /// </summary>
    private int GetNearMonsterCount(float distance)
    {
        int count = 0;
        if (m_bGuaji)
        {
            PressedVoidTab(false,false);
        }
        if (GameInput.Get().m_dislist != null)
        {

            GameInput.Get().sortdislist();

			foreach (KeyValuePair<MyObj, float> dest in GameInput.Get().m_dislist)
            {
                if(dest.Value <= m_fWarriorAttackRange)
                {
                    count++;
                }
                else
                {
                    break;
                }

            }
        }

        return count;
    }

    //判断有没有人在视线中
    private bool AnyOneInView()
    {
        if(GameInput.Get().m_dislist == null)
        {
        }
        else
        {
            if(needSort)
            {
                GameInput.Get().sortdislist();
                needSort = false;
            }
			foreach (KeyValuePair<MyObj, float> dest in GameInput.Get().m_dislist)
            {
                Vector3 posView = Camera.main.WorldToViewportPoint(dest.Key.GetPosition());
                if((posView.x < 1.0f) && (posView.x > 0.0f) && (posView.y < 1.0f) && (posView.y > 0.0f))
                {
                    return true;
                }
                
            }
        }
        return false;
    }
    ETimer m_SelectTargetTimer = new ETimer();
    /// <summary>
    /// When the Tab search is finished, it reruns it only if there is no target, the target is
    /// dead, or 5 s have passed, and resets m_iPressedTab around the press. Otherwise a finished
    /// task search is started again.
    /// </summary>
    public void PressedVoidTab(bool active = false, bool changetarget = true)
    {
        if (GameInput.Get().m_bTabFinish)
        {
            if (GameMain.m_sGameMain.m_Me.m_Target == null
                || GameMain.m_sGameMain.m_Me.m_Target.IsDead()
                || m_SelectTargetTimer.TimePass(5.0f))
            {
                GameInput.Get().m_iPressedTab = 0;
                GameInput.Get().OnPressedTab(active, changetarget);
				GameInput.Get().m_iPressedTab = 0;
                m_SelectTargetTimer.Reset();
            }
        }
        else if (m_btaskguajifinish)
        {
            Guaji_DisposeNPC(disposlist);
        }
    }

	/// <summary>
	/// Creates an attack AI command only when not already in the attack AI state, so repeated calls
	/// do not stack commands.
	/// </summary>
	void MeAttack()
	{
		int iClass = GameMain.m_sGameMain.m_Me.GetClass();
        if (iClass == 0)
        {
            m_bUseSKill1 = m_bUseSKill2 = m_bUseSKill3 = false;
        }
        else if (iClass == 1)
        {
            if (DisToTarget() > m_fMagicAttackRange1)
            {
                m_bUseSKill1 = m_bUseSKill2 = m_bUseSKill3 = true;
            }
            else
            {
                m_bUseSKill1 = m_bUseSKill2 = m_bUseSKill3 = false;
            }
        }

		if (GameMain.m_sGameMain.m_Me.GetAIState() != OBJ_AI_STATE.STATE_ATTACK
			&& GameMain.m_sGameMain.m_Me.m_Target != null)
		{
			new AICommond_Attack(GameMain.m_sGameMain.m_Me, (ObjMonster)GameMain.m_sGameMain.m_Me.m_Target);
		}
	}

	void ClassMoveTo(int ClassType)
	{
        if (ClassType == 0)
        {
            Follow(GameMain.m_sGameMain.m_Me, m_fWarriorAttackRange);
        }
        else
        {
            Follow(GameMain.m_sGameMain.m_Me, m_fMagicAttackRange);
        }

		
	}

    /// <summary>
    /// Moves only when at least distance away and either m_GPos is over 2 units from the target or
    /// neither side has a move pending. Example: at 7 units with distance 6 and m_GPos 3 units off,
    /// MoveTo is issued.
    /// </summary>
    void Follow(ObjMonster m_Obj, float distance)
    {
        if (m_Obj.m_Target == null
            || m_Obj.m_Target.IsDead())
        {
            return;
        }

        float dis = Vector3.Distance(m_Obj.GetPosition(), m_Obj.m_Target.GetPosition());
		float dis1 = Vector3.Distance(m_Obj.m_GPos, m_Obj.m_Target.GetPosition());

        if (dis < distance)
        {
            return;
        }
		bool blocate = false;

		if (dis1 > 2.0f)
		{
			blocate = true;
		}
		else
		{
			//这一块千万不能去掉。为挂机而写。
			if (!m_Obj.m_Target.m_bSendMove
				&& ! m_Obj.m_bSendMove
				&& dis > distance)
			{
				blocate = true;
			}
		}

		if (blocate)
		{
			//近战
			m_Obj.MoveTo(m_Obj.m_Target.GetPosition(), null, 0);
		}

    }

    /// <summary>
    /// Needs a non-null target. Returns -1 when the target's position, flattened to y = 0, lies
    /// farther from the origin than m_SceneSize's length. Otherwise it returns the full 3D
    /// distance.
    /// </summary>
    float DisToTarget()
    {


        Vector3 dest = GameMain.m_sGameMain.m_Me.m_Target.GetPosition();
        dest.y = 0;
        if (dest.magnitude > GameMain.m_sGameMain.m_SceneSize.magnitude)
        {
            return -1f;
        }
        return Vector3.Distance(GameMain.m_sGameMain.m_Me.GetPosition(), GameMain.m_sGameMain.m_Me.m_Target.GetPosition());
    }

    /// <summary>
    /// An off-scene target is cleared together with the selection circle and ObjectManager, and the
    /// method returns false. A target beyond attackrange triggers a reselect in auto mode plus a
    /// follow, and also returns false. Otherwise MeAttack runs and the method returns true, which
    /// lets the rotation continue.
    /// </summary>
    bool GotoOrAttackTarget(float attackrange)
    {
        if (DisToTarget() < 0)
        {
            if (GameMain.m_sGameMain.m_SelectedCircle != null)
            {
                GameMain.m_sGameMain.m_SelectedCircle.Hide();
            }
            GameMain.m_sGameMain.m_Me.m_Target = null;
			ObjectManager.Get().Clear();
            return false;
        }

        if (DisToTarget() > attackrange)
        {
            if(m_bGuaji)
            {
                PressedVoidTab();
            }
            ClassMoveTo(GameMain.m_sGameMain.m_Me.GetClass());
            return false;
        }


        MeAttack();

        return true;
    }
	
    /// <summary>
    /// Returns true whenever the cooldown check passes, even if MP did not exceed the cost and
    /// nothing was booked. The caller then still marks the slot and starts the wait.
    /// </summary>
    bool UseSkillIfCanUse(int skillid)
    {
        if (SkillManager.Get().CheckSkillCDForGuaji(skillid))
        {
            if (SkillManager.Get().GetSkillBySpell(skillid).m_mpCost < GameMain.m_sGameMain.m_Me.GetMp())
            {
                SkillManager.Get().BookSkill(skillid);
            }
            return true;
        }
        
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Turns auto mode off and stores the list. It then refills GameInput's distance list with
    /// every live monster whose NPC ID is listed, keeping what FillDislist returns. A
    /// tab-selectable match is attacked through Action. A work or talk NPC is walked to, with a
    /// collection or dialog callback on arrival. A null list, an empty list or no match returns
    /// false.
    /// </summary>
    public bool Guaji_DisposeNPC(ArrayList appointtedid,bool attackplayer = false)
    {
        //闲置状态
        m_btaskguajifinish = false;

        //开启武将任务状态
        m_bTaskGuaji = true;

        if (m_bGuaji)
        {
            ChangeGuajiStata();
        }
        if(GameMain.m_sGameMain.m_SelectedCircle != null)
		{
			GameMain.m_sGameMain.m_SelectedCircle.Hide();
		}
        disposlist = appointtedid;
        if (appointtedid == null)
        {
            m_btaskguajifinish = true;
            return false;
         }
            
        if (appointtedid.Count == 0)
        {
            m_btaskguajifinish = true;
            return false;
        }

        MyObj npc = null;
        float targetdistance = -1;

        float d = 0;
        

        if (GameMain.m_sGameMain.m_Me.m_Target != null)
        {
            targetdistance = Vector3.Distance(GameMain.m_sGameMain.m_Me.m_Target.GetPosition(), GameMain.m_sGameMain.m_Me.GetPosition());
        }
        
        // d is still 0 here, so any class other than 0 gets m_fMagicAttackRange1 (5).
        if (GameMain.m_sGameMain.m_Me.GetClass() == 0)
        {
            d = m_fWarriorAttackRange;
        }
        else if (d > m_fMagicAttackRange1)
            d = m_fMagicAttackRange;
        else d = m_fMagicAttackRange1;



        if (GameInput.Get().m_dislist != null)
        {
            GameInput.Get().m_dislist.Clear();
        }

        GameInput.Get().m_fDistance = -1;
        foreach (MyObj allmonster in ObjManager.Get().m_ObjArray)
        {


            if (allmonster.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && !allmonster.IsDead())
            {
                foreach (int guid in appointtedid)
                {
                    if (guid == ((ObjMonster)allmonster).GetNPCID())
                    {

                        npc = GameInput.Get().FillDislist(allmonster);
                    }
                }
            }
        }
		
		if (npc == null)
		{
        	m_btaskguajifinish = true;
        	return false;
		}

        if (GameMain.m_sGameMain.m_Me.m_Target == null)
        {
            GameMain.m_sGameMain.m_Me.m_Target = npc;
        }
        if (GameMain.m_sGameMain.m_Me.m_Target != null)
        {
            if (((ObjMonster)npc).IsTabSelectType())
            {
                // targetdistance stays -1 when there was no target at entry. An earlier target is
                // kept only while it is within d.
                if (targetdistance > d || targetdistance == -1)
                {
                    GameMain.m_sGameMain.m_Me.m_Target = npc;
                }
                GameInput.Get().SetAttackTarget(GameMain.m_sGameMain.m_Me.m_Target);
                
                Action();
				
                m_btaskguajifinish = true;
                return true;
            }
            else
            {
                //采集任务类型
                if (npc.GetNPCType() == (int)NPC_TYPE.NPC_TYPE_WORK)
                {
                    GameMain.m_sGameMain.m_Me.m_Target = npc;
                    m_bCollecGuaji = true;
                    GameInput.Get().SetAttackTarget(GameMain.m_sGameMain.m_Me.m_Target);
                    GameMain.m_sGameMain.m_Me.FindPathTo(((ObjMonster)GameMain.m_sGameMain.m_Me.m_Target).GetPosition(),
                        new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.m_Me.BeginCaiji),
                        GameMain.m_sGameMain.m_Me.m_Target.GetNPCID());
					
                    return true;
                }

                //NPC对话类型
                else if (npc.GetNPCType() == (int)NPC_TYPE.NPC_TYPE_TAKE)
                {
                    GameMain.m_sGameMain.m_Me.m_Target = npc;
                    GameInput.Get().SetAttackTarget(GameMain.m_sGameMain.m_Me.m_Target);
 
                    GameMain.m_sGameMain.m_Me.FindPathTo(((ObjMonster)GameMain.m_sGameMain.m_Me.m_Target).GetPosition(),
                        new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin),
                        GameMain.m_sGameMain.m_Me.m_Target.GetNPCID());
                    
                    return true;
                }

           }
        }
        else
        {
            GetEnemy();
            if (GameMain.m_sGameMain.m_Me.m_Target == null)
            {
                return true;
            }
        }



        m_btaskguajifinish = true;
        return false;
    }


    /// <summary>
    /// Shows dictionary tip 10083 when switching on and removes the tip when switching off. The
    /// slot flags are cleared so the rotation restarts.
    /// </summary>
    public void ChangeGuajiStata()
    {
        m_bGuaji = !m_bGuaji;
        //挂机状态变化打开Tips
        if (m_bGuaji)
        {
            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10083));
        }
        else
        {
            TipsBoardManager.Get().DeleteTip();
        }
        m_bUseSKill1 = m_bUseSKill2 = m_bUseSKill3 = false; 
    }
    
    /// <summary>
    /// The same forced Tab press as PressedVoidTab, but active and without its timer or finish
    /// checks.
    /// </summary>
    public void GetEnemy()
    {
        GameInput.Get().m_iPressedTab = 0;
        GameInput.Get().OnPressedTab(true,true);
		GameInput.Get().m_iPressedTab = 0;
    }

    /// <summary>
    /// Ends both modes and zeroes the GCD wait. A dead player has its pending commands cleared and
    /// a SiWang action queued.
    /// </summary>
    public void ExitGuaji()
    {
        EndTaskGuaji();

        if(m_bGuaji)
        {
            ChangeGuajiStata();
        }

        waittime = 0;
        if (GameMain.m_sGameMain.m_Me.IsDead())
        {
            GameMain.m_sGameMain.m_Me.ClearActCmd();
            GameMain.m_sGameMain.m_Me.ClearAICmd();
                new ObjActionCommond_SiWang(GameMain.m_sGameMain.m_Me);
        }
        

        TipsBoardManager.Get().DeleteTip();
    }
	
    /// <summary>
    /// Returns false when the last skill booked for this mode is in the class rotation. Expects
    /// class 0 or 1; for any other class skills stays null and the foreach throws
    /// NullReferenceException.
    /// </summary>
    public bool CheckBookSkill()
    {
        int BookSkill = SkillManager.Get().m_LastBookSkillForGuaji;
        int classtype = GameMain.m_sGameMain.m_Me.GetClass();

        int[] skills= null;

        if (classtype == 0)
        {
            skills = WarriorSkills;
        }
        else if(classtype == 1)
        {
            skills = MageSkills;
        }

        foreach(int skill in skills)
        {
            if(BookSkill == skill)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Example: at Time.time 10 with m_TrigGCDTime 1.5, no rotation skill is tried until Time.time
    /// passes 11.5.
    /// </summary>
    void setwait(int skillid)
    {
        time = Time.time;

        SkillAttr skill = SkillManager.Get().GetSkillBySpell(skillid);

        waittime = skill.m_TrigGCDTime;
    }
}

/// <summary>
/// A touch event record whose type starts as TOUCH_USED and whose position starts at the origin.
/// </summary>
public class MyInputEvent
{
    public MIEventType m_Type;
    public Vector3 m_Pos = new Vector3(0.0f, 0.0f, 0.0f);

    public enum MIEventType
    {
        TOUCH_DOWN,
        TOUCH_MOVE,
        TOUCH_UP,
        TOUCH_USED
    };

    public MyInputEvent()
    {
        m_Type = MyInputEvent.MIEventType.TOUCH_USED;
    }
}
