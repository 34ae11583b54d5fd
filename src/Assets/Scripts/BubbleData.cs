/*
 * Holds notice flags and timers as plain public fields, plus a fixed two-way id map. SetData is
 * the only method that changes them, and it sets the login timer to 300 whenever the resulting
 * login flag is 1.
 */
using System.Collections.Generic;
//气泡数据类
public class BubbleData
{
    public byte m_loginNotice = 0;
    public float m_loginNoticeTime = 0;
    public byte m_treasureBox = 0;
    public Dictionary<int, int> m_keyAndBoxDic = new Dictionary<int, int>();
    public Dictionary<int, string> m_noticeDic = new Dictionary<int, string>();

    public float m_partnerNoticeTime = 0;
    public byte m_partnerNotice = 0;

    public byte m_skillNotice = 0;

    public byte m_signNotice = 0;

    public byte m_buyVipGift = 0;

    public BubbleData()
    {
        // Ten entries: each id from 2520011 to 2520015 maps to the matching id from 2520021 to
        // 2520025 and back again, so a lookup from either side finds its partner.
        m_keyAndBoxDic.Add(2520011, 2520021);
        m_keyAndBoxDic.Add(2520012, 2520022);
        m_keyAndBoxDic.Add(2520013, 2520023);
        m_keyAndBoxDic.Add(2520014, 2520024);
        m_keyAndBoxDic.Add(2520015, 2520025);
        m_keyAndBoxDic.Add(2520021, 2520011);
        m_keyAndBoxDic.Add(2520022, 2520012);
        m_keyAndBoxDic.Add(2520023, 2520013);
        m_keyAndBoxDic.Add(2520024, 2520014);
        m_keyAndBoxDic.Add(2520025, 2520015);
    }
    
    public void SetData(byte loginnotice,byte buyvipgift)
    {
        // An incoming 2 leaves the stored flag as it is; if that stored flag was already 1, the
        // timer below is still reset to 300.
        if (loginnotice != 2)
            m_loginNotice = loginnotice;
        m_buyVipGift = buyvipgift;
        if (this.m_loginNotice == 1)
        {
            this.m_loginNoticeTime = 300;
        }
    }
}
