/*
 * Runs the camp-selection window and the messages for joining a camp. ShowPanel records which camp
 * is recommended and opens the window; the text of the window's tip depends on that id. A join
 * request is flagged as recommended when it names the recorded camp. When a join succeeds, the
 * camp is stored on the player's data and the name and title above the player are refreshed.
 */
using UnityEngine;

public class BarracksManager : UIBase
{
    private static BarracksManager m_Manager = null;

    public BarracksBroad m_broad;

    private int m_itype = -1;
    /// <summary>
    /// Camp id shown in the tip. 0 selects the random-choice text.
    /// </summary>
    private int m_iBarracksId = -1;

    /// <summary>
    /// 推荐阵营
    /// </summary>
    public byte m_RecordRecommendID;
    
    public static BarracksManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BarracksManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BarracksManager";
        m_SrcName = "BarracksBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_broad != null)
        {
            m_broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                SetMainContent();
                m_broad.m_goNotice.SetActiveRecursively(false);
                m_broad.transform.localPosition = Vector3.zero;
            }

            // Input to other UI is blocked while this board is open and allowed again when it
            // closes.
            ForbidOperate.Get().ForbidOtherOperate(m_broad.gameObject, isShow, false);

        }
    }
    public override void Show()
    {
        if (m_broad == null)
        {
            Show(true);
        }
        else
        {
            bool isActive = m_broad.gameObject.active;
            Show(!isActive);
        }
    }

    public void ShowPanel(int barracksId)
    {
        m_iBarracksId = barracksId;
        // The id is also cut to a byte so it can be compared with the byte camp id in
        // SendJoinMsgToSer.
        m_RecordRecommendID = (byte)barracksId;
        Show(true);
    }

    void SetMainContent()
    {
        string str = string.Empty;

        // Id 0 uses the random-choice tip. Any other id puts that camp's name into the tip text.
        if (m_iBarracksId == 0)
            str = "随机选项阵营可以获得额外的元宝奖励";
        else
            str = "选择“" + BarracksBut.GetBarracksNameById(m_iBarracksId) + "”阵营可以获得额外元宝的奖励";
        m_broad.m_lblTishi.text = str;
    }

    #region 发送数据与收数据
    public void SendJoinMsgToSer(byte barracksId)
    {
        SendJoinBarracksMsg msg = new SendJoinBarracksMsg();
        msg.m_i64RoleID = GameMain.m_sGameMain.m_Me.GetGUID();
        msg.m_BarracksID = barracksId;
        // The recommended flag is 1 only when the chosen camp matches the id last passed to
        // ShowPanel.
        if (m_RecordRecommendID == barracksId)
            msg.m_IsRecommend = 1;
        else
            msg.m_IsRecommend = 0;
        msg.Send();
    }
    public void SendRandomMsg()//发送随机选择阵营请求包
    {
        SendRandomBarracksMsg msg = new SendRandomBarracksMsg();
        msg.m_i64RoleID = GameMain.m_sGameMain.m_Me.GetGUID();
        msg.Send();
    }
    #endregion

    #region 工具类
    /// <summary>
    /// 根据阵营Id返回对应的阵营种族名
    /// </summary>
    /// <param name="RaceId"></param>
    /// <returns></returns>
    public static string GetRaceNameById(int RaceId)
    {
        switch (RaceId)
        {
            case 1:
                return "人";
            case 2:
                return "仙";
            case 3:
                return "妖";
            default:
                return string.Empty;
        }
    }
    #endregion

    public void ShowHeadBarracksName()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;
        me.updateNameAndTitle();
    }

    public void JoinBarracksSucceed(int m_barracksId,int m_YuanBaoCnt)
    {
        string str = "您成功加入“" + BarracksBut.GetBarracksNameById(m_barracksId) + "”";
        ChatManager.Get().AddSysText(str);
        Show(false);
        // The camp id is stored on the player's data before the name and title are refreshed.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iBarracksId = m_barracksId;
        ShowHeadBarracksName();
    }

    #region 他人阵营显示设置相关
    public void SynOtherBarracksName(ObjOther other)
    {
        // Nothing is refreshed when the other player has no camp name or no name and title object
        // yet.
        if (other.GetBarracksName() == string.Empty || other.m_NameAndTitle == null)
            return;
        other.updateNameAndTitle();
    }
    #endregion
}
