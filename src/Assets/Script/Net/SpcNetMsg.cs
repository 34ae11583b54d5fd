/// <summary>
/// Defines the network messages for character actions: gathering, skills, position updates, running
/// and stopping, along with several reply and login messages. Each class derives from NetMsg and
/// pairs FomatMsg, which writes fields in wire order through NetMsg's static Begin/Format/End
/// calls, with UnFomatMsg, which reads them back in the same order. Those static calls share one
/// buffer state, so every Begin must be followed by its fields in order and then the matching End.
/// Execute unpacks the incoming bytes first. It then applies them either to objects looked up by
/// GUID in ObjManager or to UI managers. Movement messages send positions as fixed-point ints
/// scaled by 1024 and shifted by half the scene size, while billing messages send one JSON string
/// keyed by _msg_id.
/// </summary>
public class SPCCaijiMsg : NetMsg
{
    /// <summary>
    /// Sets the message ID and secret for this type, with the length starting at 0. This type only
    /// overrides FomatMsg, so it is built and sent and never executed here.
    /// </summary>
    public SPCCaijiMsg() { m_ID = 84; m_MsgLen = 0; m_Secret = 789; }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        // The 64-bit GUID comes before the 32-bit id, and a reader must use the same order and
        // widths.
        NetMsg.FormatInt64(npcGuid);
        NetMsg.FormatInt(npcID);
        return NetMsg.EndFormat();
    }

    /// <summary>
    /// Returns a fresh instance with default field values, not a copy of this one. The other Clone
    /// overrides below follow the same pattern.
    /// </summary>
    public override NetMsg Clone()
    { return new SPCCaijiMsg(); }

    public long npcGuid;
    public int npcID;
}

public class SPCMagicMsg : NetMsg
{
    #region
    /// <summary>
    /// Maps an object's type to the byte sent as m_TargetType. OTHER and ME both become SPC,
    /// MONSTER becomes NPC and SOLDIERs becomes GENERAL. Any other type also falls back to NPC, so
    /// PET and KIND_INVALID are never produced here.
    /// </summary>
    public static byte GetTargetType(MyObj obj)
    {

        switch (obj.GetObjType())
        {
            case OBJ_TYPE.OBJ_TYPE_OTHER:
            case OBJ_TYPE.OBJ_TYPE_ME:
                    return (byte)ETargetType.SPC;
            case OBJ_TYPE.OBJ_TYPE_MONSTER:
                    return (byte)ETargetType.NPC;
            case OBJ_TYPE.OBJ_TYPE_SOLDIERs:
                    return (byte)ETargetType.GENERAL;
            default:
                    return (byte)ETargetType.NPC;
        }
    }

    /// <summary>
    /// Values are implicit and start at 0 (SPC=0, PET=1, NPC=2, GENERAL=3, KIND_INVALID=4), and
    /// they go on the wire as a single byte.
    /// </summary>
    public enum ETargetType
    {
        SPC,
        PET,
        NPC,
        GENERAL,
        KIND_INVALID
    }
    #endregion
	public  SPCMagicMsg() 
    {
        m_ID = 81; 
        m_MsgLen = 0; 
        m_Secret = 567; 
    }
	/// <summary>
	/// Wire order is caster GUID, skill id, target type byte and target GUID, then the target
	/// position triple, then the caster position triple.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
        NetMsg.FormatInt64(m_MyGUID);
        NetMsg.FormatInt(m_SkillID);
        NetMsg.FormatByte(m_TargetType);
        NetMsg.FormatInt64(m_ObjGUID);
        // The shift keeps coordinates within half the scene size of the origin non-negative before
        // scaling. For a scene 200 wide, x = -37.5 becomes (-37.5 + 100) * 1024 = 64000. The int
        // cast truncates toward zero, so precision is 1/1024 of a unit.
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        // The second value of each triple is shifted by the z half-size, and the third gets no
        // shift, only the 1024 scale. For example, m_ObjZ = 3.25 is sent as 3328.
        NetMsg.FormatInt((int)((m_ObjX + fMoveXOff) * 1024));
        NetMsg.FormatInt((int)((m_ObjY + fMoveZOff) * 1024));
        NetMsg.FormatInt((int)(m_ObjZ * 1024));
        NetMsg.FormatInt((int)((m_MyX + fMoveXOff) * 1024));
        NetMsg.FormatInt((int)((m_MyY + fMoveZOff) * 1024));
        NetMsg.FormatInt((int)(m_MyZ * 1024));
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{ return new SPCMagicMsg(); }

