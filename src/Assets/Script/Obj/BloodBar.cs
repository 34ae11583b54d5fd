/*
 * Keeps one overhead bar above a character: a clone of a template transform that holds optional
 * health, rage, cooldown, name, level, VIP and speech-bubble parts. The constructor looks up each
 * part by child name, and any part that is absent stays null; most setters check for null before
 * writing. Visibility comes from the display-mode flags working with the active and target
 * setters. The active setter runs last in the constructor, so a new bar starts hidden. The task,
 * task-effect and bar-type fields are only stored here for other code to read.
 */
using UnityEngine;

public class BloodBar
{
    private Transform m_BloodBar;

    private UIFilledSprite m_UIBloodBar;
    private UISprite m_UIBloodBarBackground;

    private UIFilledSprite m_UIRageBar;

    private UIFilledSprite m_UICDBar;
    private UISprite m_UICDBarBackground;
    private UIFilledSprite m_UIRageBarOver;

    private UILabel m_UIName;
    private Color m_UINameColor = Color.white;

    private UILabel m_UILevel;
    private UISprite m_UILevelBackground;

    private UILabel m_UIVipLevel;

    private UISlicedSprite m_UITalk;
    private UILabel m_UITalkLabel;

    private bool m_DisplayNameOnly = false;
    private bool m_DisplayBloodOnly = false;

    /// <summary>
    /// Last value passed to the active setter; the target setter and SetPosition read it to decide
    /// what to show.
    /// </summary>
    private bool m_active;
    /// <summary>
    /// Last value passed to the target setter; in blood-only mode it keeps the health bar visible
    /// even when the bar is not active.
    /// </summary>
    private bool m_target;
    
    /// <summary>
    /// NPC任务表演类型
    /// </summary>
    private TaskEffectType m_TaskType;
    /// <summary>
    /// Npc某种任务类型状态列表
    /// </summary>
    private ObjEffect_Task m_TaskEffect;
    private BloodBarBoardManager.BloodBarType m_Type;

    public BloodBar(Transform ts)
    {
        // The template passed in is never changed; every part below is looked up on this clone.
        m_BloodBar = Object.Instantiate(ts) as Transform;
        m_UIBloodBar = getUIElement<UIFilledSprite>("BloodBar");
        m_UIBloodBarBackground = getUIElement<UISprite>("BloodBarBackground");

        m_UIRageBar = getUIElement<UIFilledSprite>("RageBar");

        m_UICDBar = getUIElement<UIFilledSprite>("CDBar");
        m_UICDBarBackground = getUIElement<UISprite>("CDBarBackground");
        m_UIRageBarOver = getUIElement<UIFilledSprite>("RageBarOver");

        m_UIName = getUIElement<UILabel>("Name");
        m_UILevel = getUIElement<UILabel>("Level");
        m_UILevelBackground = getUIElement<UISprite>("LevelBackground");
        m_UIVipLevel = getUIElement<UILabel>("VipLevel");

        // The name label is not null-checked, so the template is expected to contain a child
        // called Name.
        m_UIName.text = string.Empty;

        m_UITalk = getUIElement<UISlicedSprite>("Talk");
        m_UITalkLabel = getUIElement<UILabel>("TalkLabel");
        if (m_UITalk != null)
        {
            // The speech bubble starts half-transparent and scaled to zero, so it stays invisible
            // until SetTalk gives it a size.
            m_UITalk.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
            m_UITalk.transform.localScale = Vector3.zero;
        }
        if (m_UITalkLabel != null)
        {
            m_UITalkLabel.font = GameUI.Get().m_MyFont;
            m_UITalkLabel.SetLabelSize(22);
            m_UITalkLabel.multiLine = false;
            m_UITalkLabel.transform.localScale = new Vector3(22.0f, 22.0f, 1.0f);
        }

        m_Panel = m_BloodBar.GetComponent<UIPanel>();

        // Both display flags are still false here, so this deactivates the whole clone.
        active = false;
    }

