using UnityEngine;

// The third-person camera: follows the player from behind and above at m_Dist (the mouse wheel and
// DongTianCamera change it). Find takes the scene's main camera once a map is loaded.
public class ECamera
{
    public Camera m_Camera = null;
    public float m_Dist = 12f;
    public bool m_IsFirst = true;       // jump to the player instead of gliding (a new map)

    float m_MinDist = 5f;
    float m_MaxDist = 20f;
    float m_FollowSpeed = 5f;
    float m_LookHeight = 1f;                                        // looks at the chest, not the feet
    Vector3 m_ViewDir = new Vector3(0, 1f, -1f).normalized;         // from the player towards the camera

    public void Find()
    {
        m_Camera = Camera.main;
        m_IsFirst = true;
    }

    public Camera GetCamera()
    {
        return m_Camera;
    }

    public float GetDist()
    {
        return m_Dist;
    }

    public void SetDist(float dist)
    {
        m_Dist = Mathf.Clamp(dist, m_MinDist, m_MaxDist);
    }

    public void Tick()
    {
        if (m_Camera == null || GameMain.m_sGameMain == null || GameMain.m_sGameMain.m_Me == null)
        {
            return;
        }
        Vector3 target = GameMain.m_sGameMain.m_Me.GetPosition() + new Vector3(0, m_LookHeight, 0);
        Vector3 want = target + m_ViewDir * m_Dist;
        if (m_IsFirst)
        {
            m_Camera.transform.position = want;
            m_IsFirst = false;
        }
        else
        {
            m_Camera.transform.position = Vector3.Lerp(m_Camera.transform.position, want, Mathf.Min(1f, Time.deltaTime * m_FollowSpeed));
        }
        m_Camera.transform.LookAt(target);
    }
}
