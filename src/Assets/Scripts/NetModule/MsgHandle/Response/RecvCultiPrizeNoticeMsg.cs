/*
 * Shows a floating tip for a cultivation prize. Types 0, 1 and 2 format the count into texts
 * 10105, 10106 and 10107. Type 3 looks up the item and shows its name with the count.
 */
using UnityEngine;
using LanlaLin;

public class RecvCultiPrizeNoticeMsg : NetMsg
{
    private byte type;
    private int itemid;
    private int count;
    public RecvCultiPrizeNoticeMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CULTIVATE_PRIZE_RET;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvCultiPrizeNoticeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (type)
        {
            case 0:
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10105), count), 0);
                break;
            case 1:
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10106), count), 0);
                break;
            case 2:
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10107), count), 0);
                break;
            case 3:

                // itemid is used only in this case, and if Item.GetItem returns null the tip is
                // skipped. Any type above 3 shows nothing.
                Item itemtmp = Item.GetItem(itemid, 0);
                if (itemtmp != null)
                {
                    ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10108), itemtmp.attribute_normal.name, count), 0);
                }
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // All three fields are read whatever the type.
        type = UnFormatByte();
        itemid = UnFormatInt();
        count = UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
