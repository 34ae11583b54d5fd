/*
 * Groups the trial-instance data: the current and selectable instances, the win/lose display mode,
 * partner revive state, the prepare state with its countdown, a wait list of received drops, and
 * invitations sent by others. FuBenDetail describes one selectable instance with its prize id
 * lists. RecvDropItemInfo records one received drop and its arrival time. LHSLInviteInfo holds an
 * inviter's name, profession, gender, level and map id.
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianData
{
	public FuBenDetail				m_curFB = null;  // 当前的副本
	public TeamWorkMapSpcState 		m_spcState;		// 输赢显示模式
	public int 						m_relivePartnerId;	// 请求复活的佣兵id
	public int						m_reliveTimes;	// 已经复活的次数
	public RelivePartnerType		m_curReliveType;	// 佣兵复活类型
	public LHSLInviteInfo			m_curInviteInfo;	// 当前玩家进行响应的邀请的信息
	public BP_INSTANCE_STATE		m_prepareState = BP_INSTANCE_STATE.INSTANCESTATE_NORMAL;  // 是否正处于准备状态
	public float					m_prepareTime = 30;			// 倒计时开始的时间
	public int 						m_maxReliveTimes = 10;		// 最多的复活次数
	public List<FuBenDetail>		m_fbDetailList = new List<FuBenDetail>();   // 轮回试炼可以选择的副本
	
	public List<RecvDropItemInfo>	DropWaitList = new List<RecvDropItemInfo>();
	public float					dropdealtime = 20.0f;
	
	public int						sendinviteinterval = 5;	// 发送邀请的间隔时间(5秒为单位)
	public List<LHSLInviteInfo>		m_InviteList = new List<LHSLInviteInfo>();  // 别人发来的邀请
}

/// <summary>
/// 轮回试炼副本的类
/// </summary>
public class FuBenDetail
{
	public int						m_fbmapid;
	public int						m_fbid = 1;		// 副本的id
	public string					m_fbcondition = string.Empty;		// 可以进入副本的条件
	public int						m_phystrengthCost = 0;	// 体力消耗
	public TeamWorkMapState			m_fbstate;		// 副本的状态
	public List<int>				m_teamPrize = new List<int>();
	public List<int>				m_personPrize = new List<int>();
}

public class RecvDropItemInfo
{
	public int			index;
	public int			itemid;
	public int			num =  1;
	public float		remaintime;
	/// <summary>
	/// Set from Time.time when the object is created. Copy doesn't reset it, so a reused object
	/// keeps its first receive time.
	/// </summary>
	public float		frecvtime = Time.time;
	
	/// <summary>
	/// The int remaining time becomes a float.
	/// </summary>
	public void Copy(int recvindex, int recvitemid, int recvnum, int recvremaintime) {
		index		= recvindex;
		itemid 		= recvitemid;
		num 		= recvnum;
		remaintime 	= recvremaintime;
	}
}

public class LHSLInviteInfo
{
	public string strInviterName;	// 邀请发起者的名字

	public byte	iPro;			// 邀请发起者的职业

	public byte	iGender;		// 邀请发起者的性别
 
	public int 	iInviterLevel;	// 邀请发起者的等级

	public int	iTeamWorkMapId; // 邀请发起者的副本id

	public LHSLInviteInfo( string name, byte pro, byte gender, int level, int mapId ) {
		strInviterName  = name;
		iPro = pro;
		iGender = gender;
		iInviterLevel = level;
		iTeamWorkMapId = mapId;
	}
}
