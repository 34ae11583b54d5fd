/*
 * Parses a partner state update into a DataGeneral record. When the recruited byte is 1 and the
 * local player's m_GeneralDic has no entry for the ID, a new record is registered. Registering
 * also plays the fly-to-bag effect, adds a system chat line and resets the partner notice timer.
 * An existing entry is reused instead. The payload fields are then written into the record, and
 * display data comes from the general_main table. Finally the general board, the attack-power
 * manager and the role board are refreshed.
 */
using UnityEngine;

public class RecvPartnerStateMsg:NetMsg
{
    /// <summary>
    /// Holds the general_main table. It is loaded on first use and reused by later parses on the
    /// same instance; Clone returns an instance without it.
    /// </summary>
    private Table temp;
    public RecvPartnerStateMsg()
    {
        m_ID = 740;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        RecvPartnerStateMsg msg = new RecvPartnerStateMsg();
        return msg;
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
 
        int iGeneralId = UnFormatInt();             // 宠物ID
        byte byIsZhaoMu = UnFormatByte();          // 是否已经招募
        DataGeneral generalData = new DataGeneral();
        // Only a recruited byte of exactly 1 touches m_GeneralDic. Any other value fills a fresh
        // DataGeneral, which goes to the managers below but is not stored in m_GeneralDic here.
        if (byIsZhaoMu == 1)
        {
            if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(iGeneralId))
            {
                // The fly-into-bag effect is skipped on the home map. The chat line, the timer
                // reset and the registration still happen there.
                if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_MYHOME)
                {
                    ItemFlyIntoBagManager.m_sItemFly.Fly(Item.GetItem(iGeneralId, 0));
                }
                if (temp == null)
                {
                    temp = TableManager.Get().GetTableFrom("general_main");
                }
                string sGeneralName = temp.GetIniData(iGeneralId.ToString(), "name");
				ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10151),sGeneralName));
                BubbleManager.Get().ReSetPartnerNoticeTime();
                // After this Add, a later message with the same ID takes the else branch. So the
                // chat line and the fly effect happen once per ID.
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Add(iGeneralId, generalData);
				if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(iGeneralId))
					GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[iGeneralId].m_byIsZhaoMu = 1;
            }
            else
            {
                generalData = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[iGeneralId];
            }
        }
        
        // From here the reads follow the payload layout in order. Inserting or moving a read
        // shifts every field after it.
        generalData.m_iGeneralId = iGeneralId;                        // 宠物ID
        generalData.m_byIsZhaoMu = byIsZhaoMu;                     // 是否已经招募
        generalData.m_i64GeneralGUID = UnFormatInt64();             // 宠物GUID
        generalData.m_i64MasterGUID = UnFormatInt64();              // 主人GUiD
        generalData.m_byIsArrange = UnFormatByte();                   // 是否已经上阵
        generalData.m_iCurHp = UnFormatInt();                     // 当前血量
        generalData.m_iMaxHp = UnFormatInt();                       // 最大血量
        generalData.m_iHpHui_Fu = UnFormatInt();             // 血量恢复 (一般战斗结束才回血)
        generalData.m_iAttack = UnFormatInt();                      // 物理攻击
        generalData.m_iDefense = UnFormatInt();                     // 物理防御
        generalData.m_iRoar = UnFormatInt();                        // 咆哮强度
        generalData.m_iCurGeneralSoulCnt = UnFormatInt();    // 当前宠物灵魂数量
        generalData.m_byIsGetSpecialSkill = UnFormatByte();           // 是否获取特殊技能
        generalData.m_i16CurLevel = UnFormatShort();              // 宠物等级
        generalData.m_iCurAnger = UnFormatInt();                 // 怒气值
        generalData.m_iMaxAnger = UnFormatInt();                 // 怒气上限
        generalData.m_iAttackPower = UnFormatInt();              // 攻击力
        generalData.m_iSpecialSkillId = UnFormatInt();           // 宠物特技的技能ID
        generalData.m_TrainAddHP = UnFormatInt();
        generalData.m_TrainAddAtt = UnFormatInt();
        generalData.m_TrainAddDef = UnFormatInt();
        generalData.m_TrainAddRoar = UnFormatInt();
        // Exactly four cooperation flags are written by index, so m_byCooperateFlag must already
        // have at least four slots.
        for (int i = 0; i < 4; i++)
        {//协战标识
            generalData.m_byCooperateFlag[i] = UnFormatByte();
        }
        generalData.m_iBreakThroughLevel = UnFormatInt();
        EndUnFormat();
        // The table has to be loaded here as well, because the recruited branch above is the only
        // other place that loads it.
        if (temp == null)
        {
            temp = TableManager.Get().GetTableFrom("general_main");
        }
        generalData.m_sName = temp.GetIniData(generalData.m_iGeneralId.ToString(), "name");
        // The souls needed to recruit come from the lv2cost column only while the count is still
        // 0, so a reused record keeps its count. Convert.ToInt32 throws on a non-numeric cell.
        if (generalData.m_iZhaoMuNeedSoulCnt == 0)
        {
            generalData.m_iZhaoMuNeedSoulCnt = System.Convert.ToInt32(temp.GetIniData(generalData.m_iGeneralId.ToString(), "lv2cost"));
        }
        if (generalData.m_sHeadImg == string.Empty)
        {
            generalData.m_sHeadImg = temp.GetIniData(generalData.m_iGeneralId.ToString(), "icon");
        }
            
        // Rank is re-read on every message and mapped to its picture name, unlike the name-once
        // fields above.
        generalData.m_iPinJie = System.Convert.ToInt32(temp.GetIniData(generalData.m_iGeneralId.ToString(), "rank"));
        generalData.m_sPinJiePicName = GeneralItem.GetPinJiePicName(generalData.m_iPinJie);
 
        
        // Boards are refreshed only when they exist and are active, so a closed panel is left as
        // it is.
        if (GeneralManager.Get().m_Broad != null&&GeneralManager.Get().m_Broad.gameObject.active)
        {
            GeneralManager.Get().m_Broad.UpdateSort(true);
        }
        AttackPowerChangeManager.Get().AttackPowerChange();
        AttackPowerChangeManager.Get().UpdateGeneralData(generalData,false);

        //更新对应武将的数据
		if (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active)
        {
            // The role board reloads base data for whichever role it currently has selected.
            RoleManager.Get().m_Broad.SetBaseData(RoleManager.Get().m_Broad.m_iCurSelRoleId);
        }
    }
}
