/*
 * Animates a skill name of up to four characters above a monster. The static m_SkillNameBroad is
 * taken from SkillNameManager on first construction. Init clones a prefab next to the original,
 * finds its "sprite" child and its label children "0" to "3", and adds the panel to the broad's
 * m_UsePanel. InitData picks the black or red sprite set, fills the labels and shows the panel.
 * Repeated Play calls then wait for the background to reach its end sprite, pause 0.2 s, set
 * m_LabelIndex to 0, hold for 2 s and call Reset, which hides the panel by zero scale and clears
 * m_IsUsing.
 */
using UnityEngine;

public class SkillNameActionPanel
{
    public GameObject m_PanelObj;
    public UISprite m_NameBgSprite;
    public UISpriteAnimation m_NameSpriteAni;
    public ETimer m_ETimer;
    public ETimer m_DuringETimer;
    public string m_BgSpriteStartName;
    public string m_BgSpriteEndName;
    public UILabel[] m_Labels;
    public ObjMonster m_TargetMonster;
    public int m_Index;
    public bool m_IsUsing;
    public int m_LabelIndex;
    /// <summary>
    /// Shared by every panel; the manager's broad must exist when the first panel is constructed.
    /// </summary>
    private static SkillNameBroad m_SkillNameBroad;
    private string m_BlackSpriteStart = "black_1";
    private string m_RedSpriteStart = "red_1";
    private string m_BlackSpriteEnd = "black_2";
    private string m_RedSpriteEnd = "red_2";

    public SkillNameActionPanel()
    {
        if (m_SkillNameBroad == null)
        {
            m_SkillNameBroad = SkillNameManager.Get().m_SkillNameBroad;
        }
    }

    public void Init(int type, GameObject m_Prefab)
    {
        m_PanelObj = (GameObject)Object.Instantiate(m_Prefab);
        m_PanelObj.name = m_Prefab.name;
        m_PanelObj.transform.parent = m_Prefab.transform.parent;
        m_PanelObj.transform.localPosition = m_Prefab.transform.localPosition;
        m_ETimer = new ETimer();
        m_DuringETimer = new ETimer();
        m_NameBgSprite = GetChildComponent<UISprite>("sprite", m_PanelObj.transform);
        m_NameSpriteAni = GetChildComponent<UISpriteAnimation>("sprite", m_PanelObj.transform);
        // Added before the index is read, so m_Index is this panel's position in m_UsePanel.
        m_SkillNameBroad.m_UsePanel.Add(this);
        m_Labels = new UILabel[4];
        for (int i = 0; i < m_Labels.Length; i++)
        {
            m_Labels[i] = GetChildComponent<UILabel>(i.ToString(), m_PanelObj.transform);
        }
        m_Index = m_SkillNameBroad.m_UsePanel.IndexOf(this);
    }

    public void InitData(int type, char[] nameString, ObjMonster target)
    {
        // Type 0 uses the black sprite set and every other value uses the red one.
        if (type == 0)
        {
            m_BgSpriteStartName = m_BlackSpriteStart;
            m_BgSpriteEndName = m_BlackSpriteEnd;
            m_NameSpriteAni.namePrefix = "black";
        }
        else
        {
            m_BgSpriteStartName = m_RedSpriteStart;
            m_BgSpriteEndName = m_RedSpriteEnd;
            m_NameSpriteAni.namePrefix = "red";
        }
        m_TargetMonster = target;
        // Stays -1 until Play's 0.2 s pause has passed, then becomes 0.
        m_LabelIndex = -1;
        m_NameBgSprite.spriteName = m_BgSpriteStartName.ToString();
        m_NameSpriteAni.enabled = true;
        m_ETimer.Reset();
        m_DuringETimer.Reset();
        m_ETimer.Stop();
        m_DuringETimer.Stop();
        int index = 0;
        SkillNameAction action;
        foreach (UILabel label in m_Labels)
        {
            // Each label child also carries a SkillNameAction, which gets a back-reference to this
            // panel and is reset. Characters past the fourth are dropped and missing ones leave
            // blank labels.
            action = GetChildComponent<SkillNameAction>(index.ToString(), m_PanelObj.transform);
            action.m_ParentPanel = this;
            action.InitData();
            if (index >= nameString.Length)
            {
                label.text = string.Empty;
            }
            else
            {
                label.text = nameString[index].ToString();
            }
            index++;
        }
        m_IsUsing = true;
        SetPanelPostion();
        m_PanelObj.transform.localScale = Vector3.one;
    }

    public void Play()
    {
        // Nothing happens until the sprite animation has reached the end sprite name.
        if (m_IsUsing && m_NameBgSprite.spriteName.Equals(m_BgSpriteEndName.ToString()))
        {
            // The first pass after the end sprite stops the animation and starts the 0.2 s timer.
            // Later passes go through the two timers in order, and only one branch acts per call.
            if (m_NameSpriteAni.enabled)
            {
                m_NameSpriteAni.enabled = false;
                m_ETimer.Start();
            }
            else if (!m_ETimer.m_IsStop && m_ETimer.TimePass(0.2f))
            {
                m_LabelIndex = 0;
                m_ETimer.Stop();
                m_DuringETimer.Start();
            }
            else if (!m_DuringETimer.m_IsStop && m_DuringETimer.TimePass(2f))
            {
                Reset();
                return;
            }
            // The panel keeps following the monster on every pass except the one that resets it.
            SetPanelPostion();
        }
    }

    public void Reset()
    {
        m_IsUsing = false;
        m_TargetMonster = null;
        m_LabelIndex = -1;
        m_NameBgSprite.spriteName = m_BgSpriteStartName.ToString();
        m_NameSpriteAni.enabled = false;
        m_ETimer.Reset();
        m_DuringETimer.Reset();
        m_ETimer.Stop();
        m_DuringETimer.Stop();
        // Hidden by zero scale rather than by deactivation, so the panel can be reused through
        // InitData.
        m_PanelObj.transform.localScale = Vector3.zero;
    }

    private void SetPanelPostion()
    {
        if (m_TargetMonster != null)
        {
            Vector3 worldPos = m_TargetMonster.GetPosition();
            // Lifts the anchor to 0.2 below the model's height and moves it along z by the model's
            // width plus 1 before converting it to screen space.
            worldPos.y += m_TargetMonster.GetModelHeight() - 0.2f;
            worldPos.z -= m_TargetMonster.GetModelWidth() + 1f;
            Vector3 screenPos = Util.getUINameScreenPosition(worldPos);
            // Zeroed so the panel's z comes from this assignment rather than from the converted
            // world point.
            screenPos.z = 0f;
            m_PanelObj.transform.localPosition = screenPos;
        }
    }

    private T GetChildComponent<T>(string name, Transform parent) where T : Component
    {
        // Returns null when the named child is missing; callers above use the result without
        // checking.
        if (parent.FindChild(name) == null)
        {
            return null;
        }
        return parent.FindChild(name).GetComponent<T>();
    }
}
