/*
 * Handles one tab of the helper panel, and NewComerHelperBroad.Show drives it. Awake caches the
 * sibling divider sprite. Only for the object named "Sprite (duihuanyoujiang1)" does Awake set
 * m_IsEnabled from UISwitch.m_jihuomaSwitch; every other tab keeps the value set on the component.
 * Show hides a disabled tab completely. For an enabled tab it shows the divider and flips between
 * the selected layout and the unselected layout.
 */
using UnityEngine;

public class NewComerHelperSelectionBroad : MonoBehaviour 
{
    public UnityEngine.GameObject m_Collect;

    public UnityEngine.GameObject m_Board;

    public int m_Index;

    public bool m_IsEnabled = false;

    private UISprite m_FenGeXian;
    // Use this for initialization
    private void Awake()
    {
        // The parent must have a child named "Sprite (fengexian)", because the lookup result is
        // used directly.
        m_FenGeXian = transform.parent.Find("Sprite (fengexian)").GetComponent<UISprite>();

        if (transform.name == "Sprite (duihuanyoujiang1)")
        {
            if (UISwitch.m_jihuomaSwitch)
            {
                m_IsEnabled = true;
            }
            else
            {
                m_IsEnabled = false;
            }
            
        }
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Show(bool isShow)
    {
        // A disabled tab returns here, so it never records its index with the manager even when
        // its index is the one requested.
        if (!m_IsEnabled)
        {
            gameObject.active = false;
            m_FenGeXian.gameObject.SetActiveRecursively(false);
            m_Collect.SetActiveRecursively(false);
            m_Board.SetActiveRecursively(false);
            return;
        }
        else
        {
            m_FenGeXian.gameObject.SetActiveRecursively(true);
        }
        if (isShow)
        {
            m_Collect.SetActiveRecursively(true);
            if (m_Board != null && !m_Board.active)
            {
                m_Board.SetActiveRecursively(true);
            }
            // While selected, m_Collect and m_Board are on and this object is off. The unselected
            // branch reverses all three.
            gameObject.active = false;

            // Storing the index lets later OnEnable or OnShow calls on the parent board reopen
            // this tab.
            NewComerHelperManager.Get().SetIndex(m_Index);
        }
        else
        {
            m_Collect.SetActiveRecursively(false);
            if (m_Board != null)
            {
                m_Board.SetActiveRecursively(false);
            }
            gameObject.active = true;
        }
    }
}
