/*
 * Shows one goal row on the board: a level badge, the row's content1 text and a tu1/tu2 marker for
 * the selected state. SetLevel records whether the badge is shown, and SetActive applies it,
 * placing the text lower when the badge is visible. The last active state is kept in m_Active and
 * reapplied in Start and OnEnable. A click hands this item to the board registered in
 * NewComerHelperManager.
 */
using UnityEngine;


//左侧指示的每个item的脚本
//对应ZHUIQIU7预制体child中的zhuiqiu1/2/3/4
public class JieDuanZhuiQiuItem : MonoBehaviour
{
    private int m_Level;
    private int m_Serial;
    private UILabel m_Label1;
    private UILabel m_LabelLevel;
    private UISprite m_Ji;
    private UISprite m_Tu1;
    private bool m_Active = false;
    private bool m_Show = false;

    /// <summary>
    /// tu2 marks an unselected item and tu1 a selected one; Start applies the stored name to the
    /// sprite.
    /// </summary>
    private string m_TuSpriteName = "tu2";

    void Awake()
    {
        m_Label1 = transform.Find("Label1").GetComponent<UILabel>();
        m_LabelLevel = transform.Find("LabelLevel").GetComponent<UILabel>();
        m_Ji = transform.Find("Sprite (ji)").GetComponent<UISprite>();
        m_Tu1 = transform.Find("Sprite (tu1)").GetComponent<UISprite>();
    }

    // Use this for initialization
    void Start()
    {
        m_Label1.font = GameUI.Get().m_MyFont;
        m_Label1.SetLabelSize(26);

        m_LabelLevel.font = GameUI.Get().m_YellowTipsFont;
        m_LabelLevel.SetLabelSize(40);

        m_Tu1.spriteName = m_TuSpriteName;

        SetActive(m_Active);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This has to run before SetActive for the badge to follow showlevel, since SetActive reads
    /// m_Show; ShowPage calls them in that order.
    /// </summary>
    public void SetLevel(int level,int show)
    {
        m_Level = level;
        m_LabelLevel.text = level.ToString();
        if (show > 0)
        {
            m_Show = true;
        }
        else
        {
            m_Show = false;
        }
    }

    public void SetSerial(int serial)
    {
        m_Serial = serial;
    }

    public int GetLevel()
    {
        return m_Level;
    }

    public int GetSerial()
    {
        return m_Serial;
    }

    public void SetLabel1(string str)
    {
        m_Label1.text = str;

        // Only z is set to -3 here; x and y stay where SetActive put them, because ShowPage calls
        // this after SetActive.
        m_Label1.transform.localPosition = new Vector3(m_Label1.transform.localPosition.x,
            m_Label1.transform.localPosition.y,
            -3f);
    }

    public void SetActive(bool active)
    {
        m_Active = active;
        gameObject.SetActiveRecursively(m_Active);

        // With the badge the text sits at y -36 below the level number, and without it at y -22.
        if (m_Active)
        {
            if (m_Show)
            {
                m_Ji.gameObject.SetActiveRecursively(true);
                m_LabelLevel.gameObject.SetActiveRecursively(true);

                m_Label1.transform.localPosition = new Vector3(-53f,
                -36f,
                -2.5f);
            }
            else
            {
                m_Ji.gameObject.SetActiveRecursively(false);
                m_LabelLevel.gameObject.SetActiveRecursively(false);

                m_Label1.transform.localPosition = new Vector3(-53f,
                -22f,
                -2.5f);

            }
        }
    }

    void OnClick()
    {
        JieDuanZhuiQiuBroad board = NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad;
        if (board != null)
        {
            board.SetCurItem(this);
        }
    }

    public void SetSelect(bool active)
    {
        if (active)
        {
            m_TuSpriteName = "tu1";
        }
        else
        {
            m_TuSpriteName = "tu2";
        }

        m_Tu1.spriteName = m_TuSpriteName;
    }

    /// <summary>
    /// Re-enabling the object reapplies the stored state, badge layout included.
    /// </summary>
    void OnEnable()
    {
        SetActive(m_Active);
    }
}
