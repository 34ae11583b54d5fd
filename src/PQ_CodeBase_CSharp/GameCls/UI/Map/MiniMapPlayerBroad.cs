/*
 * A minimap marker that follows a MyObj. Each frame it hides while the object is dead, moves to
 * the object's position scaled by scene size, turns against its parent, and blinks when shining.
 * It destroys itself when it has no object. The first marker created while MiniMapManager has no
 * base sprite binds to the local player, deactivates itself and becomes the base player sprite.
 * Any other marker needs SetRefObj before its first Update, or it is destroyed on that frame.
 */
using UnityEngine;
public class MiniMapPlayerBroad : MonoBehaviour 
{
    private bool        m_bIsShine  =   false;
    private string      m_TexName   =   null;
    private MyObj       m_RefObj    =   null;
    private UISprite    m_Sprite    =   null;
    private int         m_Counter   =   0;
    private ETimer      m_Timer;

    public float        m_ScaleX    =   0.05f;
    public float        m_ScaleZ    =   0.05f;

    // Use this for initialization
	void Start ()
    {
        m_Sprite = gameObject.GetComponent<UISprite>();
        transform.localScale = new Vector3(m_ScaleX, m_ScaleZ, 0);

        OnShow();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (m_RefObj != null)
        {
            if (m_RefObj.IsDead())
            {
                Show(false);
            }
            else
            {
                Show(true);
            }

            float posX = (m_RefObj.GetPosition().x) / GameMain.m_sGameMain.m_SceneSize.x;
            float posZ = (m_RefObj.GetPosition().z) / GameMain.m_sGameMain.m_SceneSize.z;
            // World x and z are divided by scene size and negated. For example, x = 50 with a
            // scene width of 200 gives a local x of -0.25.
            transform.localPosition = new Vector3(-posX, -posZ, 0);

            // 玩家角色朝向显示
            if (transform.parent != null)
            {
                // Cancels the parent's z rotation so the marker keeps its own heading while the
                // minimap rotates.
                transform.localEulerAngles = new Vector3(0, 0, -transform.parent.localEulerAngles.z);
            }

            if (m_bIsShine && m_Timer != null && m_Timer.TimePass(0.2f) && m_Sprite != null)
            {
                // The alpha is truncated to int, so it flips between 0 and 1: 1 gives (1+1)%2 = 0,
                // and 0 or any fraction gives 1.
                m_Sprite.color = new Color(1f, 1f, 1f, (float)(((int)m_Sprite.color.a + 1) % 2));
                // Restarting the timer means the next flip comes after another 0.2 s.
                m_Timer.Stop();
                m_Timer.Start();
            }
        }
        else
        {
            Destroy();
            return;
        }
	}

    public  void SetTexName( string name )
    {
        // A null or empty name is ignored and the previous name kept. Before Start has cached the
        // sprite, only the name is stored.
        if( !string.IsNullOrEmpty(name) )
        {
            m_TexName = name;
            if (m_Sprite != null)
            {
                m_Sprite.spriteName = m_TexName;
            }
        }
    }

    public  string GetTexName()
    {
        return m_TexName;
    }

    public void SetRefObj(MyObj obj)
    {
        // Null is ignored, so this method cannot clear the reference.
        if (obj != null)
        {
            m_RefObj = obj;
        }
    }

    public  void SetShine(bool isShine)
    {
        m_bIsShine = isShine;
        if (isShine)
        {
            // A new timer is made on every call, so enabling shine again restarts the blink cycle.
            m_Timer = new ETimer();
            m_Timer.Start();
        }
        else if (m_Sprite != null)
        {
            // Turning shine off restores full opacity, so the marker never stays hidden mid-blink.
            m_Sprite.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public  void Destroy()
    {
        Destroy(gameObject);        
    }

    public  void Show(bool isShow)
    {
        // The sprite is written only when its state actually changes, even though Update calls
        // this every frame.
        if (m_Sprite != null && m_Sprite.enabled != isShow)
        {
            m_Sprite.enabled = isShow;
        }
    }

    public void SetScale(float x, float z)
    {
        m_ScaleX = x;
        m_ScaleZ = z;
        transform.localScale = new Vector3(x, z, 0);
    }

    private void OnShow()
    {
        // 只有第一个玩家可以初始化数据，否则第一人会被外续创建的销毁
        if (MiniMapManager.Get().m_BasePlayerSprite == null)
        {
            SetRefObj(GameMain.m_sGameMain.m_Me);
            gameObject.SetActiveRecursively(false);
            MiniMapManager.Get().m_BasePlayerSprite = gameObject.GetComponent<UISprite>();
            MiniMapManager.Get().ShowAllPlayer();
        }
    }
}
