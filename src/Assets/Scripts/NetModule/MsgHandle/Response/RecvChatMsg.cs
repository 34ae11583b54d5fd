using UnityEngine;
using LanlaLin;

public class RecvChatMsg : NetMsg
{
    public long sendid;
    public long receiveid;
    public short channel;
    public string fromuser = string.Empty;
    public string touser = string.Empty;
    public string context = string.Empty;

    public RecvChatMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_MAY_CHAT_RES;
        m_MsgLen = 0;
        m_Secret = 579;
    }

    public override NetMsg Clone()
    {
        return new RecvChatMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // “*/”替换为“Ж”
        if(context.Contains("*/"))
       {
               // Every occurrence is replaced, and all later calls receive the rewritten text.
               context = context.Replace("*/","Ж");
       }

		if (!ChatManager.Get().m_isOpen)
		{
			ChatManager.Get().chatData.unviewedList.Add(new singlechatdata(this.sendid, this.receiveid, this.channel, this.fromuser, this.touser, this.context));
		}

		// Channel 4 goes to UpdatePrivateView; every other channel value goes to UpdateView.
		if (this.channel != 4)
		{
			ChatManager.Get().UpdateView(this.sendid, this.receiveid, this.channel, this.fromuser, this.touser, this.context);
		}
		else
		{
			ChatManager.Get().UpdatePrivateView(this.sendid, this.receiveid, this.channel, this.fromuser, this.touser, this.context);
		}


		// Runs for every message, whatever the channel or window state.
		ChatManager.Get().UpdateMainLabel();

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        sendid = NetMsg.UnFormatInt64();       // 发送者[id]		
        receiveid = NetMsg.UnFormatInt64();       // 接受者[id]		
        channel = NetMsg.UnFormatShort();       // 发送频道		
        fromuser = NetMsg.UnFormatString();     // 发送者姓名	
        touser = NetMsg.UnFormatString();      // 接受者姓名	
        context = NetMsg.UnFormatString();     // 发送聊天信息	




        NetMsg.EndUnFormat();
    }
}
