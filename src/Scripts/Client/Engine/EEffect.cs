/*
 * Represents one visual effect. Its prefab comes either from the pool in EEffectManager or from an
 * asset bundle loaded asynchronously. Init either starts the load or builds the effect at once.
 * Tick then polls the load and, once a model exists, builds it. It can also reorient effects hung
 * on a slot. Create places, orients and attaches the model by the position, direction and attach
 * types, and caches its particle components for Play, Stop and IsPlaying. Hide and Destroy return
 * the model to the pool instead of destroying it.
 */
using System;
using UnityEngine;

public class EEffect
{
    /// <summary>
    /// Async request for the prefab inside the loaded bundle; started by TickLoad or IsLoadOK,
    /// whichever runs first after the file is ready.
    /// </summary>
    public AssetBundleRequest m_ObjectRequest = null;
    public string m_Name;

    public EFFECT_POS_TYPE m_PosType;

    public EFFECT_BLEND_TYPE m_BlendType;

    public MyObj m_ParentObj;
    public GameObject m_Model = null;

    public FileLoader m_ResFile = null;
    public Vector3 m_Pos;

    public ParticleEmitter[] m_Emitters;
    public ParticleSystem[] m_Particles;

    public XffectComponent[] m_Xfts;

    public Animation m_Animation;

    public EFFECT_ATTACH_TYPE m_Attach;

    public EFFECT_DIRECTION_TYPE m_Direction;

    public Transform m_SlotTrans;

    /// <summary>
    /// Substring matched against child names when the position type is SLOT or SLOT_OFFSET.
    /// </summary>
    public string m_SlotName = string.Empty;

    public Vector3 m_PosOffset;

    /// <summary>
    /// CREATE computes the position inside Create; START computes it in Init, and Create then
    /// leaves m_Pos alone.
    /// </summary>
    public EFFECT_CALCULATE_POS_TYPE m_CalcPosType = EFFECT_CALCULATE_POS_TYPE.CREATE;



    /// <summary>
    /// Both constructors register the effect with the manager immediately, so it is ticked even
    /// before Init.
    /// </summary>
    public EEffect(string name, MyObj parent)
    {
        m_Name = name;
        m_ParentObj = parent;
        
        EEffectManager.Get().Add(this);
    }

    public EEffect(string name, Vector3 pos)
    {
        m_Name = name;
        m_Pos = pos;
        EEffectManager.Get().Add(this);
    }
    /// <summary>
    /// A pooled model is created and played at once. Otherwise the bundle at "model/effect/" plus
    /// the name is requested, and Tick builds the model when the load finishes, without calling
    /// Play.
    /// </summary>
    public void Init()
    {
        if (m_CalcPosType == EFFECT_CALCULATE_POS_TYPE.START && m_ParentObj != null)
        {
            if (m_PosType == EFFECT_POS_TYPE.FOOT)
            {
                // FOOT places the effect 0.1 above the parent's position; every other type uses
                // the collider position here.
                m_Pos = m_ParentObj.GetPosition() + 0.1f * Vector3.up;
            }
            else
            {
                m_Pos = m_ParentObj.GetColliderPosition();
            }
        }
    
        m_Model = EEffectManager.Get().GetModel( m_Name);
        if (m_Model == null )
        {
            m_ResFile = FileLoader.GetLoader();
            m_ResFile.Set("model/effect/" + m_Name, FileType.FILE_BUNDLE, TickLoad);
            m_ResFile.Load(ResManager.Get().LoadDirect(m_ResFile, eResPosType.CLIENT));
        }
        else
        {
            Create();
            Play();
        }
    }


    /// <summary>
    /// Load callback: reports false until the file is ready, then starts the prefab request once.
    /// </summary>
    public bool TickLoad()
    {
        if ( ! m_ResFile.IsLoadOK())
        {
            return false;
        }


        if (m_ObjectRequest == null)
        {
            m_ObjectRequest = m_ResFile.m_File.GetBundle().LoadAsync(m_Name, typeof(GameObject));
        }


        return true;
    }

