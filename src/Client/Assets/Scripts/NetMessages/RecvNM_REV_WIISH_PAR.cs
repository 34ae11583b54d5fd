/*
 * Parses the outcome of a wish-pool draw and fills WishPoolBroad.huoBanList with its rewards
 * through ShowHuoBan. The list is cleared only on RECV_SUCCESS and before any entry is read, so it
 * then holds just the latest draw. RECV_MALLMONEY_ERROR hides the pool and shows YuanBaoBuZu, and
 * other states read nothing further. Execute sets canbegin to true after parsing in every case,
 * errors included.
 */
using UnityEngine;

public class RecvNM_REV_WISH_PARTNER:NetMsg
{
    public byte m_RecvShangXiangState;
    public int m_RecvHuoBanId;
    public byte m_RecvAwardType;
    public byte m_RecvPartnerCount;

    public RecvNM_REV_WISH_PARTNER()
    {
        m_ID = (int)NETMSGHEADDEFINE.REV_WISH_PARTNER;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_REV_WISH_PARTNER();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        WishPoolManager.Get().canbegin = true ;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_RecvShangXiangState = UnFormatByte();
        if ((EMERRORMSG)m_RecvShangXiangState == EMERRORMSG.RECV_MALLMONEY_ERROR)
        {
            ShowYuanBaoTip();
        }
        else if ((EMERRORMSG)m_RecvShangXiangState == EMERRORMSG.RECV_SUCCESS)
        {
            //填入物品数量数据
            WishPoolManager.Get().m_WishPoolBroad.huoBanList.Clear();
            // Each reward entry is a type byte followed by two ints. Type 1 records the id with
            // type 1 and count 1, discarding the second int. Any other type records type 0 with
            // the second int as the count. For example, bytes 2, id 7 and 3 give
            // WishPartnerInfo(7, 0, 3).
            m_RecvPartnerCount = UnFormatByte();
            for (int i = 0; i < m_RecvPartnerCount; i++)
            {
                m_RecvAwardType = UnFormatByte();
                switch (m_RecvAwardType)
                {
                    case 1:
                        m_RecvHuoBanId = UnFormatInt();
                        UnFormatInt();
                        ShowHuoBan(m_RecvHuoBanId, 1, 1);
                        break;
                    default:
                        m_RecvHuoBanId = UnFormatInt();
                        int temp = UnFormatInt();
                        ShowHuoBan(m_RecvHuoBanId, 0, temp);
                        break;
                }
            }
        }
        EndUnFormat();
    }

    public void ShowYuanBaoTip()
    {
        WishPoolManager.Get().Show(false);
        ScreenFlowWordMgr.Get().YuanBaoBuZu();
    }

    public void ShowHuoBan(int id, int type, int count)
    {
        WishPoolManager.Get().m_WishPoolBroad.huoBanList.Add(new WishPartnerInfo(id, type, count));
    }
}

/// <summary>
/// One reward row built by ShowHuoBan from a parsed entry.
/// </summary>
public class WishPartnerInfo
{
    public int id;//玩家获得的伙伴ID
    public int type;//0为数量物品1为伙伴
    public int count;
    public WishPartnerInfo(int id,int type,int count)
    {
        this.id = id;
        this.type = type;
        this.count = count;
    }
}
