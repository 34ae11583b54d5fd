using UnityEngine;

/// <summary>
/// Announces which player received a LHSL item. It builds text 26049 from the role name and the
/// item's normal name, then shows the text both as floating text and as a system chat line.
/// </summary>
public class RecvLHSLWhoGotItemMsg : NetMsg
{
    int iItemId;
    string strRoleName;

    public RecvLHSLWhoGotItemMsg()
    {
        m_ID = 1071;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLWhoGotItemMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        //Who 获得了 Item
        string strResult = string.Format(GameUI.Get().GetDicText(26049), strRoleName, Item.GetItem(iItemId).attribute_normal.name);
        ScreenFlowWordMgr.Get().Add(strResult);
        ChatManager.Get().AddSysText(strResult);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        // The item id is read before the name, which is the reverse of their order as placeholders
        // in the text.
        iItemId = NetMsg.UnFormatInt();
        strRoleName = NetMsg.UnFormatString();

        NetMsg.EndUnFormat();
    }
}
