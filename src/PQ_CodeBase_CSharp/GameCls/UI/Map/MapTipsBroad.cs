/*
 * Shows the details panel for the scene currently selected in MapTipsManager: star rating, entries
 * left or the entry cost, money and exp rewards, three loot slots, and the required level. Awake
 * finds named children, and each one is optional at that stage. Start styles fonts and atlases,
 * registers this panel with MapTipsManager and the guide, then calls OnShow. OnShow reads
 * MapManager.GetValidMap and the mapgrade table, and SetHuoDe decides for each slot whether the
 * loot id is a general or an item.
 */
using System;
using UnityEngine;
public class MapTipsBroad : MonoBehaviour 
{
    /// <summary>
    /// Star objects, turned on or off by OnShow according to the scene score.
    /// </summary>
    private GameObject      m_Star1                 =   null;
    private GameObject      m_Star2                 =   null;
    private GameObject      m_Star3                 =   null;

    private UILabel         m_LeftCountLabel        =   null;
    private UILabel         m_QianLabel             =   null;
    private UILabel         m_ExpLabel              =   null;
    private UILabel         m_HuoDeLabel1           =   null;
    private UILabel         m_HuoDeLabel2           =   null;
    private UILabel         m_HuoDeLabel3           =   null;

    private UISprite        m_HuoDeSprite1          =   null;
    private UISprite        m_HuoDeSprite2          =   null;
    private UISprite        m_HuoDeSprite3          =   null;

    /// <summary>
    /// Shown together with the count label while free entries remain.
    /// </summary>
    private GameObject      m_LeftCountSprite1      =   null;
    private GameObject      m_LeftCountSprite2      =   null;

    /// <summary>
    /// Shown in place of the entry-count sprites once no free entries remain, when the label holds
    /// the entry cost.
    /// </summary>
    private GameObject      m_YuanBaoSprite1        =   null;
    private GameObject      m_YuanBaoSprite2        =   null;

    /// <summary>
    /// Rank frames for the three loot slots. They are visible only when the slot shows a general.
    /// </summary>
    private UISprite        m_PinJie1               =   null;
    private UISprite        m_PinJie2               =   null;
    private UISprite        m_PinJie3               =   null;

    private UIAtlas         m_MyAtlas               =   null;

    int                     m_Score                 =   0;
    int                     m_EnterTimes            =   0;

    UILabel                 m_AcquiredLevel = null;
    
    /// <summary>
    /// Every lookup leaves its field null if the child is missing. Later code checks only the stars
    /// for null, so the labels, sprites and rank frames must exist before Start and OnShow run.
    /// </summary>
    void Awake()
    {
        Transform trans = transform.Find("Sprite (xingxing1)");
        if (trans != null)
        {
            m_Star1 = trans.gameObject;
        }

        trans = transform.Find("Sprite (xingxing2)");
        if (trans != null)
        {
            m_Star2 = trans.gameObject;
        }

        trans = transform.Find("Sprite (xingxing3)");
        if (trans != null)
        {
            m_Star3 = trans.gameObject;
        }

        trans = transform.Find("LeftCountLabel");
        if (trans != null)
        {
            m_LeftCountLabel = trans.GetComponent<UILabel>();
        }

        trans = transform.Find("QianLabel");
        if (trans != null)
        {
            m_QianLabel = trans.GetComponent<UILabel>();
        }

        trans = transform.Find("ExpLabel");
        if (trans != null)
        {
            m_ExpLabel = trans.GetComponent<UILabel>();
        }

        trans = transform.Find("HuodeLabel1");
        if (trans != null)
        {
            m_HuoDeLabel1 = trans.GetComponent<UILabel>();
        }

        trans = transform.Find("HuodeLabel2");
        if (trans != null)
        {
            m_HuoDeLabel2 = trans.GetComponent<UILabel>();
        }

        trans = transform.Find("HuodeLabel3");
        if (trans != null)
        {
            m_HuoDeLabel3 = trans.GetComponent<UILabel>();
        }

        trans = transform.Find("Sprite (huode1)");
        if (trans != null)
        {
            m_HuoDeSprite1 = trans.GetComponent<UISprite>();
        }

        trans = transform.Find("Sprite (huode2)");
        if (trans != null)
        {
            m_HuoDeSprite2 = trans.GetComponent<UISprite>();
        }

        trans = transform.Find("Sprite (hunpo)");
        if (trans != null)
        {
            m_HuoDeSprite3 = trans.GetComponent<UISprite>();
            // The atlas is read here, before SetHuoDe can reassign this sprite's atlas.
            m_MyAtlas = m_HuoDeSprite3.atlas;
        }

        trans = transform.Find("Sprite (jinri)");
        if( trans != null )
        {
            m_LeftCountSprite1 = trans.gameObject;
        }

        trans = transform.Find("Sprite (ci)");
        if (trans != null)
        {
            m_LeftCountSprite2 = trans.gameObject;
        }

        trans = transform.Find("Sprite (jinrufubenxuxiaohao)");
        if( trans != null )
        {
            m_YuanBaoSprite1 = trans.gameObject;
        }

        trans = transform.Find("Sprite (yuanbao)");
        if( trans != null )
        {
            m_YuanBaoSprite2 = trans.gameObject;
        }

        trans = transform.Find("Sprite (pinjie1)");
        if( trans != null )
        {
            m_PinJie1 = trans.GetComponent<UISprite>();
        }

        trans = transform.Find("Sprite (pinjie2)");
        if (trans != null)
        {
            m_PinJie2 = trans.GetComponent<UISprite>();
        }

        trans = transform.Find("Sprite (pinjie3)");
        if (trans != null)
        {
            m_PinJie3 = trans.GetComponent<UISprite>();
        }

        trans = transform.Find("AcquireLevelLabel");
        if (trans != null)
        {
            m_AcquiredLevel = trans.GetComponent<UILabel>();
            m_AcquiredLevel.SetLabelSize(31);
        }
    }