    /// <summary>
    /// Both caster and target are looked up by GUID and cast to ObjMonster. If either is missing or
    /// is not that type, the message is dropped without effect.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
		UnFomatMsg(Data,Index,Cnt);
        ObjMonster obj = ObjManager.Get().GetObjByGUID(m_MyGUID) as ObjMonster;
        if(obj == null)
            return;

        ObjMonster target = ObjManager.Get().GetObjByGUID(m_ObjGUID) as ObjMonster;
        if(target == null)
            return;
        // Only a caster that is not the local player gets its m_Target overwritten; the local
        // player's current target is left as it is.
        if(obj.GetObjType() != OBJ_TYPE.OBJ_TYPE_ME)
            obj.m_Target = target;
        // The current skill id is recorded before UseSkill runs, so it is already set during that
        // call.
        obj.m_CurSkillID = m_SkillID;
        SkillManager.Get().UseSkill(obj,target,m_SkillID);
    }

    /// <summary>
    /// Reads fields in the same order FomatMsg writes them, up to and including the target
    /// position.
    /// </summary>
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		UnFormatHead(); 

        m_MyGUID = NetMsg.UnFormatInt64();
        m_SkillID = NetMsg.UnFormatInt();
        m_TargetType = NetMsg.UnFormatByte();
        m_ObjGUID = NetMsg.UnFormatInt64();
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        // This reverses the encoding. For a 200-wide scene, 64000 / 1024 - 100 = -37.5. The float
        // cast before dividing keeps the fraction instead of doing integer division.
        m_ObjX = (float)NetMsg.UnFormatInt() / 1024 - fMoveXOff;
        m_ObjY = (float)NetMsg.UnFormatInt() / 1024 - fMoveZOff;
        m_ObjZ = (float)NetMsg.UnFormatInt() / 1024;
		NetMsg.EndUnFormat();
	}
    
    /// <summary>
    /// GUIDs are the keys used with ObjManager.GetObjByGUID. The float positions below are world
    /// values, converted to fixed point only while formatting or unformatting.
    /// </summary>
    public long m_MyGUID;
    public int m_SkillID;
    public byte m_TargetType;
    public long m_ObjGUID;
    /// <summary>
    /// The Y fields carry the axis shifted by the scene z half-size, and the Z fields carry the
    /// unshifted axis.
    /// </summary>
    public float m_ObjX;
    public float m_ObjY;
    public float m_ObjZ;
    public float m_MyX;
    public float m_MyY;
    public float m_MyZ;

}

public class SPCPosMsg : NetMsg
{
    public SPCPosMsg() { m_ID = 75; m_MsgLen = 0; m_Secret = 567; }
    /// <summary>
    /// Writes the GUID first, then looks the object up. If it is not an ObjOther, the method
    /// returns null, so callers must handle a null buffer. Otherwise m_Pos is first passed through
    /// the object's GetHitPoint, then written after the object's name.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt64(m_GUID);

        ObjOther other = ObjManager.Get().GetObjByGUID(m_GUID) as ObjOther;
        if (other == null)
        {
            return null;
        }
        m_Pos = other.GetHitPoint(m_Pos);

        NetMsg.FormatString(other.GetName());
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        // Order is x, then z, then height y last. Only the two ground axes get the half-scene
        // shift.
        NetMsg.FormatInt((int)((m_Pos.x + fMoveXOff) * 1024));
        NetMsg.FormatInt((int)((m_Pos.z + fMoveZOff) * 1024));
        NetMsg.FormatInt((int)(m_Pos.y * 1024));
        NetMsg.FormatInt((int)(m_Dir ));
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    { return new SPCPosMsg(); }

