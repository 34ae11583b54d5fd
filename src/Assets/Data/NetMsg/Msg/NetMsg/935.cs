/*
 * Reports a won dan guard battle. The house life, role life, role rage and remaining supply-point
 * monster count are parsed straight into the prepare manager's data. The success manager is then
 * queued for display.
 */
using UnityEngine;
using System;
///<summary>
///78.	服务器发送战场成功（RecvDanGuardSuccessMsg）
///</summary>
public class RecvDanGuardSuccessMsg : NetMsg
{
    public RecvDanGuardSuccessMsg()
    {
        m_ID = (short)NetMsgID.RecvDanGuardSuccessMsg_ID;

        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return (NetMsg)new RecvDanGuardSuccessMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DanGuardSuccessManager.Get().m_danGuardData.m_NeedShowUI.Add(DanGuardSuccessManager.Get());
        // The panel opens here only when this is the sole queued entry; if others were already
        // present, it is added but not shown.
        if (DanGuardSuccessManager.Get().m_danGuardData.m_NeedShowUI.Count == 1)
        {
            DanGuardSuccessManager.Get().Show(true);
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        DanGuardData data = DanGuardPrepareManager.Get().m_danGuardData;
        data.m_iDanHouseLife = NetMsg.UnFormatInt();//堕神殿生命
        data.m_iRoleLife = NetMsg.UnFormatInt();//角色生命值
        data.m_iRoleRage = NetMsg.UnFormatInt();//角色怒气
        data.m_iSupplyPoint = NetMsg.UnFormatInt();//补给点剩余怪物个数

        NetMsg.EndUnFormat();
    }
};
