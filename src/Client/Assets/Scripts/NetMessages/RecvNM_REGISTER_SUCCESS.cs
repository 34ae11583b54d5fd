/*
 * Reads a single error byte from a registration reply. A zero code closes the ZhuceManager view
 * and opens the LoginManager view, and any other code changes nothing.
 */
using UnityEngine;

public class RecvNM_REGISTER_SUCCESS : NetMsg
{
    private byte errcode;
    public RecvNM_REGISTER_SUCCESS()
    {
        m_ID = (int)NETMSGHEADDEFINE.REGISTER_SUCCESS;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_REGISTER_SUCCESS();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Zero is the only value acted on, and nonzero codes show no message.
        if (errcode == 0)
        {
            ZhuceManager.Get().Show(false);
            LoginManager.Get().Show(true);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        errcode = UnFormatByte(); 

        EndUnFormat();
    }
}