    /// <summary>
    /// Applies a position report to another character. Reports about the local player object are
    /// ignored.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        ObjOther other = ObjManager.Get().GetObjByGUID(m_GUID) as ObjOther;
        if (other == null)
        {
            return;
        }

        if (other.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            return;
        }
        // The received point is passed through GetHitPoint before it is stored, the same
        // adjustment used when sending.
        m_Pos = other.GetHitPoint(m_Pos);

        // Appends rather than replaces, so successive position reports queue up as waypoints.
        // m_GPos always holds the latest reported point.
        other.m_WayPointList.Add(m_Pos);
        other.m_GPos = m_Pos;
        // Movement starts only for a living object whose m_bSendMove is false. Pending action
        // commands are cleared first, then a ObjActionCommond_PaoBu is constructed for the object;
        // the instance is not stored here.
        if (!other.IsDead())
        {
            if (other.m_bSendMove == false)
            {
                other.m_ActionCommondList.Clear();
                new ObjActionCommond_PaoBu(other);
            }
        }
    }
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		UnFormatHead(); 
		
		m_GUID = NetMsg.UnFormatInt64();
		// The name is read and discarded, but it must still be consumed so the following ints are
		// read from the right offsets.
		NetMsg.UnFormatString();
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        m_Pos.x = (float)NetMsg.UnFormatInt() / 1024 - fMoveXOff;
        m_Pos.z = (float)NetMsg.UnFormatInt() / 1024 - fMoveZOff;
        m_Pos.y = (float)NetMsg.UnFormatInt() / 1024;
        // Direction is decoded with the same 1024 scale and no shift.
        m_Dir = (float)NetMsg.UnFormatInt() / 1024;

        
		NetMsg.EndUnFormat();
	}

    public long m_GUID; 
    public UnityEngine.Vector3 m_Pos;
    public float m_Dir;
}

public class SPCRunMsg : NetMsg
{
    public SPCRunMsg() { m_ID = 78; m_MsgLen = 0; m_Secret = 567; }
	/// <summary>
	/// Same layout as the position message up to the height, followed by speed and reach distance
	/// as fixed-point ints. Returns null when the GUID does not resolve to an ObjOther.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
        NetMsg.FormatInt64(m_GUID);

        ObjOther other = ObjManager.Get().GetObjByGUID(m_GUID) as ObjOther;
        if (other == null)
        {
            return null;
        }

        m_Pos = other.GetHitPoint(m_Pos);

        NetMsg.FormatString(other.GetName());
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
		NetMsg.FormatInt((int)((m_Pos.x + fMoveXOff)*1024));
        NetMsg.FormatInt((int)((m_Pos.z + fMoveZOff)*1024));
        NetMsg.FormatInt((int)(m_Pos.y*1024));

        // Speed is taken from the object's current m_CurSpeedMag, not from m_Speed. A speed of 6.5
        // is sent as 6656.
        NetMsg.FormatInt((int)(other.m_CurSpeedMag*1024));
        NetMsg.FormatInt((int)(m_Dist*1024));

        return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{ return new SPCRunMsg(); }

    /// <summary>
    /// For the local player, only the speed is applied and the path is left alone. For other
    /// characters, the path is replaced by the single received point.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data,Index,Cnt);

        ObjOther other = ObjManager.Get().GetObjByGUID(m_GUID) as ObjOther;
        if(other == null)
        {
            return;
        }

        if(other.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            other.m_CurSpeedMag = m_Speed;
            return;
        }

