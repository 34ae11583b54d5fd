/// <summary>
/// Keeps the shop's purchase-limit tables in step with the server. Each parser reads records keyed
/// by goods index and upserts them. Single-item and whole-list updates go into m_ServerLimitList
/// and refresh with UpdateData(0); per-limit records go into m_PerLimitList and refresh with
/// UpdateData(1). An existing index is replaced and a new one added, so a duplicate index within
/// one packet keeps the last record.
/// </summary>
public class RecvShopGoodsNumMsg : NetMsg
{
    private int m_index;
    private int m_iNum;
    /// <summary>
    /// This object is filled in place by each parse and then stored under its index by Execute.
    /// </summary>
    private Goods good = new Goods();

    public RecvShopGoodsNumMsg()
    {
        m_ID = ( int )MsgID.MSG_SHOP_GOODSNUM;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg  Clone()
    {
        return new RecvShopGoodsNumMsg();
    }

    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
        if (ShopManager.Get().m_ServerLimitList.ContainsKey(good.m_index))
        {
            ShopManager.Get().m_ServerLimitList[good.m_index] = good;
        }
        else
        {
            ShopManager.Get().m_ServerLimitList.Add(good.m_index, good);
        }
        // After the single record is stored, the shop refreshes with mode 0.
        ShopManager.Get().UpdateData(0); 
    }

    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        NetMsg.BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();
        good.m_index = NetMsg.UnFormatInt();
        good.m_iID = NetMsg.UnFormatInt();
        good.m_iNum = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}

public class RecvShopLimitNumListMsg : NetMsg
{
    public RecvShopLimitNumListMsg()
    {
        m_ID = ( int )MsgID.MSG_SHOP_LIMITNUMLIST;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvShopLimitNumListMsg();
    }

    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
    }

    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        NetMsg.BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();
        int bCount = NetMsg.UnFormatInt();
        for (int i = 0; i < bCount; ++i)
        {
            // Each record is a new Goods read as index, id and count.
            Goods good = new Goods();
            good.m_index = NetMsg.UnFormatInt();
            good.m_iID = NetMsg.UnFormatInt();
            good.m_iNum = NetMsg.UnFormatInt();
            if (ShopManager.Get().m_ServerLimitList.ContainsKey(good.m_index))
            {
                ShopManager.Get().m_ServerLimitList[good.m_index] = good;
            }
            else
            {
                ShopManager.Get().m_ServerLimitList.Add(good.m_index, good);
            }
            // UpdateData(0) runs after each record, so a list of n records triggers n refreshes
            // and an empty list triggers none.
            ShopManager.Get().UpdateData(0); 
        }
        NetMsg.EndUnFormat();
    }
}

public class RecvShopPerLimitNumMsg : NetMsg
{
    public RecvShopPerLimitNumMsg()
    {
        m_ID = ( int )MsgID.MSG_SHOP_PERLIMITNUM;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvShopPerLimitNumMsg();
    }

    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
    }

    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        NetMsg.BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();
        int bCount = NetMsg.UnFormatInt();
        for (int i = 0; i < bCount; ++i)
        {
            Goods good = new Goods();
            // Per-limit records carry only index and count, so m_iID keeps its default.
            good.m_index = NetMsg.UnFormatInt();
            good.m_iNum = NetMsg.UnFormatInt();
            if (ShopManager.Get().m_PerLimitList.ContainsKey(good.m_index))
            {
                ShopManager.Get().m_PerLimitList[good.m_index] = good;
            }
            else
            {
                ShopManager.Get().m_PerLimitList.Add(good.m_index, good);
            }
        }
        // Here the refresh runs once after the loop, even for an empty list.
        ShopManager.Get().UpdateData(1); 
        NetMsg.EndUnFormat();
    }
}
