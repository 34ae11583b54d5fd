/*
 * Receives the continuous-login sign-in state. UnFomatMsg reads a sign flag, the total and current
 * day, and three item id and count pairs. Execute packs these into a ContinuousLoginData on the
 * player's data, then refreshes LianXuDengRuJiangLiManager, the main UI sign-in marker and the
 * bubble sign data.
 */
using System;
using UnityEngine;

public class RecvNM_CONTINUOUS_LOGIN_INFOMsg : NetMsg
{
    private int count1;
    private int count2;
    private int count3;
    private int curDay;
    private int id1;
    private int id2;
    private int id3;
    private byte sign;
    private int totalDay;

    public RecvNM_CONTINUOUS_LOGIN_INFOMsg()
    {
        this.m_ID = (short)0x3c1;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_CONTINUOUS_LOGIN_INFOMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        // Any nonzero sign byte counts as able to sign.
        ContinuousLoginData data = new ContinuousLoginData {
            canSign = this.sign != 0,
            totalDay = this.totalDay,
            curDay = this.curDay
        };
        // The three pairs are always added in wire order, so selectedItems has exactly three
        // entries even when an id is 0.
        data.selectedItems.Add(new Pair<int, int>(this.id1, this.count1));
        data.selectedItems.Add(new Pair<int, int>(this.id2, this.count2));
        data.selectedItems.Add(new Pair<int, int>(this.id3, this.count3));
        // The new object replaces the old one before the refresh calls below, so they read the
        // latest values.
        GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData = data;
        LianXuDengRuJiangLiManager.Get().Refresh();
        MainManager.Get().SetQianDao();
        BubbleManager.Get().SetSignData();
        // The egg effect is only switched on here, never off: it appears when signing is possible
        // and the map type is MAP_TYPE_MYHOME.
        if (data.canSign && (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_MYHOME))
        {
            T49JinDan.setEggEffectVisible(true);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.sign = NetMsg.UnFormatByte();
        this.totalDay = NetMsg.UnFormatInt();
        this.curDay = NetMsg.UnFormatInt();
        this.id1 = NetMsg.UnFormatInt();
        this.count1 = NetMsg.UnFormatInt();
        this.id2 = NetMsg.UnFormatInt();
        this.count2 = NetMsg.UnFormatInt();
        this.id3 = NetMsg.UnFormatInt();
        this.count3 = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
