using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

// The game's own widgets: a list row's button hands its number to the board's method.
public class UiWidgetTests
{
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
        // The length counts the header too: one 4-byte field gives a 6-byte body and a length of
        // 14.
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
            // Row index 1 selects the 30 row; index 0 would buy 6.
            msg.iPara = 1;

            // The click reaches the board only through UIMyButtonMessage's target and
            // functionName.
            button.SendMessage("OnClick");
            Assert.Equal(30.0, RechargeManager.Get().m_BuyPrice);
        }
        finally
        {
            // m_LoginType is static, so it is put back even if the assert fails.
            LoginData.m_LoginType = loginType;
        }
    }
}
