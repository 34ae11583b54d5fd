/*
 * Seven-day cumulative login reward board. Awake registers it with LeiJiLoginManager and GameUI,
 * loads the accumulateaward table, styles the background sprites and labels, and collects four
 * award slots and the day checkboxes. Each OnCheckN callback shows day N's four awards through
 * SetAward. The claim button is shown only while that day's bit in the manager's m_iFlag is clear,
 * and GetAward sends the selected day to the server. SetTime fills the progress bar from the
 * manager's day count against the global activity duration.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LeiJiLoginBoard : MonoBehaviour {

    /// <summary>
    /// Values start at 1, so a day equals its table row key and the byte sent to the server; its
    /// flag bit is value-1.
    /// </summary>
    private enum EM_DAY
    {
        DAY_ONE = 1,
        DAY_TWO ,
        DAY_THREE,
        DAY_FOUR,
        DAY_FIVE,
        DAY_SIX,
        DAY_SEVEN,
    }

    private UICheckbox m_check;
    private UISlider m_Slider;
    private UILabel m_lblTime;
    private Table m_Table;
    private GameObject m_goGetAward;

    public List<UISprite> m_PubList = new List<UISprite>();    
    private List<BagItemBroad> m_AwardList = new List<BagItemBroad>();
    private EM_DAY m_CurSelDay = EM_DAY.DAY_ONE;

    void Awake()
    {
        LeiJiLoginManager.Get().m_board = this;
        GameUI.Get().m_GameList.Add(LeiJiLoginManager.Get());

        gameObject.BroadcastMessage("SetLabel",
            GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        m_Table = TableManager.Get().GetTableFrom("accumulateaward");

        foreach (UISprite s in m_PubList)
        {
            s.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // m_PubList needs at least two sprites, for the two background colours.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        m_PubList[1].color = GameUI.Get().m_BGColor2;

        for (int i = 0; i < 4; i++)
        {
            BagItemBroad item = transform.FindChild("Award/item" + i).
                GetComponent<BagItemBroad>();
            m_AwardList.Add(item);

        }

        m_check = transform.FindChild("Days/day0").
           GetComponent<UICheckbox>();

        m_goGetAward = transform.FindChild("Button(lingqu)").gameObject;

        // Day checkboxes day0 to day6 take the dictionary texts 12609 to 12615.
        for (int i = 0; i < 7; i++)
        {
            UILabel lbl = transform.FindChild("Days/day" + i + "/Label").
                GetComponent<UILabel>();
            lbl.text = GameUI.Get().GetDicText(12609+i);
        }

        UILabel lblAward = transform.FindChild("Button(lingqu)/Label").
                GetComponent<UILabel>();
        lblAward.text = GameUI.Get().GetDicText(12616);

        lblAward = transform.FindChild("Label(Tishi)").
                GetComponent<UILabel>();
        lblAward.text = GameUI.Get().GetDicText(12608);

        m_Slider = transform.FindChild("Progress Bar").
                GetComponent<UISlider>();

        m_lblTime = m_Slider.GetComponentInChildren<UILabel>();
    }

	// Use this for initialization
	void Start () {
        Reset();
	}

    public void Reset()
    {
        // Checking the first box and showing day one brings the board back to its opening state.
        m_check.isChecked = true;
        SetAward(EM_DAY.DAY_ONE);
        SetTime();
    }

    // Update is called once per frame
    void Update () {
	
	}

    private void SetAward(EM_DAY day)
    {
        if (null == m_Table)
            return;
        m_CurSelDay = day;
        // Columns AwardItem1..4 and AwardNum1..4 map to slots 0..3.
        for (int i = 1; i < 5; i++)
        {
            int id = Convert.ToInt32(m_Table.GetIniData(((int)day).ToString(), "AwardItem" + i));
            Item it = Item.GetItem(id);
            it.attribute_normal.count = Convert.ToInt32(m_Table.GetIniData(((int)day).ToString(), "AwardNum" + i));

            m_AwardList[i - 1].Refresh(it);
            m_AwardList[i - 1].transform.localScale = Vector3.one;
        }

        int flag = LeiJiLoginManager.Get().m_iFlag;
        // Day 3 tests bit 1<<2 = 4. A flag of 5 (binary 101) gives 4, which is non-zero, so the
        // button is hidden; a flag of 3 gives 0, so it is shown.
        int bit = flag & (1 << ((int)day - 1));
        if (bit == 0)
            m_goGetAward.SetActiveRecursively(true);
        else
            m_goGetAward.SetActiveRecursively(false);
    }

    public void Refresh()
    {
        SetAward(m_CurSelDay);
    }

    public void SetTime()
    {
        int total = System.Convert.ToInt32(GameUI.Get().GetGlobalText("huodongchixushijian"));
        int current = LeiJiLoginManager.Get().m_iLastDate;
        // Mathf.Max(1, total) keeps a zero or negative duration from dividing by zero; 3 days out
        // of 7 gives about 0.43.
        m_Slider.sliderValue = (float)current / (float)Mathf.Max(1,total);

        m_lblTime.text = string.Format(GameUI.Get().GetDicText(12607), current);
    }

    private void GetAward()
    {
        SendLeiJiLoginGetAwardMsg msg = new SendLeiJiLoginGetAwardMsg();
        msg.m_Day = (byte)m_CurSelDay;
        msg.Send();
    }

    private void Close()
    {
        LeiJiLoginManager.Get().Show(false);
    }

    void OnCheck1(bool active)
    {
        // A checkbox also fires with false when another box takes over, so only the newly checked
        // box changes the awards.
        if (active)
            SetAward(EM_DAY.DAY_ONE);
    }

    void OnCheck2(bool active)
    {
        if (active)
            SetAward(EM_DAY.DAY_TWO);
    }

    void OnCheck3(bool active)
    {
        if (active)
            SetAward(EM_DAY.DAY_THREE);
    }

    void OnCheck4(bool active)
    {
        if (active)
            SetAward(EM_DAY.DAY_FOUR);
    }

    void OnCheck5(bool active)
    {
        if (active)
            SetAward(EM_DAY.DAY_FIVE);
    }

    void OnCheck6(bool active)
    {
        if (active)
            SetAward(EM_DAY.DAY_SIX);
    }

    void OnCheck7(bool active)
    {
        if (active)
            SetAward(EM_DAY.DAY_SEVEN);
    }
}
