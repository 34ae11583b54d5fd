/*
 * Pages a world map panel between MapListBroad groups, one visible at a time, keyed by their
 * 1-based m_Index. OnShow collects the groups on first use, opens each one, records the highest
 * index with enabled entries, and picks the visible group from a task map, a new map or the
 * current scene. Show pages to another group, and Update turns a horizontal swipe into a call to
 * Show. ShowIndexPoint redraws the page dots and the description label, and SetVim fills the
 * slider from player and vip data.
 */
using UnityEngine;

public class WorldMapBroad : MonoBehaviour {

    /// <summary>
    /// Assigned only in OnShow and never rebuilt. Start reads element 0 and Update reads its
    /// Length, so OnShow must have run before either.
    /// </summary>
    private MapListBroad[] m_MapListBroadArray = null;

    private MapListBroad m_CurMapListBroad = null;

    // 上一个可用的索引
    private int m_LastAvailableIndex = 0;
    // 最大索引
    private int m_MaxAvailableIndex = 0;

    /// <summary>
    /// 1-based index of the visible group. A value of 0 means none has been chosen yet, which makes
    /// OnShow search by scene id. m_MaxAvailableIndex above only grows, up to the highest m_Index
    /// whose group reports enabled entries.
    /// </summary>
    private int m_CurIndex = 0;

    /// <summary>
    /// m_bMouseDown is set on press and cleared only by OnShow(false), so a release before any
    /// recorded press is not counted as a swipe.
    /// </summary>
    private float m_MouseDownPosX = 0f;
    private bool m_bMouseDown = false;

    private UISprite[] m_IndexPointList;

    private Transform m_WorldMapCollect;
    private Transform m_WorldMapNormal;
    private Transform m_LunHuiCollect;
    private Transform m_LunHuiNormal;
    private Transform m_AreaTile;
    public Transform m_biaoqianTrans2;
    private UILabel m_Label;

    private UILabel m_TipsLabel1 = null;
    private UISprite m_WorldMapTag;
    private UISprite m_LunHuiTag;
    private UISlider m_JingLiSlider = null;
    private UILabel m_JingLiLabel = null;
    private Transform m_JingLiSprite = null;
    private UILabel m_MapTipsLabel = null;

