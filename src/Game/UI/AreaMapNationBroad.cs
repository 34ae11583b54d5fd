/*
 * Drives one scene marker on the area map. Awake records the marker's starting scale. OnShow picks
 * an effect: a grow-in when this scene is the manager's newly opened map, or a repeating pulse
 * when the current new task points at this scene. Update then animates the chosen effect each
 * frame through the shared m_Bigger/m_Smaller phase flags, and the task pulse wins because Update
 * tests it first. Clicking opens the map tips panel when the "Sprite (pingji)" child exists,
 * closes the map for the current scene, or otherwise starts a scene change and closes the map.
 */
using UnityEngine;


public class AreaMapNationBroad : MonoBehaviour
{
    void Awake()
    {
        // The starting scale is the rest size both effects return to. The maximum is 1.5 times the
        // starting width, so a width of 2 gives a maximum of 3.
        m_StartSizeX = transform.localScale.x;
        m_StartSizeY = transform.localScale.y;
        m_MaxSizeX = 1.5f * m_StartSizeX;

        // Each star child is optional. SetEnabled only touches the stars when all three were
        // found.
        Transform t = transform.Find("Sprite (xingxing1)");
        if (t != null)
        {
            m_Star1 = t.gameObject;
        }
        t = transform.Find("Sprite (xingxing2)");
        if (t != null)
        {
            m_Star2 = t.gameObject;
        }
        t = transform.Find("Sprite (xingxing3)");
        if (t != null)
        {
            m_Star3 = t.gameObject;
        }

        // Only the presence of this child is used: it decides OnClick's path (tips panel or direct
        // travel). It is hidden here.
        m_Pingji1 = transform.Find("Sprite (pingji)");
        if( m_Pingji1 != null )
            m_Pingji1.gameObject.SetActiveRecursively(false);
    }

    void OnDisable()
    {
        // Restores the rest scale and ends the grow-in effect, so a half-finished animation does
        // not resume on the next enable. m_bShowTaskEffect is left as is until OnShow decides it
        // again.
        transform.localScale = new Vector3(m_StartSizeX, m_StartSizeY, 1.0f);   
        m_bShowNewEffect = false;
    }

    public void OnShow()
    {
        // Resetting the manager's new map id to 0 after starting the effect makes the grow-in play
        // once per newly opened map, not on every show.
        if (m_SceneId == MapManager.Get().GetNewMapId())
        {
            NewMapEffect();
            MapManager.Get().SetNewMapId(0);
        }

        TaskTrackSection newTask = MapManager.Get().GetNewTask();
        // When both effects apply, NewTaskEffect runs after NewMapEffect and resets the scale to
        // the rest size. Update then runs only the task pulse.
        if (newTask != null && m_SceneId == newTask.mapid)
        {
            NewTaskEffect();
        }
        else
        {
            m_bShowTaskEffect = false;
        }
    }

    void Update()
    {
        if (m_bShowTaskEffect)
        {
            // Pulse: the width grows at 0.5 per second until 0.8 times the maximum (1.2 times the
            // start), then shrinks back to the start, and repeats until the flag is cleared. With
            // a start width of 1, each half takes about 0.4 s.
            float sizeX = transform.localScale.x;
            if (m_Bigger)
            {
                sizeX += Time.smoothDeltaTime * 0.5f;
                if (sizeX >= m_MaxSizeX * 0.8f)
                {
                    m_Bigger = false;
                    m_Smaller = true;
                }
            }
            else if (m_Smaller)
            {
                sizeX -= Time.smoothDeltaTime * 0.5f;
                if (sizeX <= m_StartSizeX)
                {
                    m_Bigger = true;
                    m_Smaller = false;
                }
            }

            // Height follows width in the starting ratio, so the marker keeps its aspect while
            // scaling.
            transform.localScale = new Vector3(sizeX, sizeX * m_StartSizeY / m_StartSizeX, 1.0f);
        }
        else if (m_bShowNewEffect)
        {
            // Grow-in starts from zero scale. It grows at 2 per second past the maximum, then
            // shrinks at 1 per second to the start, then the final phase snaps to the exact start
            // size and ends. With a start width of 1 this is about 0.75 s up to 1.5 and 0.5 s
            // back.
            float sizeX = transform.localScale.x;
            if (m_Bigger)
            {
                sizeX += Time.smoothDeltaTime * 2.0f;
                if (sizeX >= m_MaxSizeX)
                {
                    m_Bigger = false;
                    m_Smaller = true;
                }
            }
            else if (m_Smaller)
            {
                sizeX -= Time.smoothDeltaTime;
                if (sizeX <= m_StartSizeX)
                {
                    m_Bigger = false;
                    m_Smaller = false;
                }
            }
            else
            {
                sizeX = m_StartSizeX;
                m_bShowNewEffect = false;
            }

            transform.localScale = new Vector3(sizeX, sizeX * m_StartSizeY / m_StartSizeX, 1.0f);
        }
    }

