/*
 * Applies a server-sent buff to the object with the given GUID; the packet holds the owner GUID,
 * buff id and time span. If the object exists, the buff is added and, for the local player, the
 * bati button is refreshed. For the local player or other players, the buff id is also compared
 * with globalconf's batijinengID to update m_isHaveBatiBuff and the billboard name color.
 */
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;

public class RecvAddBuff : NetMsg
{
	private long m_MasterGUID;
	private int m_BuffID;
	private int m_TimeSpan;
	
	public RecvAddBuff()
	{
		this.m_ID = 307;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}
	
	
	//克隆消息包
	public override NetMsg Clone()
	{
		return new RecvAddBuff();
	}

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MyObj obj = ObjManager.Get().GetObjByGUID(m_MasterGUID);
        // Packets for objects that ObjManager does not currently hold are ignored.
        if (obj != null)
        {
            obj.AddBuff(m_BuffID, m_TimeSpan);
         
            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            {
                MainManager.Get().SetBatiBtn();
            }

            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME || obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                Table temp = TableManager.Get().GetTableFrom("globalconf");
                // The bati buff id is reread from globalconf on every packet for these object
                // types.
                int Batijinengid = System.Convert.ToInt32(temp.GetIniData("batijinengID", "Value"));
                if (m_BuffID == Batijinengid)
                {
                    // A positive time span sets the flag to 1; a span of 0 or below sets it to 0.
                    if (m_TimeSpan > 0)
                    {

                        (obj as ObjOther).m_PlayerData.m_isHaveBatiBuff = 1;
                    }
                    else
                    {
                        (obj as ObjOther).m_PlayerData.m_isHaveBatiBuff = 0;
                    }

                    // The color is reread from GetRankColor after the flag changes. The step is
                    // skipped when the object has no billboard.
                    if ((obj as ObjOther).m_BillBorad != null)
                    {
                        Color tempColor = (obj as ObjOther).GetRankColor();
                        (obj as ObjOther).m_BillBorad.SetNameColor(tempColor);
                    }
                }
            }


        }
    }

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
       
		// Read order: 64-bit GUID, then buff id and time span as ints.
		m_MasterGUID = UnFormatInt64();
		m_BuffID = UnFormatInt();
		m_TimeSpan = UnFormatInt();
       
		EndUnFormat();
	}
}
