using System;
using System.Collections;
using LanlaLin;
using Xunit;

// NetMsg.RegMsg files every message class under its m_ID (billing ones under their _msg_id); the network loop finds
// the class of an incoming message by the id in its header.
public class MessageIdTests
{
    static void Register()
    {
        NetMsg.m_MsgFac = new Hashtable();
        NetMsg.m_BillingMsgFac = new Hashtable();
        NetMsg.Get().RegMsg();
    }

    [Fact]
    public void EveryMessageIsFiledUnderItsOwnDistinctId()
    {
        // Hashtable.Add throws on a second message with the same id.
        Register();

        foreach (DictionaryEntry e in NetMsg.m_MsgFac)
        {
            Assert.Equal((string)e.Key, ((NetMsg)e.Value).m_ID.ToString());
        }
        foreach (DictionaryEntry e in NetMsg.m_BillingMsgFac)
        {
            Assert.Equal((string)e.Key, ((NetMsg)e.Value)._msg_id);
        }
    }

    [Fact]
    public void TheIdsTheFilesFixFindTheirClasses()
    {
        Register();

        Assert.Equal(71, (int)NetMsgID.RECVENTERMAPMSG_ID);
        Assert.IsType<RecvEnterMapMsg>(NetMsg.Get().GetMsgByID(71));
        Assert.IsType<RecvCreateRoleMsg>(NetMsg.Get().GetMsgByID((byte)eMsgOperateCode.MSG_ADDROLE_RET));
        Assert.IsType<SeReNM_CONNECT_BILLING>(NetMsg.Get().GetBillingMsgByID(1));
        Assert.IsType<SeReNM_LOGINBilling>(NetMsg.Get().GetBillingMsgByID(2));
        Assert.IsType<SeReNM_REGISTER>(NetMsg.Get().GetBillingMsgByID(6));
        Assert.IsType<SeReNM_SERVER_LIST>(NetMsg.Get().GetBillingMsgByID(19));
        Assert.IsType<SeReNM_CHACK_DEVICE_BILLING>(NetMsg.Get().GetBillingMsgByID(241));
        Assert.IsType<SeReNM_BL_SERVER_ID>(NetMsg.Get().GetBillingMsgByID(245));
        Assert.IsType<SeReNM_BL_LOGIN_WITHOUT_ACCOUNT>(NetMsg.Get().GetBillingMsgByID(300));
        Assert.IsType<Send_BL_PushNotificationMsg>(NetMsg.Get().GetBillingMsgByID(500));
    }

    [Fact]
    public void ARequestReadsBackThroughTheClassItsHeaderIdFinds()
    {
        Register();
        RandomNameMsg request = new RandomNameMsg();
        request.sex = 1;
        request.firstnameIndex = 3;
        request.lastnameIndex = 7;

        byte[] data = request.FomatMsg();
        RandomNameMsg reply = NetMsg.Get().GetMsgByID(BitConverter.ToInt16(data, 0)) as RandomNameMsg;
        reply.UnFomatMsg(data, 0, data.Length);

        Assert.Equal(0, reply.errcode);
        Assert.Equal(1, reply.sex);
        Assert.Equal(3, reply.firstnameIndex);
        Assert.Equal(7, reply.lastnameIndex);
    }
}
