/*
 * Parses the wish list message in a fixed order: player value, display count, pay amount, index
 * and update flag. It passes the first value to UpdateQiFuState and the rest to
 * UpdateQiFuTargetState.
 */
using UnityEngine;
//祈福列表
public class RecvNM_RECV_WISHLIST : NetMsg
{

    public RecvNM_RECV_WISHLIST()
    {
        m_ID = (int)NETMSGHEADDEFINE.RECV_WISHLIST;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_WISHLIST();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        
        // Read order must match the server layout of int, byte, int, byte, byte. The byte fields
        // are widened into int locals, so they range from 0 to 255.
        int playerGold = UnFormatInt();//玩家的祈福值
        int showNum = UnFormatByte();//显示祈福元宝数
        int payNum = UnFormatInt();//显示祈福元宝数
        int index = UnFormatByte();//第几个射箭

        byte isUpdate = UnFormatByte();
        UpdateQiFuState(playerGold);
        UpdateQiFuTargetState(showNum, index, payNum, isUpdate);

        EndUnFormat();
    }
    public void UpdateQiFuState(int num)
    {
    }

    public void UpdateQiFuTargetState(int show, int index, int payNum, byte isUpdate)
    {
    }

}
