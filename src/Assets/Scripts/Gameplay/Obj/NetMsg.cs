/*
 * Defines the client's network messages, each a NetMsg subclass whose constructor sets its message
 * ID, a zero m_MsgLen and an m_Secret value. Outgoing data is built in FomatMsg: it writes the
 * header, then the fields, between the static BeginFormat and EndFormat calls. Incoming data is
 * read in UnFomatMsg between BeginUnFormat and EndUnFormat, in the exact order the server wrote
 * it. Execute decodes the payload first and then applies it to shared singletons such as
 * FriendManager, FaBaoManager, ObjManager and RechargeManager, or to the local player's data.
 * Because the static format calls share one cursor, every read or write must stay in wire order,
 * or the fields that follow come out misaligned.
 */
using System;
using UnityEngine;

/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class ChatWindowMsg : NetMsg
{
    public string rolename = string.Empty;
    public string context = string.Empty;

    /// <summary>
    /// Both directions carry the header followed by two strings, rolename then context, so FomatMsg
    /// and UnFomatMsg must keep that order.
    /// </summary>
    public ChatWindowMsg()
    {
        m_ID = 111;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();       
        NetMsg.FormatString(rolename);
        NetMsg.FormatString(context);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        // Clone returns a blank instance of the same type; no field values are copied from this
        // one.
        return new ChatWindowMsg();
    }
    public override void Execute(byte[] Data,int Index,int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // When FriendManager has no frdBroad, the decoded message is passed whole to MsgOpenPanel.
        // Otherwise ContinueMsg applies it straight away, so the two paths differ only in when and
        // by whom ContinueMsg's work is reached.
        if (FriendManager.Get().frdBroad == null)
        {
            FriendManager.Get().MsgOpenPanel(this);
        }
        else
        {
            ContinueMsg();
        }
       
       
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        rolename = NetMsg.UnFormatString();
        context = NetMsg.UnFormatString();      
        NetMsg.EndUnFormat();
    }
    public override void ContinueMsg()
    {
        // Forwards the decoded sender name and text with a fixed first argument of 1.
        FriendManager.Get().RecvChatWindowMsg(1, rolename, context);
    }
    
}

/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class CreateRoleMsg : NetMsg
{
    public short sex;
    public short prof;
    public short m_Model;
    public string rolename = string.Empty;

    public CreateRoleMsg()
    {
        m_ID = 7;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    /// <summary>
    /// The wire order is rolename first, then the three shorts sex, prof and m_Model. That order
    /// differs from the order the fields are declared in, and the server reads the bytes in this
    /// written order.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatString(rolename);
        NetMsg.FormatShort(sex);
        NetMsg.FormatShort(prof);
        NetMsg.FormatShort(m_Model);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new CreateRoleMsg();
    }
}


/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

public class CultiBeginMsg : NetMsg
{
    byte errorID = 0;           //0成功，1轮回次数不够，2其他类型

    public CultiBeginMsg()
    {
        m_ID = 847;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(errorID);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new CultiBeginMsg();
    }

    /// <summary>
    /// Only errorID 1 has an effect: it shows flow-word 10111 and then sets the remaining count to
    /// 0 through CultivateManager. Errors 0 and 2, and any other value, are decoded and then
    /// ignored.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        switch (errorID)
        {
            case (byte)0: break;
            case (byte)1:
                {
                    ScreenFlowWordMgr.Get().Add(10111);   //轮回次数不足
                    CultivateManager.Get().RemainTimes(0);
                    break;
                }
            case (byte)2: break;
            default: break;
        }

    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        errorID = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
};

/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// 91充值消息
/// </summary>
public class Deal91Msg : NetMsg
{
	string roleId = string.Empty;
	public string gameid = null;
    public string mac = string.Empty;
    public string paychannel = null;
    public string itemid = null;
    public string payid = null;
    public string verfy = null;

