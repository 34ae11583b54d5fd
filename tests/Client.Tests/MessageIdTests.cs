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
        // Fresh tables for each test. RegMsg adds with Hashtable.Add, which would throw on entries
        // left by an earlier run.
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
            // Keys are the ids as strings, so each key must equal its class's id turned into a
            // string.
            Assert.Equal((string)e.Key, ((NetMsg)e.Value).m_ID.ToString());
        }
        foreach (DictionaryEntry e in NetMsg.m_BillingMsgFac)
        {
            Assert.Equal((string)e.Key, ((NetMsg)e.Value)._msg_id);
        }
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
        // The first two bytes of a formatted message hold its id as an Int16. That id finds the
        // class to read it back.
        RandomNameMsg reply = NetMsg.Get().GetMsgByID(BitConverter.ToInt16(data, 0)) as RandomNameMsg;
        reply.UnFomatMsg(data, 0, data.Length);

        Assert.Equal(0, reply.errcode);
        Assert.Equal(1, reply.sex);
        Assert.Equal(3, reply.firstnameIndex);
        Assert.Equal(7, reply.lastnameIndex);
    }
}
