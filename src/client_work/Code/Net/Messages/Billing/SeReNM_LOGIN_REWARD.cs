/*
 * Daily sign-in reward, message 872. The client sends errcode. The reply gives a status code and
 * VIP level, and for codes 0 and 1 four item-number and count pairs. A status above 9 is reduced
 * by 10 and marks that the shenjiang reward is absent. Execute builds item list 6 from the pairs,
 * updates the sign-in manager and panel, and sets the player's login-reward flag, which also
 * switches on the home tree effect.
 */
using System;
using System.Collections;

/// <summary>
/// 签到
/// </summary> 
public class SeReNM_LOGIN_REWARD : NetMsg
{
    //Client to Server
    public long m_itemGuid;             // 获得物品的guid
    public byte m_index;                // 奖励位index
    public long m_jwGuid;               // 将领的guid,如果是神匠奖励，传0
    public short m_paytype;

    public byte errcode;
    private int level;
    /// <summary>
    /// Only the first eight slots are filled: item number, then count, for four rewards.
    /// </summary>
    private int[] items = new int[16];
    private bool haveshenjiang = true;
    public SeReNM_LOGIN_REWARD()
    {
        m_ID = 872;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SeReNM_LOGIN_REWARD();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(errcode);
        return NetMsg.EndFormat();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errcode = NetMsg.UnFormatByte();
        level = NetMsg.UnFormatByte();
        // A status of 11 becomes 1 with haveshenjiang false; a status of 1 stays 1 with it true.
        if (errcode > 9)
        {
            errcode -= 10;
            haveshenjiang = false;
        }
        else
        {
            haveshenjiang = true;
        }
        GameMain.m_sGameMain.m_Me.SetVipLv(level);
        if (errcode == 0 || errcode == 1)
        {
            // Reward data is present only for codes 0 and 1. Otherwise the array keeps zeros.
            for (int i = 0; i < 8; i++)
            {
                items[i] = NetMsg.UnFormatInt();    
            }
        }
        NetMsg.EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        InitList();
        DengluManager.Get().errcode = errcode;
        DengluManager.Get().ShowDenglu();
        // Codes 1 and 2 mark the reward as taken: the panel finishes the claim, and loginReward
        // goes false. Any other code leaves a reward pending.
        if (errcode == 1 || errcode == 2)
        {
            if (DengluManager.Get().mbd != null)
            {
                DengluManager.Get().mbd.m_qdb.FinishLingqu();
                DengluManager.Get().Show(false);
            }
            GameMain.m_sGameMain.m_Me.m_Data.loginReward = false;
            if (GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData != null)
            {
                MainManager.Get().SetQianDao();
            }
        }
        else
        {
            GameMain.m_sGameMain.m_Me.m_Data.loginReward = true;
        }
        // With code 0, loginReward is true, so on the home map the tree effect is turned on.
        if (GameMain.m_sGameMain.m_Me.m_Data.loginReward
            && GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_MYHOME)
            {
                T48YaoQianShu.setTreeEffectVisible(true);
        }
    }

    private void InitList()
    {
        ArrayList spItem = GameMain.m_sGameMain.m_Me.m_ItemList[6];
        // The list is rebuilt unless the code is 2 and it already holds entries. In that case the
        // existing entries stay.
        if (errcode != 2||spItem.Count==0)
        {
            if (spItem != null) 
                spItem.Clear();
            for (int i = 0; i < 4; i++)
            {
               
                    Item temp = Item.GetItem(items[2 * i], 0);
                    
                    if (temp != null)
                    {
                        temp.attribute_normal.count = items[2 * i + 1];
                        temp.index = i;
                    }
                    if (spItem != null) spItem.Add(temp);
                
            }
        }
        // After the items, the list holds the code as an int and then the shenjiang flag, in that
        // order.
        int err = errcode;
        spItem.Add(err);
        spItem.Add(haveshenjiang);
    }
}