	public Deal91Msg()
	{
		m_ID = 870;
		m_MsgLen = 0;
        m_Secret = 123;
    }
	/// <summary>
	/// Outbound only: the class overrides neither Clone, Execute nor UnFomatMsg. Seven strings are
	/// written in a fixed order starting with roleId. The debug logs that follow echo five of them
	/// but not roleId or verfy.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat ();
		FormatHead();
        NetMsg.FormatString(roleId);
        NetMsg.FormatString(gameid);
        NetMsg.FormatString(mac);
        NetMsg.FormatString(paychannel);
        NetMsg.FormatString(itemid);
        NetMsg.FormatString(payid);
        NetMsg.FormatString(verfy);
        Debug.Log("---------------------------------------------------------------------------");
        Debug.Log("---------gameid--------- " + gameid);
        Debug.Log("---------mac------------ " + mac);
        Debug.Log("---------paychannel---------------" + paychannel);
        Debug.Log("-------itemid-----------------" + itemid);
        Debug.Log("---------payid---------------" + payid);
        return NetMsg.EndFormat ();
	}
}


/////////////////////////////////////////////////////////////////////////////////////////////////
public class ExchangeMsg : NetMsg
{

    public string m_SendContent;

    /// <summary>
    /// Filled only by UnFomatMsg from a single byte cast to the enum, so a byte value with no
    /// matching member is still stored as-is.
    /// </summary>
    private GET_CDKEY_REWARD_ERROR_TYPE m_ErrorCode;

    public ExchangeMsg()
    {
        m_ID = 917;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatString(m_SendContent);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new ExchangeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {

        UnFomatMsg(Data, Index, Cnt);

        DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        
        m_ErrorCode = (GET_CDKEY_REWARD_ERROR_TYPE)(NetMsg.UnFormatByte());
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Maps the result code to one flow-word text id. A code matching none of the six branches
    /// shows nothing.
    /// </summary>
    public void DealMsg()
    {
        if (m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_HAVEGET)
        {
            ScreenFlowWordMgr.Get().Add(10047);
        }
        else if (m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_INVAL)
        {
            ScreenFlowWordMgr.Get().Add(10048);
        }
        else if (m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_OUTOFDATE)
        {
            ScreenFlowWordMgr.Get().Add(10049);
        }
        else if ((int)m_ErrorCode == 0)
        {
            // Code 0 is tested numerically rather than by a named member. Because this branch
            // comes after the first three checks, a member equal to 0 among those would be caught
            // earlier.
            ScreenFlowWordMgr.Get().Add(10050);
        }
        else if (m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_SAME_BATCH)
        {
            ScreenFlowWordMgr.Get().Add(10051);
        }
        else if (m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_OTHER)
        {
            ScreenFlowWordMgr.Get().Add(34011);
        }
    }



}


///////////////////////////////////////////////////
/// <summary>
/// /符宝合成
/// </summary>
public class FaBaoComposeMsg : NetMsg
{
    public long m_FaBaoA;   //待合成符宝id
    public long m_FaBaoB;   //被合成符宝id
    public int m_item1;     //物品1
    public int m_item2;     //物品2
    public int m_item3;     //物品3

    public long m_friendguid = 0;  //随机好友，无则为0

    public FaBaoComposeMsg()
    {
        m_ID = 1124;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new FaBaoComposeMsg();
    }

    /// <summary>
    /// Request layout is two int64 ids, three int32 item values, then the friend guid as int64. The
    /// reply carries only the header, so Execute simply decodes it and calls ComposeFaBaoCallBack.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(m_FaBaoA);
        NetMsg.FormatInt64(m_FaBaoB);
        NetMsg.FormatInt(m_item1);
        NetMsg.FormatInt(m_item2);
        NetMsg.FormatInt(m_item3);
        NetMsg.FormatInt64(m_friendguid);
        return NetMsg.EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        FaBaoManager.Get().ComposeFaBaoCallBack();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        NetMsg.EndUnFormat();
    }

}

/////////////////////////////////////////////////////////////////////////////////////////////////
public class FriendFastAddMsg : NetMsg
{
    /// <summary>
    /// The same byte is sent by FomatMsg and overwritten by UnFomatMsg, so after a receipt this
    /// instance holds the server's value.
    /// </summary>
    byte s = 1;//1打开 0关闭

