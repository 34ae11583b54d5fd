/*
 * Drives the newcomer tutorial from the server: Execute stores the newcomer flag on the local
 * player, then maps the step index to nothing, to a LoadCommond built from a panel check, or
 * straight to a guide call. Each Load method tests its panel state and returns false when the
 * panel is not ready. Otherwise it calls Guide for its own step with status UNDONE and returns
 * true. FomatMsg writes the head and the index byte for the outgoing direction.
 */
using Games.GlobeDefine;

public class RecvNewComerGuidMsg : NetMsg
{
    public byte m_index;
    public int flag;
    public RecvNewComerGuidMsg()
    {
        m_ID = MsgID.RECV_NEWCOMER_GUIDE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNewComerGuidMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        // The flag is stored before the index is checked, so it updates even when the index says
        // no guide is running.
        GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerFlag = this.flag;

        if (this.m_index == (int)NewComerGuideManager.ISDOINGCODEWORD.DOINGNOTHING)
        {
            // 引导未开始 
            return;
        }
        // Five index values get special handling; any other value is passed to Guide as the step
        // number with status UNDONE.
        if (this.m_index == (int)NewComerGuideManager.ISDOINGCODEWORD.DOINGANNOUNCEMENTEND)
        { 
            // 公告结束
            new LoadCommond(LoadAnnouncement);
        }
        else if (this.m_index == (int)NewComerGuideManager.ISDOINGCODEWORD.DOINGMAP)
        {
            // 开启地图
            new LoadCommond(LoadMap);
        }
        else if (this.m_index == (int)NewComerGuideManager.ISDOINGCODEWORD.DOINGREWARD)
        {
            // 查看立即领取界面
            new LoadCommond(LoadReward);
        }
        else if(this.m_index == (int)NewComerGuideManager.ISDOINGCODEWORD.DOINGCLOSEMAP)
        {
            new LoadCommond(LoadMapClose);
        }
        else if(this.m_index == (int)NewComerGuideManager.ISDOINGCODEWORD.DOINGZHAOBINGOVER)
        {
            new LoadCommond(LoadZhaoBingOver);
        }
        else
        {
            // 正在引导新手 
            NewComerGuideManager.Get().Guide((int)this.m_index, (int)NewComerGuideManager.EGUIDESTATUS.UNDONE);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_index = NetMsg.UnFormatByte();
        this.flag = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatByte(this.m_index);
        return NetMsg.EndFormat();
    }


    private bool LoadMap() // 加载地图
    {
        // Not ready while the world map board is missing or inactive; only a visible map lets the
        // map step proceed.
        if (MapManager.Get().m_WorldMapBroad == null || (MapManager.Get().m_WorldMapBroad != null && MapManager.Get().m_WorldMapBroad.gameObject.active == false))
        {
            return false;
        }
        // 开启地图
        NewComerGuideManager.Get().Guide((int)NewComerGuideManager.ISDOINGCODEWORD.DOINGMAP, (int)NewComerGuideManager.EGUIDESTATUS.UNDONE);
        return true;
    }

    private bool LoadReward() // 加载领取界面
    {
        // The same test against the reward board: it must exist and be active.
        if (RewardManager.Get().m_RB == null || (RewardManager.Get().m_RB != null && RewardManager.Get().m_RB.gameObject.active == false))
        {
            return false;
        }
        // 查看立即领取
        NewComerGuideManager.Get().Guide((int)NewComerGuideManager.ISDOINGCODEWORD.DOINGREWARD, (int)NewComerGuideManager.EGUIDESTATUS.UNDONE);
        return true;
    }

    private bool LoadMapClose()// 加载关闭地图
    {
        if (MapManager.Get().m_WorldMapBroad == null || (MapManager.Get().m_WorldMapBroad != null && MapManager.Get().m_WorldMapBroad.gameObject.activeSelf == false))
        {
            return false;
        }
        // The map is hidden before the close-map step is reported.
        MapManager.Get().Show(false);
        NewComerGuideManager.Get().Guide((int)NewComerGuideManager.ISDOINGCODEWORD.DOINGCLOSEMAP, (int)NewComerGuideManager.EGUIDESTATUS.UNDONE);
        return true;
    }

    private bool LoadZhaoBingOver()
    {
        // Returns false for as long as MainBroad.m_bIsBegin is true.
        if (MainBroad.m_bIsBegin == true)
            return false;
        NewComerGuideManager.Get().Guide((int)NewComerGuideManager.ISDOINGCODEWORD.DOINGZHAOBINGOVER, (int)NewComerGuideManager.EGUIDESTATUS.UNDONE);

        return true;
    }


    private bool LoadAnnouncement() // 加载公告
    {
        // The opposite of the map checks: this proceeds only when the board exists and is
        // inactive, that is, closed.
        if (AnouncementBoardManager.Get().m_Board == null || (AnouncementBoardManager.Get().m_Board != null && AnouncementBoardManager.Get().m_Board.gameObject.active == true))
        {
            return false;
        }
        // 公告引导
        NewComerGuideManager.Get().Guide((int)NewComerGuideManager.ISDOINGCODEWORD.DOINGANNOUNCEMENTEND, (int)NewComerGuideManager.EGUIDESTATUS.UNDONE);
        return true;
    }
} 
