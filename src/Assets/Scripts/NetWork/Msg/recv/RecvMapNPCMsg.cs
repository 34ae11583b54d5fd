/*
 * Creates or refreshes a client-side NPC or monster from one server record. UnFomatMsg reads the
 * record, converts the fixed-point position and speed into scene units, then looks up the GUID in
 * ObjManager. An unknown GUID builds a new ObjMonster, picks its model from the npc_main table
 * with per-type fallbacks, and may attach a talk script. A known GUID only gets its data and speed
 * replaced and, for some types, its name colour reset. In both cases, a monster that IsDead
 * reports as dead is revived at the received position.
 */
using UnityEngine;
using System;

public class RecvMapNPCMsg : NetMsg
{
    //uint64 guid + int32 npcid + byte type + uint16 level + int32 CurPosX + int32 CurPosY + int32 dir + 
    //int32 Speed + int32  CurHp + int32 CurMp + int32 MaxHp + int32 MaxMp + uint8 NpcState |npc的基本状态 0正常1受伤2挣扎 ...|
    public float m_X;
    public float m_Y;

    public int m_Dir;
    public byte m_State;


    public RecvMapNPCMsg() 
    {
        m_ID = 199;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone() 
    {
        return new RecvMapNPCMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt) 
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt) 
    {
        //序列化
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            //包头
            this.UnFormatHead();

            DataMonster data = new DataMonster();
            data.m_GUID =NetMsg.UnFormatInt64();        //(guid)(4-11)
            data.m_NpcID =NetMsg.UnFormatInt();         //(npcid)(12-15)
            data.m_NpcType = NetMsg.UnFormatByte();     //(type)(16)
            data.m_Level =NetMsg.UnFormatShort();       //(level)(17-18)
        
            // Positions arrive as fixed-point values scaled by 1024 and offset by half the scene
            // size. For example, a raw x of 102400 in a scene 200 wide gives 102400/1024 - 100 =
            // 0, the middle of the x range.
            float hfSceneSizeX = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
            float hfSceneSizeZ = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;

            m_X = (float)NetMsg.UnFormatInt() / 1024.0f - hfSceneSizeX; //(CurPosX)(19-22)
            // The second coordinate lies on the ground plane, so it is offset by the z half-size
            // and later used as z in SetBorn.
            m_Y = (float)NetMsg.UnFormatInt() / 1024.0f - hfSceneSizeZ; //(CurPosY)(23-26)
            // The raw integer direction is stored as the born direction and used unchanged as the
            // y rotation.
            data.m_iBornDir = m_Dir =NetMsg.UnFormatInt();       //(dir)(27-30)
        
            // Speed uses the same 1/1024 scale, but it is applied only in the existing-monster
            // branch below.
            float fSpeed = (float)NetMsg.UnFormatInt() / 1024.0f;       //(Speed)(31-34)

            data.m_CurHp =NetMsg.UnFormatInt(); //(CurHp)(35-38)
            data.m_CurMp =NetMsg.UnFormatInt(); //(CurMp)(39-42)
            data.m_MaxHp =NetMsg.UnFormatInt(); //(MaxHp)(43-46)
            data.m_MaxMp =NetMsg.UnFormatInt(); //(MaxMp)(47-50)
            m_State = NetMsg.UnFormatByte();    //(NpcState)(51)
        NetMsg.EndUnFormat();

        //寻找npc
        ObjMonster monster = ObjManager.Get().GetObjByGUID(data.m_GUID) as ObjMonster;
        if (monster == null)	//没有找到
        {
            monster = new ObjMonster();
            // A new monster is placed at height 0, with m_Y as its z coordinate.
            monster.SetBorn(new Vector3(m_X, 0, m_Y));
            monster.SetDirection(new Vector3(0, (float)m_Dir, 0));
            monster.m_MonsterData = data;

            monster.Init();

            monster.CreateName();
            try
            {
                Table temptable = TableManager.Get().GetTableFrom("npc_main");
                string appearance = temptable.GetIniData(data.m_NpcID.ToString(), "appearance");
                float fSizeMag = (float)Convert.ToDouble(temptable.GetIniData(data.m_NpcID.ToString(), "ModelSize"));

                // Types 12, 17, 18, 14 and 15 replace only an appearance of "0" with a fixed model
                // name. Unlike the final branch, they do not treat null or empty text as missing.
                if (monster.GetNPCType() == 12)//阵眼怪
                {
                    if (appearance == "0")
                    {
                        appearance = "bagualu";
                    }
                    monster.CreateDraw(appearance, fSizeMag);
                }
                else if (monster.GetNPCType() == 17)//暴风雨能量塔
                {
                    if (appearance == "0")
                    {
                        appearance = "bagualu";
                    }
                    // Type 17 ignores ModelSize and always draws at scale 0.5, then reports its
                    // health ratio; for example, 300 of 1200 HP gives 0.25.
                    monster.CreateDraw(appearance, 0.5f);

                    DanGuardStateManager.Get().UpdateStoveLife(monster.GetHp() * 1.0f / monster.GetMaxHp());

                }
                else if (monster.GetNPCType() == 18)//暴风雨水晶
                {
                    if (appearance == "0")
                    {
                        appearance = "bagualu";
                    }
                    monster.CreateDraw(appearance, fSizeMag);

                    GuardWarSceneTipManager.Get().SetHpProgressBar(monster.GetHp() * 1.0f / monster.GetMaxHp());
                }
                else if (monster.GetNPCType() == 14)//老王
                {
                    if (appearance == "0")
                    {
                        appearance = "transport";
                    }
                    monster.CreateDraw(appearance, fSizeMag);
                    // A type-14 monster is also stored as GameMain's m_Transport, so a later new
                    // monster of this type replaces the earlier reference.
                    GameMain.m_sGameMain.m_Transport = monster;
                }
                else if (monster.GetNPCType() == 15)//马帮
                {
                    if (appearance == "0")
                    {
                        appearance = "transport";
                    }
                    monster.CreateDraw(appearance, fSizeMag);
                }
                else
                {
                    // With no usable appearance, the fallback depends on GetNPCType: type 2 gets
                    // the npc model name and every other type gets the monster one.
                    if (appearance == null || appearance == string.Empty || appearance == "0")
                    {
                        //根据怪/npc类型设置是男npc还是女npc
                        if (monster.GetNPCType()==2)
                        {
                            appearance = "npc_shimei_01_01_low";
                        }
                        else
                        {
                            appearance = "monster_canglang_01_01_low";
                        }
                    }
                    monster.CreateDraw(appearance, fSizeMag);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(": " + ex.Source + ": " + ex.Message);
            }

            //npc脚本
            if (data.m_NpcType == 2 || data.m_NpcType == 12 || data.m_NpcType == (int)NPC_TYPE.NPCTYPE_LAODUOBAO)
            {
                {
                    string scriptname = string.Empty;

                    try
                    {
                        scriptname = ObjMonster.GetNpcScriptName(data.m_NpcID);

                        if (scriptname != string.Empty && scriptname != "0")
                        {
                            // The script is added by name to the drawn GameObject. Any exception
                            // here, for example when the added component is not an NpcBaseTalk so
                            // bt is null, is caught and logged, and the monster stays without a
                            // script.
                            NpcBaseTalk bt = monster.m_DrawObj.m_Obj.AddComponent(scriptname) as NpcBaseTalk;
                            bt.m_NpcID = data.m_NpcID;
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(": " + ex.Source + ": " + ex.Message);
                    }
                    
                }
            }

            if (monster.IsTabSelectType())
            {
                // A new monster of a tab-selectable type sets a flag asking GuajiManager to
                // re-sort.
                GuajiManager.Get().needSort = true;
            }
        }
        else
        {
            // Existing monsters keep their model and are not moved here; only their data and speed
            // are replaced.
            monster.m_MonsterData = data;
            monster.m_CurSpeedMag = fSpeed;

            //先默认设置为了白名
            if (monster.GetNPCType() == (int)NPC_TYPE.NPCTYPE_BLACKGUARD||monster.GetNPCType()== (int)NPC_TYPE.NPCTYPE_PARTNER||monster.GetNPCType()== (int)NPC_TYPE.NPCTYPE_RAID)
            {
                if (monster.m_BillBorad != null)
                {
                    monster.m_BillBorad.SetColorNormal();
                }
            }
        }

        // This runs for both new and existing monsters, reviving any dead one at the received x
        // and z.
        if (monster.IsDead())
        {
            monster.OnRelive(m_X, m_Y);
        }

    }

    private void createNPC(string playerName, ref ObjMonster player)
    {
        player.SetName(playerName);
        Debug.Log("Wait to");
    }
}
