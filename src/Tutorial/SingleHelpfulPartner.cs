/*
 * Shows one helpful partner in a list slot. ShowListHelpfulPartner fills the name, level, head,
 * background tint and attack-type icon from the general_main row for the partner id. Clear empties
 * the slot and hides its sprites. Clicking a filled slot passes its owner guid, partner id and
 * transform to HelpfulPartnerManager; a cleared slot has id 0 and ignores clicks.
 */
using UnityEngine;

public class SingleHelpfulPartner : MonoBehaviour {

    public long m_iSpcGuid;
    public int m_iPartnerId;

    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    public UISprite m_AttackTypeSprite;

    public UISprite m_backSprite;
    public UISprite m_headSprite;
    public UISprite m_LevelSprite;

    private Table m_generalTable;
    void Awake()
    {
       
        // The table is cached here. If the lookup returns null, ShowListHelpfulPartner sets only
        // the guid, id and level label.
        m_headSprite.atlas = GameUI.Get().m_HeadsAtlas;

        m_generalTable = TableManager.Get().GetTableFrom("general_main");
    }

    void OnClick()
    {
        if (m_iPartnerId != 0)
        {
            HelpfulPartnerManager.Get().ChooseHelpfulPartner(m_iSpcGuid, m_iPartnerId, this.transform);
        }
    }

    public void ShowListHelpfulPartner(long spcGuid, int generalid, int level)
    {
        m_iSpcGuid = spcGuid; 
        m_iPartnerId = generalid;
        m_LevelLabel.text = level.ToString();

        if (m_generalTable != null)
        {
            // The icon cell is used as the sprite name directly, with no fallback for a missing
            // sprite.
            string headId = m_generalTable.GetIniData(generalid.ToString(), "icon");
            m_headSprite.spriteName = headId;

            m_NameLabel.text = m_generalTable.GetIniData(generalid.ToString(), "name");
            eITEMQUALITY rank = (eITEMQUALITY)(int.Parse(m_generalTable.GetIniData(generalid.ToString(), "rank")));
            // Rank picks the background tint: violet adds red and blue, blue and green use their
            // own colors, and any other rank gives white.
            switch (rank)
            {
                case eITEMQUALITY.ITEM_VIOLET:
                    m_backSprite.color = Color.red + Color.blue;
                    break;
                case eITEMQUALITY.ITEM_BLUE:
                    m_backSprite.color = Color.blue;
                    break;
                case eITEMQUALITY.ITEM_GREEN:
                    m_backSprite.color = Color.green;
                    break;
                default:
                    m_backSprite.color = Color.white;
                    break;
            }

            string attackType = m_generalTable.GetIniData(generalid.ToString(), "type");
            // Type cells 1 to 5 each choose an icon, 6 sets the sprite name "--", and any other
            // text shows the same icon as 2.
            switch (attackType)
            {
                case "1":
                    m_AttackTypeSprite.spriteName = "gaofang";
                    break;
                case "2":
                    m_AttackTypeSprite.spriteName = "gaogong";
                    break;
                case "3":
                    m_AttackTypeSprite.spriteName = "zhiliao";
                    break;
                case "4":
                    m_AttackTypeSprite.spriteName = "qungong";
                    break;
                case "5":
                    m_AttackTypeSprite.spriteName = "qunliao";
                    break;
                case "6":
                    m_AttackTypeSprite.spriteName = "--";
                    break;
                default:
                    m_AttackTypeSprite.spriteName = "gaogong";
                    break;
            }
            // MakePixelPerfect resizes the icon to the newly chosen sprite, and the alpha values
            // undo the hiding done by Clear.
            m_AttackTypeSprite.MakePixelPerfect();
            m_AttackTypeSprite.alpha = 1;
            m_headSprite.alpha = 1;
            m_LevelSprite.alpha = 1;
        }       
    }

    /// <summary>
    /// Resets both ids so OnClick stops forwarding. The sprites are hidden rather than destroyed,
    /// so the slot can be refilled.
    /// </summary>
    public void Clear()
    {
        m_iSpcGuid = 0;
        m_iPartnerId = 0;

        m_NameLabel.text = string.Empty;
        m_LevelLabel.text = string.Empty;
        m_backSprite.color = Color.white;

        m_AttackTypeSprite.alpha = 0;
        m_headSprite.alpha = 0;
        m_LevelSprite.alpha = 0;
    }
}
