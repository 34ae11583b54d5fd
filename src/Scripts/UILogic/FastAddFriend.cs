/*
 * Drives a paged list of incoming quick-add offers or friend requests, chosen by m_type, shown on
 * a fixed set of row objects found under LineListObj. InsertFastFriend stores each new entry in
 * the master list and in one of four page lists by arrival order, and fills a visible row only
 * when the entry lands on the page being shown. ChangePage and UpdateView refill the rows from a
 * page list. SingleAddFriend and AllAddFriend handle entries and grey out the add-all button once
 * no entry is left open, while OpenBlankFastAddPanel and Clear reset state between openings.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FastAddFriend : MonoBehaviour
{
    public FriendBroad friendBroad;     //快速好友消息界面
    public GameObject LineListObj;      //快速好友消息界面上LinListObj物体
    //快速好友信息界面、请求列表上的各行信息(6行/界面)
    //FastAddPanel和RequestList 信息列表上的每行个体，LineData挂接在每行上，存储每一行的信息。
    private List<GameObject> lineObjList = new List<GameObject>();  //快速好友信息界面、请求列表上的所有行信息(N行/界面)
    private List<FastAddFriendInfo> fastAddFrdList = new List<FastAddFriendInfo>(); //所有的快速好友信息
    private List<FastAddFriendInfo> Page1List = new List<FastAddFriendInfo>();     //客户端存储的第一页信息，最多6个
    private List<FastAddFriendInfo> Page2List = new List<FastAddFriendInfo>();     //客户端存储的第二页信息，最多6个
    private List<FastAddFriendInfo> Page3List = new List<FastAddFriendInfo>();     //客户端存储的第三页信息，最多6个
    /// <summary>
    /// Page 4 has no size cap: every entry from the nineteenth on goes here.
    /// </summary>
    private List<FastAddFriendInfo> Page4List = new List<FastAddFriendInfo>();     //客户端存储的第四页信息

    private int curpage = 1;            //当前显示的是哪一页
    private int totalpage = 1;          //总的页数

    /// <summary>
    /// Number of entries accepted so far; it decides which page list each new entry joins.
    /// </summary>
    private int count = 0;              //快速好友信息的数目
    public UILabel PageLabel;           //快速好友面板上显示“第几页/共几页"的UILabel控件
    public GameObject alladdobj;        //“一键添加”button
    /// <summary>
    /// Cursor into fastAddFrdList that persists between AllAddFriend calls, so the add-all chain
    /// resumes where it stopped; reset by Clear or when the chain finishes.
    /// </summary>
    private int allcount = 0;
    public int m_type;  //类型, 0: 快速好友信息界面(FastAddPanel) 1: 请求列表(RequestList)
    void Awake()
    {
        // Rows are collected once, from the children of LineListObj in hierarchy order, which
        // fixes the row index each page entry maps to.
        if(lineObjList.Count == 0)
        for (int i = 0; i < LineListObj.transform.childCount; i++)
        {
            lineObjList.Add(LineListObj.transform.GetChild(i).gameObject);  //挂接LineListObj物体上的各行
        }
        // Gives every child that has a SetLabel method the shared game font; children without one
        // are skipped.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        
    }

    /// <summary>
    /// 插入快速好友信息(锻冶、炼金等)
    /// </summary>
    /// <param name="fafi">所收到的好友快速添加的玩家信息(名字、性别、职业、等级)</param>
    public void InsertFastFriend(FastAddFriendInfo fafi)
    {
        // Entries beyond the limit, or with a role name already held, are dropped silently, so
        // count grows only for accepted entries.
        if (fastAddFrdList.Count >= friendBroad.frdData.fastaddlimit)
        {
            Debug.LogWarning("err!!!!!!超上限的快速好友信息");
            return;
        }
        foreach (FastAddFriendInfo f in fastAddFrdList)
        {
            if (f.rolename == fafi.rolename)    //避免重复玩家名字的情况
                return;
        }
        //通过fastAddFrdList.Add实现客户端的做到“存储所有收到的好友快速添加信息”
        fastAddFrdList.Add(fafi);                 //收到第n个，将信息存储 
        count++;

        // Count picks the page: 1–6 go to page 1, 7–12 to page 2, 13–18 to page 3, and higher
        // counts to page 4. The eighth entry, for example, goes to page 2 and sets totalpage to 2.
        int p = 0;
        List<FastAddFriendInfo> curList = new List<FastAddFriendInfo>();
        //存储每页信息，并决定当前显示第几页，共几页 
        if (count > 0 && count <= 6)
        {
            Page1List.Add(fafi);    //第1～6个信息存储在客户端的 第一页
            totalpage = 1;
            p = 1;  //置为当前要显示第1页
            curList = Page1List;
        }
        else if (count > 6 && count <= 12)
        {
            totalpage = 2;
            Page2List.Add(fafi);    //第7～12个信息存储在客户端的 第二页
            p = 2;  //置为当前要显示第2页
            curList = Page2List;
        }
        else if (count > 12 && count <= 18)
        {
            totalpage = 3;
            Page3List.Add(fafi);    //第13～18个信息存储在客户端的 第三页
            p = 3;  //置为当前要显示第3页
            curList = Page3List;
        }
        else
        {
            totalpage = 4;
            Page4List.Add(fafi);    //第19个之后的信息存储在客户端的 第四页
            p = 4;  //置为当前要显示第4页
            curList = Page4List;
        }

        if (PageLabel != null)
        {
            PageLabel.text = curpage.ToString() + "/" + totalpage.ToString();
        }

        // The new entry is the last item of its page list, so it belongs in row Count - 1, and
        // rows past the page's count are hidden. If the entry lands on another page, nothing is
        // redrawn until ChangePage.
        if (p == curpage)  //如果发来的信息所存储的页与当前显示的一样，则显示出来
        {
            LineData parts = lineObjList[curList.Count - 1].GetComponent<LineData>(); //调用LineData 脚本，当前行(Count - 1) 要显示的信息
            parts.fafi = fafi;
            parts.UpdateView();
            for (int i = 0; i < lineObjList.Count; i++)
            {
                if (i < curList.Count)
                {
                    lineObjList[i].SetActiveRecursively(true);
                }
                else
                {
                    lineObjList[i].SetActiveRecursively(false);
                }
            }
        }
    }

    /// <summary>
    /// “前翻页”或“后翻页”按钮后进行的数据更新
    /// </summary>
    /// <param name="para">正数：当前显示的信息向后翻页，负数：当前显示的信息向前翻页</param>
    public void ChangePage(int para)
    {
        // Moves by para pages and clamps the result to 1..totalpage; from page 2, a para of -5
        // gives page 1. A para of 0, a backward move from page 1 or a forward move from the last
        // page changes nothing and skips the redraw.
        if (para < 0 && curpage == 1)
        {
            //无需响应
        }
        else if (para < 0 && curpage > 1)
        {
            if (curpage + para < 1)
            {
                curpage = 1;
            }
            else
            {
                curpage += para;
            }
            UpdateView();
        }
        else if(para > 0 && curpage == totalpage)
        {
            //已到最后一页，无法继续向后翻页
        }
        else if (para > 0 && curpage < totalpage)
        {
            if (curpage + para > totalpage)     // 防止“向前翻页"和“向后翻页”多按，从而导致页码越界
            {
                curpage = totalpage;
            }
            else
            {
                curpage += para;
            }
            UpdateView();
        }
    }


    public void UpdateView()
    {
        // Hides every row first, then shows and fills only as many rows as the chosen page holds,
        // so leftover rows from a fuller page disappear. A curpage of 0 is reset to 1, and any
        // other value outside 1–4 displays page 1.
        foreach (GameObject go in lineObjList)
        {
            go.SetActiveRecursively(false);
        }
        if (curpage == 0)
        {
            curpage = 1;
        }
        List<FastAddFriendInfo> curList = new List<FastAddFriendInfo>();
        switch (curpage)
        {
            case 1:
                curList = Page1List;
                break;
            case 2:
                curList = Page2List;
                break;
            case 3:
                curList = Page3List;
                break;
            case 4:
                curList = Page4List;
                break;
            default:
                curList = Page1List;
                break;
        }

        for (int i = 0; i < curList.Count; i++)
        {
            LineData parts = lineObjList[i].GetComponent<LineData>();
            lineObjList[i].SetActiveRecursively(true);
            parts.fafi = curList[i];
            parts.UpdateView();
        }

        if (PageLabel != null)
        {
            PageLabel.text = curpage.ToString() + "/" + totalpage.ToString();
        }
    }

    /// <summary>
    /// 刷新界面时，将信息都置为0
    /// </summary>
    public void Clear()
    {
        // Empties all entries and page lists and resets paging and the add-all cursor, but leaves
        // row visibility and row data as they are; the buttons are re-enabled and set back to
        // white.
        fastAddFrdList.Clear();
        Page1List.Clear();
        Page2List.Clear();
        Page3List.Clear();
        Page4List.Clear();

        count = 0;
        allcount = 0;
        curpage = 1;
        totalpage = 1;

        //恢复各行添加按钮和一键添加按钮的状态
        foreach (GameObject go in lineObjList)
        {
            go.transform.FindChild("Button").collider.enabled = true;
            go.transform.FindChild("Button/Background").GetComponent<UISprite>().color = Color.white;
        }
        alladdobj.collider.enabled = true;
        alladdobj.transform.FindChild("Background").GetComponent<UISprite>().color = Color.white;
    }

    /// <summary>
    /// 单个添加按钮功能
    /// </summary>
    /// <param name="rolename">好友的名字</param>
    public void SingleAddFriend(string rolename)
    {
        // In quick-add mode the offer opens the add-friend dialog and the player's m_fastadd is
        // zeroed; in request mode the request is accepted directly.
        if (m_type == FAST_ADD_TYPE.FASTADD_NORMAL)
        {
            FriendManager.Get().OpenAddfrdUI(rolename, FRIEND_RELATE.FRIEND_RECV_FA);
            GameMain.m_sGameMain.m_Me.m_PlayerData.m_fastadd = 0;
        }
        else // 好友请求处理
        {
            friendBroad.AcceptAddMsg(rolename);
        }

        //若所有信息都已处理过，将“一键添加”按钮置灰
        bool isAllDealed = true;
        foreach (FastAddFriendInfo fa in fastAddFrdList)
        {
            if (fa.isdealed == false)
            {
                isAllDealed = false;
                break;
            }
        }
        if (isAllDealed) //设为已接受
        {
            alladdobj.collider.enabled = false;
            alladdobj.transform.FindChild("Background").GetComponent<UISprite>().color = Color.grey;
        }
    }

    /// <summary>
    ///“一键添加”按钮功能
    /// </summary>
    /// <param name="go">button按钮物体</param>
    public void AllAddFriend(GameObject go)
    {
        // 快速好友
        if (m_type == FAST_ADD_TYPE.FASTADD_NORMAL)
        {
            friendBroad.frdData.isall = true;
            bool isDone = true;
            // Handles at most one entry per call. It skips handled entries, marks the first open
            // one, records its name in alladdnamelist, updates its row if shown, and opens the add
            // dialog for it. With entries [handled, open, open] and allcount 0, the first call
            // handles index 1 and leaves allcount at 2; the second call handles index 2; the third
            // finds nothing and finishes.
            while (allcount < fastAddFrdList.Count)
            {
                if (fastAddFrdList[allcount].isdealed)
                {
                    allcount++;
                    continue;
                }
                else
                {
                    isDone = false;
                    //保存要向服务端发送的名字
                    friendBroad.frdData.alladdnamelist.Add(fastAddFrdList[allcount].rolename);
                    //找到第一个没被处理过的信息
                    fastAddFrdList[allcount].isdealed = true;
                    foreach (GameObject singleline in lineObjList)
                    {
                        if (singleline.GetComponent<LineData>().fafi == fastAddFrdList[allcount]) //该行信息即为要添加的信息，则将该行信息置为已经处理过
                        {
                            singleline.GetComponent<LineData>().fafi.isdealed = true;
                            singleline.GetComponent<LineData>().DealButton();
                        }
                    }
                    allcount++;
                    // allcount has already moved past the entry, so the name is read at allcount -
                    // 1.
                    FriendManager.Get().OpenAddfrdUI(fastAddFrdList[allcount - 1].rolename, FRIEND_RELATE.FRIEND_RECV_FA);
                    break;
                }
            }
            // Reached only when the cursor hits the end without finding an open entry; the message
            // reports how many names were gathered, and the cursor resets for the next chain.
            if (isDone && friendBroad.frdData.isall)//所有的信息都已经处理过
            {
                friendBroad.frdData.isall = false;
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(17019), friendBroad.frdData.alladdnamelist.Count), 0);
                DisableAddAllBtn(true);
                allcount = 0;
                GameMain.m_sGameMain.m_Me.m_PlayerData.m_fastadd = 0;
            }
        }
        else  // 好友请求
        {
            // Request mode accepts every open request in one call, then marks every row as
            // handled.
            for (int i = 0; i < fastAddFrdList.Count; i++)
            {
                if (fastAddFrdList[i].isdealed == false)
                {
                    friendBroad.AcceptAddMsg(fastAddFrdList[i].rolename);
                }
            }
            foreach (GameObject singleline in lineObjList)
            {
                singleline.GetComponent<LineData>().fafi.isdealed = true;
                singleline.GetComponent<LineData>().DealButton();
            }
        }
    }

    /// <summary>
    /// 快速好友面板打开和关闭的情况
    /// </summary>
    public void OpenBlankFastAddPanel(bool isShow, int type = 0)
    {
        gameObject.SetActiveRecursively(isShow);
        if(isShow)
        {
            // Switching type clears the stored entries, so m_type must be compared here before it
            // is overwritten below.
            if (m_type != type)
            {
                Clear();
            }

            DisableAddAllBtn(false);
            LineListObj.active = true;
            PageLabel.text = "1/1";
            m_type = type;
        }
        else
        {
            // Closing in request mode discards the pending request list.
            if (m_type == FAST_ADD_TYPE.REQUESTLIST) // 好友请求
            {
                friendBroad.frdData.requestList.Clear();
            }
        }
    }

    /// <summary>
    /// True greys out and disables the add-all button; false restores it.
    /// </summary>
    public void DisableAddAllBtn(bool disable)
    {
        if (disable == false)
        {
            alladdobj.collider.enabled = true;
            alladdobj.transform.FindChild("Background").GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            alladdobj.collider.enabled = false;
            alladdobj.transform.FindChild("Background").GetComponent<UISprite>().color = Color.grey;
        }
    }

}
