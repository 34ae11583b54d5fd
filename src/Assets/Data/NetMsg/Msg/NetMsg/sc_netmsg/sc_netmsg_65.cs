/*
 * Refreshes the local player's level, HP, MP, rage and experience from a server push. The values
 * are parsed into private fields and then copied onto the player's DataRole.
 */
using UnityEngine;

//<summary>
///服务器发送角色等级、血量、魔法、怒气与经验(RecvHPMsg)
///</summary>
public class RecvHPMsg : NetMsg
{
    
    
    /// <summary>
    /// Only base() runs here; this constructor sets no id, length or secret itself.
    /// </summary>
    public RecvHPMsg() : base()
	{
		
	}
    public override NetMsg Clone()
    {
        return (NetMsg)new RecvHPMsg();
    }
    public override void Execute( byte[] Data, int Index, int Cnt )
    {
		UnFomatMsg( Data, Index, Cnt );
        DataRole role = GameMain.m_sGameMain.m_Me.m_PlayerData;
        role.m_CurHp = i_CurHP;
        role.m_CurMp = i_CurMP;
        role.m_CurAnger = i_CurAnger;
        role.m_CurExp = i_CurExp;
        role.m_Level = i_Level;
    }
	
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
        
		// Level is a short read first, then four ints for HP, MP, rage and experience; this
		// differs from the assignment order in Execute.
		i_Level = NetMsg.UnFormatShort();
        i_CurHP = NetMsg.UnFormatInt();
        i_CurMP = NetMsg.UnFormatInt();
		i_CurAnger=NetMsg.UnFormatInt();
        i_CurExp = NetMsg.UnFormatInt();
        
		
		
		NetMsg.EndUnFormat();
	}
	
    private short i_Level;
    private int   i_CurHP;
    private int   i_CurMP;
    private int   i_CurAnger;
	private int   i_CurExp;

};
