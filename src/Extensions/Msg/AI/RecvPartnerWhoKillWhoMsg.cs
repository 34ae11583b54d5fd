/*
 * Reads four names and shows a kill notice built from them as a floating screen message. A-side
 * names go before dictionary text 10061 and B-side names after it. Each side has an optional
 * partner name, joined to it by text 10062. Each parse overwrites all four fields.
 */
using UnityEngine;

public class RecvPartnerWhoKillWhoMsg : NetMsg
{
    private string Aname = string.Empty;//主角名
    private string Apartner = string.Empty;//佣兵
    private string Bname = string.Empty;
    private string Bpartner = string.Empty;
    public RecvPartnerWhoKillWhoMsg()
    {
        m_ID = 958;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        RecvPartnerWhoKillWhoMsg msg = new RecvPartnerWhoKillWhoMsg();
        return msg;
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        string dis = string.Empty;
        string str = GameUI.Get().GetDicText(10061);//击杀
        string str1 = GameUI.Get().GetDicText(10062);//和它的伙伴
        // When Apartner is empty, Aname is used alone, even if Aname is empty too.
        if (Apartner == string.Empty)
        {
            if (Bpartner == string.Empty)
            {
                dis = Aname + str + Bname;
            }
            else
            {
                dis = Aname + str + Bname + str1 + Bpartner;
            }
        }
        else
        {
            // With a partner but no Aname, the partner stands in for the A side. Example: Apartner
            // P, Bname B and an empty Bpartner give P + text 10061 + B.
            if (Aname == string.Empty)
            {
                if (Bpartner == string.Empty)
                {
                    dis = Apartner + str + Bname;
                }
                else
                {
                    dis = Apartner + str + Bname + str1 + Bpartner;
                }
            }
            else
            {
                // When both A names are present, Aname, text 10062 and Apartner lead. So text
                // 10062 appears twice when Bpartner is also set.
                if (Bpartner == string.Empty)
                {
                    dis = Aname + str1 + Apartner + str + Bname;
                }
                else
                {
                    dis = Aname + str1 + Apartner + str + Bname + str1 + Bpartner;
                }
            }
        }
        ScreenFlowWordMgr.Get().Add(dis, 0);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        Aname = UnFormatString();
        Apartner = UnFormatString();
        Bname = UnFormatString();
        Bpartner = UnFormatString();
        EndUnFormat();
    }
}
