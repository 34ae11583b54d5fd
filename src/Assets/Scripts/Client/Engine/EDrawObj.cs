/*
 * Holds the scene presence of one game object: its GameObject, a fallback box collider, an
 * optional ECharModel, and a current and pending position and rotation. Every instance registers
 * with EDrawObjManager in Init, and the manager calls Tick each frame. Tick moves the object to
 * its pending position and rotation, ticks the model and keeps casting it onto the ground until a
 * ray hits. Move and Rotate only set the pending values. Destory frees the Unity objects and
 * queues the instance so the manager drops it after its loop.
 */
using System;
using UnityEngine;
using Games.GlobeDefine;


public class EDrawObj
{
    /// <summary>
    /// Decimal string of the value m_sIdCreate held when Init ran; EDrawObjManager.GetObjByIDS
    /// looks objects up by it.
    /// </summary>
    public string m_InsIDS;
    public MyObj m_MObj;
    /// <summary>
    /// Set by Destory; while it is true Tick returns at once.
    /// </summary>
    public bool m_IsWaitToDel;
    /// <summary>
    /// Shared counter for m_InsIDS; the postfix increment in Init gives the first object "0" and
    /// the next "1".
    /// </summary>
    public static uint m_sIdCreate = 0;

    public Vector3 m_CurrentDirection = new Vector3(0, 0, 0);
    public float m_RotateSpeed = 5f;

    /// <summary>
    /// m_Position is what is applied to the transform; m_NextPosition is the target that Move
    /// writes and UpdatePos copies across.
    /// </summary>
    public Vector3 m_Position;
    public Vector3 m_NextPosition;
    public Vector3 m_Rotation;
    public Vector3 m_NextRotation;
    public bool m_IsRigid;
    public GameObject m_Obj;
    public BoxCollider m_Collider;
    public ECharModel m_Model;
    public int m_ModID;

    public float m_fSize;
    public float m_fHeight;
    public float m_fWidth;

    /// <summary>
    /// Cleared by Hide and set by Show; while it is false, GetCollider ignores the model's
    /// collider.
    /// </summary>
    public bool m_bActive = true;

    /// <summary>
    /// Stays false until a ground ray in PlaceOnGround hits; until then Tick retries it every
    /// frame.
    /// </summary>
    public bool m_bOnGround = false;

    public GameObject m_DefaultModel = null;

    /// <summary>
    /// m_MObj must be non-null before Init runs, because Init calls PlaceOnGround, which reads the
    /// AI state whenever the ray hits.
    /// </summary>
    public EDrawObj(MyObj obj)
    {
        m_MObj = obj;
        m_Obj = new GameObject();
        m_Collider = m_Obj.AddComponent<BoxCollider>();
        // A default BoxCollider is a unit cube, so scaling by 1.5 gives a 1.5 box, and a centre at
        // 0.75 puts its bottom at the object's origin.
        m_Collider.center = new Vector3(0, 0.75f, 0);
        m_Collider.size *= 1.5f;
        // m_fHeight is the collider's height plus 0.5. The collider is then disabled, so by
        // default it only supplies this value and a fallback for GetCollider.
        m_fHeight = m_Collider.bounds.size.y + 0.5f;
        m_Collider.enabled = false;
        Init();
    }

    /// <summary>
    /// The three overloads differ only in which ECharModel constructor they call. Each names the
    /// GameObject after the owner when a name is available and records the size.
    /// </summary>
    public void CreateModel(MyObj obj, string modName, float size )
    {
        m_MObj = obj;

        if (m_MObj != null)
        {
            string name = m_MObj.GetName();
            if (name != null)
            {
                m_Obj.name = name;
            }
        }


        m_fSize = size;
        m_Model = new ECharModel(this, modName, m_fSize);
    }

    public void CreateModel(MyObj obj, string modName, float size,string weapon,string fabao)
    {
        m_MObj = obj;

        if (m_MObj != null)
        {
            string name = m_MObj.GetName();
            if (name != null)
            {
                m_Obj.name = name;
            }
        }

        m_fSize = size;
        m_Model = new ECharModel(this, modName, m_fSize, weapon, fabao);
    }

    public void CreateModel(MyObj obj,string skeleton,
        string face, string weapon, string wing, string hair, string body,
        string hand, string foot, float size)
    {
        m_MObj = obj;

        if (m_MObj != null)
        {
            string name = m_MObj.GetName();
            if (name != null)
            {
                m_Obj.name = name;
            }
        }

        m_fSize = size;
        m_Model = new ECharModel(this, skeleton, face, weapon, wing, hair, body, hand, foot, m_fSize);
        GameObject.DontDestroyOnLoad(this.m_Obj);
    }

    public void Init()
    {
        m_IsWaitToDel = false;

        m_Rotation = Vector3.zero;
        m_NextRotation = Vector3.zero;

        m_Position = new Vector3(0, 0, 0);
        m_NextPosition = new Vector3(0, 0, 0);

        // Gives each instance a unique string id from the shared counter.
        m_InsIDS = (m_sIdCreate ++).ToString();
        
        if (m_Obj != null)
        {
            // Keeps the GameObject alive across scene loads.
            GameObject.DontDestroyOnLoad(this.m_Obj);
        }
   
        // After this call the manager ticks the object every frame.
        EDrawObjManager.Get().Add(this);

        PlaceOnGround();

    }

