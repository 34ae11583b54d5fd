/*
 * Parses a level and experience update for an object GUID but applies it only when the GUID is the
 * local player's. Updates for other objects are parsed and dropped.
 */
using UnityEngine;

public class RecvSPCLevelMsg : NetMsg
{
    public long m_SpcGuid;         // 对象GUI
    public int m_SpcLevel;        // 对象等级
    public int m_SpcCurExp;        // 对象经验
    public int m_SpcLvlUpExp;     // 对象升级经验
    #region 构造函数
    public RecvSPCLevelMsg()
    {
        m_ID = 104;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvSPCLevelMsg();
    }
    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
        if (m_SpcGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            // The level is cast to short, so under the default unchecked context a value outside
            // -32768 to 32767 wraps.
            GameMain.m_sGameMain.m_Me.SetLevel((short)m_SpcLevel);
            GameMain.m_sGameMain.m_Me.SetCurExp(m_SpcCurExp);
            GameMain.m_sGameMain.m_Me.SetNeedExp(m_SpcLvlUpExp);
            // The experience bar is refreshed only when the main board exists.
            if (MainManager.Get().m_Broad != null)
            {
                MainManager.Get().m_Broad.SetExp();
            }
        }
    }
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();
        m_SpcGuid = UnFormatInt64();
        m_SpcLevel = UnFormatInt();
        m_SpcCurExp = UnFormatInt();
        m_SpcLvlUpExp = UnFormatInt();
        EndUnFormat();
    }
    #endregion
}
