/*
 * Drives a three-board ranking panel for the level, partner and wealth boards. It copies each
 * board's row arrays from HonourManager, builds or reuses one cell GameObject per row, and pages
 * the cells four at a time. m_SceneType picks the board, and nearly every method switches on it;
 * ChangeTag sets it, then ShowScene re-runs tag sprites, data copy, cell layout and remaining time
 * in that order. When the local player is missing from a board, a row with level -1 is appended
 * and its cell is pinned below the list, outside paging. Clicking a name stores the row's guid and
 * name on the manager and sends a detail request, and ShowOtherPlayerDetail later reads them back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;


/// <summary>
/// 荣誉榜
/// </summary>
public class HonourBroad : MonoBehaviour 
{
    /// <summary>
    /// 荣誉榜管理器
    /// </summary>
    HonourManager m_Manager;

    /// <summary>
    /// 等级榜cell
    /// </summary>
    public GameObject m_PowerCellPrefab;

    /// <summary>
    /// 伙伴榜cell
    /// </summary>
    public GameObject m_PartnerCellPrefab;

    /// <summary>
    /// 财富榜cell
    /// </summary>
    public GameObject m_WealthCellPrefab;

    /// <summary>
    /// 等级榜容器
    /// </summary>
    public GameObject m_PowerPanel;

    /// <summary>
    /// 伙伴榜容器
    /// </summary>
    public GameObject m_PartnerPanel;

    /// <summary>
    /// 财富榜容器
    /// </summary>
    public GameObject m_WealthPanel;

    /// <summary>
    /// 角标sprite
    /// </summary>
    public UISprite [] m_TagSprite;

    /// <summary>
    /// 所有cell数据
    /// </summary>
    PowerCellData [] m_PowerCellData;
    /// <summary>
    /// Row arrays for the partner and wealth boards, refreshed from the manager by SetData; each
    /// may end with the appended own row.
    /// </summary>
    PartnerCellData [] m_PartnerCellData;
    /// <summary>
    /// Assigned on every SetData, so an own row appended here replaces only this reference and is
    /// not added to the manager's array.
    /// </summary>
    WealthCellData [] m_WealthCellData;

    /// <summary>
    /// 界面中cell列表
    /// </summary>
    ArrayList m_PowerCellObjs;
    /// <summary>
    /// Cell objects per board, reused across refreshes in row order. The pinned own cell is taken
    /// out of these lists so paging never hides or counts it.
    /// </summary>
    ArrayList m_PartnerCellObjs;
    /// <summary>
    /// Paging reads Count from the list of the current board, so these lists must match the board's
    /// rows minus the pinned own cell.
    /// </summary>
    ArrayList m_WealthCellObjs;

    /// <summary>
    /// 自己的cell放到的坐标，固定在下方
    /// </summary>
    Vector3 m_OwnPanelVector3;

    /// <summary>
    /// 自己的cell
    /// </summary>
    GameObject m_OwnPanel;

    /// <summary>
    /// 领取奖励按钮
    /// </summary>
    Transform m_JiangLiButton;

    /// <summary>
    /// 排行榜结束剩余时间
    /// </summary>
    UILabel m_RemainTimeLabel;

    /// <summary>
    /// 目前打开的界面
    /// 0:等级榜 1:伙伴榜 2:财富榜
    /// </summary>
    int m_SceneType;

    /// <summary>
    /// 公共图集
    /// </summary>
    UIAtlas m_PublicAtlas;

    /// <summary>
    /// Runs before Start, so the DragWindow component is gone before any setup.
    /// </summary>
    void Awake()
    {
        Destroy(gameObject.GetComponent<DragWindow>());
    }

	// Use this for initialization
	void Start () 
    {
        // Two-way link: the manager gets a reference back to this panel, and the panel is added to
        // GameUI's m_GameList.
        m_Manager = HonourManager.Get();
        m_Manager.m_HonourBroad = this;
        GameUI.Get().m_GameList.Add(m_Manager);

        m_PublicAtlas = GameUI.Get().m_PubBGAtlas;
        // Starts at zero scale so it is not visible. SetAwardButtonState changes colour and
        // collider only, never the scale.
        m_JiangLiButton = transform.FindChild("ButtonPanel/JiangLiButton");
        m_JiangLiButton.localScale = Vector3.zero;
        m_RemainTimeLabel = transform.FindChild("RemainTime").GetComponent<UILabel>();

        // Created here and not in field initialisers; ShowPanel and the paging methods assume
        // these lists are non-null, so Start must run before any refresh.
        m_PowerCellObjs = new ArrayList();
        m_PartnerCellObjs = new ArrayList();
        m_WealthCellObjs = new ArrayList();

        // Local position, relative to this transform, where the player's own cell is placed once
        // SetCellData reparents it here.
        m_OwnPanelVector3 = new Vector3(8.4f, -228, 0);

        // Applied to the three prefabs before any cell is cloned, so every Instantiate in
        // ShowPanel copies the shared background setup.
        GameUI.Get().SetPublicBg(this.m_PowerCellPrefab.transform);
        GameUI.Get().SetPublicBg(this.m_PartnerCellPrefab.transform);
        GameUI.Get().SetPublicBg(this.m_WealthCellPrefab.transform);

        // The manager holds the page label; SetCurPageNum writes "current/total" into it.
        HonourManager.Get().m_PageTipLabel = transform.FindChild("PagTip").GetComponent<UILabel>();

        // 设置字体
        SetFont();

        //请求数据
        GodRegionManager.Get().SetParent(transform, new Vector3(0.0f, 0.0f, -5.0f), HonourManager.Get());

        // Opens the panel through the manager. Once the manager has data it is expected to call
        // ShowScene.
        m_Manager.Show(true);
	}

    /// <summary>
    /// 设置字体
    /// </summary>
    void SetFont()
    {
        // Broadcast reaches this object and all children, including the cell prefabs; receivers
        // without SetLabel are skipped because of DontRequireReceiver.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        // Font size 22 is pushed the same way, after the font itself.
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 显示界面，刷新界面内容
    /// </summary>
    public void ShowScene()
    {
        //若已存在自身cell，先销毁
        if (m_OwnPanel != null && m_OwnPanel.active)
        {
            // Destroyed immediately, not at frame end, because SetData and ShowPanel run right
            // after and may build a new own cell in the same frame.
            UnityEngine.Object.DestroyImmediate(m_OwnPanel);
        }

        // The award button is re-enabled on each refresh. ShowPanel may turn it off again through
        // SetAwardState or the own-cell path, so this call must come first.
        SetAwardButtonState(true);

        // Order matters: SetData must fill the arrays, including the appended own row, before
        // ShowPanel reads their lengths, and m_SceneType must already be set for every step.
        SetTagSprite();
        SetData();
        ShowPanel();
        UpdateTime();
    }

    /// <summary>
    /// 根据类型设置tag
    /// </summary>
    void SetTagSprite()
    {
        for (int i = 0; i < m_TagSprite.Length; ++i)
        {
            if (i == m_SceneType)
            {
                // The selected tag's sprite name has every '1' swapped to '2', and the other tags
                // go back from '2' to '1'. The selected/unselected pair is told apart only by
                // those digits in the names.
                m_TagSprite[i].spriteName = m_TagSprite[i].spriteName.Replace('1', '2');
            }
            else
            {
                m_TagSprite[i].spriteName = m_TagSprite[i].spriteName.Replace('2', '1');
            }

            // Resizes the sprite to match the new sprite's pixel size.
            m_TagSprite[i].MakePixelPerfect();
        }
    }

    /// <summary>
    /// 改变界面，更换排行榜
    /// </summary>
    /// <param name="param">0:等级榜，1:伙伴榜，2:财富榜</param>
    void ChangeTag(int param)
    {
        // Accepts 0, 1 or 2. Any other value matches no switch case, and ShowPanel would then
        // dereference a null list.
        m_SceneType = param;
        ShowScene();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    void SetData()
    {
        // References are taken fresh from the manager each time, so an own row appended on a
        // previous refresh is dropped before SetOwnData adds a new one if needed.
        m_PowerCellData = m_Manager.m_PowerCellData;
        m_PartnerCellData = m_Manager.m_PartnerCellData;
        m_WealthCellData = m_Manager.m_WealthCellData;

        //设置自身数据
        SetOwnData();
    }

    /// <summary>
    /// 更新活动剩余时间
    /// </summary>
    public void UpdateTime()
    {
        // Remaining time is truncated to int seconds and multiplied by 1000 before formatting. A
        // value of zero or below leaves the label showing its previous text.
        switch (m_SceneType)
        {
            case 0:
                if (m_Manager.m_PowerRemainTime > 0)
                {
                    m_RemainTimeLabel.text = BufferBroad.Get().TimeFormat(((int)m_Manager.m_PowerRemainTime) * 1000);
                }

                break;
            case 1:
                if (m_Manager.m_PartnerRemainTime > 0)
                {
                    m_RemainTimeLabel.text = BufferBroad.Get().TimeFormat(((int)m_Manager.m_PartnerRemainTime) * 1000);
                }

                break;
            case 2:
                if (m_Manager.m_WealthRemainTime > 0)
                {
                    m_RemainTimeLabel.text = BufferBroad.Get().TimeFormat(((int)m_Manager.m_WealthRemainTime) * 1000);
                }

                break;
        }
    }
    
    /// <summary>
    /// 显示界面
    /// </summary>
    void ShowPanel()
    {
        // Every refresh returns to the first page.
        HonourManager.Get().m_CurPageNum = 0;
        int count = 0;
        ArrayList list = null;
        GameObject cell = null;

        //重置位置
        ResetPos(m_SceneType);

        //根据界面类型设置cell数量以及cell列表等信息
        switch (m_SceneType)
        {
            case 0:
                // A null array is treated as an empty board, and that board's award is marked
                // finished so SetAwardState greys the button.
                if (m_PowerCellData == null)
                {
                    count = 0;
                    m_Manager.m_PowerAwardFinished = true;
                }
                else
                {
                    count = m_PowerCellData.Length;
                }

                list = m_PowerCellObjs;
                cell = m_PowerCellPrefab;

                m_PowerPanel.SetActiveRecursively(true);
                m_PartnerPanel.SetActiveRecursively(false);
                m_WealthPanel.SetActiveRecursively(false);

                break;
            case 1:
                if (m_PartnerCellData == null)
                {
                    count = 0;
                    m_Manager.m_PartnerAwardFinished = true;
                }
                else
                {
                    count = m_PartnerCellData.Length;
                }

                list = m_PartnerCellObjs;
                cell = m_PartnerCellPrefab;

                m_PowerPanel.SetActiveRecursively(false);
                m_PartnerPanel.SetActiveRecursively(true);
                m_WealthPanel.SetActiveRecursively(false);

                break;
            case 2:
                if (m_WealthCellData == null)
                {
                    count = 0;
                    m_Manager.m_WealthAwardFinished = true;
                }
                else
                {
                    count = m_WealthCellData.Length;
                }

                list = m_WealthCellObjs;
                cell = m_WealthCellPrefab;

                m_PowerPanel.SetActiveRecursively(false);
                m_PartnerPanel.SetActiveRecursively(false);
                m_WealthPanel.SetActiveRecursively(true);

                break;
        }

        GameObject go = null;

        //若界面中cell比data少，删除多余的cell
        if (count < list.Count)
        {
            // i is never incremented: each Remove shifts the next surplus cell down to index
            // count, so the loop ends when list.Count equals count.
            for (int i = count; i < list.Count; )
            {
                go = list[i] as GameObject;
                go.SetActiveRecursively(false);
                list.Remove(go);
                GameObject.DestroyImmediate(go);
            }
        }

        // Vertical gap between rows inside a page.
        int space = 60;

        //根据data创建cell若不够则创建，若够则设置
        for (int i = 0; i < count; ++i)
        {
            if (i < list.Count)
            {
                go = list[i] as GameObject;
                go.transform.parent = cell.transform.parent;
                // i % 4 gives a slot within the current page, so each page reuses the same four
                // positions. Example: i = 5 gives slot 1, 60 units below the prefab; only one page
                // is active at a time, so overlapping cells on other pages stay hidden.
                go.transform.localPosition = cell.transform.localPosition + new Vector3(0, -(i % 4) * space, 0);
            }
            else
            {
                // New cells are cloned from the prefab and given the prefab's parent and scale 1,
                // then appended, so list index equals row index.
                go = (GameObject)GameObject.Instantiate(cell);
                go.name = "cell_" + i;
                go.transform.parent = cell.transform.parent;
                go.transform.localPosition = cell.transform.localPosition + new Vector3(0, -(i % 4) * space, 0);
                go.transform.localScale = Vector3.one;
                list.Add(go);
            }

            // Called for every row, including reused cells, so colours, highlight and labels are
            // rewritten each refresh.
            SetCellData(go.transform, i);
        }

        //列表包含自身cell，将自身cell移出
        if (m_OwnPanel != null && list.Contains(m_OwnPanel))
        {
            // SetCellData has reparented the own cell and stored it in m_OwnPanel. It leaves the
            // list here so it stays visible on every page and is left out of the page count;
            // ShowScene destroys it on the next refresh.
            list.Remove(m_OwnPanel);
        }

        //若奖励领取完成禁用奖励按钮
        SetAwardState();

        //设置当前显示的cell
        SetCurPageNum();
    }

    /// <summary>
    /// 响应点击左右按钮，改变当前页，即cell可见范围
    /// </summary>
    /// <param name="param">1:下一页，-1:上一页</param>
    void ChangePage(int param)
    {
        ArrayList list = null;

        switch (m_SceneType)
        {
            case 0:
                list = m_PowerCellObjs;
                break;
            case 1:
                list = m_PartnerCellObjs;
                break;
            case 2:
                list = m_WealthCellObjs;
                break;
        }

        //如果当前已经是第一页，点击上一页
        if (HonourManager.Get().m_CurPageNum <= 0 && param == -1)
        {
            return;
        }

        //如果当前已经是最后一页，点击下一页
        if ((HonourManager.Get().m_CurPageNum + 1) * 4 >= list.Count && param == 1)
        {
            return;
        }

        // The step is cast to byte before it is added to the page number.
        HonourManager.Get().m_CurPageNum += (byte)param;

        SetCurPageNum();
    }

    /// <summary>
    /// 设置当前显示的cell
    /// </summary>
    public void SetCurPageNum()
    {
        ArrayList list = null;

        // Chooses the same list that ShowPanel filled for the current board.
        switch (m_SceneType)
        {
            case 0:
                list = m_PowerCellObjs;
                break;
            case 1:
                list = m_PartnerCellObjs;
                break;
            case 2:
                list = m_WealthCellObjs;
                break;
        }

        for (int i = 0; i < list.Count; ++i)
        {
            // Only cells with index from page*4 up to but not including (page+1)*4 are active.
            // Example: page 1 shows indices 4 to 7.
            if (i < ((HonourManager.Get().m_CurPageNum + 1) * 4) && i >= HonourManager.Get().m_CurPageNum * 4)
            {
                (list[i] as GameObject).SetActiveRecursively(true);
            }
            else
            {
                (list[i] as GameObject).SetActiveRecursively(false);
            }
        }

        // Page count is the cell count divided by 4, rounded up, with a minimum of 1 so an empty
        // board reads "1/1". Example: 9 cells gives 2 plus 1 = 3 pages.
        int num = list.Count / 4;

        if (list.Count % 4 != 0)
        {
            num++;
        }

        num = Mathf.Max(num, 1);

        HonourManager.Get().m_PageTipLabel.text = (HonourManager.Get().m_CurPageNum + 1) + "/" + num;
    }

    /// <summary>
    /// 设置奖励状态，如果奖励领取完毕，无法再领取
    /// </summary>
    void SetAwardState()
    {
        //若奖励领取完成禁用奖励按钮，并使文字变灰
        if ((m_SceneType == 0 && m_Manager.m_PowerAwardFinished) ||
            (m_SceneType == 1 && m_Manager.m_PartnerAwardFinished) ||
            (m_SceneType == 2 && m_Manager.m_WealthAwardFinished))
        {
            SetAwardButtonState(false);
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="i"></param>
    void SetCellData(Transform parent, int i)
    {
        // Labels gathered in this list are recoloured together below, depending on whether the row
        // belongs to the local player.
        long guid = 0;
        ArrayList list = new ArrayList();

        int level = 0;

        //根据类型进行设置
        switch (m_SceneType)
        {
            case 0:
                parent.FindChild("Level").GetComponent<UILabel>().text = m_PowerCellData[i].m_Level.ToString();
                parent.FindChild("Name").GetComponent<UILabel>().text = m_PowerCellData[i].m_Name;
                // The row index is stored on the name's button component; ShowDetail takes a row
                // index into the same array.
                parent.FindChild("Name").GetComponent<UIMyButtonMessage>().iPara = i;
                parent.FindChild("PartnerSumCount").GetComponent<UILabel>().text = m_PowerCellData[i].m_PartnerSumCount.ToString();
                parent.FindChild("BestQuaPartnerNum").GetComponent<UILabel>().text = m_PowerCellData[i].m_BestQuaPartnerNum.ToString();
                parent.FindChild("AlivePartnerNum").GetComponent<UILabel>().text = m_PowerCellData[i].m_AlivePartnerNum.ToString();
                parent.FindChild("SumFightPower").GetComponent<UILabel>().text = m_PowerCellData[i].m_SumFightPower.ToString();

                guid = m_PowerCellData[i].m_Id;

                list.Add(parent.FindChild("Level").GetComponent<UILabel>());
                list.Add(parent.FindChild("Name").GetComponent<UILabel>());
                list.Add(parent.FindChild("PartnerSumCount").GetComponent<UILabel>());
                list.Add(parent.FindChild("BestQuaPartnerNum").GetComponent<UILabel>());
                list.Add(parent.FindChild("AlivePartnerNum").GetComponent<UILabel>());
                list.Add(parent.FindChild("SumFightPower").GetComponent<UILabel>());

                level = m_PowerCellData[i].m_Level;

                break;
            case 1:
                parent.FindChild("Level").GetComponent<UILabel>().text = m_PartnerCellData[i].m_Level.ToString();
                parent.FindChild("PlayerName").GetComponent<UILabel>().text = m_PartnerCellData[i].m_PlayerName;
                parent.FindChild("PlayerName").GetComponent<UIMyButtonMessage>().iPara = i;
                parent.FindChild("PartnerName").GetComponent<UILabel>().text = m_PartnerCellData[i].m_PartnerName.ToString();
                // The quality number is shown as dictionary text through GetQuaStr.
                parent.FindChild("PartnerQua").GetComponent<UILabel>().text = GetQuaStr(m_PartnerCellData[i].m_PartnerQua);
                parent.FindChild("PartnerLevel").GetComponent<UILabel>().text = m_PartnerCellData[i].m_PartnerLevel.ToString();
                parent.FindChild("FightPower").GetComponent<UILabel>().text = m_PartnerCellData[i].m_FightPower.ToString();

                guid = m_PartnerCellData[i].m_Id;

                list.Add(parent.FindChild("Level").GetComponent<UILabel>());
                list.Add(parent.FindChild("PlayerName").GetComponent<UILabel>());
                list.Add(parent.FindChild("PartnerName").GetComponent<UILabel>());
                list.Add(parent.FindChild("PartnerQua").GetComponent<UILabel>());
                list.Add(parent.FindChild("PartnerLevel").GetComponent<UILabel>());
                list.Add(parent.FindChild("FightPower").GetComponent<UILabel>());

                level = m_PartnerCellData[i].m_Level;

                break;
            case 2:
                parent.FindChild("Level").GetComponent<UILabel>().text = m_WealthCellData[i].m_Level.ToString();
                parent.FindChild("PlayerName").GetComponent<UILabel>().text = m_WealthCellData[i].m_Name;
                parent.FindChild("PlayerName").GetComponent<UIMyButtonMessage>().iPara = i;
                parent.FindChild("Num").GetComponent<UILabel>().text = m_WealthCellData[i].m_Num.ToString();
                parent.FindChild("Award").GetComponent<UILabel>().text = m_WealthCellData[i].m_Award.ToString();

                guid = m_WealthCellData[i].m_Id;

                list.Add(parent.FindChild("Level").GetComponent<UILabel>());
                list.Add(parent.FindChild("PlayerName").GetComponent<UILabel>());
                list.Add(parent.FindChild("Num").GetComponent<UILabel>());
                list.Add(parent.FindChild("Award").GetComponent<UILabel>());

                level = m_WealthCellData[i].m_Level;

                break;
        }

        //若顺位为自身，显示selected
        if (guid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            foreach (UILabel label in list)
            {
                label.color = Color.yellow;
            }

            parent.FindChild("PublicBg4").gameObject.SetActiveRecursively(true);

            //-1为自身cell, 禁用点击和拖拽，使不可选中
            if (level == -1)
            {
                // Reparented to the panel root and placed at the fixed bottom position, so it
                // leaves the scroll content and is not moved by list dragging.
                parent.parent = transform;
                parent.localPosition = m_OwnPanelVector3;

                // The numeric rank label is replaced with dictionary text.
                parent.FindChild("Level").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10249);

                // Drag and collider are switched off so the pinned cell cannot be scrolled or
                // clicked.
                parent.gameObject.GetComponent<UIDragObject>().enabled = false;
                parent.gameObject.GetComponent<BoxCollider>().enabled = false;

                // Recorded so ShowPanel can pull it out of the cell list and ShowScene can destroy
                // it on the next refresh.
                m_OwnPanel = parent.gameObject;

                // A player with no rank on this board gets a disabled award button.
                SetAwardButtonState(false);
            }
            else
            {
                switch (m_SceneType)
                {
                    case 0:
                        // For a ranked own row, a status of 3 marks the board's award as finished;
                        // SetAwardState, which runs after this loop, then greys the button.
                        if (m_PowerCellData[i].m_IsHasGetAward == 3)
                        {
                            m_Manager.m_PowerAwardFinished = true;
                        }

                        break;
                    case 1:
                        if (m_PartnerCellData[i].m_IsHasGetAward == 3)
                        {
                            m_Manager.m_PartnerAwardFinished = true;
                        }

                        break;
                    case 2:
                        if (m_WealthCellData[i].m_IsHasGetAward == 3)
                        {
                            m_Manager.m_WealthAwardFinished = true;
                        }

                        break;
                }
            }
        }
        else
        {
            foreach (UILabel label in list)
            {
                label.color = Color.white;
            }

            parent.FindChild("PublicBg4").gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// 关闭荣誉榜
    /// </summary>
    void ClosePanel()
    {
        // The manager handles the actual hiding.
        m_Manager.Show(false);
    }

    /// <summary>
    /// 返回品阶字符
    /// </summary>
    /// <param name="qua"></param>
    /// <returns></returns>
    string GetQuaStr(int qua)
    {
        string str = string.Empty;

        // Qualities 1 to 4 each map to their own dictionary entry, and any other value, including
        // 0, falls back to entry 10248.
        switch (qua)
        {
            case 1:
                str = GameUI.Get().GetDicText(10253);
                break;
            case 2:
                str = GameUI.Get().GetDicText(10252);
                break;
            case 3:
                str = GameUI.Get().GetDicText(10251);
                break;
            case 4:
                str = GameUI.Get().GetDicText(10250);
                break;
            default:
                str = GameUI.Get().GetDicText(10248);
                break;
        }

        return str;
    }

    /// <summary>
    /// 处理领取奖励
    /// </summary>
    void DealJiangLiPanel()
    {
        //关闭奖励按钮，标记奖励已领取并发送领奖请求
        SetAwardButtonState(false);
     
        switch (m_SceneType)
        {
            case 0:
                m_Manager.m_PowerAwardFinished = true;
                break;
            case 1:
                m_Manager.m_PartnerAwardFinished = true;
                break;
            case 2:
                m_Manager.m_WealthAwardFinished = true;
                break;
        }

        SendNM_SYS_RANKGETAWARDMsg sendNM_SYS_RANKGETAWARD = new SendNM_SYS_RANKGETAWARDMsg();
        // The board type sent is m_SceneType plus one, giving 1, 2 and 3 for the three boards.
        sendNM_SYS_RANKGETAWARD.m_Type = (byte)(m_SceneType + 1);
        sendNM_SYS_RANKGETAWARD.Send();
    }

    /// <summary>
    /// 设置奖励按钮状态
    /// </summary>
    /// <param name="enable"></param>
    void SetAwardButtonState(bool enable)
    {
        if (enable )
        {
            m_JiangLiButton.FindChild("Background").GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            m_JiangLiButton.FindChild("Background").GetComponent<UISprite>().color = Color.gray;
        }

        m_JiangLiButton.GetComponent<BoxCollider>().enabled = enable;
    }

    /// <summary>
    /// 显示detail
    /// </summary>
    /// <param name="param">点击cell上预设的按钮，根据cell序号获取guid， 查看详细信息</param>
    void ShowDetail(int param)
    {
        //根据不同类型设置不同的guid和name
        long guid = 0;
        string name = string.Empty;

        switch (m_SceneType)
        {
            case 0:
                // param is the row index stored in iPara by SetCellData and must be within the
                // current board's array.
                guid = m_PowerCellData[param].m_Id;
                name = m_PowerCellData[param].m_Name;
                
                break;
            case 1:
                guid = m_PartnerCellData[param].m_Id;
                name = m_PartnerCellData[param].m_PlayerName;

                break;
            case 2:
                guid = m_WealthCellData[param].m_Id;
                name = m_WealthCellData[param].m_Name;

                break;
        }

        //如果点击的是自身cell，不能查看详细信息
        if (guid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            return;
        }

        // The guid and name are stored on the manager before the request is sent, so
        // ShowOtherPlayerDetail can read them later.
        m_Manager.m_OtherPlayerGuid = guid;
        m_Manager.m_OtherPlayerName = name;
        NM_BILLBOARD_TRYGETMPCINFOMsg tryGetMpcInfo = new NM_BILLBOARD_TRYGETMPCINFOMsg();
        tryGetMpcInfo.i8MpcGuid = guid;
        tryGetMpcInfo.Send();
    }

    /// <summary>
    /// 显示玩家详细信息
    /// </summary>
    public void ShowOtherPlayerDetail()
    {
        // Reads the guid and name stored by ShowDetail, so it must follow a ShowDetail call.
        OtherDetailManager.Get().SetData(m_Manager.m_OtherPlayerGuid, m_Manager.m_OtherPlayerName, true);
        OtherDetailManager.Get().Show(true);
    }

    /// <summary>
    /// 根据当前排行榜，设置对应数据
    /// </summary>
    void SetOwnData()
    {
        // Only the current board gets an own row; the other arrays keep the references just copied
        // from the manager.
        switch (m_SceneType)
        {
            case 0:
                SetOwenPowerCellData();

                break;
            case 1:
                SetOwenPartnerCellData();

                break;
            case 2:
                SetOwenWealthCellData();

                break;
        }
    }

    /// <summary>
    /// 重置列表位置
    /// </summary>
    public void ResetPos(int type)
    {
        // Moves the current board's scroll content back to local origin so the list starts at its
        // top. The board is picked by m_SceneType.
        switch (m_SceneType)
        {
            case 0:
                m_PowerPanel.transform.FindChild("ScrollPanel/GameObject").localPosition = Vector3.zero;

                break;
            case 1:
                m_PartnerPanel.transform.FindChild("ScrollPanel/GameObject").localPosition = Vector3.zero;

                break;
            case 2:
                m_WealthPanel.transform.FindChild("ScrollPanel/GameObject").localPosition = Vector3.zero;

                break;
        }
    }

    /// <summary>
    /// 玩家等级排行榜，若自身不在榜内，显示自身数据在列表底部
    /// </summary>
    void SetOwenPowerCellData()
    {
        bool hasOwn = false;
        long guid = GameMain.m_sGameMain.m_Me.GetGUID();

        // Linear search by guid; finding any match means the player is ranked and no row is added.
        for (int i = 0; i < m_PowerCellData.Length; ++i)
        {
            if (m_PowerCellData[i].m_Id == guid)
            {
                hasOwn = true;
                break;
            }
        }

        //若榜单中无自身数据
        if (!hasOwn)
        {
            PowerCellData ownData = new PowerCellData();
            ownData.m_Id = guid;
            // Built from live player data, since the board has no entry for the player.
            ownData.m_AlivePartnerNum = GameMain.m_sGameMain.m_Me.m_Data.m_i2YuanCount;
            ownData.m_BestQuaPartnerNum = GameMain.m_sGameMain.m_Me.m_Data.JiaPartnerCnt;
            // -1 is the marker SetCellData uses to recognise and pin this row.
            ownData.m_Level = -1;
            ownData.m_Name = GameMain.m_sGameMain.m_Me.GetName();
            ownData.m_PartnerSumCount = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Count;
            // Summed from player and partner attack powers, not read from board data.
            ownData.m_SumFightPower = GetPlayerSumFightPower();
            ownData.m_IsHasGetAward = 1;

            // The array grows by one slot and the own row is appended last. Example: 10 rows
            // become 11, with the player at index 10.
            PowerCellData[] temp = new PowerCellData[m_PowerCellData.Length + 1];

            for (int i = 0; i < m_PowerCellData.Length; ++i)
            {
                temp[i] = m_PowerCellData[i];
            }

            temp[temp.Length - 1] = ownData;
            m_PowerCellData = temp;
        }
    }

    /// <summary>
    /// 获取玩家总战力
    /// </summary>
    /// <returns></returns>
    public int GetPlayerSumFightPower()
    {
        // Total is the player's own attack power plus m_iAttackPower of every entry in
        // m_GeneralDic. Example: 100 plus partners of 50 and 30 gives 180.
        int result = GameMain.m_sGameMain.m_Me.m_PlayerData.m_AttackPower;

        foreach (DataGeneral data in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Values)
        {
            result += data.m_iAttackPower;
        }

        return result;
    }

    /// <summary>
    /// 玩家财富排行榜，若自身不在榜内，显示自身数据在列表底部
    /// </summary>
    void SetOwenWealthCellData()
    {
        bool hasOwn = false;
        long guid = GameMain.m_sGameMain.m_Me.GetGUID();

        // Same guid search as the power board.
        for (int i = 0; i < m_WealthCellData.Length; ++i)
        {
            if (m_WealthCellData[i].m_Id == guid)
            {
                hasOwn = true;
                break;
            }
        }

        if (!hasOwn)
        {
            WealthCellData ownData = new WealthCellData();
            ownData.m_Id = guid;
            // An unranked player shows the same dictionary text that GetQuaStr uses as its
            // fallback, with count 0.
            ownData.m_Award = GameUI.Get().GetDicText(10248);
            ownData.m_Num = 0;
            ownData.m_Level = -1;
            ownData.m_Name = GameMain.m_sGameMain.m_Me.GetName();
            ownData.m_IsHasGetAward = 1;

            // Appended as the last element, as on the other boards.
            WealthCellData[] temp = new WealthCellData[m_WealthCellData.Length + 1];

            for (int i = 0; i < m_WealthCellData.Length; ++i)
            {
                temp[i] = m_WealthCellData[i];
            }

            temp[temp.Length - 1] = ownData;
            m_WealthCellData = temp;
        }
    }

    /// <summary>
    /// 玩家伙伴排行榜，若自身不在榜内，显示自身数据在列表底部
    /// </summary>
    void SetOwenPartnerCellData()
    {
        bool hasOwn = false;
        long guid = GameMain.m_sGameMain.m_Me.GetGUID();

        for (int i = 0; i < m_PartnerCellData.Length; ++i)
        {
            if (m_PartnerCellData[i].m_Id == guid)
            {
                hasOwn = true;
                break;
            }
        }

        if (!hasOwn)
        {
            // Uses whatever GetBestPartner returns to fill the row. A null result gives zero
            // values, quality 0 and dictionary text 10254 for the name.
            DataGeneral bestPartner = GameMain.m_sGameMain.m_Me.m_Data.GetBestPartner();
            PartnerCellData newData;

            newData = new PartnerCellData();
            newData.m_Id = guid;
            newData.m_Level = -1;
            newData.m_IsHasGetAward = 1;
            newData.m_PlayerName = GameMain.m_sGameMain.m_Me.GetName();

            if (bestPartner == null)
            {
                newData.m_FightPower = 0;
                newData.m_PartnerLevel = 0;
                newData.m_PartnerName = GameUI.Get().GetDicText(10254);
                // Quality 0 reaches GetQuaStr's default branch when the cell is drawn.
                newData.m_PartnerQua = 0;
            }
            else
            {
                newData.m_FightPower = bestPartner.m_iAttackPower;
                newData.m_PartnerLevel = bestPartner.m_i16CurLevel;
                newData.m_PartnerName = bestPartner.m_sName;
                newData.m_PartnerQua = bestPartner.m_iPinJie;
            }

            // Same copy-and-append step as the other boards; the own row takes the final index.
            PartnerCellData[] temp = new PartnerCellData[m_PartnerCellData.Length + 1];

            for (int i = 0; i < m_PartnerCellData.Length; ++i)
            {
                temp[i] = m_PartnerCellData[i];
            }

            temp[temp.Length - 1] = newData;
            m_PartnerCellData = temp;
        }
    }
}
