/*
 * On a zero error byte, reads a short list type, empties the matching local item list and
 * broadcasts a change for that type. A nonzero error reads nothing further.
 */
using UnityEngine;
using System.Collections;

//整理玩家背包
public class RecvNM_RECV_USER_SORT_BAG : NetMsg
{

    Item item_temp;//当前ITEM
    public RecvNM_RECV_USER_SORT_BAG()
    {
        m_ID = (int)NETMSGHEADDEFINE.RECV_USER_SORT_BAG;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_USER_SORT_BAG();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        byte error = UnFormatByte();

        if (error == 0)
        {
            short ss = UnFormatShort();//next zhengli 类型

            // m_ItemList is indexed from zero while the type is one-based, and the same value is
            // cast to eBroadType, so list order and broadcast numbering must stay aligned.
            ArrayList tmpList = GameMain.GetMe().m_ItemList[ss - 1];
            tmpList.Clear();
            GameMain.GetMe().SendBroadChangeMSG((eBroadType)ss);//通知update
            
        }


        EndUnFormat();
    }
}
