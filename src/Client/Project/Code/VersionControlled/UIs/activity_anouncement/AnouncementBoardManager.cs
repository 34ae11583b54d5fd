/*
 * Shows the announcement board at most once: after the first successful Show(true), later show
 * requests return at once, though hiding still works. The first Show loads the board with
 * initBoard as its callback. initBoard applies the shared font, atlas and background colours,
 * hooks the OK button to close and writes the static content into the label. close hides the board
 * and then opens the rest tip screen when its source number is not -1.
 */
using UnityEngine;

public class AnouncementBoardManager : UIBase
{
    static AnouncementBoardManager m_Instance = null;
    public AnouncementBoard m_Board = null;

    /// <summary>
    /// Static, and read by initBoard when the board finishes loading, so it must be set before the
    /// first Show.
    /// </summary>
    public static string content = null;

    private UILabel contentLabel;

    public bool everShow = false;

    public static AnouncementBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new AnouncementBoardManager();

            m_Instance.Init();
        }
        return m_Instance;
    }

    public override void Init()
    {
        m_Name = "AnouncementBoardManager";
        m_SrcName = "AnouncementBoard";
    }

    public override void Show(bool isShow)
    {
        // everShow stays true after the first showing, so only hide requests get past this check
        // afterwards.
        if (everShow && isShow) return;

        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, new EUISectionFunc(initBoard), isShow);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Board.transform.localPosition = Vector3.zero;
            }
        }

        if (isShow) everShow = isShow;
    }

    public void setContent(string text)
    {
        // Needs contentLabel, which only initBoard assigns; calling this before the board has
        // loaded fails here.
        contentLabel.text = text;

        NGUITools.AddWidgetCollider(m_Board.m_Text.gameObject);
    }

    void initBoard(bool value)
    {
        contentLabel = m_Board.m_Text.GetComponent<UILabel>();
        contentLabel.font = GameUI.Get().m_MyFont;
        contentLabel.SetLabelSize(24);

        UISprite[] sprites = m_Board.transform.FindChild("Position/Common").GetComponentsInChildren<UISprite>();

        foreach (UISprite sprite in sprites)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            if (sprite.name.Contains("bg"))
            {
                // Of the sprites whose name contains "bg", those at depth 0 get the first
                // background colour and all others the second.
                if (sprite.depth == 0)
                    sprite.color = GameUI.Get().m_BGColor1;
                else
                    sprite.color = GameUI.Get().m_BGColor2;
            }
        }

        m_Board.m_OK.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(close);
        this.setContent(content);
    }
    void close()
    {
        this.Show(false);
        if (RestTipManager.Get().m_sourceNum != -1)
        {
            RestTipManager.Get().Show(true);
        }
    }
}
