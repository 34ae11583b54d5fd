/*
 * Parses current and maximum mana for an object GUID and applies them only to the local player. It
 * then refreshes the muster board if that board exists; other GUIDs are parsed and ignored.
 */
using UnityEngine;

public class RecvSPCManaMsg : NetMsg
{
    public long m_SpcGuid;         // 对象GUI
    public int m_SpcCurMana;       // 对象当前的魔法值
    public int m_SpcMaxMana;       // 对象能拥有的魔法值
    #region 构造函数
    public RecvSPCManaMsg()
    {
        m_ID = 95;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvSPCManaMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_SpcGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.SetCurMana(m_SpcCurMana);
            GameMain.m_sGameMain.m_Me.SetMaxMana(m_SpcMaxMana);

            // The muster refresh is inside the GUID check, unlike in RecvSPCLifeMsg where it runs
            // for every object.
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
        m_SpcGuid     = UnFormatInt64();
        m_SpcCurMana  = UnFormatInt();
        m_SpcMaxMana  = UnFormatInt();
        EndUnFormat();
    }
    #endregion
}