    public FriendFastAddMsg()
    {
        m_ID = 109;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(s);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new FriendFastAddMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Copies the received flag straight into the local player's data without checking its
        // range.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_fastadd = s;
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        s = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}


/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class FriendMsg : NetMsg
{
   /// <summary>
   /// The value of type decides which extra fields follow rolename on the wire and which branch
   /// ContinueMsg takes.
   /// </summary>
   public short type;
   public short errcode;
   public string rolename = string.Empty;
   private short m_i16Sex;
   private short m_i16Pro;
   private short m_i16Level;

   public FriendMsg()
    {
        m_ID = 121;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new FriendMsg();
    }
    public override byte[] FomatMsg()
    {
       NetMsg.BeginFormat();
       FormatHead();
       NetMsg.FormatString(rolename);
       NetMsg.FormatShort(type);
       NetMsg.FormatShort(errcode);
       return NetMsg.EndFormat();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {

        UnFomatMsg(Data, Index, Cnt);

        if (FriendManager.Get().frdBroad == null)
        {
            FriendManager.Get().MsgOpenPanel(this);
        }
        else
        {
            ContinueMsg();
        }
     
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        rolename = NetMsg.UnFormatString();
        type     = NetMsg.UnFormatShort();

        // Type 6 carries one extra short, errcode. Type 0 carries four shorts, of which the first
        // is read and discarded so the next reads line up. Every other type has no payload after
        // type.
        if ((int) type == 6)
        {
             errcode = NetMsg.UnFormatShort();
        }
        else if ((int)type == 0) 
        {
            // This read only advances the cursor past an unused short; its value is not kept.
            NetMsg.UnFormatShort();
            m_i16Sex = NetMsg.UnFormatShort();
            m_i16Pro = NetMsg.UnFormatShort();
            m_i16Level = NetMsg.UnFormatShort();
        }
        NetMsg.EndUnFormat();
    }
    public override void ContinueMsg()
    {
        // Type 0 builds a FastAddFriendInfo and passes it to DealRequestMsg. Types 4, 5 and 8
        // remove rolename from the send list with reasons 0, 1 and 2. Type 6 removes it with a
        // reason derived from errcode. Type 9 inserts it. Any other type does nothing.
        if ((int)type == 0)
        {
            FastAddFriendInfo info = new FastAddFriendInfo();
            info.Copy(rolename, m_i16Sex, m_i16Pro, m_i16Level);
            FriendManager.Get().DealRequestMsg(info);
        }
        else if ((int)type == 4)
        {
            FriendManager.Get().RemoveSendList(rolename, 0);
        }
        else if ((int)type == 5)
        {
            FriendManager.Get().RemoveSendList(rolename, 1);
        }
        else if ((int)type == 8)
        {
            FriendManager.Get().RemoveSendList(rolename, 2);
        }
        else if ((int)type == 6)
        {
            // Error codes 0 to 3 shift up by three; for example errcode 2 becomes failedreason 5.
            int failedreason = 0;
           switch((int)errcode)
            {
                case 0:
                    {
                        failedreason = 3;
                        break;
                    }
                case 1:
                    {
                        failedreason = 4;
                        break;
                    }
                case 2:
                    {
                        failedreason = 5;
                        break;
                    }
                case 3:
                    {
                        failedreason = 6;
                        break;
                    }
                // Any other errcode leaves failedreason at 0, which is the same reason type 4
                // uses.
                default:
                        break;

            }
            FriendManager.Get().RemoveSendList(rolename, failedreason);
           
        }
        else if ((int)type == 9)
        {
            FriendManager.Get().InsertSendList(rolename);
        }
    }
}

/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class GMMsg : NetMsg
{
	public string gmcontext = string.Empty;
	
	public GMMsg()
	{
		m_ID = 361;
		m_MsgLen = 0;
        m_Secret = 357;
    }
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat ();
		FormatHead();
		// The body is a single string after the header.
		NetMsg.FormatString (gmcontext);
		return NetMsg.EndFormat ();
	}
	public override NetMsg Clone()
	{
		return new GMMsg();
	}
}

/// <summary>
/// 符宝列表
/// </summary>
public class GetFaBaoListMsg : NetMsg
{
    /// <summary>
    /// num is the record count read from the payload. It is not the list size, and the two are
    /// compared after the loop.
    /// </summary>
    int num;//循环次数
    bool isame = false;
    public GetFaBaoListMsg()
    {
        m_ID = 1088;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new GetFaBaoListMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        num = NetMsg.UnFormatInt();
        int ie = 0;
        // Each record is one int64 guid and three int32 values (item number, level, luck), then
        // four slots of partner id int32, type short and value float, then four int32 extra
        // attributes.
        for (int i = 0; i < num; i++)
        {
            isame = false;
            ItemFaBaoShow fabao = new ItemFaBaoShow();
            fabao.m_guid             = NetMsg.UnFormatInt64();
            fabao.m_itemNumber       = NetMsg.UnFormatInt();
            fabao.m_level            = NetMsg.UnFormatInt();
            fabao.m_LuckValue        = NetMsg.UnFormatInt();
            for (int j = 0; j < 4; j++)
            {
                fabao.m_ProtectPartnerID[j]   = NetMsg.UnFormatInt();
                fabao.m_ProtectPartnerType[j] = NetMsg.UnFormatShort();
                fabao.m_ProtectPartnerValue[j]= NetMsg.UnFormatFloat();
                // Types 509 to 519 are truncated to two decimals. For example, 0.1234 becomes int
                // 12, and 12 divided by 100f gives 0.12.
                if (fabao.m_ProtectPartnerType[j] >= 509 && fabao.m_ProtectPartnerType[j] <= 519)
                {
                    ie = (int)(fabao.m_ProtectPartnerValue[j] * 100);
                    fabao.m_ProtectPartnerValue[j] = (float)ie / 100;
                }
                else
                {
                    // Here the division is integer, so the value is truncated to a whole number.
                    // For example, 7.89 becomes 789, and 789 / 100 gives 7, stored as 7f.
                    fabao.m_ProtectPartnerValue[j] = (int)(fabao.m_ProtectPartnerValue[j] * 100) / 100;
                }
            }
            for (int j = 0; j < 4; j++)
            {
                fabao.m_otherAttValue[j] = NetMsg.UnFormatInt();
            }
            fabao.InitToEqs();
            // When the list is empty the record is appended directly. Later records in the same
            // message are then matched against what has already been added.
            if (FaBaoManager.Get().m_FaBaoList.Count < 1)
            {
                FaBaoManager.Get().m_FaBaoList.Add(fabao);
                isame = true;
            }
            else
            {
                for (int j = 0; j < FaBaoManager.Get().m_FaBaoList.Count; j++)
                {
                    // A record whose guid already exists replaces that entry in place and marks it
                    // with m_isNew 200. Only the first match is replaced, because the loop breaks.
                    if (fabao.m_guid == (FaBaoManager.Get().m_FaBaoList[j] as ItemFaBaoShow).m_guid)
                    {
                        FaBaoManager.Get().m_FaBaoList[j] = fabao;
                        (FaBaoManager.Get().m_FaBaoList[j] as ItemFaBaoShow).m_isNew = 200;//判断是否为新
                        isame = true;
                        break;
                    }
                }
            }
            if (isame == false)
            {
                FaBaoManager.Get().m_FaBaoList.Add(fabao);
            }
        }
        // When the reply's count equals the list size, every m_isNew marker is cleared to 0,
        // including the 200 just set. When the list has grown, the markers stay.
        if (num == FaBaoManager.Get().m_FaBaoList.Count)
        {
            for (int i = 0; i < FaBaoManager.Get().m_FaBaoList.Count; i++)
            {
                (FaBaoManager.Get().m_FaBaoList[i] as ItemFaBaoShow).m_isNew = 0;
            }
        }
        NetMsg.EndUnFormat();
    }
}

/// <summary>
/// 神识
/// </summary>
public class HuFaMsg : NetMsg
{
    /// <summary>
    /// Only i8ItemID, i1Index and i4PartnerID are sent. The attribute type and value arrive only in
    /// the reply.
    /// </summary>
    public byte isOnorOff;  //开启/关闭符宝防护
    public long i8ItemID = 0;  //符宝id
    public byte i1Index = 0;  //符宝护法同伴序列
    public int i4PartnerID = 0;  //符宝护法同伴id
    public short i1AttrType = 0;  //属性类型 
    public float i4AttrValue = 0;  //属性值：恢复数值为实际值*100
    public HuFaMsg()
    {
        m_ID = 1086;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new HuFaMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(i8ItemID);
        NetMsg.FormatByte(i1Index);
        NetMsg.FormatInt(i4PartnerID);
        return NetMsg.EndFormat();
    }

