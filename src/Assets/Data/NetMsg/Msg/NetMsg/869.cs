/*
 * Applies a GM position change to another scene object. It reads the target GUID, a sender name, a
 * fixed-point position, a direction and a speed. It then places the object at the ground hit point
 * and resets its path to that single point.
 */
using UnityEngine;
using System;


// sc 接受GM移动坐标
public class RecvGMSPCPosMsg : NetMsg
{
	public RecvGMSPCPosMsg()
	{
		m_ID = ( short )NetMsgID.REC_GMSPCPOS_ID;
		
		m_MsgLen		= 0;
		m_Secret		= 567;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvGMSPCPosMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
		ObjOther obj=ObjManager.Get().GetObjByGUID(m_GUID) as ObjOther;
		// A missing GUID, or an object that is not an ObjOther, is skipped.
		if(obj==null)
			return;
		// The position is snapped with GetHitPoint first, so the position, the only waypoint and
		// m_GPos all get the same value.
		m_Pos=obj.GetHitPoint(m_Pos);
		obj.SetPosition(m_Pos);
		obj.SetDirection(new Vector3(0,m_Dir,0));//移动朝向及目标计算
		// Clearing the list drops the previous path before the new point is added.
		obj.m_WayPointList.Clear();
		obj.m_WayPointList.Add(m_Pos);
		obj.m_GPos = m_Pos;
	}	
	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		m_GUID  = NetMsg.UnFormatInt64();
		string fromname = NetMsg.UnFormatString();
		// Uses the scene size current at parse time, so it must already hold the target scene's
		// size.
		float moveLimit_X = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float moveLimit_Z = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
		// Raw values are scaled by 1024 and then shifted by half the scene size to move the origin
		// to the centre. With a scene x size of 200 and raw 102400: 100 - 100 = 0.
		m_Pos.x = ((float)NetMsg.UnFormatInt()/1024f) - moveLimit_X;
		m_Pos.z = ((float)NetMsg.UnFormatInt()/1024f) - moveLimit_Z;
		m_Pos.y = ((float)NetMsg.UnFormatInt()/1024f);
		m_Dir=((float)NetMsg.UnFormatInt()/1024f);	
		m_Speed = ((float)NetMsg.UnFormatInt()/1024f);
		NetMsg.EndUnFormat();
	}
	
	public long m_GUID;
	public Vector3 m_Pos;
	public float m_Dir;
    private float m_Speed;			//移动速率
};
