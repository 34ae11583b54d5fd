using System;
using System.Collections.Generic;
using UnityEngine.Hosting;
using Xunit;

// The game's data as its messages fill it: a message's partner type field says which roster it is about.
public class GameDataTests
{
    [Fact]
    public void APartnerDeleteOfTypeOneTakesTheGeneralOffTheRosterAndItsSoulIsNoLongerRecruited()
    {
        GameMain gm = ObjStateTests.NewGame();
        gm.m_Me = new ObjMe();
        MeDataCollection data = gm.m_Me.m_Data;
        data.m_GeneralDic[710001] = new DataGeneral();
        data.m_GeneralSoulDic[710001] = new DataGeneral();
        data.m_GeneralSoulDic[710001].m_byIsZhaoMu = 1;
        data.m_GeneralSoulDic[710002] = new DataGeneral();

        RecvPartnerDeleteMsg msg = new RecvPartnerDeleteMsg();
        // Type byte 1 and then the int id: 1 removes the general and clears the soul's recruited
        // flag.
        byte[] partner = UiWidgetTests.Message(msg.m_ID, new byte[] { 1 }, BitConverter.GetBytes(710001));
        msg.Execute(partner, 0, partner.Length);

        Assert.False(data.m_GeneralDic.ContainsKey(710001));
        Assert.Equal(0, data.m_GeneralSoulDic[710001].m_byIsZhaoMu);

        // any other type is about the souls
        byte[] soul = UiWidgetTests.Message(msg.m_ID, new byte[] { 0 }, BitConverter.GetBytes(710002));
        msg.Execute(soul, 0, soul.Length);

        Assert.False(data.m_GeneralSoulDic.ContainsKey(710002));
        // A type-1 delete only clears 710001's flag, so its soul entry stays.
        Assert.True(data.m_GeneralSoulDic.ContainsKey(710001));
    }
}