    /// <summary>
    /// Finds the first list item with the reply's guid and rewrites its slot i1Index. After the
    /// loop, UpdataProjectPartner runs whether or not any item matched.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        int ie = 0;
        foreach (ItemFaBaoShow F in FaBaoManager.Get().m_FaBaoList)
        {
            if (F != null && F.m_guid == i8ItemID)
            {
                if (i4PartnerID != 0)
                {
                    // A nonzero partner id marks that general as protecting. A zero id clears the
                    // mark on the partner currently in the slot, so this must run before the slot
                    // id is overwritten below.
                    GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[i4PartnerID].m_bIsHuFa = 1;
                }
                else {
                    GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[F.m_ProtectPartnerID[i1Index]].m_bIsHuFa = 0;
                }
                F.m_ProtectPartnerID[i1Index] = i4PartnerID;
                F.m_ProtectPartnerType[i1Index] = i1AttrType;
                // Uses the same rounding as the list decode, so one slot's value is stored alike
                // whichever message set it.
                if (i1AttrType >= 509 && i1AttrType <= 519)
                {
                    ie = (int)(i4AttrValue * 100);
                    i4AttrValue = (float)ie / 100;
                }
                else
                {
                    i4AttrValue = (int)(i4AttrValue * 100) / 100;
                }
                F.m_ProtectPartnerValue[i1Index] = i4AttrValue;
                break;
            }
        }
        FaBaoManager.Get().UpdataProjectPartner();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {

        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        i8ItemID = NetMsg.UnFormatInt64();
        // The wire index counts from 1 and is stored counting from 0, for direct use as an array
        // index in Execute.
        i1Index = (byte)(NetMsg.UnFormatByte() - 1);
        i4PartnerID = NetMsg.UnFormatInt();
        i1AttrType = NetMsg.UnFormatShort();
        i4AttrValue = NetMsg.UnFormatFloat();
        NetMsg.EndUnFormat();
    }

}

/// <summary>
/// Sent with a monster GUID. On receipt, the named object is put into an idle AI command and a
/// standing action command.
/// </summary>
public class InterruptSkillMsg : NetMsg
{
    public long m_GUID;
    public InterruptSkillMsg()
    {
        m_ID = 314;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt64(m_GUID);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new InterruptSkillMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The object is looked up as ObjMonster; the message is dropped if there is no such object
        // or it is not that type.
        ObjMonster pObj = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;

        if (pObj == null)
        	return;
        
        // 不打断自己.
        if (pObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            return;

        // Both command objects are constructed with the target and not kept here.
        new AICommond_Idle(pObj);
        new ObjActionCommond_ZhanLi(pObj);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}


/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// 符宝强化
/// </summary>
public class LevelUpFaBaoMsg : NetMsg
{
    public byte result;//0.成功1招功2其他
    public long guid;//符宝guid
    public int destitemnumber;                                                         //消耗的符宝符宝数     
    public byte useitemtype;//-（0.符宝符宝1.金刚符宝2.天罡符宝3.五行符宝）           
    public int fabaoLuck;                                                              //符宝幸运值并返回符宝幸运值
    public int newitemnumber;

    public LevelUpFaBaoMsg()
    {
        m_ID = 1087;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new LevelUpFaBaoMsg();
    }
    /// <summary>
    /// The request carries guid, destitemnumber and useitemtype. The reply instead carries result,
    /// guid, luck and newitemnumber, and UnFomatMsg reads them in that order.
    /// </summary>
    public override byte[] FomatMsg()
    {

        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt64(guid);
        NetMsg.FormatInt(destitemnumber);
        NetMsg.FormatByte(useitemtype);
        return NetMsg.EndFormat();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The loop does not break, so every list item with this guid gets the update.
        foreach (ItemFaBaoShow F in FaBaoManager.Get().m_FaBaoList)
        {
            if (F != null && F.m_guid == guid)
            {
                // On success (result 0), flow-word 10366 is shown, the item number is replaced,
                // the item is re-initialised, and currTimes resets to 0. Any other result only
                // shows 10367.
                if (result == 0)
                {
                     ScreenFlowWordMgr.Get().Add(10366);
                     F.m_itemNumber = newitemnumber;
                     F.InitToEqs();
                    
                    FaBaoManager.Get().currTimes = 0;
                }
                else
                {
                    ScreenFlowWordMgr.Get().Add(10367);
                }
                // The luck value is updated on success and failure alike.
                F.m_LuckValue =fabaoLuck ;
            }
        }
        // These two calls run even when no list item matched, and m_Broad is used without a null
        // check.
        FaBaoManager.Get().m_Broad.UpDataLuck();  //更新数据
        FaBaoManager.Get().SendManyTime();//再次强化
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {

        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        result = NetMsg.UnFormatByte();
        guid = NetMsg.UnFormatInt64();
        fabaoLuck = NetMsg.UnFormatInt();
        newitemnumber = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();

    }

}

/// <summary>
/// 登录
/// </summary>
public class LoginMsg : NetMsg
{
    public string account  = "test5";
    public string pwd   = "1";
    public byte ostype;
    public string deviceGeneration = string.Empty;
    public int serverid;
    public LoginMsg()
    {
        m_ID = 1;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    /// <summary>
    /// Wire order is account string, pwd string, ostype byte, deviceGeneration string, then
    /// serverid int32.
    /// </summary>
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatString(account);
        NetMsg.FormatString(pwd);
        NetMsg.FormatByte(ostype);
        NetMsg.FormatString(deviceGeneration);
        NetMsg.FormatInt(serverid);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new LoginMsg();
    }
}


/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class NM_BILLBOARD_TRYGETMPCINFOMsg : NetMsg
{
    public long i8MpcGuid;

	public NM_BILLBOARD_TRYGETMPCINFOMsg()
	{
		m_ID = 959;
		m_MsgLen = 0;
        m_Secret = 123;
    }
	/// <summary>
	/// The body is a single int64 after the header.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat ();
		FormatHead();
		NetMsg.FormatInt64 (i8MpcGuid);
		return NetMsg.EndFormat ();
	}

}


/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class NM_SPC_COUNTMsg : NetMsg
{
	public NM_SPC_COUNTMsg()
	{
		m_ID = 969;
		m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new NM_SPC_COUNTMsg();
    }
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
        UnFomatMsg(Data, Index, Cnt);
	}
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // Reads one int32 and appends it to dictionary text 10085 as a system chat line, before
        // EndUnFormat.
        int price = NetMsg.UnFormatInt();
        ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10085) + price);
        NetMsg.EndUnFormat();
    }

}