    void OnClick()
    {
        if (m_ClickEnabled == false)
        {
            return;
        }

        // Clicking the scene the player is already in just closes the map.
        if (m_SceneId == GameMain.m_sGameMain.m_CurSceneID)
        {
            MapManager.Get().Show(false);
            return;
        }

        // Markers with the rating child open the tips panel with this scene's id and enter count
        // instead of travelling.
        if (m_Pingji1 != null)
        {
            MapTipsManager.Get().m_SceneId = m_SceneId;
            MapTipsManager.Get().m_EnterTimes = m_EnterTimes;
            MapTipsManager.Get().Show(true);
        }
        else
        {
            if (GameMain.m_sGameMain.m_Transport != null)
            {
                TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
                // With a transport present, the player first walks to it. RequestChangeScene is
                // passed as the arrival callback, with m_SceneId as its argument.
                GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(), new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.RequestChangeScene), m_SceneId);
            }
            else
            {
                GameMain.m_sGameMain.RequestChangeScene(m_SceneId, true);
            }

            // Any pending new task is cleared once travel is requested, so no marker pulses for it
            // on the next OnShow.
            TaskTrackSection newTask = MapManager.Get().GetNewTask();
            if (newTask != null)
            {
                MapManager.Get().SetNewTask(null);
            }

            MapManager.Get().Show(false);
        }
    }

    public void SetScore(int score)
    {
        // Scores outside 0 to 3 are ignored and the previous score stays. Stars only reflect the
        // score on the next SetEnabled(true), so call this first.
        if (score <= 3 && score >= 0)
        {
            m_Score = score;
        }
    }

    public void SetEnterTimes(int enterTimes)
    {
        m_EnterTimes = enterTimes;
    }

    public void SetEnabled(bool enabled)
    {
        m_ClickEnabled = enabled;

        if (m_ClickEnabled == false)
        {
            // Alpha 0 makes every active child sprite invisible while the marker is disabled.
            UISprite[] subSprites = this.gameObject.GetComponentsInChildren<UISprite>();
            foreach (UISprite sprite in subSprites)
            {
                sprite.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
            }

            if (m_Star1 != null && m_Star2 != null && m_Star3 != null)
            {
                m_Star1.gameObject.SetActiveRecursively(false);
                m_Star2.gameObject.SetActiveRecursively(false);
                m_Star3.gameObject.SetActiveRecursively(false);
            }
        }
        else
        {
            UISprite[] subSprites = this.gameObject.GetComponentsInChildren<UISprite>();
            foreach (UISprite sprite in subSprites)
            {
                sprite.color = Color.white;
            }

            if (m_Star1 != null && m_Star2 != null && m_Star3 != null)
            {
                // Star mapping: 0 shows none, 3 shows only the first star, 2 shows the first two,
                // and 1 shows all three.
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
        }
    }

    public void NewMapEffect()
    {
        m_bShowNewEffect = true;
        m_Bigger = true;
        m_Smaller = false;
        // Starting from zero scale is what lets Update's grow phase expand the marker into view.
        transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
    }

    public void NewTaskEffect()
    {
        m_bShowTaskEffect = true;
        m_Bigger = true;
        m_Smaller = false;
        transform.localScale = new Vector3(m_StartSizeX, m_StartSizeY, 1.0f);
    }

    public int m_SceneId = 0; //序列号
    public bool m_ClickEnabled = false;
    
    GameObject m_Star1 = null;
    GameObject m_Star2 = null;
    GameObject m_Star3 = null;
    Transform m_Pingji1 = null;

    int m_EnterTimes = 0; //可进入次数
    int m_Score = 0; //拿到的评价

    bool m_bShowNewEffect = false;
    bool m_bShowTaskEffect = false;

    float m_StartSizeX = 0.0f;
    float m_StartSizeY = 0.0f;
    float m_MaxSizeX = 0.0f;
    bool m_Bigger = false;
    bool m_Smaller = false;
}
