/*
 * Shows text tips one at a time from a static queue of (text, duration) pairs on a board that is
 * loaded when first needed. addTips and assertTips put tips into the queue. Update shows the head
 * tip and removes it once its duration has passed. A head with duration 0 stays until cancelTip or
 * the next addTips removes it. isBusy means the head is already on screen and being timed.
 * isStatic means Update has seen a zero-duration head at least once, which cancelTip requires.
 */
using UnityEngine;

public class TipsBoardManager : UIBase
{
    public TipsBoard m_Board;

    private static TipsBoardManager m_Instance;
    private static System.Collections.Generic.List<Pair<string, float>> tipList = new System.Collections.Generic.List<Pair<string, float>>();

    private bool isBusy;
    private ETimer timer = new ETimer();
    private bool isStatic;

    private UILabel tipsLabel;
    private UIWidget[] widgets;

    public static TipsBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new TipsBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    public override void Init()
    {
        m_Name = "TipsBoardManager";
        m_SrcName = "TipsBoard";

        Show(false);
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, new EUISectionFunc(initBoard), isShow);
        }

        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            m_Board.tips.gameObject.SetActiveRecursively(isShow);
            if (!isShow)
                tipsLabel.transform.parent = m_Board.transform;
        }
    }

    public void addTips(string tips)
    {
        ZhuizongManager.Get().AnimShow(tips);
        // A duration of 0 never expires, so this overload always adds a tip that stays until
        // cancelled.
        addTips(tips, 0.0f);
    }

    public void addTips(string tips, float duration)
    {
        // Drops a head tip that stays until cancelled, so the new tip is not stuck behind it; a
        // timed head is left alone.
        cancelTip();
        tipList.Add(new Pair<string, float>(tips, duration));
        Update();
    }

    public void assertTips(string tips, float duration)
    {
        // Inserts at the front by growing the list and shifting each tip back one place: [A,B]
        // becomes [A,B,empty], then [A,A,B], then [T,A,B].
        tipList.Add(new Pair<string, float>(string.Empty, 0));
        for (int i = tipList.Count - 1; i > 0; i--)
            tipList[i] = tipList[i - 1];
        tipList[0] = new Pair<string, float>(tips, duration);
        // Clearing both flags makes the next Update show the new head and restart the timer. The
        // tip it displaced stays second and is later shown again from the start.
        isBusy = false;
        isStatic = false;
    }

    public void cancelTip()
    {
        // Acts only after Update has marked the head static, that is, after a zero-duration tip
        // has been on screen for at least one further Update.
        if (tipList.Count > 0 && isStatic)
        {
            tipList.RemoveAt(0);
            isBusy = false;
            Show(false);
            isStatic = false;
        }
    }

    public void DeleteTip()
    {
        if (tipList.Count > 0)
        {
            for (int i = 0; i < tipList.Count; i++)
            {
                if (tipList[i].first.Contains(GameUI.Get().GetDicText(22004)) ||
                    tipList[i].first.Contains(GameUI.Get().GetDicText(10083)))
                {
                    if (i == 0)
                    {
                        isBusy = false;
                        isStatic = false;
                    }

                    tipList.RemoveAt(i);
                    // Steps back so that the element shifted into index i is also checked.
                    i--;
                }
            }

        }
    }

    private void initBoard(bool isShow)
    {
        tipsLabel = m_Board.tips.GetComponent<UILabel>();
        widgets = m_Board.GetComponentsInChildren<UIWidget>();
        Show(isShow);
    }

    public override void Update()
    {
        if (m_Board == null)
            return;

        if (tipList.Count == 0)
        {
            if (m_isOpen)
                Show(false);
            return;
        }

        if (!isBusy)
        {
            timer.Reset();
            timer.Start();
            isBusy = true;
            tipsLabel.text = tipList[0].first;
            // Tips holding either dictionary text, unless the text is the literal "0", go onto the
            // main board's bottom plane at a fixed local position. If that board is absent, the
            // label keeps its current parent. All other tips sit 135 units above this board's
            // centre.
            if (tipList[0].first != "0" &&
                (
                  tipList[0].first.Contains(GameUI.Get().GetDicText(22004)) ||
                      tipList[0].first.Contains(GameUI.Get().GetDicText(10083))
                ))
            {
                if (MainManager.Get().m_Broad != null)
                {
                    tipsLabel.transform.parent = MainManager.Get().m_Broad.transform.Find("M_center/bottom/plane");
                    tipsLabel.transform.localPosition = new Vector3(415, 180, 0);
                }
            }
            else
            {
                tipsLabel.transform.parent = m_Board.transform;
                tipsLabel.transform.localPosition = Vector3.up * 135;
            }
            Show(true);
        }
        else
        {
            // A zero duration never expires, so the tip is flagged to let cancelTip remove it.
            if (tipList[0].second == 0)
            {
                isStatic = true;
            }
            else if (timer.TimePass(tipList[0].second))
            {
                isBusy = false;
                tipList.RemoveAt(0);
                Show(false);
            }
        }
    }
}

public class Pair<T1, T2>
{
    public T1 first;
    public T2 second;

    public Pair(T1 first, T2 second)
    {
        this.first = first;
        this.second = second;
    }
}