	// Use this for initialization
	void Start () 
    {
        // Points the three background sprites at the shared background atlas and the "bg" sprite.
        Transform trans = transform.Find("SlicedSprite (MapTipsbg1)");
        if (trans != null)
        {
            UISlicedSprite sprite = trans.GetComponent<UISlicedSprite>();
            if (sprite != null)
            {
                sprite.atlas = GameUI.Get().m_PubBGAtlas;
                sprite.spriteName = "bg";
            }
        }
        trans = transform.Find("SlicedSprite (MapTipsbg2)");
        if (trans != null)
        {
            UISlicedSprite sprite = trans.GetComponent<UISlicedSprite>();
            if (sprite != null)
            {
                sprite.atlas = GameUI.Get().m_PubBGAtlas;
                sprite.spriteName = "bg";
            }
        }
        trans = transform.Find("SlicedSprite (MapTipsbg3)");
        if (trans != null)
        {
            UISlicedSprite sprite = trans.GetComponent<UISlicedSprite>();
            if (sprite != null)
            {
                sprite.atlas = GameUI.Get().m_PubBGAtlas;
                sprite.spriteName = "bg";
            }
        }

        m_LeftCountLabel.font = GameUI.Get().m_MyFont;
        m_LeftCountLabel.color = Color.yellow;
        m_LeftCountLabel.SetLabelSize(24);

        m_QianLabel.font = GameUI.Get().m_MyFont;
        m_QianLabel.SetLabelSize(24);

        m_ExpLabel.font = GameUI.Get().m_MyFont;
        m_ExpLabel.SetLabelSize(24);

        m_HuoDeLabel1.font = GameUI.Get().m_MyFont;
        m_HuoDeLabel1.SetLabelSize(20);

        m_HuoDeLabel2.font = GameUI.Get().m_MyFont;
        m_HuoDeLabel2.SetLabelSize(20);

        m_HuoDeLabel3.font = GameUI.Get().m_MyFont;
        m_HuoDeLabel3.SetLabelSize(20);

        m_PinJie1.atlas = GameUI.Get().m_HeadsAtlas;
        m_PinJie2.atlas = GameUI.Get().m_HeadsAtlas;
        m_PinJie3.atlas = GameUI.Get().m_HeadsAtlas;

        // Registers with the manager before calling OnShow, so that MapTipsManager.m_MapTipsBroad
        // refers to this panel from its first Start onward.
        MapTipsManager.Get().m_MapTipsBroad = this;
        GameUI.Get().m_GameList.Add( MapTipsManager.Get() );

        // Expects the guide dictionary to already hold an entry for key 10.
        NewComerGuideManager.Get().m_Dic[10].Add(2, gameObject);

        // Runs last, after fonts, sizes and atlases are set, so the first refresh draws with them.
        OnShow();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void OnShow()
    {
        // The scene id is read on every call, so OnShow shows whichever scene was selected most
        // recently.
        int sceneId = MapTipsManager.Get().m_SceneId;

        MapNationStruct mmstValidMap = MapManager.Get().GetValidMap(sceneId);
        m_Score = mmstValidMap.m_Score;
        m_EnterTimes = mmstValidMap.m_EnterTimes;

        if (m_Star1 != null && m_Star2 != null && m_Star3 != null)
        {
            // A lower score shows more stars: 0 shows none, 3 shows one, 2 shows two and 1 shows
            // three. Any other value leaves the stars as they were.
            if (m_Score == 0)
            {
                m_Star1.SetActiveRecursively(false);
                m_Star2.SetActiveRecursively(false);
                m_Star3.SetActiveRecursively(false);
            }
            else if (m_Score == 3)
            {
                m_Star1.SetActiveRecursively(true);
                m_Star2.SetActiveRecursively(false);
                m_Star3.SetActiveRecursively(false);
            }
            else if (m_Score == 2)
            {
                m_Star1.SetActiveRecursively(true);
                m_Star2.SetActiveRecursively(true);
                m_Star3.SetActiveRecursively(false);
            }
            else if (m_Score == 1)
            {
                m_Star1.SetActiveRecursively(true);
                m_Star2.SetActiveRecursively(true);
                m_Star3.SetActiveRecursively(true);
            }
        }

        // For example, with 2 entries left the label reads "2" next to the entry-count sprites.
        // With 0 entries it shows GetEnterCost() next to the yuanbao sprites.
        if (m_EnterTimes > 0)
        {
            m_LeftCountSprite1.SetActiveRecursively(true);
            m_LeftCountSprite2.SetActiveRecursively(true);
            m_YuanBaoSprite1.SetActiveRecursively(false);
            m_YuanBaoSprite2.SetActiveRecursively(false);

            m_LeftCountLabel.text = m_EnterTimes.ToString();
        }
        else
        {
            m_LeftCountSprite1.SetActiveRecursively(false);
            m_LeftCountSprite2.SetActiveRecursively(false);
            m_YuanBaoSprite1.SetActiveRecursively(true);
            m_YuanBaoSprite2.SetActiveRecursively(true);

            m_LeftCountLabel.text = MapManager.Get().GetEnterCost().ToString();
        }

        Table tableGrade = TableManager.Get().GetTableFrom("mapgrade");

        // The money and exp values are shown exactly as the table stores them, with no formatting.
        m_QianLabel.text = tableGrade.GetIniData(sceneId.ToString(), "moneycount");
        m_ExpLabel.text = tableGrade.GetIniData(sceneId.ToString(), "expcount");

        // The three loot slots read columns maploot1, maploot2 and maploot3 of the scene's row.
        SetHuoDe(ref m_HuoDeLabel1, ref m_HuoDeSprite1, ref m_PinJie1, tableGrade.GetIniData(sceneId.ToString(), "maploot1"));
        SetHuoDe(ref m_HuoDeLabel2, ref m_HuoDeSprite2, ref m_PinJie2, tableGrade.GetIniData(sceneId.ToString(), "maploot2"));
        SetHuoDe(ref m_HuoDeLabel3, ref m_HuoDeSprite3, ref m_PinJie3, tableGrade.GetIniData(sceneId.ToString(), "maploot3"));

        SetAcquiredLevel();
	}

    void SetHuoDe(ref UILabel label, ref UISprite sprite, ref UISprite pinjieSprite, string key)
    {
        // The key is parsed first, so a non-numeric loot value throws before any lookup. The
        // parsed number is used only in the item branch.
        int sceneId = Convert.ToInt32(key);
        Table tableGeneral = TableManager.Get().GetTableFrom("general_main");
        string szName = tableGeneral.GetIniData(key, "name");
        // A name that is neither empty nor "0" in general_main means the id is a general. It gets
        // the heads atlas, its icon, its name with a dictionary suffix, and a visible rank frame.
        if (szName != string.Empty && szName != "0")
        {
            string szPicName = tableGeneral.GetIniData(key, "icon");
            sprite.atlas = GameUI.Get().m_HeadsAtlas;
            sprite.spriteName = szPicName;
            label.text = szName + GameUI.Get().GetDicText(10086);

            pinjieSprite.alpha = 1;
            int pinjie = Convert.ToInt32(tableGeneral.GetIniData(key, "rank"));
            pinjieSprite.spriteName = GeneralItem.GetPinJiePicName(pinjie);
        }
        else
        {
            // In every other case the id is loaded as an item with the item atlas, and the rank
            // frame is hidden by setting its alpha to 0.
            Item item = Item.initItemMain(sceneId, 0);

            label.text = item.attribute_normal.name;
            sprite.atlas = GameUI.Get().m_ItemAtlas;
            sprite.spriteName = item.attribute_normal.spriteName;

            pinjieSprite.alpha = 0;
        }
    }

    void SetAcquiredLevel()
    {
        Table tableMapName = TableManager.Get().GetTableFrom("map_name");
        // Shows the selected scene's enter_lv value from map_name as raw text.
        m_AcquiredLevel.text = tableMapName.GetIniData(MapTipsManager.Get().m_SceneId.ToString(), "enter_lv");
    }
}
