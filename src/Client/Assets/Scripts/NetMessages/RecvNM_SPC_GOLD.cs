/*
 * Reads the money-change body as four ints in fixed order: golden, mall money, a flag and a mod
 * flag. The reads sit between UnFormatHead and EndUnFormat.
 */
using UnityEngine;
//改变玩家的铜钱和元宝
public class RecvNM_SPC_GOLD : NetMsg
{

    public RecvNM_SPC_GOLD()
    {
        m_ID = (int)NETMSGHEADDEFINE.SPC_GOLD;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_GOLD();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        int tempGolden = UnFormatInt();
        int tempMallMoney = UnFormatInt();
        int flag = UnFormatInt();
        int modFlag = UnFormatInt();

        EndUnFormat();
    }


}
