/*
 * Turns a server error code into a floating text. UnFomatMsg reads a 16-bit code. Execute maps
 * each known EMERRORMSG value to a dictionary text id and shows it when that id is nonzero.
 */
using System;
using UnityEngine;

public class RecvNM_ERROR_MSG : NetMsg
{
    /// <summary>
    /// Stored as a short and cast to EMERRORMSG before matching.
    /// </summary>
    private short errcode;

    public RecvNM_ERROR_MSG()
    {
        this.m_ID = (short)0x357;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_ERROR_MSG();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        EMERRORMSG errcode = (EMERRORMSG) this.errcode;
        // 0 means no message; id stays 0 for unknown codes and for ranks the rank-up case does not
        // handle.
        int id = 0;
        switch (errcode)
        {
            case EMERRORMSG.RECV_BAG_SPACE_ERROR:
                id = 0x4e28;
                break;

            case EMERRORMSG.RECV_NO_ENOUGH_CHIP:
                id = 0x4e33;
                break;

            case EMERRORMSG.RECV_ACCOUNT_EXISTED:
                id = 0x36b4;
                break;

            case EMERRORMSG.RECV_ACCOUNT_INVALID:
                id = 0x36b5;
                break;

            case EMERRORMSG.RECV_PASSWORD_INVALID:
                id = 0x36b6;
                break;

            case EMERRORMSG.RECV_EMAIL_INVALID:
                id = 0x36b7;
                break;

            case EMERRORMSG.RECV_MAILBOX_FULL:
                id = 0x6d69;
                break;

            case EMERRORMSG.RECV_RANK_IS_HIGHER:
                id = 0x4e36;
                break;

            // The rank-up success text depends on the player's current rank: 3 and 4 each have
            // their own text, and any other rank leaves id at 0 so nothing is shown.
            case EMERRORMSG.RECV_UPDATE_RANK_SUC:
                if (GameMain.m_sGameMain.m_Me.GetRank() == 3)
                {
                    id = 0x4e34;
                }
                else if (GameMain.m_sGameMain.m_Me.GetRank() == 4)
                {
                    id = 0x4e35;
                }
                break;

            default:
                id = 0;
                break;
        }
        // Skipping id 0 means no message is shown for codes the switch does not map.
        if (id != 0)
        {
            ScreenFlowWordMgr.Get().Add(id);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.errcode = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}
