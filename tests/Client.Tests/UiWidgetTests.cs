using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

// The game's own widgets and the friend manager: a list row's button hands its number to the board's method, and the
// friend list and friend requests follow the friend messages.
public class UiWidgetTests
{
    static byte[] Short(short v) { return BitConverter.GetBytes(v); }
    static byte[] Long(long v) { return BitConverter.GetBytes(v); }
    static byte[] Str(string s) { return Encoding.UTF8.GetBytes(s + "\0"); }

    // 8-byte header (int16 id, int16 total length, int32 secret), then each field as int16 length + little-endian bytes.
    internal static byte[] Message(short id, params byte[][] fields)
    {
        List<byte> body = new List<byte>();
        foreach (byte[] f in fields)
        {
            body.AddRange(BitConverter.GetBytes((short)f.Length));
            body.AddRange(f);
        }
        List<byte> msg = new List<byte>();
        msg.AddRange(BitConverter.GetBytes(id));
        msg.AddRange(BitConverter.GetBytes((short)(8 + body.Count)));
        msg.AddRange(BitConverter.GetBytes(123));
        msg.AddRange(body);
        return msg.ToArray();
    }

    [Fact]
    public void ARechargeRowsButtonBuysThePriceOfItsOwnRow()
    {
        EngineLoop.Reset();
        Login_Type loginType = LoginData.m_LoginType;
        LoginData.m_LoginType = Login_Type.PC___BP;
        try
        {
            GameObject board = new GameObject("RechargeBroad");
            RechargeBroad recharge = board.AddComponent<RechargeBroad>();
            recharge.m_RechargeCellDatas = new RechargeCellData[2];
            recharge.m_RechargeCellDatas[0].m_MoneyNum = 6;
            recharge.m_RechargeCellDatas[1].m_MoneyNum = 30;

            // as RechargeBroad.InitCells sets it on the second row
            GameObject button = new GameObject("RechargeButton");
            UIMyButtonMessage msg = button.AddComponent<UIMyButtonMessage>();
            msg.target = board;
            msg.functionName = "DealRechargeButtonEvent";
            msg.iPara = 1;

            button.SendMessage("OnClick");
            Assert.Equal(30.0, RechargeManager.Get().m_BuyPrice);

            // a trigger other than the click does not fire on a click
            msg.iPara = 0;
            msg.trigger = UIButtonMessage.Trigger.OnPress;
            button.SendMessage("OnClick");
            Assert.Equal(30.0, RechargeManager.Get().m_BuyPrice);
        }
        finally
        {
            LoginData.m_LoginType = loginType;
        }
    }

    [Fact]
    public void TheFriendListAndTheFriendRequestsFollowTheFriendMessages()
    {
        GameMain gm = ObjStateTests.NewGame();
        gm.m_Me = new ObjMe();
        FriendManager.Get().Init();
        List<FrdBlkInfo> friends = gm.m_Me.m_Data.m_friendList;

        RecvFriendListMsg list = new RecvFriendListMsg();
        byte[] alice = Message(list.m_ID, Short(0), Long(11), Short(3), Str("Alice"), Short(20), Str(""), Str("2013-05-02 10:00"));
        byte[] bob = Message(list.m_ID, Short(0), Long(12), Short(4), Str("Bob"), Short(25), Str("2013-05-01 09:00"), Str("2013-05-02 10:00"));
        list.Execute(alice, 0, alice.Length);
        list.Execute(bob, 0, bob.Length);
        Assert.Equal(2, friends.Count);
        Assert.True(friends[0].isonline);
        Assert.False(friends[1].isonline);
        Assert.Equal(12L, friends[1].guid);

        // type 4 brings a friend's news: Bob is back online, a level up
        byte[] bobBack = Message(list.m_ID, Short(4), Long(12), Short(4), Str("Bob"), Short(26), Str(""), Str("2013-05-02 10:05"));
        list.Execute(bobBack, 0, bobBack.Length);
        Assert.Equal(2, friends.Count);
        Assert.True(friends[1].isonline);
        Assert.Equal(26, friends[1].objlevel);

        // type 1 takes a friend off
        byte[] aliceGone = Message(list.m_ID, Short(1), Long(11), Short(3), Str("Alice"), Short(20), Str(""), Str("2013-05-02 10:06"));
        list.Execute(aliceGone, 0, aliceGone.Length);
        Assert.Single(friends);
        Assert.Equal("Bob", friends[0].objname);

        // a request from Carol (type 0) waits once however often it comes
        FriendMsg request = new FriendMsg();
        byte[] carol = Message(request.m_ID, Str("Carol"), Short(0), Short(0), Short(1), Short(2), Short(30));
        for (int i = 0; i < 2; i++)
        {
            request.UnFomatMsg(carol, 0, carol.Length);
            request.ContinueMsg();
        }
        FriendData data = FriendManager.Get().frdData;
        Assert.Single(data.requestList);
        Assert.Equal(30, data.requestList[0].level);

        // the server took our request to Dave (type 9); unanswered, it may be sent again after alivetime
        byte[] dave = Message(request.m_ID, Str("Dave"), Short(9));
        request.UnFomatMsg(dave, 0, dave.Length);
        request.ContinueMsg();
        Assert.True(data.ContainRequest("Dave"));
        EngineLoop.Step(data.alivetime + 1f);
        FriendManager.Get().Update();
        Assert.False(data.ContainRequest("Dave"));
    }
}