        m_Pos = other.GetHitPoint(m_Pos);
        // Clearing before adding means a run message discards any queued waypoints, unlike the
        // position message, which appends.
        other.m_WayPointList.Clear();
        other.m_WayPointList.Add(m_Pos);
        // Sets how close the object must get to its waypoint for it to count as reached, decoded
        // from the m_Dist field.
        other.m_ReachTargetDist = m_Dist;
        other.m_CurSpeedMag = m_Speed;
        if (!other.IsDead())
        {
            if (other.m_bSendMove == false)
            {
                other.m_ActionCommondList.Clear();
                new ObjActionCommond_PaoBu(other);
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        // Unlike the position and stop messages, the name is kept in m_Name here.
        m_Name = NetMsg.UnFormatString();
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        m_Pos.x = (float)NetMsg.UnFormatInt() / 1024 - fMoveXOff;
        m_Pos.z = (float)NetMsg.UnFormatInt() / 1024 - fMoveZOff;
        m_Pos.y = (float)NetMsg.UnFormatInt() / 1024;

        // Speed and distance are the last two ints and are scaled by 1024 without any shift.
        m_Speed = (float)NetMsg.UnFormatInt() / 1024;
        m_Dist = (float)NetMsg.UnFormatInt() / 1024;

        NetMsg.EndUnFormat();
    }
    public long m_GUID;
    public string m_Name;
    public UnityEngine.Vector3 m_Pos;
    public float m_Speed;
    public float m_Dist;
}

public class SPCStopMsg : NetMsg
{
    public SPCStopMsg() { m_ID = 903; m_MsgLen = 0; m_Secret = 567; }
    /// <summary>
    /// Same layout as the position message: GUID, name, shifted x and z, height, then direction.
    /// Returns null when the GUID does not resolve to an ObjOther.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt64(m_GUID);

        ObjOther other = ObjManager.Get().GetObjByGUID(m_GUID) as ObjOther;
        if (other == null)
        {
            return null;
        }
        m_Pos = other.GetHitPoint(m_Pos);

        NetMsg.FormatString(other.GetName());
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        NetMsg.FormatInt((int)((m_Pos.x + fMoveXOff)*1024));
        NetMsg.FormatInt((int)((m_Pos.z + fMoveZOff)*1024));
        NetMsg.FormatInt((int)(m_Pos.y*1024));

        NetMsg.FormatInt((int)(m_Dir));
        return NetMsg.EndFormat();
    }

	public  override NetMsg Clone()
	{ return new SPCStopMsg(); }

	/// <summary>
	/// Reconciles a stop report with the character's current path. Reports about the local player
	/// are ignored.
	/// </summary>
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data,Index,Cnt);

        ObjOther other = ObjManager.Get().GetObjByGUID(m_GUID) as ObjOther;
        if (other == null)
        {
            return;
        }

        if (other.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            return;
        }
        m_Pos = other.GetHitPoint(m_Pos);

        // With no queued waypoints, none of the snapping below runs, and only m_GPos is updated.
        if (other.m_WayPointList.Count > 0)
        {
            // Both vectors start at the current position, one pointing to the next waypoint and
            // one to the stop point. Zeroing y compares directions on the ground plane only, so
            // height differences do not affect the angle.
            UnityEngine.Vector3 vWay = (UnityEngine.Vector3)(other.m_WayPointList[0]) - other.GetPosition();
            UnityEngine.Vector3 vStop = (m_Pos - other.GetPosition());
            vWay.y = 0;
            vStop.y = 0;
            // An angle over 90 degrees means the stop point lies behind the current heading, so
            // the object is placed there at once. For example, heading (1,0,0) with the stop point
            // at (-2,0,1) gives about 153 degrees, which snaps. Otherwise the path becomes just
            // the stop point, so the object walks on to it.
            if (UnityEngine.Vector3.Angle(vWay, vStop) > 90)
            {
                other.m_WayPointList.Clear();
                other.SetPosition(m_Pos);
                // m_Dir is passed as the y component of the direction vector.
                other.SetDirection(new UnityEngine.Vector3(0, m_Dir, 0));
            }
            else
            {
                other.m_WayPointList.Clear();
                other.m_WayPointList.Add(m_Pos);
            }
        }

        // This runs for every non-local ObjOther that reaches this point, whether or not it had
        // waypoints.
        other.m_GPos = m_Pos;
	}
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		UnFormatHead(); 
		
		m_GUID = NetMsg.UnFormatInt64();
		NetMsg.UnFormatString();
        float fMoveXOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float fMoveZOff = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        m_Pos.x = (float)NetMsg.UnFormatInt() / 1024 - fMoveXOff;
        m_Pos.z = (float)NetMsg.UnFormatInt() / 1024 - fMoveZOff;
        m_Pos.y = (float)NetMsg.UnFormatInt() / 1024;
        m_Dir = (float)NetMsg.UnFormatInt() / 1024;
		NetMsg.EndUnFormat();
	}

    public long m_GUID; 
    public UnityEngine.Vector3 m_Pos;
    public  float m_Dir;
}

