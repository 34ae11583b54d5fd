/*
 * Turns a damage notification into on-screen feedback. UnFomatMsg reads the attacker and victim
 * guids, an attack type, and damage and heal amounts. Execute resolves both guids to ObjMonster
 * objects and builds a label from a letter prefix plus a signed number. It spawns a
 * DamageDisplayCommond whose colour and drift direction depend on the type and on who is involved,
 * plays a stun or hit reaction, may auto-target the attacker, and records battle time for the
 * local player. FomatMsg returns null, so nothing is serialised from this type.
 */
using UnityEngine;
using LanlaLin;

/// <summary>
/// 接受杀伤消息
/// </summary>
public class RecvDamageInfoMsg : NetMsg
{
    private long m_CreateGUID;
    private long m_SufferGUID;
    private int m_AttackType;
    private int m_Damage;
    private int m_Health;
    /// <summary>
    /// 默认构造函数
    /// </summary>
    public RecvDamageInfoMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_DAMAGE_NTF;
        m_MsgLen = 0;
        m_Secret = 789;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    /// <summary>
    /// 克隆函数
    /// </summary>
    /// <returns></returns>
    public override NetMsg Clone()
    {
        return new RecvDamageInfoMsg();
    }

    /// <summary>
    /// 处理函数
    /// </summary>
    /// <param name="Data"></param>
    /// <param name="Index"></param>
    /// <param name="Cnt"></param>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        //1.查找怪物（绘制角色）
        ObjMonster CreatorObj = ObjManager.Get().GetObjByGUID(m_CreateGUID) as ObjMonster;
        // Both objects must exist as ObjMonster. If the attacker is unknown or the victim is
        // missing or already dead, nothing is shown or changed.
        if (CreatorObj == null)
        {
            return;
        }
        ObjMonster SufferObj = ObjManager.Get().GetObjByGUID(m_SufferGUID) as ObjMonster;
        if (SufferObj == null || SufferObj.IsDead())
        {
            return;
        }
        string tempDamage = string.Empty;
        // Types 1 to 7 add a one-letter prefix; type 0 and any other value add none.
        if (m_AttackType == 1)
        {
            tempDamage += "b";
        }
        else if (m_AttackType == 2)
        {
            tempDamage += "p";
        }
        else if (m_AttackType == 3)
        {
            tempDamage += "m";
        }
        else if (m_AttackType == 4)
        {
            tempDamage += "j";
        }
        else if (m_AttackType == 5)
        {
            tempDamage += "y";
        }
        else if (m_AttackType == 6)
        {
            tempDamage += "s";
        }
        else if (m_AttackType == 7)
        {
            tempDamage += "t";
        }

        // A positive heal takes precedence over damage. Example: type 1 with damage 250 and heal 0
        // gives "b-250", and type 0 with heal 40 gives "+40". Zero for both leaves only the
        // prefix.
        if (m_Health > 0)
        {
            tempDamage += "+" + m_Health.ToString();
        }
        else if (m_Damage > 0)
        {
            tempDamage += "-" + m_Damage.ToString();
        }