    public void SetBlood(float v)
    {
        if (m_UIBloodBar != null)
        {
            m_UIBloodBar.fillAmount = v;
        }
    }
    /// <summary>
    /// Splits one value across two bars: the base bar reaches full at v = 0.5, and the overlay only
    /// rises after that. For v = 0.75, the base gets 1.5 and the overlay gets 0.5; for v = 0.25,
    /// the overlay gets -0.5.
    /// </summary>
    public void SetRage(float v)
    {
        if (m_UIRageBar != null)
        {
            m_UIRageBar.fillAmount = 2 * v;
        }
        if (m_UIRageBarOver != null)
        {
            m_UIRageBarOver.fillAmount = 2 * v - 1;
        }
    }

    public void setCD(float percent)
    {
        if (m_UICDBar != null && m_UICDBarBackground != null)
        {
            m_UICDBar.fillAmount = percent;
            // An exact zero hides both the cooldown bar and its background. Any other value,
            // including a tiny remainder, shows them.
            if (percent == 0)
            {
                m_UICDBar.gameObject.active = false;
                m_UICDBarBackground.gameObject.active = false;
            }
            else
            {
                m_UICDBar.gameObject.active = true;
                m_UICDBarBackground.gameObject.active = true;
            }   
        }
    }

    public void SetTalk(string talk)
    {
        if (m_UITalk != null && m_UITalkLabel != null)
        {
            // An empty string collapses the bubble to zero scale and also clears the label, so
            // GetTalk then returns empty.
            if (talk.Length <= 0)
            {
                m_UITalk.transform.localScale = Vector3.zero;
                m_UITalkLabel.text = talk;
                return;
            }
            // The bubble width grows 20 units per character, and its height is fixed at 42. Five
            // characters give a 100 by 42 bubble, centred at y = 0.5 * 42 + 25 = 46 so that it
            // sits above the bar.
            m_UITalk.transform.localScale = new Vector3(talk.Length * 20, 42, 1);
            m_UITalk.transform.localPosition = new Vector3(0, 0.5f * m_UITalk.transform.localScale.y + 25, 0);
            m_UITalkLabel.transform.localPosition = m_UITalk.transform.localPosition;
            m_UITalkLabel.text = talk;

            if (m_Timer == null)
            {
                m_Timer = new ETimer();
            }
            // Stopping and then starting restarts the timer on every new message, so the timing
            // counts from the latest line.
            m_Timer.Stop();
            m_Timer.Start();
        }
    }
    /// <summary>
    /// Restarted by each non-empty SetTalk; the field is public so that other code can read it.
    /// </summary>
    public ETimer m_Timer;

    public string GetTalk()
    {
        if (m_UITalkLabel != null)
        {
            return m_UITalkLabel.text;
        }
        return string.Empty;
    }

    public void SetLevel(int v)
    {
        if (m_UILevel != null)
        {
            m_UILevel.text = v.ToString();
        }
    }
    public void SetVipLevel(int v)
    {
        if (m_UIVipLevel != null)
        {
            if (v > 0)
            {
                m_UIVipLevel.text = "v" + v;
            }
            else
            {
                m_UIVipLevel.text = string.Empty;
            }
        }
    }
    public float m_Offset;
    public UIPanel m_Panel;
    public void SetPosition(Vector3 pos)
    {
        m_BloodBar.localPosition = pos;
        // The panel is only toggled while the bar is active. An inactive bar keeps whatever panel
        // state it last had.
        if (m_Panel != null && m_active)
        {
            //隐藏药水型npc
            if (pos.x > 5000)
            {
                m_Panel.enabled = false;
            }
            else
            {
                m_Panel.enabled = true;
            }
        }
    }
    public Vector3 GetWorldPosition()
    {
        return m_BloodBar.position;
    }

    public Transform GetBloodBar()
    {
        return m_BloodBar;
    }
    
