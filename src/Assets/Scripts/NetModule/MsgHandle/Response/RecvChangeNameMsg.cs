/*
 * Handles the rename reply. All the work happens inside UnFomatMsg: it reads a one-byte
 * ChangeNameRes code and the role name string, then switches on the code while the reader is still
 * open, so Execute only has to call it. On success the new name goes to the player data, the
 * muster manager and, when present, the FenShen object and its billboard. Each outcome shows its
 * own tip.
 */
using System;
using LanlaLin;
using Network.MsgStruct;

public class RecvChangeNameMsg : NetMsg
{
    public RecvChangeNameMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_CHANGE_NAME_RES;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvChangeNameMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();


        ChangeNameRes m_Res = (ChangeNameRes)NetMsg.UnFormatByte();
        // The name string is read whatever the result code, which keeps the reader position
        // consistent; only the success branch uses it.
        string rolenames = NetMsg.UnFormatString();

        DataRole playerdata = new DataRole();

        switch (m_Res)
        {
            case ChangeNameRes.CHANGENAME_RES_SUC:
                {
                    GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name = rolenames;
                    MusterManager.Get().ChangeName();
                    if (GameMain.m_sGameMain.m_Me.m_FenShen != null)
                    {
                        GameMain.m_sGameMain.m_Me.m_FenShen.SetName(rolenames);
                        if (GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad != null)
                        {
                            GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.name = rolenames;
                        }
                    }
                    ScreenFlowWordMgr.Get().Add(10349);
                    ChangeNameManager.Get().Show(false);
                    break;
                }
            // Unlike the other failure outcomes, this one leaves the rename panel open.
            case ChangeNameRes.CHANGENAME_RES_NAME_ERR:
                {
                    ScreenFlowWordMgr.Get().Add(14002);
                    break;
                }
            case ChangeNameRes.CHANGENAME_RES_ITEM_ERR:
                {
                    ScreenFlowWordMgr.Get().Add(20026);
                    ChangeNameManager.Get().Show(false);
                    break;
                }
            case ChangeNameRes.CHANGENAME_RES_MAX:
                {
                    ScreenFlowWordMgr.Get().Add(14031);
                    ChangeNameManager.Get().Show(false);
                    break;
                }
            case ChangeNameRes.CHANGENAME_RES_NAME_UNABLE:
                {
                    ScreenFlowWordMgr.Get().Add(14032);
                    ChangeNameManager.Get().Show(false);
                    break;
                }
            case ChangeNameRes.CHANGENAME_RES_NAME_LONGERR:
                {
                    ScreenFlowWordMgr.Get().Add(14001);
                    ChangeNameManager.Get().Show(false);
                    break;
                }
            // Unknown codes show nothing and leave the panel as it is.
            default: break;
        }
        // EndUnFormat runs after the switch, so every branch executes with the reader still open.
        NetMsg.EndUnFormat();
    }

}
