/// <summary>
/// 激活神器完成
/// </summary>

public class RecvPartnerActiveEquipMsg : NetMsg
{
    private int m_partnerid;//神将id
    private byte m_state;//激活状态
    public RecvPartnerActiveEquipMsg()
    {
        m_ID = MsgID.RECV_PARTNER_ACTIVEEQUIP;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvPartnerActiveEquipMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        // Nothing happens, not even the stored state, unless the role board exists. The state byte
        // is copied into the general's m_byIsGetSpecialWeapon only when that partner id is owned,
        // but the board is refreshed for the id either way.
        if (RoleManager.Get().m_Broad != null)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_partnerid))
            {
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_partnerid].m_byIsGetSpecialWeapon = m_state;
            }
            RoleManager.Get().m_Broad.SetYuanData(m_partnerid);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_partnerid = NetMsg.UnFormatInt();
        this.m_state = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
/// <summary>
/// Updates the local soul count for one partner and reports the change. The stored count is
/// replaced by the server value, and a missing entry is created from general_main when the new
/// count is positive. An open general board is refreshed, and the difference decides which floating
/// word or chat line is shown.
/// </summary>
public class RecvPartnerChangeSoulMsg : NetMsg
{
    private int m_iPartnerId;
    private System.Int64 m_partnerGUID;
    private int m_iSoulCnt;

    /// <summary>
    /// The general_main table, fetched on the first Execute of this instance and reused afterwards.
    /// </summary>
    private Table temp;
    public RecvPartnerChangeSoulMsg()
    {
        m_ID = MsgID.RECV_PARTNER_CHANGESOUL;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvPartnerChangeSoulMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        if (temp == null)
        {
            temp = TableManager.Get().GetTableFrom("general_main");
        }

        string tempName = temp.GetIniData(m_iPartnerId.ToString(), "name");
        // Name and rank come from the table row for the partner id; rank is cast to eITEMQUALITY
        // for the colour lookup.
        int tempRank = System.Convert.ToInt16(temp.GetIniData(m_iPartnerId.ToString(), "rank"));
        string color = Item.GetQualityColor((eITEMQUALITY)((int)tempRank));

        int soulChangeCnt = 0;
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(m_iPartnerId))
        {
            // 兵魂条目已经存在 
            soulChangeCnt = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[m_iPartnerId].m_iCurGeneralSoulCnt - this.m_iSoulCnt;
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[m_iPartnerId].m_iCurGeneralSoulCnt = this.m_iSoulCnt;
        }
        else
        {
            // 兵魂条目不存在 
            if (this.m_iSoulCnt > 0)
            {
                // Only a positive count creates an entry; zero or negative leaves the dictionary
                // unchanged. The recruit flag is 1 when the partner is already in the general
                // dictionary.
                DataGeneral generalSoulInfo = new DataGeneral();
                generalSoulInfo.m_i64GeneralGUID = this.m_partnerGUID;
                generalSoulInfo.m_iGeneralId = this.m_iPartnerId;
                generalSoulInfo.m_byIsZhaoMu = (byte)(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_iPartnerId) ? 1 : 0);
                generalSoulInfo.m_iCurGeneralSoulCnt = this.m_iSoulCnt;
                
                generalSoulInfo.m_sName = this.temp.GetIniData(generalSoulInfo.m_iGeneralId.ToString(), "name");
                generalSoulInfo.m_sHeadImg = this.temp.GetIniData(generalSoulInfo.m_iGeneralId.ToString(), "icon");
                generalSoulInfo.m_iZhaoMuNeedSoulCnt = System.Convert.ToInt32(this.temp.GetIniData(generalSoulInfo.m_iGeneralId.ToString(), "lv2cost"));
                generalSoulInfo.m_iPinJie = System.Convert.ToInt32(this.temp.GetIniData(generalSoulInfo.m_iGeneralId.ToString(), "rank"));
               
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.Add(m_iPartnerId, generalSoulInfo);
            }
            // With no previous entry the difference is 0 minus the new count: 5 received gives -5,
            // so a new positive entry takes the negative branch below.
            soulChangeCnt = 0 - this.m_iSoulCnt;
        }

        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active)
        {
            // 将领面板打开的情况 
            GeneralManager.Get().m_Broad.UpdateItemData();
        }

        // The sign picks the output: positive shows a floating word and an ADD_JINGHUN chat line,
        // negative only a REM_JINGHUN chat line, zero nothing. Both print the absolute value.
        if (soulChangeCnt > 0)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText((int)PartnerDef.ADD_JINGHUN) + tempName + "X" + System.Math.Abs(soulChangeCnt), ((int)ScreenFlowWordMgr.enumType.NORMAL));
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText((int)PartnerDef.ADD_JINGHUN) + "Ж" + tempName + "{0}ФX" + System.Math.Abs(soulChangeCnt));
        }
        else if (soulChangeCnt < 0)
        {
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText((int)PartnerDef.REM_JINGHUN) + "Ж" + tempName + "{0}ФX" + System.Math.Abs(soulChangeCnt));
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_iPartnerId = NetMsg.UnFormatInt();
        this.m_partnerGUID = NetMsg.UnFormatInt64();
        this.m_iSoulCnt = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