public class SeNM_LOGIN_SERVER_ERR_BILLING : NetMsg
{
    /// <summary>
    /// Billing messages are identified by the string _msg_id instead of m_ID and m_Secret.
    /// Concatenating with "" turns 244 into the decimal string "244".
    /// </summary>
    public SeNM_LOGIN_SERVER_ERR_BILLING()
    {
        m_MsgLen = 0;
        _msg_id = 244 + "";
    }

    public override NetMsg Clone()
    { return new SeNM_LOGIN_SERVER_ERR_BILLING(); }

    /// <summary>
    /// No FormatHead here. The body is a single string holding JSON built from AddValueToJson
    /// fragments and wrapped by JsonForIOS.GetJsonData.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        string strData = string.Empty;

        strData += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        
        strData = JsonForIOS.GetJsonData(strData);

        NetMsg.FormatString(strData);

        
        return NetMsg.EndFormat();
    }

}
public class SeReAddBatiBuff : NetMsg
{
    public SeReAddBatiBuff() { m_ID = 1042; m_MsgLen = 0; m_Secret = 123; }
    /// <summary>
    /// Result codes compared against the received byte: 0 is success, 1 is not enough currency and
    /// 2 is any other error.
    /// </summary>
    enum AddBatiBuffRes
    {
        ADDBUFFRES_SUCCESS,             //成功
        ADDBUFFRES_NOENOUGHMONEY,       //元宝不足
        ADDBUFFRES_OTHERERROR,
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(m_iErrorId);
        return NetMsg.EndFormat();
    }
    private byte m_iErrorId;
   
