/*
 * Handles the server's rejection of a skill cast. Execute ignores messages for other characters
 * and success codes. Depending on the error code, it shows a floating message or rebooks the
 * skill, then resets the combo send flag and marks the shortcut booking finished. UnFomatMsg also
 * converts the fixed-point cast position into scene-centred coordinates.
 */
using System;
using System.Net.Sockets;


//服务器返回小点技能释放失败的消息
public class RecvUseSkillFailMsg: NetMsg
{
     static System.Collections.ArrayList errorInfo = new System.Collections.ArrayList();			

    public byte errorcode;
    public long m_GUID;
    public long m_TargetGUID;
    public int m_SkillID;
    public float m_X;
    public float m_Y;

    public RecvUseSkillFailMsg()
    {
        m_ID = 315;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    //Methods:
    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return (new RecvUseSkillFailMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
		
        if (m_GUID != GameMain.m_sGameMain.m_Me.GetGUID())
            return;
	
        if (errorcode == (byte)MsgError.MSG_ERROR_SUCCESS)
            return;
		
		//母技能的才会有遮罩
        if (errorcode == (byte)MsgError.MSG_ERROR_ACTION_STATE && m_SkillID/SkillManager.Get().m_skillidLengthx != 1){
	        ScreenFlowWordMgr.Get().Add(10171);
        }
        else if (errorcode == (byte)MsgError.MSG_ERROR_COOLDOWN){
            // On cooldown, non-combo skills are rebooked; combo skills instead reach the combo
            // reset below.
            if (m_SkillID / SkillManager.Get().m_skillidLengthx != 1)
            {
                SkillManager.Get().ReBookSkill(m_SkillID);
            }
        }
        else if (errorcode == 9)
        {
            ScreenFlowWordMgr.Get().Add(10173);
		} 
        else if (errorcode == (byte)MsgError.MSG_ERROR_SIDE_ERROR)
        {
            ScreenFlowWordMgr.Get().Add(10174);	
        }
        else if(errorcode == 53)
        {
            ScreenFlowWordMgr.Get().Add(25071);
        }
		
		// The remaining steps need the sender in the object manager; if it is absent, the combo
		// flag and the shortcut booking are left unchanged.
		ObjMonster pMc = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;
		if (pMc == null)
			return;
		
		if (m_SkillID/SkillManager.Get().m_skillidLengthx == 1)		/* 连击技能发送失败 */
        {
			SkillManager.Get().m_currentComboSkillMsgSend = false;
		}
		
			// Error code 7 leaves the shortcut booking pending; every other failure marks it
			// finished.
			if (ShortcutManager.Get().m_shortcutBroad != null && errorcode != 7)
			{
               ShortcutManager.Get().m_shortcutBroad.BookFinish(m_SkillID);
			}
			

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errorcode = NetMsg.UnFormatByte();
        m_GUID = NetMsg.UnFormatInt64();
        m_TargetGUID = NetMsg.UnFormatInt64();
        m_SkillID = NetMsg.UnFormatInt();
        float halfx = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float halfy = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        // Raw ints are in units of 1/1024 and are shifted by half the scene size. For example,
        // with a scene width of 256, a raw 131072 gives 128 - 128 = 0.
        m_X = NetMsg.UnFormatInt() / 1024.0f - halfx;
        m_Y = NetMsg.UnFormatInt() / 1024.0f - halfy;
        NetMsg.EndUnFormat();
    }
}	// class RecvUseSkillFailMsg
