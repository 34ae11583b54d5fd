/// <summary>
/// Plays a monster's two-part death animation, swaps its NPC-shaded renderer to a transparent
/// shader, then lifts the body and fades it before hiding it. The constructor fixes a lift point 2
/// units above the current position and hands the effect to ObjActionCommond_PaoBu. DoPaoBu starts
/// the clips and sets m_Renderer. OnPaoBu steps by Time.smoothDeltaTime and lifts and fades only
/// while the second clip plays.
/// </summary>
public class ObjEffect_SiWang: ObjEffect
{
    private UnityEngine.Vector3  m_FirePos;
    private UnityEngine.Vector3  m_FireRaiseToPos;
    private float m_FlySpeed = 6;
    private float m_FlyTime = 1;
    private float m_RaiseUpTime = 1;
    private float m_RaiseUpDistance = 2;
    private float m_HoldTime = 1;
    private float m_flyWaitTime = 1;
    private ETimer m_HoldTimer;
    //怪物死亡动作播放之后，为其添加一些效果渲染
    UnityEngine.Renderer m_Renderer;
    //构造函数，obj 就是需要添加死亡效果的怪物
    public ObjEffect_SiWang(MyObj obj)
    {
        m_HoldTimer = new ETimer();
        m_FireObj = obj;
        m_FirePos = m_FireObj.GetPosition();
        m_FireRaiseToPos = m_FirePos + new UnityEngine.Vector3(0, 2.0f, 0);

        // 让效果命令执行
        new ObjActionCommond_PaoBu(this);
    }
    public override void DoPaoBu() 
    {
        if (m_FireObj.m_DrawObj != null 
            && m_FireObj.m_DrawObj.m_Model != null 
            && m_FireObj.m_DrawObj.m_Model.m_Anim != null 
            && m_FireObj.m_DrawObj.m_Model.m_Obj != null)
        {
            //播放怪物死亡动作，死亡动作分为两节，一节是倒地
            m_FireObj.m_DrawObj.m_Model.m_Anim.Play("jc_si_wang_1");
            // OnPaoBu does nothing until jc_si_wang_1 stops, and from then on it acts only while
            // this queued second clip is playing.
            m_FireObj.m_DrawObj.m_Model.m_Anim.PlayQueued("jc_si_wang_2");
            //由于怪物换装备后“Render子物体“可能为null，所以需要重新获取
            UnityEngine.Renderer[] renderers = m_FireObj.m_DrawObj.m_Model.m_Obj.GetComponentsInChildren<UnityEngine.Renderer>();
            // Only the first renderer whose shader is named NPC is kept; if none matches,
            // m_Renderer stays null and the body rises without fading.
            foreach (UnityEngine.Renderer item in renderers)
            {
                if (item.material.shader.name.Equals("NPC"))
                {
                    m_Renderer = item;
                    break;
                }
            }
            //如果查找到Render且成功加载透明Shader则开始设置渲染效果
            if (m_Renderer!=null)
            {
                UnityEngine.Shader trans =UnityEngine.Shader.Find("Unlit/Transparent Color");
                if (trans !=null)
                {
                    //设置怪物死亡时更换为透明效果的shader
                    m_Renderer.material.shader = trans;
                }
            }
        }
        else
        {
            // A monster with no drawn model, animation or object skips the whole sequence and is
            // hidden at once.
            Destroy();
        }
    }
    public override void OnPaoBu()
    {
        if (m_FireObj.m_DrawObj == null || m_FireObj.m_DrawObj.m_Model == null || m_FireObj.m_DrawObj.m_Model.m_Anim == null)
        {
            return;
        }
        // Each step is max(0.01, 2 / 1 × smoothDeltaTime), which is 2 units per second. Steps go
        // on until the lift point is within max(0.01, 6 × smoothDeltaTime). At 0.02 s per call
        // that is a 0.04 step and a 0.12 stop distance, about 47 steps for the 2 units.
        if (!m_FireObj.m_DrawObj.m_Model.m_Anim.IsPlaying("jc_si_wang_1"))
        {
            //死亡动作播放完成后开始向上运动
            if (m_FireObj.m_DrawObj.m_Model.m_Anim.IsPlaying("jc_si_wang_2"))
            {
                //如果目标位置与当前位置的距离超过1帧的速度，则位置向上偏移，且颜色减淡
                if ((m_FireRaiseToPos-m_FireObj.GetPosition()).magnitude>UnityEngine.Mathf.Max(0.01f,m_FlySpeed*UnityEngine.Time.smoothDeltaTime))
                {
                    (m_FireObj as ObjMonster).SetPosition(m_FireObj.GetPosition()+ new UnityEngine.Vector3(0, UnityEngine.Mathf.Max(0.01f, (m_RaiseUpDistance / m_RaiseUpTime) * UnityEngine.Time.smoothDeltaTime), 0));
                    if (m_FireObj.m_DrawObj.m_Model.m_Obj != null)
                    {
                        // Alpha drops by a fixed 0.01 per call, not scaled by frame time, and is
                        // clamped at 0.
                        if (m_Renderer != null)
                        {
                            //在升起的时候颜色由明变暗
                            m_Renderer.material.color = new UnityEngine.Color(m_Renderer.material.color.r, m_Renderer.material.color.g, m_Renderer.material.color.b, UnityEngine.Mathf.Max(0, m_Renderer.material.color.a-0.01f));
                        }

                    }
                }
                else
                {
                    //否则，销毁怪物
                    Destroy();
                }
            }
        }
    }
    /// <summary>
    /// Hides the monster through its ObjMonster form; this is the end point both for a missing
    /// model and for a finished lift.
    /// </summary>
    public override void Destroy()
    {
        (m_FireObj as ObjMonster).Hide();
    }
}
