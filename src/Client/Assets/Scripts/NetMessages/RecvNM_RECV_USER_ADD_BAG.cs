/*
 * Reads a type byte and a count byte, then copies the count into bagItemNumber on the open board
 * and into player data. Type 2 targets BagBroad and m_BagItemCount, and type 3 targets the
 * CangkuManager board and m_CangkuItemCount. Any other type changes nothing. The boards are
 * written only when present, but the player data fields are written either way.
 */
using UnityEngine;

//通知客户端背包内物品数量
public class RecvNM_RECV_USER_ADD_BAG : NetMsg
{

    private byte type;
    /// <summary>
    /// Sent as a single byte, so counts range from 0 to 255.
    /// </summary>
    private byte count;

    public RecvNM_RECV_USER_ADD_BAG()
    {
        m_ID = (int)NETMSGHEADDEFINE.RECV_USER_ADD_BAG;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_RECV_USER_ADD_BAG();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (type == 2)
        {
            if (BagItemMsg.bagForMSG != null)
            {
                BagBroad tami = BagItemMsg.bagForMSG.GetComponent<BagBroad>();

                tami.bagItemNumber = count;
            }
            GameMain.GetMe().m_PlayerData.m_BagItemCount = count;

        }
        else if (type == 3)
        {
            if (CangkuManager.Get().mbd != null)
            {
                CangkuManager.Get().mbd.bagItemNumber = count;
            }

            GameMain.GetMe().m_PlayerData.m_CangkuItemCount = count;

        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();


        type = UnFormatByte();
        count = UnFormatByte();
        

        EndUnFormat();
    }
}
