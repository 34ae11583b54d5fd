/*
 * Applies a currency snapshot from the server to the local player data. UnFomatMsg reads seven
 * ints and a tip flag in fixed wire order. When the flag asks for it, Execute announces the change
 * in gold, m_MallMoney and m_iYuanQi by comparing the new totals with the values still stored. It
 * then overwrites the stored values and asks the bag, shop, muster and VIP views to refresh. The
 * comparison has to run before the assignments, because afterwards every difference would be zero.
 */
using UnityEngine;
using LanlaLin;

public class RecvChangeMoneyMsg : NetMsg
{
    private int m_iGold;              //金钱
    private int m_iYuanBao;           //元宝
    private int m_i32Credits;         //积分
    private int m_iZhengQi;           //正气
    private int m_iCense;             //执照
    private int m_iCurChongZhiMoney;  //当前充值货币数
    private int m_iYuanQi;            //元气
    /// <summary>
    /// Only the value 1 enables the gain and loss messages; any other value updates the totals
    /// silently.
    /// </summary>
    private byte m_iShowTip;
    public RecvChangeMoneyMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_YUANBAO_RES;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvChangeMoneyMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Example: stored gold 1000 and received 1200 give iGoldCha 200, shown with texts 10089
        // and 10090. Received 700 gives -300, shown as 300 with texts 10091 and 10092. A zero
        // difference shows nothing.
        if (m_iShowTip == 1)
        {
            int iGoldCha = m_iGold - GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold;
            if (iGoldCha > 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10089), iGoldCha), 0);
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10090), iGoldCha));
            }
            else if (iGoldCha < 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10091), -iGoldCha), 0);
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10092), -iGoldCha));
            }

            // Same pattern for m_iYuanBao against the stored m_MallMoney, using texts 10093 to
            // 10096.
            int iBindMoneyCha = m_iYuanBao - GameMain.m_sGameMain.m_Me.m_PlayerData.m_MallMoney;
            if (iBindMoneyCha > 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10093), iBindMoneyCha), 0);
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10094), iBindMoneyCha));
            }
            else if (iBindMoneyCha < 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10095), -iBindMoneyCha), 0);
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10096), -iBindMoneyCha));
            }

            int iCenseCha = m_iCense - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCense;
            if (iCenseCha > 0)
            {
            }
            else if (iCenseCha < 0)
            {
            }

            // Same pattern for m_iYuanQi, using texts 10101 to 10104.
            int iYuanQiCha = m_iYuanQi - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi;
            if (iYuanQiCha > 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10101), iYuanQiCha), 0);
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10102), iYuanQiCha));
            }
            else if (iYuanQiCha < 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10103), -iYuanQiCha), 0);
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10104), -iYuanQiCha));
            }
        }

        // The totals are overwritten only after every difference above has been taken.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold = m_iGold;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_MallMoney = m_iYuanBao;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iJiFen = m_i32Credits;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCense = m_iCense;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi = m_iYuanQi;

        // Each view is refreshed only when its manager currently holds one, so closed panels are
        // skipped.
        if (BagManager.Get().mbd != null)
        {
            BagManager.Get().mbd.ChangeMoney();
        }
        if (ShopManager.Get().m_Broad != null)
        {
            ShopManager.Get().m_Broad.ChangeMoney();
        }
        if (MusterManager.Get().mbd != null)
        {
            MusterManager.Get().mbd.UpdateData();
        }

        MainManager.Get().SetChongzhiSprite();

        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney = m_iCurChongZhiMoney;

        VipBoardManager.Get().refreshMoney();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The read order must match the server's write order: gold, yuanbao, credits, zhengqi,
        // cense, recharge money, yuanqi, then the one-byte tip flag.
        m_iGold = NetMsg.UnFormatInt();
        m_iYuanBao = NetMsg.UnFormatInt();
        m_i32Credits = NetMsg.UnFormatInt();
        m_iZhengQi = NetMsg.UnFormatInt();
        m_iCense = NetMsg.UnFormatInt();
        m_iCurChongZhiMoney = NetMsg.UnFormatInt();
        m_iYuanQi = NetMsg.UnFormatInt();
        m_iShowTip = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