    public override NetMsg Clone()
    { return new SeReAddBatiBuff(); }
    /// <summary>
    /// Success shows nothing. A shortage shows the currency-shortage prompt, and other errors show
    /// a flow-text entry. Bytes above 2 match no case and are ignored.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        
        switch (m_iErrorId)
        {
            case (byte)AddBatiBuffRes.ADDBUFFRES_SUCCESS:
                {
                   
                }
                break;
            case (byte)AddBatiBuffRes.ADDBUFFRES_NOENOUGHMONEY:
                {
                    ScreenFlowWordMgr.Get().YuanBaoBuZu();
                }
                break;
            case (byte)AddBatiBuffRes.ADDBUFFRES_OTHERERROR:
                {
                    ScreenFlowWordMgr.Get().Add(34011);
                }
                break;
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_iErrorId = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
public class SeReDanGuardBuffMsg : NetMsg
{
    public SeReDanGuardBuffMsg() { m_ID = 1127; m_MsgLen = 0; m_Secret = 123; }
    public byte iErrorId;
    /// <summary>
    /// Implicit values 0 to 2, matched by casting the received byte to this enum.
    /// </summary>
    enum DANHOUSE_DOUBLEAWARD_RESULT
    {
        DOUBLEAWARD_SUCCEED,
        DOUBLEAWARD_NOTENOUGH_MALLMONEY,
        DOUBLEAWARD_READYEXIST,
    }

    public override NetMsg Clone()
    { return new SeReDanGuardBuffMsg(); }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // A byte with no matching enum value falls through every case, so nothing happens.
        switch ((DANHOUSE_DOUBLEAWARD_RESULT)iErrorId)
        {
            case DANHOUSE_DOUBLEAWARD_RESULT.DOUBLEAWARD_SUCCEED:
                // Only success refreshes the double-award UI.
                DanGuardCoverManager.Get().UpdateDoubleBuffUI();
                break;
            case DANHOUSE_DOUBLEAWARD_RESULT.DOUBLEAWARD_NOTENOUGH_MALLMONEY:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case DANHOUSE_DOUBLEAWARD_RESULT.DOUBLEAWARD_READYEXIST:
                ScreenFlowWordMgr.Get().Add(10560);
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        iErrorId = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        FormatHead();

        NetMsg.FormatByte(iErrorId);

        return NetMsg.EndFormat();
    }
}
public class SeReDanGuardChallengeMsg : NetMsg
{
    public SeReDanGuardChallengeMsg() { m_ID = 938; m_MsgLen = 0; m_Secret = 123; }
    public byte iErrorId;
    public override NetMsg Clone()
    { return new SeReDanGuardChallengeMsg(); }

    /// <summary>
    /// Only result 1 shows a message. Every other value, including 0, is handled silently.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        if (1 == iErrorId)
        {
            ScreenFlowWordMgr.Get().Add(10179);
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        iErrorId = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        FormatHead();

        NetMsg.FormatByte(iErrorId);

        return NetMsg.EndFormat();
    }
}
public class SeReDanGuardFinishSweepMsg : NetMsg
{
    public SeReDanGuardFinishSweepMsg() { m_ID = 1130; m_MsgLen = 0; m_Secret = 123; }
    public byte iErrorId;

    /// <summary>
    /// Values 0 to 2 are matched against the received byte after a cast.
    /// </summary>
    enum SWEEP_FINISH
    {
        SWEEP_FINISH_SUCCEED,
        SWEEP_FINISH_NOTENOUGH_MALLMONEY,
        SWEEP_FINISH_NOTINSWEEP,
    }
    public override NetMsg Clone()
    { return new SeReDanGuardFinishSweepMsg(); }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Each known result shows its own flow-text entry, except a shortage, which uses the
        // currency-shortage prompt. Unknown values do nothing.
        switch ((SWEEP_FINISH)iErrorId)
        {
            case SWEEP_FINISH.SWEEP_FINISH_SUCCEED:
                ScreenFlowWordMgr.Get().Add(10562);
                break;
            case SWEEP_FINISH.SWEEP_FINISH_NOTENOUGH_MALLMONEY:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case SWEEP_FINISH.SWEEP_FINISH_NOTINSWEEP:
                ScreenFlowWordMgr.Get().Add(10561);
                break;
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        iErrorId = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(iErrorId);

        return NetMsg.EndFormat();
    }
}
public class SeReDanGuardSweepAwardMsg : NetMsg
{
    public SeReDanGuardSweepAwardMsg() { m_ID = 1131; m_MsgLen = 0; m_Secret = 123; }
    public byte iErrorId;
    public override NetMsg Clone()
    { return new SeReDanGuardSweepAwardMsg(); }

    /// <summary>
    /// Result 0 shows a message and refreshes the cover view, and 1 and 2 each show a different
    /// message. Any other value is ignored.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (0 == iErrorId)
        {
            ScreenFlowWordMgr.Get().Add(10050);

            DanGuardCoverManager.Get().UpdateCover4();
        }
        else if (1 == iErrorId)
        {
            ScreenFlowWordMgr.Get().Add(10564);
        }
        else if (2 == iErrorId)
        {
            ScreenFlowWordMgr.Get().Add(10563);
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        iErrorId = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        FormatHead();

        NetMsg.FormatByte(iErrorId);

        return NetMsg.EndFormat();
    }
}
public class SeReDanGuardSweepMsg : NetMsg
{
    public SeReDanGuardSweepMsg() { m_ID = 1128; m_MsgLen = 0; m_Secret = 123; }
    public byte iErrorId;

    /// <summary>
    /// Five outcomes numbered 0 to 4 by declaration order. Reordering them would change how
    /// received bytes are read.
    /// </summary>
    enum DANHOUSESWEEP_RESULT
    {
        DANHOUSESWEEP_SUCCEED,
        DANHOUSESWEEP_NOTENOUGH,
        DANHOUSESWEEP_NOTSWEEP,
        DANHOUSESWEEP_SWEEP,
        DANHOUSESWEEP_OTHER,
    }

    public override NetMsg Clone()
    { return new SeReDanGuardSweepMsg(); }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Every defined outcome maps to one flow-text entry, and values of 5 or more match
        // nothing.
        switch ((DANHOUSESWEEP_RESULT)iErrorId)
        {
            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_SUCCEED:
                ScreenFlowWordMgr.Get().Add(10555);
                break;
            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_NOTENOUGH:
                {
                    ScreenFlowWordMgr.Get().Add(10179);
                    
                }
                break;
            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_NOTSWEEP:
                ScreenFlowWordMgr.Get().Add(12565);
                break;
            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_SWEEP:
                ScreenFlowWordMgr.Get().Add(10554);
                break;
            case DANHOUSESWEEP_RESULT.DANHOUSESWEEP_OTHER:
                ScreenFlowWordMgr.Get().Add(10142);
                break;
        }
       
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        iErrorId = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(iErrorId);

        return NetMsg.EndFormat();
    }
}
public class SeReLHSLBeginFightMsg : NetMsg
{
    public SeReLHSLBeginFightMsg() { m_ID = 1066; m_MsgLen = 0; m_Secret = 123; }
    /// <summary>
    /// Holds a TeamWorkMapSpcState value as a byte, both when sending and when receiving.
    /// </summary>
    private byte para;

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(para);

