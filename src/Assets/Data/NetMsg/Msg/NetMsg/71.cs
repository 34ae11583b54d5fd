/*
 * Moves the player into a new map or instance on the server's order. UnFomatMsg reads the names,
 * ids, a fixed-point position, angle, map and PvP types, relive time, line id, scene size and area
 * type. Execute stops auto-battle, puts the player in the standing action and clears all objects
 * when the line changes. It then looks up the map's display name, hands everything to SetGoToScene
 * and resets the PvP type, the task effects, the guard-war scene type and the power-change
 * calculation. FomatMsg returns null, so this class only receives.
 */
using UnityEngine;
using System;

//<summary>
//进入副本（RecvEnterMapMsg）
//</summary>
public class RecvEnterMapMsg : NetMsg
{
	public RecvEnterMapMsg()
	{
		m_ID = ( short )NetMsgID.RECVENTERMAPMSG_ID;
		m_MsgLen			= 0;
		m_Secret			= 789;
	}
	public override byte[] FomatMsg()
	{
		return null;
	}
	
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvEnterMapMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
		
        // The scene id is normally the map id; for map id 8100 the message's long instance id,
        // cast to int, is used instead.
        int instanceId = mapId;
        if (mapId == 8100)
        {
            instanceId = (int)this.instanceId;
        }
        GuajiManager.Get().ExitGuaji();
        new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
        GameMain.m_sGameMain.m_Me.m_Data.m_IsFirstDispatch = isFirstDispatch;
        // Objects are cleared only when the line id differs; a move within the same line keeps
        // them.
        if (GameMain.m_sGameMain.m_iCurLineId != lineId)
        {
            GameMain.m_sGameMain.m_iCurLineId = lineId;
            ObjManager.Get().Clear();
        }
        // Replaces the name read from the message with the "name" value of the map_name table,
        // keyed by the map id as a string.
        mapChineseName = TableManager.Get().GetTableFrom("map_name").GetIniData(mapId.ToString(), "name");

        GameMain.m_sGameMain.SetGoToScene(instanceId, mapName, mapChineseName, pos, angle, mapType, pvpType, reliveTime,sceneWidth,sceneHeight,areaType,lineId);
		DataRole.SPVPType = pvpType;
		WindowTaskManager.Get().ClearEffectDic();
		GuardWarManager.Get().SetSceneTypeByMap( instanceId );
		AttackPowerChangeManager.Get().m_Data.beginCalculate = false;
		
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		mapChineseName     = NetMsg.UnFormatString();
		mapName     = NetMsg.UnFormatString();
		mapId       = NetMsg.UnFormatInt();
		instanceId   = NetMsg.UnFormatInt64();
		// x and z arrive as ints scaled by 1024, so 51200 becomes 50.0; y is taken as the raw int.
		pos.x       = (float)NetMsg.UnFormatInt()/1024f;
		pos.z       =  (float)NetMsg.UnFormatInt()/1024f;
		pos.y       = NetMsg.UnFormatInt();
		angle       = NetMsg.UnFormatFloat();
		mapType     = NetMsg.UnFormatInt();
		pvpType     = NetMsg.UnFormatInt();
		reliveTime  = NetMsg.UnFormatInt();
		lineId      = NetMsg.UnFormatInt();
		// Integer division truncates: 102400 gives 100 and 1500 gives 1.
		sceneWidth  = NetMsg.UnFormatInt()/1024;
		sceneHeight = NetMsg.UnFormatInt()/1024;
		areaType 	= NetMsg.UnFormatInt();
		isFirstDispatch = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
	
	private string mapChineseName ;
	private string mapName ;
	private int mapId;
	private long instanceId;
	private Vector3 pos;
	private float angle = 0;
	private int mapType;
	private int pvpType;
	private int reliveTime;
	private int lineId;
	private int sceneWidth;
	private int sceneHeight;
	private int areaType;
	/// <summary>
	/// Keeps 1 until UnFomatMsg reads the final byte into it.
	/// </summary>
	private byte isFirstDispatch = 1;
};
