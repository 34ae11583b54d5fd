/*
 * Parses current and maximum rage for an object GUID and applies them as anger only to the local
 * player. It then refreshes the muster board if that board exists; other GUIDs are parsed and
 * ignored.
 */
using UnityEngine;

public class RecvSPCRageMsg : NetMsg
{
    public long m_SpcGuid;          // 对象GUI
    public int m_SpcCurRage;       // 对象当前的怒气值
    public int m_SpcMaxRage;       // 对象能拥有的怒气值
    #region 构造函数
    public RecvSPCRageMsg()
    {
        m_ID = 96;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvSPCRageMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_SpcGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.SetCurAnger(m_SpcCurRage);
            GameMain.m_sGameMain.m_Me.SetMaxAnger(m_SpcMaxRage);

            // As with mana, the muster board is only refreshed for the local player's own rage
            // change.
            if (MusterManager.Get().mbd != null)
            {
                MusterManager.Get().mbd.UpdateData();
            }
        }
    }
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();
        m_SpcGuid    = UnFormatInt64();
        m_SpcCurRage = UnFormatInt();
        m_SpcMaxRage = UnFormatInt();
        EndUnFormat();
    }
    #endregion
}
