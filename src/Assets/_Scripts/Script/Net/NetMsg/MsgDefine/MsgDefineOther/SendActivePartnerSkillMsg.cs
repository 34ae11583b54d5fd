/*
 * Requests activation of a partner's special skill and handles the reply. FomatMsg sends only
 * m_PartnerId. Execute parses the reply through UnFomatMsg, then branches on the error byte: it
 * updates the local partner record and UI on success, or shows a notice on failure.
 */
using System;

public class SendActivePartnerSkillMsg : NetMsg
{
    public int m_PartnerId;
	byte m_err;
    long m_partnerGUID;
    int m_iSkillId;
    byte m_bySkillState;
	
	
    public SendActivePartnerSkillMsg()
    {
        m_ID = 877;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    public override NetMsg Clone()
    {
        return new SendActivePartnerSkillMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt(m_PartnerId);

        return NetMsg.EndFormat();
    }
	
	/// <summary>
	/// Error 0 with a partner present in m_GeneralDic stores the new skill state and skill ID,
	/// refreshes both skill panels, and posts floating text and a chat line. Errors 1 and 2 only
	/// show a notice, and any other value does nothing.
	/// </summary>
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data,Index,Cnt);
		
		if(m_err == 0)
		{
			if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(m_PartnerId))
			{
				GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_PartnerId].m_byIsGetSpecialSkill = m_bySkillState;
				GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_PartnerId].m_iSpecialSkillId = m_iSkillId;
				// 更新UI
				PartnerInfoManager.Get().OpenSkillUI(m_PartnerId);
				RoleManager.Get().OpenSkillUI(m_PartnerId);
				string offerName = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_PartnerId].m_sName;
				ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10065),offerName),0);//激活成功
				ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10066) + "Ж" + 
					offerName + "{0}Ф" + GameUI.Get().GetDicText(10067));
			}
		}
		else if(m_err == 1)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
		// 战术已激活
		else if(m_err == 2)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10068),0);
		}
	}

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        // The reply layout must match the server exactly: error byte, partner ID, partner GUID,
        // skill ID, then skill state byte. Reading out of order shifts every later field.
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();
        m_err = NetMsg.UnFormatByte();
        m_PartnerId = NetMsg.UnFormatInt();
        m_partnerGUID = NetMsg.UnFormatInt64();
        m_iSkillId = NetMsg.UnFormatInt();
        m_bySkillState = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