/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class NM_SPC_PURCHASEMsg : NetMsg
{
    public int serverID;

	public NM_SPC_PURCHASEMsg()
	{
		m_ID = 966;
		m_MsgLen = 0;
        m_Secret = 123;
    }
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();               
        // The request body is only the current login type as one byte. The reply's layout then
        // depends on that same login type.
        NetMsg.FormatByte((byte)LoginData.m_LoginType);

		return NetMsg.EndFormat ();
	}

	public override NetMsg Clone()
	{
		return new NM_SPC_PURCHASEMsg();
	}
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
        UnFomatMsg(Data, Index, Cnt);
        DealMsg();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        UnFomat();
        NetMsg.EndUnFormat();
    }

    void UnFomat()
    {
        // The layout is chosen from LoginData.m_LoginType at decode time, so it must still match
        // the value sent with the request.
        switch (LoginData.m_LoginType)
        {
            case Login_Type.IOS__PP:
            case Login_Type.a_s__dj:
            case Login_Type.a_s__xm:
            case Login_Type.a_sbdzf:
            case Login_Type.ios__dj:
                {
                    // For these five login types the reply holds an int64 order id, stored as a
                    // decimal string in RechargeManager.m_PPID, and an int32 server id. The other
                    // types read nothing after the header.
                    RechargeManager.Get().m_PPID = NetMsg.UnFormatInt64().ToString();
                    serverID = NetMsg.UnFormatInt(); 
                    break;
                }
            case Login_Type.a_s__uc:
                {
                    break;
                }
            case Login_Type.IOS__QY:
                {
                    break;
                }
            case Login_Type.IOS__91:
                {
                    break;
                }
		    default:
			break;
        }
    }

    /// <summary>
    /// Sends the purchase to the SDK class for the current login type, using the order id decoded
    /// into m_PPID. The uc, QY and 91 types, and unlisted types, do nothing.
    /// </summary>
    public void DealMsg()
    {
        switch (LoginData.m_LoginType)
        {
            case Login_Type.IOS__PP:
                {
                    // Only this branch uses the serverID decoded from the reply; the other
                    // branches take the server id from loginData.m_sSelect.
                    PPAppPlatformBonjour.BuyMoney(RechargeManager.Get().m_PPID, RechargeManager.Get().m_BuyPrice.ToString(), serverID, LoginManager.Get().loginData.account);
                    break;
                }
            case Login_Type.a_s__uc:
                {
                    break;
                }
            case Login_Type.IOS__QY:
                {
                    break;
                }
            case Login_Type.IOS__91:
                {
                    break;
                }
			case Login_Type.a_s__xm:
				{
					Debug.Log("recv NM_SPC_PURCHASEMsg");
					Debug.Log("Order id is "+RechargeManager.Get().m_PPID);
					Debug.Log("Server id is "+LoginManager.Get().loginData.m_sSelect.serverid.ToString());
					XiaoMiSDK.setPayInfo((int)RechargeManager.Get().m_BuyPrice, RechargeManager.Get().m_PPID, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
					XiaoMiSDK.recharge();
				}
				break;
			case Login_Type.a_sbdzf:
				{
					// The cast binds before the multiplication, so m_BuyPrice is truncated to an
					// int first; for example, 6.9 becomes 6, times 100 gives 600.
					BaiduPaySDK.recharge(RechargeManager.Get().m_PPID, 1, (int)RechargeManager.Get().m_BuyPrice * 100);
				}
				break;
            case Login_Type.a_s__dj:
                {
                    Debug.Log("connect a_s__dj recharge ======");
                    // Same cast order as above, with a factor of 10; for example, 6 becomes 60.
                    DJGameSDK.rechargeSDK(RechargeManager.Get().m_PPID, LoginManager.Get().loginData.m_sSelect.serverid.ToString(), (int)RechargeManager.Get().m_BuyPrice * 10);
                    break;
                }
		case Login_Type.ios__dj:
				{
                    DJGamePlatform.enterRechargeCenterWithCoin((int)RechargeManager.Get().m_BuyPrice * 10, RechargeManager.Get().m_PPID, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
                    break;
                }

		    default:
			break;
        }
    }

}


/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
public class NPCRunMsg : NetMsg
{
	public long		m_NPCGUID;
	public string	m_Name;
    public Vector3  m_Pos;
	public Vector3  m_Dest;
	public float    m_Speed;
	public byte     m_Origin;
	
	public NPCRunMsg()
	{
		m_ID = 58;
		m_MsgLen = 0;
        m_Secret = 567;
    }
	/// <summary>
	/// Positions are sent as fixed-point ints, in units of 1/1024 of a world unit and offset by
	/// half the scene size so they are not negative. Only x and z are sent.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_NPCGUID);
		                
        ObjMonster pObj = ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;

        // Returns null if the GUID does not resolve to an ObjMonster or if that monster has no
        // waypoints.
        if (pObj == null)
            return null; 

		m_Name = pObj.GetName();

        NetMsg.FormatString(m_Name);

		if (pObj.m_WayPointList.Count == 0) 
			return null;

		float halfwidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float halfheight = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;

		// Example: SceneSize.x 256 gives halfwidth 128, so x -28.5 is written as (99.5 × 1024) =
		// 101888.
		NetMsg.FormatInt((int)((m_Pos.x+halfwidth)*1024));
		NetMsg.FormatInt((int)((m_Pos.z+halfheight)*1024));

		NetMsg.FormatInt((int)((m_Dest.x+halfwidth)*1024));
		NetMsg.FormatInt((int)((m_Dest.z+halfheight)*1024));

		// Speed comes from the object's current m_CurSpeedMag, not from m_Speed; for example, 3.5
		// is sent as 3584.
		NetMsg.FormatInt((int)(pObj.m_CurSpeedMag * 1024.0f));
		
		NetMsg.FormatInt(1);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new NPCRunMsg();
	}
	public override void Execute(byte[] Data, int Index, int Cnt)
	{

        UnFomatMsg(Data, Index, Cnt);

        ObjMonster Obj = ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;

        if (Obj == null)
            return; 
        
        // The decoded speed is applied before the move, so MoveTo runs at the server's speed.
        Obj.m_CurSpeedMag = this.m_Speed;

        // Only the horizontal distance counts, because y is zeroed. A move is started only if the
        // target is more than 0.01 away.
        Vector3 m_dir = m_Dest - Obj.m_GPos;

        m_dir.y = 0;

        if (m_dir.magnitude > 0.01f)
        {
            Obj.MoveTo(m_Dest, null, 0);
        }
	}
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data,Index,Cnt);
		UnFormatHead();
		
		m_NPCGUID = NetMsg.UnFormatInt64();
		m_Name = NetMsg.UnFormatString();

		float halfwidth = 0.5f*GameMain.m_sGameMain.m_SceneSize.x;
		float halfheight = 0.5f*GameMain.m_sGameMain.m_SceneSize.z;

        // Reverses the encoding: 101888 / 1024 = 99.5, and 99.5 minus a halfwidth of 128 gives
        // -28.5.
        m_Pos.x = NetMsg.UnFormatInt() / 1024.0f - halfwidth;
        m_Pos.z = NetMsg.UnFormatInt() / 1024.0f - halfheight;

		m_Dest.x = NetMsg.UnFormatInt() / 1024.0f - halfwidth;
		m_Dest.z = NetMsg.UnFormatInt() / 1024.0f - halfheight;
		
		m_Speed = NetMsg.UnFormatInt() / 1024.0f;
		m_Origin = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat ();
	}
}