        return NetMsg.EndFormat();
    }

    public  override NetMsg Clone()
    { return new SeReLHSLBeginFightMsg(); }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The cast to TeamWorkMapSpcState is unchecked, so a byte with no named value is still
        // passed on.
        LunHuiShiLianPrepareManager.Get().UpdateSpcState((TeamWorkMapSpcState)(para));
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        para = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
public class SeReLHSLInviteInfoMsg : NetMsg
{
    public SeReLHSLInviteInfoMsg() { m_ID = 1136; m_MsgLen = 0; m_Secret = 123; }
    private string strInviterName;
    private byte iPro;
    private byte iGender;
    private int iInviterLevel;
    private int iTeamWorkMapId;

    /// <summary>
    /// Sends a constant byte 1 after the head. The invite fields are only filled by UnFomatMsg and
    /// are never written out.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(1);
        return NetMsg.EndFormat();
    }

	public override NetMsg Clone()
	{ return new SeReLHSLInviteInfoMsg(); }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Packs the decoded fields into an LHSLInviteInfo and hands it to the invite manager, in
        // constructor order: name, profession byte, gender byte, level, map id.
        LHSLInviteInfo info = new LHSLInviteInfo(strInviterName,iPro,iGender,iInviterLevel,iTeamWorkMapId);

        LunHuiShiLianInviteManager.Get().NewInviteInfo(info);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        
        // Read order is a string, two bytes, then two ints, and it must match the sender exactly.
        strInviterName = NetMsg.UnFormatString();
        iPro = NetMsg.UnFormatByte();
        iGender = NetMsg.UnFormatByte();
        iInviterLevel = NetMsg.UnFormatInt();
        iTeamWorkMapId = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();

    }
}
public class SeReNM_BL_LOGIN_WITHOUT_ACCOUNT : NetMsg
{
    /// <summary>
    /// Static, so the account value from the last successful reply is shared across all instances
    /// and stays after this message is gone.
    /// </summary>
    public static string account_original = null;
    public SeReNM_BL_LOGIN_WITHOUT_ACCOUNT()
    {
        m_MsgLen = 0;
        // Both ids are stored as decimal strings; client_type becomes "0" and replaces the field
        // initializer with the same value.
        _msg_id = 300 + "";
        client_type = 0 + "";
    }

    private  string token;
    public  string code;
    public  string client_type = "0";
    public  string version = "0";

    public override NetMsg Clone()
    { return new SeReNM_BL_LOGIN_WITHOUT_ACCOUNT(); }

    /// <summary>
    /// Drops the connection before the reply is parsed, so any SDK login started during parsing
    /// begins with no open connection.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        Net.Get().DisConect();