        if (SufferObj.m_DrawObj != null)
        {
            // With a heal, type 0 shows green drifting right. With damage it shows red when the
            // victim is the local player or a soldier, yellow when the attacker is, and nothing
            // otherwise.
            if (m_AttackType == 0)
            {
                if (m_Health > 0)
                {
                    new DamageDisplayCommond(SufferObj, tempDamage, Color.green, eBloodLableMoveType.RIGHT);
                }
                else if (m_Damage >= 0)
                {
                    if (SufferObj == GameMain.m_sGameMain.m_Me || SufferObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                    {
                        new DamageDisplayCommond(SufferObj, tempDamage, Color.red, eBloodLableMoveType.CENTER);
                    }
                    else if (CreatorObj == GameMain.m_sGameMain.m_Me || CreatorObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                    {
                        new DamageDisplayCommond(SufferObj, tempDamage, Color.yellow, eBloodLableMoveType.CENTER);
                    }
                }

            }
            else if (m_AttackType == 1)
            {
                // Type 1 drifts left: cyan for a hit on the local player or a soldier, blue for a
                // hit dealt by them.
                if (SufferObj == GameMain.m_sGameMain.m_Me || SufferObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                {
                    new DamageDisplayCommond(SufferObj, tempDamage, Color.cyan, eBloodLableMoveType.LEFT);
                }
                else if (CreatorObj == GameMain.m_sGameMain.m_Me || CreatorObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                {
                    new DamageDisplayCommond(SufferObj, tempDamage, Color.blue, eBloodLableMoveType.LEFT);
                }
            }
            else if (m_AttackType == 2 || m_AttackType == 3 || m_AttackType == 4 || m_AttackType == 5 || m_AttackType == 6)
            {
                // Types 2 to 6 label the attacker rather than the victim: green when the attacker
                // is the local player or a soldier, grey otherwise.
                if (CreatorObj == GameMain.m_sGameMain.m_Me || CreatorObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                {
                    new DamageDisplayCommond(CreatorObj, tempDamage, Color.green, eBloodLableMoveType.RIGHT);
                }
                else
                {
                    new DamageDisplayCommond(CreatorObj, tempDamage, Color.grey, eBloodLableMoveType.RIGHT);
                }
            }
            else if (m_AttackType == 7)
            {
                // Type 7 labels the victim: green for the local player or a soldier, grey
                // otherwise.
                if (SufferObj == GameMain.m_sGameMain.m_Me || SufferObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                {
                    new DamageDisplayCommond(SufferObj, tempDamage, Color.green, eBloodLableMoveType.RIGHT);
                }
                else
                {
                    new DamageDisplayCommond(SufferObj, tempDamage, Color.grey, eBloodLableMoveType.RIGHT);
                }
            }
        }


        // Type 5 always triggers the stun action, even with zero damage. Otherwise a hit reaction
        // plays only for positive damage, and only when the victim is not moving, skill-moving or
        // attacking.
        if (m_AttackType == 5)       //击晕
        {
            ObjActionCommond_JiYun tmpAction = new ObjActionCommond_JiYun(SufferObj);
        }
        else if (m_Damage > 0 && !SufferObj.m_bSendMove && !SufferObj.m_bSkillMove && !SufferObj.m_bAttacking)     //受击
        {
            ObjActionCommond_ShouJi tmpAction = new ObjActionCommond_ShouJi(SufferObj);
        }

        // When the local player takes nonzero damage from someone else while having no target, the
        // attacker becomes the target and gets a selection circle. For OBJ_TYPE_OTHER the object
        // panel is shown as well.
        if (m_Damage != 0 && SufferObj == GameMain.m_sGameMain.m_Me && GameMain.m_sGameMain.m_Me.m_Target == null &&
            CreatorObj != GameMain.m_sGameMain.m_Me)
        {
            GameMain.m_sGameMain.m_Me.m_Target = CreatorObj;
            GameMain.m_sGameMain.CreateSelectedCircle(CreatorObj);
            if (CreatorObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                ObjectManager.Get().Show(CreatorObj, CreatorObj.GetObjType(), true);
            }
        }

        // Only positive damage involving the local player, as victim or attacker, refreshes
        // m_fLastBattleTime with the real time since startup.
        if (SufferObj == GameMain.m_sGameMain.m_Me || CreatorObj == GameMain.m_sGameMain.m_Me)
        {
            if (m_Damage > 0)
            {
                GameMain.m_sGameMain.m_Me.m_fLastBattleTime = Time.realtimeSinceStartup;
            }
        }
    }

    /// <summary>
    /// Picks a colour from the map type, scene id and buff state. With no suffer object it returns
    /// red on the two battleground map types and yellow elsewhere, and the local player gets green.
    /// In MAP_TYPE_SKY, scene 9005 gives yellow, and scene 9006 gives yellow when either side has
    /// IsHaveBatiBuff, red otherwise. Every other case stays yellow.
    /// </summary>
    private Color GetColor(ObjOther suffer)
    {
        Color ret = Color.yellow;

        if (suffer == null)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
            {
                ret = Color.red;
            }
            else
            {
                ret = Color.yellow;
            }
        }
        else
        {
            if (suffer.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            {
                ret = Color.green;
            }
            else
            {
                if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
                {
                    if (GameMain.m_sGameMain.m_CurSceneID == 9005) //血战
                    {
                        ret = Color.yellow;
                    }
                    else if (GameMain.m_sGameMain.m_CurSceneID == 9006) //妖界
                    {
                        if (GameMain.m_sGameMain.m_Me.IsHaveBatiBuff() || suffer.IsHaveBatiBuff())
                        {
                            ret = Color.yellow;
                        }
                        else
                        {
                            ret = Color.red;
                        }
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// 解析函数
    /// </summary>
    /// <param name="Data"></param>
    /// <param name="Index"></param>
    /// <param name="Cnt"></param>
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The wire order is attacker guid, victim guid, type, damage, heal.
        m_CreateGUID = NetMsg.UnFormatInt64();
        m_SufferGUID = NetMsg.UnFormatInt64();
        m_AttackType = NetMsg.UnFormatInt();
        m_Damage = NetMsg.UnFormatInt();
        m_Health = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