    public void SetColorGray()
    {
        // Saves the current name colour for SetColorNormal. If this runs twice before
        // SetColorNormal, the saved colour is the grey set by the first call.
        m_UINameColor = m_UIName.color;
        m_UIName.color = new Color(0.6f, 0.6f, 0.6f);
        m_UILevel.color = new Color(0.6f, 0.6f, 0.6f);
        if (m_UIRageBar != null)
        {
            m_UIRageBar.fillAmount = 0;
        }
        if (m_UIRageBarOver != null)
        {
            m_UIRageBarOver.fillAmount = 0;
        }
    }
    public void SetNameColor(Color color)
    {
        m_UIName.color = color;
    }
    public void SetColorNormal()
    {
        m_UIName.color = m_UINameColor;
        // The level label always goes back to white; only the name colour is restored from the
        // saved value.
        m_UILevel.color = Color.white;
    }

    public void Destroy()
    {
        NGUITools.Destroy(m_BloodBar.gameObject);
    }

    public string name
    {
        get
        {
            return m_UIName.text;
        }
        set
        {
            m_BloodBar.gameObject.name = value;
            m_UIName.text = value;
            // m_Offset becomes the printed width of the new name in the label's font, so other
            // code can read the name's width.
            m_Offset = m_UIName.font.CalculatePrintedSize(m_UIName.text, false, UIFont.SymbolStyle.None).x;
        }
    }
    public Transform parent
    {
        set
        {
            m_BloodBar.parent = value;
            // Re-parenting can change the clone's local scale and position, so both are reset to
            // the parent's origin at unit scale.
            m_BloodBar.localScale = Vector3.one;
            m_BloodBar.localPosition = Vector3.zero;
        }
    }
    public bool displayNameOnly
    {
        get
        {
            return m_DisplayNameOnly;
        }
        set
        {
            m_DisplayNameOnly = value;
        }
    }
    public bool displayBloodOnly
    {
        get
        {
            return m_DisplayBloodOnly;
        }
        set
        {
            m_DisplayBloodOnly = value;
        }
    }
    public bool active
    {
        set
        {
            m_active = value;
            // The root is always activated first so that, in the partial modes, the chosen child
            // parts can show while their parent is live.
            m_BloodBar.gameObject.active = true;
            if (m_DisplayNameOnly)
            {
                m_UIName.gameObject.SetActiveRecursively(value);
            }
            else if (m_DisplayBloodOnly)
            {
                // In blood-only mode, a targeted bar keeps its health bar visible even when it is
                // set inactive.
                bool b = m_target || value;
                m_UIBloodBar.gameObject.SetActiveRecursively(b);
                m_UIBloodBarBackground.gameObject.SetActiveRecursively(b);
            }
            else
            {
                m_BloodBar.gameObject.SetActiveRecursively(value);
            }
        }
    }
    public bool target
    {
        set
        {
            m_target = value;
            if (m_DisplayNameOnly)
            {
                return;
            }
            // The whole tree follows the target value first. If the bar is active, the active
            // setter then runs again to apply the display mode on top, so an active blood-only bar
            // stays visible after target is set to false.
            m_BloodBar.gameObject.SetActiveRecursively(value);
            if (m_active)
            {
                active = m_active;
            }
        }
    }
    public UILabel UIName
    {
        get
        {
            return m_UIName;
        }
    }
    public UILabel UIVipLevel
    {
        get
        {
            return m_UIVipLevel;
        }
    }
    /// <summary>
    /// Returns null when no child has that name, or when that child lacks a T component; this is
    /// what lets the bar parts be optional.
    /// </summary>
    T getUIElement<T>(string name) where T : Component
    {
        if (m_BloodBar.FindChild(name) == null)
        {
            return null;
        }
        else
        {
            return m_BloodBar.FindChild(name).GetComponent<T>();
        }
    }

    public TaskEffectType taskType
    {
        get
        {
            return m_TaskType;
        }
        set
        {
            m_TaskType = value;
        }
    }

    public ObjEffect_Task taskEffect
    {
        get
        {
            return m_TaskEffect;
        }
        set
        {
            m_TaskEffect = value;
        }
    }
    public BloodBarBoardManager.BloodBarType type
    {
        get
        {
            return m_Type;
        }
        set
        {
            m_Type = value;
        }
    }
}
