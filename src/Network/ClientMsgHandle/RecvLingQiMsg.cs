using UnityEngine;

/// <summary>
/// Fills the wish pool progress list and then uses LoadCommond to start showing it once the pool
/// manager allows. UnFomatMsg clears WishPoolManager's list and adds one value for each int read.
/// </summary>
public class RecvLingQiMsg : NetMsg
{
    public RecvLingQiMsg()
    {
        m_ID = 1186;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLingQiMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        new LoadCommond(this.DealMsg);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        WishPoolManager.Get().m_ProgressValueList.Clear();
        int count = NetMsg.UnFormatInt();
        for (int i = 0; i < count; i++)
        {
            // Each int is stored as a float and values above 100 are capped, so 130 becomes 100,
            // while negative values pass through unchanged.
            float value = NetMsg.UnFormatInt();
            if (value > 100f)
            {
                value = 100f;
            }
            WishPoolManager.Get().m_ProgressValueList.Add(value);
        }


        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Returns false while canbegin is false, and returns true after calling beginShowGeneral.
    /// </summary>
    private bool DealMsg()
    {
        if (!WishPoolManager.Get().canbegin)
        {
            return false;
        }

        WishPoolManager.Get().beginShowGeneral();

        return true;
    }
}
