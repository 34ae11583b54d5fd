/*
 * Creates or refreshes one general or soul record from the server, and all the work happens inside
 * UnFomatMsg. It reads the system type, GUIDs and partner id, then picks or adds the matching
 * entry in the general or soul dictionary. It fills the remaining wire fields into that entry and
 * adds name, icon, rank and recruit cost from general_main. Afterwards, generals listed in the
 * wing data are flagged and an open general board is re-sorted.
 */
using Games.LogicObj;
using Games.GlobeDefine;

public class RecvPartnerOpenCntMsg : NetMsg
{
    /// <summary>
    /// The record being filled is the same object stored in the dictionary, so field writes update
    /// the player's data directly.
    /// </summary>
    private DataGeneral m_data;
    private Table temp;
    public RecvPartnerOpenCntMsg()
    {
        m_ID = MsgID.RECV_PARTNER_OPENCNT;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvPartnerOpenCntMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();

        byte systemType = NetMsg.UnFormatByte();
        System.Int64 guid = NetMsg.UnFormatInt64();
        System.Int64 masterguid = NetMsg.UnFormatInt64();
        int partnerID = NetMsg.UnFormatInt();

        //如果是武将
        if (systemType == (byte)DataGeneral.SYSTEMTYPE.PARTNERTYPE)
        {
            // 查找指定的记录是否存在,不存在则新增
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(partnerID))
            {
                // 记录存在 
                this.m_data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[partnerID];
            }
            else
            {
                // 记录不存在 
                this.m_data = new DataGeneral();
                // A new record is added before its fields are set, so the dictionary holds it
                // while it is being filled.
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Add(partnerID, this.m_data);
            }
        }

        //如果是兵魂
        else
        {
            // 查找指定的记录是否存在,不存在则新增
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(partnerID))
            {
                this.m_data = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[partnerID];
            }
            else
            {
                this.m_data = new DataGeneral();
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.Add(partnerID, this.m_data);
            }
        }

        this.m_data.m_i64GeneralGUID = guid;
        this.m_data.m_i64MasterGUID = masterguid;
        this.m_data.m_iGeneralId = partnerID;
        // These reads continue the wire stream after the partner id in this fixed order and must
        // stay in step with the sender.
        this.m_data.m_byIsArrange = NetMsg.UnFormatByte();
        this.m_data.m_byIsZhaoMu = NetMsg.UnFormatByte();
        this.m_data.m_iCurGeneralSoulCnt = NetMsg.UnFormatInt();
        this.m_data.m_iAttackPower = NetMsg.UnFormatInt();
        this.m_data.m_iBreakThroughLevel = NetMsg.UnFormatInt();
        this.m_data.m_bIsHuFa = NetMsg.UnFormatByte();
        // The int level is narrowed to short, so values outside -32768..32767 wrap.
        this.m_data.m_i16CurLevel = (short)NetMsg.UnFormatInt();
        
        NetMsg.EndUnFormat();     

        //获取模板信息
        if (temp == null)
        {
            temp = TableManager.Get().GetTableFrom("general_main");
        }
        this.m_data.m_sName = temp.GetIniData(this.m_data.m_iGeneralId.ToString(), "name");
        this.m_data.m_sHeadImg = temp.GetIniData(this.m_data.m_iGeneralId.ToString(), "icon");
        this.m_data.m_iPinJie = System.Convert.ToInt32(temp.GetIniData(this.m_data.m_iGeneralId.ToString(), "rank"));

        this.m_data.m_sPinJiePicName = GeneralItem.GetPinJiePicName(this.m_data.m_iPinJie);
        this.m_data.m_iZhaoMuNeedSoulCnt = System.Convert.ToInt32(temp.GetIniData(this.m_data.m_iGeneralId.ToString(), "lv2cost"));
        //初始化御将的不在出战       
        foreach (int yuhuaguid in WingManager.Get().m_data.m_YuHuaList)
        {
            // List values of 0 or less are skipped; the rest are used as keys into the general
            // dictionary and set m_bIsYuHua to 1. The flag is only set here, not cleared.
            if (yuhuaguid > 0 && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(yuhuaguid))
            {
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[yuhuaguid].m_bIsYuHua = 1;
            }
        }

        if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == true)
        {
            // 将领系统面板打开了
            GeneralManager.Get().m_Broad.UpdateSort(true);
        }

    }
}
