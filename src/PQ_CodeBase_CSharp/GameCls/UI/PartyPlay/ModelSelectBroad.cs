/*
 * Controls a selectable 3D model. Awake records the starting pose, the distance to a fixed target
 * point, the Animation, and the child particle systems. GoFront activates the object, plays one
 * clip and queues another after it; GoBack stops and clears the particles, then deactivates it.
 * Pause saves the current pose as the safe pose, and SetSafe and SetDeltaX store a flag and an
 * absolute offset.
 */
using UnityEngine;
public class ModelSelectBroad : MonoBehaviour 
{
    private Vector3     m_StartPos              =   Vector3.zero;
    private Quaternion  m_StartRot              =   Quaternion.identity;
    /// <summary>
    /// A fixed world position, which Awake also uses as the unsafe position.
    /// </summary>
    private Vector3     m_TargetPos             =   new Vector3(-4.14f, 2.617f, 22.914f);
    
    private float       m_Dist                  =   0.0f;
    
    private Vector3     m_SafePos               =   Vector3.zero;
    private Vector3     m_UnSafePos             =   Vector3.zero;
    
    private Quaternion  m_SafeRot               =   Quaternion.identity;
    private Quaternion  m_UnSafeRot             =   Quaternion.identity;
    
    private bool        m_bSafe                 =   true;

    private float       m_DeltaX                =   0.0f;

    private Animation   m_Anim                  =   null;

    private ParticleSystem[] particleSystems    =   null;

	public ModelSelectBroad()
    {
    }

	// Use this for initialization
	void Awake () 
	{
        m_StartPos = transform.position;
        m_StartRot = transform.rotation;
        
        m_SafePos = m_StartPos;
        m_UnSafePos = m_TargetPos;

        m_SafeRot = m_StartRot;
        m_UnSafeRot = Quaternion.identity;

        m_bSafe = true;

        // The straight-line distance from the starting position to the target, measured once at
        // Awake.
        m_Dist = (m_StartPos - m_TargetPos).magnitude;

        m_Anim = GetComponent<Animation>();

        // The particle list is fixed at Awake, so GoBack stops only the systems that were children
        // at that time.
        particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
	}

    public void GoFront()
    {
        gameObject.SetActiveRecursively(true);
        m_Anim.Play("jc_zhan_shi");
        // Once the first clip finishes, the game cross-fades into the queued clip.
        m_Anim.CrossFadeQueued("jc_zhan_li");
    }

    public void GoBack()
    {
        foreach (ParticleSystem p in particleSystems)
        {
            p.Stop();
            // Clearing after stopping removes particles still alive, so none are left when the
            // model is shown again.
            p.Clear();
        }

        gameObject.SetActiveRecursively(false);
    }

    public void Pause()
    {
        m_SafePos = transform.position;
        m_SafeRot = transform.rotation;
        
        m_bSafe = true;
    }

    public void SetSafe(bool safe)
    {
        m_bSafe = safe;
    }

    public void SetDeltaX(float x)
    {
        // Only the size is kept; for example, -3 is stored as 3.
        m_DeltaX = Mathf.Abs(x);
    }
}
