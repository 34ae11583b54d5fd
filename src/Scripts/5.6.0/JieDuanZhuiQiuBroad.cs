/*
 * Pages the rows of the zhuiqiu table, four per page, into the four JieDuanZhuiQiuItem children;
 * the rows are keyed 1 to GetIniCount. OnEnable derives the selected level from the player's
 * current level, counts the pages, and opens the first page that holds a row with that level and a
 * positive showlevel, or page 0 if there is none. ShowPage loads each slot with a row's level,
 * showlevel, serial and content1 and makes the matching slot current. SetCurItem, also reached
 * from an item's click through NewComerHelperManager, highlights that item and shows its row's
 * content2 in the main label.
 */
using UnityEngine;
using System;


/// <summary>
/// 阶段追求中ui的脚本
/// </summary>
/// 
//对应UI预设体ZHUIQIU7，UI中的文字内容配置在zhuiqiu.ini
public class JieDuanZhuiQiuBroad : MonoBehaviour
{
    private UILabel m_Label;
    private UILabel m_TipsLabel;
    private UILabel m_PageLabel;

    private UISprite m_LastPage;
    private UISprite m_NextPage;

    //当前页
    private int m_CurPage;
    //总页数
    private int m_MaxPage;
    private Table m_Table;

    //当前选中的等级
    private int m_SelectLevel;

    public JieDuanZhuiQiuItem m_CurItem;

    private JieDuanZhuiQiuItem[] m_ItemList = new JieDuanZhuiQiuItem[4];

    void Awake()
    {
        // Children zhuiqiu1 to zhuiqiu4 fill slots 0 to 3.
        for (int i = 1; i <= m_ItemList.Length; i++)
        {
            JieDuanZhuiQiuItem item = transform.Find("zhuiqiu" + i).GetComponent<JieDuanZhuiQiuItem>();
            // Unity wakes this board before its goal items, and its first OnEnable fills them
            item.SendMessage("Awake");
            m_ItemList[i - 1] = item;
        }

        m_Label = transform.Find("Label").GetComponent<UILabel>();
        m_PageLabel = transform.Find("PageLabel").GetComponent<UILabel>();
        m_TipsLabel = transform.Find("TipsLabel").GetComponent<UILabel>();

        m_LastPage = transform.Find("Sprite (shangyiye)").GetComponent<UISprite>();
        m_NextPage = transform.Find("Sprite (xiayiye)").GetComponent<UISprite>();

    }