/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

public class NPCSearchSyncMsg : NetMsg
{
    public long m_GUID;

    public NPCSearchSyncMsg()
    {
        m_ID = 907;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(m_GUID);

        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new NPCSearchSyncMsg();
    }
    /// <summary>
    /// On receipt, the same message is sent straight back with the same GUID, but only if the
    /// monster exists locally.
    /// </summary>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        ObjMonster pMonster = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;

        if (pMonster == null)
            return;
        NPCSearchSyncMsg msg = new NPCSearchSyncMsg();
        msg.m_GUID = m_GUID;
		msg.Send();

        // If this monster's sync GUID is the local player's, the player's m_SyncCount drops by
        // one.
        if (pMonster.m_SyncGUID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.m_SyncCount--;
        }

        // Set to -1 in every case where the monster was found, so it is no longer tied to any
        // syncing object.
        pMonster.m_SyncGUID = -1;
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
/////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

public class NPCToPosMsg : NetMsg
{
	public long m_GUID;
	public Vector3 m_Pos;
    public byte m_bIsSoldier;

	public NPCToPosMsg()
	{
		m_ID = 60;
		m_MsgLen = 0;
        m_Secret = 567;
    }
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		
        NetMsg.FormatInt64(m_GUID);

        ObjMonster pObj = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;
        if (pObj == null)
            return null; 

