/*
 * Lazily created singleton that owns the scene and camera. Each Tick updates the scene before the
 * camera, so the camera follows the scene's state for that frame.
 */
using UnityEngine;


public class EEngine
{
    public static EEngine m_sEngine = null;
    public ECamera m_Camera;
    public EScene m_Scene;
    public EEngine( )
    {
        m_Camera = new ECamera();
        m_Scene = new EScene();
    }

    public static EEngine Get()
    {
        if( m_sEngine == null )
        {
            m_sEngine = new EEngine();
        }
        return m_sEngine;
    }
    public void Init()
    {
        m_Scene.Init();
    }
    public void Tick()
    {
        m_Scene.Tick();
        m_Camera.Tick();
    }
    public EScene GetScene()
    {
        return m_Scene;
    }
    public ECamera GetCamera()
    {
        return m_Camera;
    }

    /// <summary>
    /// Turns off fog and multisample anti-aliasing globally.
    /// </summary>
    public void InitSettings()
    {
        RenderSettings.fog = false;
        QualitySettings.antiAliasing = 0;
    }
}
