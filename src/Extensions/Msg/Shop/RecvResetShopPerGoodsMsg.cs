/*
 * Reads a count-prefixed list of item ints and passes the list to ShopManager.ResetData after
 * parsing.
 */
using System;
using System.Collections;

public class RecvResetShopPerGoodsMsg:NetMsg
{
    public RecvResetShopPerGoodsMsg()
    {
        m_ID = 817;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvResetShopPerGoodsMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ShopManager.Get().ResetData(list);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The count is a short, so a count of zero or below reads no items.
        cnt = UnFormatShort();                    // 物品数量
        for (int i = 0; i < cnt; i++)
        {
            list.Add(UnFormatInt());
        }
        EndUnFormat();
    }
    /// <summary>
    /// Each parse appends to this list and nothing here clears it. Clone returns an instance with
    /// an empty list.
    /// </summary>
    private ArrayList list = new ArrayList();
    private Int16 cnt;
}
