/*
 * Builds request 176, which writes a target role, then soul pairs, then partner IDs. The counts
 * iSoulNum and iPartnerNum are written as the caller set them, not taken from the collections.
 * Each dictionary entry becomes two ints.
 */
using System.Collections.Generic;

//保存历练 176
public class SendSaveTrainMsg : NetMsg
{
    public int iDestRoleId;
    public byte iDestRoleType;

    public int iSoulNum;
    public Dictionary<int, int> soulList;

    public int iPartnerNum;
    public List<int> partnerList;

    public SendSaveTrainMsg()
        : base()
    {
        m_ID = 176;
        m_MsgLen = 0;
        m_Secret = 111;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt(iDestRoleId);
        NetMsg.FormatByte(iDestRoleType);
        NetMsg.FormatInt(iSoulNum);
        // Each entry goes out as key then value, in dictionary enumeration order, and a null
        // soulList or partnerList throws here.
        foreach (KeyValuePair<int, int> soul in soulList)
        {
            NetMsg.FormatInt(soul.Key);
            NetMsg.FormatInt(soul.Value);
        }
        NetMsg.FormatInt(iPartnerNum);
        for (int i = 0; i < partnerList.Count; i++)
        {
            NetMsg.FormatInt(partnerList[i]);
        }
        return NetMsg.EndFormat();
    }
}