    // Use this for initialization
    void Start()
    {
        // Registering here is how an item's OnClick finds this board.
        NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad = this;

        if (m_Label != null)
        {
            m_Label.font = GameUI.Get().m_MyFont;
            m_Label.SetLabelSize(24);
        }

        if (m_PageLabel != null)
        {
            m_PageLabel.font = GameUI.Get().m_MyFont;
            m_PageLabel.SetLabelSize(32);
        }

        m_LastPage.atlas = GameUI.Get().m_PubBGAtlas;
        m_NextPage.atlas = GameUI.Get().m_PubBGAtlas;

        // OnEnable runs before Start, so the table is normally loaded already and is fetched here
        // only if it is still null.
        if (m_Table == null)
        {
            m_Table = TableManager.Get().GetTableFrom("zhuiqiu");
        }

        if (m_TipsLabel != null)
        {
            // The channels are divided by 255 to fit Unity's 0..1 colour range.
            m_TipsLabel.SetLabelColor(new Color(255f/255,235f/255,4f/255,255f/255));
            m_TipsLabel.SetLabelSize(21);
        }

        m_TipsLabel.text = GameUI.Get().GetDicText(30006);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public JieDuanZhuiQiuItem GetItemByLevel(int level)
    {
        foreach (JieDuanZhuiQiuItem item in m_ItemList)
        {
            if (item.GetLevel() == level)
            {
                return item;
            }
        }
        return null;
    }

    void OnEnable()
    {
        if (m_Table == null)
        {
            m_Table = TableManager.Get().GetTableFrom("zhuiqiu");
        }
        m_SelectLevel = GetSelectLevel(GameMain.m_sGameMain.m_Me.m_Data.m_CurLevel);

        // Rounds the page count up: 9 rows give 8/4+1 = 3 pages, 8 rows give 7/4+1 = 2, and 0 rows
        // give -1/4+1 = 1, because integer division truncates toward zero.
        m_MaxPage = (m_Table.GetIniCount() - 1) / 4 + 1;

        int startIndex = 0;
        int endIndex = 0;

        int i = 0;
        bool find = false;
        // Page i covers rows i*4+1 to GetEndIndex(i); the search stops at the first row whose
        // level is the selected level and whose showlevel is positive.
        for (; i < m_MaxPage; i++)
        {
            startIndex = i * 4 + 1;
            endIndex = GetEndIndex(i);

            for (int index = startIndex; index <= endIndex; index++)
            {

                if (m_SelectLevel == Convert.ToInt32(m_Table.GetIniData(index.ToString(), "level"))
                    &&Convert.ToInt32(m_Table.GetIniData(index.ToString(), "showlevel")) > 0)
                {
                    ShowPage(i);
                    find = true;
                    break;
                }
            }

            if (find)
            {
                break;
            }
        }

        // i reaches m_MaxPage only when no page matched, and page 0 is then shown.
        if (i == m_MaxPage)
        {
            ShowPage(0);
        }

        CheckPage();
    }

    //获得当前页item的level
    int GetItemLevel(int index)
    {
        // Walks back from index past rows with level 0, so a row takes the nearest earlier
        // non-zero level.
        int level = Convert.ToInt32(m_Table.GetIniData(index.ToString(), "level"));
        while (level == 0 && index >= 0)
        {
            level = Convert.ToInt32(m_Table.GetIniData((--index).ToString(), "level"));
        }
        return level;
    }

    //获得基于当前等级和要显示等级的当前高亮显示的等级
    //例如当前主角的等级是2那么对应的选中的等级就应该是1，因为主角达到了1级的要求所以可以显示
    //为2的叹号。为3以上不让显示
    int GetSelectLevel(int curLevel)
    {
        // Rows are walked in key order, and the walk stops at the first level above curLevel. Zero
        // levels are skipped without stopping. With levels 0, 5, 0, 10, 15 and curLevel 12 the
        // result is 10, and if no positive level qualifies it stays 0.
        int selectLevel = 0;
        for (int i = 1; i <= m_Table.GetIniCount(); i++)
        {
            int level = Convert.ToInt32(m_Table.GetIniData(i.ToString(), "level"));

            if (level > curLevel)
            {
                break;
            }
            if (level > 0)
            {
                selectLevel = level;
            }
        }
        return selectLevel;
    }

    void CheckPage()
    {

        // At either end the arrow is dimmed to 0.2 alpha and its collider is turned off, so
        // LastPage and NextPage can't leave the range 0..m_MaxPage-1. A single page disables both
        // arrows.
        if (m_CurPage == 0)
        {
            m_LastPage.alpha = 0.2f;
            m_LastPage.collider.enabled = false;
        }
        else
        {
            m_LastPage.alpha = 1;
            m_LastPage.collider.enabled = true;
        }

        if (m_CurPage == m_MaxPage - 1)
        {
            m_NextPage.alpha = 0.2f;
            m_NextPage.collider.enabled = false;
        }
        else
        {
            m_NextPage.alpha = 1;
            m_NextPage.collider.enabled = true;
        }

        // Shown one-based, for example 1/3 on the first of three pages.
        m_PageLabel.text = (m_CurPage + 1) + "/" + m_MaxPage;
    }

    int GetEndIndex(int i)
    {
        int endIndex;
        if (i == m_MaxPage - 1)
        {
            // The last page ends at the final row: with 9 rows and i = 2 this gives 8 + 8%4 + 1 =
            // 9, while the other pages end at (i+1)*4.
            endIndex = i * 4 + (m_Table.GetIniCount() - 1) % 4 + 1;
        }
        else
        {
            endIndex = (i + 1) * 4;
        }
        return endIndex;
    }

    //显示第page页的内容
    void ShowPage(int page)
    {
        int i = 0;
        int startIndex = page * 4 + 1;
        int endIndex = GetEndIndex(page);

        bool find = false;
        for (int index = startIndex; index <= endIndex; index++)
        {
            int level = Convert.ToInt32(m_Table.GetIniData(index.ToString(), "level"));
            int show = Convert.ToInt32(m_Table.GetIniData(index.ToString(), "showlevel"));

            m_ItemList[i].SetLevel(level,show);
            m_ItemList[i].SetSerial(index);

            m_ItemList[i].SetActive(true);
            // Every highlight is reset before the matching slot, if there is one, is made current
            // again.
            m_ItemList[i].SetSelect(false);
            if (level == m_SelectLevel && show > 0)
            {
                SetCurItem(m_ItemList[i]);
                find = true;
            }

            m_ItemList[i].SetLabel1(m_Table.GetIniData(index.ToString(), "content1"));
            i++;

        }

        for (; i < 4; i++)
        {
            m_ItemList[i].SetActive(false);
        }

        // When nothing on this page matches the selected level, the detail label is emptied rather
        // than left showing text from another page.
        if (!find)
        {
            m_Label.text = string.Empty;
        }

        m_CurPage = page;

    }

    //设置当前被选中的item，同时修改对应的副内容中的文字
    public void SetCurItem(JieDuanZhuiQiuItem item)
    {
        
        // The previous item is deselected only when it differs; the new item is selected at the
        // end either way.
        if (m_CurItem != null && m_CurItem!=item)
        {
            m_CurItem.SetSelect(false);
        }
        
        m_CurItem = item;

        SetLabelContent(item.GetSerial());


        m_CurItem.SetSelect(true);
    }

    public void SetLabelContent(int serial)
    {
        string str = m_Table.GetIniData(serial.ToString(), "content2");
        // Angle brackets in the table text become the square-bracket markup that NGUI labels read.
        str = str.Replace("<", "[");
        str = str.Replace(">", "]");
        m_Label.text = str;
    }

    public void LastPage()
    {
        ShowPage(m_CurPage - 1);
        CheckPage();
    }

    public void NextPage()
    {
        ShowPage(m_CurPage + 1);
        CheckPage();
    }

}
