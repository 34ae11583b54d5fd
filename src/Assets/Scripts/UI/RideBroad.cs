/*
 * Lists the player's mounts in pages of eight slots, each with a description and a sprite that
 * shows whether that mount is ridden, and sends a summon or dismiss request when a slot is
 * clicked. Start links this board to RideManager and draws once. After that, Update calls updateUI
 * every frame, but it redraws only while RideManager.m_NeedUpdate is set and then clears the flag.
 * The page buttons move the static current page and raise the flag before they redraw.
 */
using UnityEngine;

public class RideBroad : MonoBehaviour
{
    private UIFont font;
    public GameObject[] items = new GameObject[8];
    public UILabel pageLabel;
    public UISprite[] buttons = new UISprite[8];
    public UILabel[] labels = new UILabel[8];

    private RideData[] data;
    /// <summary>
    /// Static, so the current page is shared by every instance and kept between them.
    /// </summary>
    private static int m_PageCount=1;
    private static int m_currPage = 1;
    private static int m_ItemCountPerPage = 8;
	
    // Use this for initialization
    void Start()
    {
        RideManager.Get().m_RideBroad=this;
		font=GameUI.Get().m_MyFont;
		GameUI.Get().m_GameList.Add(RideManager.Get());
        SetFont();
        
        updateUI();
    }

    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", font, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
    
    // Update is called once per frame

    void Update()
    {             
        updateUI();
    }
    /// <summary>
    /// updateUI
    /// </summary>
    public void updateUI()
    {
        if (!RideManager.Get().m_NeedUpdate)
        {
            return;
        }
        data = RideManager.Get().getData();
        // Ceiling division: 17 mounts at 8 per page give (17 + 7) / 8 = 3 pages. No mounts gives
        // 0, which is raised to 1 so the label reads 1/1.
        int tmepPageCount = (data.Length + m_ItemCountPerPage - 1) / m_ItemCountPerPage;
        if (tmepPageCount == 0)
        {
            tmepPageCount++;
        }
        pageLabel.text = m_currPage.ToString() + '/' + tmepPageCount;
        
        for (int i = 0; i < m_ItemCountPerPage; i++)
        {
            // Slot i on page p shows entry (p - 1) * 8 + i, so slot 3 on page 2 is entry 11. Slots
            // past the end of the data are hidden.
            int dataIndex = (m_currPage - 1) * m_ItemCountPerPage + i;
            if (dataIndex < data.Length)
            {
                UISprite btn = buttons[i];
                labels[i].text = data[dataIndex].m_Desc;
                items[i].SetActiveRecursively(true);
                
                if (data[dataIndex].m_Rided)
                {
                    btn.spriteName = "xiuxi char";
                }
                else
                {
                    btn.spriteName = "zhaohuan char";
                }
            }
            else
            {
                items[i].SetActiveRecursively(false);
            }
        }
        
        RideManager.Get().m_NeedUpdate = false;
    }
    
    public void PrevButtonPressed()
    {
        if (m_currPage > 1)
        {
           
            m_currPage--;
            // The flag is raised first because updateUI returns early without it.
            RideManager.Get().m_NeedUpdate = true;
            updateUI();
        }
        
    }
    
    public void NextButtonPressed()
    {
        
        // Advances only while there are more entries than the pages so far hold: 17 entries move
        // from page 2 to page 3 because 17 > 16.
        if (RideManager.Get().getData().Length > m_currPage * m_ItemCountPerPage)
        {
 
            m_currPage ++;
            RideManager.Get().m_NeedUpdate = true;
            updateUI();       
        }
        
    }

    /// <summary>
    /// 召唤坐骑
    /// </summary>
    /// <param name="index"></param>
    public void itemClicked(int index)
    {
        // Reads the data from the last redraw. A summon is refused with a notice if the player
        // already rides or is in OBJ_STATE_PAO_BU. A ridden mount gets a dismiss request instead.
        if (data[index].m_Rided == false)
        {
            if (GameMain.m_sGameMain.m_Me.m_Rided)
            {
                ScreenFlowWordMgr.Get().Add(10285);
                return;
            }
            
            if (GameMain.m_sGameMain.m_Me.GetActionState() == OBJ_ACTION.OBJ_STATE_PAO_BU)
            {
                ScreenFlowWordMgr.Get().Add(10286);
                return;
            }
            SendNM_QUERY_SUMM_RIDE temp = new SendNM_QUERY_SUMM_RIDE();
            temp.rideindex = data[index].m_Index;
            temp.Send();
        }
        else
        {
            SendNM_QUERY_DISSUMM_RIDE temp = new SendNM_QUERY_DISSUMM_RIDE();
            temp.rideindex = data[index].m_Index;
            temp.Send();
        }
    }
}
