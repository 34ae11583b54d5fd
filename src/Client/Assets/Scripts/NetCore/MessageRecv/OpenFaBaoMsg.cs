/*
 * Handles a header-only packet. It sets the local player's m_openFaBao to 1 and calls
 * OpenBut(true) when MainManager's m_Broad exists. All of this runs inside UnFomatMsg, so Execute
 * only calls it.
 */
using UnityEngine;
using Games.LogicObj;

public class OpenFaBaoMsg : NetMsg
{
    public OpenFaBaoMsg()
    {
        this.m_ID = 1089;
        this.m_MsgLen = 0;
        this.m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new OpenFaBaoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
       
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        NetMsg.EndUnFormat();

        GameMain.m_sGameMain.m_Me.m_PlayerData.m_openFaBao = 1;
        // When m_Broad is null the button call is skipped, but the flag set above still holds.
        if(MainManager.Get().m_Broad != null)
        {
            MainManager.Get().OpenBut(true);
        }
    }
}
