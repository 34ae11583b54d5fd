/// <summary>
/// Shows a new challenge notice once the athletics feature is enabled. A type of 0 queues a
/// centered announcement naming the challenger and, unless the GUID is the local player's, shows
/// the challenge button for that GUID. Any other type hands the GUID and name to the
/// single-challenge prompt.
/// </summary>
public class RecvNewChallengeMsg : NetMsg
{
    /// <summary>
    /// 数字代表特定类型推送
    /// </summary>
    private byte type;
    private System.Int64 guid;
    private string name;
    public RecvNewChallengeMsg()
    {
        m_ID = MsgID.RECV_NEW_TIAOZHAN;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvNewChallengeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        // Decoding runs first, so a disabled feature still consumes the message but shows nothing.
        if (!AthleticsHonourManager.AthleticsEnable())
        {
            return;
        }
        if (type == 0)
        {
            AfficheManager.Get().AfficheQueue(System.String.Format(GameUI.Get().GetDicText((int)TextId.CHALLENGE_JINGJISINGLE), name), (int)eCHATSHOWTYPE.SHOW_CENTER);

            if (guid != GameMain.m_sGameMain.m_Me.GetGUID())
            {
                MainManager.Get().SetJingJiBut(true, guid);
            }
        }
        else
        {
            ChallengeSingleManager.Get().ShowTZTiShi(true, guid, name);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        type = NetMsg.UnFormatByte();
        guid = NetMsg.UnFormatInt64();
        name = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
    }
}
