/// <summary>
/// Two receive handlers parse a server packet and apply it to client state. For a relive,
/// UnFomatMsg reads the object GUID, a state value, current and max HP/MP and a fixed-point
/// position, which it converts to scene coordinates. Execute then writes the stats into that
/// object's player data and calls OnRelive at the position. For the local player it also hides open
/// dialogs and refreshes the muster panel. For vigor, Execute compares the new value with the
/// stored one, shows the gain or loss in floating text and chat, then stores the value and
/// refreshes the map display.
/// </summary>
public class RecvSPCReliveMsg : NetMsg
{
    private long m_i64Guid;
    private int m_iState;
    private int m_iCurHp, m_iCurMp, m_iMaxHp, m_iMaxMp;
    private float m_iPosX, m_iPosY;

    public RecvSPCReliveMsg()
    {
        m_ID = (int)MsgID.MSG_SPCCLIENTRELIVE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSPCReliveMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The lookup result is cast to ObjOther, so an unknown GUID or an object of another type
        // ends the handler without changing anything.
        ObjOther obj = ObjManager.Get().GetObjByGUID(m_i64Guid) as ObjOther;
        if(obj == null)
            return;

        obj.m_PlayerData.m_CurHp = m_iCurHp;
        obj.m_PlayerData.m_CurMp = m_iCurMp;
        obj.m_PlayerData.m_MaxHp = m_iMaxHp;
        obj.m_PlayerData.m_MaxMp = m_iMaxMp;

        obj.OnRelive(m_iPosX, m_iPosY);
		// This runs only for the local player's own object: each dialog is hidden only if its
		// board exists and is active, and the muster panel refreshes only if it is built.
		if (obj.m_Type == OBJ_TYPE.OBJ_TYPE_ME){
			if(Popbox1Manager.Get().m_broad!=null && Popbox1Manager.Get().m_broad.gameObject.active)
			Popbox1Manager.Get().Show(false);
			if(Popbox2Manager.Get().m_broad!=null && Popbox2Manager.Get().m_broad.gameObject.active)
			Popbox2Manager.Get().Show(false);
			if(DiedReliveManager.Get().m_Broad!=null && DiedReliveManager.Get().m_Broad.gameObject.active)
			DiedReliveManager.Get().Show(false);
			if(MusterManager.Get().mbd!=null)
			MusterManager.Get().mbd.UpdateData();
		}
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_i64Guid = NetMsg.UnFormatInt64();
        // The state value must still be read here so the HP, MP and position fields after it come
        // from the right offsets.
        m_iState = NetMsg.UnFormatInt();
        m_iCurHp = NetMsg.UnFormatInt();
        m_iCurMp = NetMsg.UnFormatInt();
        m_iMaxHp = NetMsg.UnFormatInt();
        m_iMaxMp = NetMsg.UnFormatInt();
        m_iPosX = NetMsg.UnFormatInt();
        m_iPosY = NetMsg.UnFormatInt();

        float offx = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float offy = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;

        // Positions arrive as integers scaled by 1024 and are shifted to be centred on the scene.
        // For example, a raw X of 51200 and a scene width of 100 give 51200 / 1024 = 50, then 50 -
        // 50 = 0.
        m_iPosX = m_iPosX / 1024f - offx;
        m_iPosY = m_iPosY / 1024f - offy;

        NetMsg.EndUnFormat();
    }
}

public class RecvSPCVigorMsg : NetMsg
{
    public int m_ZhenQi;
    public int m_i4VigorMax;
    public int m_i4Energy;
    public int m_i4EnergyMax;
    private int mCurVim;
    private int mMaxVim;

    public RecvSPCVigorMsg()
    {
        m_ID = (int)MsgID.MSG_SPCCURVIM;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSPCVigorMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The delta must be taken before the stored value is overwritten below. For example,
        // stored 40 and received 55 give 15, shown with the gain texts; received 30 gives -10,
        // shown as 10 with the loss texts.
        int delt = mCurVim - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
        if (delt > 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(26068), delt),(int)ScreenFlowWordMgr.enumType.NORMAL);
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(26065), delt));
        }
        else if (delt < 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(26067), -delt),(int)ScreenFlowWordMgr.enumType.NORMAL);
            ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(26066), -delt));
        }
        // The new value is stored even when it is unchanged, and the map's vigor display is
        // refreshed either way.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim = mCurVim;
        MapManager.Get().SetVim();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        mCurVim = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