    /// <summary>
    /// Reports the start position to the server only in the in-game state. Your own object sends
    /// its position. A soldier sends only when the local player's GUID is its sync owner. Both
    /// branches treat m_MObj as an ObjMonster.
    /// </summary>
    public void SendStartPos()
    {
        if (GameMain.m_sGameMain.GetGameState() != (int)GAME_STATE.GAME_STATE_GAME)
        {
            return;
        }
        if (m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            (m_MObj as ObjMonster).SendSPCPosMsg(m_Position);
        }
        else if (m_MObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
        {
            if ((m_MObj as ObjMonster).m_SyncGUID == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                (m_MObj as ObjMonster).SendNPCToPosMsg(m_Position);
            }
        }
    }
    public void Tick()
    {
        if (m_IsWaitToDel)
        {
            return;
        }
        UpdatePos();
        UpdateDirection();
        if (m_Model != null)
        {
            m_Model.Tick();
        }

        // Grounding is retried only until the first hit; after that, grounding comes only from
        // Move and explicit calls.
        if (!m_bOnGround)
        {
            PlaceOnGround();
        }

    }
    public void UpdatePos()
    {
        // The position snaps to the target only when they are at least 0.01 apart; smaller
        // differences are ignored.
        if (CheckDistance(m_Position, m_NextPosition, 0.01f))
        {
            m_Position = m_NextPosition;
        }
        if (m_Obj != null)
        {
            m_Obj.transform.position = m_Position;
        }

    }

    /// <summary>
    /// Returns true when the points are at least Dis apart, comparing squared lengths to avoid a
    /// square root. Example: (0,0,0) and (0.005,0,0) give 0.000025, which is below 0.0001, so the
    /// result is false.
    /// </summary>
    public bool CheckDistance(Vector3 One,Vector3 Two,float Dis)
    {
        float Dist = (One.x - Two.x) * (One.x - Two.x) +
            (One.y - Two.y) * (One.y - Two.y) +
            (One.z - Two.z) * (One.z - Two.z);
        float DisTmp = Dis * Dis;
        if (Dist < DisTmp)
        {
            return false;
        }
        return true;
    }
    public void PlayAction(EAction Act = null)
    {
        if (m_Model != null)
        {
            m_Model.PlayAnimation(Act);
        }
    }
    /// <summary>
    /// moveSpeed is a per-call displacement, not a rate. If it points less than roughly 134 degrees
    /// away from the current facing (dot above -0.7) and is longer than 0.01, the facing turns
    /// smoothly by m_RotateSpeed times the owner's average frame time. Otherwise the object turns
    /// straight to face the target.
    /// </summary>
    public void Move(Vector3 moveSpeed)
    {
        m_NextPosition = m_Position + moveSpeed;
        if (m_Obj == null)
        {
            return;
        }

        if ((Vector3.Dot(moveSpeed.normalized, m_Obj.transform.forward)>-0.7f) && moveSpeed.magnitude>0.01f)
        {
            m_Obj.transform.rotation = Quaternion.Slerp(m_Obj.transform.rotation,
                Quaternion.LookRotation(moveSpeed), this.m_RotateSpeed * (m_MObj as ObjMonster).m_AvrDeltaTime);
        }
        else
        {
            m_Obj.transform.LookAt(m_NextPosition);
        }

        // Pitch and roll are removed so the object stays upright, and the remaining yaw becomes
        // the stored direction.
        m_Obj.transform.eulerAngles = new Vector3(0, m_Obj.transform.eulerAngles.y, 0);
        SetDirection(new Vector3(0, m_Obj.transform.eulerAngles.y, 0));

        // Grounding sets both the current and the pending position, so the move takes effect at
        // once rather than on the next UpdatePos.
        PlaceOnGround();
    }

    public void Rotate(Vector3 rotateSpeed)
    {
        m_NextRotation = m_Rotation + rotateSpeed;
    }
    public void UpdateDirection()
    {
        // When the rotation changes, X and Z are forced to zero and Y is wrapped into the range
        // -360 to 360. For example, a pending Y of 370 gives a current Y of 10, while the pending
        // value stays 370.
        if (CheckDistance(m_Rotation, m_NextRotation, 0.01f))
        {
            m_Rotation.x = m_NextRotation.x = 0;
            m_Rotation.y = m_NextRotation.y % 360f;
            m_Rotation.z = m_NextRotation.z = 0;
        }

        if (m_Obj != null)
        {
            MathDefine.SetEnlerAngles(m_Obj.transform, m_Rotation);

        }

    }

    public void SetPosition(Vector3 Vec)
    {

        // Writes both the current and the pending position, so UpdatePos sees no difference and
        // does not move the object afterwards.
        m_Position.x = m_NextPosition.x = Vec.x;
        m_Position.y = m_NextPosition.y = Vec.y;
        m_Position.z = m_NextPosition.z = Vec.z;

    }

    public void SetDirection(Vector3 dir)
    {
        m_Rotation = m_NextRotation =  dir;
    }

    public Vector3 GetPosition()
    {
        return m_Position;
    }

    public Vector3 GetDirection()
    {
        return m_Rotation;
    }

    /// <summary>
    /// Returns the position of whichever collider GetCollider picks. A far-off marker point,
    /// (-10000, -10000, -10000), means no collider exists.
    /// </summary>
    public Vector3 GetColliderPosition()
    {
        Collider col = GetCollider();
        if (col != null)
        {
            return col.transform.position;
        }
        return new Vector3(-10000, -10000, -10000);
        
    }
    public void PointTo(MyObj obj)
    {
        if (obj == null || m_Obj == null)
        {
            return;
        }
        // Faces the target, then keeps only the yaw, as Move does.
        m_Obj.transform.LookAt(obj.GetPosition());
     
        m_Obj.transform.eulerAngles = new Vector3(0, m_Obj.transform.eulerAngles.y, 0);

        SetDirection(new Vector3(0, m_Obj.transform.eulerAngles.y, 0));
    }

    public void ChangeElement(CHAR_PART type, string name)
    {
        if (m_Model == null)
        {
            return;
        }
        m_Model.ChangeElement(type, name);
    }
    public void ChangeWeapon(string name)
    {
        if (m_Model == null)
        {
            return;
        }
        m_Model.ChangeWeapon(name);
    }

    public void ChangeWing(string name)
    {
        if (m_Model == null)
        {
            return;
        }
        m_Model.ChangeWing(name);
    }

    public void ChangeFabao(string name)
    {
        if (m_Model == null)
        {
            return;
        }
        m_Model.ChangeFabao(name);
    }

    public void Clear()
    {
        Destory();
    }

    /// <summary>
    /// Order matters: m_IsWaitToDel stops Tick from touching the freed objects before the manager
    /// removes this instance in its RemoveDel pass.
    /// </summary>
    public void Destory( )
    {
        if (m_Model != null)
        {
            m_Model.Destroy();
            m_Model = null;
        }
        
        MonoBehaviour.Destroy(m_Obj);
        m_Obj = null;
        m_IsWaitToDel = true;

        EDrawObjManager.Get().AddDel(this);
        
    }

    public void PlaceOnGround()
    {

        RaycastHit hit;
        // The ray starts at height 200 above the pending XZ position and skips the Player layer,
        // so it does not hit characters. Example: a pending position of (5,3,7) over ground at
        // height 2 lands at (5,2,7), or at (5,3,7) while riding.
        Vector3 pos = new Vector3(m_NextPosition.x, 200, m_NextPosition.z);
        if (Physics.Raycast(pos, -Vector3.up, out hit, Mathf.Infinity, ~(1 << GameMain.m_sGameMain.m_LayerDic["Player"])))
        {
            Vector3 position = hit.point;
            float padding = 0;
            // A riding object is lifted 1 unit above the hit point.
            if (this.m_MObj.GetAIState() == OBJ_AI_STATE.STATE_RIDE)
            {
                padding = 1;
            }
            position.y += padding;
            SetPosition(position);
            if (m_bOnGround == false)
            {
                m_bOnGround = true;
            }
        }

    }

    public void Hide()
    {
        m_bActive = false;
        if (m_Obj != null)
        {

            // GetComponentsInChildren includes the root itself. Every transform whose name differs
            // from the root's is deactivated, while the root and any same-named child stay active.
            Transform[] allChildren = m_Obj.GetComponentsInChildren<Transform>();

            foreach (Transform child in allChildren)
            {
                if (!child.name.Equals(this.m_Obj.name))
                {
                    child.gameObject.active = false;
                }
            }
            
        }
    }

    public void Show()
    {
        m_bActive = true;
        // Reactivates the whole hierarchy, then removes any placeholder model.
        m_Obj.SetActiveRecursively(true);
        this.ShowDefaultModel(false);


    }

    /// <summary>
    /// The model's collider is used only while the object is shown and the model has one; otherwise
    /// the object's own box collider is returned.
    /// </summary>
    public Collider GetCollider()
    {
        if (m_bActive)
        {
         
            if (m_Model != null && m_Model.m_Collider != null)
            {
                return m_Model.m_Collider;
            }
        }
        return m_Collider;
    }

    public void ShowDefaultModel(bool isShow)
    {
        if (isShow)
        {
            // The placeholder is copied from the GameUI template once and placed at the root's
            // origin; later calls only reactivate it.
            if (m_DefaultModel == null)
            {
                m_DefaultModel = GameObject.Instantiate(GameUI.Get().m_DefaultModel) as GameObject;
                m_DefaultModel.transform.parent = m_Obj.transform;
                m_DefaultModel.transform.localPosition = Vector3.zero;
            }
            else
            {
                m_DefaultModel.SetActiveRecursively(isShow);
            }
        }
        else
        {
            if (m_DefaultModel != null)
            {
                // Hiding destroys the placeholder rather than deactivating it.
                GameObject.Destroy(m_DefaultModel);
            }
        }
    }

}