    void Awake()
    {

        Transform child = transform.Find("BackGround/SlicedSprite (bg)");
        if (child != null)
        {
            UISlicedSprite SlicedSprite = child.GetComponent<UISlicedSprite>();
            if (SlicedSprite != null)
            {
                SlicedSprite.atlas = GameUI.Get().m_PubBGAtlas;
                SlicedSprite.spriteName = "bg";
                SlicedSprite.color = GameUI.Get().m_BGColor1;
            }
        }

        Transform child1 = transform.Find("BackGround/SlicedSprite (bg2)");
        if (child1 != null)
        {
            UISlicedSprite SlicedSprite = child1.GetComponent<UISlicedSprite>();
            if (SlicedSprite != null)
            {
                SlicedSprite.atlas = GameUI.Get().m_PubBGAtlas;
                SlicedSprite.spriteName = "bg";
                SlicedSprite.color = new Color32(20, 38, 36, 200);
            }
        }

        // Fixed at 12 slots. Each "Sprite (dituyuandianN)" child for N 1..12 must exist, because
        // the result of Find is used without a null check.
        m_IndexPointList = new UISprite[12];
        for (int i = 0; i < m_IndexPointList.Length; i++)
        {
            Transform child_4 = transform.Find("BackGround/Sprite (dituyuandian" + (i + 1) + ")");
            m_IndexPointList[i] = child_4.GetComponent<UISprite>();
        }

        Transform childlb = transform.Find("BackGround/Label");
        if (childlb != null)
        {
            m_Label = childlb.GetComponent<UILabel>();
            if (m_Label != null)
            {
                m_Label.font = GameUI.Get().m_MyFont;
                m_Label.SetLabelSize(21);
                m_Label.color = Color.yellow;
            }
        }

        m_WorldMapCollect = transform.Find("BackGround/Sprite (bianqian1)/Sprite (shijieditu1)");
        m_WorldMapNormal = transform.Find("BackGround/Sprite (bianqian1)/Sprite (shijieditu2)");

        m_biaoqianTrans2 = transform.Find("BackGround/Sprite (biaoqian2)");
        m_biaoqianTrans2.transform.localPosition += Vector3.forward;
        m_LunHuiCollect = transform.Find("BackGround/Sprite (biaoqian2)/Sprite (lunhui1)");
        m_LunHuiNormal = transform.Find("BackGround/Sprite (biaoqian2)/Sprite (lunhui2)");
        m_WorldMapTag = transform.Find("BackGround/Sprite (bianqian1)/SlicedSprite (tag)").GetComponent<UISlicedSprite>();
        m_LunHuiTag = transform.Find("BackGround/Sprite (biaoqian2)/SlicedSprite (tag)").GetComponent<UISlicedSprite>();
        m_WorldMapTag.atlas = GameUI.Get().m_PubBGAtlas;
        m_LunHuiTag.atlas = GameUI.Get().m_PubBGAtlas;
        m_AreaTile = transform.Find("BackGround/Sprite (dashuimotiao)");

        m_TipsLabel1 = transform.Find("BackGround/TipsLabel1").GetComponent<UILabel>();
        m_TipsLabel1.font = GameUI.Get().m_MyFont;

        m_JingLiSlider = transform.Find("BackGround/Slider").GetComponent<UISlider>();
        m_JingLiLabel = transform.Find("BackGround/Slider/Label").GetComponent<UILabel>();
        m_JingLiLabel.font = GameUI.Get().m_MyFont;
        m_JingLiSprite = transform.Find("BackGround/Slider/Sprite (jingli)");

        m_MapTipsLabel = transform.Find("BackGround/MapTipsLabel").GetComponent<UILabel>();
        m_MapTipsLabel.font = GameUI.Get().m_MyFont;
        m_MapTipsLabel.SetLabelSize(22);
    }

