/*
 * Stores a partner's current rage. When the partner id is an owned general, the value goes into
 * that general's data. Otherwise the object with the partner GUID is looked up and, if it is
 * found, the value goes into its general data as an ObjSoldiers.
 */
using Games.LogicObj;

public class RecvPartnerRage : NetMsg
{
    long partnerGUID;
    int partnerID;
    int currentRage;
    public RecvPartnerRage()
    {
        m_ID = MsgID.RECV_PARTNER_RAGE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvPartnerRage();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        //先给自己留下神将的信息
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(partnerID))
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[partnerID].m_iCurAnger = currentRage;
        }
        else
        {
            MyObj My = ObjManager.Get().GetObjByGUID(partnerGUID);
            if (My != null)
            {
                (My as ObjSoldiers).m_GeneralData.m_iCurAnger = currentRage;
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // The wire order is GUID, partner id, then rage.
        partnerGUID = NetMsg.UnFormatInt64();
        partnerID = NetMsg.UnFormatInt();
        currentRage = NetMsg.UnFormatInt();
    }
}
