/*
 * Handles an equipment intensify reply made up of an error byte, the levels before and after, gold
 * and yuanbao cost, returned gold and a pass-level flag. Execute first shows one summary flow word
 * whenever the level rose, then reacts to the error code separately. A success can therefore show
 * both a summary and ShowQiangHuaBoomAni.
 */
using UnityEngine;
//强化装备回应
public class RecvNM_SPC_INTENSIFYITEMRES : NetMsg
{
    private byte errorcode;
    private int beforeLevel;
    private int afterLevel;
    private int i4CostGold;
    private int i4CostYuanBao;
    private int i4ReturnGold;
    private byte isPassLevel;
    public RecvNM_SPC_INTENSIFYITEMRES()
    {
        m_ID = (int)NETMSGHEADDEFINE.SPC_INTENSIFYITEMRES;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    
    public override NetMsg Clone()
    {
        return new RecvNM_SPC_INTENSIFYITEMRES();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The summary text is chosen by first match: pass flag 1 with returned gold, then pass
        // flag 1 alone, then returned gold alone, then zero yuanbao cost, and otherwise the
        // general form. For example, before 5, after 7, gold 100, yuanbao 0, return 0 and flag 0
        // select text 10342 with arguments 100, 5 and 7. An equal or lower after-level shows no
        // summary.
        if (afterLevel - beforeLevel > 0)
        {
            if (isPassLevel == 1 && i4ReturnGold != 0 )
            { 
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10339), i4CostGold, i4CostYuanBao, beforeLevel, afterLevel, i4ReturnGold), 3);
            }
            else if (isPassLevel == 1)
            { 
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10340), i4CostGold, i4CostYuanBao, beforeLevel, afterLevel), 3);
            }
            else if (i4ReturnGold != 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10341), i4CostGold, i4CostYuanBao, beforeLevel, afterLevel, i4ReturnGold), 3);
            }
            else if (i4CostYuanBao == 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10342), i4CostGold, beforeLevel, afterLevel), 3);
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10343), i4CostGold, i4CostYuanBao, beforeLevel, afterLevel), 3);
            }
        }
        // Error handling runs whatever the level change was. A code matching none of the cases
        // adds nothing here.
        switch ((IntensifyItemRes)errorcode)
        {
            case IntensifyItemRes.INTENSIFYITEM_SUCCESS:
                if (EquipManager.Get().m_EquipBroad != null)
                {
                    EquipManager.Get().m_EquipBroad.ShowQiangHuaBoomAni();
                }
                break;
            case IntensifyItemRes.INTENSIFYITEM_NOTENOUGHGOLD:
                // These messages pass text already resolved through GetDicText, with a second
                // argument of 3, rather than a raw text id.
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10001), 3);
                break;
            case IntensifyItemRes.INTENSIFYITEM_NOTENOUGHMALLMONEY:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case IntensifyItemRes.INTENSIFYITEM_ITEMERR:
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(24027), 3);
                break;
            case IntensifyItemRes.INTENSIFYITEM_NOTEQUIP:
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(24026), 3);
                break;
            case IntensifyItemRes.INTENSIFYITEM_MAXLV:
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(24016), 3);
                break;
            case IntensifyItemRes.INTENSIFYITEM_INBATTLEGROUND:
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(24025), 3);
                break;

        }

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Field order must match the sender: one byte, five ints, then one byte.
        errorcode = UnFormatByte();
        beforeLevel = UnFormatInt();
        afterLevel = UnFormatInt();
        i4CostGold = UnFormatInt();
        i4CostYuanBao = UnFormatInt();
        i4ReturnGold = UnFormatInt();
        isPassLevel = UnFormatByte();

        EndUnFormat();
    }
}
