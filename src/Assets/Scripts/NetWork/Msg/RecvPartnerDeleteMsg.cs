/*
 * Removes a partner from the local player's data on server request. A PARTNERTYPE message deletes
 * the general entry and marks any soul entry for the same id as not recruited; any other type
 * deletes the soul entry instead. In both cases an active general board is re-sorted.
 */
using System.Collections.Generic;

public class RecvPartnerDeleteMsg : NetMsg
{
    private byte m_type;//删除类型
    private int m_PartnerId;//将领Id
    public RecvPartnerDeleteMsg()
    {
        m_ID = MsgID.RECV_PARTNER_DELETE;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvPartnerDeleteMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.m_type == (byte)DataGeneral.SYSTEMTYPE.PARTNERTYPE) 
        {
            // Dictionary.Remove returns false without throwing for an id that is not present, so a
            // repeated delete changes nothing.
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Remove(this.m_PartnerId);
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(this.m_PartnerId))
            {
                // The soul entry is kept, so its count survives; only its recruit flag goes back
                // to UNDONE.
                GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[this.m_PartnerId].m_byIsZhaoMu = (byte)(DataGeneral.ISRECRUIT.UNDONE);
            }
            if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == true)
            {
                // 将领系统面板打开
                GeneralManager.Get().m_Broad.UpdateSort(false);
            }
        }
        else
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.Remove(this.m_PartnerId);
            if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == true)
            {
                // 将领系统面板打开
                GeneralManager.Get().m_Broad.UpdateSort(false); 
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_type = NetMsg.UnFormatByte();
        this.m_PartnerId = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