        UnFomatMsg(Data, Index, Cnt);
    }
	
	/// <summary>
	/// The whole payload is treated as one JSON string without a BeginUnFormat call. code is
	/// compared as text, so only the exact string "0" counts as success.
	/// </summary>
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		string strMsg = NetHelp.ByteArrayToString(Data, Index, Cnt);
		code = JsonForIOS.GetValue(strMsg,"code");
        UnityEngine.Debug.Log("RecvNM_BL_LOGIN_WITHOUT_ACCOUNT code " + code);
        if (code == "0")
        {
            // On success, the account value is used as both account and password. One login type
            // also stores the access token, and the other also stores the nickname as the role
            // name.
            if (LoginData.m_LoginType == Login_Type.a_s360_)
            {
                account_original = JsonForIOS.GetValue(strMsg, "account_original");
                token = JsonForIOS.GetValue(strMsg, "access_token");
                LoginManager.Get().loginData.account = account_original;
                LoginManager.Get().loginData.password = account_original;

            }
            else if (LoginData.m_LoginType == Login_Type.a_s__uc)
            {
                account_original = JsonForIOS.GetValue(strMsg, "account_original");
                LoginManager.Get().loginData.account = account_original;
                LoginManager.Get().loginData.password = account_original;
                LoginManager.Get().loginData.uc_roleName = JsonForIOS.GetValue(strMsg, "nick_name");
 
            }
        }
        else
        {

            // On failure, the matching SDK login is called again for the two known login types.
            // Any other login type takes no action.
            if (LoginData.m_LoginType == Login_Type.a_s__uc)
            {
                UCGameSdk.login(false, string.Empty);
            }
            else if (LoginData.m_LoginType == Login_Type.a_s360_)
            {
                QHSDK.login(true, false);
            }
        }
        
		NetMsg.EndUnFormat();
	}

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        string strData = string.Empty;

        strData += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        // The code field comes from the stored code for one login type and from the SDK session id
        // for the other. Other types send no code at all.
        if (LoginData.m_LoginType == Login_Type.a_s360_)
        {
            strData += SeReNM_CONNECT_BILLING.AddValueToJson("code", code, false);
        }
        else if (LoginData.m_LoginType == Login_Type.a_s__uc)
        {
            strData += SeReNM_CONNECT_BILLING.AddValueToJson("code", UCGameSdk.getSid(), false);
        }
        // Enum.Format with "d" writes the login type as its numeric value, so an enum value of 2
        // is sent as "2".
        strData += SeReNM_CONNECT_BILLING.AddValueToJson("login_type", System.Enum.Format(typeof(Login_Type), LoginData.m_LoginType,"d").ToString(), false);
        
        strData = JsonForIOS.GetJsonData(strData);

        UnityEngine.Debug.Log("Send billing msg " + _msg_id);

        NetMsg.FormatString(strData);

        return NetMsg.EndFormat();
    }
}
public class SeReNM_BL_SERVER_ID : NetMsg
{
    /// <summary>
    /// Static, so the last server id received is kept for later readers after the message instance
    /// is gone.
    /// </summary>
    public static string lastserverid = string.Empty;
    public SeReNM_BL_SERVER_ID()
    {
        m_MsgLen = 0;

        _msg_id = 245 + "";
    }

    public  string account = string.Empty;
    public override NetMsg Clone()
    { return new SeReNM_BL_SERVER_ID(); }

    /// <summary>
    /// Sends _msg_id and account as JSON in a single string, with no binary head.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();

        string strData = string.Empty;

        strData += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id", _msg_id, false);
        strData += SeReNM_CONNECT_BILLING.AddValueToJson("account", account, false);
        strData = JsonForIOS.GetJsonData(strData);
        NetMsg.FormatString(strData);

        UnityEngine.Debug.Log(strData);

        return NetMsg.EndFormat();
    }
    /// <summary>
    /// Parses the raw payload here because UnFomatMsg is empty. The connection is dropped before
    /// the cur_sid value is copied into lastserverid.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    { 
        Net.Get().DisConect();
        string strMsg = NetHelp.ByteArrayToString(Data, Index, Cnt);

        UnityEngine.Debug.Log("recv server id : " + strMsg);
        lastserverid =  JsonForIOS.GetValue(strMsg, "cur_sid");
		NetMsg.EndUnFormat();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {

    }
}
