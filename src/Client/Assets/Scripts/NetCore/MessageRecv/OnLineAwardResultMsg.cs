/*
 * Turns the server's online-reward result into a scrolling notice. UnFomatMsg reads a goods count
 * and then that many (quantity, goods id) int pairs into two parallel arrays. ShowAwardTipLabel
 * formats one line per entry and queues only the lines whose goods id lies in 710001–719999.
 * FomatMsg writes just the header and a single byte 1.
 */
using UnityEngine;

public class OnLineAwardResultMsg : NetMsg
{
    short m_Exp;          //经验     
    short m_Money;       //金钱
    short m_Soul;        //灵魂
    short m_GoodsTypeNum;//物品种类数
    int[] m_GoodsNum;   //物品数量 
    int[] m_GoodsId;     //物品id
    public OnLineAwardResultMsg()
    {
        this.m_ID = 868;
        this.m_MsgLen = 0;
        this.m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();

        FormatByte(1);
        return EndFormat();
    }

    //克隆消息包
    public override NetMsg Clone()
    {
        return new OnLineAwardResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ShowAwardTipLabel();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The count is read first because it sizes both arrays. Each entry on the wire is quantity
        // then id. A count of 0 gives empty arrays and skips the loop.
        m_GoodsTypeNum = NetMsg.UnFormatShort();
        m_GoodsNum = new int[m_GoodsTypeNum];
        m_GoodsId = new int[m_GoodsTypeNum];
        for (int i = 0; i < m_GoodsTypeNum; i++)
        {
            m_GoodsNum[i] = NetMsg.UnFormatInt();
            m_GoodsId[i] = NetMsg.UnFormatInt();
        }
        EndUnFormat();    
    }

    /// <summary>
    /// //显示在线奖励跑马灯
    /// </summary>
    public void ShowAwardTipLabel()
    {
        string tempAllString = string.Empty;
        string tempstr = string.Empty;
        if (m_GoodsTypeNum != 0)
        { 
            // The template is fetched once and reused for every entry. When there are no goods it
            // stays empty and the loop never runs.
            tempstr = GameUI.Get().GetDicText(10020);
        }
       
        string[] strParam = new string[2];
        for (int i = 0; i < m_GoodsTypeNum; i++)
        {
           // The template is copied for each entry so that string.Format fills the raw template,
           // not the previous entry's formatted text.
           string  tempstribtm = tempstr;

            Item tempItem;
            // Ids above 10000000 are built through initItemFromLction, all others through
            // initItemMain.
            if (m_GoodsId[i] > 10000000)
            {
                tempItem = Item.initItemFromLction(m_GoodsId[i], 0);
            }
            else
            {
                tempItem = Item.initItemMain(m_GoodsId[i], 0);
            }

            strParam[0] = m_GoodsNum[i].ToString();
           strParam[1] = tempItem.attribute_normal.name;

           if (tempItem.attribute_normal.itemNumber <= 719999 && tempItem.attribute_normal.itemNumber >= 710001)
           {
               strParam[1] += GameUI.Get().GetDicText(10086);
           }
           // The template's {0} takes the quantity and {1} the item name.
           tempstribtm = string.Format(tempstribtm, strParam);
           tempstribtm += "\n";
           // Entries outside 710001–719999 are formatted but dropped, so only matching ids reach
           // the notice.
           if (m_GoodsId[i] <= 719999 && m_GoodsId[i] >= 710001)
           {
               tempAllString += tempstribtm;
           }
        }

        
        // Nothing is queued when no entry matched.
        if (!string.IsNullOrEmpty(tempAllString))
        {
            ScreenFlowWordMgr.Get().Add(tempAllString);
        }
        
    }
}
