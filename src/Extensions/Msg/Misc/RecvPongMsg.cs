/*
 * Reads one int into the public m_SyncTime and does nothing else, so callers read the field after
 * Execute. Clone returns an instance whose m_SyncTime is 0.
 */
using System;
using UnityEngine;

public class RecvPongMsg : NetMsg
{
    public int m_SyncTime;
    #region 构造函数
    public RecvPongMsg()
    {
        m_ID          = 756;
        m_MsgLen      = 0;
        m_Secret      = 579          ;
    }
    public override NetMsg Clone()
    {
        return new RecvPongMsg();
    }
    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
    }
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();

        m_SyncTime = UnFormatInt();

        EndUnFormat();
    }
    #endregion
}
