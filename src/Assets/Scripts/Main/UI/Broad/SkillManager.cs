/*
 * Holds the player's skill logic: it builds SkillAttr objects from the skill_main table, keeps the
 * learned-skill list shared with the player's data, and validates and sends casts. Skill ids carry
 * three parts through integer division: id / m_skillidLengthx is a leading flag, id /
 * m_skillspellLengthx is the spell, and the last three digits are the level. UseSkill runs
 * checkCanAttack, checkDeplete, the cooldown check and checkDist in that order before sending
 * SPCMagicMsg. UpdateSkillIndex later starts cooldowns and advances the combo slot. BookSkill
 * queues a cast that is still cooling down and hands BookTickLoad to LoadCommond.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillManager : UIBase 
{
    private static SkillManager m_Manager = null;
	public SkillBroad m_skillBroad = null;
    public List<SkillAttr> m_skillList = null;
    public Table m_skilltable = null;
    public Table m_skilltreetable = null;
	/// <summary>
	/// Id of the skill queued by BookSkill. A value of 0 means nothing is queued, and neither tick
	/// method casts then.
	/// </summary>
	public int m_lastbookskill = 0;
    public int m_LastBookSkillForGuaji = 0;
    public Vector3 m_InitPosition = Vector3.zero;
    /// <summary>
    /// Number of combo slots that m_skillIndex cycles through, so the slots are 0, 1 and 2.
    /// </summary>
    private int m_comboSkillCount = 3;
    /// <summary>
    /// Current combo slot, used as a key into the player's m_dicSelectedLianjiList.
    /// </summary>
    private int m_skillIndex = 0;
    private MyObj m_currentTarget = null;
    private float m_skillLostTargetTime = 3.0f;
    private ETimer m_timer = new ETimer();
    public SkillBoardTag m_tag;
    /// <summary>
    /// Set once the current slot's cast has been sent. Only an ACTIVE_SKILL id reaching
    /// updateComboSkillIndex clears it, so useComboSkill does not send the same slot twice.
    /// </summary>
    public bool m_currentComboSkillMsgSend = false;

	/// <summary>
	/// Divisors for decoding ids: 10001003 / 10000000 = 1 is the flag, and 10001003 / 1000 = 10001
	/// is the spell.
	/// </summary>
	public int m_skillidLengthx = 10000000;
	public int m_skillspellLengthx = 1000;
	public int m_skillspellLength = 5;

    /// <summary>
    /// Multiplier applied to use ranges in the distance checks and target searches below; the
    /// affect radius is not scaled.
    /// </summary>
    public float m_wingSkillRangeRatio = 1.0f;

    public static SkillManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SkillManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "SkillManager";
        m_SrcName = "MobileSkillBroad";
        // Registers this UI with PriorityUI at PRIOR_SKILL; Show then goes through PrioritySet.
        new PriorityUI(this, PriorityType.PRIOR_SKILL, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_skillBroad != null)
        {
            m_skillBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_skillBroad.InitClose();
            }
        }
    }

    /// <summary>
    /// Toggles the board. Before the board exists, this only triggers the load. The board sits at
    /// m_InitPosition while its visibility switches, then moves back to the origin, and InitClose
    /// runs again after an open.
    /// </summary>
    public override void Show()
    {
        if (m_skillBroad == null)
        {
            Show(true);
            return;
        }

        m_skillBroad.transform.localPosition = m_InitPosition;

        bool isActive = m_skillBroad.gameObject.active;
        Show(!isActive);

        m_skillBroad.transform.localPosition = Vector3.zero;
        if (!isActive)
        {
            m_skillBroad.InitClose();
        }
    }
	/// <summary>
	/// 轮数slotid -1 技能书 0 1 2轮数
	/// </summary>
	/// <param name="skillid"></param>
	/// <param name="slotid"></param>
	public void AddSkill(int skillid, int slotid)
	{
		// m_skillList is bound lazily to the player's own list object, so additions here change
		// the player data directly.
		if(m_skillList == null)
		{
			m_skillList = GameMain.m_sGameMain.m_Me.m_Data.m_skillList;
		}

		// A level of -1 makes ReadFromSkillTable take the level from the id's last three digits
		// and read the level-1 row of the spell.
		SkillAttr skill = ReadFromSkillTable(skillid, -1);
		if(skill == null)
		{
			return;
		}
		// Any slot from 0 to 2 is replaced by the table's slot (m_lianjiSlot - 1). The value
		// passed in only decides whether the skill joins a combo slot at all.
		if(slotid >= 0 && slotid<= 2)
		{
			skill.slotid = skill.m_lianjiSlot -1;
		}
		else
		{
			skill.slotid  = -1;
		}
		bool sameskill = false;
		// An existing entry with the same spell is replaced in place and keeps its shortcut
		// position, so a level-up does not add a second entry.
		for(int m =0;m<m_skillList.Count;m++)
		{
			if(m_skillList[m].m_skillSpell == skill.m_skillSpell)
			{
                skill.slotpos = m_skillList[m].slotpos;
				m_skillList[m] = skill;
				sameskill = true;

                // 替换快捷技能表内的技能
                Dictionary<int, ShortcutData> m_dicShortcutList = ShortcutManager.Get().m_dicShortcutList;
                if (m_dicShortcutList != null)
                {
                    // Walks keys 0 to Count-1 of the shortcut dictionary. Each type 1 entry whose
                    // stored id has the same spell takes the new skill's id.
                    for (int i = 0; i < m_dicShortcutList.Count; i++)
                    {
                        // 替换技能
                        if (m_dicShortcutList[i].m_shortcutID !=0 && m_dicShortcutList[i].m_shortcutType == 1)
                        {
                            SkillAttr tempskill = ReadFromSkillTable(m_dicShortcutList[i].m_shortcutID, -1);
                            if (tempskill.m_skillSpell == skill.m_skillSpell)
                            {
                                m_dicShortcutList[i].m_shortcutID = skill.m_skillID;
                            }
                        }
                    }
                }
				break;
			}
		}
		if(sameskill == false)
		{
			m_skillList.Add(skill);
		}

		if(m_skillBroad != null)
		{
			m_skillBroad.UpdateSkillData(skill);
		}
		// Only ids whose flag is 1 (id / 10000000 == 1) claim the combo slot.
		if(skill.slotid >=0&&skill.slotid <= 2 
			 && skillid/(Get().m_skillidLengthx)==1)
		{
			for(int i=0;i<m_skillList.Count;i++)
			{
                //清空原本的
                if (m_skillList[i].slotid == skill.slotid && m_skillList[i].m_skillSpell != skillid / (Get().m_skillspellLengthx))
                {
                    m_skillList[i].slotid = -1;
                }
			}

			// The selected combo dictionary is keyed by slot, so an existing entry is overwritten
			// rather than duplicated.
			if(GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList.ContainsKey(skill.slotid))
			{
				GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[skill.slotid] = skill;
			}
			else
			{
				GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList.Add(skill.slotid,skill);
			}
			if(m_skillBroad != null)
			{
				UpdateLianjiSlot(skillid,skill.slotid);
			}
    	}
	}

    /// <summary>
    /// Shows a floating learned-skill message with the skill's name. It uses the learned entry when
    /// one exists and the table row otherwise. Type 2 skills also set the bubble notice flag.
    /// </summary>
    public void LearnSkillNotice(int skillid)
    {
        SkillAttr skill = GetSkillByID(skillid);
        if (skill == null)
        {
            skill = ReadFromSkillTable(skillid, -1);
        }

        if (skill != null)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(25068), skill.m_skillname));
            if (skill.m_skillType == 2)
            {
                BubbleManager.Get().m_Data.m_skillNotice = 1;
            }
        }
    }

    public SkillAttr ReadFromSkillTable(int skillid, int level = 0)
    {
        // process is true here, so the id is always normalised to level 1 of its spell.
        return ReadFromSkillTable(skillid, true, level);
    }

    public SkillAttr ReadFromSkillTable(int skillid, bool process, int level = 0)
    {

        // Only id 0 returns null; every other id builds an entry from whatever the table returns.
        if (skillid == 0)
        {
            return null;
        }
        // Any nonzero level means the level is read from the id: for 10001003, Substring(5, 3) is
        // "003", giving level 3. This step and the next need an id of at least eight digits.
        if (level != 0)
        {
            level = System.Convert.ToInt32(skillid.ToString().Substring(5, 3));
        }
        if (process)
        {
            // Replaces the last three digits with 001, so 10001003 becomes 10001001 and every
            // level reads the same table row.
            skillid = System.Convert.ToInt32(skillid.ToString().Substring(0, 5) + "001");
        }
        m_skilltable = TableManager.Get().GetTableFrom("skill_main");
        SkillAttr skill = new SkillAttr();
        skill.m_skillID = skillid;
        skill.m_skillname = m_skilltable.GetIniData(skillid.ToString(), "name");
        skill.m_iconname = m_skilltable.GetIniData(skillid.ToString(), "icon");
        skill.m_skillSpell = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "spell"));
        skill.m_skillLevel = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "level"));
        skill.m_skillMaxLevel = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "maxLevel"));
        skill.m_skillDesc = m_skilltable.GetIniData(skillid.ToString(), "description1");
        skill.m_skillLevelDesc = m_skilltable.GetIniData(skillid.ToString(), "description2");
        skill.m_skillNextLevelDesc = m_skilltable.GetIniData(skillid.ToString(), "description3");
        skill.m_skillType =  System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "type"));
        skill.m_skillScope = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "scope"));
        skill.m_learnCost = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "learnCost"));
        skill.m_lianjiSlot = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "slot"));
        skill.m_mpCost = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "mpCost"));
        skill.m_TrigCDChannel = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "TrigCDChannel"));
        // Time columns are divided by 1000, so 1500 in the table becomes 1.5.
        skill.m_TrigCDTime = (float.Parse(m_skilltable.GetIniData(skillid.ToString(), "TrigCDTime"))) / 1000;
        skill.m_TrigGCDTime = (float.Parse(m_skilltable.GetIniData(skillid.ToString(), "TrigGCDTime"))) / 1000;
        skill.m_waitGCD = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "waitGCD")) == 1;
        skill.m_waitCDChannel = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "WaitCDChannel"));
        skill.m_useRange = (float.Parse(m_skilltable.GetIniData(skillid.ToString(), "range")));
        skill.m_affectRadius = (float.Parse(m_skilltable.GetIniData(skillid.ToString(), "radius")));
        skill.m_targetType = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "targetType")); 
        skill.m_skillMotive = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "motivation"));
        skill.m_castAnime = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "castAnime"));
        skill.m_castEffect = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "castEffect"));
        skill.m_bulletEffect = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "bulletEffect"));
        skill.m_hitEffect = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "hitEffect"));
        skill.m_hitAnime = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "hitAnime"));
        skill.m_effectPlayTimes = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "times"));
        skill.m_effectPlayDelay = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "interval"));
        skill.m_activeLv = System.Convert.ToInt32(m_skilltable.GetIniData(skillid.ToString(), "activeLv"));
        // Overwrites the table's level with the computed one. A level argument of 0 leaves 0 here.
        skill.m_skillLevel = level;
        return skill;
    }

	/// <summary>
	/// Puts the learned skill of the id's spell into the given combo slot, but only if the table
	/// names that same slot; otherwise nothing changes. The board list is refreshed only when the
	/// board exists.
	/// </summary>
	public void UpdateLianjiSlot(int skillid,int slotid)
	{
		if(m_skillList == null)
		{
			m_skillList = GameMain.m_sGameMain.m_Me.m_Data.m_skillList;
		}
		foreach (SkillAttr s in m_skillList)
		{
			if (s.m_skillSpell == skillid / (Get().m_skillspellLengthx))
			{
				if(s.m_lianjiSlot-1 != slotid)
				{
					return;
				}
				s.slotid = slotid;
				if(m_skillBroad != null)
				{
					m_skillBroad.UpdateLianjiList(s.m_skillInfo,slotid);
				}
				if(GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList.ContainsKey(slotid))
				{
					GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[slotid] = s;
				}
				else
				{
					GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList.Add(slotid,s);
				}
				break;
			}
		}

	}

	public bool checkSkillCD(int skillid)
	{
		// The skill is ready when its wait channel is free and, for skills with m_waitGCD, when
		// GetGCDState also allows it. The id must be in the learned list.
		bool skillchannelcheck = CDManager.Get().IsCDChannelAvailable(GetSkillByID(skillid).m_waitCDChannel);
	    if(GetSkillByID(skillid).m_waitGCD == true)
		{
			skillchannelcheck = skillchannelcheck && CDManager.Get().GetGCDState();
		}
		return skillchannelcheck;
	}

    public bool CheckSkillCDForGuaji(int slotid)
    {
        // Same test keyed by spell instead of id. An unknown spell counts as not ready.
        SkillAttr skill = GetSkillBySpell(slotid);
        if (skill != null)
        {
            bool skillchannelcheck = CDManager.Get().IsCDChannelAvailable(skill.m_waitCDChannel);
            if (skill.m_waitGCD == true)
            {
                skillchannelcheck = skillchannelcheck && CDManager.Get().GetGCDState();
            }
            return skillchannelcheck;
        }
        return false;
       
    }

	public bool checkDeplete(int skillid){
		// The mp cost and the least rage cost are both compared against current anger, and either
		// shortfall shows the same message.
		if (GetSkillByID(skillid).m_mpCost > GameMain.m_sGameMain.m_Me.GetCurAnger())
		{
            ScreenFlowWordMgr.Get().Add(10173);
			return false;
		}
        if (GetSkillByID(skillid).m_leastRageCost > GameMain.m_sGameMain.m_Me.GetCurAnger())
        {
            ScreenFlowWordMgr.Get().Add(10173);
            return false;
        }

		return true;
	}

    public bool checkDist(int skillid, float threshold)
    {
        // Range 0 and target type 1 skip the check, and with no target the distance is 0, so the
        // check passes. Otherwise it fails when the target is more than threshold beyond the
        // scaled range. For example, range 10, ratio 1, threshold 5 and a target 16 away give 16 -
        // 10 = 6 > 5, so it fails.
        float dist = GetSkillByID(skillid).m_useRange * m_wingSkillRangeRatio;
        if (dist == 0.0f)
        {
            return true;
        }
        else if (GetSkillByID(skillid).m_targetType == 1)
        {
            return true;
        }
        float currentDist = 0;
        if (GameMain.m_sGameMain.m_Me.m_Target != null)
        {
            currentDist = Vector3.Distance(GameMain.m_sGameMain.m_Me.GetPosition(), GameMain.m_sGameMain.m_Me.m_Target.GetPosition());
        }
        if (currentDist - dist > threshold)
        {
            ScreenFlowWordMgr.Get().Add(10171);
            return false;
        }
        return true;
    }

	public bool checkCanAttack(int skillid)
	{
		// Dead players cannot cast. Target types 1, 3 and any unlisted type pass without further
		// checks.
		if (GameMain.m_sGameMain.m_Me.IsDead() == true)
		{
			ScreenFlowWordMgr.Get().Add(25069);
			return false;
		}
		SkillAttr skill = GetSkillByID(skillid);

	    switch(skill.m_targetType)
		{
		    case 1:
		    {
		        break;
		    }
		    case 2:
		    {
                MyObj obj = GameMain.m_sGameMain.m_Me.m_Target;
		        if (GameMain.m_sGameMain.m_Me.m_Target == null)
		        {
                    // With no target, the nearest one within the scaled range is chosen,
                    // highlighted and accepted at once, skipping the NPC-job checks below.
                    GameMain.m_sGameMain.m_Me.m_Target = ObjManager.Get().GetNearestTarget(GetSkillByID(skillid).m_useRange * m_wingSkillRangeRatio);
                    if (GameMain.m_sGameMain.m_Me.m_Target == null)
                    {
                        ScreenFlowWordMgr.Get().Add(25070);
                        return false;
                    }
                    GameMain.m_sGameMain.CreateSelectedCircle(GameMain.m_sGameMain.m_Me.m_Target);
                    return true;
		        }
                else
                {
                    int npcType = obj.GetNPCType();
                    // An existing target with one of these NPC jobs is refused with a message. An
                    // OTHER object while SPVPType is DF_NULL is refused without one.
                    if (npcType == ObjMonster.MONSTER_JOB_NPC || npcType == ObjMonster.MONSTER_JOB_TRAP ||
                            npcType == ObjMonster.MONSTER_JOB_TRAINER || npcType == ObjMonster.MONSTER_JOB_COLLECTION ||
                            npcType == ObjMonster.MONSTER_JOB_CITY_POWER || npcType == ObjMonster.MONSTER_JOB_BATTLEGROUND_RSC_SHOW)
                    {
                        ScreenFlowWordMgr.Get().Add(25071);
                        return false;
                    }
                    else
                    {
                        if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER && DataRole.SPVPType == (int)DIVISION_FIELD.DF_NULL)
                        {
                            return false;
                        }
                    }
                }
		        break;
		    }

		    case 3:
		    {

		        break;
		    }
		}
		return true;
	}
    
	public bool UseSkill(int skillid)
	{
        return UseSkill(skillid, true);
	}

    public bool UseSkill(int skillid, bool checkCD)
    {
        if (!checkCanAttack(skillid))
        {
            return false;
        }

        if (!checkDeplete(skillid))
        {
            return false;
        }
        if (checkCD && !checkSkillCD(skillid))
        {
            return false;
        }
        // The distance tolerance scales with the same ratio as the range.
        if (!checkDist(skillid, 5.0f * m_wingSkillRangeRatio))
        {
            return false;
        }
        SPCMagicMsg msg = new SPCMagicMsg();
        msg.m_MyGUID = GameMain.m_sGameMain.m_Me.GetGUID();
        // Sends the id of the learned level: normalised id 10001001 at level 3 becomes 10001003.
        msg.m_SkillID = skillid + GetSkillByID(skillid).m_skillLevel - 1;
        if (GameMain.m_sGameMain.m_Me.m_Target != null)
        {
            msg.m_ObjGUID = GameMain.m_sGameMain.m_Me.m_Target.GetGUID();
            msg.m_TargetType = SPCMagicMsg.GetTargetType(GameMain.m_sGameMain.m_Me.m_Target);
        }
        else
        {
            msg.m_ObjGUID = 0;
            msg.m_TargetType = (int)OBJ_TYPE.OBJ_TYPE_NULL;
        }

        MyObj m_CurTarget;
        // Without a target, the player's own position is used as the target point.
        if (GameMain.m_sGameMain.m_Me.m_Target == null)
        {
            m_CurTarget = GameMain.m_sGameMain.m_Me;
        }
        else
        {
            m_CurTarget = GameMain.m_sGameMain.m_Me.m_Target;
        }

        msg.m_ObjX = m_CurTarget.GetPosition().x;
        // The message's Y carries the world z and its Z carries the world y.
        msg.m_ObjY = m_CurTarget.GetPosition().z;
        msg.m_ObjZ = m_CurTarget.GetPosition().y;

        msg.m_MyX = GameMain.m_sGameMain.m_Me.GetPosition().x;
        msg.m_MyY = GameMain.m_sGameMain.m_Me.GetPosition().z;
        msg.m_MyZ = GameMain.m_sGameMain.m_Me.GetPosition().y;
        msg.Send();
        // Records the spell (id / 1000) of the last cast sent.
        m_LastBookSkillForGuaji = skillid / Get().m_skillspellLengthx;
        return true;
    }

	/// <summary>
	/// Plays a cast by any monster. It starts the effect if one exists for the id and sets the
	/// caster's target when one is given. It plays the caster sound only when the caster is the
	/// player, and shows the skill name for general and yuanjun casters.
	/// </summary>
	public void UseSkill(ObjMonster create, ObjMonster target, int skillid)
	{
		ObjEffect obj = ObjEffect.GetObjEffectByID(skillid);
		if(obj != null)
		{
			obj.setFireObj(create);
			if(target != null)
            {
                create.m_Target = target;
            }
			obj.start(SystemSettingBoardManager.playAttackEffect);
			if(object.ReferenceEquals(create, GameMain.m_sGameMain.m_Me))
			{
				ESoundManager.Get().PlaySoundEffect((ObjOther)GameMain.m_sGameMain.m_Me);
			}
		}

		if((create.GetNPCType() == ObjMonster.MONSTER_JOB_GENERAL) || 
			(create.GetNPCType() == ObjMonster.MONSTER_JOB_YUANJUN))
		{
			SkillNameManager.Get().Show(skillid,create);
		}
	}

    public void UpdateSkillIndex(int skillid)
    {
        // Starts the cooldowns, then advances the combo slot for the same id.
        UseSkillSuccess(skillid);
        updateComboSkillIndex(skillid);
    }

	public void UseSkillSuccess(int skillid)
	{
		SkillAttr skill = GetSkillByID(skillid);

        if (skill != null)
        {
            // Channel 1 receives the global cooldown on the next call, so a skill whose trigger
            // channel is 1 only gets that time.
            if (skill.m_TrigCDChannel != 1)
            {
                CDManager.Get().SetChannelData(skill.m_TrigCDChannel, skill.m_TrigCDTime, skill.m_TrigCDTime);
            }
            CDManager.Get().SetChannelData(1, skill.m_TrigGCDTime, skill.m_TrigGCDTime);
            if (ShortcutManager.Get().m_shortcutBroad != null)
            {
                // Clears any booked marker for this skill on the shortcut board.
                ShortcutManager.Get().m_shortcutBroad.BookFinish(skillid);
            }

        }
	}

	public void BookSkill(int slotPos, int skillid)
	{
        // Clears the previous booking first. A ready skill is cast at once without a second
        // cooldown check. A skill still cooling down is marked on its slot, stored in
        // m_lastbookskill and handed to LoadCommond through BookTickLoad.
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            ShortcutManager.Get().m_shortcutBroad.BookFinish(m_lastbookskill);
        }
		
        if (checkSkillCD(skillid) == true)
		{
			if(checkCanAttack(skillid) == true && checkDeplete(skillid) == true)
			{
                    UseSkill(skillid, false);
			}
		}
		else 
		{
            if(ShortcutManager.Get().m_shortcutBroad != null)
            {
                ShortcutManager.Get().m_shortcutBroad.BookSkillBySlot(slotPos);
            }
			m_lastbookskill = skillid;
			new LoadCommond(BookTickLoad);
		}
	}

    public void BookSkill(int spellid)
    {
        // Same flow as the slot version, keyed by spell. An unknown spell only clears the old
        // booking.
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            ShortcutManager.Get().m_shortcutBroad.BookFinish(m_lastbookskill);
        }
        SkillAttr skill = GetSkillBySpell(spellid);
        if (skill != null)
        {
            if (checkSkillCD(skill.m_skillID) == true)
            {
                if (checkCanAttack(skill.m_skillID) == true && checkDeplete(skill.m_skillID) == true)
                {
                   UseSkill(skill.m_skillID, false);
                }
            }
            else
            {
                if (ShortcutManager.Get().m_shortcutBroad != null)
                {
                    ShortcutManager.Get().m_shortcutBroad.BookSkillBySkill(skill.m_skillID);
                }
                m_lastbookskill = skill.m_skillID;
                new LoadCommond(BookTickLoad);
            }
        }
    }

    public void ReBookSkill(int skillid)
    {
        // Re-books only when the id belongs to the same spell as the current booking. The shortcut
        // board must exist here.
        if(skillid/m_skillspellLengthx == m_lastbookskill/m_skillspellLengthx)
        {
            ShortcutManager.Get().m_shortcutBroad.BookSkillBySkill(skillid);
            new LoadCommond(ReBookTickLoad);
        }
    }

    /// <summary>
    /// Countdown for ReBookTickLoad. It starts at 100, drops by Time.deltaTime * 1000 on each call,
    /// and is set back to 100 once it runs out.
    /// </summary>
    private float rebookinterval = 100.0f;
    private bool ReBookTickLoad()
    {
        // With nothing booked, this returns false.
        if (m_lastbookskill == 0)
        {
            return false;
        }
        if (rebookinterval > 0)
        {
            rebookinterval -= Time.deltaTime * 1000;
            return false;
        }
        else
        {
            rebookinterval = 100.0f;
        }

        // After the wait, the cast is retried once without a cooldown check. True is returned
        // whether or not the cast went out.
        if (checkCanAttack(m_lastbookskill) == true && checkDeplete(m_lastbookskill) == true)
        {
            UseSkill(m_lastbookskill, false);
        }

        return true;
    }

	private bool BookTickLoad()
	{
        // Returns true with nothing booked, and false while the booked skill is still cooling
        // down. Once the skill is ready, it tries the cast, clears the board marker if the checks
        // or the cast fail, and returns true.
        if (m_lastbookskill == 0)
        {
            return true;
        }
		if(checkSkillCD(m_lastbookskill) == true)
		{
			if(checkCanAttack(m_lastbookskill) == true && checkDeplete(m_lastbookskill) == true)
			{
                if(UseSkill(m_lastbookskill, false) == false)
                {
                    if (ShortcutManager.Get().m_shortcutBroad != null)
                    {
                        ShortcutManager.Get().m_shortcutBroad.BookFinish(m_lastbookskill);
                    }
                }
			}
            else if (ShortcutManager.Get().m_shortcutBroad != null)
            {
                ShortcutManager.Get().m_shortcutBroad.BookFinish(m_lastbookskill);
            }
			return true;
		}
		return false;
	}

    public void CancelBookSkill()
    {
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            ShortcutManager.Get().m_shortcutBroad.BookFinish(m_lastbookskill);
        }
    }
	// for ui use;
	public SkillAttr GetSkillByID(int skillid){

		// Any level of a spell finds the same learned entry: 10001003 and 10001001 both look up
		// spell 10001.
		return GetSkillBySpell(skillid/Get().m_skillspellLengthx);
	}

	public SkillAttr GetSkillBySpell(int spell)
	{
		if(m_skillList == null)
		{
			m_skillList = GameMain.m_sGameMain.m_Me.m_Data.m_skillList;
		}
		// Linear search that returns the first entry with a matching spell, or null if there is
		// none.
		for(int i=0;i<m_skillList.Count;i++)
		{
			if(m_skillList[i].m_skillSpell == spell)
			{
				return m_skillList[i];
			}
		}
		return null;
	}

	//for skill camera
	public bool isInRange(float dist)
	{
		// Returns false when the current combo slot is empty. Otherwise it returns true inside the
		// scaled range less 0.1, or for a skill with range 0.
		if(GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList.ContainsKey(m_skillIndex) == false)
		{
			return false;
		}

		if(dist < GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[m_skillIndex].m_useRange * m_wingSkillRangeRatio - 0.1f)
		{
			return true;
		}
		if(GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[m_skillIndex].m_useRange == 0)
		{
			return true;
		}
		return false;
	}

	public void useComboSkill()
	{
        // Casts the current combo slot's skill once. While m_currentComboSkillMsgSend is set, it
        // only checks the lost-target timer. The current slot must be a key of
        // m_dicSelectedLianjiList.
        if (m_currentTarget != GameMain.m_sGameMain.m_Me.m_Target)
        {
            m_currentTarget = GameMain.m_sGameMain.m_Me.m_Target;
        }
		if(m_currentComboSkillMsgSend)
		{
            checkLostTarget();
			return;
		}

		if(UseSkill(GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[m_skillIndex].m_skillID))
		{
			m_currentComboSkillMsgSend = true;
			return;
		}
        checkLostTarget();
	}

	public void updateComboSkillIndex(int skillid)
	{
		// The id's flag decides the next slot. ACTIVE_SKILL moves to the next filled slot and
		// allows the next send. Flag 4 leaves the slot as it is, and any other flag returns to
		// slot 0.
		if(skillid/Get().m_skillidLengthx == (int)SKILL_FLAG.ACTIVE_SKILL)
		{
			getNextNotNullComboSkillIndex();
			m_currentComboSkillMsgSend = false;
		}
        else if (skillid / Get().m_skillidLengthx != 4)
        {
            m_skillIndex = 0;
        }
	}

	private void getNextNotNullComboSkillIndex()
	{
		// Steps forward at most m_comboSkillCount times. From slot 0 with slots {0, 2} filled, it
		// skips 1 and stops at 2. With no slot filled, it ends where it began.
		int tries = 0;
		do{
			m_skillIndex = (m_skillIndex+1)%m_comboSkillCount;
			tries++;
		}while(GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList.ContainsKey(m_skillIndex) == false && tries < m_comboSkillCount);
	}

	private void checkLostTarget()
	{
		// Starts, tests and resets the timer in one call. When TimePass reports that
		// m_skillLostTargetTime has passed, the combo returns to slot 0.
		m_timer.Start();
		if(m_timer.TimePass(m_skillLostTargetTime))
		{
			m_skillIndex = 0;
		}
		m_timer.Reset();
	}

    /// <summary>
    /// attack closest monster in screen
    /// </summary>
    public void AttackNearMonster()
    {
        float dist = 0;
        // The search radius comes from combo slot 0, which must exist: the scaled use range for
        // SKILL_SCOPE_S, and the affect radius otherwise.
        int skillScope = GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[0].m_skillScope;
        if (skillScope == (int)SKILL_SCOPE.SKILL_SCOPE_S)
        {
            dist = GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[0].m_useRange * m_wingSkillRangeRatio;
        }
        else
        {
            dist = GameMain.m_sGameMain.m_Me.m_Data.m_dicSelectedLianjiList[0].m_affectRadius;
        }
        
        ObjMonster target = null;
        ObjMonster target2 = null;
        if (GameMain.m_sGameMain.m_Me.m_Target == null)
        {
            // Without a target, this keeps the nearest valid living object within the radius in
            // front (angle up to 90) and the nearest behind (over 90 and under 180). The front one
            // is preferred below.
            float distForward = dist;
            float distBackward = dist;
            for (int i = 0; i < ObjManager.Get().m_ObjArray.Count; i++)
            {
                if (CheckAttackType(ObjManager.Get().m_ObjArray[i] as MyObj) && (ObjManager.Get().m_ObjArray[i] as MyObj).IsDead() == false)
                {
                    float distTemp = Vector3.Magnitude(GameMain.m_sGameMain.m_Me.GetPosition() -
                        (ObjManager.Get().m_ObjArray[i] as ObjMonster).GetPosition());
                    // 方向夹角
                    float angle = Vector3.Angle(GameMain.m_sGameMain.m_Me.m_DrawObj.m_Obj.transform.forward,
                        (ObjManager.Get().m_ObjArray[i] as ObjMonster).GetPosition() - GameMain.m_sGameMain.m_Me.GetPosition());
                    if (distTemp <= distForward && angle <= 90 && angle >= 0)
                    {
                        distForward = distTemp;
                        target = ObjManager.Get().m_ObjArray[i] as ObjMonster;
                    }
                    if (distTemp <= distBackward && angle > 90 && angle < 180)
                    {
                        distBackward = distTemp;
                        target2 = ObjManager.Get().m_ObjArray[i] as ObjMonster;
                    }
                }
            }
        }
        else
        {
            // An existing target is kept only if it passes CheckAttackType, with no distance
            // check. If it fails, nothing is chosen and the not-found message shows.
            if (CheckAttackType(GameMain.m_sGameMain.m_Me.m_Target))
            {
                target = GameMain.m_sGameMain.m_Me.m_Target as ObjMonster;
            }
        }
        if (target == null)
        {
            target = target2;
        }
        if (target != null)
        {
            // 响应自动寻怪玩家主动点击
            ObjectManager.Get().Show(target, target.GetObjType(), true);
            // The target is selected and highlighted even when no attack can start.
            GameMain.m_sGameMain.m_Me.m_Target = target;
            GameMain.m_sGameMain.CreateSelectedCircle(target);
            if (GameMain.m_sGameMain.m_Me.CanAttack() && target.CanBeAttacked())
            {
                new AICommond_Attack(GameMain.m_sGameMain.m_Me, target);
            }
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(25073);
        }
    }

    private bool CheckAttackType(MyObj obj)
    {
        // On battleground maps, valid targets are OTHER objects and soldiers whose master is not
        // the player. Elsewhere, only monsters with the GENERAL, WOODINFECTED or FIERCE_FIGHTING
        // job are valid.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
        {
            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                return true;
            }
            else if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs &&
                (obj as ObjSoldiers).m_GeneralData.m_i64MasterGUID != GameMain.m_sGameMain.m_Me.GetGUID())
            {
                return true;
            }
        }
        else
        {
            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
            {
                if (obj.GetNPCType() == ObjMonster.MONSTER_JOB_GENERAL ||
                    obj.GetNPCType() == ObjMonster.MONSTER_JOB_WOODINFECTED ||
                    obj.GetNPCType() == ObjMonster.MONSTER_JOB_FIERCE_FIGHTING)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void UpdateFaliShortcut()
    {
        // Refreshes the board's fali shortcut display, but only after the board exists.
        if (m_skillBroad != null)
        {
            m_skillBroad.FaliShortcutRefresh();
            m_skillBroad.ShowFaliInfo();
        }
    }

    public string GetEffectNameByBossID(int id)
    {
        // Returns an empty string for every id.
        return string.Empty;
    }
}
