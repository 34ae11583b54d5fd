/*
 * Runs the minimap panel. Start binds its anchor to the UI camera and registers it through OnShow,
 * which makes this panel and its sprite the manager's current minimap. OnShow replaces the entry
 * in m_MiniMapBroadList only when m_SceneID is already a key, then calls ShowAllPlayer. Each
 * frame, Update turns the map sprite against the main camera's heading.
 */
using UnityEngine;
public class MiniMapBroad : MonoBehaviour 
{
    private MiniMapData m_MiniMapData       =   null;    
    
    public UISprite     m_MiniMapSprite     =   null;

    public int          m_SceneID;

    // Use this for initialization
	void Start ()
    {
        gameObject.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;

        OnShow();
	}
	
	// Update is called once per frame
	void Update ()
    {
        Quaternion rot = Quaternion.identity;
        if (Camera.mainCamera == null)
        {
            return;
        }
        // Builds the rotation that takes the camera's right vector onto world right and uses its
        // yaw. For example, if the camera's right already equals world right, the yaw is 0 and the
        // sprite's z angle is 180.
        rot.SetFromToRotation(Camera.mainCamera.transform.right, Vector3.right);
        m_MiniMapSprite.transform.eulerAngles = new Vector3(0.0f, 0.0f, 180.0f - rot.eulerAngles.y);
    }
	
    public  void OnShow()
    {
        MiniMapManager.Get().m_MiniMapBroad = this;
        MiniMapManager.Get().m_Map = m_MiniMapSprite;

        if (MiniMapManager.Get().m_MiniMapBroadList.ContainsKey(m_SceneID))
        {
            MiniMapManager.Get().m_MiniMapBroadList[m_SceneID] = this;
        }

        MiniMapManager.Get().ShowAllPlayer();
    }
}
