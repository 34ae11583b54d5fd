/*
 * Skins a tabbed helper panel when it wakes and switches which tab is showing. Awake moves
 * background, divider and tag sprites onto the shared public background atlas, restyles the child
 * labels, and caches the exchange input box and its label. Start collects the
 * NewComerHelperSelectionBroad children, links this board and GameUI's game list to
 * NewComerHelperManager, and shows the tab index the manager holds. OnEnable and OnShow re-show
 * that same index. Show lets each selection decide its own visibility from the index and also
 * opens or closes the system settings board. DealDuiHuan either sends the typed text in an
 * ExchangeMsg or posts a screen message when the box is empty.
 */
using UnityEngine;

public class NewComerHelperBroad : MonoBehaviour {

    /// <summary>
    /// Stays null until Start fills it, which is why Show checks for null before looping.
    /// </summary>
    private NewComerHelperSelectionBroad[] m_SelectionBroads;

    private UIInput m_Input;

    private UILabel m_DuiHuanLabel;
	// Use this for initialization
    private void Awake()
    {
        // Paths are relative to this transform. A path that is not found, or whose object has no
        // UISprite, is skipped, so a missing child does not stop Awake.
        string[] bgformNames = new string[]
        {
            "Sprite (bg1)",
            "Sprite (bg2)",
            "Sprite (bg3)",
            "jieduanzhuiqiu/zhuiqiu1/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu2/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu3/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu4/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu5/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu6/Sprite (bg)",
            "jieduanzhuiqiu/zhuiqiu7/Sprite (bg)"
        };

        foreach (string child in bgformNames)
        {
            var go = transform.Find(child);
            if (go != null)
            {
                var sprite = go.GetComponent<UISprite>();
                if (sprite != null)
                {
                    sprite.atlas = GameUI.Get().m_PubBGAtlas;
                    sprite.spriteName = "bg";
                }
            }
        }
        // These divider paths get the same skip-if-missing handling but take the "fengexian"
        // sprite from the shared atlas.
        string[] fgformNames = new string[]
        {
            "Sprite (duihuanyoujiang1)/Sprite (fengexian)",
            "Sprite (caozuozhinan1)/Sprite (fengexian)",
            "Sprite (fenxiangyouli1)/Sprite (fengexian)",
            "Sprite (jiduanzhuiqiu1)/Sprite (fengexian)",
            "Sprite (xitongshezhi1)/Sprite (fengexian)",
            "duijiangyouli/Sprite (fengexian)",
            "fenxiangyouli/Sprite (fengexian)",
        };
        foreach (string child in fgformNames)
        {
            var go = transform.Find(child);
            if (go != null)
            {
                var sprite = go.GetComponent<UISprite>();
                if (sprite != null)
                {
                    sprite.atlas = GameUI.Get().m_PubBGAtlas;
                    sprite.spriteName = "fengexian";
                }
            }
        }
        var dsmt = transform.Find("Sprite (dashuimotiao)");
        if (dsmt != null)
        {
            var sprite = dsmt.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.atlas = GameUI.Get().m_PubBGAtlas;
                sprite.spriteName = "tag1";
            }
        }
        
        // GetComponentsInChildren without its includeInactive argument only returns labels on
        // active objects, so labels under children that are inactive at Awake keep their own font
        // and size.
        UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel label in labels)
        {
            label.font = GameUI.Get().m_MyFont;
            label.SetLabelSize(24);
        }
        // These two lookups are used without null checks, so both paths and their components must
        // exist for Awake to finish.
        m_Input = transform.Find("duijiangyouli/SlicedSprite (shurukuang)").GetComponent<UIInput>();
        m_DuiHuanLabel = transform.Find("duijiangyouli/Label").GetComponent<UILabel>();
        m_DuiHuanLabel.text = GameUI.Get().GetDicText(10574);
    }
	void Start () 
    {
        // The selections are gathered here rather than in Awake. On first activation Unity calls
        // OnEnable before Start, so that first Show skips the selection loop and this Start call
        // repeats it.
        m_SelectionBroads = gameObject.GetComponentsInChildren<NewComerHelperSelectionBroad>();

        NewComerHelperManager.Get().m_NewComerHelperBroad = this;

        GameUI.Get().m_GameList.Add(NewComerHelperManager.Get());

        Show(NewComerHelperManager.Get().GetIndex());
	}

    void OnEnable()
    {
        Show(NewComerHelperManager.Get().GetIndex());
    }

    public void OnShow()
    {
        Show(NewComerHelperManager.Get().GetIndex());
    }
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each selection whose m_Index equals index is told to show and every other one to hide. A
    /// selection that ends up shown writes its index back to the manager. Index 5 additionally
    /// opens the system settings board.
    /// </summary>
    public void Show(int index)
    {
        if (m_SelectionBroads != null)
        {
            foreach (NewComerHelperSelectionBroad selectionBroad in m_SelectionBroads)
            {
                if (selectionBroad.m_Index == index)
                {
                    selectionBroad.Show(true);
                }
                else
                {
                    selectionBroad.Show(false);
                }
            }
        }
        if (index == 5)
        {
            SystemSettingBoardManager.Get().Show(true);
        }
        else
        {
            // For any other index the settings board is closed only while its m_is_SendLoad flag
            // is set.
            if (SystemSettingBoardManager.Get().m_is_SendLoad)
                SystemSettingBoardManager.Get().Show(false);
        }
    }

    public void DealDuiHuan()
    {
        // IsNullOrEmpty only rejects null or "", so whitespace-only text is sent as it stands.
        if (string.IsNullOrEmpty(m_Input.text))
        {
            ScreenFlowWordMgr.Get().Add(10238);
        }
        else
        {
            ExchangeMsg msg = new ExchangeMsg { m_SendContent = m_Input.text };
            msg.Send();
        }
    }
}