	// Use this for initialization
	void Start () 
    {
        // The guide entry below reads m_MapListBroadArray[0], which only OnShow assigns, so the
        // array must already be filled when this runs.
        MapManager.Get().m_WorldMapBroad = this;
        GameUI.Get().m_GameList.Add(MapManager.Get());
        MapManager.Get().Show(true);

        //新手指引
        {
            NewComerGuideManager.Get().m_Dic[10].Add(1, m_MapListBroadArray[0].gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (MapManager.Get().m_MapType != WorldMapType.WORLD_MAP)
            return;

        if (Input.GetMouseButtonDown(0) ||
            (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            m_bMouseDown = true;
            m_MouseDownPosX = GameInput.Get().GetPosX();
        }

        if (Input.GetMouseButtonUp(0) ||
            (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            float delta = GameInput.Get().GetPosX() - m_MouseDownPosX;

            // A release counts as a swipe only after more than 50 units of horizontal travel. A
            // positive delta steps to the previous group and a negative one to the next: a press
            // at 300 and release at 220 gives −80, so index 2 becomes 3.
            if (m_bMouseDown && Mathf.Abs(delta) > 50f)
            {
                int nextIndex = m_CurIndex;

                if (delta > 0f)
                {
                    nextIndex--;
                }
                else
                {
                    nextIndex++;
                }

                // Keeps the target within 1..array length. Show also rejects anything above
                // m_MaxAvailableIndex, so paging stops at the last group with enabled entries.
                if (nextIndex > 0 && nextIndex <= m_MapListBroadArray.Length)
                {
                    Show(nextIndex);
                }
            }
        }        
	}

    public void OnShow(bool isShow)
    {
        MapManager.Get().UpdateBiaoqian2();

        if (m_MapListBroadArray == null)
        {
            // GetComponentsInChildren without includeInactive returns only active children, so
            // only groups active on this first call are collected.
            m_MapListBroadArray = base.gameObject.GetComponentsInChildren<MapListBroad>();
        }

        // Hiding deactivates every group and dot and flips both tabs. It clears the pressed flag
        // so that a press made before the hide cannot count as a swipe later.
        if (!isShow)
        {
            foreach (MapListBroad obj in m_MapListBroadArray)
            {
                obj.gameObject.SetActiveRecursively(false);
            }
            for (int i = 0; i < m_IndexPointList.Length; i++)
            {
                m_IndexPointList[i].gameObject.SetActiveRecursively(false);
            }
            m_WorldMapCollect.gameObject.active = false;
            m_WorldMapNormal.gameObject.active = true;
            m_WorldMapTag.spriteName = "dianjiqian hengban";
            m_LunHuiTag.spriteName = "dianjihou hengban";
            m_LunHuiCollect.gameObject.active = true;
            m_LunHuiNormal.gameObject.active = false;
            m_AreaTile.gameObject.active = false;
            m_Label.gameObject.active = false;

            m_bMouseDown = false;

            UpdateTipsLabelShow(false);
            return;
        }

        bool bFind = false;

        // Target scene priority: a task's map overrides a new map id, which overrides the current
        // scene. Scene 5, new map 8 and task map 12 give 12.
        int curSceneId = GameMain.m_sGameMain.m_CurSceneID;

        int newMapId = MapManager.Get().GetNewMapId();
        if (newMapId > 0)
        {
            curSceneId = newMapId;
        }

        int taskMapId = 0;
        TaskTrackSection taskTrackSection = MapManager.Get().GetNewTask();
        if (taskTrackSection != null)
        {
            curSceneId = taskMapId = taskTrackSection.mapid;
        }

        foreach (MapListBroad obj in m_MapListBroadArray)
        {
            // Each group is activated and opened before its enable count is read, so
            // m_MaxAvailableIndex counts every group, including ones hidden again below.
            obj.gameObject.SetActiveRecursively(true);
            obj.OpenList();
            if (obj.GetEnableCount() > 0)
            {
                if (obj.m_Index > m_MaxAvailableIndex)
                    m_MaxAvailableIndex = obj.m_Index;
            }

            if (!bFind)
            {
                // A first open (m_CurIndex 0), or any new map or task, searches each group's
                // AreaMapNationBroad children for the target scene; otherwise the previously
                // current group is reused.
                if (m_CurIndex == 0 || newMapId > 0 || taskMapId > 0)
                {
                    AreaMapNationBroad[] areaMapNationBroad = obj.GetComponentsInChildren<AreaMapNationBroad>();
                    foreach (AreaMapNationBroad subObj in areaMapNationBroad)
                    {
                        if (subObj.m_SceneId == curSceneId)
                        {
                            m_CurMapListBroad = obj;
                            m_CurIndex = obj.m_Index;
                            m_LastAvailableIndex = obj.m_Index;
                            bFind = true;
                            break;
                        }
                    }
                }
                else
                {
                    if (obj.m_Index == m_CurIndex)
                    {
                        m_CurMapListBroad = obj;
                        m_LastAvailableIndex = obj.m_Index;
                        bFind = true;
                    }
                }

                // Only the first matching group stays active. Earlier groups are switched off here
                // and later ones in the else branch. If nothing matches, all groups end hidden and
                // m_CurIndex keeps its old value.
                if (!bFind)
                {
                    obj.gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                obj.gameObject.SetActiveRecursively(false);
            }
        }

        ShowIndexPoint();

        m_WorldMapCollect.gameObject.active = true;
        m_WorldMapNormal.gameObject.active = false;
        m_WorldMapTag.spriteName = "dianjihou hengban";
        m_LunHuiTag.spriteName = "dianjiqian hengban";
        m_LunHuiCollect.gameObject.active = false;
        m_LunHuiNormal.gameObject.active = true;
        m_AreaTile.gameObject.active = true;
        m_Label.gameObject.active = true;

        UpdateTipsLabelShow(true);
        SetVim();
    }

    public void Show(int index)
    {
        if (index > m_MaxAvailableIndex)
            return;

        bool bFind = false;

        // Only the first group whose m_Index matches is activated and opened; every other group is
        // deactivated. If none matches, all are hidden but m_CurIndex is unchanged.
        foreach (MapListBroad obj in m_MapListBroadArray)
        {
            if (!bFind && obj.m_Index == index)
            {
                obj.gameObject.SetActiveRecursively(true);
                obj.OpenList();
                m_CurMapListBroad = obj;
                m_CurIndex = obj.m_Index;
                bFind = true;
            }
            else
            {
                obj.gameObject.SetActiveRecursively(false);
            }
        }

        ShowIndexPoint();
        MapTipsManager.Get().Show(false);
    }

    /// <summary>
    /// One dot is shown for each index from 1 to m_MaxAvailableIndex: the "(hong)" sprite for the
    /// current index and "(huang)" for the rest. Later slots are hidden.
    /// </summary>
    void ShowIndexPoint()
    {
        for (int i = 0; i < m_IndexPointList.Length; i++)
        {
            if (i + 1 <= m_MaxAvailableIndex)
            {
                if (i + 1 == m_CurIndex)
                {
                    m_IndexPointList[i].spriteName = "dituyuandian(hong)";
                }
                else
                {
                    m_IndexPointList[i].spriteName = "dituyuandian(huang)";
                }

                //更改自适应位置
                float pingjunzhi = 45f;
                // Dots are 45 units apart and centred on x 0. With m_MaxAvailableIndex 3, ping is
                // 90, so the dots sit at −45, 0 and 45.
                float ping = pingjunzhi * (m_MaxAvailableIndex - 1);
                m_IndexPointList[i].transform.localPosition = new Vector3(-0.5f * ping + pingjunzhi * i, -273.386f, 0);

                m_IndexPointList[i].gameObject.SetActiveRecursively(true);
            }
            else
            {
                m_IndexPointList[i].gameObject.SetActiveRecursively(false);
            }
        }
        string s = TableManager.Get().GetTableFrom("teamintroduction").GetIniData(m_CurIndex.ToString(), "Description");
        // Angle-bracket tags become the square-bracket markup that NGUI labels parse.
        // string.Format with no arguments still parses braces, so any brace in the text must be
        // doubled.
        s = s.Replace("<", "[");
        s = s.Replace(">", "]");
        m_MapTipsLabel.text = string.Format(s);
    }

    public void UpdateTipsLabelShow(bool isShow)
    {
        m_TipsLabel1.gameObject.SetActiveRecursively(isShow);
        m_JingLiSlider.gameObject.SetActiveRecursively(isShow);
        m_JingLiSprite.gameObject.SetActiveRecursively(isShow);
        m_MapTipsLabel.gameObject.SetActiveRecursively(isShow);
    }

    public void SetVim()
    {
        string jingLi = GameUI.Get().GetGlobalText("fubenjinglizhi");
        m_TipsLabel1.text = string.Format(GameUI.Get().GetDicText(26062), jingLi);

        DataRole data = GameMain.m_sGameMain.m_Me.m_PlayerData;
        int curVim = data.m_iCurVim;
        // The cap is the "Phylimit1" column of the vip table row for the player's VIP level, read
        // as a string that Convert.ToInt32 must parse.
        string jingLiLimit = TableManager.Get().GetTableFrom("vip").GetIniData((GameMain.m_sGameMain.m_Me.GetVipLv()).ToString(), "Phylimit1");

        // Current 60 with cap "120" shows "60/120" and sets the slider to 0.5.
        m_JingLiLabel.text = curVim.ToString() + "/" + jingLiLimit;
        m_JingLiSlider.sliderValue = ((float)curVim)/System.Convert.ToInt32(jingLiLimit);
    }
}