        // m_Pos is replaced by the monster's GetHitPoint result before encoding, so the sent
        // position is not the value the caller set.
        m_Pos = pObj.GetHitPoint(m_Pos);

        // The GUID is written twice: as an int64, and again as its decimal string.
        NetMsg.FormatString(m_GUID.ToString());

        float halfwidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float halfheight = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;

        NetMsg.FormatInt((int)((m_Pos.x + halfwidth) * 1024.0f));
        NetMsg.FormatInt((int)((m_Pos.z + halfheight) * 1024.0f));
		// Height is scaled by 1024 but not offset, unlike x and z.
		NetMsg.FormatInt((int)(m_Pos.y*1024.0f));     
		NetMsg.FormatByte(m_bIsSoldier);

        return NetMsg.EndFormat();
	}
	public override NetMsg Clone()
	{
		return new NPCToPosMsg();
	}
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
        UnFomatMsg(Data, Index, Cnt);

        ObjMonster pObj = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;
        if (pObj == null)
            return; 
       
	}
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        // The GUID string is read only to skip it; m_GUID comes from the int64 read just before.
        NetMsg.UnFormatString();
        float halfwidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        float halfheight = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        m_Pos.x = NetMsg.UnFormatInt() / 1024.0f - halfwidth;
        m_Pos.z = NetMsg.UnFormatInt() / 1024.0f - halfheight;
        m_Pos.y = NetMsg.UnFormatInt() / 1024.0f; 
        m_bIsSoldier = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
