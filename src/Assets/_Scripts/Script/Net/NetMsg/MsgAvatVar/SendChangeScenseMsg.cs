/*
 * Asks the server to change scene. After the common head it writes m_SceneID as an int and then
 * m_InstanceID as a 64-bit integer, in that fixed order.
 */
using System;

public class SendChangeSceneMsg:NetMsg
{
    public int    m_SceneID;
    public Int64 m_InstanceID;
    public SendChangeSceneMsg()
    {
        m_ID     = 259;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt(m_SceneID);
        NetMsg.FormatInt64(m_InstanceID);
        return NetMsg.EndFormat();
    }
    
    public override NetMsg Clone()
    {
        return new SendChangeSceneMsg();
    }
}