    /// <summary>
    /// True only once the file is loaded and the prefab request has finished; it also starts the
    /// request if the callback has not done so yet.
    /// </summary>
    public bool IsLoadOK()
    {
        if(m_ResFile == null)
        {
            return false;
        }
        if (!m_ResFile.IsLoadOK())
        {
            return false;
        }

        if (m_ObjectRequest == null)
        {
            m_ObjectRequest = m_ResFile.m_File.GetBundle().LoadAsync(m_Name, typeof(GameObject));
        }

        if (m_ObjectRequest == null || !m_ObjectRequest.isDone)
        {
            return false;
        }
        
        return true;
    }

  

    public void Create()
    {
        if (m_Model == null)
        {
            // m_Model is already set when it came from the pool, so the asset is only instantiated
            // for a fresh load.
            m_Model = (GameObject)GameObject.Instantiate(m_ObjectRequest.asset);
        }


        if (m_Model.active == false)
        {
            m_Model.SetActiveRecursively(true);
        }

        m_Animation = m_Model.GetComponent<Animation>();
        if (m_ParentObj != null)
        {
            if (m_ParentObj.m_DrawObj != null)
            {
                // The position is recomputed only when the parent has a live GameObject and the
                // calc type is CREATE; otherwise the stored m_Pos is used.
                if (m_ParentObj.m_DrawObj.m_Obj != null && m_CalcPosType == EFFECT_CALCULATE_POS_TYPE.CREATE)
                {
                    if (m_PosType == EFFECT_POS_TYPE.FOOT)
                    {
                        m_Pos = m_ParentObj.GetPosition() + 0.1f * Vector3.up;
                    }
                    else if (m_PosType == EFFECT_POS_TYPE.FOOT_OFFSET)
                    {
                        m_Pos = m_ParentObj.GetPosition() + m_PosOffset;
                    }
                    else if (m_PosType == EFFECT_POS_TYPE.CENTER)
                    {
                        m_Pos = m_ParentObj.GetColliderPosition();
                    }
                    else if (m_PosType == EFFECT_POS_TYPE.CENTER_OFFSET)
                    {
                        m_Pos = m_ParentObj.GetColliderPosition() + m_PosOffset;
                    }
                    else if (m_PosType == EFFECT_POS_TYPE.SLOT)
                    {
                        Transform[] allChildren = m_ParentObj.m_DrawObj.m_Obj.GetComponentsInChildren<Transform>();
                        // The loop does not stop at the first match, so the last child whose name
                        // contains m_SlotName decides the position and slot.
                        foreach (Transform child in allChildren)
                        {
                            if (child.gameObject.name.Contains(m_SlotName))
                            {
                                m_Pos = child.position;
                                m_SlotTrans = child;
                            }
                        }
                    }
                    else if (m_PosType == EFFECT_POS_TYPE.SLOT_OFFSET)
                    {
                        Transform[] allChildren = m_ParentObj.m_DrawObj.m_Obj.GetComponentsInChildren<Transform>();
                        foreach (Transform child in allChildren)
                        {
                            if (child.gameObject.name.Contains(m_SlotName))
                            {
                                m_Pos = child.position + m_PosOffset;
                                m_SlotTrans = child;
                            }
                        }
                    }
                    else if (m_PosType == EFFECT_POS_TYPE.NAME_BOARD)
                    {
                        if (m_ParentObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
                        {
                            m_Pos = (m_ParentObj as ObjMonster).m_BillBorad.GetWorldPosition();
                        }
                    }
                    

                }

              
            }
        }
        m_Model.transform.position = m_Pos;
        // Particle components are gathered after the model exists, so Play, Stop and IsPlaying see
        // them.
        CheckProject();

        if (m_ParentObj != null)
        {
            if (m_ParentObj.m_DrawObj != null)
            {
                if (m_ParentObj.m_DrawObj.m_Obj != null)
                {
                    // GROUND keeps the parent's right axis, tilts up to the ground normal below
                    // m_Pos, and derives forward as the cross product of right and up.
                    if (m_Direction == EFFECT_DIRECTION_TYPE.GROUND)
                    {
                        m_Model.transform.right = m_ParentObj.m_DrawObj.m_Obj.transform.right;
                        m_Model.transform.up = this.GetHitNoraml(m_Pos);
                        m_Model.transform.forward = Vector3.Cross(m_ParentObj.m_DrawObj.m_Obj.transform.right, m_Model.transform.up);
                    }
                    else if (m_Direction == EFFECT_DIRECTION_TYPE.PLAYER)
                    {
                        MathDefine.SetEnlerAngles(m_Model.transform, m_ParentObj.GetDirection());
                    }
                    else if (m_Direction == EFFECT_DIRECTION_TYPE.SLOT)
                    {
                        if( m_SlotTrans != null)
                        {
                            MathDefine.SetEnlerAngles(m_Model.transform, m_SlotTrans.eulerAngles);
                        }
                    }

                    // Attaching happens after orientation, so the model keeps its world pose when
                    // it is reparented. BILLBOARD applies only to monsters and adds the offset in
                    // the blood bar's local space.
                    if (m_Attach == EFFECT_ATTACH_TYPE.PARENT)
                    {
                        m_Model.transform.parent = m_ParentObj.m_DrawObj.m_Obj.transform;
                    }
                    else if (m_Attach == EFFECT_ATTACH_TYPE.SLOT)
                    {
                        if (this.m_SlotTrans != null)
                        {
                            m_Model.transform.parent = this.m_SlotTrans;
                        }
                    }
                    else if (m_Attach == EFFECT_ATTACH_TYPE.BILLBOARD)
                    {
                        if (m_ParentObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
                        {
                            m_Model.transform.parent = (m_ParentObj as ObjMonster).m_BillBorad.GetBloodBar();
                            m_Model.transform.localPosition += this.m_PosOffset;
                        }
                    }
                }
            }
        }
        
    }
    /// <summary>
    /// Casts down from 100 units above the point and returns the surface normal, or world up if
    /// nothing is hit.
    /// </summary>
    public Vector3 GetHitNoraml(Vector3 pos)
    {

        RaycastHit hit;
        if (Physics.Raycast(pos + Vector3.up * 100, Vector3.down, out hit))
        {
            return hit.normal;
        }
        return Vector3.up;
    }
    /// <summary>
    /// Before a model exists, this polls the load. Afterwards, it only acts on slot-attached
    /// effects whose direction is not SLOT: being parented to the slot would carry the slot's
    /// rotation, so the ground or player orientation is reapplied every frame.
    /// </summary>
    public void Tick()
    {
        if (m_Model == null)
        {
            if (IsLoadOK())
            {
                Create();
            }
        }
        else //模型完成加载后
        {
            if (m_Attach == EFFECT_ATTACH_TYPE.SLOT)//挂接在插槽上
            {
                if (m_Direction != EFFECT_DIRECTION_TYPE.SLOT)//仅需父模型方向
                {
                    if (m_ParentObj != null)
                    {
                        if (m_ParentObj.m_DrawObj != null)
                        {
                            if (m_ParentObj.m_DrawObj.m_Obj != null)
                            {
                                if (m_Direction == EFFECT_DIRECTION_TYPE.GROUND)
                                {
                                    m_Model.transform.right = m_ParentObj.m_DrawObj.m_Obj.transform.right;
                                    m_Model.transform.up = this.GetHitNoraml(m_Pos);
                                    m_Model.transform.forward = Vector3.Cross(m_ParentObj.m_DrawObj.m_Obj.transform.right, m_Model.transform.up);
                                }
                                else if (m_Direction == EFFECT_DIRECTION_TYPE.PLAYER)
                                {
                                    MathDefine.SetEnlerAngles(m_Model.transform, m_ParentObj.GetDirection());
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns -1 while no model exists, 1 if any cached particle system or the animation is
    /// playing, and 0 otherwise. Legacy emitters and Xffect components are not checked.
    /// </summary>
    public int IsPlaying()
    {
        if (m_Model == null)
        {
            return -1;
        }
        if (m_Particles != null)
        {
            foreach (ParticleSystem c in m_Particles)
            {
                if (c != null )
                {
                    if(c.isPlaying)
                    {
                        return 1;
                    }
                }
            }
        }
        if (m_Animation != null)
        {
            if (m_Animation.isPlaying)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// True if any cached particle system loops.
    /// </summary>
    public bool IsLoop()
    {
        if (m_Particles != null)
        {
            foreach (ParticleSystem c in m_Particles)
            {
                if (c != null)
                {
                    if (c.loop)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Rewinding the animation and clearing particles lets a pooled model start fresh on its next
    /// Play.
    /// </summary>
    public void Stop()
    {
        if (m_Animation != null)
        {
            m_Animation.Stop();
            m_Animation.Rewind();
        }
        if (m_Emitters != null)
        {
            foreach (ParticleEmitter e in m_Emitters)
            {
                if (e != null)
                {
                    e.ClearParticles();
                }
            }
        }

        if (m_Particles != null)
        {
            foreach (ParticleSystem p in m_Particles)
            {
                if (p != null)
                {
                    p.Stop();
                    p.Clear();
                }
            }

        }
        if (m_Xfts != null)
        {
            foreach (XffectComponent x in m_Xfts)
            {
                if (x != null)
                {
                    x.DeActive();
                }
            }
        }
    }
    public void Play()
    {
        if (m_Animation != null)
        {
            m_Animation.Play();
        }
        if (m_Emitters != null)
        {
            foreach (ParticleEmitter e in m_Emitters)
            {
                if (e != null)
                {
                    e.Emit();
                }
            }
        }
        if (m_Particles != null)
        {
            foreach (ParticleSystem p in m_Particles)
            {
                if (p != null)
                {
                    p.Play();
                }
            }
        }
        if (m_Xfts != null)
        {
            foreach (XffectComponent x in m_Xfts)
            {
                if (x != null)
                {
                    x.Reset();
                    x.Active();

                }
            }
        }
    }

    /// <summary>
    /// Hide must run before m_Model is nulled so the model is handed back to the pool. The effect
    /// itself is removed from the manager's list on its next RemoveDel pass.
    /// </summary>
    public void Destroy()
    {
        if (m_ResFile != null)
        {
            m_ResFile.Clear(false);
        }
        m_ResFile = null;
        m_ObjectRequest = null;
        this.Hide();
        m_Model = null;
        m_Emitters = null;
        m_Particles = null;
        m_Xfts = null;
        EEffectManager.Get().AddDel(this);
    }

    public void CheckProject()
    {
        if( m_Model != null)
        {
            m_Emitters = m_Model.GetComponentsInChildren<ParticleEmitter>();
            m_Particles = m_Model.GetComponentsInChildren<ParticleSystem>();
            m_Xfts = m_Model.GetComponentsInChildren<XffectComponent>();
        }
    }

    /// <summary>
    /// Only for a different owner that has a draw object. A loaded model is moved 0.1 above the new
    /// owner's position, parented to the owner's GameObject and reactivated.
    /// </summary>
    public void ChangeOwner(MyObj obj)
    {
        if (obj != null)
        {
            if (obj.m_DrawObj != null)
            {
                if (m_ParentObj != obj)
                {
                    m_ParentObj = obj;
                    if (m_Model != null)
                    {
                        m_Pos = m_ParentObj.GetPosition() + 0.1f * Vector3.up;
                        m_Model.transform.position = m_Pos;
                        m_Model.transform.parent = m_ParentObj.m_DrawObj.m_Obj.transform;
                        m_Model.SetActiveRecursively(true);
                    }
                }
            }
        }
    }

    public void DeActive()
    {
        this.Stop();
        m_ParentObj = null;
        if (m_Model != null)
        {
            m_Model.transform.parent = null;
            // Detached, parked at a far-off point and deactivated, the model waits for reuse.
            m_Model.transform.position = new Vector3(-10000, -10000, -10000);
            m_Model.SetActiveRecursively(false);
        }
    }

    public void Hide()
    {
        this.DeActive();
        if (m_Model != null)
        {
            // Puts the model into the pool that GetModel searches.
            EEffectManager.Get().AddModel(m_Model);
        }
    }
}
