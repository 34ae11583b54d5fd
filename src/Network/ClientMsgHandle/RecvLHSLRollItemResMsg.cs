using UnityEngine;

/// <summary>
/// Announces one player's roll on a LHSL item. The role name, the item's normal name and the roll
/// point fill text 26048, which is shown both as floating text and as a system chat line.
/// </summary>
public class RecvLHSLRollItemResMsg : NetMsg
{
    int iItemId;
    int iRollPoint;
    string strRoleName;

    public RecvLHSLRollItemResMsg()
    {
        m_ID = 1058;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLRollItemResMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Placeholders are filled in this order: {0} is the role name, {1} the item name and {2}
        // the roll point.
        string strRollResult = string.Format(GameUI.Get().GetDicText(26048), strRoleName, Item.GetItem(iItemId).attribute_normal.name, iRollPoint);
        ScreenFlowWordMgr.Get().Add(strRollResult);
        ChatManager.Get().AddSysText(strRollResult);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        iItemId = NetMsg.UnFormatInt();
        iRollPoint = NetMsg.UnFormatInt();
        strRoleName = NetMsg.UnFormatString();

        NetMsg.EndUnFormat();
    }
}
