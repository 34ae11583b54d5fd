/*
 * Defines network messages derived from NetMsg; each constructor fixes the message id, length and
 * m_Secret. For sending, FomatMsg opens the static formatter, writes the header and then the
 * fields in a fixed order, and EndFormat returns the bytes. For receiving, Execute calls
 * UnFomatMsg to read the header and fields in that same order and then passes the values to a
 * manager. The field order must match on both ends, and Clone returns a fresh blank instance
 * without copying any fields.
 */
using UnityEngine;
using System;

/*消息ID：18 请求进图   Start
类型	字段	备注
Uint64	用户ID	角色ID*
字符串	用户账号	固定长度：64字节不够补‘\0’
字符串	角色名称	固定长度：64字节不够补‘\0’
Int32	地图ID	进入的地图ID
Byte	用户OS类型	默认：0    android：1   ios：2
Int32	游戏服ID	0
Char	地图加载状态	默认 0 		1：切地图后告诉服务器
 */
public class ApplyForEnterMap : NetMsg
{
    public long roleid;
    public string account = String.Empty;
    public string rolename = String.Empty;

	public int		m_iMapId;		// 地图ID
    public byte m_i1UserOSType;
    public int gid;

    public byte m_LoadSceneState;       // Loading State

    public ApplyForEnterMap()
    {
        m_ID = 18;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    /// <summary>
    /// Fields are written in the order of the table above, from role id through to the load-state
    /// byte.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(roleid);
        NetMsg.FormatString(account);
        NetMsg.FormatString(rolename);
        NetMsg.FormatInt(this.m_iMapId);
        NetMsg.FormatByte(this.m_i1UserOSType);
        NetMsg.FormatInt(this.gid);
        NetMsg.FormatByte(this.m_LoadSceneState);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new ApplyForEnterMap();
    }
}
//End

/*	
 P 道具操作	c_id:108      
类型	字段	备注
Int32	物品当前背包	
Int32	物品当前位置	
Int32	物品目的背包	
Int32	物品目的位置	
Int32	物品分割数量	0完全交换/移动位置
 */
public class BagItemMsg : NetMsg
{
    /// <summary>
    /// This class sets only its id, length and secret in the constructor and overrides none of the
    /// format, parse or execute methods. Its static fields are shared by every instance.
    /// </summary>
    public byte[] sendBuff = new byte[256];
    public static GameObject bagForMSG;//人物背包
    public static GameObject cangkuForMSG;//仓库
    public static GameObject intensifyForMSG;//强化器
    public static GameObject bagualuForMsg;//八卦炉
    public static GameObject xuyuanchiForMsg;//许愿池
    public static GameObject bosstwoerForMsg;//翻牌2洞
    public static GameObject personForMsg;//自己的信息
    public static System.Collections.ArrayList equListForPer = new System.Collections.ArrayList();//穿上物品集合
    public static System.Collections.ArrayList itemListForBag = new System.Collections.ArrayList();//包裹物品全集
    public static System.Collections.ArrayList s_ALPlayerEqu = new System.Collections.ArrayList();
    private Item item_temp;
    public bool isDone = false;
    public PlayerEquMSG m_PEMForMsg;
    public short oldLocation;
    public short newLocation;
    public short splitNumber;
    public long itemID;//道具ID
    public long jew1ID;//钻石1ID
    public long jew2ID;//钻石2ID
    public long jew3ID;//钻石3ID
    public int id;
    public long myplayerID;
    public int x;
    public int y;
    public int itemCount;
    public long itemClassId;
    public short itemBagType;
    public short newBagType;
    public short payType;
    private int sendBuffIndex;
    private byte[] tempArray;
    private byte[] real_sendBuff;
    public byte byte1;
    public byte byte2;
    public byte byte3;
    private itemMsgFromNet temp_imfn;

    public string str;

    public static NetMsgType s_MSGType;
    public static TmNetSpcState PlayerState;

    public BagItemMsg()
	{
        m_ID = -1;
        m_MsgLen = 256;
        m_Secret = 15;
	}
}

/// <summary>
/// Carries two flag bytes in both directions; the write and read order is loginNotice then
/// buyVipGift.
/// </summary>
public class BubbleMsg : NetMsg
{
    public byte loginNotice;
    public byte buyVipGift;

    public BubbleMsg()
    {
        m_ID = 1036;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(this.loginNotice);
        NetMsg.FormatByte(this.buyVipGift);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new BubbleMsg();
    }

    /// <summary>
    /// Parses first, so BubbleManager receives the freshly read flags.
    /// </summary>
    public override void Execute(Byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        BubbleManager.Get().m_Data.SetData(this.loginNotice,this.buyVipGift);
    }
    public override void UnFomatMsg(Byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        this.loginNotice = NetMsg.UnFormatByte();
        this.buyVipGift = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
//P 聊天	c_id:33
//类型	字段	备注
//Uint64	发送者ID	0，如果发送者为系统
//Uint16	聊天频道	聊天频道字段，具体值参考表xxx//CHANNEL_FIRST  5世界  CHANNEL_COUNTRY　＝　１国家
//Uint16	聊天屏蔽词标示	默认0，如果是1表示聊天需要被屏蔽
//Uint16	滥用标示	默认0，如果是1表示聊天文字滥用
//Uint64	接收者ID	0,
//字符串	发送者名称	固定900字节
//字符串	接收者名称	同上
//字符串	聊天内容	同上
public class ChatMsg : NetMsg
{
    public long sendid;			//发送者ID    
    public short channel;			//聊天频道
    public short parse;			//聊天屏蔽词标示
    public short checkabuse;		//滥用标示
    public long recvid;			//接收者ID
    public string fromuser = String.Empty;		//发送者名称
    public string touser = String.Empty;		//接收者名称
    public string context = String.Empty;		//聊天内容

    public ChatMsg()
    {
        m_ID = 33;
        m_MsgLen = 0;
        m_Secret = 357;
    }
    void Start()
    {
        this.sendid = GameMain.m_sGameMain.m_Me.GetGUID();
    }
    /// <summary>
    /// The outgoing layout is the sender id, the channel and the three strings only; parse,
    /// checkabuse and recvid are read on receipt but are not written.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(this.sendid);
        NetMsg.FormatShort(this.channel);
        NetMsg.FormatString(this.fromuser);
        NetMsg.FormatString(this.touser);
        NetMsg.FormatString(this.context);

        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new ChatMsg();
    }

    public override void Execute(Byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The received channel is overwritten with 5 before display, so UpdateView always receives
        // channel 5.
        channel = 5;
        ChatManager.Get().UpdateView(sendid, recvid, channel, fromuser, touser, context);

    }

    /// <summary>
    /// The read order follows the table above: the ids, the three shorts, the receiver id, and then
    /// the three strings.
    /// </summary>
    public override void UnFomatMsg(Byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        this.sendid = NetMsg.UnFormatInt64();
        this.channel = NetMsg.UnFormatShort();
        this.parse = NetMsg.UnFormatShort();
        this.checkabuse = NetMsg.UnFormatShort();
        this.recvid = NetMsg.UnFormatInt64();
        this.fromuser = NetMsg.UnFormatString();
        this.touser = NetMsg.UnFormatString();
        this.context = NetMsg.UnFormatString();

        NetMsg.EndUnFormat();

    }
}
